/*
 * Drives a WPF page for editing a P25 conventional set: a channel ListView with drag-and-drop
 * reordering, a detailed channel grid, NAC boxes that show both hex and decimal, and several combo
 * boxes that write model values back. Handlers find the page view model through Caliburn.Micro's
 * ViewModelLocator on each call, but Loaded also caches it in the vm field so that Closing can
 * unsubscribe and deactivate it later. Loaded sets up selection, drag-and-drop and the
 * deactivation hook, and Closing releases the grid and the DataContext. ChannelListViewToolBar and
 * ValidateVoteScan keep toolbar enablement and info-element visibility in step with whether a
 * channel is selected.
 */
namespace RPM2_View.Views.Sets
{
    using RPM2_View.Helper;
    using RPM2_Utilities;
    using RPM2_ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Infragistics.Windows.DataPresenter;
    using RPM2_View.CustomControl;
    using ViewModelLocator = Caliburn.Micro.ViewModelLocator;
    using DeactivationEventArgs = Caliburn.Micro.DeactivationEventArgs;

    /// <summary>
    /// Interaction logic for P25ConvFrequencyDetailedPageView.xaml
    /// </summary>
    public partial class P25ConvFrequencyDetailedPageView : UserControl
    {
        /// <summary>
        /// The drag
        /// </summary>
        private ListViewDragDropManager<P25ConvChannelViewModel> _dragMgr;
        /// <summary>
        /// Page view model cached by Window1_Loaded; Closing needs this reference to remove its
        /// AttemptingDeactivation subscription. Several handlers declare a local named vm that
        /// hides this field.
        /// </summary>
        private P25ConvFrequencyDetailedPageViewModel vm;
        /// <summary>
        /// Initializes a new instance of the <see cref="P25ConvFrequencyDetailedPageView"/> class.
        /// </summary>
        public P25ConvFrequencyDetailedPageView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "P25ConvFrequencyDetailedPageView()");
            // InitializeComponent must run first, because ChannelListViewToolBar and the grid
            // setup below touch the named elements it creates.
            this.InitializeComponent();
            ChannelListViewToolBar();
            // Trims the shared grid control for this page: the browse, more and export controls
            // are hidden, the first field is collapsed, and column indices 0 to 4 are passed as
            // FreezColumnIndex.
            P25ConvChannelGridDetailed.BrowseButtonVisibility = System.Windows.Visibility.Collapsed;
            P25ConvChannelGridDetailed.MoreComboEditorVisibility = System.Windows.Visibility.Collapsed;
            P25ConvChannelGridDetailed.BtnExport.Visibility = Visibility.Collapsed;
            P25ConvChannelGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;
            P25ConvChannelGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3, 4 };
            // When rows are added to or removed from the detailed grid, ValidateVoteScan runs
            // again so the toolbar buttons match the new row count.
            this.P25ConvChannelGridDetailed.RPMGenericGrid.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Records_CollectionChanged);
            // Most of the setup waits for Loaded, because the locator can resolve the view model
            // and the list's items only once the view is bound.
            this.Loaded += new RoutedEventHandler(this.Window1_Loaded);
            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "P25ConvFrequencyDetailedPageView()");
            // The finalizer removes this subscription; Closing does not.
            P25ConvChannelGridDetailed.GlobalsetCheckGridHandler += P25ConvChannelGridDetailed_GlobalsetCheckGridHandler;
            // Both NAC controls rewrite their boxes from the selected channel when focus leaves
            // them, so text the model did not accept is replaced by the model's value.
            TxNAC.LostFocus += TxNAC_LostFocus;
            RxNAC.LostFocus += RxNAC_LostFocus;
        }

        /// <summary>
        /// Compares each half of the selected channel's RxNacHexBase with the text of the TextBox
        /// that lost focus, and rewrites the hex box and the decimal box from the model unless that
        /// text already equals the part. If the edited decimal box matches the model, only the hex
        /// box is rewritten. Nothing happens when the sender is not a HexBase10Control, the view
        /// model is not found, or no channel is selected.
        /// </summary>
        private void RxNAC_LostFocus(object sender, RoutedEventArgs e)
        {
            var ctrl = sender as HexBase10Control;
            if (ctrl != null)
            {
                var vm = ViewModelLocator.LocateForView(this) as P25ConvFrequencyDetailedPageViewModel;
                if (vm != null)
                {
                    if (vm.SelectedP25ConvSet.SelectedP25ConvChannel != null)
                    {
                        // The original source is cast straight to TextBox, so this handler assumes
                        // focus leaves one of the control's inner text boxes.
                        string rxNacHex = getHexDecValue(vm.SelectedP25ConvSet.SelectedP25ConvChannel.RxNacHexBase, "HEX");

                        if (!rxNacHex.Trim().Equals(((TextBox)e.OriginalSource).Text.Trim()))
                        { ctrl.txtHexBox.Text = rxNacHex; }

                        string rxNacDec = getHexDecValue(vm.SelectedP25ConvSet.SelectedP25ConvChannel.RxNacHexBase, "DEC");

                        if (!rxNacDec.Trim().Equals(((TextBox)e.OriginalSource).Text.Trim()))
                        { ctrl.txtDecBox.Text = rxNacDec; }
                    }
                }
            }
        }

        /// <summary>
        /// Same resync as RxNAC_LostFocus, but it reads the selected channel's TxNacHexBase into
        /// the TxNAC control's hex and decimal boxes.
        /// </summary>
        private void TxNAC_LostFocus(object sender, RoutedEventArgs e)
        {
            var ctrl = sender as HexBase10Control;
            if (ctrl != null)
            {
                var vm = ViewModelLocator.LocateForView(this) as P25ConvFrequencyDetailedPageViewModel;
                if (vm != null)
                {
                    if (vm.SelectedP25ConvSet.SelectedP25ConvChannel != null)
                    {
                        string txNacHex = getHexDecValue(vm.SelectedP25ConvSet.SelectedP25ConvChannel.TxNacHexBase, "HEX");
                        if (!txNacHex.Trim().Equals(((TextBox)e.OriginalSource).Text.Trim()))
                        { ctrl.txtHexBox.Text = txNacHex; }

                        string txNacDec = getHexDecValue(vm.SelectedP25ConvSet.SelectedP25ConvChannel.TxNacHexBase, "DEC");
                        if (!txNacDec.Trim().Equals(((TextBox)e.OriginalSource).Text.Trim()))
                        { ctrl.txtDecBox.Text = txNacDec; }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a combined "hex/decimal" value into the part that valueType asks for. For
        /// "0x1A/26", splitting on "/" gives "0x1A" and "26". "HEX" then splits "0x1A" on "x" and
        /// returns "1A", and any other valueType returns "26". A value without "/" is returned
        /// unchanged, whatever valueType is.
        /// </summary>
        private string getHexDecValue(string HexDecValue, string valueType)
        {
            if (HexDecValue.ToString().Contains("/"))
            {
                string[] hexDecNacValues = HexDecValue.ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                // Only the literal "HEX" picks the first part; every other valueType string is
                // treated as decimal.
                string hexDecNacValue = valueType == "HEX" ? hexDecNacValues[0].ToString() : hexDecNacValues[1].ToString();

                // For the hex part, the text after the "x" is kept, so the "0x" prefix never
                // reaches the hex box.
                HexDecValue = valueType == "HEX" ? hexDecNacValue.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[1] : hexDecNacValue;
            }
            return HexDecValue;
        }

        /// <summary>
        /// The finalizer removes the GlobalsetCheckGridHandler subscription. It runs only when the
        /// garbage collector finalizes this view, not when the page closes.
        /// </summary>
        ~P25ConvFrequencyDetailedPageView()
        {
            P25ConvChannelGridDetailed.GlobalsetCheckGridHandler -= P25ConvChannelGridDetailed_GlobalsetCheckGridHandler;
        }

        /// <summary>
        /// Copies the selected set's IsGlobalSetModified result into the grid's IsGlobalset each
        /// time the grid raises this event. The cast expects the locator to return the page view
        /// model.
        /// </summary>
        private void P25ConvChannelGridDetailed_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            this.P25ConvChannelGridDetailed.IsGlobalset = ((P25ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).SelectedP25ConvSet.IsGlobalSetModified();
        }

        /// <summary>
        /// Binds the page directly to the given set view model instead of going through the
        /// locator. Unlike the parameterless constructor, it sets up no grid options, NAC or
        /// records handlers, and no Loaded handler.
        /// </summary>
        public P25ConvFrequencyDetailedPageView(P25ConvSetViewModel vm)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "P25ConvFrequencyDetailedPageView(P25ConvSetViewModel vm)");

            InitializeComponent();
            this.DataContext = vm;

            ChannelListViewToolBar();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "P25ConvFrequencyDetailedPageView(P25ConvSetViewModel vm)");
        }
        /// <summary>
        /// Handles the Loaded event of the Window1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "Window1_Loaded(object sender, RoutedEventArgs e)");
            // Focus goes to the set name box first; RPMFocusManager.SetFocus is called further
            // down after the list is set up.
            this.Setname.Focus();
            // Selects the first channel only when the list has items and nothing is selected yet,
            // so a selection that is already bound is kept.
            if ((this.P25CFSChannelListView.Items != null)
                   && (this.P25CFSChannelListView.Items.Count > 0)
                   && (this.P25CFSChannelListView.SelectedItem == null))
            {
                this.P25CFSChannelListView.SelectedItem = this.P25CFSChannelListView.Items[0];
            }

            // The drag manager handles reordering inside the list. The Drop handler then checks
            // IsDragInProgress to tell an internal reorder from a drop of another kind.
            this._dragMgr = new ListViewDragDropManager<P25ConvChannelViewModel>(this.P25CFSChannelListView);
            this.P25CFSChannelListView.DragEnter += new DragEventHandler(this.OnListViewDragEnter);
            this.P25CFSChannelListView.Drop += new DragEventHandler(this.OnListViewDrop);
            RPMFocusManager.SetFocus();
            vm = ViewModelLocator.LocateForView(this) as P25ConvFrequencyDetailedPageViewModel;

            if (vm != null)
            {
                // Closing is hooked to the view model's deactivation, so the grid and DataContext
                // are released when the screen deactivates, not when the control unloads.
                vm.AttemptingDeactivation += Closing;
                if (vm.IsPageGlobal)
                {
                    // Field index 6 of the detailed grid is collapsed only on the global page.
                    P25ConvChannelGridDetailed.FieldCollection[6].Visibility = Visibility.Collapsed;
                }
                // Any multi-selection left over from an earlier visit is cleared, so grid actions
                // start with no channels selected.
                if (vm.SelectedP25ConvSet.SelectedP25ConvChannels.Count > 0)
                {
                    vm.SelectedP25ConvSet.SelectedP25ConvChannels.Clear();
                }
            }

            // Column resizing is turned off after the grid has loaded; the constructor sets the
            // frozen columns earlier.
            P25ConvChannelGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "Window1_Loaded(object sender, RoutedEventArgs e)");
        }


        /// <summary>
        /// Runs when the view model tries to deactivate. It unsubscribes itself first so it runs
        /// once per subscription, then deactivates the view model, detaches the grid's data,
        /// removes the grid and its registered name from DetailedGridView, and clears the
        /// DataContext. Exceptions are logged and swallowed, so deactivation goes on even if a
        /// cleanup step fails.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                }
                P25ConvChannelGridDetailed.DataSource = null;
                // The name is unregistered and the grid removed only when the grid is still a
                // child, so a second pass through this handler skips these steps.
                if (DetailedGridView.Children.Contains(P25ConvChannelGridDetailed))
                {
                    DetailedGridView.UnregisterName("P25ConvChannelGridDetailed");
                    DetailedGridView.Children.Remove(P25ConvChannelGridDetailed);
                }
                this.DataContext = null;                
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Sets, "P25Conv Frequency Detailed View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        
        /// <summary>
        /// Called when [list view drop].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private void OnListViewDrop(object sender, DragEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)");
            // DragEnter sets the effect to Move; a drop that arrives with None is ignored.
            if (e.Effects == DragDropEffects.None)
            {
                Logger.Debug(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)", "returned due to e.Effects == DragDropEffects.None");
                Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)");
                return;
            }

            try
            {
                // The dragged data must be a P25ConvChannelViewModel; any other payload gives null
                // and nothing is changed.
                P25ConvChannelViewModel updatedP25Channel = e.Data.GetData(typeof(P25ConvChannelViewModel)) as P25ConvChannelViewModel;
                if (sender == this.P25CFSChannelListView)
                {
                    if (updatedP25Channel != null)
                    {
                        // While the drag manager still reports an active drag, the drop is a
                        // reorder within the list. Only the order numbers are recalculated, and no
                        // item is removed.
                        if (this._dragMgr.IsDragInProgress)
                        {
                            ((P25ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                            Logger.Debug(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)", "returned due to this._dragMgr.IsDragInProgress");
                            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)");
                            return;
                        }

                        // For other drops on this list, the channel is removed from the bound
                        // collection when that collection is an ObservableCollection, and the
                        // order is then recalculated so the remaining numbers stay contiguous.
                        var listView = this.P25CFSChannelListView.ItemsSource as ObservableCollection<P25ConvChannelViewModel>;

                        if (listView != null)
                        {
                            listView.Remove(updatedP25Channel);
                        }
                        var P25vm = (P25ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this);
                        P25vm.ResetOrder();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its inner exception and stack trace and then rethrown,
                // so the drag-drop caller still sees the failure.
                string error = "Error in P25ConvFrequencyDetailedPageView::OnListViewDrop()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "P25ConvFrequencyDetailedPage", error);
                Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)");
                throw;
            }

            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "OnListViewDrop(object sender, DragEventArgs e)");
        }

        /// <summary>
        /// Called when [list view drag enter].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the list is given the Move effect, so a drop here always passes
            // the None check in OnListViewDrop.
            e.Effects = DragDropEffects.Move;
        }


        /// <summary>
        /// On the global page, a fixed set of keys is swallowed in the set name box, some of them
        /// only when Shift is held. On other pages every key passes through. The cast expects the
        /// locator to return the page view model.
        /// </summary>
        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            P25ConvFrequencyDetailedPageViewModel vm = (P25ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this);

            if ((vm.IsPageGlobal) && (e.Key == Key.Oem5 || e.Key == Key.Oem2 || e.Key == Key.Divide || e.Key == Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1)
                || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)
                || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma)
                || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5)))
            {
                e.Handled = true;
            }
        }


        private void P25CFSChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "P25CFSChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");

            // The toolbar and info elements are refreshed before scrolling, because selecting
            // nothing collapses the channel details.
            this.ChannelListViewToolBar();

            ListView listView = sender as ListView;
            if (listView != null)
            {
                if (listView.SelectedItem != null)
                {
                    // Brings the newly selected channel into view, for example after a selection
                    // made in code by Loaded or by a reorder.
                    listView.ScrollIntoView(listView.SelectedItem);
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "P25CFSChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = e.Source as ComboBox;
            if (comboBox != null)
            {
                // The write-back is queued at ApplicationIdle, so it runs only after
                // higher-priority dispatcher work such as binding and layout for this selection
                // change. Dispatcher.CurrentDispatcher is the dispatcher of the UI thread that
                // raised the event.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => this.SetComboThread(comboBox)));
            }
        }

        /// <summary>
        /// Pushes the model's stored value back into the combo box that just changed, matching on
        /// the combo's Name. Combos in the page's detail panel are bound to the page view model and
        /// use the selected channel. Combos inside the grid have a DataRecord as DataContext and
        /// use that row's channel. FireRaisePropertyChange is turned off around each write-back so
        /// that setting SelectedValue does not raise property changes on the set or channel.
        /// </summary>
        private void SetComboThread(ComboBox comboBox)
        {
            P25ConvChannelViewModel P25Channel = null;
            var vm = ViewModelLocator.LocateForView(this) as P25ConvFrequencyDetailedPageViewModel;
            if (comboBox.DataContext != null && comboBox.DataContext is P25ConvFrequencyDetailedPageViewModel)
            {
                if (vm != null && vm.SelectedP25ConvSet != null && vm.SelectedP25ConvSet.SelectedP25ConvChannel != null)
                {
                    P25Channel = vm.SelectedP25ConvSet.SelectedP25ConvChannel;
                }

            }
            else if (comboBox.DataContext != null)
            {
                // Any DataContext that is not the page view model is cast to DataRecord here, so
                // this branch assumes the combo sits in a grid cell.
                P25Channel = ((DataRecord)comboBox.DataContext).DataItem as P25ConvChannelViewModel;
            }

            if (vm != null && vm.SelectedP25ConvSet != null)
            {
                // The group-set combo is written back only for a global set, or when TalkGIvalYes
                // is false.
                if (vm.SelectedP25ConvSet.IsGlobelSet || !vm.SelectedP25ConvSet.TalkGIvalYes)
                {
                    vm.SelectedP25ConvSet.FireRaisePropertyChange = false;
                    if (comboBox.Name == "cmbP25GroupSet")
                    {
                        // This rule is shared with the priority and VA combos: the model value is
                        // written back when the index is above 0, or is 0 with a non-null model
                        // value. For example, index 2 is reset to P25GroupSetData. Index 0 with
                        // null data, or -1 with no selection, is left alone.
                        if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && vm.SelectedP25ConvSet.P25GroupSetData != null))
                        {
                            comboBox.SelectedValue = vm.SelectedP25ConvSet.P25GroupSetData;
                        }
                    }
                    vm.SelectedP25ConvSet.FireRaisePropertyChange = true;
                }
            }

            if (vm != null && vm.SelectedP25ConvSet != null)
            {
                // The priority-channel combos are handled on every page, separately from the
                // group-set condition above.
                vm.SelectedP25ConvSet.FireRaisePropertyChange = false;
                if (comboBox.Name == "cmbPriority1Channel")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && vm.SelectedP25ConvSet.Priority1ChannelData != null))
                    {
                        comboBox.SelectedValue = vm.SelectedP25ConvSet.Priority1ChannelData;
                    }
                }
                else if (comboBox.Name == "cmbPriority2Channel")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && vm.SelectedP25ConvSet.Priority2ChannelData != null))
                    {
                        comboBox.SelectedValue = vm.SelectedP25ConvSet.Priority2ChannelData;
                    }
                }
                vm.SelectedP25ConvSet.FireRaisePropertyChange = true;
            }

            if (P25Channel != null)
            {
                P25Channel.FireRaisePropertyChange = false;
                // Each channel combo is set only when the matching model property is non-null, so
                // a null model value never clears a selection. The detail and grid versions of a
                // field, for example cmbPower and cmbpowergrid, read the same property.
                if (comboBox.Name == "cmbPower" && P25Channel.Power != null)
                {
                    comboBox.SelectedValue = P25Channel.Power;
                }
                else if (comboBox.Name == "cmbSQMode" && P25Channel.SqMode != null)
                {
                    comboBox.SelectedValue = P25Channel.SqMode;
                }

                else if (comboBox.Name == "cmbInteLight" && P25Channel.SelectedIntelligentLighting != null)
                {
                    comboBox.SelectedValue = P25Channel.SelectedIntelligentLighting;
                }
                else if (comboBox.Name == "cmbVoiceModegrid" && P25Channel.SelectedVoiceMode != null)
                {
                    comboBox.SelectedValue = P25Channel.SelectedVoiceMode;
                }
                else if (comboBox.Name == "cmbBWgrid" && P25Channel.SelectedBandWidth != null)
                {
                    comboBox.SelectedValue = P25Channel.SelectedBandWidth;
                }
                else if (comboBox.Name == "cmbDataRagType" && P25Channel.DataRegType != null)
                {
                    comboBox.SelectedValue = P25Channel.DataRegType;
                }
                else if (comboBox.Name == "cmbpowergrid" && P25Channel.Power != null)
                {
                    comboBox.SelectedValue = P25Channel.Power;
                }

                else if (comboBox.Name == "cmbsqmodegrid" && P25Channel.SqMode != null)
                {
                    comboBox.SelectedValue = P25Channel.SqMode;
                }

                else if (comboBox.Name == "cmbintlightgrid" && P25Channel.SelectedIntelligentLighting != null)
                {
                    comboBox.SelectedValue = P25Channel.SelectedIntelligentLighting;
                }
                else if (comboBox.Name == "cmbdatareggrid" && P25Channel.DataRegType != null)
                {
                    comboBox.SelectedValue = P25Channel.DataRegType;
                }
                else if (comboBox.Name == "cmbVA" || comboBox.Name == "cmbvagrid")
                {
                    // The VA combos use the same index rule as the set-level combos, so a null
                    // SelectedVA can still be written when the index is above 0.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && P25Channel.SelectedVA != null))
                    {
                        comboBox.SelectedValue = P25Channel.SelectedVA;
                    }
                }
                else if (comboBox.Name == "cmbP25grid" && P25Channel.SelectedP25ConventionalSignalling != null)
                {
                    comboBox.SelectedValue = P25Channel.SelectedP25ConventionalSignalling;
                }
                P25Channel.FireRaisePropertyChange = true;
            }
        }

        private void SelectedP25ConvChannel_SelectAllTextEvent(object sender, EventArgs e)
        {
            // Selects the whole receive-frequency text so the next keystroke replaces it.
            this.txtRxFreq.SelectAll();
        }

        private void chkVoteScan_Checked(object sender, RoutedEventArgs e)
        {
            this.ValidateVoteScan();
        }

        private void chkVoteScan_Unchecked(object sender, RoutedEventArgs e)
        {
            this.ValidateVoteScan();
        }

        /// <summary>
        /// When a channel is selected, ChannelOption is enabled only if the list has items. With no
        /// selection it keeps its current state. CreateChannel is enabled in every case.
        /// </summary>
        private void ValidateVoteScan()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "ValidateVoteScan()");

            if (this.P25CFSChannelListView.SelectedItem != null)
            {
                this.ChannelOption.IsEnabled = this.P25CFSChannelListView.Items.Count > 0 ? true : false;
            }

            this.CreateChannel.IsEnabled = true;

            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "ValidateVoteScan()");
        }

        private void ChannelListViewToolBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "ChannelListViewToolBar()");

            // With an empty list or no selection, ChannelOption is disabled and the channel detail
            // labels and tooltips are hidden. Info9 alone uses Hidden instead of Collapsed, so it
            // keeps its layout space.
            if (this.P25CFSChannelListView.Items.Count == 0 || this.P25CFSChannelListView.SelectedItem == null)
            {
                this.ChannelOption.IsEnabled = false;
                this.ChannelOption.IsEnabled = false;
                this.Info100.Visibility = Visibility.Collapsed;
                this.Info101.Visibility = Visibility.Collapsed;
                this.Info102.Visibility = Visibility.Collapsed;
                this.Info103.Visibility = Visibility.Collapsed;
                this.Info104.Visibility = Visibility.Collapsed;
                this.Info105.Visibility = Visibility.Collapsed;
                this.Info106.Visibility = Visibility.Collapsed;
                this.Info107.Visibility = Visibility.Collapsed;
                this.Info108.Visibility = Visibility.Collapsed;
                this.Info109.Visibility = Visibility.Collapsed;
                this.Info9.Visibility = Visibility.Hidden;
                this.Info111.Visibility = Visibility.Collapsed;
                this.Info112.Visibility = Visibility.Collapsed;
                this.Info1101.Visibility = Visibility.Collapsed;
                this.Info1102.Visibility = Visibility.Collapsed;
                this.Info1103.Visibility = Visibility.Collapsed;
                this.Info13.Visibility = Visibility.Collapsed;
                this.GridChannelLongName.Visibility = Visibility.Collapsed;
                this.GridRecpower.Visibility = Visibility.Collapsed;
                this.GridRecVisualChannel.Visibility = Visibility.Collapsed;
                this.GridGstarInfo1.Visibility = Visibility.Collapsed;
                this.GridGstarInfo2.Visibility = Visibility.Collapsed;
                this.GstarSTEinfo.Visibility = Visibility.Collapsed;
                this.GstarCGinfo.Visibility = Visibility.Collapsed;
                this.Info112.Visibility = Visibility.Collapsed;
                this.STEToolTip.Visibility = Visibility.Collapsed;
                this.CCTToolTip.Visibility = Visibility.Collapsed;
                this.GridRecTxBusy.Visibility = Visibility.Collapsed;
                this.ScanToolTip.Visibility = Visibility.Collapsed;
                this.Info111.Visibility = Visibility.Collapsed;
                this.DataToolTip.Visibility = Visibility.Collapsed;
                this.AlertToneToolTip.Visibility = Visibility.Collapsed;
                this.BackLightToolTip.Visibility = Visibility.Collapsed;
                this.FixPowerToolTip.Visibility = Visibility.Collapsed;
                this.GridDataRegType.Visibility = Visibility.Collapsed;
                this.GridUnityReg.Visibility = Visibility.Collapsed;
                this.GridChannelScreening.Visibility = Visibility.Collapsed;
                this.GridSA.Visibility = Visibility.Collapsed;
                this.GridNPSPAC.Visibility = Visibility.Collapsed;
            }
            else
            {
                // A selection exists, so all the detail elements are shown again. ValidateVoteScan
                // runs last so its rules settle the final button states.
                this.Info100.Visibility = Visibility.Visible;
                this.Info101.Visibility = Visibility.Visible;
                this.Info102.Visibility = Visibility.Visible;
                this.Info103.Visibility = Visibility.Visible;
                this.Info104.Visibility = Visibility.Visible;
                this.Info105.Visibility = Visibility.Visible;
                this.Info106.Visibility = Visibility.Visible;
                this.Info107.Visibility = Visibility.Visible;
                this.Info108.Visibility = Visibility.Visible;
                this.Info109.Visibility = Visibility.Visible;
                this.Info9.Visibility = Visibility.Visible;
                this.Info111.Visibility = Visibility.Visible;
                this.Info112.Visibility = Visibility.Visible;
                this.Info1101.Visibility = Visibility.Visible;
                this.Info1102.Visibility = Visibility.Visible;
                this.Info1103.Visibility = Visibility.Visible;
                this.Info13.Visibility = Visibility.Visible;

                this.GridChannelLongName.Visibility = Visibility.Visible;
                this.GridRecpower.Visibility = Visibility.Visible;
                this.GridRecVisualChannel.Visibility = Visibility.Visible;
                this.GridGstarInfo1.Visibility = Visibility.Visible;
                this.GridGstarInfo2.Visibility = Visibility.Visible;
                this.GstarSTEinfo.Visibility = Visibility.Visible;
                this.GstarCGinfo.Visibility = Visibility.Visible;
                this.Info112.Visibility = Visibility.Visible;
                this.STEToolTip.Visibility = Visibility.Visible;
                this.CCTToolTip.Visibility = Visibility.Visible;
                this.GridRecTxBusy.Visibility = Visibility.Visible;
                this.ScanToolTip.Visibility = Visibility.Visible;
                this.Info111.Visibility = Visibility.Visible;
                this.DataToolTip.Visibility = Visibility.Visible;
                this.AlertToneToolTip.Visibility = Visibility.Visible;
                this.BackLightToolTip.Visibility = Visibility.Visible;
                this.FixPowerToolTip.Visibility = Visibility.Visible;
                this.GridDataRegType.Visibility = Visibility.Visible;
                this.GridUnityReg.Visibility = Visibility.Visible;
                this.GridChannelScreening.Visibility = Visibility.Visible;
                this.GridSA.Visibility = Visibility.Visible;
                this.GridNPSPAC.Visibility = Visibility.Visible;
                this.ChannelOption.IsEnabled = true;
                this.ValidateVoteScan();
            }

            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "ChannelListViewToolBar()");
        }

        /// <summary>
        /// On the global page of the current personality, the radio indicator elements for channel
        /// fields are collapsed. The check reads the static PersonalityDistributor state, not this
        /// page's view model.
        /// </summary>
        private void P25RadioIconDisableforGlobalpage()
        {
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage == true)
            {
                this.recAlertTone.Visibility = System.Windows.Visibility.Collapsed;
                this.recBacklight.Visibility = System.Windows.Visibility.Collapsed;
                this.recCCT.Visibility = System.Windows.Visibility.Collapsed;
                this.recDataEnable.Visibility = System.Windows.Visibility.Collapsed;
                this.DataRegTypeRadio.Visibility = System.Windows.Visibility.Collapsed;
                this.recFixpower.Visibility = System.Windows.Visibility.Collapsed;
                this.recGstar.Visibility = System.Windows.Visibility.Collapsed;
                this.recpower.Visibility = System.Windows.Visibility.Collapsed;
                this.recScan.Visibility = System.Windows.Visibility.Collapsed;
                this.recSte.Visibility = System.Windows.Visibility.Collapsed;
                this.recTxBusy.Visibility = System.Windows.Visibility.Collapsed;
                this.recVisualChannel.Visibility = System.Windows.Visibility.Collapsed;
                this.Rect4ChannelLongName.Visibility = System.Windows.Visibility.Collapsed;
                this.recinfoVmAnalog.Visibility = System.Windows.Visibility.Collapsed;
                this.UnityRegRadio.Visibility = System.Windows.Visibility.Collapsed;
                this.GridChannelScreeningRadio.Visibility = System.Windows.Visibility.Collapsed;

                this.UnityRegRadio.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Preview runs before the TextBox receives the key, so marking Space handled keeps spaces
        /// out of the voting threshold box.
        /// </summary>
        private void txtVotingThershold_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// After focus leaves the set name box, checks at ApplicationIdle whether the box has a
        /// validation error. If it does, focus goes back to the box and its text is selected, so
        /// the user cannot leave an invalid name.
        /// </summary>
        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)");

            var txtbox = sender as TextBox;
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                                                                                {
                                                                                    // The check is queued rather than done at once, so
                                                                                    // that binding validation for the text just entered
                                                                                    // has run before GetHasError is read.
                                                                                    if (Validation.GetHasError(txtbox))
                                                                                    {
                                                                                        e.Handled = true;
                                                                                        txtbox.Focus();
                                                                                        txtbox.SelectAll();
                                                                                    }
                                                                                }));

            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)");
        }

        /// <summary>
        /// The page's move buttons forward to the grid's own move handlers, which do the
        /// reordering.
        /// </summary>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            this.P25ConvChannelGridDetailed.BtnMoveDown_Click(sender, e);

        }

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            this.P25ConvChannelGridDetailed.BtnMoveUp_Click(sender, e);
        }

        /// <summary>
        /// Handles the CollectionChanged event of the Records control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fires for every change to the detailed grid's records, including the first fill
            // after binding, and keeps the toolbar buttons in line with the rows.
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, GetType().Name, "Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)");
            this.ValidateVoteScan();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, GetType().Name, "Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)");
        }
    }
}
