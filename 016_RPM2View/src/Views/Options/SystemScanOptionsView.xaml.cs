/*
 * Ties a WPF system-scan options panel to its Caliburn.Micro view model and releases it on
 * deactivation. On Loaded, the view finds its view model through ViewModelLocator, subscribes
 * Closing to its AttemptingDeactivation event, and sets focus. Closing only unsubscribes and
 * clears the DataContext; unlike the supervisory panel, it makes no deactivate call on the view
 * model. Space keystrokes are suppressed in text inputs wired to txt_PreviewKeyDown.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SystemScanOptionsView.xaml
    /// </summary>
    public partial class SystemScanOptionsView : UserControl
    {
        /// <summary>
        /// Filled in on Loaded; if it is still null when Closing runs, the sender is cast instead.
        /// </summary>
        private SystemScanOptionsViewModel vmSysScanOptions = null;

        public SystemScanOptionsView()
        {
            InitializeComponent();
            Loaded += SystemScanOptionsView_Loaded;
        }

        private void SystemScanOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vmSysScanOptions = (SystemScanOptionsViewModel)ViewModelLocator.LocateForView(this);
            vmSysScanOptions.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Close event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vmSysScanOptions == null)
                {
                    vmSysScanOptions = sender as SystemScanOptionsViewModel;
                }
                if (null != vmSysScanOptions)
                {
                    // Removing the handler keeps the view model from holding a reference back to
                    // this view.
                    vmSysScanOptions.AttemptingDeactivation -= Closing;
                    // Clearing DataContext detaches bindings so the closed view no longer tracks
                    // view-model changes.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so they do not reach the code that is
                // deactivating the view model.
                Logger.Error(Logger.ScreenType.RadioOptions, "System Scan Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Prevent txt from getting space
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handling the tunneling event blocks the space before the text box can insert it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
