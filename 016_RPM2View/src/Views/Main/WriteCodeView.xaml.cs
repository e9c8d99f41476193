/*
 * Code-behind for a window of connection rows and code rows, each row's controls bound to a
 * RadioConnection or CodeCollection item. Its handlers clear the two lists' selections and pass
 * each row's action, with that row's data, to the WriteCodeViewModel located for this window.
 */
using System;
using System.IO.Ports;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using RPM2_ViewModel;
using System.ServiceProcess;
using System.Reflection;
using RPM2_Utilities;
using RPM2_View.Helper;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for WriteCodeView.xaml
    /// </summary>
    public partial class WriteCodeView : RPMCustomWindow
    {
        ResourceManager rm;
        public WriteCodeView()
        {
            InitializeComponent();
            rm = new ResourceManager("RPM2_View.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Putting SelectedIndex back to -1 keeps listConnection from showing a selected row;
            // that reset raises this handler again, and the -1 check stops it there.
            if(listConnection.SelectedIndex != -1)
            {
                listConnection.SelectedIndex = -1;
            }
        }

        private void CodeListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(listCode.SelectedIndex != -1)
            {
                listCode.SelectedIndex = -1;
            }
        }

        public void CloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
                // The bare throw rethrows with the stack intact, so an error from Close still
                // reaches the caller.
                throw;
            }
        }

        // The rows' controls hand their row and choice to the view model's actions.
        WriteCodeViewModel Model => (WriteCodeViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a change with both an old and a new item is passed on, so a first selection
            // with nothing removed, or a cleared selection, never reaches ConnectionSelected.
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
                Model.ConnectionSelected(e.RemovedItems[0], e.AddedItems[0]);
        }

        private void DeleteConnection(object sender, RoutedEventArgs e)
        {
            // The sender's DataContext is the RadioConnection of the row the button sits in.
            Model.DeleteConnection(((RadioConnection)((FrameworkElement)sender).DataContext).SelectedConn);
        }

        private void ReadVersion(object sender, RoutedEventArgs e)
        {
            Model.ReadVersions(((RadioConnection)((FrameworkElement)sender).DataContext).ConnectionName);
        }

        private void CodeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
                Model.CodeSelected(e.RemovedItems[0], e.AddedItems[0]);
        }

        private void BrowseFile(object sender, RoutedEventArgs e)
        {
            var code = (CodeCollection)((FrameworkElement)sender).DataContext;
            var dialog = new Microsoft.Win32.OpenFileDialog();
            // ShowDialog returns a nullable bool, and only true, a chosen file, updates the path;
            // cancelling leaves it unchanged.
            if (dialog.ShowDialog() == true)
                Model.UpdateCodePath(code.SelectedCode, dialog.FileName);
        }
    }
}
