/*
 * Code-behind for a grid that lists individual call sets, changing its layout and help pages when
 * the view model reports a global page. The constructor hides the first grid column, turns the
 * second into a link, and hooks the Loaded and link-click events. On load it resolves the view
 * model, sets the help strings and global-only layout, subscribes to the view model's deactivation
 * and clears any stale selection. On deactivation it unsubscribes, deactivates the view model and
 * detaches the grid from its data and panel.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// IndividualCallSetGridView.xaml
    /// </summary>
    public partial class IndividualCallSetGridView : UserControl
    {
        /// <summary>
        /// Set in the Loaded handler and reused in Closing, so the handler is removed from the same
        /// instance it was added to.
        /// </summary>
        IndividualCallSetGridViewModel vm;
        public IndividualCallSetGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Screen, "IndividualCallSetGridView", "IndividualCallSetGridView()");
            InitializeComponent();
            IndividualCallSetGridLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            // Column 1 is the one the grid shows as a link; clicks on it raise HyperlinkClick.
            IndividualCallSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };
            Logger.TraceExitMethod(Logger.ScreenType.Screen, "IndividualCallSetGridView", "IndividualCallSetGridView()");
            Loaded += IndividualCallSetGridView_Loaded;
            IndividualCallSetGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid has put the row's set in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as IndividualCallSetGridViewModel)?.HyperLinkClick(IndividualCallSetGridLimitted.HyperLinkSelectedObject);
        }

        //To prevent user from entering characters that are not applicable for phone number
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are filtered only when the view model reports a global page.
            if (((IndividualCallSetGridViewModel)ViewModelLocator.LocateForView(this)).IsPageGlobal)
            {
                // Some keys are blocked on their own, others only when Shift is the sole modifier
                // held, since Modifiers must equal Shift exactly.
                if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8)
                        || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
                {
                    // Marking the event handled stops the key from reaching the edit control.
                    e.Handled = true;
                }
            }
        }
        private void IndividualCallSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (IndividualCallSetGridViewModel)ViewModelLocator.LocateForView(this);
            // These defaults are set before the null check, so they apply even without a view
            // model; the global branch overrides them.
            IndividualCallSetGridLimitted.DeleteHelpString = "Delete_IC.htm";
            IndividualCallSetGridLimitted.DuplicateHelpString = "Copy_IC.htm"; 
            if (vm!=null)
            {
                vm.AttemptingDeactivation += Closing;
            }

            // Set the visibility of the save and cancel buttons and the duplicate help text:
            if (vm != null && vm.IsPageGlobal)
            {
                IndividualCallSetGridLimitted.DeleteHelpString = "Delete_Globalset.htm";
                IndividualCallSetGridLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
                // In global mode, field 3 is hidden and the save and cancel buttons are shown.
                IndividualCallSetGridLimitted.FieldCollection[3].Visibility = Visibility.Collapsed;
                IndividualCallSetGridLimitted.BtnSave.Visibility = Visibility.Visible;
                IndividualCallSetGridLimitted.BtnCancel.Visibility = Visibility.Visible;
            }

            // Clears selections left from an earlier visit to this view.
            if (vm!= null && vm.SelectedSets!= null && vm.SelectedSets.Count > 0)
                vm.SelectedSets.Clear();
        }
        private void Closing(object sender, DeactivationEventArgs closing)
        {
			try
			{
				if (vm != null)
				{
					// Unsubscribing first means a later deactivation does not run this teardown
					// twice.
					vm.AttemptingDeactivation -= Closing;
					vm.ViewModelDeactivate();
				}
                IndividualCallSetGridLimitted.DataSource = null;
                // The name is unregistered before the grid is removed, so the panel's name scope
                // no longer refers to a grid that has left it.
                if (LimittedGridView.Children.Contains(IndividualCallSetGridLimitted))
                {
                    LimittedGridView.UnregisterName("IndividualCallSetGridLimitted");
                    LimittedGridView.Children.Remove(IndividualCallSetGridLimitted);
                }
				DataContext = null;
			}
			catch (Exception ex)
			{
				// Teardown errors are logged rather than rethrown, so deactivation goes on.
				Logger.Error(Logger.ScreenType.Screen, "Individual Call Set Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
			}
        }
    }
}
