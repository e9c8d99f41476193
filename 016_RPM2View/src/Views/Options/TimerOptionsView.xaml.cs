using RPM2_Utilities;
using RPM2_View.Properties;
using RPM2_ViewModel;
using Infragistics.Windows.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for Timer Options View.xaml
    /// </summary>
    public partial class TimerOptionsView : UserControl
    {
        /// <summary>
        /// View model for the Timer Options screen. This view is based on the Timer Options screen.
        /// </summary>
        private TimerOptionsViewModel vmTimerOptions;

        /// <summary>
        /// Constructor for the Timer Options View class. This will initialize the view.
        /// </summary>
        public TimerOptionsView()
        {
            InitializeComponent();
            this.Loaded += TimerOptionsView_Loaded;
        }

        //Routine to check when the page is been loaded.
        private void TimerOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is looked up on each load rather than in the constructor, so a view
            // that is loaded again subscribes again; Closing unsubscribes to keep one handler per
            // activation.
            vmTimerOptions = (TimerOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            vmTimerOptions.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        //Closing event for the Timer Options Screen - clean up the view model instance
        void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                // Falls back to the sender when the view was never loaded, so the view model still
                // gets deactivated and unsubscribed.
                if (vmTimerOptions == null)
                    vmTimerOptions = (sender as TimerOptionsViewModel);

                if (vmTimerOptions != null)
                {
                    // Unsubscribing before deactivation stops a second deactivation attempt from
                    // running this cleanup twice.
                    vmTimerOptions.AttemptingDeactivation -= Closing;
                    vmTimerOptions.ViewModelDeactivate();
                    // Clearing the DataContext drops the bindings to the deactivated view model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors during cleanup are logged and swallowed so that closing the screen is
                // never blocked.
                Logger.Error(Logger.ScreenType.VIEW, "Timer Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// In WPF an edit box won't inherently stop typing spaces.
        /// The logic is to prevent space from being typed in the Text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled in the preview stage stops the space from ever reaching the
            // text box.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            //Below will restrict user from entering more than one decimal value in the text box.
            if (e.Key == Key.Decimal && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                // Only the numeric keypad decimal key is checked here, and a second point is
                // blocked once the text already contains one.
                e.Handled = true;
            }
        }

    }
}
