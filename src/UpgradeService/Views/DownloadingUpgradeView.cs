/*
 * Describes a download window: the caller sets the address, target file and error text, calls
 * Start, then reads WasDownloaded and CompletedDownload to learn the outcome.
 */
using System;

namespace UpgradeService.Views
{
    using System.Windows;
    using System.Windows.Threading;

    public interface DownloadingUpgradeView
    {
        String HttpAddress         {get; set;}
        String DownloadedFile      {get; set;}
        String DownloadErrorMessage{get; set;}

        string ImagePath { get; set; }

        WebClientWrapper WebClientWrapper { get; set; }

        bool WasDownloaded        { get; }
        bool CompletedDownload    { get; }

        Dispatcher Dispatcher { get; }

        void Start();
    }
}
