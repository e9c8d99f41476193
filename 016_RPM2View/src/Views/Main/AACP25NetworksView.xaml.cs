using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Reporting;
using Microsoft.Win32;
using RPM2_View.Helper;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for AACP25NetworksView.xaml
    /// </summary>
    public partial class AACP25NetworksView : UserControl
    {
        static EmbeddedVisualReportSection section;
        static XamDataGrid xDataGrid;

        public AACP25NetworksView()
        {
            InitializeComponent();
            // Focus is set on Loaded rather than in the constructor, since the grid can only take
            // focus once it is in the visual tree.
            Loaded += AACP25NetworksView_Loaded;
            section = new EmbeddedVisualReportSection(AACP25NetworkDataGrid);
            // The static field holds the grid of the most recently constructed view, so the static
            // Export always writes from that grid, whichever view is showing.
            xDataGrid = AACP25NetworkDataGrid;
        }

        private void AACP25NetworksView_Loaded(object sender, RoutedEventArgs e)
        {
            if (AACP25NetworkDataGrid != null)
            {
                AACP25NetworkDataGrid.Focus();
            }
        }

        /// <summary>
        /// Export relies on a view having been constructed first, because xDataGrid stays null
        /// until then.
        /// </summary>
        public static void Export()
        {
            // Create new SaveFileDialog object
            SaveFileDialog dlg = new SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSV files (*.csv)|*.csv";

            // Set filter index to 1 - CSV
            dlg.FilterIndex = 1;

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Write the whole grid to the selected file
            if (result == true)
            {
                Utilities.GridAllToCSV(dlg.FileName, xDataGrid, null);
            }
        }

        /// <summary>
        /// Prints the grid of the most recently created view (like Export, it needs one).
        /// </summary>
        public static void Print()
        {
            Utilities.Print(xDataGrid, "AAC P25 Networks");
        }
    }
}
