/*
 * Ties a DTMF options screen to its Caliburn.Micro view model. On Loaded it locates the model,
 * subscribes to its AttemptingDeactivation and sets focus. Closing later removes the subscription,
 * deactivates the model and clears the DataContext.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for DTMFOptionsView.xaml
    /// </summary>
    public partial class DTMFOptionsView : UserControl
    {
        DTMFOptionsViewModel vm;
        public DTMFOptionsView()
        {
            InitializeComponent();
            Loaded += DTMFOptionsView_Loaded;
        }

        void DTMFOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
                // The as-cast yields null for any other model type, and the next line would then
                // throw.
                vm = ViewModelLocator.LocateForView(this) as DTMFOptionsViewModel;
                vm.AttemptingDeactivation += Closing;
                RPMFocusManager.SetFocus();
        }

        void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Handling Space during the preview pass stops the key press before the control
                // acts on it.
                e.Handled = true;
            }
        }

        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                DTMFOptionsViewModel vm = sender as DTMFOptionsViewModel;
                if (vm != null)
                {
                    // Unsubscribing first keeps the model from calling back into this view again.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.GENERAL, "DTMF Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
