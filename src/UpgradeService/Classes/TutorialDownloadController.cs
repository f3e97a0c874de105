namespace UpgradeService.Classes
{
    using UpgradeService.Properties;

    /// <summary>
    /// Downloads a tutorial through the downloading view.
    /// </summary>
    public class TutorialDownloadController : CommandCenterDownloadController
    {
        protected override string DownloadErrorMessage
        {
            get { return Resources.TutorialDownloadErrorMessage; }
        }
    }
}
