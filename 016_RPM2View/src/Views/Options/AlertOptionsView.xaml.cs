/*
 * Hosts the alert options screen: once loaded, it finds its view model, listens for that model's
 * deactivation attempt and sets focus. On that attempt it unsubscribes, deactivates the model and
 * clears the DataContext, logging any exception. The preview key handler blocks space input.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for AlertOptionsView.xaml
    /// </summary>
    public partial class AlertOptionsView : UserControl
    {
        /// <summary>
        /// Null until the Loaded event runs.
        /// </summary>
        private AlertOptionsViewModel vm;

        public AlertOptionsView()
        {
            InitializeComponent();
            Loaded += AlertOptionsView_Loaded;
        }

        private void AlertOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (AlertOptionsViewModel)ViewModelLocator.LocateForView(this);
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                AlertOptionsViewModel av = sender as AlertOptionsViewModel;
                if (av != null)
                {
                    // Unsubscribing first means later deactivation attempts no longer call back
                    // into this view.
                    av.AttemptingDeactivation -= Closing;
                    av.ViewModelDeactivate();
                    // Clearing the DataContext detaches this view's bindings from the deactivated
                    // model.
                    this.DataContext = null;
                }

            }
            catch (System.Exception ex)
            {
                Logger.Error(Logger.ScreenType.AlertOptions, "Alert Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Do not allow spaces to be written into Alert properties
            if (e.Key == Key.Space)
            {
                // Handling the key in the preview stage stops it before the text box receives it,
                // so no space is inserted.
                e.Handled = true;
            }
        }
    }
}
