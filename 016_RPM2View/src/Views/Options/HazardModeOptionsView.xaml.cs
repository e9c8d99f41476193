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
    /// Interaction logic for HazardModeOptionsView.xaml
    /// </summary>
    public partial class HazardModeOptionsView : UserControl
    {
        #region << [ Declaration ] >>
        // Declarations
        private HazardModeOptionsViewModel vmHazardModeOptions;

        #endregion << [ Declaration ] >>

        #region << [ Constructor ] >>

        // Constructor <see cref="HazardModeOptionsView"/>
        public HazardModeOptionsView()
        {
            // Loaded is not wired in this view's XAML, so this subscription is the only one.
            InitializeComponent();
            // Loaded can fire again when the control is re-added to the visual tree, which would
            // locate the view model and subscribe Closing once more.
            Loaded += HazardModeOptionsView_Loaded;
        }
        #endregion << [ Constructor ] >>

        #region << [ Data Handling ] >>

        /// <summary>
        /// Hazard Mode Options View Model Loaded Event
        /// </summary>
        private void HazardModeOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // View Model initialization
            this.vmHazardModeOptions = (HazardModeOptionsViewModel)ViewModelLocator.LocateForView(this);

            // closing event handler
            this.vmHazardModeOptions.AttemptingDeactivation += Closing;

            //set the focus
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Hazard Mode Options Model Closing Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            // Exceptions from deactivation are logged and swallowed so closing the screen always
            // completes.
            try
            {
                // This uses the stored field rather than the sender, so cleanup runs whichever
                // object raised the event, provided Loaded has run; before Loaded the field is
                // null and nothing happens.
                if (vmHazardModeOptions != null)
                {
                    // unsubscribe close event
                    vmHazardModeOptions.AttemptingDeactivation -= Closing;

                    // close view model
                    vmHazardModeOptions.ViewModelDeactivate();

                    //make sure we really let it go
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The log entry names this view so the failing screen can be identified.
                Logger.Error(Logger.ScreenType.ConfigOptions, "Hazard Mode Options View",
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
            // Space is suppressed in the preview phase, before the text box can insert it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
