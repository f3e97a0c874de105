/*
 * Hands a download to the downloading view and records where the file landed. The view gets the
 * source address, a target path and an error message that subclasses can replace, then runs. An
 * unfinished download leaves DownloadedFile empty rather than null.
 */
namespace UpgradeService.Classes
{
    using System.IO;
    using UpgradeService.Properties;

    /// <summary>
    /// Downloads an update through the downloading view.
    /// </summary>
    public class CommandCenterDownloadController : DownloadController
    {
        public Views.DownloadingUpgradeView DownloadingUpgradeView { get; set; }

        public string DownloadedFile { get; private set; }

        protected virtual string DownloadErrorMessage
        {
            get { return Resources.UpdateDownloadErrorMessage; }
        }

        public void Start(string httpVersionLocation, string destinationPath)
        {
            DownloadingUpgradeView.HttpAddress = httpVersionLocation;
            DownloadingUpgradeView.DownloadedFile = Path.Combine(destinationPath, Path.GetFileName(httpVersionLocation));
            DownloadingUpgradeView.DownloadErrorMessage = DownloadErrorMessage;
            DownloadingUpgradeView.Start();
            DownloadedFile = DownloadingUpgradeView.CompletedDownload ? DownloadingUpgradeView.DownloadedFile : string.Empty;
        }
    }
}
