/*
 * A WPF options screen for display settings whose input handlers filter what can be typed into its
 * text boxes. When the control loads, it asks Caliburn.Micro for its view model, subscribes to the
 * view model's AttemptingDeactivation event and sets focus. When that event fires, the control
 * unsubscribes, tells the view model to deactivate and clears its DataContext. Key and text
 * handlers reject input: spaces, a second decimal-key point, non-digits in the brightness box,
 * and, only when IsDaytona is true, anything but digits or dots in the FBT box.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    public partial class DisplaySettingsOptionsView : UserControl
    {
        /// <summary>
        /// Filled on Loaded; Closing may instead take it from the event sender.
        /// </summary>
        private DisplaySettingsOptionsViewModel vmDisplaySettings;

        public DisplaySettingsOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(DisplaySettingsOptionsView_Loaded);
        }

        private void DisplaySettingsOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // Identify the viewmodel
            vmDisplaySettings = (DisplaySettingsOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);

            // Set focus to this screen
            vmDisplaySettings.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (vmDisplaySettings == null)
                {
                    // Covers the event arriving while the field is still null, by using the sender
                    // as the view model.
                    vmDisplaySettings = sender as DisplaySettingsOptionsViewModel;
                }

                if (vmDisplaySettings != null)
                {
                    // Unsubscribing first stops this instance from handling later deactivation
                    // attempts.
                    vmDisplaySettings.AttemptingDeactivation -= Closing;
                    vmDisplaySettings.ViewModelDeactivate();

                    // Dataconext to be null
                    this.DataContext = null;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown.
                Logger.Error(Logger.ScreenType.Options, "Display Settings Options View", new object[] { exc.Message.ToString(), exc.StackTrace.ToString() });
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            // Only the keypad Decimal key is checked here; for example, text "12.5" blocks a
            // second point.
            if (e.Key == Key.Decimal && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        private void txtFrontBrightness_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input is accepted only when every character is a digit: "7" passes, "a" or "." is
            // rejected.
            if (Regex.Matches(e.Text, @"[^0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        #region FBT Validation
        private void txtFBT_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var viewModel = (DisplaySettingsOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (viewModel.IsDaytona == true)
            {
                var decimalNo = e.Text;
                // The second test passes text made only of dots, so "5" and "." pass but "-" is
                // rejected.
                if (Regex.Matches(decimalNo, @"[^0-9]").Count == 0 || Regex.Matches(decimalNo, @"[^.]").Count == 0)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                // Without IsDaytona, this box accepts any text.
                e.Handled = false;
            }
        }
        #endregion
    }
}
