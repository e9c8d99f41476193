using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_View.Helper;
using System.Windows;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class FriendlyNamePopUpView : RPMCustomWindow
    {
        /// <summary>
        /// Constructor for the View.
        /// </summary>
        public FriendlyNamePopUpView()
        {
            InitializeComponent();
            this.ResizeMode = ResizeMode.NoResize;
            this.EnabledCloseButton = true;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Data grid cell changed events to change the selected combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XamDataGrid_CellChanged(object sender, CellChangedEventArgs e)
        {
            // Commits each edit into the record as soon as the cell changes, so the grid data is
            // already up to date when it is written to the radio.
            e.Cell.Record.SetCellValue(e.Cell.Field, e.Editor.Value, true);
        }

        /// <summary>
        /// Write to radio accepts the friendly names: the dialog closes with OK.
        /// </summary>
        private void btnWriteToRadio_Click(object sender, RoutedEventArgs e)
        {
            var vm = Caliburn.Micro.ViewModelLocator.LocateForView(this) as RPM2_ViewModel.FriendlyNamePopUpViewModel;
            if (vm != null)
                vm.Result = MessageBoxResult.OK;
            Close();
        }
    }
}
