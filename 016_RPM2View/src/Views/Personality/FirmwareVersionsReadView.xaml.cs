/*
 * Code-behind for a window that builds its content from XAML and closes when CloseClick runs. Its
 * Closing handler clears Cancel, so a close request going through it is never held back here.
 */
using Infragistics.Windows.DataPresenter.Events;
using RPM2_View.Helper;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Personality
{
    /// <summary>
    /// Interaction logic for FirmwareVersionsReadView.xaml
    /// </summary>
    public partial class FirmwareVersionsReadView : RPMCustomWindow
    {
        public FirmwareVersionsReadView() {
            try {
                this.InitializeComponent();
            }
            catch (Exception ex) {
                throw;
            }
        }
        public void CloseClick(object sender, RoutedEventArgs e) {
            try {
                this.Close();
            }
            catch (Exception ex) {
                throw;
            }
        }
        private void RPMCustomWindow_Closing(object sender, CancelEventArgs e) {
            // Setting Cancel to false lets the close go ahead even if an earlier Closing handler
            // asked to cancel it.
            e.Cancel = false;
        }
    }
}
