/*
 * When the control unloads, its view model is found through Caliburn.Micro's locator and told to
 * enable the overrides button.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_ViewModel;

namespace RPM2_View.Views.PersonalitySynopsis
{
    public partial class DMFOverridesView : UserControl
    {
        private DMFOverridesViewModel vm;

        public DMFOverridesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The located view model is cached in vm, so the lookup runs only on the first unload.
            if (vm == null)
            {
                vm = (DMFOverridesViewModel)ViewModelLocator.LocateForView(this);
            }

            vm.ToEnableOverridesButton();
        }
    }
}
