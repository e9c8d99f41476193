/*
 * Code-behind for a call-list grid editor: it hides some toolbar parts and the Order column,
 * filters rows by the call-space value chosen in a combo box, and limits typed and pasted input to
 * P, digits, * and #. On load it locates the view model, hooks Closing to its deactivation and
 * clears any selection. When rows exist, it applies the Order filter before the view model's
 * renumber, delete and reset-order calls, which run with _validationflag set. Closing reverses the
 * setup: it unhooks itself, deactivates the view model and detaches the detail grid from the
 * layout.
 */
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using Infragistics.Windows.Editors;
using RPM2_View.CustomControl;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ProgrammablePhoneCallOptionsView.xaml
    /// </summary>
    public partial class ProgrammablePhoneCallOptionsView : UserControl
    {
        /// <summary>
        /// Set by the Loaded handler and read by Closing; while it is still null, Closing skips all
        /// teardown.
        /// </summary>
        ProgrammablePhoneCallOptionsViewModel programmablePhoneCallOptionsVM;

        /// <summary>
        /// Programmable Phone Call Options view constructor
        /// </summary>
        public ProgrammablePhoneCallOptionsView()
        {
            InitializeComponent();

            ProgrammablePhoneCallOptionsDetView.BrowseButtonVisibility = Visibility.Collapsed;
            ProgrammablePhoneCallOptionsDetView.MoreComboEditorVisibility = Visibility.Collapsed;
            ProgrammablePhoneCallOptionsDetView.BtnExport.Visibility = Visibility.Collapsed;
            // Column 0 is hidden, not removed, and SetFilterField still filters on the Order field
            // by name.
            ProgrammablePhoneCallOptionsDetView.FieldCollection[0].Visibility = Visibility.Collapsed;//Order cell hide
            ProgrammablePhoneCallOptionsDetView.FreezColumnIndex = new int[] { 0, 1, 2 };
            this.Loaded += new RoutedEventHandler(ProgrammablePhoneCallOptionsDetView_Loaded);
        }

        #region Events
        /// <summary>
        /// Programmable Phone Call options detailed grid loaded.
        /// </summary>
        private void ProgrammablePhoneCallOptionsDetView_Loaded(object sender, RoutedEventArgs e)
        {
            programmablePhoneCallOptionsVM = ViewModelLocator.LocateForView(this) as ProgrammablePhoneCallOptionsViewModel;
            // Each deactivation attempt calls Closing, which removes this handler again.
            programmablePhoneCallOptionsVM.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

            //switching is fast when the selected item count is zero,
            if (programmablePhoneCallOptionsVM.SelectedProgrammablePhoneCallOptions.Count > 0)
            {
                programmablePhoneCallOptionsVM.SelectedProgrammablePhoneCallOptions.Clear();
            }
            //Call space reservation changing filter the data 
            if (programmablePhoneCallOptionsVM.iProgrammablePhoneCallOptions.Count > 0)
            {
                
                // The filter is applied before the renumber, delete and reset-order calls, and
                // _validationflag is true only for the span of those three calls.
                SetFilterField();
                programmablePhoneCallOptionsVM._validationflag = true;
                programmablePhoneCallOptionsVM.RenumCallList();
                programmablePhoneCallOptionsVM.DeleteRows(true);
                programmablePhoneCallOptionsVM.ResetOrder();
                programmablePhoneCallOptionsVM._validationflag = false;
            }
            // Subscribed after the first filter pass; from then on, each new combo selection runs
            // SetFilterField again.
            cmboCallSpaceRes.SelectionChanged += new SelectionChangedEventHandler(cmboCallSpaceRes_SelectionChanged);
            RPM2_Utilities.RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Call space reservation value changed event handler
        /// </summary>
        private void cmboCallSpaceRes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetFilterField();
        }
        
        /// <summary>
        /// Applying row filter.
        /// </summary>
        private void SetFilterField()
        {
            if (cmboCallSpaceRes.SelectedValue != null)
            {
                // Clearing first keeps a single Order filter instead of stacking one per
                // selection; with no selection, the earlier filter stays.
                ProgrammablePhoneCallOptionsDetView.xamDataGrid1.FieldLayouts[0].RecordFilters.Clear();
                var RecordFilter = new RecordFilter();
                RecordFilter.FieldName = "Order";
                // A row passes when its Order is at most the selected value: selecting 8 keeps
                // Order 8 and below and hides 9 and up. The value's text must parse as an int, or
                // int.Parse throws.
                RecordFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.LessThanOrEqualTo, int.Parse(cmboCallSpaceRes.SelectedValue.ToString())));

                ProgrammablePhoneCallOptionsDetView.xamDataGrid1.FieldLayouts[0].RecordFilters.Add(RecordFilter);
            }
        }

        /// <summary>
        /// move down button click event.
        /// </summary>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            ProgrammablePhoneCallOptionsDetView.BtnMoveDown_Click(sender, e);
        }

        /// <summary>
        /// Move up button click event.
        /// </summary>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            ProgrammablePhoneCallOptionsDetView.BtnMoveUp_Click(sender, e);
        }

        /// <summary>
        /// Blocks key input while rows are selected.
        /// </summary>
        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            ProgrammablePhoneCallOptionsViewModel programmablePhoneCallOptionsVM = ViewModelLocator.LocateForView(this) as ProgrammablePhoneCallOptionsViewModel;
            // Any non-zero selection count swallows the key, so nothing can be typed while rows
            // are selected.
            if (programmablePhoneCallOptionsVM.SelectedProgrammablePhoneCallOptions.Count > 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancels the paste unless the whole pasted text passes IsCallNumberType.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            //Checks whether User given value is in correct format
            if (!(IsCallNumberType(e.DataObject.GetData(typeof(String)).ToString())))
                e.CancelCommand();
        }

        /// <summary>
        /// ensures that the user is providing input of P, 0-9 , *,#
        ///only.
        /// </summary>
        /// <param name="s"></param>
        /// <returns>true is if the user is providing the correct input</returns>
        private bool IsCallNumberType(string s)
        {
            // The + quantifier rejects an empty string, and a lowercase p fails; "P12#" matches,
            // while "1 2" fails on the space.
            Regex regex = new Regex("^[P0-9#*]+$");
            return regex.IsMatch(s);
        }

        /// <summary>
        /// Space key is not accepted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgrammablePhoneCallOptionsDetView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled in the preview phase, so the space is stopped before the editor in the grid
            // receives it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only P, *, #, digits and tab keys are accepted
        /// </summary>
        private void ProgrammablePhoneCallOptionsDetView_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is swallowed only when every clause holds, meaning it matches none of these
            // allowed cases: numpad digits, Shift+8, Shift+3, top-row digits unless Shift is the
            // only modifier, Multiply, P or Tab. For Shift+5, each clause is true, so the key is
            // marked handled.
            if ((e.Key < Key.NumPad0 || e.Key > Key.NumPad9) && 
                (Keyboard.Modifiers != ModifierKeys.Shift || e.Key != Key.D8) && 
                (Keyboard.Modifiers != ModifierKeys.Shift || e.Key != Key.D3) && 
                (Keyboard.Modifiers == ModifierKeys.Shift || e.Key < Key.D0 || e.Key > Key.D9) && 
                e.Key != Key.Multiply && e.Key != Key.P && e.Key != Key.Tab && 
                (Keyboard.Modifiers != ModifierKeys.Shift || e.Key != Key.Tab))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Screen closing event.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {              

                if (programmablePhoneCallOptionsVM != null)
                {
                    programmablePhoneCallOptionsVM.AttemptingDeactivation -= Closing;
                    programmablePhoneCallOptionsVM.ViewModelDeactivate();
                    ProgrammablePhoneCallOptionsDetView.DataSource = null;
                    if (grdConvEmerHomeChanOptions.Children.Contains(ProgrammablePhoneCallOptionsDetView))
                    {
                        // The name is unregistered from the grid's scope before the child is
                        // removed, so the registration goes away with the control.
                        grdConvEmerHomeChanOptions.UnregisterName("ProgrammablePhoneCallOptionsDetView");
                        grdConvEmerHomeChanOptions.Children.Remove(ProgrammablePhoneCallOptionsDetView);
                    }
                    this.DataContext = null;

                }
            }
            catch (Exception ex)
            {
                // Teardown exceptions are logged under the call-options screen type and are not
                // rethrown.
                Logger.Error(Logger.ScreenType.PRGCALLOPT, "Prgrammable Phone Call Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        #endregion      
    }
}
