/*
 * Ties a WPF options panel to its Caliburn.Micro view model and releases it when the view model
 * tries to deactivate. On Loaded, the view finds its view model through ViewModelLocator,
 * subscribes Closing to its AttemptingDeactivation event, and sets focus. Closing then
 * unsubscribes, asks the view model to deactivate, and clears the DataContext. Separately, space
 * keystrokes are swallowed in any text input wired to txt_PreviewKeyDown.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SupervisoryOptionsView.xaml
    /// </summary>
    public partial class SupervisoryOptionsView : UserControl
    {
        /// <summary>
        /// Filled in on Loaded; if it is still null when Closing runs, the event sender is used
        /// instead.
        /// </summary>
        private SupervisoryOptionsViewModel vmSupervisoryOptions = null;

        public SupervisoryOptionsView()
        {
            InitializeComponent();
            Loaded += SupervisoryOptionsView_Loaded;
        }

        private void SupervisoryOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vmSupervisoryOptions = (SupervisoryOptionsViewModel)ViewModelLocator.LocateForView(this);
            vmSupervisoryOptions.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Close event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vmSupervisoryOptions == null)
                {
                    // The "as" cast yields null for any other sender type, and the next check then
                    // skips all cleanup.
                    vmSupervisoryOptions = sender as SupervisoryOptionsViewModel;
                }
                if (null != vmSupervisoryOptions)
                {
                    // Unsubscribing before cleanup stops the view model from holding a reference
                    // back to this view.
                    vmSupervisoryOptions.AttemptingDeactivation -= Closing;
                    vmSupervisoryOptions.ViewModelDeactivate();
                    // Clearing DataContext detaches the view's bindings from the view model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so a failed cleanup does not reach the
                // code that is deactivating the view model.
                Logger.Error(Logger.ScreenType.RadioOptions, "Supervisory Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Prevent txt from getting space
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the text box sees the key, so marking it handled keeps
            // the space out of the text.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
