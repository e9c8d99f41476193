using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ControlUnitKeypadOptionsView.xaml
    /// </summary>
    public partial class ControlUnitKeypadOptionsView : UserControl
    {
        private ControlUnitKeypadOptionsViewModel controlunitVM;
        public ControlUnitKeypadOptionsView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(ControlUnitKeypadOptionsView_Loaded);
        }
        /// <summary>
        /// this is for loading view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlUnitKeypadOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is resolved on Loaded and kept so Closing can unsubscribe from the
            // same instance it subscribed to. The cast throws if the locator returns another type;
            // only null is tolerated.
            controlunitVM = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (controlunitVM != null)
            {
                // Teardown is driven by the view model's deactivation, not by this control
                // unloading.
                controlunitVM.AttemptingDeactivation +=
                     new EventHandler<DeactivationEventArgs>(Closing);
            }
            RPMFocusManager.SetFocus();

        }
        /// <summary>
        /// this is for attempting deactivation 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (this.controlunitVM != null)
                {
                    // Unsubscribe first so this handler runs at most once per subscription and the
                    // view model no longer holds a reference to this view after it closes.
                    this.controlunitVM.AttemptingDeactivation -= Closing;
                    this.controlunitVM.ViewModelDeactivate();
                    // Clearing DataContext detaches the bindings, so the deactivated view model no
                    // longer drives these controls.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failure while tearing down does
                // not block the deactivation itself.
                Logger.Error(Logger.ScreenType.Options, "Control Unit Keypad Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }



        /// <summary>
        /// Default Button click to invoke method from viewmodel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click resolves the view model again instead of using the cached field; a null
            // view model or keypad section makes the click do nothing.
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null && viewModel.CH721SystemKeys != null)
            {
                viewModel.CH721SystemKeys.ResetValues();
            }
        }
        /// <summary>
        /// Default Button click scan to invoke method from viewmodel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultButtonScan_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null && viewModel.CH721ScanKeys != null)
            {
                viewModel.CH721ScanKeys.ResetValues();
            }
        }


        /// <summary>
        /// Default Button click for XG25M keypad to invoke method from viewmodel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultButtonXG25M_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null && viewModel.XG25MSystemKeys != null)
            {
                // The XG25M keypad resets through ResetComboBoxesToDefault, unlike the other
                // keypads, which use ResetValues.
                viewModel.XG25MSystemKeys.ResetComboBoxesToDefault();
            }
        }
        /// <summary>
        /// Default Button click for handheld keypad to invoke method from viewmodel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultButtonHandHeld_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null && viewModel.HHC731SystemKeys != null)
            {
                viewModel.HHC731SystemKeys.ResetValues();
            }
        }
        /// <summary>
        /// save button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null)
            {
                // Saving and opening are handled entirely by the view model; nothing happens if
                // none is found.
                viewModel.SaveButtonClick();
            }
        }

        /// <summary>
        /// open button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ControlUnitKeypadOptionsViewModel)ViewModelLocator.LocateForView(this);
            if (viewModel != null)
            {
                viewModel.OpenButtonClick();
            }
        }
    }
}
