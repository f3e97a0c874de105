/*
 * Implements UpdateView as a modal dialog. The caller sets the list and the preselected entry.
 * ShowDetailsAndConfirmUpdate shows them and returns Yes only when the update button closed the
 * dialog. It also writes back whichever entry the user left selected, even when declined. The
 * options button opens the options dialog for the selected entry's version, or for null when
 * nothing is selected, without closing this dialog.
 */
using System.Collections.ObjectModel;
using System.Windows;
using GarriVel.Tools;
using UpgradeService.Classes;

namespace UpgradeService.Views
{
    public partial class UpdateVersionViewDlg : FXWindow, UpdateView
    {
        public bool IsOptionsVisible { get; set; }

        public ObservableCollection<ApplicationUpdateInfo> ApplicationUpdateInfos { get; set; }

        public ApplicationUpdateInfo ApplicationUpdateInfoSelected { get; set; }

        public UpdateVersionViewDlg()
        {
            InitializeComponent();
        }

        public MsgBoxResult ShowDetailsAndConfirmUpdate()
        {
            buttonOptions.Visibility = IsOptionsVisible ? Visibility.Visible : Visibility.Hidden;
            listViewApplications.ItemsSource = ApplicationUpdateInfos;
            listViewApplications.SelectedItem = ApplicationUpdateInfoSelected;

            var confirmed = ShowDialog();
            // Read after the dialog closes so the caller gets the user's last choice; it is null
            // when nothing is selected.
            ApplicationUpdateInfoSelected = listViewApplications.SelectedItem as ApplicationUpdateInfo;
            return confirmed == true ? MsgBoxResult.Yes : MsgBoxResult.No;
        }

        private void buttonUpdate_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void buttonOptions_Click(object sender, RoutedEventArgs e)
        {
            var selected = (ApplicationUpdateInfo)listViewApplications.SelectedItem;
            ObjectFactory.NewUpdateOptionsViewDlg(selected != null ? selected.CurrentVersion : null, true, false).ShowView();
        }
    }
}
