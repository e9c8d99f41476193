/*
 * Code-behind for an options screen with three Infragistics XamDataGrids holding canned, form and
 * reply messages. It keeps each grid's selection, move buttons and scroll position in step with a
 * Caliburn.Micro view model, which is located on demand through ViewModelLocator and cached in vm.
 * For every grid, a selection change copies the selected messages into the view model's matching
 * list and then queues a refresh of that grid's Move Up/Move Down buttons at idle priority.
 * Delete, Create, Insert and the context menu call into the view model and then reselect rows. Row
 * removals recorded by the collection-changed handlers become a reselection and scroll when the
 * grid next reports a records-in-view change, while Loaded and Closing pair up the subscription to
 * the view model's deactivation.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DataPresenterCommands = Infragistics.Windows.DataPresenter.DataPresenterCommands;

namespace RPM2_View.Views.Options
{
    /// <summary>
    ///     View to add and reorder Radio Messages
    /// </summary>
    public partial class RadioTextLinkMessagesView : UserControl
    {
        #region Constructor

        // Declare class member variables
        private RadioTextLinkMessagesViewModel vm;
        /// <summary>
        /// Row index to reselect after a canned-message removal; -1 means nothing is pending.
        /// CannedRecords_CollectionChanged writes it, and
        /// CannedMessagesDataGrid_RecordsInViewChanged reads it and then resets it to -1, so a
        /// stored index serves one records-in-view change only.
        /// </summary>
        private int lastSelectionIndex = -1;
        /// <summary>
        /// Holds whichever value was written last: the DataItemIndex of the canned row last
        /// right-clicked, which CannedMessagesDataGridInset_Click inserts at, or the active row's
        /// VisibleIndex, which each of the three status methods writes here as its working
        /// position.
        /// </summary>
        private int InsertIndexCanned;

        /// <summary>
        /// Form-grid counterpart of lastSelectionIndex, with the same -1 meaning and the same
        /// write, read and reset cycle between FormRecords_CollectionChanged and
        /// FormMessagesDataGrid_RecordsInViewChanged.
        /// </summary>
        private int lastSelectionFormIndex = -1;
        /// <summary>
        /// DataItemIndex of the form row last right-clicked; FormMessagesDataGridInset_Click
        /// inserts at this index and selects the row found there.
        /// </summary>
        private int InsertIndexForm;

        /// <summary>
        /// Reply-grid counterpart of lastSelectionIndex, cycled between
        /// ReplyRecords_CollectionChanged and ReplyMessagesDataGrid_RecordsInViewChanged.
        /// </summary>
        private int lastSelectionReplyIndex = -1;
        /// <summary>
        /// DataItemIndex of the reply row last right-clicked; ReplyMessagesDataGridInset_Click
        /// inserts at this index.
        /// </summary>
        private int InsertIndexReply;

        /// <summary>
        /// Read in CannedMessageTextChanged: while false, a reached character limit can roll the
        /// text back, and every pass that gets past the rollback sets it to false.
        /// </summary>
        private bool IsCharacterCountCheck;

        // Class member variable for Radio Text Link Messages ViewModel locator
        private RadioTextLinkMessagesViewModel radioTextLinkMessagesVMLocator;

        // Varibale to track the row insert or delete operation in canned messages
        private bool IsDataRemoved;

        // Varibale to track the row insert or delete operation in form messages
        private bool IsFormDataRemoved;

        // Varibale to track the row insert or delete operation in reply messages
        private bool IsReplyDataRemoved;

        /// <summary>
        ///     Constructor for the Radio Text Link Messages view
        /// </summary>
        public RadioTextLinkMessagesView()
        {
            // Initialize screen components
            InitializeComponent();

            // Set Record collection data change event handler for the canned messages window
            CannedMessagesDataGrid.Records.CollectionChanged +=
                CannedRecords_CollectionChanged;

            // Set Record collection data change event handler for form messages window
            FormMessagesDataGrid.Records.CollectionChanged +=
                FormRecords_CollectionChanged;

            // Set Record collection data change event handler for reply messages window
            ReplyMessagesDataGrid.Records.CollectionChanged +=
                ReplyRecords_CollectionChanged;

            // Set key down event handlers for the message grids
            CannedMessagesDataGrid.PreviewKeyDown += CannedMessagesDataGrid_PreviewKeyDown;
            FormMessagesDataGrid.PreviewKeyDown += FormMessagesDataGrid_PreviewKeyDown;
            ReplyMessagesDataGrid.PreviewKeyDown += ReplyMessagesDataGrid_PreviewKeyDown;

            // A selection change in any grid feeds CopySelectedMessages and then a queued button
            // refresh for that grid only.
            CannedMessagesDataGrid.SelectedItemsChanged += CannedMessagesDataGrid_SelectedItemsChanged;
            FormMessagesDataGrid.SelectedItemsChanged += FormMessagesDataGrid_SelectedItemsChanged;
            ReplyMessagesDataGrid.SelectedItemsChanged += ReplyMessagesDataGrid_SelectedItemsChanged;

            // Set control event handlers
            BtnMoveUp.Click += BtnMoveUp_Click;
            BtnMoveDown.Click += BtnMoveDown_Click;
            BtnMoveUpForm.Click += BtnMoveUpForm_Click;
            BtnMoveDownForm.Click += BtnMoveDownForm_Click;
            BtnMoveUpReply.Click += BtnMoveUpReply_Click;
            BtnMoveDownReply.Click += BtnMoveDownReply_Click;

            // Everything that needs the view model's selection lists or its deactivation event
            // waits for Loaded.
            this.Loaded += RadioTextLinkMessagesView_Loaded;
        }

        /// <summary>
        /// The grid's selection cannot be bound, so the messages of its selected rows (whole rows or
        /// cells of them) are copied to the view model's list that Delete, Move Up and Move Down
        /// read. The copy is queued, so a removal looping over that list finishes before the list
        /// changes, and it runs before the button states queued at ApplicationIdle read the list.
        /// </summary>
        private void CopySelectedMessages(XamDataGrid grid, Func<RadioTextLinkMessagesViewModel, ObservableCollection<CannedMessage>> selectedMessages)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The view model is located lazily and cached in vm. The as cast leaves vm null
                // for a view model of another type, in which case this copy does nothing and is
                // tried again on the next selection change.
                if (vm == null)
                {
                    vm = ViewModelLocator.LocateForView(this) as RadioTextLinkMessagesViewModel;
                }
                if (vm != null)
                {
                    ObservableCollection<CannedMessage> selected = selectedMessages(vm);
                    // Clearing before refilling makes the list mirror the grid's current selection
                    // instead of accumulating; an empty selection leaves the list empty.
                    selected.Clear();
                    // Whole selected rows and the owning rows of selected cells are merged.
                    // Distinct keeps each row once, so row 2 selected together with three of its
                    // cells still adds one message.
                    foreach (DataRecord record in grid.SelectedItems.Records.OfType<DataRecord>()
                        .Concat(grid.SelectedItems.Cells.Select(c => c.Record)).Distinct())
                    {
                        // Cells with no record and records whose data item is not a CannedMessage
                        // are skipped; all three grids are read as holding CannedMessage items.
                        if (record != null && record.DataItem is CannedMessage message)
                        {
                            selected.Add(message);
                        }
                    }
                }
            }));
        }

        private void ReplyMessagesDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // The lambda picks which of the view model's three lists gets refilled, here
            // SelectedReplyMessages.
            CopySelectedMessages(ReplyMessagesDataGrid, model => model.SelectedReplyMessages);
            // The handler runs on the UI thread, so Dispatcher.CurrentDispatcher is this view's
            // dispatcher.
            Dispatcher.CurrentDispatcher.BeginInvoke(
               new Action(() => ReplyMessagesMoveUpMoveDownStatusChange()),
                DispatcherPriority.ApplicationIdle, null);
        }

        /// <summary>
        /// Checks run in order and the first match wins. No active row or a single row disables
        /// both buttons. An empty copied selection also disables both, but that test is skipped
        /// while vm is null. The top row allows only Down, the bottom row only Up, and any other
        /// row both. Example: with 4 rows and the active row at visible index 3, which equals Count
        /// - 1, only Move Up is enabled.
        /// </summary>
        private void ReplyMessagesMoveUpMoveDownStatusChange()
        {
            if (ReplyMessagesDataGrid.ActiveRecord != null)
            {
                InsertIndexCanned = ReplyMessagesDataGrid.ActiveRecord.VisibleIndex;
                // Records.Count is the number of rows in the grid; with one row there is nowhere
                // to move.
                if (ReplyMessagesDataGrid.Records.Count == 1)
                {
                    this.BtnMoveUpReply.IsEnabled = false;
                    this.BtnMoveDownReply.IsEnabled = false;
                }
                else if (vm != null && vm.SelectedReplyMessages.Count == 0)
                {
                    this.BtnMoveUpReply.IsEnabled = false;
                    this.BtnMoveDownReply.IsEnabled = false;
                }
                else if (InsertIndexCanned == 0)
                {
                    this.BtnMoveUpReply.IsEnabled = false;
                    this.BtnMoveDownReply.IsEnabled = true;
                }
                else if (InsertIndexCanned == ReplyMessagesDataGrid.Records.Count - 1)
                {
                    this.BtnMoveUpReply.IsEnabled = true;
                    this.BtnMoveDownReply.IsEnabled = false;
                }
                else
                {
                    this.BtnMoveUpReply.IsEnabled = true;
                    this.BtnMoveDownReply.IsEnabled = true;
                }
            }
            else
            {
                BtnMoveUpReply.IsEnabled = false;
                BtnMoveDownReply.IsEnabled = false;
            }
        }



        private void FormMessagesDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Refills SelectedFormMessages, the list the form grid's Delete and move actions read.
            CopySelectedMessages(FormMessagesDataGrid, model => model.SelectedFormMessages);
            Dispatcher.CurrentDispatcher.BeginInvoke(
               new Action(() => FormMessagesMoveUpMoveDownStatusChange()),
                DispatcherPriority.ApplicationIdle, null);
        }

        /// <summary>
        /// Applies the decision order of ReplyMessagesMoveUpMoveDownStatusChange to the form grid
        /// and its buttons, testing SelectedFormMessages for an empty selection. Example: 3 rows
        /// with the active row at 0 enable only Move Down.
        /// </summary>
        private void FormMessagesMoveUpMoveDownStatusChange()
        {
            if (FormMessagesDataGrid.ActiveRecord != null)
            {
                InsertIndexCanned = FormMessagesDataGrid.ActiveRecord.VisibleIndex;
                if (FormMessagesDataGrid.Records.Count == 1)
                {
                    this.BtnMoveUpForm.IsEnabled = false;
                    this.BtnMoveDownForm.IsEnabled = false;
                }
                else if (vm != null && vm.SelectedFormMessages.Count == 0)
                {
                    this.BtnMoveUpForm.IsEnabled = false;
                    this.BtnMoveDownForm.IsEnabled = false;
                }
                else if (InsertIndexCanned == 0)
                {
                    this.BtnMoveUpForm.IsEnabled = false;
                    this.BtnMoveDownForm.IsEnabled = true;
                }
                else if (InsertIndexCanned == FormMessagesDataGrid.Records.Count - 1)
                {
                    this.BtnMoveUpForm.IsEnabled = true;
                    this.BtnMoveDownForm.IsEnabled = false;
                }
                else
                {
                    this.BtnMoveUpForm.IsEnabled = true;
                    this.BtnMoveDownForm.IsEnabled = true;
                }
            }
            else
            {
                this.BtnMoveUpForm.IsEnabled = false;
                this.BtnMoveDownForm.IsEnabled = false;
            }
        }


        /// <summary>
        ///     Event is fired when user click on Move down button in reply messages section
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void BtnMoveDownReply_Click(object sender, RoutedEventArgs e)
        {
            // Only the reply buttons' enabled state is set here, treating the active row as one
            // step lower. Example: with 5 rows and the active row at visible index 3, count
            // becomes 4, which equals Count - 1, so Move Down is disabled and Move Up enabled.
            var count = ReplyMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count + 1;
            // The single-row test comes first, so with one row both buttons stay disabled whatever
            // count is.
            if (ReplyMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUpReply.IsEnabled = false;
                this.BtnMoveDownReply.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUpReply.IsEnabled = false;
                this.BtnMoveDownReply.IsEnabled = true;
            }
            else if (count == ReplyMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUpReply.IsEnabled = true;
                this.BtnMoveDownReply.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUpReply.IsEnabled = true;
                this.BtnMoveDownReply.IsEnabled = true;
            }
        }

        /// <summary>
        ///     Event is fired when user click on Move Up button in reply messages section
        /// </summary>
        /// <param name="sender">Event sender object as a parameter</param>
        /// <param name="e">RoutedEventArgs as a parameter</param>
        private void BtnMoveUpReply_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the Move Down handler with count one step higher. From visible index 1,
            // count becomes 0, so Move Up turns off and Move Down on.
            var count = ReplyMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count - 1;
            if (ReplyMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUpReply.IsEnabled = false;
                this.BtnMoveDownReply.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUpReply.IsEnabled = false;
                this.BtnMoveDownReply.IsEnabled = true;
            }
            else if (count == ReplyMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUpReply.IsEnabled = true;
                this.BtnMoveDownReply.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUpReply.IsEnabled = true;
                this.BtnMoveDownReply.IsEnabled = true;
            }
        }


        /// <summary>
        ///     Event is fired when user click on Move Down button in form messages section
        /// </summary>
        /// <param name="sender">Event sender object as a parameter</param>
        /// <param name="e">RoutedEventArgs as a parameter</param>
        private void BtnMoveDownForm_Click(object sender, RoutedEventArgs e)
        {
            // Form-grid version of the reply Move Down handler. Example: 3 rows with the active
            // row at index 1 give a count of 2, which equals Count - 1, leaving only Move Up
            // enabled.
            var count = FormMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count + 1;
            if (FormMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUpForm.IsEnabled = false;
                this.BtnMoveDownForm.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUpForm.IsEnabled = false;
                this.BtnMoveDownForm.IsEnabled = true;
            }
            else if (count == FormMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUpForm.IsEnabled = true;
                this.BtnMoveDownForm.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUpForm.IsEnabled = true;
                this.BtnMoveDownForm.IsEnabled = true;
            }
        }

        /// <summary>
        ///     Event is fired when user click on Move Up button in form messages section
        /// </summary>
        /// <param name="sender">Event sender object as a parameter</param>
        /// <param name="e">RoutedEventArgs as a parameter</param>
        private void BtnMoveUpForm_Click(object sender, RoutedEventArgs e)
        {
            // Form Move Up: count is the active index minus one. From index 2 of 6 rows, count is
            // 1, which is neither top nor bottom, so both buttons stay enabled.
            var count = FormMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count - 1;
            if (FormMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUpForm.IsEnabled = false;
                this.BtnMoveDownForm.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUpForm.IsEnabled = false;
                this.BtnMoveDownForm.IsEnabled = true;
            }
            else if (count == FormMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUpForm.IsEnabled = true;
                this.BtnMoveDownForm.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUpForm.IsEnabled = true;
                this.BtnMoveDownForm.IsEnabled = true;
            }
        }

        /// <summary>
        /// Canned Move Down handler: sets BtnMoveUp and BtnMoveDown from the active row's visible
        /// index plus one, using the same checks as the reply and form handlers. From the
        /// second-last row, count reaches the last index and Move Down is disabled.
        /// </summary>
        private void BtnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            var count = CannedMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count + 1;
            if (CannedMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUp.IsEnabled = false;
                this.BtnMoveDown.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUp.IsEnabled = false;
                this.BtnMoveDown.IsEnabled = true;
            }
            else if (count == CannedMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUp.IsEnabled = true;
                this.BtnMoveDown.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUp.IsEnabled = true;
                this.BtnMoveDown.IsEnabled = true;
            }
        }

        /// <summary>
        /// Canned Move Up handler: count is the active index minus one. From index 1, count is 0,
        /// so Move Up is disabled and Move Down enabled.
        /// </summary>
        private void BtnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            var count = CannedMessagesDataGrid.ActiveRecord.VisibleIndex;
            count = count - 1;
            if (CannedMessagesDataGrid.Records.Count == 1)
            {
                this.BtnMoveUp.IsEnabled = false;
                this.BtnMoveDown.IsEnabled = false;
            }
            else if (count == 0)
            {
                this.BtnMoveUp.IsEnabled = false;
                this.BtnMoveDown.IsEnabled = true;
            }
            else if (count == CannedMessagesDataGrid.Records.Count - 1)
            {
                this.BtnMoveUp.IsEnabled = true;
                this.BtnMoveDown.IsEnabled = false;
            }
            else
            {
                this.BtnMoveUp.IsEnabled = true;
                this.BtnMoveDown.IsEnabled = true;
            }
        }

        private void CannedMessagesDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Refills SelectedCannedMessages; the canned button refresh is queued behind it at
            // ApplicationIdle.
            CopySelectedMessages(CannedMessagesDataGrid, model => model.SelectedCannedMessages);
            Dispatcher.CurrentDispatcher.BeginInvoke(
           new Action(() => CannedMessagesMoveUpMoveDownStatusChange()),
            DispatcherPriority.ApplicationIdle, null);
        }

        /// <summary>
        /// Canned counterpart of the reply status method, with the same decision order.
        /// CannedMessagesCreate_Click also calls it directly after making the new row active.
        /// </summary>
        private void CannedMessagesMoveUpMoveDownStatusChange()
        {
            if (CannedMessagesDataGrid.ActiveRecord != null)
            {
                // VisibleIndex is the row's position as displayed, which the top and bottom tests
                // compare against 0 and Records.Count - 1.
                InsertIndexCanned = CannedMessagesDataGrid.ActiveRecord.VisibleIndex;
                if (CannedMessagesDataGrid.Records.Count == 1)
                {
                    this.BtnMoveUp.IsEnabled = false;
                    this.BtnMoveDown.IsEnabled = false;
                }
                else if (vm != null && vm.SelectedCannedMessages.Count == 0)
                {
                    this.BtnMoveUp.IsEnabled = false;
                    this.BtnMoveDown.IsEnabled = false;
                }
                else if (InsertIndexCanned == 0)
                {
                    this.BtnMoveUp.IsEnabled = false;
                    this.BtnMoveDown.IsEnabled = true;
                }
                else if (InsertIndexCanned == CannedMessagesDataGrid.Records.Count - 1)
                {
                    this.BtnMoveUp.IsEnabled = true;
                    this.BtnMoveDown.IsEnabled = false;
                }
                else
                {
                    this.BtnMoveUp.IsEnabled = true;
                    this.BtnMoveDown.IsEnabled = true;
                }
            }
            else
            {
                BtnMoveUp.IsEnabled = false;
                BtnMoveDown.IsEnabled = false;
            }
        }

        /// <summary>
        /// Event handler for handling the key event in canned message grid
        /// </summary>
        /// <param name="sender">CannedMessages datagrid</param>
        /// <param name="e">KeyEventArgs</param>
        private void CannedMessagesDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete is caught in the tunnelling preview phase, before the grid acts on the key
            // itself.
            if (e.Key == Key.Delete)
            {
                // While a cell is in edit mode, Delete is left alone so it edits the cell text.
                // Otherwise the key is marked handled, so the grid does no delete of its own, and
                // the view model removes the messages held in SelectedCannedMessages.
                if (CannedMessagesDataGrid.ActiveCell == null || !CannedMessagesDataGrid.ActiveCell.IsInEditMode)
                {
                    e.Handled = true;
                    if (vm == null)
                    {
                        // This direct cast throws InvalidCastException for a view model of any
                        // other type, unlike the as cast in CopySelectedMessages.
                        vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
                    }
                    vm.RemoveCannedMessages();
                }
            }
        }

        /// <summary>
        /// Event handler for handling the key event in form message grid
        /// </summary>
        /// <param name="sender">FormMessages datagrid</param>
        /// <param name="e">KeyEventArgs</param>
        private void FormMessagesDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Same rule as the canned grid: outside edit mode the key is consumed and the view
                // model removes the copied form selection.
                if (FormMessagesDataGrid.ActiveCell == null || !FormMessagesDataGrid.ActiveCell.IsInEditMode)
                {
                    e.Handled = true;
                    if (vm == null)
                    {
                        vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
                    }
                    vm.RemoveFormMessages();
                }
            }
        }

        /// <summary>
        /// Event handler for handling the key event in reply message grid
        /// </summary>
        /// <param name="sender">ReplyMessages datagrid</param>
        /// <param name="e">KeyEventArgs</param>
        private void ReplyMessagesDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Same rule for the reply grid, acting on SelectedReplyMessages.
                if (ReplyMessagesDataGrid.ActiveCell == null || !ReplyMessagesDataGrid.ActiveCell.IsInEditMode)
                {
                    e.Handled = true;
                    if (vm == null)
                    {
                        vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
                    }
                    vm.RemoveReplyMessages();
                }
            }
        }

        /// <summary>
        ///     Event is fired when Radio Text Link Messages view is loaded.
        /// </summary>
        /// <param name="sender">Event sender object as a parameter</param>
        /// <param name="e">RoutedEventArgs as a parameter</param>
        private void RadioTextLinkMessagesView_Loaded(object sender, RoutedEventArgs e)
        {

            // The view model is located again here rather than read from vm, which may still be
            // null at load time; the direct cast requires this view model type.
            var radioTextLinkMessages = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            // The three copied selections start empty on each load; the Count > 0 guards only skip
            // clearing lists that are already empty.
            if (radioTextLinkMessages.SelectedCannedMessages.Count > 0)
            {
                radioTextLinkMessages.SelectedCannedMessages.Clear();
            }
            if (radioTextLinkMessages.SelectedFormMessages.Count > 0)
            {
                radioTextLinkMessages.SelectedFormMessages.Clear();
            }
            if (radioTextLinkMessages.SelectedReplyMessages.Count > 0)
            {
                radioTextLinkMessages.SelectedReplyMessages.Clear();
            }
            // All six move buttons start disabled. Only the status methods and the move handlers
            // enable them once a grid has an active row.
            BtnMoveUp.IsEnabled = false;
            BtnMoveDown.IsEnabled = false;
            BtnMoveUpReply.IsEnabled = false;
            BtnMoveDownReply.IsEnabled = false;
            BtnMoveUpForm.IsEnabled = false;
            BtnMoveDownForm.IsEnabled = false;
            RPM2_Utilities.RPMFocusManager.SetFocus();
            // Declare the ViewModelLocator Object
            radioTextLinkMessagesVMLocator = (RadioTextLinkMessagesViewModel) ViewModelLocator.LocateForView(this);

            // Subscribe for deactivating the Screen
            if (radioTextLinkMessagesVMLocator != null)
            {
                // AttemptingDeactivation fires when the screen is about to deactivate. Closing
                // removes this handler, so one subscription is undone per deactivation.
                radioTextLinkMessagesVMLocator.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        ///     Closing method to unsubscribe all events in modules
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // The handler is removed first so a later deactivation does not call back into
                // this view. The view model then runs its own teardown, and clearing DataContext
                // detaches this view's bindings from it.
                if (radioTextLinkMessagesVMLocator != null)
                {
                    // Unsubscribes from the screen deactivation event
                    radioTextLinkMessagesVMLocator.AttemptingDeactivation -= Closing;
                    radioTextLinkMessagesVMLocator.ViewModelDeactivate();
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged under this screen's type with its message and stack trace,
                // and is not rethrown.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RadioTextLinkMessages, "Radio Text Link Messages View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }



        /// <summary>
        /// Event to create Context menu in canned message datagrid
        /// </summary>
        /// <param name="sender">Canned messages datagrid</param>
        /// <param name="e">Mouse event args</param>
        private void CannedMessagesDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to its row presenter. A right-click outside any
            // row finds none and leaves both the menu state and InsertIndexCanned unchanged.
            DataRecordPresenter dataRecordPresenter =
              Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(DataRecordPresenter), true)
              as DataRecordPresenter;
            if (dataRecordPresenter != null)
            {
                // DataItemIndex is the item's index in the bound list, which Insert uses; the
                // status methods use VisibleIndex instead.
                InsertIndexCanned = dataRecordPresenter.DataRecord.DataItemIndex;
                var xamDataGrid = sender as XamDataGrid;
                // Context menu items 2 and 3 follow the same rules as Move Up and Move Down in the
                // status method, but the position tested is the right-clicked row, not the active
                // one. Example: right-clicking the first of 4 rows while a selection exists
                // disables item 2 and enables item 3.
                if (xamDataGrid != null && CannedMessagesDataGrid.Records.Count == 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (vm != null && vm.SelectedCannedMessages.Count == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (xamDataGrid != null && InsertIndexCanned == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
                else if (xamDataGrid != null && InsertIndexCanned == CannedMessagesDataGrid.Records.Count - 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Event to add row after current selection
        /// </summary>
        /// <param name="sender">Canned message insert context menu</param>
        /// <param name="e">Routed event args</param>
        private void CannedMessagesDataGridInset_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // The view model inserts at the right-clicked row's index. The row now at that index
            // is then selected on its own, and focus moves to the message text box. Example: after
            // a right-click on row 2, Records[2] becomes the only selection.
            vm.InsertCannedMessages(this.InsertIndexCanned);
            // Clearing first keeps the reselection to a single row.
            CannedMessagesDataGrid.SelectedItems.Records.Clear();
            CannedMessagesDataGrid.Records[InsertIndexCanned].IsSelected = true;
            txtCannedMessage.Focus();
        }

        /// <summary>
        ///     Event to handle click event to add a new canned message
        /// </summary>
        /// <param name="sender">Created canned messages button</param>
        /// <param name="e">Routed event args</param>
        private void CannedMessagesCreate_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // The new message is taken to be the last record: it is selected on its own, made
            // active and the buttons refreshed at once. With several rows this leaves Move Down
            // disabled because the active row is at the bottom. The direct status call runs before
            // any copy that the selection change queues.
            vm.CreateCannedMessage();
            CannedMessagesDataGrid.SelectedItems.Records.Clear();
            CannedMessagesDataGrid.Records[CannedMessagesDataGrid.Records.Count() - 1].IsSelected = true;
            CannedMessagesDataGrid.ActiveRecord = CannedMessagesDataGrid.Records[CannedMessagesDataGrid.Records.Count() - 1];
            CannedMessagesMoveUpMoveDownStatusChange();
            txtCannedMessage.Focus();
        }

        /// <summary>
        /// Event to create context menu in form message datagrid
        /// </summary>
        /// <param name="sender">Form messages datagrid</param>
        /// <param name="e">Mouse event args</param>
        private void FormMessagesDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRecordPresenter dataRecordPresenter =
              Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(DataRecordPresenter), true)
              as DataRecordPresenter;
            if (dataRecordPresenter != null)
            {
                // Same row lookup as the canned grid, stored in InsertIndexForm for
                // FormMessagesDataGridInset_Click.
                InsertIndexForm = dataRecordPresenter.DataRecord.DataItemIndex;
                var xamDataGrid = sender as XamDataGrid;
                // Items 2 and 3 follow the Move Up and Move Down rules for the right-clicked form
                // row, using SelectedFormMessages for the empty-selection test.
                if (xamDataGrid != null && FormMessagesDataGrid.Records.Count == 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (vm != null && vm.SelectedFormMessages.Count == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (xamDataGrid != null && InsertIndexForm == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
                else if (xamDataGrid != null && InsertIndexForm == FormMessagesDataGrid.Records.Count - 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Event to add row after current selection
        /// </summary>
        /// <param name="sender">Form message insert context menu</param>
        /// <param name="e">Routed event args</param>
        private void FormMessagesDataGridInset_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // Inserts at the right-clicked form row's index, selects that index alone and moves
            // focus to the first form text box.
            vm.InsertFormMessages(this.InsertIndexForm);
            FormMessagesDataGrid.SelectedItems.Records.Clear();
            FormMessagesDataGrid.Records[InsertIndexForm].IsSelected = true;
            txtFormsMessage1.Focus();
        }

        /// <summary>
        ///     Event to handle click event to add a new form message
        /// </summary>
        /// <param name="sender">Create form messages button</param>
        /// <param name="e">Routed event args</param>
        private void FormMessagesCreate_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // The new form message is taken to be the last record, which is made the single
            // selection and the active row before the buttons are refreshed directly.
            vm.CreateFormMessage();
            FormMessagesDataGrid.SelectedItems.Records.Clear();
            FormMessagesDataGrid.Records[FormMessagesDataGrid.Records.Count() - 1].IsSelected = true;
            FormMessagesDataGrid.ActiveRecord = FormMessagesDataGrid.Records[FormMessagesDataGrid.Records.Count() - 1];
            FormMessagesMoveUpMoveDownStatusChange();
            txtFormsMessage1.Focus();
        }

        /// <summary>
        ///  Event to create context menu in reply message datagrid
        /// </summary>
        /// <param name="sender">Reply messages datagrid</param>
        /// <param name="e">Mouse event args</param>
        private void ReplyMessagesDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRecordPresenter dataRecordPresenter =
              Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(DataRecordPresenter), true)
              as DataRecordPresenter;
            if (dataRecordPresenter != null)
            {
                // Same lookup for the reply grid, stored in InsertIndexReply.
                InsertIndexReply = dataRecordPresenter.DataRecord.DataItemIndex;
                var xamDataGrid = sender as XamDataGrid;
                // Items 2 and 3 follow the Move Up and Move Down rules for the right-clicked reply
                // row, using SelectedReplyMessages for the empty-selection test.
                if (xamDataGrid != null && ReplyMessagesDataGrid.Records.Count == 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (vm != null && vm.SelectedReplyMessages.Count == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else if (xamDataGrid != null && InsertIndexReply == 0)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = false;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
                else if (xamDataGrid != null && InsertIndexReply == ReplyMessagesDataGrid.Records.Count - 1)
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = false;
                }
                else
                {
                    (xamDataGrid.ContextMenu.Items[2] as MenuItem).IsEnabled = true;
                    (xamDataGrid.ContextMenu.Items[3] as MenuItem).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Event to add row after current selection
        /// </summary>
        /// <param name="sender">Reply message insert context menu</param>
        /// <param name="e">Routed event args</param>
        private void ReplyMessagesDataGridInset_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // Inserts at the right-clicked reply row's index, selects that index alone and focuses
            // the reply text box.
            vm.InsertReplyMessages(this.InsertIndexReply);
            ReplyMessagesDataGrid.SelectedItems.Records.Clear();
            ReplyMessagesDataGrid.Records[InsertIndexReply].IsSelected = true;
            txtReplies.Focus();
        }

        /// <summary>
        ///     Event to handle click event to add a new reply message
        /// </summary>
        /// <param name="sender">Create reply messages button</param>
        /// <param name="e">Routed event args</param>
        private void ReplyMessagesCreate_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // The new reply is taken to be the last record; it is selected, made active and the
            // buttons refreshed directly.
            vm.CreateReplyMessage();
            ReplyMessagesDataGrid.SelectedItems.Records.Clear();
            ReplyMessagesDataGrid.Records[ReplyMessagesDataGrid.Records.Count() - 1].IsSelected = true;
            ReplyMessagesDataGrid.ActiveRecord = ReplyMessagesDataGrid.Records[ReplyMessagesDataGrid.Records.Count() - 1];
            ReplyMessagesMoveUpMoveDownStatusChange();
            txtReplies.Focus();
        }

        /// <summary>
        /// Event occurs when canned message grid rows are added or removed
        /// </summary>
        /// <param name="sender">Canned message grid</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void CannedRecords_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // On Remove, records which row to select once the grid redraws. OldStartingIndex is
            // the removed position, and Records.Count is already the count after the removal.
            // Example with 5 rows: removing index 4 leaves a Count of 4, equal to the index, so
            // count is 1 and row 3 is chosen. Removing index 2 chooses the next row, which now
            // sits at 2. An Add sets the view model's IsEventOccured flag instead.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                this.IsDataRemoved = true;
                if (e.OldStartingIndex > 0)
                {
                    var count = 0;
                    if (CannedMessagesDataGrid.Records.Count == e.OldStartingIndex && CannedMessagesDataGrid.Records.Count > 0)
                    {
                        count = 1;
                    }
                    this.lastSelectionIndex = e.OldStartingIndex - count;
                }
                // Removing the first row selects the new first row. If the grid is now empty,
                // lastSelectionIndex keeps its value and the bounds check in RecordsInViewChanged
                // skips the reselect.
                if (e.OldStartingIndex == 0 && CannedMessagesDataGrid.Records.Count > 0)
                {
                    this.lastSelectionIndex = 0;
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = true;
            }
        }

        /// <summary>
        /// Event occurs when form message grid rows are added or removed
        /// </summary>
        /// <param name="sender">Form message grid</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void FormRecords_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Form-grid version of the canned removal tracking. Example: removing index 1 of 2
            // rows leaves a Count of 1, so row 0 is chosen.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                this.IsFormDataRemoved = true;
                if (e.OldStartingIndex > 0)
                {
                    var count = 0;
                    if (FormMessagesDataGrid.Records.Count == e.OldStartingIndex && FormMessagesDataGrid.Records.Count > 0)
                    {
                        count = 1;
                    }
                    this.lastSelectionFormIndex = e.OldStartingIndex - count;
                }
                if (e.OldStartingIndex == 0 && FormMessagesDataGrid.Records.Count > 0)
                {
                    this.lastSelectionFormIndex = 0;
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = true;
            }
        }

        /// <summary>
        /// Event occurs when reply messages grid rows are added or removed
        /// </summary>
        /// <param name="sender">Reply message grid</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void ReplyRecords_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Reply-grid version. Example: removing index 1 of 3 rows leaves a Count of 2, so the
            // row now at 1 is chosen.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                this.IsReplyDataRemoved = true;
                if (e.OldStartingIndex > 0)
                {
                    var count = 0;
                    if (ReplyMessagesDataGrid.Records.Count == e.OldStartingIndex && ReplyMessagesDataGrid.Records.Count > 0)
                    {
                        count = 1;
                    }
                    this.lastSelectionReplyIndex = e.OldStartingIndex - count;
                }
                if (e.OldStartingIndex == 0 && ReplyMessagesDataGrid.Records.Count > 0)
                {
                    this.lastSelectionReplyIndex = 0;
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = true;
            }
        }

        /// <summary>
        /// Event to handle the records in view change event to focus newly added/deleted row in canned grid
        /// </summary>
        /// <param name="sender">Canned messages grid</param>
        /// <param name="e">RecordsInViewChanges event args</param>
        private void CannedMessagesDataGrid_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Reselects only after a removal recorded by CannedRecords_CollectionChanged, and only
            // when the stored index is still inside the grid; that row is then scrolled into view.
            if (lastSelectionIndex >= 0 && IsDataRemoved)
            {
                if (CannedMessagesDataGrid.Records.Count > 0 && lastSelectionIndex < CannedMessagesDataGrid.Records.Count)
                {
                    CannedMessagesDataGrid.Records[lastSelectionIndex].IsSelected = true;
                    CannedMessagesDataGrid.BringRecordIntoView(CannedMessagesDataGrid.Records[lastSelectionIndex]);
                }
            }

            // IsEventOccured lives on the view model and is set by an Add in any grid. Whichever
            // grid's handler runs first afterwards consumes it, scrolling that grid's first
            // selected row into view, and then clears it.
            if (((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured)
            {
                if (this.CannedMessagesDataGrid.SelectedItems != null && this.CannedMessagesDataGrid.SelectedItems.Records.Count > 0)
                {
                    this.CannedMessagesDataGrid.BringRecordIntoView(this.CannedMessagesDataGrid.SelectedItems.Records[0]);
                }
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = false;
            }
            // Reset on every call, so a stored index is used for at most one redraw.
            this.lastSelectionIndex = -1;
            this.IsDataRemoved = false;
        }

        /// <summary>
        /// Event to handle the records in view change event to focus newly added/deleted row in form grid
        /// </summary>
        /// <param name="sender">Form messages grid</param>
        /// <param name="e">RecordsInViewChanges event args</param>
        private void FormMessagesDataGrid_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Form-grid reselect after a removal, within the same bounds check.
            if (lastSelectionFormIndex >= 0 && IsFormDataRemoved)
            {
                if (FormMessagesDataGrid.Records.Count > 0 && lastSelectionFormIndex < FormMessagesDataGrid.Records.Count)
                {
                    FormMessagesDataGrid.Records[lastSelectionFormIndex].IsSelected = true;
                    FormMessagesDataGrid.BringRecordIntoView(FormMessagesDataGrid.Records[lastSelectionFormIndex]);
                }
            }

            if (((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured)
            {
                if (this.FormMessagesDataGrid.SelectedItems != null && this.FormMessagesDataGrid.SelectedItems.Records.Count > 0)
                {
                    this.FormMessagesDataGrid.BringRecordIntoView(this.FormMessagesDataGrid.SelectedItems.Records[0]);
                }
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = false;
            }
            this.lastSelectionFormIndex = -1;
            this.IsFormDataRemoved = false;
        }

        /// <summary>
        /// Event to handle the records in view change event to focus newly added/deleted row in reply grid
        /// </summary>
        /// <param name="sender">Reply messages grid</param>
        /// <param name="e">RecordsInViewChanges event args</param>
        private void ReplyMessagesDataGrid_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Reply-grid reselect after a removal, within the same bounds check.
            if (lastSelectionReplyIndex >= 0 && IsReplyDataRemoved)
            {
                if (ReplyMessagesDataGrid.Records.Count > 0 && lastSelectionReplyIndex < ReplyMessagesDataGrid.Records.Count)
                {
                    ReplyMessagesDataGrid.Records[lastSelectionReplyIndex].IsSelected = true;
                    ReplyMessagesDataGrid.BringRecordIntoView(ReplyMessagesDataGrid.Records[lastSelectionReplyIndex]);
                }
            }

            if (((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured)
            {
                if (this.ReplyMessagesDataGrid.SelectedItems != null && this.ReplyMessagesDataGrid.SelectedItems.Records.Count > 0)
                {
                    this.ReplyMessagesDataGrid.BringRecordIntoView(this.ReplyMessagesDataGrid.SelectedItems.Records[0]);
                }
                ((RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this)).IsEventOccured = false;
            }
            this.lastSelectionReplyIndex = -1;
            this.IsReplyDataRemoved = false;
        }

        /// <summary>
        ///     KLUDGE: Block Tooltip from auto-showing when there is no description to show
        /// </summary>
        private void tip_Opened(object sender, RoutedEventArgs e)
        {
            // The tooltip content is expected to be a StackPanel whose first child is a TextBlock.
            // A tooltip with no text is collapsed so no blank box appears, and it is set Visible
            // again for rows that have text.
            var tip1 = sender as ToolTip;
            var stackpanel = tip1.Content as StackPanel;
            var tb = stackpanel.Children[0] as TextBlock;
            if (tb.Text == "")
                tip1.Visibility = Visibility.Collapsed;
            else
                tip1.Visibility = Visibility.Visible;
        }

        // method which handles the record in CannedMessagesDataGrid,FormMessagesDataGrid and ReplyMessagesDataGrid mouse events
        private void Record_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // check if the clicked record is already selected, if so, discard the current left mouse button click event.
            var record = sender as DataRecordPresenter;
            // Clicking a row that is already selected toggles it off: selection and active state
            // are both cleared, and the click is marked handled so later handlers skip it. With no
            // active row, the status methods then disable both move buttons.
            if (record.IsSelected)
            {
                record.IsSelected = false;
                record.IsActive = false;
                e.Handled = true;
            }
        }

        //Event to validate user input text field in Canned Message screen
        private void CannedMessageTextChanged(object sender, TextChangedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // text gathers the cleaned value while the loop walks a snapshot of the original
            // characters, so removals do not disturb the loop. A repeated character is simply
            // replaced again.
            var text = txtCannedMessage.Text;
            var chars = txtCannedMessage.Text.ToCharArray();
            foreach (var c in chars)
            {
                // Each character is tested alone against the allowed set, and Replace drops every
                // occurrence of a rejected one. Inside the class, +-= is a range from '+' to '=',
                // which also admits the comma, colon and semicolon, so the switch below removes
                // those three separately. Example: "AB;C?" loses '?' to the regex and ';' to the
                // switch, giving "ABC".
                if (!Regex.IsMatch(c.ToString(), "^[ A-Za-z0-9_@./+-=()<>\\\\*]*$"))
                {
                    text = text.Replace(c.ToString(), "");
                }
                switch (c)
                {
                    // Remove ";" Semi colon & ":" colon value from Text Field for Canned Message Screen
                    case ',':
                        text = text.Replace(c.ToString(), "");
                        break;
                    case ':':
                        text = text.Replace(c.ToString(), "");
                        break;
                    case ';':
                        text = text.Replace(c.ToString(), "");
                        break;
                }
            }
            // When the view model reports the character limit reached and the first entry of
            // CannedMessages has a data error on Message, the box is reset to
            // TextLinkCannedMessage with the caret at the end, and the filtered text is discarded.
            if(vm.IsCharactersCountReached && !IsCharacterCountCheck)
            {
                if(vm.CannedMessages[0].HaveFieldDataError("Message"))
                {
                    txtCannedMessage.Text = vm.TextLinkCannedMessage;
                    txtCannedMessage.CaretIndex = txtCannedMessage.Text.Length;
                    return;
                }
            }
            // Assigning Text raises TextChanged again. That pass finds nothing left to strip and
            // assigns an equal string, which raises no further change, so the cycle ends after one
            // more call.
            txtCannedMessage.Text = text;
            IsCharacterCountCheck = false;
        }

        /// <summary>
        ///     Event to raise the button count of the form line given in the button's Tag
        /// </summary>
        /// <param name="sender">Up button of a form line</param>
        /// <param name="e">Routed event args</param>
        private void FormButtonUp_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // A Tag set in XAML is usually a string, which Convert.ToInt32 parses; a null Tag
            // becomes 0 and a non-numeric one throws FormatException. The number tells the view
            // model which form line to raise.
            vm.DoIncrement(Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        ///     Event to lower the button count of the form line given in the button's Tag
        /// </summary>
        /// <param name="sender">Down button of a form line</param>
        /// <param name="e">Routed event args</param>
        private void FormButtonDown_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (RadioTextLinkMessagesViewModel)ViewModelLocator.LocateForView(this);
            }
            // Same Tag conversion as the Up button; the resulting number selects the form line the
            // view model lowers.
            vm.DoDecrement(Convert.ToInt32(((Button)sender).Tag));
        }

        //Update on Preview Mouse wheel
        private void xamDataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The wheel is taken away from the grid. The preview is marked handled so the grid's
            // own scrolling never sees it, and a new MouseWheel event with the same delta is
            // raised from the grid itself. It bubbles to the grid's ancestors, so an enclosing
            // scroll container scrolls instead; a delta of 120 reaches the parent as 120.
            var control = sender as XamDataGrid;
            e.Handled = true;
            var wheelArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent
            };
            control.RaiseEvent(wheelArgs);
        }
        #endregion
    }
}
