using System;
using System.IO.Ports;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using Rpm2_ViewModel;
using System.ServiceProcess;
using System.Reflection;
using Rpm2_Utilities;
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
            // Looks up resources by the fixed base name in this assembly; lookups fail if the
            // resource file is renamed.
            rm = new ResourceManager("RPM2_View.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Clearing the index right after any selection keeps rows from ever staying selected, so
        /// the list acts only as a host for its row controls.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(listConnection.SelectedIndex != -1)
            {
                listConnection.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same as the connection list: selection is cleared at once so no code row stays
        /// highlighted.
        /// </summary>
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
                // Rethrows unchanged, so close errors reach the caller as if uncaught.
                throw;
            }
        }

    }
}
