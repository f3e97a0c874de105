namespace UpgradeService.Classes
{
    using GarriVel.Tools;

    /// <summary>
    /// Checks for a new version, when the schedule says so or always, and downloads the one that
    /// the user confirms in the details view.
    /// </summary>
    public class AutoUpgradeProcess : TutorialDownloadProcess
    {
        public new bool AlwaysCheckUpdates
        {
            get { return alwaysCheckUpdates; }
            set { alwaysCheckUpdates = value; }
        }

        public UpdateView UpdateVersionView { get; set; }

        protected override ApplicationUpdateInfo SelectUpdate(ApplicationUpdateInfo applicationUpdateInfo)
        {
            UpdateVersionView.ApplicationUpdateInfos = ApplicationUpdateInfos;
            UpdateVersionView.ApplicationUpdateInfoSelected = applicationUpdateInfo;
            if (UpdateVersionView.ShowDetailsAndConfirmUpdate() != MsgBoxResult.Yes)
            {
                return null;
            }

            return UpdateVersionView.ApplicationUpdateInfoSelected;
        }
    }
}
