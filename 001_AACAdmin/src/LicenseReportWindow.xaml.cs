/*
 * Binds the license report to the given view model and sorts its license list.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for LicenseReportWindow.xaml</summary>
    public partial class LicenseReportWindow : Window
    {
        public LicenseReportWindow(LicenseReportViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;

            // Rows sort by TypeSortIndex, then Name, then IdForSorting, each key breaking ties
            // left by the one before.
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("TypeSortIndex", ListSortDirection.Ascending));
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("IdForSorting", ListSortDirection.Ascending));
        }
    }
}
