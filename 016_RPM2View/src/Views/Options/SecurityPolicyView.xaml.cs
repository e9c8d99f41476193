#region using

using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

#endregion using

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SecurityPolicyView.xaml
    /// </summary>
    public partial class SecurityPolicyView : UserControl
    {
        private SecurityPolicyViewModel vm;

        public SecurityPolicyView()
        {
            this.InitializeComponent();
        }

        #region "Methods"

        /// <summary>
        /// Wired from the XAML Loaded attribute rather than in the constructor. Here the view model
        /// is found before focus is set, unlike the scan options screen.
        /// </summary>
        private void SecurityPolicyView_Loaded(object sender, RoutedEventArgs e)
        {
            //Instance of view model
            vm = (SecurityPolicyViewModel)ViewModelLocator.LocateForView(this);

            if (vm != null)
            {
                //Link to viewmodel's AttemptingDeactivation function
                vm.AttemptingDeactivation += Closing;
            }
            //Sets initial focus
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Runs when the view model tries to deactivate. Errors are logged, not rethrown, so a
        /// failing teardown does not block closing.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                //Check if the viewmodel is not null
                if (null != vm)
                {
                    //Delink to viewmodel's AttemptingDeactivation function
                    vm.AttemptingDeactivation -= Closing;
                    //Perform viewmodel level deactivation changes
                    vm.ViewModelDeactivate();
                    //Set DataContext to null
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                //Log Error
                Logger.Error(Logger.ScreenType.SCREENVIEW, "Security Policy Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });

            }
        }
        #endregion "Methods"
    }
}
