/*
 * Code-behind for the portable radio keypad settings. Two buttons reset the system keys and the
 * scan keys through the view model, and each does nothing if the view model or that key set is
 * missing. The Loaded handler stores the view model and subscribes to its AttemptingDeactivation
 * event. Closing then unsubscribes, deactivates the view model and clears the DataContext, logging
 * any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for PortableRadioKeyPadsView.xaml
    /// </summary>
    public partial class PortableRadioKeyPadsView : UserControl
    {
        /// <summary>
        /// Stays null until the Loaded handler runs; while it is null, Closing does nothing.
        /// </summary>
        PortableRadioKeyPadsViewModel PortableRadioVMLocator;
       
        public PortableRadioKeyPadsView()
        {
            
            InitializeComponent();
        }

        private void DefaultButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model is looked up again on each click rather than read from the field, so
            // the reset does not depend on Loaded having run.
            var viewmodel = ViewModelLocator.LocateForView(this) as PortableRadioKeyPadsViewModel;

            if (viewmodel != null && viewmodel.SystemKeys != null)
            {
                viewmodel.SystemKeys.ResetValues();
            }
        }

        private void AudioSettings_Loaded(object sender, RoutedEventArgs e)
        {
            PortableRadioVMLocator = ViewModelLocator.LocateForView(this) as PortableRadioKeyPadsViewModel;
            
            if (PortableRadioVMLocator != null)
            {
                // Deactivation is handled only when the view model was found; otherwise no
                // teardown is wired up.
                PortableRadioVMLocator.AttemptingDeactivation += Closing;
                
            }
        }

        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (PortableRadioVMLocator != null)
                {
                    // The handler is removed first, so this view stops reacting to the view model
                    // once it has been deactivated.
                    PortableRadioVMLocator.AttemptingDeactivation -= Closing;
                    PortableRadioVMLocator.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.User, "Portable Radio Key Pads View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void DefaultButtonScan_Click(object sender, RoutedEventArgs e)
        {
            // This works the same way as the system-key reset above, but it resets ScanKeys
            // instead.
            var viewmodel = ViewModelLocator.LocateForView(this) as PortableRadioKeyPadsViewModel;

            if (viewmodel != null && viewmodel.ScanKeys != null)
            {
                viewmodel.ScanKeys.ResetValues();
            }
        }
    }
}
