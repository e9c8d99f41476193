/*
 * Hosts two grids of P25 conventional sets, a limited one and a detailed one, and ties them to a
 * P25ConvSetsGridViewModel found through ViewModelLocator. The constructor sets up columns and
 * buttons and routes hyperlink clicks. The Loaded handler stores the view model, picks help pages,
 * changes the layout for a global page and clears highlighted sets. When the view model tries to
 * deactivate, both grids are detached and the data context is dropped. Handlers for key presses
 * and combo boxes limit input on a global page and put the record's values back into row combo
 * boxes.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using RPM2_View.CustomControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using System.Windows.Threading;
using System.Timers;
namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for P25ConvSetsGridView.xaml
    /// </summary>
    public partial class P25ConvSetsGridView : UserControl
    {
        #region P25ConvSetsGridView

        /// <summary>
        /// Set only in the Loaded handler and used by Closing to unsubscribe and deactivate. It
        /// stays null if the locator finds no view model, and then Closing skips that step.
        /// </summary>
        P25ConvSetsGridViewModel vm = null;
        public P25ConvSetsGridView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.P25CONVSETSGRIDVIEW, "P25ConvSetsGridView", new object[] { "P25ConvSetsGridView()" });
            this.InitializeComponent();
            // Column 1 shows as a hyperlink in both grids, and its clicks reach
            // SetGrid_HyperlinkClick. Field 0 is hidden in both grids.
            P25ConvFrqGridLimitted.HyperLinkColumnIndex=new int []{1};
            P25ConvFrqGridLimitted.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25ConvFrqGridLimitted.MoveDownButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridLimitted.MoveUpButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridLimitted.BrowseButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridLimitted.UpdateOrderButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridLimitted.MoreComboEditorVisibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            // The first five columns of the detailed grid stay in place while the rest scroll
            // sideways.
            P25ConvFrqGridDetailed.FreezColumnIndex = new int[] { 0,1,2,3,4 };
            P25ConvFrqGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.MoveDownButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.MoveUpButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.BrowseButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.UpdateOrderButtonVisibility = Visibility.Collapsed;
            P25ConvFrqGridDetailed.MoreComboEditorVisibility = Visibility.Collapsed;
            Logger.TraceExitMethod(Logger.ScreenType.P25CONVSETSGRIDVIEW, "P25ConvSetsGridView", new object[] { "P25ConvSetsGridView()" });
            this.Loaded += new RoutedEventHandler(P25ConvSetsGridView_Loaded);
            P25ConvFrqGridLimitted.HyperlinkClick += SetGrid_HyperlinkClick;
            P25ConvFrqGridDetailed.HyperlinkClick += SetGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid around the clicked cell has put
        /// the row's set in its HyperLinkSelectedObject.
        /// </summary>
        private void SetGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            // The sender can be an element nested inside the grid, so the code walks up to the
            // enclosing RPMDataGrid. If there is none, the click is ignored. The view model is
            // looked up again here instead of read from vm.
            RPMDataGrid grid = Infragistics.Windows.Utilities.GetAncestorFromType(sender as DependencyObject, typeof(RPMDataGrid), false) as RPMDataGrid;
            if (grid != null)
                (ViewModelLocator.LocateForView(this) as P25ConvSetsGridViewModel)?.HyperLinkClick(grid.HyperLinkSelectedObject);
        }

        void P25ConvSetsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // A direct cast, so a non-null locator result of another type throws
            // InvalidCastException. A null result leaves vm null.
            vm = (P25ConvSetsGridViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
                vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            // Default help pages, which are replaced just below when the page is global.
            P25ConvFrqGridLimitted.DeleteHelpString = "Delete_P25CF.htm";
            P25ConvFrqGridLimitted.DuplicateHelpString = "Copy_P25CF.htm";
            P25ConvFrqGridDetailed.DeleteHelpString = "Delete_P25CF.htm";
            P25ConvFrqGridDetailed.DuplicateHelpString = "Copy_P25CF.htm";

            if ((vm != null) && (vm.IsPageGlobal))
            {
                P25ConvFrqGridLimitted.DeleteHelpString = "Delete_Globalset.htm";
                P25ConvFrqGridLimitted.DuplicateHelpString = "Duplicate_Globalset.htm";
                P25ConvFrqGridDetailed.DeleteHelpString = "Delete_Globalset.htm";
                P25ConvFrqGridDetailed.DuplicateHelpString = "Duplicate_Globalset.htm";
                // On a global page, field 3 is hidden and Save and Cancel are shown in both grids.
                P25ConvFrqGridLimitted.FieldCollection[3].Visibility = Visibility.Collapsed;
                P25ConvFrqGridDetailed.FieldCollection[3].Visibility = Visibility.Collapsed;
                P25ConvFrqGridLimitted.BtnSave.Visibility = Visibility.Visible;
                P25ConvFrqGridLimitted.BtnCancel.Visibility = Visibility.Visible;
                P25ConvFrqGridDetailed.BtnSave.Visibility = Visibility.Visible;
                P25ConvFrqGridDetailed.BtnCancel.Visibility = Visibility.Visible;
            }
            // Any sets still highlighted are cleared every time the view loads.
            if ((vm != null) && vm.HighLightedP25ConvSets.Count > 0)
            {
                vm.HighLightedP25ConvSets.Clear();
                
            }
           
            // Only the detailed grid has column resizing turned off.
            P25ConvFrqGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;

        }

        /// <summary>
        /// Runs when the view model tries to deactivate. It unsubscribes first; the new delegate
        /// equals the one added because the target and method match. Then it deactivates the view
        /// model, detaches both grids and clears DataContext. Any exception is logged and not
        /// rethrown.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                }
                P25ConvFrqGridDetailed.DataSource = null;

                // Because of the Contains check, a second call does not unregister or remove a
                // grid that is already gone. UnregisterName throws for a name that is not
                // registered.
                if (DetailedGridView.Children.Contains(P25ConvFrqGridDetailed))
                {
                    DetailedGridView.UnregisterName("P25ConvFrqGridDetailed");
                    DetailedGridView.Children.Remove(P25ConvFrqGridDetailed);
                }
                P25ConvFrqGridLimitted.DataSource = null;

                if (LimittedGridView.Children.Contains(P25ConvFrqGridLimitted))
                {
                    LimittedGridView.UnregisterName("P25ConvFrqGridLimitted");
                    LimittedGridView.Children.Remove(P25ConvFrqGridLimitted);
                }
                this.DataContext = null;
            }

            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.P25CONVSETSGRIDVIEW, "P25Conv Sets Grid View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
        /// <summary>
        /// Only on a global page, the key is marked handled so it never reaches the text box. On a
        /// US layout the blocked keys are backslash, slash, numpad divide and multiply, and with
        /// Shift: colon, asterisk, question mark, double quote, less-than, greater-than and pipe.
        /// </summary>
        private void EightCharControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (((P25ConvSetsGridViewModel)ViewModelLocator.LocateForView(this)).IsPageGlobal)
            {
                if (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                   (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
                {
                    e.Handled = true;
                }
            }

        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            ComboBox comboBox = e.Source as ComboBox;

            if (comboBox != null)
            {
                // Queued at ApplicationIdle so SetComboThread runs after the dispatcher's pending
                // higher-priority work, not during the selection change itself.
                Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                {
                    SetComboThread(comboBox);
                }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }

        }

        /// <summary>
        /// The combo's DataContext is the grid's DataRecord, whose DataItem is the row's
        /// P25ConvSetViewModel. Either cast throws if the types differ. The group combo is reset
        /// for global sets, or when TalkGIvalYes is false. The two priority combos are reset only
        /// for global sets.
        /// </summary>
        private void SetComboThread(ComboBox comboBox)
        {
            if (comboBox != null && comboBox.DataContext != null)
            {
                P25ConvSetViewModel rec = (P25ConvSetViewModel)((DataRecord)(comboBox.DataContext)).DataItem;
                if (rec != null)
                {
                    if (rec.IsGlobelSet || !rec.TalkGIvalYes)
                    {
                        if (comboBox.Name == "cmbgroupselectedgrid")
                        {
                            // This is reached when there is a real selection past the first item,
                            // or the first item while the record holds a value. Index -1, or index
                            // 0 with null record data, is left alone. Example: on a global set,
                            // picking item 2 in the group combo sets SelectedValue back to
                            // rec.P25GroupSetData.
                            if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && rec.P25GroupSetData != null))
                            {
                                comboBox.SelectedValue = rec.P25GroupSetData;
                            }
                        }
                    }
                }
                if (rec != null && rec.IsGlobelSet)
                {
                    if (comboBox.Name == "cmbpriority1grid")
                    {
                        // Same rule as the group combo, using Priority1ChannelData. It applies
                        // only to the combo named cmbpriority1grid.
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && rec.Priority1ChannelData != null))
                        {
                            comboBox.SelectedValue = rec.Priority1ChannelData;
                        }
                    }
                    if (comboBox.Name == "cmbpriority2grid")
                    {
                        // Same rule again, using Priority2ChannelData, for cmbpriority2grid.
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && rec.Priority2ChannelData != null))
                        {
                            comboBox.SelectedValue = rec.Priority2ChannelData;
                        }
                    }
                }
            }
        }
        #endregion P25ConvSetsGridView
    }


}
