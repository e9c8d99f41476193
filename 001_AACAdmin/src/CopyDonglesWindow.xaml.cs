/*
 * Shows the destination dongles of a CopyDonglesViewModel in a sorted list that gets focus once
 * drawn; the Copy button's click handler only closes the window.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for CopyDonglesWindow.xaml: choose the distribution dongles to copy to.</summary>
    public partial class CopyDonglesWindow : Window
    {
        public CopyDonglesWindow(CopyDonglesViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;

            // Rows sort by TypeSortIndex, then Name, then IdForSorting; each later key only orders
            // rows tied on the keys before it.
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("TypeSortIndex", ListSortDirection.Ascending));
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.destinationsListView.Items.SortDescriptions.Add(new SortDescription("IdForSorting", ListSortDirection.Ascending));
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);
            // Focus is set after rendering, when the list is on screen to take it.
            this.destinationsListView.Focus();
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
