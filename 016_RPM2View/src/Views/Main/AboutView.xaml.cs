/*
 * A fixed-size dialog centred on the screen that shows a close button and hyperlinks; clicking a
 * link opens its address in a separate process, and the button closes the window.
 */
using RPM2_Utilities;
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using RPM2_View.Helper;
using RPM2_ViewModel;
using RPM2_View.Properties;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : RPMCustomWindow
    {
        /// <summary>
        /// Constructor for the View
        /// </summary>
        public AboutView()
        {
            // The window settings are assigned after InitializeComponent, so they replace any
            // values the XAML gave these properties.
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Click event for the Hyperlink
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is handed to Process.Start instead of navigating inside the
            // application.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops it from travelling to further navigation handlers
            // once the process is started.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();

            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
