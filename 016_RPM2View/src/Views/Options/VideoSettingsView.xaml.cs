using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for VideoSettingsView.xaml
    /// </summary>
    public partial class VideoSettingsView : UserControl
    {
        #region Variables

        /// <summary>
        /// Set on Loaded; stays null if the located view model is of another type.
        /// </summary>
        RPM2_ViewModel.VideoSettingsViewModel vmVideoSettingsOptions = null;
        #endregion

        #region Initialization

        /// <summary>
        /// VideoSettingsView method in charge of Initializing the UI
        /// </summary>
        public VideoSettingsView()
        {
            InitializeComponent();
            Loaded += VideoSettingsView_Loaded;

        }

        #endregion

        #region Events

        /// <summary>
        /// VideoSettingsView_Loaded method in charge of the event for when video settings loads.
        ///It assigns the data context for the screen and listen to the attempting deactivation event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoSettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            vmVideoSettingsOptions = Caliburn.Micro.ViewModelLocator.LocateForView(this) as RPM2_ViewModel.VideoSettingsViewModel;

            // Subscribed on every Loaded; each Closing run removes one subscription.
            if (vmVideoSettingsOptions != null)
                vmVideoSettingsOptions.AttemptingDeactivation += Closing;
            RPM2_Utilities.RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Closing method in charge of the event for when the screen is leaving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {            
            try
            {
                if (vmVideoSettingsOptions != null)
                {
                    vmVideoSettingsOptions.AttemptingDeactivation -= Closing;
                    vmVideoSettingsOptions.ViewModelDeactivate();
                    // Cleared only when a view model was found, while the alias pages clear it
                    // unconditionally.
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed so the screen can still leave; the remaining steps are
                // skipped.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "Video Settings View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Restricting the white space in the text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the Space key is blocked; pasted text can still contain spaces.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion

    }
}
