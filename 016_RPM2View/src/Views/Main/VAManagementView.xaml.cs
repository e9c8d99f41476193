/*
 * Runs the voice annunciation management window. The window passes a chosen .vac file, the
 * selected radio connection and the checkbox unchecks to actions on the VAManagementViewModel,
 * which is looked up for this view on each use.
 */
using System.Windows;
using System.Windows.Controls;
using RPM2_View.Helper;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for VAManagementView.xaml
    /// </summary>
    public partial class VAManagementView : RPMCustomWindow
    {
        public VAManagementView()
        {
            InitializeComponent();            
            this.Loaded += VAManagementView_Loaded;
        }

        private void VAManagementView_Loaded(object sender, RoutedEventArgs e)
        {
            // The path box is emptied on every load, so a file chosen earlier is not shown again.
            txtPath.Text = "";
        }

        // The controls hand their choices to the view model's actions.
        RPM2_ViewModel.VAManagementViewModel Model => (RPM2_ViewModel.VAManagementViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);

        private void BrowseFile(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Voice Annunciation File (*.vac)|*.vac" };
            // Only when the dialog is confirmed is the path shown and handed to OpenVAC; if it is
            // cancelled, nothing changes.
            if (dialog.ShowDialog() == true)
            {
                txtPath.Text = dialog.FileName;
                Model.OpenVAC(dialog.FileName);
            }
        }

        private void xamDataGrid1_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // Nothing is sent when there is no active record or its item is not a Connection.
            var connection = (xamDataGrid1.ActiveRecord as Infragistics.Windows.DataPresenter.DataRecord)?.DataItem as RPM2_RadioOperations.Connection;
            if (connection != null)
                Model.VAConSelectionChanged(connection.RadioSerialNumber);
        }

        private void chkAudioFileAllUnChecked(object sender, RoutedEventArgs e)
        {
            Model.AudioFileAllUnChecked();
        }

        private void chkManageAudioFileAllUnChecked(object sender, RoutedEventArgs e)
        {
            Model.ManageAudioFileAllUnChecked();
        }
    }
}
