/*
 * Links the clock settings control to its view model. On load it subscribes to the view model's
 * deactivation attempt; on that event it unsubscribes, deactivates the view model and clears the
 * control's binding context. Errors during teardown are logged rather than rethrown.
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
    /// Interaction logic for ClockSettingsView.xaml
    /// </summary>
    public partial class ClockSettingsView : UserControl
    {
        private ClockSettingsViewModel vm;

        public ClockSettingsView()
        {
            InitializeComponent();
            this.Loaded += ClockSettingsView_Loaded;
        }

        private void ClockSettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (ClockSettingsViewModel)ViewModelLocator.LocateForView(this);
            vm.AttemptingDeactivation += Closing;            
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // The view model comes from the event sender rather than the field, so teardown
                // runs only when the sender is a ClockSettingsViewModel.
                var vm = sender as ClockSettingsViewModel;
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    // Clearing DataContext detaches this control's bindings from the deactivated
                    // view model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.BluetoothSettings, "Clock Settings View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }
    }
}
