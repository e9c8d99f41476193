using Caliburn.Micro;
using System.Windows.Controls;
using System;
using RPM2_Utilities;
using static RPM2_Utilities.Logger;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for AudioSettingsView.xaml
    /// </summary>
    public partial class AudioSettingsView : UserControl
    {
        public AudioSettingsView()
        {
            InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(AudioSettings_Loaded);
        }

        /// <summary>
        /// To get the instance of ViewModel
        /// </summary>
        AudioSettingsViewModel audioSettingVMLocator;

        /// <summary>
        /// To locate the ViewModel instance and subscribe to its deactivation when the page is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AudioSettings_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // A null locator result passes through the cast, and the check below handles it. Any
            // other type throws here.
            audioSettingVMLocator = (AudioSettingsViewModel)ViewModelLocator.LocateForView(this);

            if (audioSettingVMLocator != null)
            {
                audioSettingVMLocator.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            }
        }

        /// <summary>
        /// To de active the events and unbind the controls from DataContext if page unloaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (audioSettingVMLocator != null)
                {
                    // A fresh delegate still detaches the one added on load, because delegates
                    // compare equal by target and method. Detaching first means this handler runs
                    // once per subscription.
                    audioSettingVMLocator.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    audioSettingVMLocator.ViewModelDeactivate();
                    // Clearing DataContext drops this view's bindings to the deactivated view
                    // model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so they never reach the view model raising
                // the deactivation.
                Logger.Error(ScreenType.AudioSettingsView, "Audio Settings View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
