/*
 * Code-behind for the event logging options view, with the same lifecycle as the other options
 * views. On load it resolves the Caliburn.Micro view model, subscribes Closing to its
 * AttemptingDeactivation event and sets focus. Closing unsubscribes, deactivates the model and
 * clears DataContext. txt_PreviewKeyDown swallows Space key presses.
 */
namespace RPM2_View.Views.Options
{
    using RPM2_Utilities;
    using RPM2_ViewModel;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class EventLoggingView : UserControl
    {
        #region Private Members

        /// <summary>
        /// Assigned on load; Closing checks it for null before using it.
        /// </summary>
        private EventLoggingViewModel vmEventLogging;

        #endregion

        #region Constructor
        public EventLoggingView()
        {
            InitializeComponent();
            this.Loaded += EventLoggingView_Loaded;
        }
        #endregion

        #region Event Handlers

        private void EventLoggingView_Loaded(object sender, RoutedEventArgs e)
        {
            vmEventLogging = (EventLoggingViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // This subscription lets the model's deactivation trigger the cleanup in Closing.
            vmEventLogging.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        // Call After Closing Form - To Clear Objects and Enable Garbage Collector To Destroy This View and the Model Associated With It.
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (null != vmEventLogging)
                {
                    // Detaching first removes the model's reference to this view before the model
                    // is deactivated.
                    vmEventLogging.AttemptingDeactivation -= Closing;
                    vmEventLogging.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error
                (
                    Logger.ScreenType.Form_Main,
                    "Event Logging View",
                    ex.Message.ToString(),
                    ex.StackTrace.ToString()
                );
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handling Space in the preview phase keeps it from reaching the control the handler
            // is attached to.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
