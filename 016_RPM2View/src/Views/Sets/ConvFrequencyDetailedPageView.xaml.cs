/*
 * Code-behind for a WPF page that edits one conventional set: a channel list (CFSChannelListView),
 * a detailed grid control (ConvChannelGridDetailed), and per-channel editors and info icons. The
 * constructor configures the grid and subscribes to its record changes. The Loaded handler stores
 * the page view model in the vm field, pushes the UseNPSPAC and IsRangeNew settings onto every
 * channel, wires drag-and-drop, and subscribes to settings changes and to view model deactivation.
 * Closing undoes that deactivation subscription and detaches the grid. Several combo handlers
 * write the view model's value back into the combo while property-change notifications are off,
 * and the priority and alternate-PTT handlers either revert a selection or pass it to
 * SetChannelData.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_ViewModel;
using System.Windows.Threading;
using RPM2_Utilities;
using RPM2_View.Helper;
using System.Linq;
using ViewModelLocator = Caliburn.Micro.ViewModelLocator;


namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for ConvFrequencyDetailedPageView.xaml
    /// </summary>
    public partial class ConvFrequencyDetailedPageView
    {


        /// <summary>
        /// Page view model cached by Window1_Loaded; it stays null before the first Loaded and in
        /// the ConvSetViewModel constructor path, and while it is null the three priority and
        /// alternate-PTT handlers do nothing.
        /// </summary>
        private ConvFrequencyDetailedPageViewModel vm;


        /// <summary>
        /// The DependencyProperty for showing List View.
        /// </summary>
        public static readonly DependencyProperty ShowLimittedGridViewProperty =
                DependencyProperty.Register("ShowListView", typeof(bool), typeof(ConvFrequencyDetailedPageView),
                        new UIPropertyMetadata(false));

        /// <summary>
        /// Show List View
        /// </summary>
        public bool ShowListView
        {
            // The property is registered under the name "ShowListView" even though the field is
            // called ShowLimittedGridViewProperty, so XAML binds to it as ShowListView; its
            // default value is false.
            get { return (bool)GetValue(ShowLimittedGridViewProperty); }
            set { SetValue(ShowLimittedGridViewProperty, value); }
        }

        /// <summary>
        /// Used For Drag & Drop Implementation.
        /// </summary>
        private ListViewDragDropManager<ConvChannelViewModel> _dragMgr;

        /// <summary>
        /// Loads the Conventional Details Grid
        /// </summary>
        public ConvFrequencyDetailedPageView()
        {

            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ConvFrequencyDetailedPageView)}()");
            // InitializeComponent must run first, because every line after it uses named elements
            // created from the XAML.
            InitializeComponent();
            // Applies the toolbar and icon state for the list as it is now; with no selected item
            // this hides every info icon and disables ChannelOption until a channel is selected.
            ChannelListViewToolBar();

            ConvChannelGridDetailed.BrowseButtonVisibility = Visibility.Collapsed;
            ConvChannelGridDetailed.MoreComboEditorVisibility = Visibility.Collapsed;
            ConvChannelGridDetailed.BtnExport.Visibility = Visibility.Collapsed;
            // Assumes the grid defines at least one field; the first column is collapsed, so the
            // frozen indexes below still count it.
            ConvChannelGridDetailed.FieldCollection[0].Visibility = Visibility.Collapsed;
            // Setting column feeze index
            this.ConvChannelGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3, 4 };

            // Any row added to or removed from the grid re-runs ValidateVoteScan and the toolbar
            // refresh, so the buttons follow the channel count.
            ConvChannelGridDetailed.RPMGenericGrid.Records.CollectionChanged += Records_CollectionChanged;
            // The view model may not be resolvable yet during construction, in which case this
            // does nothing; Window1_Loaded applies both settings again once the view model is
            // bound.
            SetNPSPACStatus(Properties.Settings.Default.UseNPSPAC);
            this.Loaded += new RoutedEventHandler(this.Window1_Loaded);
            this.Unloaded += new RoutedEventHandler(ConvFrequencyDetailedPageView_Unloaded);
            // The grid raises this event to ask whether the global set has been modified; the
            // answer is written back into its IsGlobalset flag.
            ConvChannelGridDetailed.GlobalsetCheckGridHandler += ConvFrequencyDetailedPageView_GlobalsetCheckGridHandler;
            ConSetDetailsViewScroll.ScrollToTop();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ConvFrequencyDetailedPageView)}()");
        }

        /// <summary>
        /// Paired with the subscription in Window1_Loaded, so the shared settings object stops
        /// calling into this page after it leaves the visual tree; a later Loaded subscribes again.
        /// </summary>
        private void ConvFrequencyDetailedPageView_Unloaded(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.SettingChanging -= Default_SettingChanging;
        }
        ~ConvFrequencyDetailedPageView()
        {
            // The finalizer removes the GlobalsetCheckGridHandler subscription made in the
            // constructor.
            ConvChannelGridDetailed.GlobalsetCheckGridHandler -= ConvFrequencyDetailedPageView_GlobalsetCheckGridHandler;
        }
        private void ConvFrequencyDetailedPageView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // Looks the view model up again through the locator into a local that hides the field;
            // the view model and its SelectedConvSet must be resolvable whenever the grid raises
            // this event.
            var vm = ViewModelLocator.LocateForView(this) as ConvFrequencyDetailedPageViewModel;
            ConvChannelGridDetailed.IsGlobalset = vm.SelectedConvSet.IsGlobalSetModified();
        }

        private void Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView),
            $"{nameof(Default_SettingChanging)}(object sender, System.Configuration.SettingChangingEventArgs e)");

            // SettingChanging fires before the new value is stored, so the new value is read from
            // e.NewValue, not from Settings.Default; both settings are bool, which the casts rely
            // on.
            if (e.SettingName == nameof(Properties.Settings.Default.UseNPSPAC))
            {
                SetNPSPACStatus((bool)e.NewValue);
            }
            if (e.SettingName == nameof(Properties.Settings.Default.IsRangeNew))
            {
                SetIsNewRangeStatus((bool)e.NewValue);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView),
            $"{nameof(Default_SettingChanging)}(object sender, System.Configuration.SettingChangingEventArgs e)");
        }

        /// <summary>
        /// validation for a setname textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            // The character filter below applies only when the page edits the global set; on other
            // pages every key reaches the set name box.
            var vmodel = ViewModelLocator.LocateForView(this) as ConvFrequencyDetailedPageViewModel;
            if (vmodel.IsPageGlobal)
            {
                // OemPipe, OemQuestion, Divide and Multiply are blocked with any modifiers; the
                // Shift cases match only when Shift is the sole modifier, so Ctrl+Shift
                // combinations pass. On a US layout the keys blocked here produce \ / * : ? " < >
                // |.
                if (e.Key == Key.OemPipe || e.Key == Key.OemQuestion || e.Key == Key.Divide ||
                    e.Key == Key.Multiply || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemSemicolon) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuestion) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuotes) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe))
                {
                    // Marking the key handled stops the TextBox from receiving it, so the
                    // character never enters the set name.
                    e.Handled = true;
                    return;
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Set Npspac Status
        /// </summary>
        /// <param name="status"></param>
        private void SetNPSPACStatus(bool status)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(SetNPSPACStatus)}(bool status)");
            // Pushes the preference flag onto each channel of the selected set; if no view model
            // is found it returns without a change, and a found view model must have a non-null
            // SelectedConvSet.
            var vmodel = ViewModelLocator.LocateForView(this) as ConvFrequencyDetailedPageViewModel;
            if (vmodel != null)
            {
                foreach (ConvChannelViewModel item in vmodel.SelectedConvSet.ConvChannels)
                {
                    item.IsNpspacEnabledInPreference = status;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(SetNPSPACStatus)}(bool status)");
        }

        /// <summary>
        /// Set IsNewRange Status
        /// </summary>
        /// <param name="isNewRange"></param>
        private void SetIsNewRangeStatus(bool isNewRange)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(SetNPSPACStatus)}(bool status)");
            // Same pattern as SetNPSPACStatus, but it writes IsRangeNew onto each channel of the
            // selected set.
            var vmodel = ViewModelLocator.LocateForView(this) as ConvFrequencyDetailedPageViewModel;
            if (vmodel != null)
            {
                foreach (ConvChannelViewModel item in vmodel.SelectedConvSet.ConvChannels)
                {
                    item.IsRangeNew = isNewRange;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(SetNPSPACStatus)}(bool status)");
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(Records_CollectionChanged)}(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)");
            // ValidateVoteScan runs before the toolbar refresh; when an item is selected,
            // ChannelListViewToolBar calls it a second time.
            ValidateVoteScan();
            ChannelListViewToolBar();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(Records_CollectionChanged)}(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)");
        }
        #endregion

        /// <summary>
        /// Loads Conv Set Details Grid With Data Context.
        /// Used to display Details Grid with passed model.
        /// </summary>
        /// <param name="vm"></param>
        public ConvFrequencyDetailedPageView(ConvSetViewModel vm)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ConvFrequencyDetailedPageView)}(ConvSetViewModel vm)");
            // This overload sets the DataContext directly. It skips the grid setup and every event
            // subscription, including Loaded, so vm stays null and no settings or deactivation
            // handling is wired.
            InitializeComponent();
            this.DataContext = vm;
            ChannelListViewToolBar();
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ConvFrequencyDetailedPageView)}(ConvSetViewModel vm)");

        }

        /// <summary>
        /// Handles the controlValue of the drop list selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // e.Source is the combo that started the event, which matters when the event bubbles
            // up from a combo nested inside the grid or a template.
            ComboBox Comb = e.Source as ComboBox;
            if (Comb != null)
            {
                // Deferred at ApplicationIdle on the current (UI) dispatcher, so SetComboThread
                // runs after the current selection change and its binding updates have finished,
                // and then writes the view model's value back over what the combo shows.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { SetComboThread(Comb); }), DispatcherPriority.ApplicationIdle, null);

            }
        }
        /// <summary>
        /// Sets the combo box in thread
        /// </summary>
        /// <param name="comboBox"></param>
        private void SetComboThread(ComboBox comboBox)
        {
            ConvChannelViewModel Model = null;
            var ViewModel = ViewModelLocator.LocateForView(this) as ConvFrequencyDetailedPageViewModel;
            // Combos in the detail editors share the page view model as DataContext and take the
            // selected channel. Every other combo with a context is treated as a grid cell whose
            // DataContext must be an Infragistics DataRecord, because the direct cast throws for
            // anything else.
            if (comboBox.DataContext != null && comboBox.DataContext is ConvFrequencyDetailedPageViewModel)
            {
                if (ViewModel != null && ViewModel.SelectedConvSet != null)
                {
                    if (ViewModel.SelectedConvSet.SelectedConvChannel != null)
                    {
                        Model = ViewModel.SelectedConvSet.SelectedConvChannel;
                    }
                }
            }
            else
            {
                if (comboBox.DataContext != null)
                {
                    Model = ((Infragistics.Windows.DataPresenter.DataRecord)comboBox.DataContext).DataItem as ConvChannelViewModel;
                }
            }

            if (ViewModel != null && ViewModel.SelectedConvSet != null)
            {
                // Notifications on the set are off while SelectedValue is written back, so
                // resetting the combo does not raise property changes on the set; they are turned
                // on again after the three name checks.
                ViewModel.SelectedConvSet.FireRaisePropertyChange = false;
                // Code added to Solve Bug which modifies the priority channel value when shuffling list box item
                if (comboBox.Name == "cmbPriority1Channel")
                {
                    // The combo is reset only if a real item is selected: for example, index 3 is
                    // always forced to the view model value, index 0 is forced only when the view
                    // model holds a value, and index -1 (nothing selected) is left alone.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && ViewModel.SelectedConvSet.SelectedPriority1ChannelData != null))
                    {
                        comboBox.SelectedValue = ViewModel.SelectedConvSet.SelectedPriority1ChannelData;
                    }
                }
                if (comboBox.Name == "cmbPriority2Channel")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && ViewModel.SelectedConvSet.SelectedPriority2ChannelData != null))
                    {
                        comboBox.SelectedValue = ViewModel.SelectedConvSet.SelectedPriority2ChannelData;
                    }
                }
                if (comboBox.Name == "cmbAlternatePTTChannel")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && ViewModel.SelectedConvSet.SelectedAlternatePTTChannelData != null))
                    {
                        comboBox.SelectedValue = ViewModel.SelectedConvSet.SelectedAlternatePTTChannelData;
                    }
                }
                ViewModel.SelectedConvSet.FireRaisePropertyChange = true;
            }
            // Channel-level combos use the same index rule against the channel's own property;
            // each matching name restores notifications and returns, so at most one branch runs.
            if (Model != null)
            {
                Model.FireRaisePropertyChange = false;
                // cmbPower and combpowergrid, and likewise the bandwidth and lighting pairs below,
                // are the detail-editor and grid versions of the same channel property.
                if (comboBox.Name == "cmbPower")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.Power != null))
                    {
                        comboBox.SelectedValue = Model.Power;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                if (comboBox.Name == "cmbBandWidth")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.BandWidth != null))
                    {
                        comboBox.SelectedValue = Model.BandWidth;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                if (comboBox.Name == "cmbInteLight")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.SelectedIntelligentLighting != null))
                    {
                        comboBox.SelectedValue = Model.SelectedIntelligentLighting;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }

                if (comboBox.Name == "combpowergrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.Power != null))
                    {
                        comboBox.SelectedValue = Model.Power;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                if (comboBox.Name == "combBWgrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.BandWidth != null))
                    {
                        comboBox.SelectedValue = Model.BandWidth;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                if (comboBox.Name == "combintlightgrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.SelectedIntelligentLighting != null))
                    {
                        comboBox.SelectedValue = Model.SelectedIntelligentLighting;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                // The detail and grid voice-assignment combos share one branch because both map to
                // SelectedVA.
                if (comboBox.Name == "cmbVA" || comboBox.Name == "cmbVAgrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.SelectedVA != null))
                    {
                        comboBox.SelectedValue = Model.SelectedVA;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }

                if (comboBox.Name == "cmbSignalingGrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Model.SelectedSignaling != null))
                    {
                        comboBox.SelectedValue = Model.SelectedSignaling;
                    }
                    Model.FireRaisePropertyChange = true;
                    return;
                }
                // Reached when the combo name matches none of the channel branches, for example a
                // priority combo; notifications are still turned back on.
                Model.FireRaisePropertyChange = true;
            }
        }

        /// <summary>
        /// Re-entrancy guard: set false just before the handler reverts the combo, so the
        /// SelectionChanged raised by that revert skips the check and only sets the flag back to
        /// true.
        /// </summary>
        bool cmbPriority1HandleSelection = true;
        /// <summary>
        /// Code added to Validate Cmb priority1
        /// </summary>
        /// <param name="sender">Channel Combo Priority1 (DropBox List)</param>
        /// <param name="e"></param>
        private void cmbPriorityChannel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                // Only non-global pages check the selection; on the global page any choice stays
                // as picked and SetChannelData is not called.
                if (vm.IsPageGlobal == false)
                {
                    ComboBox ComboPriority1 = sender as ComboBox;

                    if (ComboPriority1 != null && vm != null)
                    {
                        if (cmbPriority1HandleSelection)
                        {
                            // The selection is reverted when it differs from the set's stored
                            // priority-1 channel and the global set is not modified; otherwise,
                            // including when the value equals the stored one, it is stored through
                            // SetChannelData with slot 1.
                            if (vm.SelectedConvSet.SelectedPriority1Channel != ComboPriority1.SelectedValue && vm.SelectedConvSet.IsGlobalSetModified() == false)
                            {
                                cmbPriority1HandleSelection = false;
                                // RemovedItems holds the previous selection; it is empty when the
                                // combo had nothing selected, so the revert then clears the
                                // selection.
                                if (e.RemovedItems.Count > 0)
                                {
                                    ComboPriority1.SelectedItem = e.RemovedItems[0];
                                }
                                else
                                {
                                    ComboPriority1.SelectedItem = null;
                                }
                                return;
                            }
                            else
                            {
                                vm.SelectedConvSet.SetChannelData(ComboPriority1.SelectedValue, 1);
                            }
                        }
                        // Runs after a normal pass and in the nested call caused by a revert,
                        // which is what turns the guard back on.
                        cmbPriority1HandleSelection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Guard for the priority-2 combo, working like cmbPriority1HandleSelection.
        /// </summary>
        bool cmbPriority2HandleSelection = true;
        /// <summary>
        /// Code added to Validate Cmb priority2
        /// </summary>
        /// <param name="sender">Channel Combo Priority2 (DropBox List)</param>
        /// <param name="e"></param>
        private void cmbPriority2Channel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                if (vm.IsPageGlobal == false)
                {
                    ComboBox ComboPriority2 = sender as ComboBox;

                    if (ComboPriority2 != null && vm != null)
                    {
                        if (cmbPriority2HandleSelection)
                        {
                            // Same rule as priority 1, checked against SelectedPriority2Channel
                            // and stored with slot 2.
                            if (vm.SelectedConvSet.SelectedPriority2Channel != ComboPriority2.SelectedValue && vm.SelectedConvSet.IsGlobalSetModified() == false)
                            {
                                cmbPriority2HandleSelection = false;
                                if (e.RemovedItems.Count > 0)
                                {
                                    ComboPriority2.SelectedItem = e.RemovedItems[0];
                                }
                                else
                                {
                                    ComboPriority2.SelectedItem = null;
                                }
                                return;
                            }
                            else
                            {
                                vm.SelectedConvSet.SetChannelData(ComboPriority2.SelectedValue, 2);
                            }
                        }
                        cmbPriority2HandleSelection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Guard for the alternate-PTT combo, working like cmbPriority1HandleSelection.
        /// </summary>
        bool cmbAlternateHandleSelection = true;
        /// <summary>
        /// Code added to Validate Cmb AlternatePTT
        /// </summary>
        /// <param name="sender">Channel Combo Alternate PTT (DropBox List)</param>
        /// <param name="e"></param>
        private void cmbAlternateChannel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                if (vm.IsPageGlobal == false)
                {
                    ComboBox ComboAlternate = sender as ComboBox;

                    if (ComboAlternate != null && vm != null)
                    {
                        if (cmbAlternateHandleSelection)
                        {
                            // Same rule as priority 1, checked against SelectedAlternatePTTChannel
                            // and stored with slot 3; slots 1, 2 and 3 are the only values these
                            // handlers pass.
                            if (vm.SelectedConvSet.SelectedAlternatePTTChannel != ComboAlternate.SelectedValue && vm.SelectedConvSet.IsGlobalSetModified() == false)
                            {
                                cmbAlternateHandleSelection = false;
                                if (e.RemovedItems.Count > 0)
                                {
                                    ComboAlternate.SelectedItem = e.RemovedItems[0];
                                }
                                else
                                {
                                    ComboAlternate.SelectedItem = null;
                                }
                                return;
                            }
                            else
                            {
                                vm.SelectedConvSet.SetChannelData(ComboAlternate.SelectedValue, 3);
                            }
                        }
                        cmbAlternateHandleSelection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the channels, the list view and the drag and drop handling once the page is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(Window1_Loaded)}(object sender, RoutedEventArgs e)");
            Setname.Focus();
            // The direct cast throws if a view model of another type is bound; a null result
            // passes through and skips the view-model steps below.
            vm = (ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
            {
                // Sets both preference flags on every channel here, because the construction-time
                // call may have found no view model and IsRangeNew is otherwise set only when the
                // setting changes.
                foreach (ConvChannelViewModel channel in vm.SelectedConvSet.ConvChannels)
                {
                    channel.IsNpspacEnabledInPreference = Properties.Settings.Default.UseNPSPAC;
                    channel.IsRangeNew = Properties.Settings.Default.IsRangeNew;
                }
            }
            // Selects the first channel when the list has items but no selection, which raises
            // CFSChannelListView_SelectionChanged and turns the info icons and toolbar on.
            if (CFSChannelListView.Items != null && CFSChannelListView.Items.Count > 0 && CFSChannelListView.SelectedItem == null)
            {
                CFSChannelListView.SelectedItem = CFSChannelListView.Items[0];
            }
            // The drag manager is attached to the list here, once the list exists in the loaded
            // tree; the DragEnter and Drop handlers below complete the drop handling.
            _dragMgr = new ListViewDragDropManager<ConvChannelViewModel>(CFSChannelListView);
            CFSChannelListView.DragEnter += new DragEventHandler(OnListViewDragEnter);
            CFSChannelListView.Drop += new DragEventHandler(OnListViewDrop);
            RPMFocusManager.SetFocus();
            // Field 6 of the grid is hidden on the global page and shown otherwise; the grid must
            // define at least seven fields.
            if (((ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).IsPageGlobal)
            {
                ConvChannelGridDetailed.FieldCollection[6].Visibility = Visibility.Collapsed;
            }
            else
            {
                ConvChannelGridDetailed.FieldCollection[6].Visibility = Visibility.Visible;
            }
            // Subscribed on Loaded and removed on Unloaded, so settings changes reach the page
            // only while it is displayed.
            Properties.Settings.Default.SettingChanging += Default_SettingChanging;
            if (vm != null)
            {
                // Closing removes this subscription itself, so the cleanup runs once for each
                // subscription made here.
                vm.AttemptingDeactivation += Closing;
                // Clears any multi-selection left in the view model, so the page starts with no
                // channels marked as selected.
                if (vm.SelectedConvSet.SelectedConvChannels.Count > 0)
                {
                    vm.SelectedConvSet.SelectedConvChannels.Clear();
                }
            }
            ConvChannelGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(Window1_Loaded)}(object sender, RoutedEventArgs e)");
        }

        /// <summary>
        /// Clean up routine to remove the event handler, detach the data source 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // The handler is removed before ViewModelDeactivate runs, so a deactivation
                    // raised during cleanup does not call Closing again.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                }
                // Detaching the data source and removing the grid from DetailedGridView, together
                // with clearing DataContext, releases the page's bindings to the view model.
                ConvChannelGridDetailed.DataSource = null;
                if (DetailedGridView.Children.Contains(ConvChannelGridDetailed))
                {
                    // The registered name is removed from the name scope before the grid leaves
                    // the panel, so the name "ConvChannelGridDetailed" no longer resolves.
                    DetailedGridView.UnregisterName("ConvChannelGridDetailed");
                    DetailedGridView.Children.Remove(ConvChannelGridDetailed);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so deactivation can proceed; any steps after
                // the one that threw are left undone.
                Logger.Error(Logger.ScreenType.Sets, "Conventional Detailed Page View", ex.Message, ex.StackTrace);
            }
        }

        private void ChannelListViewToolBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ChannelListViewToolBar)}()");
            // The hidden branch also disables ChannelOption, but the visible branch does not
            // enable it directly; ValidateVoteScan at its end does that. Both lists must name the
            // same elements, or an icon stays in the wrong state.
            if (CFSChannelListView.Items.Count == 0 || CFSChannelListView.SelectedItem == null)
            {
                ChannelOption.IsEnabled = false;
                // To Set the Define Overrides While Page Loading The Information Icons Will be Hidden;
                Info6.Visibility = Visibility.Hidden;
                // Hidden, not Collapsed, so the icons keep their layout space and the editors do
                // not shift when a channel is selected.
                Info7.Visibility = Visibility.Hidden;
                Info8.Visibility = Visibility.Hidden;
                Info9.Visibility = Visibility.Hidden;
                Info11.Visibility = Visibility.Hidden;
                Info12.Visibility = Visibility.Hidden;
                Info13.Visibility = Visibility.Hidden;
                Info14.Visibility = Visibility.Hidden;
                Info15.Visibility = Visibility.Hidden;
                Info161.Visibility = Visibility.Hidden;
                Info16.Visibility = Visibility.Hidden;
                VoiceModeGrd.Visibility = Visibility.Hidden;
                Info18.Visibility = Visibility.Hidden;
                Info19.Visibility = Visibility.Hidden;
                Info20.Visibility = Visibility.Hidden;
                Info21.Visibility = Visibility.Hidden;
                NpspacToolTip.Visibility = Visibility.Hidden;
                Info23.Visibility = Visibility.Hidden;
                Info24.Visibility = Visibility.Hidden;
                DataInfo.Visibility = Visibility.Hidden;
                None1Info.Visibility = Visibility.Hidden;
                MDCInfo.Visibility = Visibility.Hidden;
                T99Info.Visibility = Visibility.Hidden;
                CCTInfo.Visibility = Visibility.Hidden;
                ToneInfo.Visibility = Visibility.Hidden;
                GstarInfo.Visibility = Visibility.Hidden;
                Infogs.Visibility = Visibility.Hidden;
                Info10.Visibility = Visibility.Hidden;
                LongNameToolTip.Visibility = Visibility.Hidden;
            }
            else
            {
                // To Set the Define Overrides While Page Loading The Information Icons Will be shown;
                Info6.Visibility = Visibility.Visible;
                // Each element hidden in the branch above is made visible again here, in the same
                // order.
                Info7.Visibility = Visibility.Visible;
                Info8.Visibility = Visibility.Visible;
                Info9.Visibility = Visibility.Visible;
                Info11.Visibility = Visibility.Visible;
                Info12.Visibility = Visibility.Visible;
                Info13.Visibility = Visibility.Visible;
                Info14.Visibility = Visibility.Visible;
                Info15.Visibility = Visibility.Visible;
                Info161.Visibility = Visibility.Visible;
                Info16.Visibility = Visibility.Visible;
                VoiceModeGrd.Visibility = Visibility.Visible;
                Info18.Visibility = Visibility.Visible;
                Info19.Visibility = Visibility.Visible;
                Info20.Visibility = Visibility.Visible;
                Info21.Visibility = Visibility.Visible;
                NpspacToolTip.Visibility = Visibility.Visible;
                Info23.Visibility = Visibility.Visible;
                Info24.Visibility = Visibility.Visible;
                DataInfo.Visibility = Visibility.Visible;
                None1Info.Visibility = Visibility.Visible;
                MDCInfo.Visibility = Visibility.Visible;
                T99Info.Visibility = Visibility.Visible;
                CCTInfo.Visibility = Visibility.Visible;
                ToneInfo.Visibility = Visibility.Visible;
                GstarInfo.Visibility = Visibility.Visible;
                Infogs.Visibility = Visibility.Visible;
                Info10.Visibility = Visibility.Visible;
                LongNameToolTip.Visibility = Visibility.Visible;
                // Enables ChannelOption and the grid's Duplicate button now that a channel is
                // selected.
                ValidateVoteScan();
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ChannelListViewToolBar)}()");
        }

        private void ValidateVoteScan()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ValidateVoteScan)}()");
            // The result depends only on the list's selection and item count, not on any vote-scan
            // value. With a selection both buttons follow Items.Count > 0; without one they keep
            // their last state.
            if (CFSChannelListView.SelectedItem != null)
            {
                ChannelOption.IsEnabled = CFSChannelListView.Items.Count > 0;
                ConvChannelGridDetailed.BtnDuplicate.IsEnabled = CFSChannelListView.Items.Count > 0;
            }
            // Creating a channel is allowed in every state, including an empty list.
            CreateChannel.IsEnabled = true;
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(ValidateVoteScan)}()");
        }


        /// <summary>
        /// Handle the PreviewTextInput Event and restrict the Space Character
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects the whole input if it contains any character outside ASCII letters and
            // digits: "a7" passes, while " ", "-" or "é" are blocked.
            if (System.Text.RegularExpressions.Regex.Matches(e.Text, "[^a-zA-Z0-9]").Count > 0)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Handles the selection changed event for list view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CFSChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(CFSChannelListView_SelectionChanged)}(object sender, SelectionChangedEventArgs e)");
            // The toolbar refresh runs first, so the icons and buttons reflect the new selection
            // even when lview is null or nothing is selected.
            ChannelListViewToolBar();
            ListView lview = sender as ListView;
            if (lview != null)
            {
                if (lview.SelectedItem != null)
                {
                    // Brings the newly selected channel into view, since the selection can be set
                    // from code, as in Window1_Loaded, while the item is off screen.
                    lview.ScrollIntoView(lview.SelectedItem);
                    {
                        // Uses the view model's SelectedConvChannel, not the list item, so it
                        // relies on the view model already tracking the list's selection; that
                        // channel can then request the Rx frequency text to be selected.
                        var channel = ((ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).SelectedConvSet.SelectedConvChannel;
                        channel.SelectAllTextEvent += SelectedConvChannel_SelectAllTextEvent;
                    }
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(CFSChannelListView_SelectionChanged)}(object sender, SelectionChangedEventArgs e)");
        }

        /// <summary>
        /// Select all text in the rx freq text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedConvChannel_SelectAllTextEvent(object sender, EventArgs e)
        {
            // Raised by the channel view model; selecting all text lets the next keystroke replace
            // the whole receive frequency.
            txtRxFreq.SelectAll();

        }

        /// <summary>
        /// Handles the Vote Scan Checked Event.
        /// </summary>
        /// <param name="sender">Check Box Vote Scan</param>
        /// <param name="e"></param>
        private void chkVoteScan_Checked(object sender, RoutedEventArgs e)
        {
            // Checking or unchecking vote scan refreshes the button states through
            // ValidateVoteScan.
            ValidateVoteScan();
        }

        /// <summary>
        /// Placeholder handler for the voice mode selection; only logs a warning.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVoiceMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.Warn(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(cmbVoiceMode_SelectionChanged)}(object sender, SelectionChangedEventArgs e)", "Dummy method");
        }

        /// <summary>
        /// Handles the Vote Scan Unchecked Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkVoteScan_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking uses the same button refresh as checking.
            ValidateVoteScan();
        }

        void OnListViewDrop(object sender, DragEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(OnListViewDrop)}(object sender, DragEventArgs e)");
            // A drop that ends with no effect makes no change to the list or its order.
            if (e.Effects == DragDropEffects.None)
            {
                Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(OnListViewDrop)}(object sender, DragEventArgs e)", "returned due to DragDropEffects.None");
                return;
            }
            try
            {
                // GetData yields null when the drag carries no ConvChannelViewModel, and then the
                // drop makes no change.
                var droppedData = e.Data.GetData(typeof(ConvChannelViewModel)) as ConvChannelViewModel;
                if (sender == CFSChannelListView && droppedData != null)
                {
                    // While the drag manager still reports a drag in progress, the item is not
                    // removed; only the channel order is renumbered.
                    if (this._dragMgr.IsDragInProgress)
                    {
                        ((ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                        Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(OnListViewDrop)}(object sender, DragEventArgs e)", "returned due to this._dragMgr.IsDragInProgress");
                        return;
                    }

                    // remove the drag source from the list

                    //Remove the drag source from the parent control's DataContext (ObservableCollection).
                    var itemsSource = CFSChannelListView.ItemsSource as ObservableCollection<ConvChannelViewModel>;
                    if (itemsSource != null)
                    {
                        // Removal happens only when ItemsSource is an ObservableCollection of
                        // channels; any other source is left unchanged, and ResetOrder still runs.
                        itemsSource.Remove(droppedData);
                    }
                    // Set ListViewItem.Order as per Grid Index
                    ((ConvFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                }
            }
            catch (Exception ex)
            {
                // Logs the message, inner exception and stack trace, then rethrows with throw; so
                // the original stack trace is kept for the caller.
                Logger.Log(RPMLogType.Error, "ConvFrequencyDetailedPage", "Error in ConvFrequencyDetailedPageView::OnListViewDrop()\n" + ex.Message + "\n" +
                                                                "Inner Exception :\n" + ex.InnerException + "\n" +
                                                                "Stack Trace : \n" + ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(OnListViewDrop)}(object sender, DragEventArgs e)");
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(OnListViewDrop)}(object sender, DragEventArgs e)");
        }

        /// <summary>
        /// Handles the OnListViewDragEnter event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            // These Drag and Drop event handlers handle drag visual 
            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Handles the Detailed View Move Down Button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // The detail view's move buttons reuse the grid's move handlers, so both views reorder
            // channels in the same way.
            ConvChannelGridDetailed.BtnMoveDown_Click(sender, e);
        }

        /// <summary>
        /// Handles the Detailed View Move Up Button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Moving up also goes through the grid's handler, like moving down.
            ConvChannelGridDetailed.BtnMoveUp_Click(sender, e);
        }

        /// <summary>
        /// Event Handler to Focus the Set Tex box when the Error has been Produced.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox setTxtbox = (sender as TextBox);
            // Deferred at ApplicationIdle so the binding validation caused by losing focus has
            // finished and Validation.GetHasError sees the new text.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(
                () =>
                {
                    if (Validation.GetHasError(setTxtbox) == true)
                    {
                        // This runs after the event has finished routing, so the focus change
                        // itself is not cancelled; instead Focus and SelectAll move the user back
                        // to the invalid set name.
                        e.Handled = true;
                        setTxtbox.Focus();
                        setTxtbox.SelectAll();
                    }
                }
            ), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
        }

        private void cmbVoiceMode_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            Logger.Warn(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(cmbVoiceMode_SelectionChanged_1)}(object sender, SelectionChangedEventArgs e)", "Dummy method");

            // Falls back to sender when e.Source is not a ComboBox, for example when the event is
            // raised by an element inside the combo.
            var Comb = e.Source as ComboBox;
            if (Comb == null)
            {
                Comb = sender as ComboBox;
            }
            if (Comb != null)
            {
                ConvChannelViewModel Model = null;
                // Unlike SetComboThread, the view model comes from the combo's own DataContext, so
                // a combo whose DataContext is not the page view model, such as a grid cell, gets
                // no model and is left unchanged.
                var ViewModel = Comb.DataContext as ConvFrequencyDetailedPageViewModel;
                if (ViewModel != null && ViewModel.SelectedConvSet != null)
                {
                    Model = ViewModel.SelectedConvSet.SelectedConvChannel;
                }

                if (Model != null)
                {
                    // to make selected item selected
                    if (Comb.SelectedIndex > 0 || (Comb.SelectedIndex == 0 && Model.VoiceMode != null))
                    {
                        Comb.SelectedValue = Model.VoiceMode;
                    }
                }
            }
        }

        /// <summary>
        /// To avoid space key press while typing in txtVotingThershold
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVotingThershold_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Blocks the space key for the voting threshold box at the key level, before any text
            // input for it is produced.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Placeholder handler for text changes in txtRxFreq; only logs a warning.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRxFreq_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Logs a warning on every text change in txtRxFreq and does nothing else.
            Logger.Warn(Logger.ScreenType.Sets, nameof(ConvFrequencyDetailedPageView), $"{nameof(txtRxFreq_TextChanged)}(object sender, TextChangedEventArgs e)", "Dummy method");
        }
    }
}
