/*
 * Runs one update pass. It asks the update service which applications have a newer version, takes
 * one of them and downloads its installer into DestinationPath. DownloadedFile then holds the
 * file's path, or an empty string when nothing was downloaded. The check runs either always or
 * when the service says the schedule is due. SelectUpdate is the hook where a subclass can ask the
 * user or decline. Every collaborator is set through a property and must be in place before
 * Execute.
 */
namespace UpgradeService.Classes
{
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Checks for a new version and downloads it straight away.
    /// </summary>
    public class TutorialDownloadProcess : UpgradeProcess
    {
        /// <summary>
        /// This class exposes no setter, so only a subclass can turn off the unconditional check.
        /// </summary>
        protected bool alwaysCheckUpdates = true;

        public ObservableCollection<ApplicationUpdateInfo> ApplicationUpdateInfos { get; set; }

        public string DestinationPath { get; set; }

        public string DownloadedFile { get; private set; }

        public DownloadController DownloadController { get; set; }

        public UpdateVersionService UpdateVersionService { get; set; }

        public bool AlwaysCheckUpdates
        {
            get { return alwaysCheckUpdates; }
        }

        public bool IsTimeToCheckNewVersion
        {
            get { return UpdateVersionService.IsTimeToCheckNewVersion(); }
        }

        public bool ExistsNewVersion
        {
            get
            {
                // Relies on HasNewVersion marking the entries in place; each read of this property
                // calls the service again.
                UpdateVersionService.HasNewVersion(ApplicationUpdateInfos);
                return ApplicationUpdateInfos.Any(x => x.IsUpdateAvailable);
            }
        }

        public void Execute()
        {
            DownloadedFile = string.Empty;
            // Short-circuiting skips the schedule check when AlwaysCheckUpdates is true and skips
            // the service call when the check is not due.
            if (!(AlwaysCheckUpdates || IsTimeToCheckNewVersion) || !ExistsNewVersion)
            {
                return;
            }

            // Only the first marked entry is offered; SelectUpdate may return a different entry,
            // or null to download nothing.
            var applicationUpdateInfo = SelectUpdate(ApplicationUpdateInfos.First(x => x.IsUpdateAvailable));
            if (applicationUpdateInfo != null)
            {
                DownloadController.Start(applicationUpdateInfo.HttpVersionLocation, DestinationPath);
                DownloadedFile = DownloadController.DownloadedFile;
            }
        }

        /// <summary>
        /// The application to download, or null when none is to be.
        /// </summary>
        protected virtual ApplicationUpdateInfo SelectUpdate(ApplicationUpdateInfo applicationUpdateInfo)
        {
            return applicationUpdateInfo;
        }
    }
}
