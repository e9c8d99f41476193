/*
 * Code-behind for an options screen that copies each checkbox's state into one of three boolean
 * arrays on its view model, then runs the checking routine for that array. Each array has a
 * Checked and an Unchecked handler with the same body. Each handler uses the checkbox Tag as the
 * array index. The view model is found through Caliburn.Micro's ViewModelLocator on Loaded, or on
 * the first handler call if that comes sooner. When the view model raises AttemptingDeactivation,
 * the view unhooks itself, asks the view model to deactivate, and clears its DataContext.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ExternalIOOptionsView.xaml
    /// </summary>
    public partial class ExternalIOOptionsView : UserControl
    {
        /// <summary>
        /// Null until BindViewModel runs; after that it is never reset, so binding happens at most
        /// once per view instance.
        /// </summary>
        private ExternalIOOptionsViewModel _currentScreenViewModel;
        public ExternalIOOptionsView()
        {
            InitializeComponent();
            this.Loaded += ExternalIOOptionsView_Loaded;
        }

        private void ExternalIOOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            // A checkbox handler may already have bound the view model, so this check avoids a
            // second subscription to AttemptingDeactivation.
            if (_currentScreenViewModel == null)
            {
                BindViewModel();
            }
        }

        private void CheckBoxZone_Checked(object sender, RoutedEventArgs e)
        {
            // Once Closing sets DataContext to null, this check makes every later checkbox event
            // do nothing.
            if (DataContext != null)
            {
                CheckBox A = sender as CheckBox;
                // The Tag chooses the array slot; for example, a Tag of "5" converts to 5 and
                // writes PublicAddress[5].
                int i = Convert.ToInt16(A.Tag);
                if (_currentScreenViewModel == null)
                {
                    BindViewModel();
                }
                // IsChecked is a nullable bool, and Convert.ToBoolean turns a null (indeterminate)
                // state into false.
                _currentScreenViewModel.PublicAddress[i] = Convert.ToBoolean(A.IsChecked);
                // Both flags are true only while Customcheck runs, and they are cleared right
                // after it, in reverse order of setting.
                _currentScreenViewModel.IsCustomCheck = true;
                _currentScreenViewModel._validationflag = true;
                _currentScreenViewModel.Customcheck();
                _currentScreenViewModel._validationflag = false;
                _currentScreenViewModel.IsCustomCheck = false;
            }
        }

        private void BindViewModel()
        {
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as ExternalIOOptionsViewModel;
            // This subscription is what lets Closing run. Closing removes it again, so each
            // binding gets one teardown.
            _currentScreenViewModel.AttemptingDeactivation += Closing;
        }

        /// <summary>
        /// Unchecking uses the same steps as CheckBoxZone_Checked, because the stored value comes
        /// from IsChecked and not from which event fired.
        /// </summary>
        private void chkCuspattern1_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                CheckBox A = sender as CheckBox;
                int i = Convert.ToInt16(A.Tag);
                if (_currentScreenViewModel == null)
                {
                    BindViewModel();
                }
                _currentScreenViewModel.PublicAddress[i] = Convert.ToBoolean(A.IsChecked);
                _currentScreenViewModel.IsCustomCheck = true;
                _currentScreenViewModel._validationflag = true;
                _currentScreenViewModel.Customcheck();
                _currentScreenViewModel._validationflag = false;
                _currentScreenViewModel.IsCustomCheck = false;
            }
        }

        private void CheckBoxZone1_Checked(object sender, RoutedEventArgs e)
        {
            {
                if (DataContext != null)
                {
                    CheckBox A = sender as CheckBox;
                    int i = Convert.ToInt16(A.Tag);
                    if (_currentScreenViewModel == null)
                    {
                        BindViewModel();
                    }
                    // The second group of checkboxes writes PublicAddresstwo and checks it with
                    // Customcheck2.
                    _currentScreenViewModel.PublicAddresstwo[i] = Convert.ToBoolean(A.IsChecked);
                    _currentScreenViewModel.IsCustomCheck = true;
                    _currentScreenViewModel._validationflag = true;
                    _currentScreenViewModel.Customcheck2();
                    _currentScreenViewModel._validationflag = false;
                    _currentScreenViewModel.IsCustomCheck = false;
                }
            }
        }

        private void chkCuspattern2_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                CheckBox A = sender as CheckBox;
                int i = Convert.ToInt16(A.Tag);
                if (_currentScreenViewModel == null)
                {
                    BindViewModel();
                }
                _currentScreenViewModel.PublicAddresstwo[i] = Convert.ToBoolean(A.IsChecked);
                _currentScreenViewModel.IsCustomCheck = true;
                _currentScreenViewModel._validationflag = true;
                _currentScreenViewModel.Customcheck2();
                _currentScreenViewModel._validationflag = false;
                _currentScreenViewModel.IsCustomCheck = false;
            }
        }

        private void chkCuspattern3_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                CheckBox A = sender as CheckBox;
                int i = Convert.ToInt16(A.Tag);
                if (_currentScreenViewModel == null)
                {
                    BindViewModel();
                }
                // The third group writes PublicAddressthree and checks it with Customcheck3.
                // CheckBoxZone3_Checked below does the same.
                _currentScreenViewModel.PublicAddressthree[i] = Convert.ToBoolean(A.IsChecked);
                _currentScreenViewModel.IsCustomCheck = true;
                _currentScreenViewModel._validationflag = true;
                _currentScreenViewModel.Customcheck3();
                _currentScreenViewModel._validationflag = false;
                _currentScreenViewModel.IsCustomCheck = false;
            }
        }

        private void CheckBoxZone3_Checked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                CheckBox A = sender as CheckBox;
                int i = Convert.ToInt16(A.Tag);
                if (_currentScreenViewModel == null)
                {
                    BindViewModel();
                }
                _currentScreenViewModel.PublicAddressthree[i] = Convert.ToBoolean(A.IsChecked);
                _currentScreenViewModel.IsCustomCheck = true;
                _currentScreenViewModel._validationflag = true;
                _currentScreenViewModel.Customcheck3();
                _currentScreenViewModel._validationflag = false;
                _currentScreenViewModel.IsCustomCheck = false;
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_currentScreenViewModel != null)
                {
                    // Unhooking first keeps this handler from running again for the same view
                    // model during its deactivation.
                    _currentScreenViewModel.AttemptingDeactivation -= Closing;
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                // With DataContext cleared, the checkbox handlers stop forwarding changes to the
                // deactivated view model.
                DataContext = null;
            }
            catch (Exception eg)
            {
                // Teardown failures are logged under the RoboCase screen type with message and
                // stack trace, so deactivation itself does not throw from the view.
                Logger.Error(RPM2_Utilities.Logger.ScreenType.RoboCase, "External IO Options View", new[] { eg.Message.ToString(), eg.StackTrace.ToString() });
            }
        }
    }
}
