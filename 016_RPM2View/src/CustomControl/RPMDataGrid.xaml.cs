/*
 * Wraps an Infragistics XamDataGrid in a user control that adds a toolbar, selection counters and
 * an order editor, and passes most user actions to the owning view through public events such as
 * delete, duplicate, save and reorder. Changes to the grid's Records collection set flags and a
 * pending selection index. The next RecordsInViewChanged reads and then resets them to select,
 * scroll to or start editing the added, removed or edited row. Edits to the Order column queue
 * record indexes, which BtnUpdateOrder_Click later applies as moves on the bound
 * ObservableCollection. Each move is first tried on a copy and refused if it would leave an
 * OpenSkySystem item first. Move-up and move-down use the same trial-then-apply pattern, and after
 * every selection change the selected data items are copied back into the SelectedItems dependency
 * property.
 */
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;
using Microsoft.Win32;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Shapes;

namespace RPM2_View.CustomControl
{
    [System.CLSCompliant(false)]
    public partial class RPMDataGrid : UserControl
    {
        /// <summary>
        /// Column indexes to pin to the near edge. SetFixedRows always pins field 0 first and
        /// shifts each of these by one, so an entry of 0 pins field 1.
        /// </summary>
        private int[] freezColumnIndex;
        /// <summary>
        /// Field indexes whose cells get the double-click hyperlink handler in SetHyperlinkColumn.
        /// Unlike the freeze list, these are used without an offset.
        /// </summary>
        private int[] hyperlinkColumnIndex;
        private bool enableDragDrop = false;
        /// <summary>
        /// Last known good Name value. It is captured when editing starts and whenever a Name edit
        /// ends without a data error, and it is written back when Escape is pressed or an invalid
        /// edit ends while focus is away.
        /// </summary>
        private string oldValueBeforeeditingCompletes = string.Empty;
        private bool gridAutoSortAfterValueEdit;
        /// <summary>
        /// Set by Escape in the preview key handler and cleared at the end of every Name edit. This
        /// lets EditModeEnding tell a cancel from a commit.
        /// </summary>
        private bool escPressedOnEditMode;
        /// <summary>
        /// Record indexes whose Order cell was edited to a position other than their own. It may
        /// hold duplicates, which BtnUpdateOrder_Click removes with Distinct before applying the
        /// moves and clearing the list.
        /// </summary>
        List<int> orderFieldEditedIndex = new List<int>();
        /// <summary>
        /// Shared scratch value: the Order cell converted to int, minus ReservedRow. Both the
        /// edit-ended handler and BtnUpdateOrder_Click overwrite it.
        /// </summary>
        int orderValue = 0;
        /// <summary>
        /// Becomes true once a hyperlink style has been attached, so Records_CollectionChanged
        /// stops re-applying the style on later changes.
        /// </summary>
        bool isHyperlinkColumnSetted;
        /// <summary>
        /// Members of an incoming selection that are filtered out of view. They are captured while
        /// the selection is changing and deselected once it has changed.
        /// </summary>
        List<ISelectableItem> selectedHiddenList;
        /// <summary>
        /// Stays -1 until SetMultipleSort runs. After that, InitializeRecordDirect tracks the
        /// visible index of a newly added record.
        /// </summary>
        int sortBasedColumnIndex = -1;
        /// <summary>
        /// Guards MoreComboEditor_SelectionChanged against the second change it causes when it puts
        /// back the previous item.
        /// </summary>
        bool handleSelection = true;
        /// <summary>
        /// Record index to select or edit on the next RecordsInViewChanged. -1 means nothing is
        /// pending, and each full pass of that handler sets it back to -1.
        /// </summary>
        private int lastSelectionIndex = -1;
        /// <summary>
        /// Set when the focus container gains logical focus and consumed by XamDataGrid_GotFocus,
        /// so the default cell is activated at most once per focus entry.
        /// </summary>
        bool ActiveCellEnable;
        /// <summary>
        /// The single tooltip opened for an info rectangle. It is replaced when another one opens
        /// and closed on mouse leave.
        /// </summary>
        private ToolTip _InfoObjToolTip;
        /// <summary>
        /// True when the latest right-click opened an info tooltip. It suppresses the context menu
        /// and keeps edit mode open for that click.
        /// </summary>
        private bool isInfoIconClicked;
        /// <summary>
        /// True only while a right-click or context-menu handler ends edit mode. EditModeEnded then
        /// treats the Name cell as if focus had left the grid.
        /// </summary>
        private bool iscontext;

        #region -------------Events------------------
        /// <summary>
        /// Raised from EditModeEnding when an Order cell is leaving edit mode.
        /// </summary>
        public event EventHandler<EditModeEndingEventArgs> EditHandler;
        /// <summary>
        /// Raised with a ButtonNames value as the sender, not the clicked control.
        /// </summary>
        public event RoutedEventHandler ToolBarsButtonClick;
        /// <summary>
        /// Raised whenever a field layout is initialized, so the owner can configure fields.
        /// </summary>
        public event RoutedEventHandler intialization;
        /// <summary>
        /// Raised on a double-click in a hyperlink column, after HyperLinkSelectedObject has been
        /// set to that row's data item.
        /// </summary>
        public event MouseButtonEventHandler HyperlinkClick;
        /// <summary>
        /// Raised with the chosen item's text as the sender, before the combo box is put back to
        /// its caption.
        /// </summary>
        public event SelectionChangedEventHandler MoreComboBoX;
        public event RoutedEventHandler btnSaveClickHandler;
        public event RoutedEventHandler btnCancelClickHandler;
        /// <summary>
        /// Raised by the toolbar delete button and by Delete pressed outside edit mode.
        /// </summary>
        public event RoutedEventHandler btnDeleteClickHandler;
        public event RoutedEventHandler btnDuplicateClickHandler;
        public event RoutedEventHandler btnInsertClickHandler;
        public event RoutedEventHandler InsertGridHandler;
        /// <summary>
        /// Raised before every move or reorder. The operation goes ahead only if IsGlobalset is
        /// still true when the handlers return.
        /// </summary>
        public event RoutedEventHandler GlobalsetCheckGridHandler;
        public event RoutedEventHandler BtnEditClickHandler;
        /// <summary>
        /// Raised with null sender and arguments after a grouped move up or down changes the
        /// collection.
        /// </summary>
        public event RoutedEventHandler MoveUpandDownPerformed;
        /// <summary>
        /// Raised with the new index of each moved row. It is also raised with the incoming
        /// arguments when a reorder had nothing queued.
        /// </summary>
        public event EventHandler<ReOrderEventArgs> ReOrderGridHandler;
        /// <summary>
        /// Raised after the value of any cell other than Name changes, with that cell.
        /// </summary>
        public event Action<Cell> CellEdited;
        #endregion

        #region --------Variables---------------------
        /// <summary>
        /// Set when the grid loads. It is cleared by the first reset-driven pass of
        /// RecordsInViewChanged on a grid whose IsGridParent is false.
        /// </summary>
        bool loaded = false;
        /// <summary>
        /// Set by a Reset collection change and cleared at the end of each full
        /// RecordsInViewChanged pass.
        /// </summary>
        bool IsReset = false;
        /// <summary>
        /// Once the grid has loaded, every collection change sets IsStartEditNeeded.
        /// </summary>
        bool loadedForEditMode = false;
        /// <summary>
        /// Set by a Remove change and read and cleared by the next RecordsInViewChanged.
        /// </summary>
        bool IsDataRemoved = false;
        /// <summary>
        /// Marks a pending add for the next RecordsInViewChanged. A Reset that leaves records does
        /// not set it.
        /// </summary>
        bool IsDataAdded = false;
        /// <summary>
        /// Marks that an edit has ended or that focus left the grid. Together with IsEnterClicked
        /// it makes RecordsInViewChanged reselect the active row.
        /// </summary>
        public bool IsEdited = false;
        /// <summary>
        /// Set by Enter in the preview key handler and cleared when RecordsInViewChanged reselects
        /// the edited row.
        /// </summary>
        bool IsEnterClicked = false;
        /// <summary>
        /// While true, a Tab that focuses the first cell selects it without starting edit mode.
        /// </summary>
        bool _boolLostLogicalFocus;
        /// <summary>
        /// The record at lastSelectionIndex. It is looked up at the start of each
        /// RecordsInViewChanged and cleared at the end of it.
        /// </summary>
        private DataRecord LastAddedRecord;
        /// <summary>
        /// Allows RecordsInViewChanged to start editing Name when the grid holds exactly one
        /// record.
        /// </summary>
        bool IsStartEditNeeded;
        /// <summary>
        /// Record count seen at the end of the previous RecordsInViewChanged. The fallback edit
        /// start there needs the count to have changed.
        /// </summary>
        int previouscount = 0;
        /// <summary>
        /// Starts true. Every operation that raises GlobalsetCheckGridHandler checks it afterwards
        /// and stops if it is false.
        /// </summary>
        public bool IsGlobalset = true;
        #endregion

        #region ----------Constructor----------------

        // Initializes a new instance of the RPMDataGrid class
        public RPMDataGrid()
        {
            InitializeComponent();
            // Turns off the grid's own delete confirmation, so record deletions go ahead without
            // its prompt.
            xamDataGrid1.RecordsDeleting += (sender, e) =>
            {
                e.DisplayPromptMessage = false;
            };
            xamDataGrid1.Loaded += xamDataGrid1_Loaded;
            xamDataGrid1.InitializeRecordDirect += new EventHandler<InitializeRecordEventArgs>(xamDataGrid1_InitializeRecordDirect);
            MoreComboEditor.SelectionChanged += MoreComboEditor_SelectionChanged;
            // Nothing is selected yet, so this disables the selection-dependent buttons and hides
            // the counters.
            ToolBarEnabledDisabled();
            xamDataGrid1.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            // The order button starts hidden and disabled. Editing an Order cell enables it, and
            // applying the order disables it again.
            BtnUpdateOrder.IsEnabled = false;
            BtnUpdateOrder.Visibility = Visibility.Collapsed;
            orderFieldEditedIndex = new List<int>();
            // Records changes build the pending selection state that RecordsInViewChanged later
            // consumes.
            xamDataGrid1.Records.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Records_CollectionChanged);
            xamDataGrid1.Sorting += new EventHandler<SortingEventArgs>(xamDataGrid1_Sorting);
            xamDataGrid1.SelectedItemsChanging += new EventHandler<SelectedItemsChangingEventArgs>(xamDataGrid1_SelectedItemsChanging);
            this.xamDataGrid1.ContextMenuOpening += new ContextMenuEventHandler(xamDataGrid1_ContextMenuOpening);
            // Attached to the whole control's preview, so any right-click in it activates the row
            // under the pointer and ends editing before a menu opens.
            this.PreviewMouseRightButtonDown += new MouseButtonEventHandler(xamDataGrid1_MouseRightButtonDown);
            xamDataGrid1.PreviewKeyUp += new KeyEventHandler(xamDataGrid1_PreviewKeyUp);
            xamDataGrid1.PreviewMouseUp += XamDataGrid1_PreviewMouseUp;
            // With 0 reserved rows, a typed Order value n maps straight to position n.
            ReservedRow = 0;
            IsGridParent = true;
            BtnSave.Visibility = Visibility.Collapsed;
            // Sized here at construction, and again on every load and display-settings change.
            SetScreenSizeToRPMDataGrid();
            this.Loaded += RPMDataGrid_Loaded;
            this.Unloaded += RPMDataGrid_Unloaded;
        }

