/*
 * Code-behind for a WPF options screen that wraps a shared grid control. The constructor hides the
 * grid's browse button, combo editor, export button and first field, and freezes its first three
 * columns. On load it finds its view model through Caliburn.Micro, subscribes to that view model's
 * deactivation, and filters the grid to records whose Order is at least the value chosen in
 * cmboCallSpaceRes. It refilters on each later selection change. The move buttons forward to the
 * grid's own handlers, a key handler limits which keys reach the screen, and Closing detaches the
 * grid and the data context when the view model deactivates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// ProgrammableIndividualCallOptionsView
    /// </summary>
    public partial class ProgrammableIndividualCallOptionsView : UserControl
    {
        /// <summary>
        /// Assigned on load from the locator, then reassigned in Closing from the event sender.
        /// </summary>
        private ProgrammableIndividualCallOptionsViewModel vm;

        public ProgrammableIndividualCallOptionsView()
        {
            InitializeComponent();
            ProgrammableICallGrid.BrowseButtonVisibility = Visibility.Collapsed;
            ProgrammableICallGrid.MoreComboEditorVisibility = Visibility.Collapsed;
            ProgrammableICallGrid.BtnExport.Visibility = Visibility.Collapsed;
            // Field index 0 must exist in the grid's FieldCollection when the constructor runs, or
            // this indexer throws.
            ProgrammableICallGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            ProgrammableICallGrid.FreezColumnIndex = new int[] { 0, 1, 2 };
            this.Loaded += ProgrammableICallGrid_Loaded;
        }

        private void ProgrammableICallGrid_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "ProgrammableIndividualCallOptionsView", new object[] { "ProgrammableICallGrid_Loaded(object sender, RoutedEventArgs e)" });
            vm = (ProgrammableIndividualCallOptionsViewModel)ViewModelLocator.LocateForView(this);
            // Closing removes this subscription itself, so it runs at most once per subscription.
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
            SetFilterField();
            Logger.TraceExitMethod(Logger.ScreenType.View, "ProgrammableIndividualCallOptionsView", new object[] { "ProgrammableICallGrid_Loaded(object sender, RoutedEventArgs e)" });
            // The selection handler is attached after the first SetFilterField call, so the
            // initial filter comes from that direct call and not from a selection event.
            cmboCallSpaceRes.SelectionChanged += cmboCallSpaceRes_SelectionChanged;
        }

        private void cmboCallSpaceRes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetFilterField();
        }

        private void SetFilterField()
        {
            // With nothing selected, the filter already on the grid is left as it is.
            if (cmboCallSpaceRes.SelectedValue != null)
            {
                // Clearing first keeps a single Order filter on the first field layout instead of
                // adding one more for each selection.
                ProgrammableICallGrid.xamDataGrid1.FieldLayouts[0].RecordFilters.Clear();
                RecordFilter filter = new RecordFilter();
                filter.FieldName = "Order";
                // The selected value is turned into text and parsed. For example, a value of 5
                // keeps records with Order 5, 6, 7 and up and hides 1 to 4. Text that is not an
                // integer makes int.Parse throw.
                filter.Conditions.Add(new Infragistics.Windows.Controls.ComparisonCondition(Infragistics.Windows.Controls.ComparisonOperator.GreaterThanOrEqualTo, int.Parse(cmboCallSpaceRes.SelectedValue.ToString())));
                ProgrammableICallGrid.xamDataGrid1.FieldLayouts[0].RecordFilters.Add(filter);
            }
        }

        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.CustomControl, "ProgrammableIndividualCallOptionsView", new object[] { "DetailedMoveDown_Click(object sender, RoutedEventArgs e)" });
            // Passes the same sender and event args to the grid's own move-down logic.
            ProgrammableICallGrid.BtnMoveDown_Click(sender, e);
            Logger.TraceExitMethod(Logger.ScreenType.CustomControl, "ProgrammableIndividualCallOptionsView", new object[] { "DetailedMoveDown_Click(object sender, RoutedEventArgs e)" });
        }

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.CustomControl, "ProgrammableIndividualCallOptionsView", new object[] { "DetailedMoveUp_Click(object sender, RoutedEventArgs e)" });
            ProgrammableICallGrid.BtnMoveUp_Click(sender, e);
            Logger.TraceExitMethod(Logger.ScreenType.CustomControl, "ProgrammableIndividualCallOptionsView", new object[] { "DetailedMoveUp_Click(object sender, RoutedEventArgs e)" });
        }

        /// <summary>
        /// Letters, both sets of digit keys, Shift with D2, D8, D9 or D0, Multiply and Tab pass
        /// through. Every other key is marked handled, so it goes no further.
        /// </summary>
        private void ProgrammableIndivCallOptionsDetView_KeyDown(object sender, KeyEventArgs e)
        {
            string keyText = e.Key.ToString();
            bool isLetter = false;
            // Only the A to Z key names are one character long. Digit keys are named D0 to D9 and
            // NumPad0 to NumPad9, so they fail this check and are tested below.
            if (keyText.Length == 1)
            {
                isLetter = char.IsLetter(keyText[0]);
            }
            // Exact comparison: Shift held together with Ctrl or Alt counts as not shifted, so the
            // top-row digit rule applies to those combinations instead.
            bool shift = Keyboard.Modifiers == ModifierKeys.Shift;
            bool isAllowed = (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || (shift && (e.Key == Key.D2 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.D0))
                || (!shift && e.Key >= Key.D0 && e.Key <= Key.D9)
                || e.Key == Key.Multiply
                || e.Key == Key.Tab
                || (shift && e.Key == Key.Tab);
            if (!(isAllowed | isLetter))
            {
                e.Handled = true;
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Takes the view model from the sender, so the unsubscribe and deactivation target
                // the object that raised the event.
                vm = (ProgrammableIndividualCallOptionsViewModel)sender;
                vm.AttemptingDeactivation -= Closing;
                vm.ViewModelDeactivate();
                ProgrammableICallGrid.DataSource = null;
                // The grid is unregistered and removed only while it is still a child of the
                // container panel.
                if (grdConvEmerHomeChanOptions.Children.Contains(ProgrammableICallGrid))
                {
                    grdConvEmerHomeChanOptions.UnregisterName("ProgrammableICallGrid");
                    grdConvEmerHomeChanOptions.Children.Remove(ProgrammableICallGrid);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // A failure at any step is logged with its message and stack trace, and the steps
                // after it are skipped.
                Logger.Error(Logger.ScreenType.View, "Programmable Individual Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
