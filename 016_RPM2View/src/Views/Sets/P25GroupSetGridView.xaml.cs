/*
 * Code-behind for a user control holding two set grids, a limited one and a detailed one. The
 * constructor configures their columns, and once the control loads it looks up its
 * P25GroupSetGridViewModel and adjusts help pages, column visibility and the save and cancel
 * buttons when the page is global. A hyperlink double-click in either grid is passed to the view
 * model's HyperLinkClick with that grid's selected object. When a combo box in a grid row changes
 * its selection, the work is queued at idle priority, and the combo's SelectedValue is then set
 * from the row's P25GroupSet. When the view model raises AttemptingDeactivation, Closing unhooks
 * itself, deactivates the view model and detaches both grids from their panels.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using RPM2_ViewModel;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for P25GroupSetGridView.xaml
    /// </summary>
    public partial class P25GroupSetGridView : UserControl
    {
        #region Class level variable Declaration
        /// <summary>
        /// Set in the Loaded handler and read by the key filter and by Closing. It stays null until
        /// the control loads, or if the locator finds no view model, and both readers check for
        /// null before using it.
        /// </summary>
        private P25GroupSetGridViewModel _currentScreenViewModel = null;
        #endregion

        #region P25GroupSetGridView
        /// <summary>
        /// This function contains P25 Group Set Grid View.
        /// </summary>
        public P25GroupSetGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UI, "P25GroupSetGridView", new object[] { "P25GroupSetGridView()" });
            InitializeComponent();
            // Column 0 of each grid is hidden and column 1 is given as the hyperlink column. The
            // detailed grid also freezes indices 0 to 3, which includes the hidden column.
            P25GroupSetGridLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25GroupSetGridLimitted.HyperLinkColumnIndex = new int[] { 1 };
            P25GroupSetGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25GroupSetGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            P25GroupSetGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            Logger.TraceExitMethod(Logger.ScreenType.UI, "P25GroupSetGridView", new object[] { "P25GroupSetGridView()" });
            // The handlers are attached after InitializeComponent, so both named grids already
            // exist. One click handler serves both grids because it finds the grid from the
            // clicked element rather than from the sender's identity.
            this.Loaded += new RoutedEventHandler(P25GroupSetGridView_Loaded);
            P25GroupSetGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
            P25GroupSetGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
        }
        #endregion

        /// <summary>
        /// A double-click on a set's link opens that set: the grid around the clicked cell has put
        /// the row's set in its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // The sender is an element inside the grid, so the grid is found by walking up the
            // tree to the nearest RPMDataGrid. If there is none, nothing happens. The view model
            // is located again here instead of read from the field, and the as-cast with the
            // null-conditional call skips the click when the lookup fails or yields another type.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as P25GroupSetGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        #region P25GroupSetGridView_Loaded
        private void P25GroupSetGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // Hard cast: a located view model of another type throws InvalidCastException. A null
            // result skips all setup except the resize setting at the end.
            _currentScreenViewModel = (P25GroupSetGridViewModel)ViewModelLocator.LocateForView(this);
            if (_currentScreenViewModel != null)
            {
                _currentScreenViewModel.AttemptingDeactivation += Closing;
                // The P25 group help pages are set first and then overwritten in the global
                // branch, so a global page ends up with the Globalset pages on both grids.
                P25GroupSetGridLimitted.DeleteHelpString = "Delete_P25Groups.htm";
                P25GroupSetGridLimitted.DuplicateHelpString = "Copy_P25Groups.htm";
                P25GroupSetGridDetailed.DeleteHelpString = "Delete_P25Groups.htm";
                P25GroupSetGridDetailed.DuplicateHelpString = "Copy_P25Groups.htm";
                if (_currentScreenViewModel.IsPageGlobal)
                {
                    P25GroupSetGridLimitted.DeleteHelpString = "Delete_Globalset.htm";
                    P25GroupSetGridLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
                    P25GroupSetGridDetailed.DeleteHelpString = "Delete_Globalset.htm";
                    P25GroupSetGridDetailed.DuplicateHelpString = "Duplicate_Globalset.htm";
                    // On a global page, column 3 of both grids is hidden, and the save and cancel
                    // buttons are shown on both grids.
                    P25GroupSetGridLimitted.FieldCollection[3].Visibility = Visibility.Collapsed;
                    P25GroupSetGridDetailed.FieldCollection[3].Visibility = Visibility.Collapsed;
                    P25GroupSetGridLimitted.BtnSave.Visibility = Visibility.Visible;
                    P25GroupSetGridLimitted.BtnCancel.Visibility = Visibility.Visible;
                    P25GroupSetGridDetailed.BtnSave.Visibility = Visibility.Visible;
                    P25GroupSetGridDetailed.BtnCancel.Visibility = Visibility.Visible;
                }

                // Sets still selected from an earlier load are cleared, so both grids start with
                // no selected sets.
                if (_currentScreenViewModel.SelectedSets.Count > 0)
                {
                    _currentScreenViewModel.SelectedSets.Clear();
                }
            }
            // This runs even when no view model was found. Only the detailed grid has column
            // resizing switched off.
            P25GroupSetGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }
        #endregion

        #region cmboType_SelectionChanged
        /// <summary>
        /// This function contains type combobox selection changed event validations.
        /// This function calls when a group combobox of the grid changes its selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // e.Source is used rather than sender; if the source is not a ComboBox, the event is
            // ignored.
            ComboBox combobox = e.Source as ComboBox;
            if (combobox != null)
            {
                // Queuing at ApplicationIdle means SetComboThread runs only after the dispatcher
                // has finished higher-priority work, such as the rest of this selection change and
                // pending bindings. Only then does it read SelectedIndex and write SelectedValue.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetComboThread(combobox)),
                    System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }
        #endregion

        #region EightCharControl1_KeyDown
        /// <summary>
        /// This method have shift key also, also if key is not supported inside platform then return true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are filtered only on a global page, and only after Loaded has stored the view
            // model. On a US layout the blocked keys produce \ / : * ? " < > |, including numpad /
            // and *. Marking them Handled keeps them from reaching the text box. Modifiers must
            // equal exactly Shift, so Shift together with Ctrl or Alt is not blocked.
            if (_currentScreenViewModel != null && _currentScreenViewModel.IsPageGlobal)
            {
                if (e.Key == Key.OemPipe || e.Key == Key.OemQuestion || e.Key == Key.Divide || e.Key == Key.Multiply ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemSemicolon) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuestion) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuotes) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                  (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region SetComboThread
        /// <summary>
        /// This function contains cmb Home Emergency.
        /// This function contains cmb Priority 1.
        /// This function contains cmb Priority 2.
        /// This function contains cmb Dynmic.
        /// This function contains cmb Priority Talkgroup.
        /// This function contains cmb Multi Talkgroup.
        /// </summary>
        /// <param name="comboBox"></param>
        private void SetComboThread(ComboBox comboBox)
        {
            // The combo's DataContext is expected to be a DataRecord whose DataItem is a
            // P25GroupSet; any other type makes these casts throw.
            if (comboBox.DataContext != null)
            {
                P25GroupSet p25GroupSetData = (P25GroupSet)((DataRecord)comboBox.DataContext).DataItem;
                if (p25GroupSetData != null)
                {
                    // Each branch matches one combo by name and writes back the row's own value
                    // for it. The write is skipped only when nothing is selected (index -1), or
                    // when index 0 is selected and the row's value is null. For example, index 0
                    // with a null value leaves the combo on its first item, while index 2 is
                    // always replaced by the row's value.
                    if (comboBox.Name == "cmbhomeemergrid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedEmergencyHomeGroupData != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedEmergencyHomeGroupData;
                            // Returning after a write skips the remaining name checks. The last
                            // branch has nothing after it, so it needs no return.
                            return;
                        }
                    }
                    if (comboBox.Name == "cmbpr1grid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedPriority1GroupName != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedPriority1GroupName;
                            return;
                        }
                    }
                    if (comboBox.Name == "cmbpr2grid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedPriority2GroupData != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedPriority2GroupData;
                            return;
                        }
                    }
                    if (comboBox.Name == "cmbdyngrid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedDynamicGroupData != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedDynamicGroupData;
                            return;
                        }
                    }
                    if (comboBox.Name == "cmbmultigrid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedMultiGroupData != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedMultiGroupData;
                            return;
                        }
                    }
                    if (comboBox.Name == "cmbmprioritytalkgroupgrid")
                    {
                        if ((comboBox.SelectedIndex > 0) || ((comboBox.SelectedIndex == 0) && (p25GroupSetData.SelectedPriorityTalkGroupData != null)))
                        {
                            comboBox.SelectedValue = p25GroupSetData.SelectedPriorityTalkGroupData;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// This method called on Screen close function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Closing is unhooked before ViewModelDeactivate runs, so a later deactivation attempt
            // does not repeat this teardown.
            try
            {
                if (_currentScreenViewModel != null)
                {
                    _currentScreenViewModel.AttemptingDeactivation -= Closing;
                    this._currentScreenViewModel.ViewModelDeactivate();
                }
                // Each grid's data source is cleared before the grid leaves its panel. The grid's
                // name is unregistered together with its removal, and the Contains check keeps a
                // second pass from unregistering a name that is no longer registered, which would
                // throw.
                P25GroupSetGridLimitted.DataSource = null;
                if (LimittedGridView.Children.Contains(P25GroupSetGridLimitted))
                {
                    LimittedGridView.UnregisterName("P25GroupSetGridLimitted");
                    LimittedGridView.Children.Remove(P25GroupSetGridLimitted);
                }
                P25GroupSetGridDetailed.DataSource = null;
                if (DetailedGridView.Children.Contains(P25GroupSetGridDetailed))
                {
                    DetailedGridView.UnregisterName("P25GroupSetGridDetailed");
                    DetailedGridView.Children.Remove(P25GroupSetGridDetailed);
                }

                // Clearing the control's own DataContext comes last, after both grids are
                // detached.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Any exception during teardown is logged with its message and stack trace and not
                // rethrown, so the deactivation itself goes on.
                Logger.Error(Logger.ScreenType.UI, "P25 Group Set Grid View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
    }
}
