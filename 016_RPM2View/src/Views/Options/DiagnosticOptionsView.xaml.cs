/*
 * Code-behind for a diagnostic options screen that follows the same pattern. A Loaded handler
 * finds the DiagnosticOptionsViewModel, hooks its deactivation and sets focus, and Closing
 * releases both the model and the binding.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for DiagnosticOptionsView.xaml
    /// </summary>
    public partial class DiagnosticOptionsView : UserControl
    {
        DiagnosticOptionsViewModel vm;
        public DiagnosticOptionsView()
        {
            InitializeComponent();
        }

        void DiagnosticOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
                // Assumes the located model is of this exact type; a null from the as-cast makes
                // the subscription throw.
                vm = ViewModelLocator.LocateForView(this) as DiagnosticOptionsViewModel;
                vm.AttemptingDeactivation += Closing;
                RPMFocusManager.SetFocus();
        }

        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                DiagnosticOptionsViewModel vm = sender as DiagnosticOptionsViewModel;
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Teardown failures are logged with their message and stack trace rather than
                // passed back to whatever raised the event.
                Logger.Error(Logger.ScreenType.GENERAL, "Diagnostic Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
