using System;
using System.Windows;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using UpgradeService.Classes;
using System.Threading;
using GarriVel.CommandCenter.Tools;
using System.Windows.Controls;
using System.Globalization;

namespace UpgradeService.Controllers
{
    /// <summary>
    /// Controller that takes care of the whole update process for all applications using the service
    /// </summary>
    public class ApplicationUpdateController : UpdateController
    {
        /// <summary>
        /// The system temp folder is handed to the factory as the destination path.
        /// </summary>
        private readonly string destPath = Path.GetTempPath();
        public bool AlwaysCheckUpdates { get; set; }
        public bool IsViewVisible { get; set; }
        public bool IsOptionsVisible { get; set; }
        public UpgradeProcess AutoUpdateProcess { get; private set; }

        public ApplicationUpdateController()
        {
            // This runs after destPath is set but before callers can set the flags, so this first
            // process sees all three as false; set them, then call NewAutoUpdateProcess again.
            AutoUpdateProcess = NewAutoUpdateProcess();
        }

        /// <summary>
        /// Method for configuring the culture to be shown in the UI of the intallation and updating process
        /// </summary>
        public void SetupCulture()
        {
            Thread.CurrentThread.CurrentUICulture = UICulture.Current;
        }

        /// <summary>
        /// Method for factorying objects in order to manage updating processes
        /// </summary>
        public UpgradeProcess NewAutoUpdateProcess()
        {
            // The flags are passed by value at call time, so later property changes do not reach
            // the returned process.
            AutoUpdateProcess = ObjectFactory.NewAutoUpgradeProcess(
            ObjectFactory.FindAvailableApplicationUpdateInfos(),
            destPath,
            AlwaysCheckUpdates,
            IsViewVisible,
            IsOptionsVisible);

            return AutoUpdateProcess;
        }

        /// <summary>
        /// Method used to determine if there is any update avaiable
        /// </summary>
        public bool IsAvailableUpdate()
        {
            // ExistsNewVersion is evaluated only when checks are forced or due, because &&
            // short-circuits.
            return (AutoUpdateProcess.AlwaysCheckUpdates || AutoUpdateProcess.IsTimeToCheckNewVersion)
                && AutoUpdateProcess.ExistsNewVersion;
        }

        /// <summary>
        /// Method used to run the automatic update process and return true or false wheter there is any update available to apply
        /// </summary>
        public bool IsAvailableAcceptedAutomaticUpdate()
        {
            // DownloadedFile is read only after Execute has run.
            AutoUpdateProcess.Execute();

            var downloadedFile = AutoUpdateProcess.DownloadedFile;

            if (UpdateWasDownloaded(downloadedFile))
            {
                LaunchUpdate(downloadedFile);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to configure the process in order to run any update applied to it
        /// </summary>
        /// <param name="downloadedFile"></param>
        public void LaunchUpdate(string downloadedFile)
        {
            var processStartInfo = new ProcessStartInfo(downloadedFile)
            {
                CreateNoWindow = false,
                WindowStyle = ProcessWindowStyle.Minimized
            };

            Process.Start(processStartInfo);
        }

        /// <summary>
        /// Method to assert if an update was downloaded
        /// </summary>
        /// <param name="downloadedFile"></param>
        public bool UpdateWasDownloaded(string downloadedFile)
        {
            // Null or empty paths return false without touching the file system.
            return !string.IsNullOrEmpty(downloadedFile) && File.Exists(downloadedFile);
        }
    }
}
