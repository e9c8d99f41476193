/*
 * Code-behind for the emergency check-in timer options view, covering its lifecycle and one key
 * filter. On load it resolves its Caliburn.Micro view model, subscribes Closing to
 * AttemptingDeactivation when the model exists, and sets focus. Closing unsubscribes, calls
 * ViewModelDeactivate and clears DataContext, logging exceptions rather than throwing them.
 * txt_PreviewKeyDown suppresses the space key.
 */
namespace RPM2_View.Views.Options
{
    using RPM2_Utilities;
    using RPM2_ViewModel;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class EmergencyCheckInTimerOptionsView : UserControl
    {
        #region Private Members

        /// <summary>
        /// Null until load, and Closing does nothing while it stays null.
        /// </summary>
        private EmergencyCheckInTimerOptionsViewModel vm;

        #endregion

        #region "Constructor"

        public EmergencyCheckInTimerOptionsView()
        {
            InitializeComponent();
            this.Loaded += EmergencyCheckInTimerView_Loaded;
        }

        #endregion

        #region Event Handlers

        private void EmergencyCheckInTimerView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (EmergencyCheckInTimerOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // When the lookup yields no model, no subscription is made, so no deactivation cleanup
            // runs for this view.
            if (null != vm)
            {
                vm.AttemptingDeactivation += Closing;
            }
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Call After Closing Form - To Clear Objects and Enable Garbage
        /// Collector To Destroy This View and the Model Associated With It.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    // Removing the handler first keeps a repeat deactivation of the same model
                    // from calling back into this view.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the view name and stack trace and not rethrown.
                Logger.Error
                (
                   Logger.ScreenType.Form_Main,
                   "Emergency Check-In Timer Options View",
                   ex.Message.ToString(),
                   ex.StackTrace.ToString()
                );
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Space as handled in the tunnelling preview phase stops it from reaching the
            // control this handler is attached to, so no space can be typed there.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
