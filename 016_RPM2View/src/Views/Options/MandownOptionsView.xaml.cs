/*
 * Code-behind for the mandown options screen. The constructor hooks the Loaded event and the
 * sensitivity combo box; Loaded resolves the view model through Caliburn.Micro's ViewModelLocator
 * and subscribes Closing to its AttemptingDeactivation event. Closing undoes both subscriptions,
 * deactivates the view model and clears the DataContext, logging any exception instead of
 * rethrowing it. Choosing OFF while the global checkbox is checked needs the user's confirmation.
 */
using Caliburn.Micro;
using Infragistics.Windows.DockManager;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    public partial class MandownOptionsView : UserControl
    {
        #region DECLARATIONS

        MandownOptionsViewModel vmMandownOptions;
        #endregion DECLARATIONS

        #region METHODS


        /// <summary>
        /// This method is used to initialize the view and listen for sensitivity level changes.
        /// </summary>
        public MandownOptionsView()
        {
            this.InitializeComponent();
            this.Loaded += MandownOptionsView_Loaded;
            this.cmboMandownSensitivityLevel.SelectionChanged += new SelectionChangedEventHandler(cmboMandownSensitivityLevel_SelectionChanged);
        }

        void cmboMandownSensitivityLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var enabled = chkGlobal.IsChecked;
            // The chosen item is found by indexing Items with SelectedIndex and compared as text,
            // so only an item whose string form is exactly "OFF" starts the confirmation.
            if (((ComboBox)sender).Items[((ComboBox)sender).SelectedIndex].ToString() == "OFF")
            {
                if (enabled == true)
                {
                    if (RPMMessageBox.Show("Changing  Mandown Sensitivity Level to OFF will turn off the mandown and default values will be sent to the radio. Do you want to continue.?",
                        "Radio Personality Manager 2",
                        MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        // On No, Text decides which index to restore: LOW gives 1, MED gives 2,
                        // anything else gives 3. That new selection is not OFF, so the handler
                        // does not prompt again.
                        if (((ComboBox)sender).Text == "LOW")
                        {
                            ((ComboBox)sender).SelectedIndex = 1;
                        }
                        else if (((ComboBox)sender).Text == "MED")
                        {
                            ((ComboBox)sender).SelectedIndex = 2;
                        }
                        else
                        {
                            ((ComboBox)sender).SelectedIndex = 3;
                        }
                    }
                    else
                    {
                        // On Yes, OFF stays selected and the global checkbox is cleared.
                        this.chkGlobal.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to loads the viewmodel and window properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MandownOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vmMandownOptions = (MandownOptionsViewModel)ViewModelLocator.LocateForView(this);
            // Closing removes this handler with a fresh delegate; this works because delegates
            // with the same target and method compare equal.
            vmMandownOptions.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// This method is used for cleanup variables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // Unhooking the combo box comes before the null check, so it runs even if no view
                // model was located.
                this.cmboMandownSensitivityLevel.SelectionChanged -= new SelectionChangedEventHandler(cmboMandownSensitivityLevel_SelectionChanged);
                if (vmMandownOptions != null)
                {
                    vmMandownOptions.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vmMandownOptions.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.ScreenType.Utility, "Mandown Options View", new string[2] { exception.Message.ToString(), exception.StackTrace.ToString() });
            }
        }

        /// <summary>
        /// This method is used to restrict space on keydown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Marking the event handled stops the space key before the text box receives it,
                // so no space can be typed.
                e.Handled = true;
            }
        }

        #endregion METHODS
    }
}
