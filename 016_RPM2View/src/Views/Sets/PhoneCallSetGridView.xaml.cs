/*
 * Code-behind for a grid of phone call sets: the constructor fixes the grid's columns and wires
 * the load and link-click handlers. On load it gets the view model, picks help pages and controls
 * for global or normal pages, subscribes to deactivation and clears any earlier selection. On
 * deactivation it unsubscribes, deactivates the view model and detaches the grid from its data and
 * parent. On global pages a key handler blocks a set of punctuation keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_View.CustomControl;
using RPM2_Utilities;
using RPM2_ViewModel;
using Infragistics.Windows.DataPresenter;

namespace RPM2_View.Views.Sets
{
    public partial class PhoneCallSetGridView
    {
        private PhoneCallSetGridViewModel vm = null;
        public PhoneCallSetGridView()
        {
            InitializeComponent();
            // Column 0 is hidden and column 1 is made the link that opens a set.
            PhoneCallSetGridLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            PhoneCallSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };
            PhoneCallSetGridLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            PhoneCallSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };
            Loaded += new RoutedEventHandler(PhoneCallSetGridView_Loaded);
            PhoneCallSetGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
        }
        /// <summary>
        /// A double-click on a set's link opens that set: the grid has put the row's set in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as PhoneCallSetGridViewModel)?.HyperLinkClick(PhoneCallSetGridLimitted.HyperLinkSelectedObject);
        }

        /// <summary>
        /// Only acts when the page is global, and then marks the key as handled so it never reaches
        /// the control: slash, backslash, divide and multiply on their own, and several punctuation
        /// keys when Shift is held.
        /// </summary>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {

            var model = ViewModelLocator.LocateForView(this) as PhoneCallSetGridViewModel;
            if (model.IsPageGlobal)
            {
                // The Shift checks test for Shift alone, so Ctrl+Shift with the same key still
                // gets through.
                if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod)
                    || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
                {
                    e.Handled = true;
                }
            }

        }

        private void PhoneCallSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // Kept in a field so Closing can reach the same view model after the view is unloaded.
            vm = ViewModelLocator.LocateForView(this) as PhoneCallSetGridViewModel;
            // Help pages for normal sets; global pages replace them below.
            PhoneCallSetGridLimitted.DeleteHelpString = "Delete_PC.htm";
            PhoneCallSetGridLimitted.DuplicateHelpString = "Copy_PC.htm";
            if (vm != null)
            {
                // Closing removes this subscription when it runs.
                vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            }
            if (vm != null && vm.IsPageGlobal)
            {
                PhoneCallSetGridLimitted.DeleteHelpString = "Delete_Globalset.htm";
                PhoneCallSetGridLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
                // Global pages hide column 3 and show Save and Cancel.
                PhoneCallSetGridLimitted.FieldCollection[3].Visibility = Visibility.Collapsed;
                PhoneCallSetGridLimitted.BtnSave.Visibility = Visibility.Visible;
                PhoneCallSetGridLimitted.BtnCancel.Visibility = Visibility.Visible;
            }
            if (vm != null && vm.SelectedSets != null && vm.SelectedSets.Count > 0)
            {
                // Clears selections left from earlier use, so the grid opens with no sets
                // selected.
                vm.SelectedSets.Clear();
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // Unsubscribed first, so a later deactivation attempt does not run this
                    // cleanup again.
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                }
                PhoneCallSetGridLimitted.DataSource = null;
                if (LimittedGridView.Children.Contains(PhoneCallSetGridLimitted))
                {
                    // The name is unregistered before the grid is removed, so the panel's name
                    // scope does not keep a reference to it.
                    LimittedGridView.UnregisterName("PhoneCallSetGridLimitted");
                    LimittedGridView.Children.Remove(PhoneCallSetGridLimitted);
                }
                DataContext = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure here does not stop the
                // deactivation.
                Logger.Error(Logger.ScreenType.GRID_SCREEN, "Phone Call Set Grid View", new[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
