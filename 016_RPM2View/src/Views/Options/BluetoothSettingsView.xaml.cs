/*
 * Ties the Bluetooth settings control to its view model's lifetime. Once the control has loaded,
 * it finds the view model, listens for the view model's deactivation attempt and then tears down
 * the link. Closing relies on Loaded having run first, because it uses the view model stored in
 * the field.
 */
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;
using System;
using System.Windows.Controls;
using System.Windows;
using System.Diagnostics;
using System.Windows.Threading;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for BluetoothSettingsView.xaml
    /// </summary>
    public partial class BluetoothSettingsView : UserControl
    {
        private BluetoothSettingsViewModel vm;

        public BluetoothSettingsView()
        {
            InitializeComponent();
            this.Loaded += BluetoothSettingsView_Loaded;
        }

        private void BluetoothSettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            // Resolves the view model for this control through Caliburn's locator; the cast
            // expects a BluetoothSettingsViewModel.
            vm = (BluetoothSettingsViewModel)ViewModelLocator.LocateForView(this);
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Unsubscribing first stops a later deactivation attempt from running this
                    // teardown again, and drops the view model's reference to this view.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BluetoothSettings, "Bluetooth Settings View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }
    }       
}
