/*
 * Lists licenses from an UpdateMultipleLicensesViewModel so the user can choose which ones to
 * update. The view model is held only as data context, and the update button simply closes the
 * window.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for UpdateMultipleLicensesWindow.xaml</summary>
    public sealed partial class UpdateMultipleLicensesWindow : Window
    {
        public UpdateMultipleLicensesWindow(UpdateMultipleLicensesViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;

            // Items sort by TypeSortIndex, then Name, then IdForSorting, in the order the
            // descriptions are added. Each name must match a property of the bound items.
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("TypeSortIndex", ListSortDirection.Ascending));
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.licensesListView.Items.SortDescriptions.Add(new SortDescription("IdForSorting", ListSortDirection.Ascending));
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            // Focus goes to the list once it is visible.
            this.licensesListView.Focus();
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
