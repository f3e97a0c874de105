/*
 * Downloads one file in a modal window through WebClientWrapper, which must be set before Start.
 * waitingDownloadWindowLoaded starts two things: a BackgroundWorker that moves the progress bar on
 * a timer rather than by bytes received, and a separate thread that runs the download. The
 * download thread sets finishDownloading when it ends, which stops the worker loop. The worker's
 * completion handler then updates the label and closes the window. Callers read WasDownloaded or
 * CompletedDownload after Start returns.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GarriVel.Tools;

namespace UpgradeService.Views
{
    public partial class DownloadingUpgradeWindow : FXWindow, DownloadingUpgradeView, INotifyPropertyChanged
    {
        private BackgroundWorker workerUpdatingProgressBar;
        private Thread           threadDownloadingFile; 
        /// <summary>
        /// The download thread sets this when it ends, whether or not it succeeded; the progress
        /// worker polls it, and stopAllWorkerThreads checks it before aborting.
        /// </summary>
        private bool             finishDownloading;
        private string imagePath;

        public DownloadingUpgradeWindow(String  httpAddress, String fileFullName)
            : this()
        {
            if (httpAddress == null)
            {
                throw new ArgumentNullException("httpAddress");
            }
            HttpAddress    = httpAddress;
            DownloadedFile = fileFullName;
        }

        public void Start()
        {
            currentactionlab.Content = Properties.Resources.Downloading;
            // Blocks until the window closes, so the outcome properties are final when Start
            // returns.
            ShowDialog();
        }

        #region DownloadingUpgradeView Members
        public string HttpAddress { get; set; }
        public string DownloadedFile { get; set; }
        public string DownloadErrorMessage { get; set; }

        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public WebClientWrapper WebClientWrapper { get; set; }

        public bool WasDownloaded { get; private set; }

        public bool CompletedDownload
        {
            // True only when the download succeeded and its thread has finished; a cancel clears
            // WasDownloaded, so this stays false.
            get { return WasDownloaded && finishDownloading; }
        }
        #endregion

        public DownloadingUpgradeWindow()
        {
            InitializeComponent();
            buttonCancel.Content      = Properties.Resources.Cancel;
            DownloadedFile            = "";
        }

        private void startWorker()
        {
            workerUpdatingProgressBar = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            workerUpdatingProgressBar.DoWork += (s, args) =>
            {
                if (!(s is BackgroundWorker))
                {
                    return;
                }
                BackgroundWorker bg = s as BackgroundWorker;           
                int current = 0;          
                // Fake progress: one step every 300 ms, reporting 0, 1, ... 98 and then 99
                // repeatedly. The bar reaches 99 after about 30 seconds and holds there until the
                // download thread finishes or cancellation is requested.
                while (!finishDownloading && !bg.CancellationPending)
                {
                    Thread.Sleep(300);
                    bg.ReportProgress(current != 99 ? current++ : current);
                }
                if (bg.CancellationPending)
                {
                    args.Cancel = true;
                }

            };

            // RunWorkerAsync is called from the UI thread, so ProgressChanged and
            // RunWorkerCompleted are raised there and can touch controls directly.
            workerUpdatingProgressBar.ProgressChanged += (s, args) => downloadprogressbar.Value = args.ProgressPercentage;
            workerUpdatingProgressBar.RunWorkerCompleted += (s, args) =>
            {
                downloadprogressbar.Value = 0D;
                currentactionlab.Content = (WasDownloaded ? Properties.Resources.DownloadComplete : Properties.Resources.DownloadTerminated);
                downloadingStop();
            };
            workerUpdatingProgressBar.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on its own thread; data is the address and file pair built in startWorkerThreads.
        /// </summary>
        private void startDownloading(Object data)
        {
            if (data == null)
            {
                return;
            }
            try
            {
                WasDownloaded     = false;
                string[] addressAndFileName = data as string[];
                if ((addressAndFileName == null) || (addressAndFileName.Length < 2))
                {
                    // Returning inside try still runs finally, so the progress loop ends, but no
                    // error message is shown.
                    return;
                }
                if(WebClientWrapper.DownloadFile(addressAndFileName[0], addressAndFileName[1]))
                {
                    WasDownloaded     = true;
                }
            }
            catch{}
            finally
            {
                finishDownloading = true;
            }

            if (!WasDownloaded)
            {
                // Shown when DownloadFile returned false or threw.
                MsgBox.Show(String.Empty, DownloadErrorMessage);
            }
        }

        private void downloadingStop()
        {
            // Closes a second later on a timer, so the window can still draw the status meanwhile.
            var closeTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            closeTimer.Tick += (s, args) => { closeTimer.Stop(); Close(); };
            closeTimer.Start();
        }

        private void stopAllWorkerThreads()
        {
            // Aborting is skipped once the download has finished, so a completed result is not
            // interrupted.
            if (!finishDownloading && (threadDownloadingFile != null))
            {
                threadDownloadingFile.Abort();
            }
            if (workerUpdatingProgressBar != null)
            {
                // Makes the worker loop exit and set Cancel, after which RunWorkerCompleted still
                // runs.
                workerUpdatingProgressBar.CancelAsync();
            }
        }

        private void buttonCancelClick(object sender, RoutedEventArgs e)
        {
            // The second button, No, is the default.
            if (MsgBox.Show(String.Empty, Properties.Resources.CancellingDowload,
                            MsgBoxIcon.QUESTION, MsgBoxButtons.YesNo, MsgBoxDefaultButton.Second) == MsgBoxResult.Yes)
            {
                stopAllWorkerThreads();
                // Cleared so CompletedDownload is false and the completion label reads as
                // terminated.
                WasDownloaded     = false;
                downloadingStop();
            }
        }

        private void startWorkerThreads()
        {
            startWorker();
            threadDownloadingFile = new Thread(startDownloading);
            // Apartment state has to be set before Start; setting it afterwards throws.
            threadDownloadingFile.SetApartmentState(ApartmentState.STA);
            threadDownloadingFile.Start(new String[] { HttpAddress, DownloadedFile });
        }

        private void waitingDownloadWindowLoaded(object sender, RoutedEventArgs e)
        {
            startWorkerThreads();
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
