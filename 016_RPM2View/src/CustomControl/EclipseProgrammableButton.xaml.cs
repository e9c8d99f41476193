/*
 * Code-behind for a user control that, once loaded, looks up its Caliburn.Micro view model and
 * subscribes to that view model's AttemptingDeactivation event. When deactivation is attempted,
 * the handler unsubscribes itself, asks the view model to deactivate and clears the DataContext so
 * the view no longer binds to it. Any exception in that cleanup is logged rather than rethrown.
 */
using RPM2_Utilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for EclipseProgrammableButton.xaml
    /// </summary>
    public partial class EclipseProgrammableButton : UserControl
    {
        private RPM2_ViewModel.EclipseProgrammableButton vm;
        public EclipseProgrammableButton()
        {
            InitializeComponent();
            this.Loaded += EclipseProgrammableButton_Loaded;
        }

        private void EclipseProgrammableButton_Loaded(object sender, RoutedEventArgs e)
        {
            // The lookup runs on Loaded rather than in the constructor, and the cast throws if the
            // located view model is of another type.
            this.vm = (RPM2_ViewModel.EclipseProgrammableButton)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            RPMFocusManager.SetFocus();
            vm.AttemptingDeactivation += Closing;
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                vm.AttemptingDeactivation -= Closing;
                if (this.vm != null)
                {
                    vm.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewLogs, "Eclipse Programmable Button View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
