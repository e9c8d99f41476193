#region using
using System;
using System.Windows;
using System.Windows.Controls;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for KeypadOptionsView.xaml
    /// </summary>
    public partial class KeypadOptionsView : UserControl
    {
        #region << [ Declaration ] >>
        // Declarations
        private KeypadOptionsViewModel vm; 

        #endregion << [ Declaration ] >>

        #region << [ Constructor ] >>

        // Constructor <see cref="KeypadOptionsView"/>
        public KeypadOptionsView()
        {
            // The Loaded handler is attached in the XAML; despite its name, it locates the keypad
            // options view model.
            InitializeComponent();
        }
        #endregion << [ Constructor ] >>

        #region << [ Data Handling ] >>

        /// <summary>
        /// Keypad Options View Model Loaded Event
        /// </summary>
        private void AnalogVehicularOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // View Model initialization
            this.vm = (KeypadOptionsViewModel)ViewModelLocator.LocateForView(this);

            // closing event handler
            this.vm.AttemptingDeactivation += Closing;

            //set the focus
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Keypad Options ViewModel Closing Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Exceptions from deactivation are logged and swallowed so closing always completes.
            try
            {
                // Only the keypad view model that raised the event is unsubscribed and
                // deactivated.
                if (sender is KeypadOptionsViewModel itemToUnsubscribe)
                {
                    // unsubscribe close event
                    itemToUnsubscribe.AttemptingDeactivation -= Closing;

                    // close view model
                    itemToUnsubscribe.ViewModelDeactivate();

                    //make sure we really let it go
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The log entry names this view so the failing screen can be identified.
                Logger.Error(Logger.ScreenType.ConfigOptions, "Keypad Options View",
                    ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        #endregion << [ Data Handling ] >>
    }
}
