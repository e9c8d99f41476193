/*
 * Code-behind for a ProScan options screen. On Loaded it locates the ProScanOptionsViewModel,
 * subscribes Closing to its AttemptingDeactivation and sets focus. Closing reverses that,
 * deactivates the model and drops the DataContext.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ProScanOptionsView.xaml
    /// </summary>
    public partial class ProScanOptionsView : UserControl
    {
        ProScanOptionsViewModel vm;
        public ProScanOptionsView()
        {
            InitializeComponent();
            Loaded += ProScanOptionsView_Loaded;
        }

        void ProScanOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as ProScanOptionsViewModel;
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
			
        }

        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // This local shadows the field, and a sender of any other type makes the handler
                // do nothing.
                ProScanOptionsViewModel vm = sender as ProScanOptionsViewModel;
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    // Clearing the DataContext detaches the bindings from the deactivated model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.GENERAL, "Pro Scan Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is marked handled in the preview stage, so the control never receives it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
