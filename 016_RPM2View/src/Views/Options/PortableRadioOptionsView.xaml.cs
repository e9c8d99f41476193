/*
 * Code-behind for an options panel. On load it sets focus, finds its view model through
 * ViewModelLocator and subscribes to the model's deactivation event. On deactivation it
 * unsubscribes, runs the model's teardown and clears the DataContext. Text fields wired to the key
 * handler ignore Space.
 */
using Caliburn.Micro;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for PortableRadioOptionsView.xaml
    /// </summary>
    public partial class PortableRadioOptionsView : UserControl
    {
        PortableRadioOptionsViewModel vm;
        public PortableRadioOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PortableRadioOptionsView_Loaded);
        }
        void PortableRadioOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            RPM2_Utilities.RPMFocusManager.SetFocus();
            vm = (PortableRadioOptionsViewModel)ViewModelLocator.LocateForView(this);
            vm.AttemptingDeactivation += Closing;
        }
        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // Only the sender is used here, not the field set on load. A sender of any other
                // type is skipped without teardown.
                PortableRadioOptionsViewModel viewModel = sender as PortableRadioOptionsViewModel;
                if (viewModel != null)
                {
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Teardown errors are logged and not rethrown.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.PopUp, "Portable Radio Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handling Space in preview stops the text box from ever receiving it.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
