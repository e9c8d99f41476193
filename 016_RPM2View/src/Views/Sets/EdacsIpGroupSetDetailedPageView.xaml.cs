/*
 * Code-behind for a WPF page that edits a set of groups through a list, a detail panel of combo
 * boxes and an embedded generic grid. The constructor trims the grid's toolbar and wires grid
 * events. The Loaded handler then resolves the page view model through ViewModelLocator, selects
 * the first list entry, creates the drag-drop manager and subscribes Closing to the view model's
 * AttemptingDeactivation. Combo selection changes are queued at ApplicationIdle priority, and
 * SetComboThread then writes the model's stored selection back into the combo between raising and
 * lowering _validationflag. Closing unsubscribes itself, deactivates the view model and detaches
 * the grid.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.CustomControl;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for EdacsIpGroupSetDetailedPageView.xaml
    /// </summary>
    public partial class EdacsIpGroupSetDetailedPageView : UserControl
    {
        /// <summary>
        /// Holds the view model.
        /// </summary>
        private EdacsIpGroupSetDetailedPageViewModel _viewModel;

        #region Fields
        /// <summary>
        /// Created in the Loaded handler over EdacsIpListView; OnListViewDrop reads its
        /// IsDragInProgress to tell a reorder inside the list from a drop of an item that did not
        /// start there.
        /// </summary>
        private RPM2_View.Helper.ListViewDragDropManager<EdacsIpGroup> _dragMgr;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="EdacsIpGroupSetDetailedPageView"/> class.
        /// </summary>
        public EdacsIpGroupSetDetailedPageView()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGroupSetDetailedPageView()");
            InitializeComponent();

            // Hides the grid's browse button, extra combo editor, export button and first field.
            // The first four column indexes are passed to FreezColumnIndex.
            EdacsIpgroupGridView.BrowseButtonVisibility = Visibility.Collapsed;
            EdacsIpgroupGridView.MoreComboEditorVisibility = Visibility.Collapsed;
            EdacsIpgroupGridView.BtnExport.Visibility = Visibility.Collapsed;
            EdacsIpgroupGridView.FieldCollection[0].Visibility = Visibility.Collapsed;
            EdacsIpgroupGridView.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            // Setup that needs the view model is done in the Loaded handler, not in this
            // constructor.
            this.Loaded += EdacsIpGroupSetDetailedPageView_Loaded;
            _edacsIpgroupDetailsViewScroll.ScrollToTop();

            // Each of these three handlers reacts to the embedded grid: the global-set check, rows
            // being added or removed, and edits to a cell.
            EdacsIpgroupGridView.GlobalsetCheckGridHandler += new RoutedEventHandler(EdacsIpgroupGridView_GlobalsetCheckGridHandler);
            EdacsIpgroupGridView.RPMGenericGrid.Records.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Records_CollectionChanged);
            EdacsIpgroupGridView.xamDataGrid1.CellUpdated += new EventHandler<Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs>(xamDataGrid1_CellUpdated);
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGroupSetDetailedPageView()");
        }

        /// <summary>
        /// Reacts only to edits in the GroupId field. It walks every item in the grid's DataSource
        /// and calls RefreshGroupIdInfo on each non-null group whose EnableGroupIdInfo is false.
        /// The other groups are left as they are. An item that is not an EdacsIpGroup makes the
        /// cast throw InvalidCastException.
        /// </summary>
        private void xamDataGrid1_CellUpdated(object sender, Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs e)
        {
            if (e.Cell.Field.Name.ToString() == "GroupId")
            {
                foreach (var item in ((Infragistics.Windows.DataPresenter.XamDataGrid)sender).DataSource)
                {
                    if (item != null && !((EdacsIpGroup)item).EnableGroupIdInfo)
                        ((EdacsIpGroup)item).RefreshGroupIdInfo();
                }
            }
        }
        /// <summary>
        /// Any change to the grid's record collection re-runs the toolbar check, so the options
        /// panel and info icons follow the list contents.
        /// </summary>
        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "Records_CollectionChanged()");
            EdacsIpListViewViewToolBar();
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "Records_CollectionChanged()");
        }

        /// <summary>
        /// Copies the set's IsGlobalSetModified result onto the grid's IsGlobalset. The view model
        /// is looked up through the locator on each call rather than read from the _viewModel
        /// field.
        /// </summary>
        void EdacsIpgroupGridView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            EdacsIpgroupGridView.IsGlobalset = ((EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this)).EdacsIpGroupSetData.IsGlobalSetModified();
        }

        /// <summary>
        /// Loaded Event
        /// </summary>
        public void EdacsIpGroupSetDetailedPageView_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGroupSetDetailedPageView_Loaded()");
            EdacsIpGrpSetname.Focus();
            // The cast fails with InvalidCastException if the locator returns a different type; a
            // null result leaves _viewModel null, and later steps check for that.
            _viewModel = (EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            // Picks the first entry only when the list has items and nothing is selected yet. For
            // example, with three groups and no selection, Items[0] becomes selected; an existing
            // selection is kept.
            if (_viewModel != null && EdacsIpListView.Items != null && EdacsIpListView.Items.Count > 0 && EdacsIpListView.SelectedItem == null)
            {
                // The set's _validationflag is raised around this programmatic selection and
                // lowered right after. SetComboThread uses the same bracket around its own writes.
                _viewModel.EdacsIpGroupSetData._validationflag = true;
                EdacsIpListView.SelectedItem = EdacsIpListView.Items[0];
                _viewModel.EdacsIpGroupSetData._validationflag = false;
            }
            // Runs after the default selection above, so the options panel is enabled as soon as
            // an entry has been picked.
            EdacsIpListViewViewToolBar();
            this._dragMgr = new RPM2_View.Helper.ListViewDragDropManager<EdacsIpGroup>(this.EdacsIpListView);
            EdacsIpListView.DragEnter += OnListViewDragEnter;
            EdacsIpListView.Drop += OnListViewDrop;
            RPMFocusManager.SetFocus();

            // Empties the view model's SelectedEdacsIpGroups when the page loads, so the page
            // starts with that collection empty.
            if (_viewModel != null && _viewModel.EdacsIpGroupSetData != null && _viewModel.EdacsIpGroupSetData.SelectedEdacsIpGroups != null && _viewModel.EdacsIpGroupSetData.SelectedEdacsIpGroups.Count > 0)
            {
                _viewModel.EdacsIpGroupSetData.SelectedEdacsIpGroups.Clear();
            }

            // Field index 5 is the validation column; it is hidden on a global set page and shown
            // otherwise. The index is positional, so a change to the grid's field order moves
            // which column this affects.
            if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
            {
                EdacsIpgroupGridView.FieldCollection[5].Visibility = Visibility.Collapsed;// Validation Column
            }
            else
            {
                EdacsIpgroupGridView.FieldCollection[5].Visibility = Visibility.Visible;// Validation Column
            }
            // cmbVoice is wired here in code; the other combo handlers below are public methods
            // with no subscription in this code.
            cmbVoice.SelectionChanged += cmbVoice_SelectionChanged;
             
            EdacsIpgroupGridView.xamDataGrid1.FieldSettings.AllowResize = false;

            if (_viewModel != null)
            {
                // Lets the view model's deactivation reach Closing, which removes this
                // subscription and releases the grid.
                _viewModel.AttemptingDeactivation += Closing;  //bind event to forcefull unsubscription
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGroupSetDetailedPageView_Loaded()");
        }

        /// <summary>
        /// Uses e.Source rather than sender to find the combo. SetComboThread is queued at
        /// ApplicationIdle priority so that it runs after the current selection change and pending
        /// binding work have been processed, not inside the event.
        /// </summary>
        public void cmbVoice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "cmboType_SelectionChanged()");
            ComboBox combobox = e.Source as ComboBox;

            //Change for combobox When SelectedIndex of ComboBox is zero. It means Title should be display.
            if (combobox != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => { SetComboThread(combobox); }), DispatcherPriority.ApplicationIdle);
            }
        }
        /// <summary>
        /// On a global page, swallows key presses for the characters | / * : ? " &lt; &gt;.
        /// Unshifted Oem5, Oem2, Divide and Multiply are blocked whatever the modifiers. The
        /// shifted cases need Shift alone: Shift+Ctrl+D8, for example, passes through. On a
        /// non-global page no key is blocked.
        /// </summary>
        private void EdacsIpGrpSetname_KeyDown(object sender, KeyEventArgs e)
        {

            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGrpSetname_KeyDown()");
            // Handle the Space event and invalid keys.
            if (((EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this)).IsPageGlobal)
            {
                if (e.Key == Key.Oem5 //  |
                  || e.Key == Key.Oem2 //    /
                  || e.Key == Key.Divide //  /
                  || e.Key == Key.Multiply //  *     
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) //:
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) //*
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2)// ?
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) // "
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) // <
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) // >
                  || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5)) // |
                {
                    e.Handled = true;
                }
            }

            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGrpSetname_KeyDown()");
        }

        /// <summary>
        /// Combobox selection changed event.
        /// </summary>
        public void cmbKeyBank_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "cmboType_SelectionChanged()");
            ComboBox combobox = e.Source as ComboBox;
            if (combobox != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => { SetComboThread(combobox); }), DispatcherPriority.ApplicationIdle);
            }
          
        }
        /// <summary>
        /// Combobox selection changed event.
        /// </summary>
        public void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null or non-ComboBox source is ignored; otherwise the write-back is queued, not
            // run inside the selection event.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "cmboType_SelectionChanged()");
            ComboBox combobox = e.Source as ComboBox;

            //Change for combobox When SelectedIndex of ComboBox is zero. It means Title should be display.
            if (combobox != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => { SetComboThread(combobox); }), DispatcherPriority.ApplicationIdle);
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "cmboType_SelectionChanged()");
        }

        /// <summary>
        /// Rewrites a combo's SelectedValue from the model after a selection change. The group is
        /// the view model's SelectedEdacsIpGroup when the combo's DataContext is the page view
        /// model, as in the detail panel, and otherwise the DataItem of the grid DataRecord the
        /// combo sits in. Set-level combos read set properties, and group-level combos read the
        /// group's properties. A combo is only rewritten when its SelectedIndex is above 0, or is 0
        /// while the model value is non-null. So index -1 is never touched, and index 0 with a null
        /// model value stays at 0, where the title is shown.
        /// </summary>
        private void SetComboThread(ComboBox comboBox)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "SetComboThread()");
            EdacsIpGroup selectedItem = null;
            EdacsIpGroupSetDetailedPageViewModel viewModel = (EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this);

            if (comboBox.DataContext != null && comboBox.DataContext is EdacsIpGroupSetDetailedPageViewModel)
            {
                if (viewModel != null && viewModel.EdacsIpGroupSetData != null && viewModel.EdacsIpGroupSetData.SelectedEdacsIpGroup != null)
                {
                    selectedItem = viewModel.EdacsIpGroupSetData.SelectedEdacsIpGroup;
                }
            }
            else if (comboBox.DataContext != null)
            {
                // Any DataContext other than the page view model is cast as a DataRecord; a
                // different type throws InvalidCastException.
                selectedItem = (EdacsIpGroup)((Infragistics.Windows.DataPresenter.DataRecord)comboBox.DataContext).DataItem;
            }
            if (viewModel != null && viewModel.EdacsIpGroupSetData != null)
            {
                // The set-level write-back runs between raising and lowering the set's
                // _validationflag, the same bracket Loaded uses for its default selection.
                viewModel.EdacsIpGroupSetData._validationflag = true;
                if (comboBox.Name == "cmbEmerHomeGrp")
                {
                    // Example: cmbEmerHomeGrp at index 3 is set back to
                    // SelectedEmergencyHomeGroupData. At index 0 with that property null, nothing
                    // is written and the title entry stays.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && viewModel.EdacsIpGroupSetData.SelectedEmergencyHomeGroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EdacsIpGroupSetData.SelectedEmergencyHomeGroupData;
                    }
                }
                else if (comboBox.Name == "cmbPriority1Grp")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && viewModel.EdacsIpGroupSetData.SelectedPriority1GroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EdacsIpGroupSetData.SelectedPriority1GroupData;
                    }
                }
                else if (comboBox.Name == "cmbPriority2Grp")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && viewModel.EdacsIpGroupSetData.SelectedPriority2GroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EdacsIpGroupSetData.SelectedPriority2GroupData;
                    }
                }
                else if (comboBox.Name == "cmbTalkGrp")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && viewModel.EdacsIpGroupSetData.SelectedPriorityTalkGroupData != null))
                    {
                        comboBox.SelectedValue = viewModel.EdacsIpGroupSetData.SelectedPriorityTalkGroupData;
                    }
                }
                viewModel.EdacsIpGroupSetData._validationflag = false;
            }
            // Runs in addition to the set-level block above, but only does something for the
            // group-level combo names below.
            if (selectedItem != null)
            {
                // While writing back, the group has FireRaisePropertyChange turned off and its
                // _validationflag raised; both are restored after the name checks.
                selectedItem.FireRaisePropertyChange = false;
                selectedItem._validationflag = true;
                // Each group property is matched by two combo names, so both combos named for it
                // write back the same property of the group.
                if (comboBox.Name == "cmbKeyBank" || comboBox.Name == "cmbkey")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && selectedItem.SelectedKeyBank != null))
                    {
                        comboBox.SelectedValue = selectedItem.SelectedKeyBank;
                    }
                }
                else if (comboBox.Name == "cmbVoice" || comboBox.Name == "cmbvmodegrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && selectedItem.SelectedVoiceMode != null))
                    {
                        comboBox.SelectedValue = selectedItem.SelectedVoiceMode;
                    }
                }
                else if (comboBox.Name == "cmbVA" || comboBox.Name == "cmbvagrid")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && selectedItem.SelectedVA != null))
                    {
                        comboBox.SelectedValue = selectedItem.SelectedVA;
                    }
                }
                else if (comboBox.Name == "cmbInteLight" || comboBox.Name == "comb1")
                {
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && selectedItem.SelectedIntelligentLighting != null))
                    {
                        comboBox.SelectedValue = selectedItem.SelectedIntelligentLighting;
                    }
                }
                selectedItem._validationflag = false;
                selectedItem.FireRaisePropertyChange = true;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "SetComboThread()");
        }
        /// <summary>
        /// OnView IP Group selection changed
        /// </summary>
        private void EdacsIpListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The toolbar state is updated before scrolling, and the scroll happens only when
            // there is a selection to bring into view.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpListView_SelectionChanged()");
            EdacsIpListViewViewToolBar();
            ListView listView = sender as ListView;
            if (listView != null && listView.SelectedItem != null)
            {
                listView.ScrollIntoView(listView.SelectedItem);
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpListView_SelectionChanged()");
        }

        /// <summary>
        /// On Preview Lost KeyboardFocus
        /// </summary>
        private void EdacsIpGrpSetname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The error check is queued at ApplicationIdle, so it reads the box's validation state
            // after focus has moved and bindings have updated. Setting e.Handled there comes after
            // the event has finished routing, so the focus still moves. The queued Focus and
            // SelectAll calls then put the caret back into a box that has a validation error.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGrpSetname_PreviewLostKeyboardFocus()");
            TextBox txtBox = sender as TextBox;
            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => 
            {
                if (Validation.GetHasError(txtBox))
                {
                    e.Handled = true;
                    txtBox.Focus();
                    txtBox.SelectAll();
                }
            }), DispatcherPriority.ApplicationIdle);
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpGrpSetname_PreviewLostKeyboardFocus()");
        }

        #region MainList's drag & drop

        /// <summary>
        /// View IP Group DrapEnter event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the list is shown as a move.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "OnListViewDragEnter()");
            e.Effects = DragDropEffects.Move;
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "OnListViewDragEnter()");
        }

        /// <summary>
        /// View IP Group Drop event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewDrop(object sender, DragEventArgs e)
        {
            // A drop whose effect is None is ignored. Otherwise the dropped data must be an
            // EdacsIpGroup dropped onto EdacsIpListView itself.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "OnListViewDrop()");
            if (e.Effects == DragDropEffects.None)
                return;
            try
            {
                EdacsIpGroup itemDropped = e.Data.GetData(typeof(EdacsIpGroup)) as EdacsIpGroup;
                if (sender == this.EdacsIpListView && itemDropped != null)
                {
                    // When the drag manager reports a drag in progress, the manager is taken to
                    // handle the reorder, and only the view model's ResetOrder is called.
                    if (this._dragMgr.IsDragInProgress)
                    {
                        ((EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                        return;
                    }
                    else
                    {
                        // When no in-list drag is in progress, the dropped group is removed from
                        // the list's ItemsSource if that is an ObservableCollection, and then the
                        // order is reset. Another source type leaves the list unchanged and only
                        // resets the order.
                        ObservableCollection<EdacsIpGroup> viewList = EdacsIpListView.ItemsSource as ObservableCollection<EdacsIpGroup>;
                        if (viewList != null)
                        {
                            viewList.Remove(itemDropped);
                        }
                        ((EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this)).ResetOrder();
                    }
                }
            }
            catch (Exception exception)
            {
                // The logged text combines the message, the inner exception and the stack trace.
                // After logging, the bare throw rethrows the exception with its stack intact.
                var error = "Error in EdacsIpGroupSetDetailedPageView::OnListViewDrop()\n"
                            + exception.Message
                            + "\nInner Exception :\n"
                            + exception.InnerException
                            + "\nStack Trace : \n" + exception.StackTrace;
                Logger.Log(RPMLogType.Error, "EdacsIpGroupSetDetailedPage", error);
                Logger.TraceExitMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "OnListViewDrop()");
                throw;

            }
            Logger.TraceExitMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "OnListViewDrop()");

        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EdacsIpGroupSetDetailedPageView"/> class.
        /// </summary>
        /// <param name="vm">
        /// The View model.
        /// </param>
        public EdacsIpGroupSetDetailedPageView(EdacsIpGroup vm)
        {
            // Only sets DataContext to the given group and updates the toolbar. The grid trimming,
            // event wiring and Loaded subscription of the parameterless constructor are not done
            // here.
            InitializeComponent();
            this.DataContext = vm;
            EdacsIpListViewViewToolBar();
        }

        /// <summary>
        /// Event handler for Move Up.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Arguments.
        /// </param>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "DetailedMoveUp_Click()");
            // Forwards to the grid's own move-up handler, so the detail button and the grid button
            // move rows the same way.
            EdacsIpgroupGridView.BtnMoveUp_Click(sender, e);
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "DetailedMoveUp_Click()");
        }

        /// <summary>
        /// Event handler for  Preview Key Down.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Arguments.
        /// </param>
        private void txtGrpID_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "txtGrpID_PreviewTextInput()");
            // Accepts text only when it has no character outside ASCII letters and digits. For
            // example, "A7" passes, while "-" or "é" is rejected. Empty text has zero matches and
            // is accepted.
            if (System.Text.RegularExpressions.Regex.Matches(e.Text, "[^a-zA-Z0-9]").Count == 0)
            {
                e.Handled = false;
            }

            else
            {
                e.Handled = true;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "txtGrpID_PreviewTextInput()");
        }

        /// <summary>
        /// Event handler for Move down.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The Arguments.
        /// </param>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "DetailedMoveDown_Click()");
            // Forwards to the grid's own move-down handler, as DetailedMoveUp_Click does for
            // moving up.
            EdacsIpgroupGridView.BtnMoveDown_Click(sender, e);
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "DetailedMoveDown_Click()");
        }

        /// <summary>
        /// This will manage the Edacs Ip View and Info toolbar.
        /// </summary>
        private void EdacsIpListViewViewToolBar()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpListViewViewToolBar()");
            // The options panel is disabled and the info icons hidden when the list is empty or
            // has no selection, and enabled and shown otherwise. Hidden keeps the icons' layout
            // space, unlike Collapsed.
            if (EdacsIpListView.Items.Count == 0 || EdacsIpListView.SelectedItem == null)
            {
                dckGrpOptionsDetails.IsEnabled = false;
                rectMiscInfoIcon.Visibility = Visibility.Hidden;
                rectMiscInfoIcon5.Visibility = Visibility.Hidden;
                Info1.Visibility = Visibility.Hidden;
            }
            else
            {
                dckGrpOptionsDetails.IsEnabled = true;
                rectMiscInfoIcon.Visibility = Visibility.Visible;
                rectMiscInfoIcon5.Visibility = Visibility.Visible;
                Info1.Visibility = Visibility.Visible;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.View, "EdacsIpGroupSetDetailedPageView", "EdacsIpListViewViewToolBar()");
        } 

        /// <summary>
        /// When closes
        /// calling the Deactivate event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Runs when the view model raises AttemptingDeactivation. It removes its own
            // subscription first, so it is not called again through this subscription. It then
            // calls ViewModelDeactivate, clears the grid's DataSource, unregisters the grid's
            // name, removes the grid from its panel and clears DataContext. Any exception is
            // logged and not rethrown.
            try
            {
                if (_viewModel == null)
                {
                    // Falls back to the locator when Loaded has not stored the view model in the
                    // field.
                    _viewModel = (EdacsIpGroupSetDetailedPageViewModel)ViewModelLocator.LocateForView(this);
                }
                if (_viewModel != null)
                {
                    _viewModel.AttemptingDeactivation -= Closing;
                    _viewModel.ViewModelDeactivate();
                }
                EdacsIpgroupGridView.DataSource = null;
                // The name is unregistered before the grid is removed, and this only happens while
                // the panel still holds the grid.
                if (_edacsIpgrpOptGridView.Children.Contains(EdacsIpgroupGridView))
                {
                    _edacsIpgrpOptGridView.UnregisterName("EdacsIpgroupGridView");
                    _edacsIpgrpOptGridView.Children.Remove(EdacsIpgroupGridView);
                }
                DataContext = null;
            }
            catch (Exception En1)
            {
                Logger.Error(Logger.ScreenType.View, "Edacs IP Group Set Detailed View", En1.Message.ToString(), En1.StackTrace.ToString());
            }
        }
    }
}
