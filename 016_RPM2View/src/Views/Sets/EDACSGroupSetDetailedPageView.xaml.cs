/*
 * Code-behind for a WPF user control that edits one EDACS group set. The control shows the set's
 * groups both in a list view with a detail panel and in an embedded generic grid, and it keeps the
 * two in step through event handlers. The parameterless constructor configures the grid and wires
 * events. The Loaded handler then fetches the view model through Caliburn's locator, selects a
 * first group, attaches drag-and-drop reordering, and subscribes to the view model's deactivation.
 * Because viewModel is assigned only in Loaded, handlers that read it depend on Loaded having run
 * first. ispageloaded, set at the end of Loaded, keeps the emergency-home-group restore in
 * SetComboThread from running during initial loading. Closing unhooks the view model and detaches
 * the grid so the control releases its data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using RPM2_View.Helper;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for EDACSGroupSetDetailedPageView.xaml
    /// </summary>
    public partial class EDACSGroupSetDetailedPageView : UserControl
    {
        /// <summary>
        /// Defines the _dragMgr
        /// </summary>
        private ListViewDragDropManager<EDACSGroup> _dragMgr;

        /// <summary>
        /// Defines the viewModel
        /// </summary>
        private EDACSGroupSetDetailedPageViewModel viewModel;

        /// <summary>
        /// Defines the ispageloaded
        /// </summary>
        private bool ispageloaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="EDACSGroupSetDetailedPageView"/> class.
        /// </summary>
        public EDACSGroupSetDetailedPageView()
        {
            // Trace entry and exit calls bracket each larger handler, and the tags passed match
            // the method signature so that log lines can be paired.
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGroupSetDetailedPageView()");

            // The named XAML elements used below exist only after InitializeComponent has run, so
            // every grid setting must come after this call.
            InitializeComponent();
            // Hides grid features this page does not offer: browse, the "more" combo editor,
            // export, and the grid's first field (index 0).
            EDACSgroupGridView.BrowseButtonVisibility = Visibility.Collapsed;
            EDACSgroupGridView.MoreComboEditorVisibility = Visibility.Collapsed;
            EDACSgroupGridView.BtnExport.Visibility = Visibility.Collapsed;
            EDACSgroupGridView.FieldCollection[0].Visibility = Visibility.Collapsed;

            // Keeps the first four columns (indexes 0 to 3) frozen while the rest of the grid
            // scrolls horizontally.
            EDACSgroupGridView.FreezColumnIndex = new int[] { 0, 1, 2, 3 };

            this.Loaded += new RoutedEventHandler(Window1_Loaded);
            // The grid raises this event whenever it needs its global-set state refreshed; the
            // handler reads that state from the view model.
            EDACSgroupGridView.GlobalsetCheckGridHandler += new RoutedEventHandler(EDACSgroupGridView_GlobalsetCheckGridHandler);
            EDACSgroupDetailsViewScroll.ScrollToTop();
            // Adding or removing grid records can empty or refill the list, so the detail panel's
            // enabled state is recomputed on every change.
            this.EDACSgroupGridView.RPMGenericGrid.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(Records_CollectionChanged);
            this.EDACSgroupGridView.xamDataGrid1.CellUpdated += new EventHandler<Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs>(xamDataGrid1_CellUpdated);
            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGroupSetDetailedPageView()");

        }

        /// <summary>
        /// The xamDataGrid1_CellUpdated
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs"/></param>
        private void xamDataGrid1_CellUpdated(object sender, Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs e)
        {
            // Only edits to the GroupId column matter here. After such an edit, every group in the
            // grid whose EnableGroupIdInfo is false gets RefreshGroupIdInfo called, so other rows'
            // ID info can react to the changed value.
            if (e.Cell.Field.Name.ToString() == "GroupId")
            {
                // DataSource is walked as the grid's bound items, and each one is cast to
                // EDACSGroup; a null entry is skipped by the check below.
                foreach (EDACSGroup item in ((XamDataGrid)sender).DataSource)
                {
                    if (item != null && item.EnableGroupIdInfo == false)
                        item.RefreshGroupIdInfo();

                }
            }



        }

        /// <summary>
        /// The Records_CollectionChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/></param>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the detail panel and info icons in step with whether a list item is selected
            // after the record set changes.
            this.EDACSGSListViewViewToolBar();
        }

        /// <summary>
        /// Defines the <see cref="EDACSGroupSetDetailedPageView" />
        /// </summary>
        ~EDACSGroupSetDetailedPageView()
        {
            // Detaches the global-set handler that the parameterless constructor attached.
            EDACSgroupGridView.GlobalsetCheckGridHandler -= new RoutedEventHandler(EDACSgroupGridView_GlobalsetCheckGridHandler);
        }

        /// <summary>
        /// The EDACSgroupGridView_GlobalsetCheckGridHandler
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        void EDACSgroupGridView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // Passes the view model's answer to IsGlobalSetModified on to the grid. This needs
            // viewModel, which Loaded assigns.
            EDACSgroupGridView.IsGlobalset = viewModel.EDACSGroupSetData.IsGlobalSetModified();
        }
        /// <summary>
        /// The EDACSGSListView_SelectionChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="SelectionChangedEventArgs"/></param>
        private void EDACSGSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");

            // The toolbar is refreshed first, so the detail panel is enabled or disabled to match
            // the new selection before scrolling.
            this.EDACSGSListViewViewToolBar();
            ListView listView = sender as ListView;
            if (listView != null && listView.SelectedItem != null)
            {
                // Brings the newly selected group into view so that a selection made from code or
                // from the grid stays visible in the list.
                listView.ScrollIntoView(listView.SelectedItem);
            }

            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");
        }

        /// <summary>
        /// The Window1_Loaded
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");

            // Focus on EDACSGroupSetName
            EDACSGrpSetname.Focus();

            // Caliburn's locator returns the view model bound to this view; the result is null if
            // it is not an EDACSGroupSetDetailedPageViewModel.
            viewModel = ViewModelLocator.LocateForView(this) as EDACSGroupSetDetailedPageViewModel;


            // When the list already has items but nothing is selected, the first group is
            // selected. The set's _validationflag is raised during the assignment and lowered
            // right after it, the same bracket used around programmatic changes in SetComboThread.
            if (viewModel != null && this.EDACSGSListView.Items != null && this.EDACSGSListView.Items.Count > 0 && this.EDACSGSListView.SelectedItem == null)
            {
                viewModel.EDACSGroupSetData._validationflag = true;
                this.EDACSGSListView.SelectedItem = this.EDACSGSListView.Items[0];
                viewModel.EDACSGroupSetData._validationflag = false;
            }

            // Runs after the default selection above, so the detail panel opens enabled when a
            // first item was selected.
            this.EDACSGSListViewViewToolBar();

            // The drag manager handles dragging within the list; the DragEnter and Drop handlers
            // below complete a move and reset the order.
            _dragMgr = new ListViewDragDropManager<EDACSGroup>(this.EDACSGSListView);
            this.EDACSGSListView.DragEnter += new DragEventHandler(this.OnListViewDragEnter);
            this.EDACSGSListView.Drop += new DragEventHandler(this.OnListViewDrop);
            // RPMFocusManager.SetFocus runs after the first selection and drag setup, once the
            // list is ready.
            RPM2_Utilities.RPMFocusManager.SetFocus();
            if (viewModel != null)
                viewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

            if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null
                      && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
            {
                EDACSgroupGridView.FieldCollection[5].Visibility = Visibility.Collapsed;
            }

            if (viewModel != null && viewModel.EDACSGroupSetData != null
                && viewModel.EDACSGroupSetData.SelectedEDACSGroups != null &&
                viewModel.EDACSGroupSetData.SelectedEDACSGroups.Count > 0)
            {
                // Any multi-selection left over from an earlier visit is cleared, so the page
                // starts with only the single selected group.
                viewModel.EDACSGroupSetData.SelectedEDACSGroups.Clear();
            }

            // The grid's field at index 5 is hidden on a global-set page and shown on any other
            // page, so its visibility always reflects the current page type.
            if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null
                      && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
            {
                EDACSgroupGridView.FieldCollection[5].Visibility = Visibility.Collapsed;
            }
            else
            {
                EDACSgroupGridView.FieldCollection[5].Visibility = Visibility.Visible;
            }

            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");
            // Column resizing in the grid is switched off once loading is complete.
            this.EDACSgroupGridView.xamDataGrid1.FieldSettings.AllowResize = false;
            // Only from here on does SetComboThread apply its emergency-home-group restore;
            // selection changes raised during construction and loading skip it.
            this.ispageloaded = true;
        }

        /// <summary>
        /// The EDACSGrpSetname_KeyDown
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="KeyEventArgs"/></param>
        private void EDACSGrpSetname_KeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering applies only when a view model exists and the page is global; on other
            // pages every key reaches the set-name box.
            if (viewModel != null)
            {
                if (viewModel.IsPageGlobal)
                {
                    // On a US keyboard layout these keys type \ / * ? (including the numpad divide
                    // and multiply keys), and with Shift held alone they type : * ? " < > |.
                    // Marking the event handled stops the character from being entered. Because
                    // the check compares Modifiers for exact equality with Shift, a combination
                    // such as Shift+Ctrl is not filtered.
                    if (e.Key == Key.OemPipe ||
                        e.Key == Key.OemQuestion ||
                        e.Key == Key.Divide ||
                        e.Key == Key.Multiply ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemSemicolon) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuestion) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuotes) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                        (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe)
                        )
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The cmboType_SelectionChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="SelectionChangedEventArgs"/></param>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only selection changes raised by a ComboBox are handled; the event bubbles up from
            // every combo in the page and in the grid.
            ComboBox comboBox = e.Source as ComboBox;

            if (comboBox != null)
            {
                // The work is queued at ApplicationIdle so that it runs after the combo and its
                // bindings finish processing the current change. The event args are captured for
                // the deferred call.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    SetComboThread(comboBox, e);

                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// The SetComboThread
        /// </summary>
        /// <param name="comboBox">The comboBox<see cref="ComboBox"/></param>
        /// <param name="e">The e<see cref="SelectionChangedEventArgs"/></param>
        private void SetComboThread(ComboBox comboBox, SelectionChangedEventArgs e)
        {
            // The group a combo belongs to is found from its DataContext. A combo in the detail
            // panel is bound to the page view model and uses the set's SelectedEDACSGroup. A combo
            // inside a grid row has the row's DataRecord as its DataContext, and the record's
            // DataItem is the group.
            EDACSGroup Item = null;
            if (comboBox.DataContext != null && comboBox.DataContext is EDACSGroupSetDetailedPageViewModel)
            {
                if (viewModel != null && viewModel.EDACSGroupSetData != null &&
                    viewModel.EDACSGroupSetData.SelectedEDACSGroup != null)
                {
                    Item = viewModel.EDACSGroupSetData.SelectedEDACSGroup;
                }
            }
            else if (comboBox.DataContext != null)
            {
                Item = ((EDACSGroup)((DataRecord)comboBox.DataContext).DataItem);
            }
            if (viewModel != null && viewModel.EDACSGroupSetData != null)
            {
                // The set-level combos are re-synchronized under _validationflag. Each branch
                // pushes the view model's stored value back into the combo by SelectedValue.
                viewModel.EDACSGroupSetData._validationflag = true;
                if (comboBox.Name == "cmbEmerHomeGrp")
                {
                    // The value is re-applied when the index is above 0, or when it is 0 and the
                    // stored value is non-null. For example, SelectedIndex -1 means nothing is
                    // selected, and index 0 with null data leaves the first entry as it is rather
                    // than forcing null into it.
                    if (comboBox.SelectedIndex > 0 ||
                        (comboBox.SelectedIndex == 0 && viewModel.EDACSGroupSetData.SelectedEmergencyHomeGroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EDACSGroupSetData.SelectedEmergencyHomeGroupData;
                    }

                }
                else if (comboBox.Name == "cmbPriority1Grp")
                {
                    if (comboBox.SelectedIndex > 0 ||
                        (comboBox.SelectedIndex == 0 && viewModel.EDACSGroupSetData.SelectedPriority1GroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EDACSGroupSetData.SelectedPriority1GroupData;
                    }
                }
                else if (comboBox.Name == "cmbPriority2Grp")
                {
                    if (comboBox.SelectedIndex > 0 ||
                        (comboBox.SelectedIndex == 0 && viewModel.EDACSGroupSetData.SelectedPriority2GroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EDACSGroupSetData.SelectedPriority2GroupData;
                    }
                }
                else if (comboBox.Name == "cmbDynGrp")
                {
                    if (comboBox.SelectedIndex > 0 ||
                        (comboBox.SelectedIndex == 0 && viewModel.EDACSGroupSetData.SelectedPriorityTalkGroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EDACSGroupSetData.SelectedPriorityTalkGroupData;
                    }
                }
                viewModel.EDACSGroupSetData._validationflag = false;
            }
            if (Item != null)
            {
                // For a group-level combo, FireRaisePropertyChange is switched off and
                // _validationflag switched on during the reassignment. Both are restored after the
                // branches, in the reverse order.
                Item.FireRaisePropertyChange = false;
                Item._validationflag = true;
                // Each detail-panel combo has a matching grid combo. The VGE key and voice mode
                // pairs have separate branches, while VA and intelligent lighting share one branch
                // for each pair. Each branch uses the same index rule as the set-level combos.
                if (comboBox.Name == "cmbVGEKey")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedVGEKey != null))
                    {
                        comboBox.SelectedValue = Item.SelectedVGEKey;
                    }
                }
                else if (comboBox.Name == "combVGEKeyStyle")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedVGEKey != null))
                    {
                        comboBox.SelectedValue = Item.SelectedVGEKey;
                    }
                }
                else if (comboBox.Name == "cmbVoiceMode")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedVoiceMode != null))
                    {
                        comboBox.SelectedValue = Item.SelectedVoiceMode;
                    }
                }
                else if (comboBox.Name == "combVoiceModeStyle")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedVoiceMode != null))
                    {
                        comboBox.SelectedValue = Item.SelectedVoiceMode;
                    }
                }
                else if (comboBox.Name == "cmbVA" || comboBox.Name == "cmbvagrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedVA != null))
                    {
                        comboBox.SelectedValue = Item.SelectedVA;
                    }
                }
                else if (comboBox.Name == "cmbInteLight" || comboBox.Name == "combintlightgrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && Item.SelectedIntelligentLighting != null))
                    {
                        comboBox.SelectedValue = Item.SelectedIntelligentLighting;
                    }
                }
                Item._validationflag = false;
                Item.FireRaisePropertyChange = true;

            }
            // The emergency-home-group restore below applies only after Loaded has finished, and
            // only when an earlier selection was replaced, meaning RemovedItems is not empty.
            if (ispageloaded)
            {
                if (e.RemovedItems.Count > 0 && comboBox.Name == "cmbEmerHomeGrp")
                {
                    // The set's IsEmerHomeGroupSelectionCanceled flag decides the outcome. While
                    // it is false, the new selection is kept.
                    if (!viewModel.EDACSGroupSetData.IsEmerHomeGroupSelectionCanceled)
                    {
                        viewModel.EDACSGroupSetData.IsEmerHomeGroupSelectionCanceled = false;
                        return;
                    }
                    // For a canceled change, the combo goes back to the set's
                    // SelectedEmergencyHomeGroup. If that group is null, the combo goes back to
                    // index 0; if it is not found in the items, IndexOf returns -1, which clears
                    // the selection. The flag is then reset so the next change starts unflagged.
                    object emergencyItem = viewModel.EDACSGroupSetData.SelectedEmergencyHomeGroup;
                    int newIndex = 0;
                    if (emergencyItem != null)
                    {
                        newIndex = comboBox.Items.IndexOf(emergencyItem);
                    }
                    comboBox.SelectedIndex = newIndex;
                    viewModel.EDACSGroupSetData.IsEmerHomeGroupSelectionCanceled = false;
                }

            }

        }

        /// <summary>
        /// The OnListViewDragEnter
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="DragEventArgs"/></param>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the list is shown as a move, regardless of its source.
            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// The OnListViewDrop
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="DragEventArgs"/></param>
        private void OnListViewDrop(object sender, DragEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
            // A drop that ended with no effect changes nothing and leaves the list as it is.
            if (e.Effects == DragDropEffects.None)
            {
                Logger.Debug(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)", "returned due to : e.Effects == DragDropEffects.None");

                Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                return;
            }
            try
            {
                // The dragged group is read from the drag data as an EDACSGroup. The rest of the
                // work is done only when the drop lands on this list and the data holds a group.
                EDACSGroup EDACSGSToMove = e.Data.GetData(typeof(EDACSGroup)) as EDACSGroup;
                if (sender == this.EDACSGSListView && EDACSGSToMove != null)
                {
                    // While the drag manager still reports a drag in progress, only the view
                    // model's order is reset before returning.
                    if (this._dragMgr.IsDragInProgress)
                    {
                        viewModel.ResetOrder();
                        Logger.Debug(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)", "returned due to : this._dragMgr.IsDragInProgress");

                        Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                        return; //stackOverflow protection
                    }
                    // Otherwise, the dropped group is removed from the list's bound
                    // ObservableCollection, when the ItemsSource is one, and the view model then
                    // resets the order.
                    ObservableCollection<EDACSGroup> EDACSGSs = this.EDACSGSListView.ItemsSource as ObservableCollection<EDACSGroup>;

                    if (EDACSGSs != null)
                    {
                        EDACSGSs.Remove(EDACSGSToMove);
                    }

                    viewModel.ResetOrder();
                }
            }
            catch (Exception ex)
            {
                // The log entry combines the message, the inner exception and the stack trace. The
                // exception is rethrown afterwards, so the caller still sees the failure.
                string logMessage = "Error in EDACSGroupSetDetailedPageView::OnListViewDrop()" + "\n"
                         + ex.Message + "\n" + "Inner Exception :" + "\n" + ex.InnerException
                         + "\n" + "Stack Trace : " + "\n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "EDACSGroupSetDetailedPage", logMessage);

                Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EDACSGroupSetDetailedPageView"/> class.
        /// </summary>
        /// <param name="vm">The vm<see cref="EDACSGroupSet"/></param>
        public EDACSGroupSetDetailedPageView(EDACSGroupSet vm)
        {
            // This constructor binds the control directly to a group set and refreshes the
            // toolbar. It does not apply the grid setup or any of the event wiring done by the
            // parameterless constructor, Loaded included.
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGroupSetDetailedPageView(EDACSGroupSet vm)");

            InitializeComponent();
            this.DataContext = vm;

            this.EDACSGSListViewViewToolBar();
            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGroupSetDetailedPageView(EDACSGroupSet vm)");
        }

        /// <summary>
        /// The EDACSGSListViewViewToolBar
        /// </summary>
        private void EDACSGSListViewViewToolBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGSListViewViewToolBar()");

            // With an empty list or no selection, the detail dock and label are disabled and the
            // five info icons are hidden. Hidden keeps their layout space, so the panel does not
            // shift. Any selection reverses all seven settings.
            if (this.EDACSGSListView.Items.Count == 0 || this.EDACSGSListView.SelectedItem == null)
            {
                this.dckGrpOptionsDetails.IsEnabled = false;
                this.lblGroupDetails.IsEnabled = false;
                this.Info1.Visibility = System.Windows.Visibility.Hidden;
                this.rectMiscInfoIcon5.Visibility = System.Windows.Visibility.Hidden;
                this.rectMiscInfoIcon2.Visibility = System.Windows.Visibility.Hidden;
                this.rectMiscInfoIcon4.Visibility = System.Windows.Visibility.Hidden;
                this.rectMiscInfoIcon.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.dckGrpOptionsDetails.IsEnabled = true;
                this.lblGroupDetails.IsEnabled = true;
                this.Info1.Visibility = System.Windows.Visibility.Visible;
                this.rectMiscInfoIcon5.Visibility = System.Windows.Visibility.Visible;
                this.rectMiscInfoIcon2.Visibility = System.Windows.Visibility.Visible;
                this.rectMiscInfoIcon4.Visibility = System.Windows.Visibility.Visible;
                this.rectMiscInfoIcon.Visibility = System.Windows.Visibility.Visible;
            }
            Logger.TraceExitMethod(Logger.ScreenType.Dialog, "EDACSGroupSetDetailedPageView", "EDACSGSListViewViewToolBar()");
        }

        /// <summary>
        /// The DetailedMoveDown_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // The detail view's move buttons reuse the grid's handlers, so both views reorder
            // groups through the same code.
            EDACSgroupGridView.BtnMoveDown_Click(sender, e);
        }

        /// <summary>
        /// The DetailedMoveUp_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            EDACSgroupGridView.BtnMoveUp_Click(sender, e);
        }

        /// <summary>
        /// Handles the PreviewTextInput event of the txtGrpID control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.TextCompositionEventArgs"/> instance containing the event data.</param>
        private void txtGrpID_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // This counts the characters in the typed text that are not digits 0 to 9. For
            // example, "42" gives 0 and is accepted, while "4a" gives 1 and the whole input is
            // rejected.
            var textCount = System.Text.RegularExpressions.Regex.Matches(e.Text, "[^0-9]").Count;

            if (textCount == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The txtKeyNo_LostFocus
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void txtKeyNo_LostFocus(object sender, RoutedEventArgs e)
        {
            // An emptied key-number box is filled with "0" when it loses focus, so the box never
            // stays blank.
            if (string.IsNullOrEmpty(this.txtKeyNo.Text))
            {
                this.txtKeyNo.Text = "0";
            }
        }

        /// <summary>
        /// The EDACSGrpSetname_PreviewLostKeyboardFocus
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="KeyboardFocusChangedEventArgs"/></param>
        private void EDACSGrpSetname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The validation check runs at ApplicationIdle, after the focus change and the binding
            // update have completed.
            TextBox nameBox = sender as TextBox;

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                // If the name box still has a binding validation error, focus is moved back to it
                // and its text is selected, so the user stays on the invalid name until it is
                // corrected.
                if (Validation.GetHasError(nameBox))
                {
                    e.Handled = true;
                    nameBox.Focus();
                    nameBox.SelectAll();
                }
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// The Closing
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="closing">The closing<see cref="DeactivationEventArgs"/></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (this.viewModel != null)
                {
                    // The handler removes its own subscription, so a later deactivation attempt
                    // does not run this teardown again; ViewModelDeactivate is called after that.
                    this.viewModel.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(this.
                        Closing);
                    this.viewModel.ViewModelDeactivate();
                }

                // The grid is cut off from its data first. It is then unregistered by name and
                // removed from its container, but only when it is still a child, so that a second
                // run does not try to remove it twice.
                EDACSgroupGridView.DataSource = null;
                if (grdEDACSgrpOptGridView.Children.Contains(EDACSgroupGridView))
                {
                    this.grdEDACSgrpOptGridView.UnregisterName("EDACSgroupGridView");
                    grdEDACSgrpOptGridView.Children.Remove(EDACSgroupGridView);
                }
                // Clearing DataContext releases every binding in the control that points at the
                // view model.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Teardown failures are logged and not rethrown, so any problem here does not
                // interrupt the view model's deactivation.
                Logger.Error(Logger.ScreenType.Dialog, "Edacs Group Set Detailed View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
