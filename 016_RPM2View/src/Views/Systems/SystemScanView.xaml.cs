/*
 * Shows a window with a list of systems sorted by name, where OK is enabled only while at least
 * one row is selected. Two columns are held at fixed widths by handlers that undo any width
 * change.
 */
using System.Windows;
using System.Windows.Controls;
using RPM2_View.Helper;
using System.ComponentModel;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// System Scan view
    /// </summary>
    public partial class SystemScanView : RPMCustomWindow
    {
        public SystemScanView():base()
        {
            InitializeComponent();
            // OK starts disabled because nothing is selected yet; SystemScanList_SelectionChanged
            // keeps it in step after that.
            OK.IsEnabled = false;
            Loaded += SystemScanView_Loaded;

                ((INotifyPropertyChanged)NameColumn).PropertyChanged += new PropertyChangedEventHandler((sender, e) =>
                {
                    // Any width change, including a user drag, is set straight back to 110, so
                    // this column keeps a fixed width.
                    if (e.PropertyName == "Width")
                    {
                        NameColumn.Width = 110;
                    }
                });

                ((INotifyPropertyChanged)TypeColumn).PropertyChanged += new PropertyChangedEventHandler((sender, e) =>
                {
                    if (e.PropertyName == "Width")
                    {
                        TypeColumn.Width = 115;
                    }
                });

        }

        void SystemScanView_Loaded(object sender, RoutedEventArgs e)
        {

            // The sort runs once the list is loaded, ascending on each item's SystemName property.
            SystemScanList.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("SystemName", ListSortDirection.Ascending));

            SystemScanList.Items.Refresh();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            SystemScanList.SelectAll();
        }

        private void SystemScanList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Zero selected items disables OK, and one or more enables it, as after Select All.
            if (SystemScanList.SelectedItems.Count == 0)
            {
                OK.IsEnabled = false;
            }
            else
            {
                OK.IsEnabled = true;
            }
        }
    }
}
