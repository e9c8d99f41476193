using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Reporting;
using Microsoft.Win32;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.Helper;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for AACLicensesView.xaml
    /// </summary>
    public partial class AACLicensesView : UserControl
    {
        AACLicensesViewModel vm;
        private static EmbeddedVisualReportSection section;
        private static XamDataGrid xDataGrid;

        public AACLicensesView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(AACLicensesView_Loaded);
            // Enables Authenticate again whenever the grid selection changes.
            AACLicenseDataGrid.SelectedItemsChanged += AACLicenseDataGrid_SelectedItemsChanged;
            // The report section and grid are stored in static fields so the static Export can
            // reach them. A new instance replaces the references of the previous one.
            section = new EmbeddedVisualReportSection(AACLicenseDataGrid);
            xDataGrid = AACLicenseDataGrid;
        }

        /// <summary>
        /// Handles datagrid selection changed 
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">SelectedItemsChangedEventArgs</param>
        void AACLicenseDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // The view model's selected licenses follow the rows selected in the grid (whole rows or
            // cells of them), since the grid's selection cannot be bound; Authenticate acts on them.
            if (vm == null)
            {
                vm = ViewModelLocator.LocateForView(this) as AACLicensesViewModel;
            }
            if (vm != null)
            {
                vm.SelectedLicenseList.Clear();
                foreach (DataRecord record in AACLicenseDataGrid.SelectedItems.Records.OfType<DataRecord>()
                    .Concat(AACLicenseDataGrid.SelectedItems.Cells.Select(c => c.Record)).Distinct())
                {
                    if (record != null && record.DataItem is AACLicenses)
                    {
                        vm.SelectedLicenseList.Add((AACLicenses)record.DataItem);
                    }
                }
            }
            ValidateAuthenticateButton();
        }

        void AACLicensesView_Loaded(object sender, RoutedEventArgs e)
        {
            ValidateAuthenticateButton();
        }

        /// <summary>
        /// Validate the authenticate button
        /// </summary>
        private void ValidateAuthenticateButton()
        {
            // Authenticate is enabled only when the active row is a license, at least one row is
            // selected, and the active row's Authenticated value is exactly "No". In every other
            // case, including no rows, it stays disabled.
            var dataRecord = AACLicenseDataGrid.ActiveDataItem as AACLicenses;

            if (dataRecord != null)
            {
                if (AACLicenseDataGrid.SelectedItems != null && AACLicenseDataGrid.SelectedItems.Any())
                {
                    if (dataRecord.Authenticated == "No")
                    {
                        btnAuthen.IsEnabled = true;
                    }
                    else
                    {
                        btnAuthen.IsEnabled = false;
                    }

                }
                else
                {
                    btnAuthen.IsEnabled = false;
                }
            }
            else
            {
                btnAuthen.IsEnabled = false;
            }
            
        }

        /// <summary>
        /// Export data grid into csv format
        /// </summary>
        public static void Export()
        {
            // Configure save file dialog box
            var dlg = new SaveFileDialog { DefaultExt = "csv", Filter = "CSV files (*.csv)|*.csv", FilterIndex = 1 };

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Writes every grid row to the chosen file. Cancelling the dialog writes nothing.
                Utilities.GridAllToCSV(dlg.FileName, xDataGrid, null);
            }
        }

        /// <summary>
        /// Attached through a CellValuePresenter style, so it sees every left click in the grid. It
        /// acts only on cells whose value reads "Authenticate".
        /// </summary>
        private void SecurityKeysHandler(object sender, MouseButtonEventArgs e)
        {
            var clickedCell = sender as CellValuePresenter;
            // A cell whose Value is null is skipped, because the ?. covers both presenter and value.
            if (clickedCell?.Value?.ToString() == "Authenticate")
            {
                // If no row presenter is found above the clicked element, record index 0 is sent.
                int nRecId = 0;
                var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject,
                    typeof(DataRecordPresenter), true) as DataRecordPresenter;
                if (presenter != null)
                {
                    nRecId = presenter.DataRecord.DataItemIndex;
                }

                // The view model is looked up on the first click and reused after that.
                if (vm == null)
                {
                    vm = ViewModelLocator.LocateForView(this) as AACLicensesViewModel;
                }

                vm.SecurityKeysPasswordShow(nRecId);
            }

        }

        /// <summary>
        /// Prints the grid of the most recently created view (like Export, it needs one).
        /// </summary>
        public static void Print()
        {
            Utilities.Print(xDataGrid, "AAC Licenses");
        }
    }
}
