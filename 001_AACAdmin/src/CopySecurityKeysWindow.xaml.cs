/*
 * Lets the user choose destinations for a security-key copy from a list bound to a
 * CopySecurityKeysViewModel. The copy button only closes the window.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for CopySecurityKeysWindow.xaml</summary>
    public partial class CopySecurityKeysWindow : Window
    {
        public CopySecurityKeysWindow(CopySecurityKeysViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            DataContext = this.viewModel;

            // Sort descriptions apply in the order they are added: TypeSortIndex first, then Name,
            // then IdForSorting as the final tie-breaker. Each string must match a property on the
            // bound items.
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("TypeSortIndex", ListSortDirection.Ascending));
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("IdForSorting", ListSortDirection.Ascending));
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            // Puts keyboard focus on the list once the window is visible.
            this.destinationsListView.Focus();
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private CopySecurityKeysViewModel viewModel;
    }
}
