/*
 * Code-behind for the network configuration options screen. The constructor hides the first column
 * of the WPA and APN grids and the WPA grid's duplicate button. The keyboard and clipboard
 * handlers it defines are attached to the text boxes by the generated Connect method, and the
 * create button forwards new APN entries to the view model. On Loaded, it resolves the view model
 * through Caliburn.Micro's ViewModelLocator, clears the Escape-restore cache and subscribes
 * Closing to AttemptingDeactivation. Closing then unsubscribes, deactivates the view model and
 * clears the DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    public partial class NetworkConfigurationView : UserControl
    {
        private NetworkConfigurationViewModel config;
        private string oldText = string.Empty;
        private readonly Dictionary<TextBox, string> oldTexts = new Dictionary<TextBox, string>();

        public NetworkConfigurationView()
        {
            InitializeComponent();
            this.Loaded += NetworkConfigurationView_Loaded;
            // This runs after InitializeComponent so the named grids exist, and index 0 needs each
            // grid to have at least one field at construction time.
            WPAGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            APNConfigGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            WPAGrid.BtnDuplicate.Visibility = Visibility.Collapsed;
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed in every box wired to this handler (service name, ports, domain),
            // and the early return also skips recording a baseline.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
            // Escape restores the field's text captured at its first key press since the view loaded.
            TextBox textBox = (TextBox)sender;
            // Only the first key press records the baseline, because PreviewKeyDown fires before
            // the text changes: with "5000", typing "1" and then Escape puts back "5000".
            if (!oldTexts.ContainsKey(textBox))
            {
                oldTexts[textBox] = textBox.Text;
            }
            if (e.Key == Key.Escape)
            {
                textBox.Text = oldTexts[textBox];
            }
        }

        private void txtServiceName_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // An empty service name is replaced by a fixed default when the box loses focus, so
            // the field never stays blank after it is left.
            if (string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Text = "harrisradio";
            }
        }

        private void textBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Marking the command handled stops it from running, which blocks the clipboard in the
            // service name box, the only box with this handler attached.
            if (e.Command == ApplicationCommands.Copy || e.Command == ApplicationCommands.Cut || e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Create adds an APN entry made by the user (not the seeded default one).
        /// </summary>
        private void CreateAPNConfig_Click(object sender, RoutedEventArgs e)
        {
            // A click before Loaded can find config unset, so it is resolved here on demand; the
            // null-conditional call skips the add if the lookup yields nothing of this type.
            if (config == null)
            {
                config = Caliburn.Micro.ViewModelLocator.LocateForView(this) as NetworkConfigurationViewModel;
            }
            config?.OnAddAPNData(true);
        }

        private void NetworkConfigurationView_Loaded(object sender, RoutedEventArgs e)
        {
            RPMFocusManager.SetFocus();
            // Clearing the cache lets the Escape baselines start fresh each time the view is
            // loaded again.
            oldTexts.Clear();
            config = (NetworkConfigurationViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (config != null)
            {
                config.AttemptingDeactivation += Closing;
                // The saved service name.
                oldText = config.ServiceName;
            }
        }

        private void txtHangTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (config != null)
                {
                    config.AttemptingDeactivation -= Closing;
                    config.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.NetworkConfiguration, "Network Configuration View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
