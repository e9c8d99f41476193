#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for GPSSettingsView.xaml
    /// </summary>
    public partial class GPSSettingsView : UserControl
    {
        #region << [ Declaration ] >>
        // Declarations
        private GPSSettingsViewModel vm;

        #endregion << [ Declaration ] >>

        #region << [ Constructor ] >>

        // Constructor <see cref="GPSSettingsView"/>
        public GPSSettingsView()
        {
            // The Loaded handler is wired in the XAML, not here, so subscribing again in this
            // constructor would run it twice and subscribe Closing twice.
            InitializeComponent();
        }
        #endregion << [ Constructor ] >>

        #region << [ Data Handling ] >>

        /// <summary>
        /// GPS Settings View Model Loaded Event
        /// </summary>
        private void GPSSettingsViewModel_Loaded(object sender, RoutedEventArgs e)
        {
            // View Model initialization
            this.vm = (GPSSettingsViewModel)ViewModelLocator.LocateForView(this);

            // closing event handler
            this.vm.AttemptingDeactivation += Closing;

            //set the focus
            RPMFocusManager.SetFocus();
        }
        /// <summary>
        /// GPS Settings ViewModel Closing Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Any exception during teardown is logged instead of thrown, so a failing view model
            // cannot break the screen change that triggered deactivation.
            try
            {
                // The sender check skips cleanup for any other publisher; only the view model
                // instance that raised the event is unsubscribed and deactivated.
                if (sender is GPSSettingsViewModel itemToUnsubscribe)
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
                // Errors are tagged as ConfigOptions with this view's name so log entries can be
                // traced to the screen.
                Logger.Error(Logger.ScreenType.ConfigOptions, "GPS Settings View",
                    ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        #endregion << [ Data Handling ] >>

        #region Validation
        /// <summary>
        /// To avoid space as a position in textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown fires before the text box handles the key, so marking Space handled
            // keeps a space out of the grid digits value.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        #endregion

    }
}
