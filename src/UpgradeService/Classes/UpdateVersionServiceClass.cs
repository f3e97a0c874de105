/*
 * Asks the remote update service, entry by entry, whether a newer version exists, and writes the
 * answers back into the ApplicationUpdateInfo objects it is given. HasNewVersion runs the check
 * directly on the caller's thread when no view is shown. Otherwise it runs the check on a
 * BackgroundWorker while the modal check dialog is open, then reduces the per-entry statuses to
 * one status for that dialog. IsTimeToCheckNewVersion decides from the stored interval and last
 * check date whether a periodic check is due.
 */
namespace UpgradeService.Classes
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using GarriVel.CommandCenter.Tools;
    using GarriVel.Tools;
    using UpgradeService.AutomaticUpdateService;

    /// <summary>
    /// Also implements the check view itself, so ShowView and UpdateView calls are forwarded to the
    /// wrapped dialog only when IsViewVisible is true and dropped otherwise.
    /// </summary>
    public class UpdateVersionServiceClass : UpdateVersionService, UpdateVersionCheckView
    {
        public CommandCenterServiceSoap ServiceClient { get; set; }

        public bool IsViewVisible { get; set; }

        public UpdateVersionCheckView UpdateVersionCheckView { get; set; }

        public void ShowView()
        {
            if (IsViewVisible)
            {
                UpdateVersionCheckView.ShowView();
            }
        }

        public void UpdateView(UpdateVersionServiceStatus status)
        {
            if (IsViewVisible)
            {
                UpdateVersionCheckView.UpdateView(status);    
            }          
        }

        public bool IsTimeToCheckNewVersion()
        {
            IDaysToNotifyUpdatesReader daysToNotifyUpdatesReader = new CommandCenterUpdateTimeFrame();
            int notificationDays = daysToNotifyUpdatesReader.GetNotificationDays();

            // Zero or negative days (the options dialog stores -1 for off) mean a check is never
            // due.
            if (notificationDays > 0)
            {
                DateTime lastCheckDate = daysToNotifyUpdatesReader.GetLastCheckDate();
                var diff = DateTime.Now - lastCheckDate;
                // TimeSpan.Days counts whole days only: with 7 notification days, a last check 6
                // days 23 hours ago gives 6 and no check, while 7 days 1 hour gives 7 and a check.
                var days = diff.Days;
                if (days >= notificationDays)
                {
                    return true; //Time to Check New Version
                }
            }

            return false; //The configuration says not to check new version
        }

        private void WebServiceCallWork(object sender, DoWorkEventArgs args)
        {
            IDaysToNotifyUpdatesSetter daysToNotifyUpdatesSetter = new CommandCenterUpdateTimeFrame();
            // The date is stored before any call is made, so a check that fails still restarts the
            // interval.
            daysToNotifyUpdatesSetter.SetLastCheckDate(DateTime.Now);

            var applicationUpdateInfos = (ObservableCollection<ApplicationUpdateInfo>)args.Argument;
            
            foreach(var applicationUpdateInfo in applicationUpdateInfos)
            {
                try
                {
                    VersionPlatformData versionPlatformData = GetVersionInfo(applicationUpdateInfo);

                    // args.Result is overwritten for each entry; a non-null reply means the
                    // service reports an update for that entry.
                    args.Result = ServiceClient.IsThereAnyUpdatebyPlatform(versionPlatformData);
                    if (args.Result != null)
                    {
                        var latestVersionData = args.Result as LatestVersionData;
                        if (latestVersionData != null)
                        {
                            applicationUpdateInfo.LatestVersion = latestVersionData.VersionNumber;
                            applicationUpdateInfo.HttpVersionLocation = latestVersionData.HttpVersionLocation;
                            applicationUpdateInfo.ReleaseNotes = latestVersionData.ReleaseNotes;
                            applicationUpdateInfo.IsReleaseNotesVisible = !string.IsNullOrEmpty(latestVersionData.ReleaseNotes);
                            applicationUpdateInfo.IsUpdateAvailable = true;
                        }
                    }

                    applicationUpdateInfo.UpdateVersionServiceStatus = args.Result != null ? 
                        UpdateVersionServiceStatus.NewVersionFound : 
                        UpdateVersionServiceStatus.LatestVersionPresent;

                    // Waits 200 ms after each entry that completes; an entry that throws skips the
                    // wait.
                    Thread.Sleep(200);
                }
                catch
                {
                    // Any exception for one entry marks only that entry as failed, and the loop
                    // moves on to the next entry.
                    applicationUpdateInfo.UpdateVersionServiceStatus = UpdateVersionServiceStatus.VersionCheckFailed;
                }
            }
        }

        public void HasNewVersion(ObservableCollection<ApplicationUpdateInfo> applicationUpdateInfos)
        {
            if (!IsViewVisible)
            {
                // Runs synchronously with no dialog; callers read the outcome from the entries'
                // statuses.
                WebServiceCallWork(null, new DoWorkEventArgs(applicationUpdateInfos));
                return;
            }

            var backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundWorker.DoWork += WebServiceCallWork;
            // Runs when the worker ends, on the starting thread when it has a WPF dispatcher. Any
            // found update wins, then all-current, then any failure. Example: one entry current
            // and one failed gives VersionCheckFailed. An empty collection gives 0 == 0 and so
            // LatestVersionPresent.
            backgroundWorker.RunWorkerCompleted +=
                (sender, e) =>
                    {
                        if (applicationUpdateInfos.Count(x => (x.UpdateVersionServiceStatus == UpdateVersionServiceStatus.NewVersionFound)) > 0)
                        {
                            UpdateView(UpdateVersionServiceStatus.NewVersionFound);
                        }
                        else
                        {
                            if (applicationUpdateInfos.Count(x => (x.UpdateVersionServiceStatus == UpdateVersionServiceStatus.LatestVersionPresent)) == applicationUpdateInfos.Count)
                            {
                                UpdateView(UpdateVersionServiceStatus.LatestVersionPresent);
                            }
                            else
                            {
                                if (applicationUpdateInfos.Count(x => (x.UpdateVersionServiceStatus == UpdateVersionServiceStatus.VersionCheckFailed)) > 0)
                                {
                                    UpdateView(UpdateVersionServiceStatus.VersionCheckFailed);
                                }
                            }
                        }
                    };
            
            // The worker must start before ShowView, because ShowView blocks inside ShowDialog
            // until the completion handler updates or closes the dialog.
            backgroundWorker.RunWorkerAsync(applicationUpdateInfos);

            //There is an indeterminate process, so always show the view
            ShowView();
        }



        /// <summary>
        /// Platform always comes from SystemInfo; only the other fields come from the arguments.
        /// </summary>
        public virtual VersionPlatformData GetVersionInfo(string applicationName, string version, string model, string culture)
        {
            var versionPlatformData = new VersionPlatformData();

            versionPlatformData.ApplicationName = applicationName;
            versionPlatformData.VersionNumber = version;
            versionPlatformData.SystemModel = model;
            versionPlatformData.Platform = SystemInfo.Platform.ToString();
            versionPlatformData.Culture = culture;

            return versionPlatformData;
        }

        public virtual VersionPlatformData GetVersionInfo(ApplicationUpdateInfo applicationUpdateInfo)
        {
            var versionPlatformData = new VersionPlatformData();

            versionPlatformData.ApplicationName = applicationUpdateInfo.ApplicationName;
            versionPlatformData.VersionNumber = applicationUpdateInfo.CurrentVersion;
            versionPlatformData.SystemModel = applicationUpdateInfo.Model;
            versionPlatformData.Platform = SystemInfo.Platform.ToString();
            versionPlatformData.Culture = applicationUpdateInfo.Culture;

            return versionPlatformData;
        }
    }
}
