/*
 * Code-behind for a WPF page that edits one trunk frequency set: a channel list with a detail
 * panel, a channel grid, and combo boxes for set-level values. The page's view model is found
 * through ViewModelLocator when the page loads and is kept in a field. Until then, the handlers
 * that test that field do nothing. Loading pushes the NPSPAC and range preferences to every
 * channel, subscribes to changes in application settings, selects the first channel and sets up
 * drag-and-drop reordering. When the view model tries to deactivate, Closing detaches the grid and
 * clears the data context. Several text boxes filter keystrokes or reformat their text when they
 * lose focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using RPM2_ViewModel;
using RPM2_View.Helper;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using RPM2_Utilities;
using System.Windows.Threading;
using System.Configuration;


namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for TrunkFrequencyDetailedPageView.xaml
    /// </summary>
    public partial class TrunkFrequencyDetailedPageView : UserControl
    {
        /// <summary>
        /// Created again on each Loaded for ChannelListView; OnListViewDrop asks it whether a
        /// reorder drag is still in progress.
        /// </summary>
        ListViewDragDropManager<TrunkChannelViewModel> _dragMgr;
        /// <summary>
        /// Null until a Loaded handler locates the view model, so the preference and combo helpers
        /// that test it are no-ops before the first load.
        /// </summary>
        TrunkFrequencyDetailedPageViewModel trunkFreqDetailedPageVM = null;
        /// <summary>
        /// Holds the list's selected index as it was at the most recent drag enter.
        /// </summary>
        int currentIndex;

        /// <summary>
        /// default constructor
        /// </summary>
        public TrunkFrequencyDetailedPageView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView()");

            // InitializeComponent must run first, because ChannelListViewToolBar and the grid
            // settings below use the named XAML elements.
            InitializeComponent();
            this.ChannelListViewToolBar();

            this.TrunkFrqSetChannelsGrid.BrowseButtonVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqSetChannelsGrid.MoreComboEditorVisibility = System.Windows.Visibility.Collapsed;
            this.TrunkFrqSetChannelsGrid.BtnExport.Visibility = Visibility.Collapsed;
            // Hides the grid's first field column along with the browse, more and export controls
            // above.
            this.TrunkFrqSetChannelsGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            SetNPSPACStatus(RPM2_View.Properties.Settings.Default.UseNPSPAC);

            TrunkSetDetailsViewScroll.ScrollToTop();
            // Both Loaded handlers are attached here, and WPF runs them in the order they were
            // added. Window1_Loaded therefore runs before TrunkFrequencyDetailedPageView_Loaded,
            // which locates the view model again and overwrites the field.
            this.Loaded += new RoutedEventHandler(Window1_Loaded);
            this.TrunkFrqSetChannelsGrid.GlobalsetCheckGridHandler += TrunkFrqSetChannelsGrid_GlobalsetCheckGridHandler;

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView()");
            this.Loaded += new RoutedEventHandler(TrunkFrequencyDetailedPageView_Loaded);
            // Unloaded removes the settings subscription that the second Loaded handler adds, so
            // each load and unload pair leaves no extra handler on the shared Settings.Default
            // object.
            this.Unloaded += new RoutedEventHandler(TrunkFrequencyDetailedPageView_Unloaded);

            // Recomputes the toolbar state whenever rows are added to or removed from the grid, so
            // the move buttons and detail panel follow the channel count.
            TrunkFrqSetChannelsGrid.RPMGenericGrid.Records.CollectionChanged += Records_CollectionChanged;
        }

        /// <summary>
        /// Shares the toolbar logic with selection changes, so adding or removing grid records
        /// updates the buttons even when the list selection does not change.
        /// </summary>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ChannelListViewToolBar();
        }

        /// <summary>
        /// applies the preference settings to the channels on loading the view
        /// and registers for the deactivation of the view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            // Casts the located view model directly, so any other view model type throws here; a
            // null result only skips the preference setup and the Closing subscription.
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");

            trunkFreqDetailedPageVM = (TrunkFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            if (trunkFreqDetailedPageVM != null)
            {
                // Copies the current UseNPSPAC and IsRangeNew settings onto every channel of the
                // selected set. Later changes arrive through Default_SettingChanging.
                foreach (TrunkChannelViewModel tcvmodel in trunkFreqDetailedPageVM.SelectedTrunkSet.TrunkChannels)
                {
                    tcvmodel.IsNpspacEnabledInPreference = RPM2_View.Properties.Settings.Default.UseNPSPAC;
                    tcvmodel.IsRangeNew = RPM2_View.Properties.Settings.Default.IsRangeNew;
                }
                // Closing removes this subscription when it runs, so the teardown happens once per
                // subscription.
                trunkFreqDetailedPageVM.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            }
            Setname.Focus();
        }


        private void TrunkFrequencyDetailedPageView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the += in TrunkFrequencyDetailedPageView_Loaded so the page stops
            // receiving setting changes while it is off screen.
            RPM2_View.Properties.Settings.Default.SettingChanging -= Default_SettingChanging;
        }

        ///To handle the global and not global ssets changes in channel grid
        void TrunkFrqSetChannelsGrid_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // Locates the view model again instead of using the field, and sets the grid's
            // IsGlobalset flag from whether the selected set's global data was modified.
            this.TrunkFrqSetChannelsGrid.IsGlobalset = ((TrunkFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).SelectedTrunkSet.IsGlobalSetModified();
        }

        ~TrunkFrequencyDetailedPageView()
        {
            // Detaches the grid's GlobalsetCheckGridHandler subscription that the default
            // constructor added.
            this.TrunkFrqSetChannelsGrid.GlobalsetCheckGridHandler -= TrunkFrqSetChannelsGrid_GlobalsetCheckGridHandler;
        }

        /// <summary>
        /// sets the value of the combos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses e.Source rather than sender, so a combo raising the event through this handler
            // is found even when the handler is attached higher up.
            ComboBox comboBox = e.Source as ComboBox;
            if (comboBox != null)
            {
                // Deferred to ApplicationIdle so SetComboThread runs after the current selection
                // change and its binding updates have finished, and it sees the view model's
                // settled values.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetComboThread(comboBox)), DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Writes the selected set's CcLimit, BandWidth or BaudRate back into the matching combo's
        /// SelectedValue. The set's _validationflag is raised and FireRaisePropertyChange is turned
        /// off during the write, then both are restored.
        /// </summary>
        private void SetComboThread(ComboBox comboBox)
        {
            if (trunkFreqDetailedPageVM != null && trunkFreqDetailedPageVM.SelectedTrunkSet != null)
            {
                trunkFreqDetailedPageVM.SelectedTrunkSet._validationflag = true;
                trunkFreqDetailedPageVM.SelectedTrunkSet.FireRaisePropertyChange = false;
                // Combos are matched by their XAML Name, so renaming one of them in XAML silently
                // turns off its write-back.
                if (comboBox.Name == "combCcLimit")
                {
                    // For example, index 2 always takes the view model's CcLimit, while index 0
                    // takes it only when CcLimit is not null. Index -1 (no selection) leaves the
                    // combo as it is.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && trunkFreqDetailedPageVM.SelectedTrunkSet.CcLimit != null))
                    {
                        comboBox.SelectedValue = trunkFreqDetailedPageVM.SelectedTrunkSet.CcLimit;
                    }
                }
                if (comboBox.Name == "combEDACSbw")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && trunkFreqDetailedPageVM.SelectedTrunkSet.BandWidth != null))
                    {
                        comboBox.SelectedValue = trunkFreqDetailedPageVM.SelectedTrunkSet.BandWidth;
                    }
                }
                if (comboBox.Name == "combSignalingBaudRate")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && trunkFreqDetailedPageVM.SelectedTrunkSet.BaudRate != null))
                    {
                        comboBox.SelectedValue = trunkFreqDetailedPageVM.SelectedTrunkSet.BaudRate;
                    }
                }
                trunkFreqDetailedPageVM.SelectedTrunkSet.FireRaisePropertyChange = true;
                trunkFreqDetailedPageVM.SelectedTrunkSet._validationflag = false;
            }
        }
        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            // The filter applies only when the page is global.
            if (trunkFreqDetailedPageVM.IsPageGlobal)
            {
                // On a US layout the blocked keys are \ / * : ? " < > |. Unshifted they block \ /
                // and the numpad divide and multiply keys; shifted they block :, *, ?, ", <, > and
                // |. The shifted checks need Shift alone, so Shift combined with Ctrl or Alt is
                // not blocked.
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

        private void txtName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "txtName_PreviewTextInput(object sender, TextCompositionEventArgs e)");

            // The pattern matches any character that is not an ASCII letter or digit. For example,
            // "a" or "7" gives no match and is accepted, while a space, "-" or an accented letter
            // gives a match and is rejected.
            MatchCollection matchesInstance = Regex.Matches(e.Text, "[^a-zA-Z0-9]");
            if (matchesInstance.Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "txtName_PreviewTextInput(object sender, TextCompositionEventArgs e)");
        }

        /// <summary>
        /// Event handler when the use npspac settings has changed and propagated the same to trunk set channel view models
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)");

            // SettingChanging is raised before the new value is stored, so the value comes from
            // e.NewValue instead of being read back from Settings.Default.
            if (e.SettingName == "UseNPSPAC")
            {
                SetNPSPACStatus((bool)e.NewValue);
            }
            // The two names are tested separately; any other setting passes through without
            // effect.
            if (e.SettingName == "IsRangeNew")
            {
                SetIsNewRangeStatus((bool)e.NewValue);
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)");
        }

        /// <summary>
        /// Set Status of npspac in channel models
        /// </summary>
        /// <param name="status">npspacStatus</param>
        private void SetNPSPACStatus(bool status)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SetNPSPACStatus(bool status)");

            // Does nothing before a Loaded handler has located the view model. Once it is located,
            // every channel of the selected set gets the same flag.
            if (trunkFreqDetailedPageVM != null)
            {
                foreach (TrunkChannelViewModel item in trunkFreqDetailedPageVM.SelectedTrunkSet.TrunkChannels)
                {
                    item.IsNpspacEnabledInPreference = status;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SetNPSPACStatus(bool status)");
        }

        /// <summary>
        /// Works like SetNPSPACStatus but sets IsRangeNew on every channel of the selected set.
        /// </summary>
        private void SetIsNewRangeStatus(bool isNewRange)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SetNPSPACStatus(bool status)");
            if (trunkFreqDetailedPageVM != null)
            {
                foreach (TrunkChannelViewModel item in trunkFreqDetailedPageVM.SelectedTrunkSet.TrunkChannels)
                {
                    item.IsRangeNew = isNewRange;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SetNPSPACStatus(bool status)");
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vm"> view model</param>
        public TrunkFrequencyDetailedPageView(TrunkSetViewModel vm)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView(TrunkSetViewModel vm)");

            InitializeComponent();
            // Unlike the default constructor, this one sets the data context directly. It attaches
            // none of the Loaded, Unloaded, grid or records handlers, and leaves the grid's
            // browse, export and first-column controls visible.
            this.DataContext = vm;
            ChannelListViewToolBar();

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView(TrunkSetViewModel vm)");
        }
        /// <summary>
        /// Set the focus based on channel selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");

            // Runs before the null check, so clearing the selection also disables the move buttons
            // and the detail panel.
            this.ChannelListViewToolBar();

            ListView lt = sender as ListView;
            if (lt != null && lt.SelectedItem != null)
            {
                lt.ScrollIntoView(lt.SelectedItem);
                if (trunkFreqDetailedPageVM != null)
                {
                    // Subscribes to the view model's currently selected channel, so that channel's
                    // SelectAllTextEvent selects all of the receive-frequency box.
                    trunkFreqDetailedPageVM.SelectedTrunkSet.SelectedTrunkChannel.SelectAllTextEvent += this.SelectedTrunkChannel_SelectAllTextEvent;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");
        }

        private void txtTransFreq_LostFocus(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "txtTransFreq_LostFocus(object sender, RoutedEventArgs e)");
            // The receive box still showing exactly "000.00000" is treated as unset, and the
            // transmit frequency is copied into it. Any other text, even another zero format, is
            // left alone.
            if (this.txtReceiveFreq.Text == "000.00000")
            {
                this.txtReceiveFreq.Text = this.txtTransFreq.Text;
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "txtTransFreq_LostFocus(object sender, RoutedEventArgs e)");
        }
        /// <summary>
        /// To Initalize the focus to the first record in the grid
        /// </summary>
        void TrunkFrequencyDetailedPageView_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView_Loaded(object sender, RoutedEventArgs e)");
            trunkFreqDetailedPageVM = (TrunkFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            // Selecting item 0 when nothing is selected raises SelectionChanged, which enables the
            // detail panel and move buttons through ChannelListViewToolBar.
            if (ChannelListView.Items != null && ChannelListView.Items.Count > 0 && ChannelListView.SelectedItem == null)
            {
                ChannelListView.SelectedItem = ChannelListView.Items[0];
            }


            RPM2_View.Properties.Settings.Default.SettingChanging += new SettingChangingEventHandler(Default_SettingChanging);

            if (trunkFreqDetailedPageVM != null && trunkFreqDetailedPageVM.SelectedTrunkSet != null && trunkFreqDetailedPageVM.SelectedTrunkSet.SelectedTrunkChannels != null && trunkFreqDetailedPageVM.SelectedTrunkSet.SelectedTrunkChannels.Count > 0)
            {
                // Empties the set's multi-selection each time the page loads, so no earlier
                // selection is carried over.
                trunkFreqDetailedPageVM.SelectedTrunkSet.SelectedTrunkChannels.Clear();
            }
            // A new drag manager is built on every load and replaces the previous one in the
            // field.
            _dragMgr = new ListViewDragDropManager<TrunkChannelViewModel>(ChannelListView);
            ChannelListView.DragEnter += OnListViewDragEnter;
            ChannelListView.Drop += OnListViewDrop;
            RPMFocusManager.SetFocus();
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");
        }

        void SelectedTrunkChannel_SelectAllTextEvent(object sender, EventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SelectedTrunkChannel_SelectAllTextEvent(object sender, EventArgs e)");
            txtReceiveFreq.SelectAll();
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SelectedTrunkChannel_SelectAllTextEvent(object sender, EventArgs e)");
        }

        /// <summary>
        /// Drop for the drag and drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewDrop(object sender, DragEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
            // A drop that DragEnter or the drag manager did not mark with an effect is ignored.
            if (e.Effects == DragDropEffects.None)
            {
                Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                return;
            }
            try
            {
                TrunkChannelViewModel data = e.Data.GetData(typeof(TrunkChannelViewModel)) as TrunkChannelViewModel;

                // Only a TrunkChannelViewModel dropped onto ChannelListView itself is processed;
                // other data or targets fall through to the final trace.
                if (sender == ChannelListView && data != null)
                {
                    // While the drag manager still reports a drag in progress, the list reorder is
                    // left to it and only the view model's order is recomputed.
                    if (_dragMgr.IsDragInProgress == true)
                    {
                        ((TrunkFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                        Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                        return;
                    }
                    // Otherwise the dropped channel is removed from the list's source when that
                    // source is an ObservableCollection of channels, and the order is then
                    // recomputed.
                    ObservableCollection<TrunkChannelViewModel> _table = ChannelListView.ItemsSource as ObservableCollection<TrunkChannelViewModel>;

                    if (_table != null)
                    {
                        _table.Remove(data);
                    }

                    ((TrunkFrequencyDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                }
            }
            catch (Exception ex)
            {
                // Builds a single log text from the message, the inner exception and the stack
                // trace. The bare throw below rethrows the exception with its original stack.
                string exMessage = "Error in TrunkFrequencyDetailedPageView::OnListViewDrop()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                RPM2_Utilities.Logger.Log(RPMLogType.Fatal, "TrunkFrequencyDetailedPage", exMessage);
                Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
        }

        private void ChannelListViewToolBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelListViewToolBar()");

            // Three states. With no items or no selection, the detail panel is disabled and
            // Info3/Info4 are hidden. With exactly one item, the panel is enabled but moving is
            // not. With two or more items, both move buttons are enabled regardless of which row
            // is selected.
            if (ChannelListView.Items.Count == 0 || ChannelListView.SelectedItem == null)
            {
                btnUpChannel.IsEnabled = false;
                btnDownChannel.IsEnabled = false;

                DataPanel.IsEnabled = false;
                this.Info3.Visibility = Visibility.Hidden;
                this.Info4.Visibility = Visibility.Hidden;
            }
            else
            {
                this.Info3.Visibility = Visibility.Visible;
                this.Info4.Visibility = Visibility.Visible;
                DataPanel.IsEnabled = true;

                if (ChannelListView.Items.Count == 1)
                {
                    btnUpChannel.IsEnabled = false;
                    btnDownChannel.IsEnabled = false;
                }
                else
                {
                    btnUpChannel.IsEnabled = true;
                    btnDownChannel.IsEnabled = true;
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelListViewToolBar()");
        }

        /// <summary>
        /// Drag Enter for drag and drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDragEnter(object sender, DragEventArgs e)");
            // Declares every drag entering the list as a move, which lets OnListViewDrop get past
            // its None check.
            e.Effects = DragDropEffects.Move;
            currentIndex = ChannelListView.SelectedIndex;
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "OnListViewDragEnter(object sender, DragEventArgs e)");
        }


        private void SNO_LostFocus(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SNO_LostFocus(object sender, RoutedEventArgs e)");
            int val;
            // Pads a parsed integer to at least three digits. For example, "7" becomes "007", "+7"
            // becomes "007", "-5" becomes "-005" and "1234" stays "1234". Text that does not parse
            // is left unchanged.
            if (Int32.TryParse(SNO.Text, out val))
            {
                this.SNO.Text = val.ToString("000");
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "SNO_LostFocus(object sender, RoutedEventArgs e)");
        }

        private void ChannelGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelGrid_LostFocus(object sender, RoutedEventArgs e)");
            // Applies the same receive-frequency default as txtTransFreq_LostFocus when focus
            // leaves the channel grid.
            if (this.txtReceiveFreq.Text == "000.00000")
            {
                this.txtReceiveFreq.Text = this.txtTransFreq.Text;
            }
            Logger.TraceExitMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "ChannelGrid_LostFocus(object sender, RoutedEventArgs e)");
        }

        private void ChannelGrid_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.MainView, "TrunkFrequencyDetailedPageView", "TrunkFrequencyDetailedPageView()");
        }

        private void CheckIsNumeric(TextCompositionEventArgs e)
        {
            int val = 0;
            // Checks only the incoming text. A typed digit parses and is accepted, a single "." is
            // accepted, and "-" or a letter is rejected.
            if (!Int32.TryParse(e.Text, out val) && e.Text != ".")
            {
                e.Handled = true;
            }
        }

        private void txtTxFreq_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            CheckIsNumeric(e);
        }

        /// <summary>
        /// calls the grid's associated logic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the click to the grid's own move handler with the same sender and
            // arguments, so the detail page and the grid share one reorder path.
            this.TrunkFrqSetChannelsGrid.BtnMoveDown_Click(sender, e);
        }

        /// <summary>
        /// calls the grid's associated logic 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Uses the grid's move-up logic in the same way as DetailedMoveDown_Click.
            this.TrunkFrqSetChannelsGrid.BtnMoveUp_Click(sender, e);
        }

        private void txtName_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Deferred to ApplicationIdle, so the check runs after the focus change has finished
            // and the binding has validated the new text. If the box has a validation error, focus
            // is pulled back to it and all of its text is selected.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                if (Validation.GetHasError(tb))
                {
                    e.Handled = true;
                    tb.Focus();
                    tb.SelectAll();
                }
            }), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param> 
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (trunkFreqDetailedPageVM != null)
                {
                    // The subscription is removed before deactivating the view model, so this
                    // teardown runs once even if deactivation is attempted again.
                    trunkFreqDetailedPageVM.AttemptingDeactivation -= Closing;
                    trunkFreqDetailedPageVM.ViewModelDeactivate();
                }
                // Detaching the data source before removing the grid cuts the grid off from the
                // channel collections.
                TrunkFrqSetChannelsGrid.DataSource = null;

                if (grd8.Children.Contains(TrunkFrqSetChannelsGrid))
                {
                    // The XAML name is unregistered from grd8's name scope and the grid is then
                    // removed from grd8's children. This happens only while grd8 still holds the
                    // grid, so a second call skips it.
                    grd8.UnregisterName("TrunkFrqSetChannelsGrid");
                    grd8.Children.Remove(TrunkFrqSetChannelsGrid);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Any failure during teardown is logged with its stack trace and not rethrown, so
                // deactivation of the view model continues.
                Logger.Error(Logger.ScreenType.MainView, "Trunk Frequency Detailed View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }




    }
}
