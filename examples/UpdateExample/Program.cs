/*
 * Runs the update check at start-up inside a WPF application that has no main window. It builds
 * the update controller, sets its culture and runs the automatic update process. Unless
 * IsAvailableAcceptedAutomaticUpdate returns true, it then shows the options dialog for the entry
 * assembly's version, and afterwards ends the application.
 */
namespace UpdateExample
{
    using System;
    using System.Reflection;
    using System.Windows;
    using UpgradeService.Classes;

    /// <summary>
    /// A host program's part: check for an update at start, and offer the options when none is taken.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // OnExplicitShutdown keeps the application running when a dialog closes, so it runs
            // until the Shutdown call at the end of Startup.
            var application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            application.Startup += (sender, e) =>
            {
                var updateController = ObjectFactory.NewApplicationUpdateController(true, true, true);
                updateController.SetupCulture();
                updateController.NewAutoUpdateProcess();
                if (!updateController.IsAvailableAcceptedAutomaticUpdate())
                {
                    var version = Assembly.GetEntryAssembly().GetName().Version.ToString();
                    ObjectFactory.NewUpdateOptionsViewDlg(version, false, false).ShowView();
                }

                application.Shutdown();
            };
            // Run raises Startup, so the whole check happens inside Run, and Main returns once
            // Shutdown is called.
            application.Run();
        }
    }
}
