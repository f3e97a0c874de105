/*
 * A modal progress dialog shown while an update check runs. ShowView disables Close and blocks in
 * ShowDialog until UpdateView either closes the window, when a new version is found, or shows a
 * result message and enables Close again.
 */
namespace  UpgradeService.Views
{
    using System.Windows;
    using GarriVel.Tools;
    using Properties;

    public partial class UpdateVersionCheckViewDlg : FXWindow, UpdateVersionCheckView  
    {
        public Window ParentWindow { get; set; }

        public UpdateVersionCheckViewDlg()
        {
            InitializeComponent();
        }

        public void ShowView()
        {
            // Close stays disabled until UpdateView reports a result.
            buttonClose.IsEnabled = false;
            ShowDialog();
        }

        public void UpdateView(UpdateVersionServiceStatus status)
        {
           // The progress animation stops for every status, including ones the switch below
           // doesn't handle.
           progressBarUpdateChecking.IsIndeterminate = false;
           switch (status)
            {
                case UpdateVersionServiceStatus.NewVersionFound:
                    // Closing returns control from ShowDialog in ShowView straight away, with no
                    // message shown.
                    Close();
                    break;

                case UpdateVersionServiceStatus.LatestVersionPresent:
                    textStatus.Text = UpgradeService.Properties.Resources.NoUpdatesFound;
                    buttonClose.IsEnabled = true;
                    break;

                case UpdateVersionServiceStatus.VersionCheckFailed:
                    textStatus.Text = UpgradeService.Properties.Resources.CheckingUpdateFailed;
                    buttonClose.IsEnabled = true;
                    break;

            }
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
