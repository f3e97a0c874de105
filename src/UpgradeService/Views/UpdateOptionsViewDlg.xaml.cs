/*
 * A modal dialog where the user picks how often to check for updates, or turns checking off. Its
 * constructor fills the interval list with seven choices, loads the stored interval into the
 * controls and lists the installed applications. OK stores the chosen day count, or -1 for off.
 * The check button runs an automatic update process through UpdateController, then launches the
 * downloaded update and shuts the application down.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GarriVel.CommandCenter.Tools;
using GarriVel.Tools;
using UpgradeService.Classes;
using UpgradeService.Helpers;

namespace UpgradeService.Views
{
    public partial class UpdateOptionsViewDlg : FXWindow, UpdateOptionsView 
    {
        private const int defaultDaysToNotify = 31;
        /// <summary>
        /// Index 3 is the fourth item added in initialize, the 31-day entry, so it matches
        /// defaultDaysToNotify.
        /// </summary>
        private const int defaultSelectedIndex = 3;

        public static DependencyProperty ApplicationUpdateInfosProperty =
            DependencyProperty.Register("ApplicationUpdateInfos", typeof(ObservableCollection<ApplicationUpdateInfo>), typeof(UpdateOptionsViewDlg));

        public bool AutoCheck { get; set; }

        public UpdateController UpdateController { get; set; }

        public ObservableCollection<ApplicationUpdateInfo> ApplicationUpdateInfos
        {
            get
            {
                return (ObservableCollection<ApplicationUpdateInfo>)GetValue(ApplicationUpdateInfosProperty);
            }

            set
            {
                SetValue(ApplicationUpdateInfosProperty, value);
            }
        }

        /// <summary>
        /// Returns 31 rather than -1 when updates are off; only buttonOk_Click stores -1.
        /// </summary>
        public int NotifyAgainIn
        {
            get
            {
                if (radioButtonTurnUpdatesOff.IsChecked == true)
                {
                    return defaultDaysToNotify;
                }

                if (comboBoxTimeBetweenUpgrades.SelectedValue == null)
                {
                    return defaultDaysToNotify;
                }

                return (int)comboBoxTimeBetweenUpgrades.SelectedValue;
            }

            // A negative value selects off and the 31-day item. Otherwise it selects the item with
            // that value, and a value with no matching item, such as 10, falls back to index 3.
            private set
            {
                daysToNotify = value;
                if (daysToNotify < 0)
                {
                    radioButtonTurnUpdatesOff.IsChecked = true;
                    comboBoxTimeBetweenUpgrades.SelectedIndex = defaultSelectedIndex;
                    return;
                }

                radioButtonLookForUpdates.IsChecked = true;
                comboBoxTimeBetweenUpgrades.SelectedValue = daysToNotify;
                if (comboBoxTimeBetweenUpgrades.SelectedValue == null)
                {
                    comboBoxTimeBetweenUpgrades.SelectedIndex = defaultSelectedIndex;
                }
            }
        }

#pragma warning disable 0169
        public bool IsUsageTrackingEnabled

        {
            get { return false; }
            set { isUsageTrackingEnabled = value; }
        }

#pragma warning restore 0169

        /// <summary>
        /// The initial -1 means off until a stored value is loaded.
        /// </summary>
        private int daysToNotify = -1;

        private bool? isUsageTrackingEnabled;
        public UpdateOptionsViewDlg()
        {
            initialize();
        }

        private void initialize()
        {
            InitializeComponent();
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.OneDay, 1));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.OneWeek, 7));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.TwoWeeks, 14));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.OneMonth, 31));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.TwoMonths, 62));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.SixMonths, 186));
            comboBoxTimeBetweenUpgrades.Items.Add(new PairCaptionValue(UpgradeService.Properties.Resources.OneYear, 365));
            IDaysToNotifyUpdatesReader daysToNotifyUpdatesReader = new CommandCenterUpdateTimeFrame();
            // This runs after the items are added, because the setter selects an item by its
            // value.
            NotifyAgainIn = daysToNotifyUpdatesReader.GetNotificationDays();
            // Stored through the dependency property, so WPF bindings to ApplicationUpdateInfos
            // see the new list.
            ApplicationUpdateInfos = ObjectFactory.FindAvailableApplicationUpdateInfos();
        }

        public bool? ShowView()
        {
            if (AutoCheck)
            {
                // Hidden keeps the button's layout space, unlike Collapsed.
                buttonCheckForUpdates.Visibility = Visibility.Hidden;
            }

            return ShowDialog();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            if (radioButtonTurnUpdatesOff.IsChecked == true)
            {
                daysToNotify = -1;
            }
            else
            {
                // An interval selected with no item falls back to 31 days.
                daysToNotify = comboBoxTimeBetweenUpgrades.SelectedValue != null ? (int)comboBoxTimeBetweenUpgrades.SelectedValue : defaultDaysToNotify;
            }

            IDaysToNotifyUpdatesSetter daysToNotifyUpdatesSetter = new CommandCenterUpdateTimeFrame();
            daysToNotifyUpdatesSetter.SetNotificationDays(daysToNotify);
            // Setting DialogResult closes the dialog, and ShowDialog in ShowView returns true.
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void radioButtonLookForUpdates_Checked(object sender, RoutedEventArgs e)
        {
            if (comboBoxTimeBetweenUpgrades != null)
            {
                comboBoxTimeBetweenUpgrades.Focus();
            }
        }

        private void buttonCheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            UpgradeProcess updateProcess = this.UpdateController.NewAutoUpdateProcess();
            updateProcess.Execute();

            string downloadedFile = updateProcess.DownloadedFile; 
            // When nothing was downloaded, the dialog simply stays open.
            if (!this.UpdateController.UpdateWasDownloaded(downloadedFile))
            {
                return;  
            }

            try
            {
                this.UpdateController.LaunchUpdate(downloadedFile);
                // The application shuts down only after LaunchUpdate returns without throwing; a
                // throw shows an error and leaves the dialog open.
                Application.Current.Shutdown();
            }
            catch (Exception)
            {
                MsgBox.Show(String.Empty, UpgradeService.Properties.Resources.UpdateLaunchErrorMessage);
            }


          }

        private void checkBoxEnableTracking_Click(object sender, RoutedEventArgs e)
        {

        }
    }

    /// <summary>
    /// One interval choice: Caption is the text shown, and Value is the number of days stored.
    /// </summary>
    public class PairCaptionValue
    {
        public int Value { get; private set; }

        public string Caption { get; private set; }

        public PairCaptionValue(string caption, int value)
        {
            Caption = caption;
            Value = value;
        }
    }


}
