/*
 * Code-behind for a power-up options panel whose PIN is entered in a PasswordBox. On load it finds
 * the view model, subscribes to its deactivation event and copies the stored PIN into the box,
 * with null shown as empty. Each later change to the box is pushed back to the model, with a lazy
 * lookup in case the field is not yet set. A key filter limits the PIN box to digits and editing
 * keys.
 */
using Caliburn.Micro;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for PowerUpOptionsView.xaml
    /// </summary>
    public partial class PowerUpOptionsView : UserControl
    {
        PowerUpOptionsViewModel vmPowerUpOptions;
        public PowerUpOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PowerUpOptionsView_Loaded);
        }
        void PowerUpOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            RPM2_Utilities.RPMFocusManager.SetFocus();
            vmPowerUpOptions = (PowerUpOptionsViewModel)ViewModelLocator.LocateForView(this);
            // The subscription is made before the box is filled, so the model field is already set
            // when filling the box raises PasswordChanged.
            vmPowerUpOptions.AttemptingDeactivation += Closing;
            // The PIN box shows the stored PIN; a PasswordBox cannot be bound, so it is filled here.
            pwdPowerUpPin.Password = vmPowerUpOptions.PowerUpPin ?? string.Empty;
        }
        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // If Loaded never ran, the field is still null, and the model raising the event is
                // used instead.
                if (vmPowerUpOptions == null)
                {
                    vmPowerUpOptions = sender as PowerUpOptionsViewModel;
                }
                if (vmPowerUpOptions != null)
                {
                    vmPowerUpOptions.AttemptingDeactivation -= Closing;
                    vmPowerUpOptions.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.PopUp, "Power Up Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        /// <summary>
        /// The typed PIN goes to the view model, which writes it to the power-up options model.
        /// </summary>
        private void pwdPowerUpPin_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (vmPowerUpOptions == null)
            {
                vmPowerUpOptions = ViewModelLocator.LocateForView(this) as PowerUpOptionsViewModel;
            }
            // The comparison skips the echo caused by filling the box on load. For example, with a
            // stored PIN of "1234", the box is set to "1234", the handler sees equal values and
            // writes nothing back.
            if (vmPowerUpOptions != null && vmPowerUpOptions.PowerUpPin != pwdPowerUpPin.Password)
            {
                vmPowerUpOptions.PowerUpPin = pwdPowerUpPin.Password;
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The allowed keys are Left, Right, top-row and keypad digits, NumLock, Delete,
            // Backspace, F1 and Tab. Any other key, such as A, is marked handled and never reaches
            // the box.
            if (e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right ||
                         (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9) || e.Key == System.Windows.Input.Key.NumLock ||
                         ((e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9) || e.Key == System.Windows.Input.Key.Delete || e.Key == System.Windows.Input.Key.Back || e.Key == System.Windows.Input.Key.F1 || e.Key == System.Windows.Input.Key.Tab))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            // This check runs after the key list, so Shift+D1 is blocked even though D1 is
            // allowed. It applies only when Shift is the sole modifier held.
            if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
            }
        }
    }
}