        /// <summary>
        /// The static display-settings event is held only while the grid is loaded, so a closed
        /// grid can be freed; a change missed while unloaded is taken up again on load.
        /// </summary>
        private void RPMDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when the control is loaded more
            // than once.
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            SetScreenSizeToRPMDataGrid();
        }

        private void RPMDataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            SetScreenSizeToRPMDataGrid();
        }

        private void XamDataGrid1_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Records the active cell once the click has settled which cell is active.
            SetCurrentActiveCell();
        }

        private void xamDataGrid1_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // When Tab lands on the grid with nothing active and at least one record present, the
            // selection is cleared and the first visible cell of the first record is activated.
            if (e.Key == Key.Tab)
            {
                if (this.xamDataGrid1.ActiveRecord == null && this.xamDataGrid1.ActiveCell == null
                    && this.xamDataGrid1.Records.Count > 0 && this.xamDataGrid1.Records[0] != null)
                {
                    this.xamDataGrid1.SelectedItems.Records.Clear();
                    FocusCursorIn_xamDataGrid1Cells();
                }
            }
            // Runs after every key release, so arrow and Tab moves also update CurrentActiveCell.
            SetCurrentActiveCell();
        }

        /// <summary>
        /// Activates and selects the first visible field of the first record. Unless logical focus
        /// was lost, it then starts edit mode if that cell's editor is exactly a XamTextEditor,
        /// XamMaskedEditor or XamNumericEditor. The exact type test means subclasses are not
        /// started.
        /// </summary>
        private void FocusCursorIn_xamDataGrid1Cells()
        {
            foreach (Field field in (this.xamDataGrid1.Records[0] as DataRecord).FieldLayout.Fields)
            {
                if (field.Visibility == Visibility.Visible)
                {
                    (this.xamDataGrid1.Records[0] as DataRecord).Cells[field.Name].IsActive = true;
                    (this.xamDataGrid1.Records[0] as DataRecord).Cells[field.Name].IsSelected = true;
                    if (this.xamDataGrid1.ActiveCell != null && !_boolLostLogicalFocus
                        && CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell) != null
                        && ((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() != null)
                    {
                        if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                        {
                            (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamTextEditor).StartEditMode();
                        }
                        else if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() == typeof(Infragistics.Windows.Editors.XamMaskedEditor))
                        {
                            (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamMaskedEditor).StartEditMode();
                        }
                        else if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() == typeof(Infragistics.Windows.Editors.XamNumericEditor))
                        {
                            (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamNumericEditor).StartEditMode();
                        }
                    }
                    // Only the first visible field is handled.
                    break;
                }
            }
        }

        private void xamDataGrid1_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // A right-click on an info icon cancels the context menu. Otherwise the pending edit
            // is ended with iscontext raised, so EditModeEnded reverts an invalid Name value.
            if (isInfoIconClicked)
            {
                e.Handled = true;
            }
            else if (this.xamDataGrid1.ActiveCell != null)
            {
                iscontext = true;
                this.xamDataGrid1.ActiveCell.EndEditMode();
                iscontext = false;
            }
        }

        private void RPMDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void xamDataGrid1_SelectedItemsChanging(object sender, SelectedItemsChangingEventArgs e)
        {
            // Filtered-out records in the new selection are kept so SelectedItemsChanged can
            // deselect them afterwards.
            var result = e.NewSelection.Intersect(this.xamDataGrid1.RecordManager.GetFilteredOutDataRecords());
            selectedHiddenList = result.ToList();
        }

        private void tip_Opened(Object sender, RoutedEventArgs e)
        {
            // Hides a tooltip whose first text line is empty. The content must be a StackPanel
            // whose first child is a TextBlock, or these casts throw.
            if (((TextBlock)((StackPanel)((ToolTip)sender).Content).Children[0]).Text == string.Empty)
            {
                ((ToolTip)sender).Visibility = Visibility.Collapsed;
            }
            else
            {
                ((ToolTip)sender).Visibility = Visibility.Visible;
            }
        }
        private void xamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
            // Pinning and filtering both need the loaded field layout, so they run here.
            SetFixedRows();
            SetFilterField();
            loaded = true;
            IsEdited = false;
            // From now on, every records change arms IsStartEditNeeded.
            loadedForEditMode = true;
        }

        private void XDG_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            XamDataGrid d = sender as XamDataGrid;
            // When the grid becomes hidden, an open edit is committed rather than left pending.
            if ((bool)e.NewValue == false)
            {
                if (d.ActiveCell != null && d.ActiveCell.IsInEditMode)
                {
                    d.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
                }
            }
        }

        private void SetFilterField()
        {
            // Adds a filter to the first layout so that only rows whose FilterField value equals
            // "False" stay in view. It runs once per load, so a later change of FilterField has no
            // effect until then.
            if (!string.IsNullOrEmpty(FilterField))
            {
                RecordFilter rfIsGlobalSet = new RecordFilter();
                rfIsGlobalSet.FieldName = FilterField;
                rfIsGlobalSet.Conditions.Add(new ComparisonCondition(ComparisonOperator.Equals, "False"));
                xamDataGrid1.FieldLayouts[0].RecordFilters.Add(rfIsGlobalSet);
            }
        }

        /// <summary>
        /// Any change to this flag refreshes the filters of the selected data records, so each is
        /// tested again against the record filters.
        /// </summary>
        public static readonly DependencyProperty IsSecurityKeysChangedProperty = DependencyProperty.Register("IsSecurityKeysChanged", typeof(bool), typeof(RPMDataGrid), new FrameworkPropertyMetadata(IsSecurityKeysChanged_PropertyChanged));
        public bool IsSecurityKeysChanged
        {
            get
            {
                return (bool)GetValue(IsSecurityKeysChangedProperty);
            }

            set
            {
                SetValue(IsSecurityKeysChangedProperty, value);
            }
        }

        private static void IsSecurityKeysChanged_PropertyChanged(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            foreach (Record record in ((dobj as RPMDataGrid).xamDataGrid1.SelectedItems.Records))
            {
                if (record is DataRecord)
                {
                    (record as DataRecord).RefreshFilters();
                }
            }
        }

        /// <summary>
        /// Field name of the cell to activate in a new row or on focus entry. RecordsInViewChanged
        /// sets it to null after some count changes when the Name path is not taken.
        /// </summary>
        public static readonly DependencyProperty SetActiveFieldProperty = DependencyProperty.Register("SetActiveField", typeof(string), typeof(RPMDataGrid));
        public string SetActiveField
        {
            get
            {
                return (string)GetValue(SetActiveFieldProperty);
            }

            set
            {
                SetValue(SetActiveFieldProperty, value);
            }
        }

        /// <summary>
        /// Set by SetScreenSizeToRPMDataGrid to the maximized primary-screen width minus 385.
        /// </summary>
        public static readonly DependencyProperty MaxScreenWidthProperty = DependencyProperty.Register("MaxScreenWidth", typeof(double), typeof(RPMDataGrid));
        public double MaxScreenWidth
        {
            get
            {
                return (double)GetValue(MaxScreenWidthProperty);
            }

            set
            {
                SetValue(MaxScreenWidthProperty, value);
            }
        }

        /// <summary>
        /// Set by SetScreenSizeToRPMDataGrid to the maximized primary-screen height minus 385.
        /// </summary>
        public static readonly DependencyProperty MaxScreenHeightProperty = DependencyProperty.Register("MaxScreenHeight", typeof(double), typeof(RPMDataGrid));
        public double MaxScreenHeight
        {
            get
            {
                return (double)GetValue(MaxScreenHeightProperty);
            }

            set
            {
                SetValue(MaxScreenHeightProperty, value);
            }
        }

        /// <summary>
        /// Replaces any sort with a single descending sort on the field at this index of the first
        /// layout, limits header clicks to one field, and remembers the index for
        /// InitializeRecordDirect. BeginUpdate and EndUpdate make the grid re-sort once.
        /// </summary>
        public void SetMultipleSort(int sortBasedonColumnindex)
        {
            this.xamDataGrid1.FieldLayouts[0].SortedFields.BeginUpdate();
            this.xamDataGrid1.FieldLayouts[0].SortedFields.Clear();
            this.xamDataGrid1.FieldSettings.LabelClickAction = LabelClickAction.SortByOneFieldOnly;
            this.xamDataGrid1.FieldLayouts[0].SortedFields.Add(new FieldSortDescription(this.xamDataGrid1.FieldLayouts[0].Fields[sortBasedonColumnindex].Name, ListSortDirection.Descending, false));
            this.xamDataGrid1.FieldLayouts[0].SortedFields.EndUpdate();
            sortBasedColumnIndex = sortBasedonColumnindex;
        }

        /// <summary>
        /// Text of the More combo's current item, or "" when none is selected. After a pick, the
        /// selection handler puts back the previously selected item.
        /// </summary>
        public string SlectedDrop
        {
            get
            {
                if (MoreComboEditor.SelectedItem == null)
                    return "";
                else
                    return MoreComboEditor.SelectedItem.ToString();

            }
        }


        private void MoreComboEditor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A user pick raises MoreComboBoX, then puts back the previous item (or none) and the
            // "More..." caption. That put-back raises this handler again, which skips it and
            // re-arms the guard.
            if (handleSelection)
            {
                if (MoreComboBoX != null)
                    MoreComboBoX(MoreComboEditor.SelectedItem.ToString(), e);

                ComboBox cmbbox = (ComboBox)sender;
                handleSelection = false;

                if (e.RemovedItems.Count > 0)
                    cmbbox.SelectedItem = e.RemovedItems[0];
                else
                    cmbbox.SelectedItem = null;
                MoreComboEditor.Text = "More...";
            }
            else
            {
                handleSelection = true;
            }
        }


        /// <summary>
        /// With no selection, disables the selection-only tools and hides the counters. Otherwise
        /// it counts the filtered-in records, falling back to all records when the filter query
        /// returns null, and enables each tool from that count.
        /// </summary>
        private void ToolBarEnabledDisabled()
        {
            if (xamDataGrid1.SelectedItems.Records.Count == 0)
            {
                BtnMoveUp.IsEnabled = false;
                BtnMoveDown.IsEnabled = false;
                BtnDelete.IsEnabled = false;
                BtnDuplicate.IsEnabled = false;
                BtnExport.IsEnabled = false;
                BtnSave.IsEnabled = false;
                MoreComboEditor.IsEnabled = false;

                lblselectedItems.Visibility = Visibility.Hidden;
                lblof.Visibility = Visibility.Hidden;
                lblTotalItems.Visibility = Visibility.Hidden;
                lblSelected.Visibility = Visibility.Hidden;
            }
            else
            {
                int itemCount = this.xamDataGrid1.Records.Count;
                var filteredRecords = this.xamDataGrid1.RecordManager.GetFilteredInDataRecords();
                if (filteredRecords != null)
                {
                    itemCount = filteredRecords.Count();
                }
                // The sort key is read through reflection as an Index property on each selected
                // item. For selected records at 2, 5 and 7 in 8 records, first is 2 and last is 7,
                // so move-up is enabled and move-down is not, because 7 is not below 8-1.
                var first = this.xamDataGrid1.SelectedItems.OrderBy(it => ((ISelectableItem)it).GetType().GetProperty("Index").GetValue(((ISelectableItem)it), null)).First();
                if (first != null && this.xamDataGrid1.Records.IndexOf(first as Infragistics.Windows.DataPresenter.Record) != 0)
                {
                    BtnMoveUp.IsEnabled = itemCount > 1;
                }
                else
                {
                    BtnMoveUp.IsEnabled = false;
                }

                var last = this.xamDataGrid1.SelectedItems.OrderByDescending(it => ((ISelectableItem)it).GetType().GetProperty("Index").GetValue(((ISelectableItem)it), null)).First();
                if (last != null && this.xamDataGrid1.Records.IndexOf(last as Infragistics.Windows.DataPresenter.Record) < (itemCount - 1))
                {
                    BtnMoveDown.IsEnabled = itemCount > 1;
                }
                else
                {
                    BtnMoveDown.IsEnabled = false;
                }

                BtnDelete.IsEnabled = true;
                // Duplicate stays enabled while the count is below MaxItemsCount, whenever
                // MaxItemsCount is 0, and on a global page grid. With MaxItemsCount 10 and 10
                // records it is disabled.
                BtnDuplicate.IsEnabled = itemCount < MaxItemsCount || MaxItemsCount == 0 || IsGlobalPageGrid;
                BtnExport.IsEnabled = true;
                BtnSave.IsEnabled = true;
                MoreComboEditor.IsEnabled = true;
                // Counters are shown only when at least one record passes the filter.
                if (itemCount > 0)
                {
                    lblselectedItems.Visibility = Visibility.Visible;
                    lblof.Visibility = Visibility.Visible;
                    lblTotalItems.Visibility = Visibility.Visible;
                    lblSelected.Visibility = Visibility.Visible;
                }

            }
        }


        #region --------------------Drag and Drop------------------------------
        private void DragSource_DragStart(object sender, Infragistics.DragDrop.DragDropStartEventArgs e)
        {
        }


        private void CardPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the mouse-down handled so it does not travel further up from the card panel.
            e.Handled = true;
        }

        private void DragSource_DragOver(object sender, Infragistics.DragDrop.DragDropMoveEventArgs e)
        {

        }

        private void DragSource_Drop(object sender, Infragistics.DragDrop.DropEventArgs e)
        {
        }
        #endregion Of Drag Drop


        //Change the data grid current active cell
        private void xamDataGrid1_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Finds the row presenter under the pointer so its record can be made active.
            Infragistics.Windows.DataPresenter.DataRecordPresenter datarec = Infragistics.Windows.Utilities.GetAncestorFromType((e.OriginalSource as DependencyObject), typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            object objPillamSource = e.OriginalSource;
            isInfoIconClicked = false;
            // A Rectangle whose ToolTip is plain content rather than a ToolTip control counts as
            // an info icon. Its content opens in a sticky tooltip, and the click is flagged so the
            // context menu is cancelled.
            if (objPillamSource is Rectangle)
            {
                Rectangle InfoMouseLeave = objPillamSource as Rectangle;
                if (InfoMouseLeave != null)
                {
                    if (InfoMouseLeave.ToolTip != null && !(InfoMouseLeave.ToolTip is ToolTip))
                    {
                        ShowOpenSkyToolTip(e, InfoMouseLeave);
                        isInfoIconClicked = true;
                    }
                }
            }
            if (datarec != null)
            {
                datarec.IsActive = true;
            }
            // Commits the open edit before a context menu appears, except after an info-icon
            // click.
            if (this.xamDataGrid1.ActiveCell != null && !isInfoIconClicked)
            {
                iscontext = true;
                this.xamDataGrid1.ActiveCell.EndEditMode();
                iscontext = false;
            }
        }
        private void XamDataGrid_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
        }

        //To intialize the grid
        public void xamDataGrid1_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            // Forwards every field layout initialization to the owner.
            if (intialization != null) intialization(sender, e);

        }
        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A)
            {
                // Only a bare Ctrl, with no other modifier, adds all top-level records to the
                // selection.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    this.xamDataGrid1.SelectedItems.Records.AddRange(this.xamDataGrid1.Records.ToArray());
                }
            }
        }

        private void XamDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Delete outside edit mode is marked handled and routed to btnDeleteClickHandler.
                // Inside edit mode it edits the text as usual.
                if (this.xamDataGrid1.ActiveCell == null || (this.xamDataGrid1.ActiveCell != null && this.xamDataGrid1.ActiveCell.IsInEditMode == false))
                {
                    e.Handled = true;
                    if (btnDeleteClickHandler != null)
                        btnDeleteClickHandler(sender, e);
                }
            }
            if (e.Key == Key.Escape)
            {
                // Only flags Escape here. The value is restored in EditModeEnding.
                escPressedOnEditMode = true;
            }
            if (e.Key == Key.Return)
            {
                IsEnterClicked = true;
            }
            if (e.Key == Key.Tab)
            {
                TextBox txtHtexBox = e.OriginalSource as TextBox;
                // Tab inside the hex text box keeps that box's own behavior instead of moving
                // between cells.
                if (txtHtexBox != null && txtHtexBox.Name == "txtHexBox")
                    return;
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(this.xamDataGrid1, e);
            }
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys during text editing hand the active XamTextEditor back to
                // FocusXamDataGrid_CellCtrls. Other editor types are left alone.
                if (this.xamDataGrid1.ActiveCell != null && this.xamDataGrid1.ActiveCell.IsInEditMode)
                {
                    if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() != null)
                    {
                        if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                        {
                            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls((object)((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamTextEditor);
                        }
                    }
                }
            }
        }

        private void xamDataGrid1_Sorting(object sender, SortingEventArgs e)
        {
            // Keeps the existing sort criteria when a new sort is applied.
            e.ReplaceExistingSortCriteria = false;
        }
        private void XamDataGrid_CellChanged(object sender, CellChangedEventArgs e)
        {
            // Name cells are skipped. For other cells the editor value is written to the record as
            // it changes, except from numeric editors, and CellEdited is raised for all of them,
            // numeric ones included.
            if (e.Cell.Field.Name.ToString() != "Name")
            {
                if (e.Editor.GetType() != typeof(Infragistics.Windows.Editors.XamNumericEditor))
                {
                    e.Cell.Record.SetCellValue(e.Cell.Field, e.Editor.Value, true);
                }

                if (CellEdited != null)
                {
                    CellEdited(e.Cell);
                }
            }
        }

        private void xamDataGrid1_InitializeRecordDirect(object sender, InitializeRecordEventArgs e)
        {
            // Active only after SetMultipleSort. While an add is pending, the pending index
            // follows the record's visible index instead of its insert position.
            if (sortBasedColumnIndex >= 0)
            {
                if (IsDataAdded && lastSelectionIndex != e.Record.VisibleIndex)
                {
                    lastSelectionIndex = e.Record.VisibleIndex;
                }
            }
        }

        private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Stores the data-item index of the row under the pointer in IndexToInset.
            // InsertGridHandler is raised even when no row was hit, in which case IndexToInset
            // keeps its old value.
            Infragistics.Windows.DataPresenter.DataRecordPresenter datarec = Infragistics.Windows.Utilities.GetAncestorFromType((e.OriginalSource as DependencyObject), typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), true) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            if (datarec != null)
            {
                IndexToInset = datarec.DataRecord.DataItemIndex;
            }
            if (InsertGridHandler != null)
                InsertGridHandler(sender, e);
        }
        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                IsReset = true;
            }
            // Pinning needs a record to reach the field layout, so it is retried when the first
            // record appears.
            if (freezColumnIndex != null && this.xamDataGrid1.Records.Count == 1 && freezColumnIndex.Length > 0)
            {
                SetFixedRows();
            }
            if (!IsDataAdded)
            {
                // Starts a pending add. lastSelectionIndex takes the insert position if nothing is
                // pending, and becomes 0 when the change has no position (-1, as with Reset).
                // Example: an Add at 5 gives index 5 and IsDataAdded true; a Reset leaving records
                // gives index 0 and IsDataAdded false.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || (this.xamDataGrid1.Records.Count > 0 && e.Action == NotifyCollectionChangedAction.Reset))
                {
                    if (lastSelectionIndex == -1)
                    {
                        lastSelectionIndex = e.NewStartingIndex;
                    }
                    if (this.xamDataGrid1.Records.Count > 0 && e.NewStartingIndex == -1)
                    {
                        lastSelectionIndex = 0;
                    }
                    if (this.xamDataGrid1.Records.Count > 0 && e.Action == NotifyCollectionChangedAction.Reset)
                        IsDataAdded = false;
                    else
                        IsDataAdded = true;

                }
            }
            // After a removal at index k > 0, the row now at k is selected, or k-1 if k was the
            // last position. Removing index 4 of 5 leaves 4 records, so 4-1 = 3 is chosen. A
            // removal at index 0 leaves the pending index as it was.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                IsDataRemoved = true;

                if (e.OldStartingIndex > 0)
                {
                    int selectionOffset = 0;
                    if (this.xamDataGrid1.Records.Count == e.OldStartingIndex && this.xamDataGrid1.Records.Count > 0)
                        selectionOffset = 1;
                    lastSelectionIndex = e.OldStartingIndex - selectionOffset;
                }
            }
            // Further adds in the same burst move the pending index to the newest insert position.
            if (IsDataAdded && e.Action == NotifyCollectionChangedAction.Add)
            {
                if (lastSelectionIndex != e.NewStartingIndex)
                    lastSelectionIndex = e.NewStartingIndex;
            }
            if (!isHyperlinkColumnSetted)
            {
                SetHyperlinkColumn();
            }
            if (loadedForEditMode)
            {
                IsStartEditNeeded = true;
            }
            // With CollapseEmptyHeader set, the whole control collapses when empty and reappears
            // with the first record.
            if (CollapseEmptyHeader)
            {
                if (this.xamDataGrid1.Records.Count == 0)
                    this.Visibility = Visibility.Collapsed;
                else
                {
                    if (this.Visibility != Visibility.Visible)
                        this.Visibility = Visibility.Visible;
                }
            }
        }
        private void xamDataGrid1_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // A selection of records or fields clears the active cell, so no cell stays active
            // alongside a row selection.
            if (e.Type != typeof(Infragistics.Windows.DataPresenter.Cell))
            {
                if ((this.xamDataGrid1.ActiveCell != null))
                {
                    this.xamDataGrid1.ActiveCell = null;
                }
            }
            // Deselects the filtered-out records captured while the selection was changing.
            if (selectedHiddenList != null)
            {
                foreach (var item in selectedHiddenList)
                {
                    if (item is Infragistics.Windows.DataPresenter.Record)
                    {
                        (item as Infragistics.Windows.DataPresenter.Record).IsSelected = false;
                    }
                }
            }
            lblselectedItems.Text = (sender as XamDataGrid).SelectedItems.Records.Count.ToString();
            // The items of the selected records go back to the collection bound to SelectedItems,
            // which the view model's duplicate, delete and make-global read. The copy is queued, so
            // a view-model loop over that collection that removes rows finishes before it changes.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only a writable IList is refilled. A read-only or non-list SelectedItems value
                // is left untouched.
                IList selectedList = SelectedItems as IList;
                if (selectedList != null && !selectedList.IsReadOnly)
                {
                    selectedList.Clear();
                    foreach (DataRecord record in xamDataGrid1.SelectedItems.Records.OfType<DataRecord>())
                    {
                        selectedList.Add(record.DataItem);
                    }
                }
            }));

            // Total counts filtered-in records when the filter query returns a result, and all
            // records otherwise.
            var filteredRecords = (sender as XamDataGrid).RecordManager.GetFilteredInDataRecords();
            if (filteredRecords != null)
            {
                List<DataRecord> lstFilteredRecords = filteredRecords.ToList();

                lblTotalItems.Text = lstFilteredRecords.Count.ToString();
            }
            else
            {
                lblTotalItems.Text = (sender as XamDataGrid).Records.Count.ToString();
            }



            ToolBarEnabledDisabled();

        }
        private void xamDataGrid1_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Captures the Name value before editing so Escape can restore it.
            if ((e.Cell.Field).Name == "Name")
            {
                if (e.Cell.Value != null)
                    oldValueBeforeeditingCompletes = e.Cell.Value.ToString();
            }
            // Starting an Order edit enables the apply-order button.
            if ((e.Cell.Field).Name == "Order")
            {
                BtnUpdateOrder.IsEnabled = true;
            }
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        private void xamDataGrid1_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // A valid Name becomes the new fallback, and an invalid one makes the context menu
            // transparent. On Escape the ending is handled by restoring the fallback and ending
            // edit mode, after which the menu is closed and made opaque again.
            if ((e.Cell.Field).Name == "Name")
            {
                if (!e.Cell.HasDataError)
                {
                    if (e.Cell.Value != null)
                        oldValueBeforeeditingCompletes = e.Cell.Value.ToString();
                }
                if (e.Cell.HasDataError)
                {
                    if (this.ContextMenu != null)
                        ContextMenu.Opacity = 0;
                }

                if (escPressedOnEditMode)
                {
                    e.Handled = true;
                    e.Cell.Value = oldValueBeforeeditingCompletes;
                    e.Editor.EndEditMode(true, true);
                    if (this.ContextMenu != null)
                    {
                        this.ContextMenu.IsOpen = false;
                        this.ContextMenu.Opacity = 100;
                    }
                }
                // Cleared at the end of every Name edit, so a later commit is not taken for an
                // Escape.
                escPressedOnEditMode = false;
            }
            if ((e.Cell.Field).Name == "Order")
            {
                BtnUpdateOrder.IsEnabled = true;
                if (EditHandler != null)
                { EditHandler(sender, e); }
            }

            // The first ending after a reset sets IsEdited and returns focus to the grid.
            // EditModeEnded then clears the flag.
            if (IsEdited == false)
            {
                IsEdited = true;
                xamDataGrid1.Focus();
            }

        }

        private void xamDataGrid1_EditModeEnded(object sender, EditModeEndedEventArgs e)
        {
            if ((e.Cell.Field).Name == "Name")
            {
                // If focus is off the grid or the end came from a right-click, an invalid Name
                // reverts to the fallback and the menu is restored.
                if (!xamDataGrid1.IsFocused || iscontext)
                {
                    if (e.Cell.HasDataError)
                    {
                        e.Cell.Value = oldValueBeforeeditingCompletes;
                    }
                    if (this.ContextMenu != null)
                    {
                        this.ContextMenu.IsOpen = false;
                        this.ContextMenu.Opacity = 100;
                    }
                }
                else if ((e.Cell.Field).Name == "Name" && xamDataGrid1.IsFocused)
                {
                    // With the grid focused, an invalid Name puts the cell straight back into edit
                    // mode and keeps the menu transparent.
                    if (e.Cell.HasDataError)
                    {
                        this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                        XamMaskedEditor editor = new XamMaskedEditor();
                        if (editor.Mask == null)
                        {
                            return;
                        }
                        editor.Mask = "aaaaaaaa";
                        editor.PromptChar = ' ';
                        e.Cell.EditAsType = typeof(string);
                        if (this.ContextMenu != null)
                        {
                            this.ContextMenu.Opacity = 0;
                        }
                    }
                    else
                    {
                        if (this.ContextMenu != null)
                        {
                            this.ContextMenu.IsOpen = false;
                            this.ContextMenu.Opacity = 100;
                        }
                    }
                }

            }
            if ((e.Cell.Field).Name == "Order")
            {
                // Queues the row when its Order value minus ReservedRow is not its own 1-based
                // position. The second cell is read as the Order value. Example: with ReservedRow
                // 2, row 3 holding Order 7 gives 5, and 3 ≠ 4, so index 3 is queued.
                int index = e.Cell.Record.Index;
                if (orderFieldEditedIndex == null)
                {
                    orderFieldEditedIndex = new List<int>();
                }
                DataRecord c = ((DataRecord)(xamDataGrid1.Records[index]));
                if (c.Cells[1].ConvertedValue == null)
                    orderValue = 0;
                else if (c.Cells[1].ConvertedValue is string)
                    orderValue = Convert.ToInt32(c.Cells[1].ConvertedValue);
                else
                    orderValue = (int)c.Cells[1].ConvertedValue;
                orderValue -= ReservedRow;
                if (index != orderValue - 1)
                {
                    orderFieldEditedIndex.Add(index);
                }
                // Disables the button while no edit so far has changed a row's position.
                if (orderFieldEditedIndex.Count <= 0)
                {
                    BtnUpdateOrder.IsEnabled = false;
                }
            }
            // Cleared at the end of every edit, whatever the field.
            IsEdited = false;
        }

        private void XamDataGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus sets IsEdited unless the grid element itself still has focus.
            if (!xamDataGrid1.IsFocused)
            {
                IsEdited = true;
            }
        }

        private void FocusContainer_GotLogicalFocus(object sender, RoutedEventArgs e)
        {
            ActiveCellEnable = true;
            _boolLostLogicalFocus = false;

        }

        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Leaving logical focus drops the active cell and record, so focus returns without a
            // stale active cell.
            DataRecord activeRecord = this.xamDataGrid1.ActiveRecord as DataRecord;
            if (activeRecord != null)
            {
                activeRecord.DataPresenter.ActiveCell = null;
                this.xamDataGrid1.ActiveRecord = null;
            }
            _boolLostLogicalFocus = true;

        }


        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Acts only when focus lands on a child of the grid. Once per logical-focus entry, if
            // a record is active but no cell is, the SetActiveField cell of the first record is
            // selected and activated.
            if (!xamDataGrid1.IsFocused)
            {
                DataRecord activeRecord = this.xamDataGrid1.ActiveRecord as DataRecord;
                if (ActiveCellEnable && activeRecord != null
                    && activeRecord.DataPresenter.ActiveCell == null
                    && !string.IsNullOrEmpty(SetActiveField) && this.xamDataGrid1.Records[0] != null)
                {
                    (this.xamDataGrid1.Records[0] as DataRecord).Cells[SetActiveField].IsSelected = true;
                    (this.xamDataGrid1.Records[0] as DataRecord).Cells[SetActiveField].IsActive = true;
                }
                ActiveCellEnable = false;
            }
        }

        private void Canvas_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void xamDataGrid1_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Resolves the pending index to a record when it is within range.
            if (this.xamDataGrid1.Records.Count > 0 && lastSelectionIndex != -1 && lastSelectionIndex < this.xamDataGrid1.Records.Count)
            {
                LastAddedRecord = this.xamDataGrid1.Records[lastSelectionIndex] as DataRecord;
            }
            // Child grids (IsGridParent false) handle the first reset after load here. They either
            // resume editing on the active record's active cell, or start Name editing on a single
            // pending record, or drop SetActiveField.
            if (loaded && !IsGridParent && IsReset)
            {
                loaded = false;
                if (this.xamDataGrid1.Records.Count > 0 && this.xamDataGrid1.ActiveRecord != null)
                {
                    DataRecord r = this.xamDataGrid1.ActiveRecord as DataRecord;
                    this.xamDataGrid1.BringRecordIntoView(r);
                    if (r.DataPresenter.ActiveCell != null)
                    {
                        previouscount = this.xamDataGrid1.Records.Count;
                        this.xamDataGrid1.BringCellIntoView(this.xamDataGrid1.SelectedItems.DataPresenter.ActiveCell);
                        if (this.xamDataGrid1.SelectedItems.DataPresenter.ActiveCell.IsActive)
                        {
                            this.xamDataGrid1.SelectedItems.DataPresenter.ActiveCell.IsSelected = true;
                            this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                            // Returns before the end-of-pass reset, so the pending flags survive
                            // into the next pass.
                            return;
                        }
                    }
                }
                else
                {
                    // Name must be the second or third field for this path.
                    if (LastAddedRecord != null
                        && (LastAddedRecord.FieldLayout.Fields[1].Name.ToString() == "Name" || LastAddedRecord.FieldLayout.Fields[2].Name.ToString() == "Name")
                        && this.xamDataGrid1.Records.Count == 1 && IsStartEditNeeded)
                    {
                        LastAddedRecord.Cells["Name"].IsActive = true;
                        this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                    }
                    else if (!string.IsNullOrEmpty(SetActiveField) && LastAddedRecord != null)
                    {
                        SetActiveField = null;
                    }
                }

            }
            else if (lastSelectionIndex >= 0 && this.xamDataGrid1.Records.Count > 0 && IsDataAdded)
            {
                if (LastAddedRecord != null && LastAddedRecord.FieldLayout.Fields.Count > 1
                    && (LastAddedRecord.FieldLayout.Fields[1].Name.ToString() == "Name" || LastAddedRecord.FieldLayout.Fields.Count > 2 && LastAddedRecord.FieldLayout.Fields[2].Name.ToString() == "Name"))
                {
                    LastAddedRecord.Cells["Name"].IsActive = true;
                    this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                }
                else if (!string.IsNullOrEmpty(SetActiveField) && LastAddedRecord != null)
                {
                    LastAddedRecord.Cells[SetActiveField].IsActive = true;
                    this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                    if (this.xamDataGrid1.ActiveCell != null)
                    {
                        // A selection length of 0 stops the whole text from being highlighted. Any
                        // editor other than a XamTextEditor is cast to XamMaskedEditor.
                        if (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor.GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                        {
                            (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamTextEditor).SelectionLength = 0;
                        }
                        else
                        { (((ValuePresenter)CellValuePresenter.FromCell(this.xamDataGrid1.ActiveCell)).Editor as XamMaskedEditor).SelectionLength = 0; }
                    }
                }
                else
                {
                    this.xamDataGrid1.SelectedItems.Records.Clear();
                    // A pending index past the end, such as 5 with 3 records, falls back to the
                    // first row.
                    if(lastSelectionIndex>=this.xamDataGrid1.Records.Count)
                    {
                        lastSelectionIndex = 0;
                    }
                    this.xamDataGrid1.Records[lastSelectionIndex].IsSelected = true;
                }
                this.xamDataGrid1.BringRecordIntoView(this.xamDataGrid1.Records[lastSelectionIndex]);
            }
            else if (lastSelectionIndex >= 0 && IsDataRemoved && this.xamDataGrid1.Records.Count > 0 && lastSelectionIndex < this.xamDataGrid1.Records.Count)
            {
                this.xamDataGrid1.Records[lastSelectionIndex].IsSelected = true;
                this.xamDataGrid1.BringRecordIntoView(this.xamDataGrid1.Records[lastSelectionIndex]);
            }
            else if (this.xamDataGrid1.ActiveRecord != null && IsEdited == true && IsEnterClicked == true)
            {
                DataRecord r = this.xamDataGrid1.ActiveRecord as DataRecord;
                this.xamDataGrid1.Records[r.Index].IsSelected = true;
                this.xamDataGrid1.BringRecordIntoView(this.xamDataGrid1.Records[r.Index]);
                IsEdited = false;
                IsEnterClicked = false;
            }
            else
            {
                // Otherwise this acts only when the count changed: Name editing starts on a single
                // record, or SetActiveField is dropped.
                if (previouscount != this.xamDataGrid1.Records.Count && LastAddedRecord != null
                    && (LastAddedRecord.FieldLayout.Fields[1].Name.ToString() == "Name" || LastAddedRecord.FieldLayout.Fields[2].Name.ToString() == "Name")
                    && this.xamDataGrid1.Records.Count == 1 && IsStartEditNeeded)
                {
                    LastAddedRecord.Cells["Name"].IsActive = true;
                    this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
                }
                else if (previouscount != this.xamDataGrid1.Records.Count && !string.IsNullOrEmpty(SetActiveField) && LastAddedRecord != null)
                {
                    SetActiveField = null;
                }
            }
            // Every pass that reaches this point clears the pending state, so each burst of
            // collection changes is handled once.
            previouscount = this.xamDataGrid1.Records.Count;
            IsDataAdded = false;
            lastSelectionIndex = -1;
            IsDataRemoved = false;
            LastAddedRecord = null;
            IsReset = false;
            // Counters and buttons are refreshed after every pass, because adds and removes change
            // what can move.
            ToolBarEnabledDisabled();
            var filteredRecords = this.xamDataGrid1.RecordManager.GetFilteredInDataRecords();
            if (filteredRecords != null)
            {
                List<DataRecord> lstFilteredRecords = filteredRecords.ToList();

                lblTotalItems.Text = lstFilteredRecords.Count.ToString();
            }
            else
            {
                lblTotalItems.Text = (sender as XamDataGrid).Records.Count.ToString();
            }
        }

        #endregion

        #region --------------Public properties-------------
        /// <summary>
        /// Exposes the inner grid. Setting it replaces only this field; handlers attached in the
        /// constructor stay on the grid instance they were attached to.
        /// </summary>
        public XamDataGrid RPMGenericGrid
        {
            get
            {
                return xamDataGrid1;
            }
            set
            {
                xamDataGrid1 = value;
            }
        }

        /// <summary>
        /// Stored flag that this code-behind reads only through its own getter.
        /// </summary>
        public bool GridAutoSortAfterValueEdit
        {
            set
            {
                gridAutoSortAfterValueEdit = value;
            }
            get
            {
                return gridAutoSortAfterValueEdit;
            }
        }

        public FieldLayoutCollection FieldLayoutsCol
        {

            get
            {
                return xamDataGrid1.FieldLayouts;
            }
        }

        /// <summary>
        /// Fields of the first layout. At least one layout must exist.
        /// </summary>
        public FieldCollection FieldCollection
        {
            get
            {
                return xamDataGrid1.FieldLayouts[0].Fields;
            }
        }

        public bool? AutoFit
        {
            set
            {
                xamDataGrid1.AutoFit = value;
            }
            get
            {
                return xamDataGrid1.AutoFit;
            }
        }
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(System.Collections.IEnumerable), typeof(RPMDataGrid), new PropertyMetadata(null, DataSource_PropertyChanged));

        /// <summary>The inner grid shows the records of the control's DataSource.</summary>
        private static void DataSource_PropertyChanged(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            (dobj as RPMDataGrid).xamDataGrid1.DataSource = e.NewValue as IEnumerable;
        }
        /// <summary>
        /// Setting this hands the sequence straight to the inner grid. Moves and reorders later
        /// cast that grid's DataSource to ObservableCollection&lt;object&gt;.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }
        /// <summary>
        /// The constructor sets this to true. When it is false, RecordsInViewChanged runs the
        /// post-reset edit restore.
        /// </summary>
        public static readonly DependencyProperty IsGridParentProperty = DependencyProperty.Register("IsGridParent", typeof(bool), typeof(RPMDataGrid));
        public bool IsGridParent
        {
            get { return (bool)GetValue(IsGridParentProperty); }
            set { SetValue(IsGridParentProperty, value); }
        }

        /// <summary>
        /// Help text properties, one per toolbar element. The code-behind only stores them.
        /// </summary>
        public static readonly DependencyProperty HelpStringProperty = DependencyProperty.Register("HelpString", typeof(string), typeof(RPMDataGrid));
        public string HelpString
        {
            get { return (string)GetValue(HelpStringProperty); }
            set { SetValue(HelpStringProperty, value); }
        }
        public static readonly DependencyProperty BtndeleteHelpStringProperty = DependencyProperty.Register("DeleteHelpString", typeof(string), typeof(RPMDataGrid));
        public string DeleteHelpString
        {
            get { return (string)GetValue(BtndeleteHelpStringProperty); }
            set { SetValue(BtndeleteHelpStringProperty, value); }
        }
        public static readonly DependencyProperty BtnduplicateHelpStringProperty = DependencyProperty.Register("DuplicateHelpString", typeof(string), typeof(RPMDataGrid));
        public string DuplicateHelpString
        {
            get { return (string)GetValue(BtnduplicateHelpStringProperty); }
            set { SetValue(BtnduplicateHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnmoveupHelpStringProperty = DependencyProperty.Register("MoveupHelpString", typeof(string), typeof(RPMDataGrid));
        public string MoveupHelpString
        {
            get { return (string)GetValue(BtnmoveupHelpStringProperty); }
            set { SetValue(BtnmoveupHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnmovedownHelpStringProperty = DependencyProperty.Register("MovedownHelpString", typeof(string), typeof(RPMDataGrid));
        public string MovedownHelpString
        {
            get { return (string)GetValue(BtnmovedownHelpStringProperty); }
            set { SetValue(BtnmovedownHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnexportdownHelpStringProperty = DependencyProperty.Register("ExportHelpString", typeof(string), typeof(RPMDataGrid));
        public string ExportHelpString
        {
            get { return (string)GetValue(BtnexportdownHelpStringProperty); }
            set { SetValue(BtnexportdownHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnupdateorderHelpStringProperty = DependencyProperty.Register("UpdateOrderHelpString", typeof(string), typeof(RPMDataGrid));
        public string UpdateOrderHelpString
        {
            get { return (string)GetValue(BtnupdateorderHelpStringProperty); }
            set { SetValue(BtnupdateorderHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnprintHelpStringProperty = DependencyProperty.Register("PrintHelpString", typeof(string), typeof(RPMDataGrid));
        public string PrintHelpString
        {
            get { return (string)GetValue(BtnprintHelpStringProperty); }
            set { SetValue(BtnprintHelpStringProperty, value); }
        }

        public static readonly DependencyProperty BtnmoreHelpStringProperty = DependencyProperty.Register("MoreComboHelpString", typeof(string), typeof(RPMDataGrid));
        public string MoreComboHelpString
        {
            get { return (string)GetValue(BtnmoreHelpStringProperty); }
            set { SetValue(BtnmoreHelpStringProperty, value); }
        }

        /// <summary>
        /// A value of 0 keeps Duplicate enabled whatever the record count.
        /// </summary>
        public static readonly DependencyProperty MaxItemsCountProperty = DependencyProperty.Register("MaxItemsCount", typeof(int), typeof(RPMDataGrid));
        public int MaxItemsCount
        {
            get { return (int)GetValue(MaxItemsCountProperty); }
            set { SetValue(MaxItemsCountProperty, value); }
        }

        /// <summary>
        /// When true, Duplicate ignores MaxItemsCount.
        /// </summary>
        public static readonly DependencyProperty IsGlobalPageGridProperty = DependencyProperty.Register("IsGlobalPageGrid", typeof(bool), typeof(RPMDataGrid));
        public bool IsGlobalPageGrid
        {
            get { return (bool)GetValue(IsGlobalPageGridProperty); }
            set { SetValue(IsGlobalPageGridProperty, value); }
        }

        /// <summary>What the grid shows while it has no records.</summary>
        public static readonly DependencyProperty NoDataContentProperty = DependencyProperty.Register("NoDataContent", typeof(object), typeof(RPMDataGrid));
        public object NoDataContent
        {
            get { return GetValue(NoDataContentProperty); }
            set { SetValue(NoDataContentProperty, value); }
        }

        /// <summary>
        /// Number of positions subtracted from typed Order values before they are mapped to rows.
        /// </summary>
        public static readonly DependencyProperty ReservedRowProperty = DependencyProperty.Register("ReservedRow", typeof(int), typeof(RPMDataGrid));
        public int ReservedRow
        {
            get { return (int)GetValue(ReservedRowProperty); }
            set
            {
                // Only this CLR setter clamps negatives to 0. A value set through SetValue or a
                // binding is stored as given.
                if (value < 0)
                    value = 0;
                SetValue(ReservedRowProperty, value);
            }
        }

        public static readonly DependencyProperty ToolTipvalProperty = DependencyProperty.Register("ToolTipval", typeof(ObservableCollection<string>), typeof(RPMDataGrid));
        public ObservableCollection<string> ToolTipval
        {
            get { return (ObservableCollection<string>)GetValue(ToolTipvalProperty); }
            set { SetValue(ToolTipvalProperty, value); }

        }

        /// <summary>
        /// Caller-supplied list that receives the data items of the selected records after every
        /// selection change. It is filled only if it is a writable IList.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IEnumerable), typeof(RPMDataGrid));
        public IEnumerable SelectedItems
        {
            get { return (IEnumerable)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public GroupByAreaLocation GroupByAreaLocation
        {
            get
            {
                return xamDataGrid1.GroupByAreaLocation;
            }
            set
            {
                xamDataGrid1.GroupByAreaLocation = value;
            }
        }
        /// <summary>
        /// Turning this on adds one XamDataGridDragDropBehavior whose drop callback is
        /// UpdateGridIndexOrder. A behavior with that type name already present stops a second one
        /// from being added. Turning it off removes nothing.
        /// </summary>
        public bool EnableDragDrop
        {
            get
            {
                return enableDragDrop;
            }
            set
            {
                enableDragDrop = value;
                if (enableDragDrop)
                {
                    var behaviors = Interaction.GetBehaviors(xamDataGrid1);
                    foreach (var bvr in behaviors)
                    {
                        if (bvr.GetType().Name == "XamDataGridDragDropBehavior")
                            return;
                    }
                    var behavior = new RPM2_View.Helper.XamDataGridDragDropBehavior();
                    behavior.UpdateGridIndexOrder = new XamDataGridDragDropBehavior.UpdateIndexOrder(UpdateGridIndexOrder);
                    Interaction.GetBehaviors(xamDataGrid1).Add(behavior);
                }
            }
        }

        /// <summary>
        /// Applies queued Order edits through BtnUpdateOrder_Click with a null sender, which skips
        /// its focus selection. When nothing is queued, the drop target in the arguments goes to
        /// ReOrderGridHandler. Afterwards, each dragged record still among the top-level records is
        /// selected again.
        /// </summary>
        public void UpdateGridIndexOrder(ObservableCollection<Record> selectedItems, int targetIndex)
        {
            BtnUpdateOrder_Click(null, new ReOrderEventArgs(targetIndex));
            if (selectedItems != null)
            {
                foreach (var item in selectedItems)
                {
                    if (this.xamDataGrid1.Records.Contains(item))
                    {
                        this.xamDataGrid1.Records[this.xamDataGrid1.Records.IndexOf(item)].IsSelected = true;
                    }
                }
            }
        }

        #region Freeze Column
        public int[] FreezColumnIndex
        {
            set
            {
                freezColumnIndex = value;
            }
            get
            {
                return freezColumnIndex;
            }
        }

        public int[] HyperLinkColumnIndex
        {
            set
            {
                hyperlinkColumnIndex = value;
            }
            get
            {
                return hyperlinkColumnIndex;
            }
        }

        /// <summary>
        /// Name of a field that keeps a row visible only when its value equals "False". It is read
        /// when the grid loads.
        /// </summary>
        public string FilterField { get; set; }

        #endregion Freeze Column


        public ContextMenu SetContextMenu
        {
            get
            {
                return this.xamDataGrid1.ContextMenu;
            }
        }

        public bool? AutoGenerateColumn
        {
            set
            {
                xamDataGrid1.FieldLayoutSettings.AutoGenerateFields = value;
            }
            get
            {
                return xamDataGrid1.FieldLayoutSettings.AutoGenerateFields;
            }
        }

        /// <summary>
        /// Controls the Save button.
        /// </summary>
        public Visibility GlobelSetButtonsVisibility
        {
            set
            {
                BtnSave.Visibility = value;
            }
            get
            {
                return BtnSave.Visibility;
            }
        }

        public Visibility BrowseButtonVisibility
        {
            set
            {
                BtnBrowse.Visibility = value;
            }
            get
            {
                return BtnBrowse.Visibility;
            }
        }

        /// <summary>
        /// Stored only. It does not change BtnUpdateOrder.
        /// </summary>
        public Visibility UpdateOrderButtonVisibility { get; set; }

        public Visibility MoveUpButtonVisibility
        {
            set
            {
                BtnMoveUp.Visibility = value;
            }
            get
            {
                return BtnMoveUp.Visibility;
            }
        }

        public Visibility MoveDownButtonVisibility
        {
            set
            {
                BtnMoveDown.Visibility = value;
            }
            get
            {
                return BtnMoveDown.Visibility;
            }
        }

        public Visibility DeleteButtonVisibility
        {
            set
            {
                BtnDelete.Visibility = value;
            }
            get
            {
                return BtnDelete.Visibility;
            }
        }

        /// <summary>
        /// The setter ignores its value and the getter always returns Collapsed.
        /// </summary>
        public Visibility InsertButtonVisibility
        {
            set
            {
            }
            get
            {
                return Visibility.Collapsed;
            }
        }

        public Visibility DuplicateButtonVisibility
        {
            set
            {
                BtnDuplicate.Visibility = value;
            }
            get
            {
                return BtnDuplicate.Visibility;
            }
        }

        public Visibility MoreComboEditorVisibility
        {
            set
            {
                MoreComboEditor.Visibility = value;
            }
            get
            {
                return MoreComboEditor.Visibility;
            }
        }

        public ComboBox ToolBarMoreComboEditor
        {
            get
            {
                return this.MoreComboEditor;
            }
        }

        public static readonly DependencyProperty MoreComboItemSourceProperty = DependencyProperty.Register("MoreComboItemSource", typeof(IEnumerable), typeof(RPMDataGrid));
        public IEnumerable MoreComboItemSource
        {
            get
            {
                return (IEnumerable)GetValue(MoreComboItemSourceProperty);
            }
            set { SetValue(MoreComboItemSourceProperty, value); }
        }

        public static readonly DependencyProperty EditButtonVisibilityProperty =
            DependencyProperty.Register("EditButtonVisibility", typeof(bool), typeof(RPMDataGrid), new PropertyMetadata(false));
        public bool EditButtonVisibility
        {
            get { return (bool)GetValue(EditButtonVisibilityProperty); }
            set { SetValue(EditButtonVisibilityProperty, value); }
        }
        #endregion-----------------Public properties-------------

        #region-------------Internal Buttons Handlers---------
        //Toolbar Events
        public enum ButtonNames
        {
            /// <summary>
            /// Member names must equal the x:Name of the toolbar controls, because the click
            /// handlers parse the sender's Name into this enum.
            /// </summary>
            BtnUpdateOrder, BtnBrowse, BtnMoveUp, BtnMoveDown, BtnDeleteIcon, BtnDuplicateIcon, BtnInsert
        };
        private void ToolBarButtonClick(object sender, RoutedEventArgs e)
        {
            // Only BtnBrowse is forwarded from here. ToolBarsButtonClick is raised without a null
            // check, so it needs a subscriber.
            if (Enum.IsDefined(typeof(ButtonNames), ((Control)sender).Name))
            {
                ButtonNames enumElement = (ButtonNames)Enum.Parse(typeof(ButtonNames), ((Control)sender).Name);
                switch (enumElement)
                {
                    case ButtonNames.BtnBrowse:
                        ToolBarsButtonClick(ButtonNames.BtnBrowse, e);
                        break;
                }
            }
        }
        private void ToolBarImageButtonClick(object sender, MouseButtonEventArgs e)
        {
            // Image buttons are Grids named after the enum. The delete and duplicate icons are
            // forwarded, while move up and move down shift only the first selected record by one
            // place in the data source.
            Grid grid = sender as Grid;
            if (Enum.IsDefined(typeof(ButtonNames), grid.Name))
            {
                ButtonNames enumElement = (ButtonNames)Enum.Parse(typeof(ButtonNames), grid.Name.ToString());
                switch (enumElement)
                {
                    case ButtonNames.BtnDeleteIcon:
                        ToolBarsButtonClick(ButtonNames.BtnDeleteIcon, e);
                        break;
                    case ButtonNames.BtnDuplicateIcon:
                        ToolBarsButtonClick(ButtonNames.BtnDuplicateIcon, e);
                        break;
                    case ButtonNames.BtnMoveUp:
                        if (xamDataGrid1.SelectedItems.Records.Count >= 1)
                        {
                            // For example, a first selected record at index 3 moves to 2. At index
                            // 0 nothing moves.
                            if (xamDataGrid1.SelectedItems.Records[0].Index > 0)
                            {
                                ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(xamDataGrid1.SelectedItems.Records[0].Index, xamDataGrid1.SelectedItems.Records[0].Index - 1);
                            }
                        }
                        break;
                    case ButtonNames.BtnMoveDown:
                        if (xamDataGrid1.SelectedItems.Records.Count >= 1)
                        {
                            if (xamDataGrid1.SelectedItems.Records[0].Index < xamDataGrid1.Records.Count - 1)
                            {
                                ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(xamDataGrid1.SelectedItems.Records[0].Index, xamDataGrid1.SelectedItems.Records[0].Index + 1);
                            }
                        }
                        break;
                }
            }
        }
        private void SetFixedRows()
        {
            // Field 0 is always pinned, and each index n pins field n+1. For example, {0, 2} pins
            // fields 0, 1 and 3.
            if (freezColumnIndex != null && freezColumnIndex.Length > 0 && this.xamDataGrid1.Records.Count > 0)
            {
                this.xamDataGrid1.Records[0].FieldLayout.Fields[0].FixedLocation = FixedFieldLocation.FixedToNearEdge;
                foreach (int nRow in freezColumnIndex)
                {
                    //To freeze the Serial number by default
                    int nFreezRow = nRow + 1;
                    this.xamDataGrid1.Records[0].FieldLayout.Fields[nFreezRow].FixedLocation = FixedFieldLocation.FixedToNearEdge;
                }
            }
        }

        public void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Forwards new RoutedEventArgs rather than the click's own arguments.
            if (BtnEditClickHandler != null)
            {
                BtnEditClickHandler(sender, new RoutedEventArgs());
            }
        }
        private void SetHyperlinkColumn()
        {
            // For each index below the field count, the field's current cell style is wrapped in a
            // derived style that adds a left-button preview handler. Indexes at or beyond the
            // count are skipped.
            if (hyperlinkColumnIndex != null && hyperlinkColumnIndex.Length > 0 && this.xamDataGrid1.Records.Count > 0)
            {
                foreach (int nRow in hyperlinkColumnIndex)
                {
                    if (this.xamDataGrid1.Records[0].FieldLayout.Fields.Count > nRow)
                    {
                        Style oVal = new Style(typeof(CellValuePresenter), this.xamDataGrid1.Records[0].FieldLayout.Fields[nRow].Settings.CellValuePresenterStyle);
                        oVal.Setters.Add(new EventSetter(FrameworkElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(HyperLinkFieldClick)));
                        this.xamDataGrid1.Records[0].FieldLayout.Fields[nRow].Settings.CellValuePresenterStyle = oVal;
                        // Set after the first style is attached, which stops the retry from
                        // Records_CollectionChanged.
                        isHyperlinkColumnSetted = true;
                    }
                }
            }
        }
        private void HyperLinkFieldClick(object sender, MouseButtonEventArgs e)
        {
            if (HyperlinkClick != null)
            {
                // Acts only on a double click with a listener attached. HyperLinkSelectedObject is
                // set first so handlers can read it.
                if (e.ClickCount == 2)
                {
                    HyperLinkSelectedObject = (sender as CellValuePresenter).Record.DataItem;
                    HyperlinkClick(sender, e);
                }
            }
        }

        public static readonly DependencyProperty HyperLinkSelectedObjectProperty = DependencyProperty.Register("HyperLinkSelectedObject", typeof(Object), typeof(RPMDataGrid));
        public Object HyperLinkSelectedObject
        {
            get { return GetValue(HyperLinkSelectedObjectProperty); }
            set { SetValue(HyperLinkSelectedObjectProperty, value); }
        }

        /// <summary>
        /// Data-item index of the row last right-clicked, set before InsertGridHandler is raised.
        /// </summary>
        public static readonly DependencyProperty IndexToInsetProperty = DependencyProperty.Register("IndexToInset", typeof(int), typeof(RPMDataGrid));
        public int IndexToInset
        {
            get { return (int)GetValue(IndexToInsetProperty); }
            set { SetValue(IndexToInsetProperty, value); }
        }
        public void BtnUpdateOrder_Click(object sender, EventArgs e)
        {
            // Handlers can cancel the reorder by leaving IsGlobalset false.
            if (GlobalsetCheckGridHandler != null)
            {
                GlobalsetCheckGridHandler(sender, new RoutedEventArgs());
            }
            if (!IsGlobalset)
            {
                IsGlobalset = false;
            }
            else
            {
                int i = 0;
                int focusIndex = 0;
                // Each move is first applied to this copy, so the first-item check runs before the
                // real collection changes.
                ObservableCollection<object> itemsSource = new ObservableCollection<object>(((XamDataGrid)xamDataGrid1).DataSource.Cast<object>());
                // Distinct keeps first-occurrence order, so rows move in the order their Order
                // cells were first edited.
                var lstOrderFieldEditedIndex = orderFieldEditedIndex.Distinct();
                foreach (int index in lstOrderFieldEditedIndex)
                {
                    DataRecord c = ((DataRecord)(xamDataGrid1.Records[index]));

                    if (c.Cells[1].ConvertedValue == null)
                        orderValue = 0;
                    else if (c.Cells[1].ConvertedValue is string)
                        orderValue = Convert.ToInt32(c.Cells[1].ConvertedValue, CultureInfo.InvariantCulture);
                    else
                        orderValue = (int)c.Cells[1].ConvertedValue;
                    orderValue -= ReservedRow;
                    // The first queued row decides the row to select afterwards. With 10 records,
                    // an order of 15 gives 10, 0 or less gives 0, and 4 gives 4. A nonzero result
                    // selects record result-1.
                    if (i == 0)
                    {
                        if (orderValue > xamDataGrid1.Records.Count)
                        {
                            focusIndex = xamDataGrid1.Records.Count;
                        }
                        else if (orderValue <= 0)
                        {
                            focusIndex = 0;
                        }
                        else
                        {
                            focusIndex = orderValue;
                        }
                    }
                    // Values past the record count send the row to the last position, values of 0
                    // or below to the first, and values from 1 to the count to value-1. For
                    // example, order 3 moves index 6 to index 2.
                    if (orderValue > xamDataGrid1.Records.Count)
                    {
                        itemsSource.Move(index, xamDataGrid1.Records.Count - 1);
                        // If the trial leaves an OpenSkySystem item first, a message is shown and
                        // the method returns. Moves from earlier iterations stay applied, and the
                        // queue is not cleared.
                        if (itemsSource != null && itemsSource.First() is OpenSkySystem)
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenSkyValidation").ToString(), "", MessageBoxButton.OK);
                            return;
                        }
                        ((ObservableCollection<object>)(xamDataGrid1.DataSource)).Move(index, xamDataGrid1.Records.Count - 1);
                    }
                    else if (orderValue <= 0)
                    {
                        itemsSource.Move(index, 0);
                        if (itemsSource != null && itemsSource.First() is OpenSkySystem)
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenSkyValidation").ToString(), "", MessageBoxButton.OK);
                            return;
                        }
                        ((ObservableCollection<object>)(xamDataGrid1.DataSource)).Move(index, 0);
                    }
                    else if (orderValue > 0 || orderValue < xamDataGrid1.Records.Count)
                    {
                        itemsSource.Move(index, orderValue - 1);
                        if (itemsSource != null && itemsSource.First() is OpenSkySystem)
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenSkyValidation").ToString(), "", MessageBoxButton.OK);
                            return;
                        }
                        ((ObservableCollection<object>)(xamDataGrid1.DataSource)).Move(index, orderValue - 1);
                    }
                    i++;
                    // Raised once per moved row with its target index.
                    if (ReOrderGridHandler != null)
                        ReOrderGridHandler(sender, new ReOrderEventArgs(orderValue - 1));
                }
                xamDataGrid1.SelectedItems.Records.Clear();
                // A null sender, as from drag-and-drop, skips selecting and scrolling to the focus
                // row.
                if (sender != null)
                {
                    if (focusIndex == 0)
                    {
                        xamDataGrid1.Records[focusIndex].IsSelected = true;
                        xamDataGrid1.BringRecordIntoView(this.xamDataGrid1.Records[focusIndex]);
                    }
                    else
                    {
                        xamDataGrid1.Records[focusIndex - 1].IsSelected = true;
                        xamDataGrid1.BringRecordIntoView(this.xamDataGrid1.Records[focusIndex - 1]);
                    }
                }
                lastSelectionIndex = -1;
                BtnUpdateOrder.IsEnabled = false;
                // With nothing queued, the incoming arguments go to ReOrderGridHandler. They
                // arrive as null unless e is a ReOrderEventArgs.
                if (lstOrderFieldEditedIndex.Distinct().Count() <= 0)
                {
                    if (ReOrderGridHandler != null)
                        ReOrderGridHandler(sender, e as ReOrderEventArgs);
                }
                orderFieldEditedIndex.Clear();
            }
        }

        public void InsertRow(object sender, RoutedEventArgs e)
        {
            if (btnInsertClickHandler != null)
                btnInsertClickHandler(sender, e);
        }
        public void BtnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalsetCheckGridHandler != null)
            {
                GlobalsetCheckGridHandler(sender, new RoutedEventArgs());
            }
            if (!IsGlobalset)
            {
                IsGlobalset = false;
            }
            else
            {
                List<object> cellItems = new List<object>();
                if (this.xamDataGrid1.SelectedItems.Records.Count > 0)
                {
                    // The grouped path runs when the first selected record is a DataRecord whose
                    // item has an Order property. Otherwise only the first selected record moves
                    // up one place.
                    if (this.xamDataGrid1.SelectedItems.Records[0].GetType() == typeof(DataRecord)
                        && ((DataRecord)xamDataGrid1.SelectedItems.Records[0]).DataItem.GetType().GetProperty("Order") != null)
                    {
                        foreach (Record item in this.xamDataGrid1.SelectedItems.Records)
                        {
                            if (item is DataRecord)
                            {
                                cellItems.Add((item as DataRecord).DataItem);
                            }
                        }
                        bool isBorder = false;
                        int firstElement = 0;
                        ObservableCollection<object> itemscollection = new ObservableCollection<object>(((XamDataGrid)xamDataGrid1).DataSource.Cast<object>());
                        bool isItemScourceChanged = false;
                        List<int> lstItemMovedIndex = new List<int>();
                        // Items are taken in ascending Order. A run of selected items already at
                        // the top stays put: isBorder holds while each index equals firstElement,
                        // which counts up from 0. For example, with indexes 0, 1 and 4 selected, 0
                        // and 1 stay and 4 moves to 3.
                        foreach (var c in cellItems.OrderBy(o => o.GetType().GetProperty("Order").GetValue(o, null)))
                        {
                            if (c != null)
                            {
                                // Positions are read from the real data source, which does not
                                // change until every trial move is done.
                                var index = ((ObservableCollection<object>)xamDataGrid1.DataSource).IndexOf(c);
                                if (index == 0)
                                    isBorder = true;
                                if (isBorder)
                                {
                                    if (firstElement == index)
                                        firstElement++;
                                    else
                                        isBorder = false;
                                }
                                if (!isBorder)
                                {
                                    if (index - 1 > -1)
                                    {
                                        itemscollection.Move(index, index - 1);
                                        lstItemMovedIndex.Add(index);
                                        isItemScourceChanged = true;
                                        isBorder = true;
                                        firstElement = 1;
                                    }
                                    else
                                    {

                                        isBorder = true;
                                    }
                                }
                            }
                        }
                        if (isItemScourceChanged)
                        {
                            // All moves are refused if the trial leaves an OpenSkySystem item
                            // first.
                            if (itemscollection != null && itemscollection.First() is OpenSkySystem)
                            {
                                RPMMessageBox.Show(Translate.Translate("OpenSkyValidation").ToString(), "", MessageBoxButton.OK);
                                return;
                            }
                            if (lstItemMovedIndex.Count > 0)
                            {
                                // Each recorded index moves up one place in the real collection,
                                // in trial order, and ReOrderGridHandler receives the new index.
                                foreach (int itemMovedIndex in lstItemMovedIndex)
                                {
                                    ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(itemMovedIndex, itemMovedIndex - 1);
                                    if (ReOrderGridHandler != null)
                                        ReOrderGridHandler(sender, new ReOrderEventArgs(itemMovedIndex - 1));
                                }
                            }
                            if (MoveUpandDownPerformed != null)
                            {
                                MoveUpandDownPerformed(null, null);
                            }
                        }
                    }
                    else
                    {
                        if (this.xamDataGrid1.SelectedItems.Records[0].Index > 0)
                        {
                            ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(xamDataGrid1.SelectedItems.Records[0].Index, xamDataGrid1.SelectedItems.Records[0].Index - 1);
                        }
                    }
                }
            }
        }

        public void BtnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalsetCheckGridHandler != null)
            {
                GlobalsetCheckGridHandler(sender, new RoutedEventArgs());
            }
            if (!IsGlobalset)
            {
                IsGlobalset = false;
            }
            else
            {
                List<object> cellItems = new List<object>();
                if (this.xamDataGrid1.SelectedItems.Records.Count > 0)
                {
                    // Same split as move-up: the grouped path needs an Order property on the first
                    // selected item. Otherwise only the first selected record moves down one
                    // place.
                    if (this.xamDataGrid1.SelectedItems.Records[0].GetType() == typeof(DataRecord)
                        && ((DataRecord)xamDataGrid1.SelectedItems.Records[0]).DataItem.GetType().GetProperty("Order") != null)
                    {
                        foreach (Record item in this.xamDataGrid1.SelectedItems.Records)
                        {
                            if (item is DataRecord)
                            {
                                cellItems.Add((item as DataRecord).DataItem);
                            }
                        }

                        bool isBorder = false;
                        int lastElement = 0;
                        ObservableCollection<object> itemscollection = new ObservableCollection<object>(((XamDataGrid)xamDataGrid1).DataSource.Cast<object>());
                        bool isItemScourceChanged = false;
                        List<int> lstItemMovedIndex = new List<int>();
                        // Items are taken in descending Order. The last index comes from the
                        // filtered-in count when available, so a selected row at or past the last
                        // visible position starts a run that stays put. For example, with 6
                        // visible records and indexes 5, 4 and 1 selected, 5 and 4 stay and 1
                        // moves to 2.
                        foreach (var c in cellItems.OrderByDescending(o => o.GetType().GetProperty("Order").GetValue(o, null)))
                        {
                            if (c != null)
                            {
                                var index = ((ObservableCollection<object>)xamDataGrid1.DataSource).IndexOf(c);
                                // The filtered-in records are queried again for each selected
                                // item.
                                IEnumerable<DataRecord> filteredRecords = xamDataGrid1.RecordManager.GetFilteredInDataRecords();
                                int itemCount = 0;
                                if (filteredRecords != null)
                                {
                                    itemCount = filteredRecords.ToList().Count - 1;
                                }
                                else
                                {
                                    itemCount = ((ObservableCollection<object>)xamDataGrid1.DataSource).Count() - 1;
                                }
                                if (index >= itemCount)
                                {
                                    isBorder = true;
                                    lastElement = index;
                                }
                                if (isBorder)
                                {
                                    if (lastElement == index)
                                        lastElement--;
                                    else
                                        isBorder = false;
                                }
                                if (!isBorder)
                                {
                                    itemscollection.Move(index, index + 1);
                                    lstItemMovedIndex.Add(index);
                                    isItemScourceChanged = true;
                                }
                            }
                        }
                        if (isItemScourceChanged)
                        {
                            // All moves are refused if the trial leaves an OpenSkySystem item
                            // first.
                            if (itemscollection != null && itemscollection.First() is OpenSkySystem)
                            {
                                RPMMessageBox.Show(Translate.Translate("OpenSkyValidation").ToString(), "", MessageBoxButton.OK);
                                return;
                            }
                            if (lstItemMovedIndex.Count > 0)
                            {
                                foreach (int itemMovedIndex in lstItemMovedIndex)
                                {
                                    ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(itemMovedIndex, itemMovedIndex + 1);
                                    if (ReOrderGridHandler != null)
                                        ReOrderGridHandler(sender, new ReOrderEventArgs(itemMovedIndex + 1));
                                }
                            }
                            if (MoveUpandDownPerformed != null)
                            {
                                MoveUpandDownPerformed(null, null);
                            }
                        }
                    }
                    else
                    {
                        if (this.xamDataGrid1.SelectedItems.Records[0].Index < xamDataGrid1.Records.Count - 1)
                        {
                            ((ObservableCollection<object>)xamDataGrid1.DataSource).Move(xamDataGrid1.SelectedItems.Records[0].Index, xamDataGrid1.SelectedItems.Records[0].Index + 1);
                        }
                    }
                }
            }
        }
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (btnSaveClickHandler != null)
                btnSaveClickHandler(sender, e);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (btnCancelClickHandler != null)
                btnCancelClickHandler(sender, e);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (btnDeleteClickHandler != null)
                btnDeleteClickHandler(sender, e);
            // Returns focus to the grid after the delete handlers have run.
            xamDataGrid1.Focus();
        }

        private void BtnDuplicate_Click(object sender, RoutedEventArgs e)
        {
            if (btnDuplicateClickHandler != null)
                btnDuplicateClickHandler(sender, e);
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            // Finds the enclosing PersonalityPanelView and asks its view model, located by
            // Caliburn.Micro, to export. Outside such a view nothing happens.
            var parent = CommonFunctionalities.FindParent<RPM2_View.Views.Personality.PersonalityPanelView>(this);
            PersonalityPanelViewModel ViewModel = null;
            if (parent != null)
            {
                ViewModel = (PersonalityPanelViewModel)ViewModelLocator.LocateForView(parent);
            }
            if (ViewModel != null)
            {
                ViewModel.ExportClick();
            }
        }

        private void XamTextEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps a single paste handler when the editor is loaded again.
            System.Windows.DataObject.RemovePastingHandler((XamTextEditor)sender, PasteHandler);
            System.Windows.DataObject.AddPastingHandler((XamTextEditor)sender, PasteHandler);
        }

        //To restrict user from copy paste
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            // Only the string form of the pasted data is checked. A paste with no string form, or
            // with any character outside IsAlphabetic's set, is cancelled.
            object pastedData = e.DataObject.GetData(typeof(string));
            bool copyIsValid = pastedData != null && IsAlphabetic(pastedData.ToString());
            if (!copyIsValid)
                e.CancelCommand();
        }
        private bool IsAlphabetic(string s)
        {
            // Accepts one or more characters from this class: ASCII letters and digits,
            // parentheses, angle brackets, backslash, slash, @, space, underscore, asterisk, dot,
            // and the range from + to =. That range also admits comma, hyphen, colon and
            // semicolon. An empty string fails because of the +.
            Regex r = new Regex(@"^[a-zA-Z0-9()<>\\\/+-=@ _ * .]+$");
            return r.IsMatch(s);
        }
        //To remove space
        private void XamTextEditor_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            // Any text containing a space is set back to its previous value, so spaces typed or
            // pasted are dropped.
            if (e.NewValue.Contains(' '))
                (sender as XamTextEditor).Value = e.OldValue;
        }

        private void XamTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key other than Enter, Tab and Escape is blocked unless listed. The list covers
            // D0 through Z (digits and letters) without Shift, letters with Shift, number-pad
            // digits, and selected symbol keys. The tests against Shift also pass when Ctrl or Alt
            // is held.
            if (e.Key != Key.Enter && e.Key != Key.Tab && e.Key != Key.Escape)
            {
                if (!((Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D2) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D9) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D0) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPlus) ||
                    e.Key == Key.Add || e.Key == Key.OemMinus || e.Key == Key.Subtract ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem8) ||
                    e.Key == Key.Multiply ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem102) ||
                    e.Key == Key.Divide ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Decimal) ||
                    e.Key == Key.Decimal || e.Key == Key.OemPeriod ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Space) ||
                    e.Key == Key.Oem102 ||
                    (Keyboard.Modifiers != ModifierKeys.Shift && e.Key == Key.Oem5) ||
                    (Keyboard.Modifiers != ModifierKeys.Shift && e.Key == Key.Oem2) ||
                    e.Key == Key.Space || e.Key == Key.OemPlus ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem102) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                    (Keyboard.Modifiers != ModifierKeys.Shift && e.Key >= Key.D0 && e.Key <= Key.Z) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key >= Key.A && e.Key <= Key.Z) ||
                    (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)))
                    e.Handled = true;
            }
        }

        private void InfoRectangle_MouseLeave(object sender, MouseEventArgs e)
        {
            // Closes and releases the info tooltip when the pointer leaves its rectangle.
            if (_InfoObjToolTip != null)
            {
                if (_InfoObjToolTip.IsOpen == true)
                    _InfoObjToolTip.StaysOpen = false;
                _InfoObjToolTip.IsOpen = false;
                _InfoObjToolTip = null;
            }
        }

        private void XamDataGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Object objPillamSource = e.OriginalSource;
            // A click on an info rectangle opens its tooltip and stops here.
            if (objPillamSource is Rectangle)
            {
                Rectangle InfoMouseLeave = objPillamSource as Rectangle;
                if (InfoMouseLeave != null)
                {
                    if (InfoMouseLeave.ToolTip != null && !(InfoMouseLeave.ToolTip is ToolTip))
                    {
                        ShowOpenSkyToolTip(e, InfoMouseLeave);
                        return;
                    }
                }
            }
            else
            {
                // Clicks landing directly on a cell, row presenter or editor pass through
                // unchanged.
                if (objPillamSource is CellValuePresenter || objPillamSource is Infragistics.Windows.DataPresenter.DataRecordPresenter || objPillamSource is ValueEditor)
                {
                    return;
                }
                else
                {
                    DependencyObject selectedformat = Infragistics.Windows.Utilities.GetAncestorFromType((e.OriginalSource as DependencyObject), typeof(Infragistics.Windows.DataPresenter.CellValuePresenter), false);

                    CellValuePresenter cellValuePresenter = selectedformat as CellValuePresenter;
                    if (null != (selectedformat))
                    {
                        // The open edit is committed when the click hits a cell that is read-only
                        // or not active.
                        if (!((Infragistics.Windows.Editors.ValuePresenter)(cellValuePresenter)).IsEditingAllowed || !cellValuePresenter.IsActive)
                        {

                            var grid = sender as XamDataGrid;
                            IsEdited = true;
                            grid.ExecuteCommand(Infragistics.Windows.DataPresenter.DataPresenterCommands.EndEditModeAndAcceptChanges);
                        }
                    }

                    // A click outside any cell also commits the open edit and marks the grid
                    // edited.
                    if (null == (selectedformat))
                    {
                        var grid = sender as XamDataGrid;
                        IsEdited = true;
                        grid.ExecuteCommand(Infragistics.Windows.DataPresenter.DataPresenterCommands.EndEditModeAndAcceptChanges);
                    }

                    // A click outside the grid itself discards any edit still open.
                    if ((Infragistics.Windows.Utilities.GetAncestorFromType((e.OriginalSource as DependencyObject), typeof(Infragistics.Windows.DataPresenter.XamDataGrid), false)) == null)
                    {
                        if (this.xamDataGrid1.ActiveCell != null
                            && this.xamDataGrid1.ActiveCell.IsInEditMode)
                        {
                            this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndDiscardChanges);
                        }

                    }
                }
            }

        }

        private void ShowOpenSkyToolTip(MouseButtonEventArgs e, Rectangle InfoMouseLeave)
        {
            // The leave handler is attached on every call.
            InfoMouseLeave.MouseLeave += new MouseEventHandler(InfoRectangle_MouseLeave);
            // The previous tooltip is released with StaysOpen turned off before the new one opens.
            if (_InfoObjToolTip != null)
            {
                if (_InfoObjToolTip.IsOpen == true)
                    _InfoObjToolTip.StaysOpen = false;
                _InfoObjToolTip = null;
            }
            // The rectangle's tooltip content is moved into a sticky ToolTip that opens
            // immediately.
            _InfoObjToolTip = new ToolTip
            {
                Content = InfoMouseLeave.ToolTip,
                StaysOpen = true,
                IsOpen = true
            };

            // Marks the click handled so the grid does not act on it.
            e.Handled = true;
        }
        #endregion ---------------Internal Buttons Handlers---------

        /// <summary>
        /// When true, the control collapses whenever the grid has no records.
        /// </summary>
        public static readonly DependencyProperty CollapseEmptyHeaderProperty = DependencyProperty.Register("CollapseEmptyHeader", typeof(bool), typeof(RPMDataGrid), new PropertyMetadata(false));
        public bool CollapseEmptyHeader
        {
            get { return (bool)GetValue(CollapseEmptyHeaderProperty); }
            set { SetValue(CollapseEmptyHeaderProperty, value); }
        }

        private void SetScreenSizeToRPMDataGrid()
        {
            // For example, a maximized width of 1920 gives a MaxScreenWidth of 1535.
            MaxScreenWidth = System.Windows.SystemParameters.MaximizedPrimaryScreenWidth - 385;
            MaxScreenHeight = System.Windows.SystemParameters.MaximizedPrimaryScreenHeight - 385;
        }

        /// <summary>
        /// Updated after mouse and key release, but only when the active cell is in one of the
        /// listed columns.
        /// </summary>
        public static readonly DependencyProperty CurrentActiveCellProperty = DependencyProperty.Register("CurrentActiveCell", typeof(Cell), typeof(RPMDataGrid));
        public Cell CurrentActiveCell
        {
            get
            {
                return (Cell)GetValue(CurrentActiveCellProperty);
            }
            set
            {
                SetValue(CurrentActiveCellProperty, value);
            }
        }

        private void SetCurrentActiveCell()
        {
            string[] columnsArray = { "ChannelName", "TxFreq", "RxFreq", "ScanListMember", "Scan" };

            // A cell in any other column leaves the previous value in place.
            if (xamDataGrid1.ActiveCell != null && columnsArray.Contains(xamDataGrid1.ActiveCell.Field.Name))
            {
                CurrentActiveCell = xamDataGrid1.ActiveCell;
            }
        }
    }
}
