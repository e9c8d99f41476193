// Stand-in for the Infragistics WPF v16.1 data presenter (Infragistics.Windows.DataPresenter: XamDataGrid,
// field layouts, fields, records, cells and their presenters, DataPresenterCommands), not served. Plain
// stand-in: the types and members 016 uses, no data binding, record creation, layout or rendering logic
// (the grid holds no records; commands do nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public class DataPresenterBase : Control
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(DataPresenterBase));
        public static readonly RoutedEvent CellActivatedEvent = EventManager.RegisterRoutedEvent(
            "CellActivated", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataPresenterBase));
        /// <summary>
        /// Setting DataSource stores the value only: no records are generated, so Records stays
        /// empty unless code adds to it, whereas the Infragistics grid builds its records from the
        /// data source.
        /// </summary>
        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public FieldLayoutCollection FieldLayouts { get; } = new FieldLayoutCollection();
        public FieldSettings FieldSettings { get; set; } = new FieldSettings();
        public FieldLayoutSettings FieldLayoutSettings { get; set; } = new FieldLayoutSettings();
        public GroupByAreaLocation GroupByAreaLocation { get; set; }
        public RecordCollectionBase Records { get; } = new RecordCollectionBase();
        /// <summary>
        /// ViewableRecords is the very same collection as Records here, while in Infragistics it
        /// holds only the records currently visible.
        /// </summary>
        public RecordCollectionBase ViewableRecords => Records;
        public SelectedItemHolder SelectedItems { get; }
        public RecordManager RecordManager { get; } = new RecordManager();
        public Cell ActiveCell { get; set; }
        public Record ActiveRecord { get; set; }
        public object ActiveDataItem { get; set; }
        public bool? AutoFit { get; set; }
        public ScrollingMode ScrollingMode { get; set; }
        public UpdateMode UpdateMode { get; set; }
        public DataPresenterBase() { SelectedItems = new SelectedItemHolder(this); }
        /// <summary>
        /// Executes nothing and always returns false, whereas the Infragistics grid runs the
        /// command against itself.
        /// </summary>
        public bool ExecuteCommand(RoutedCommand command) => false;
        public void BringCellIntoView(Cell cell) { }
        public void BringRecordIntoView(Record record) { }
        /// <summary>
        /// Always an empty array, even when Records is not empty.
        /// </summary>
        public Record[] GetRecordsInView(bool recordsInViewOnly) => new Record[0];
        /// <summary>
        /// This stub never raises any of these events, while the Infragistics grid raises them as
        /// records, cells, edit mode, selection and sorting change.
        /// </summary>
        public event EventHandler<AssigningFieldLayoutToItemEventArgs> AssigningFieldLayoutToItem;
        public event EventHandler<CellChangedEventArgs> CellChanged;
        public event EventHandler<CellUpdatedEventArgs> CellUpdated;
        public event EventHandler<CellsInViewChangedEventArgs> CellsInViewChanged;
        public event EventHandler<EditModeEndedEventArgs> EditModeEnded;
        public event EventHandler<EditModeEndingEventArgs> EditModeEnding;
        public event EventHandler<EditModeStartedEventArgs> EditModeStarted;
        public event EventHandler<EditModeStartingEventArgs> EditModeStarting;
        public event EventHandler<FieldLayoutInitializedEventArgs> FieldLayoutInitialized;
        public event EventHandler<FieldPositionChangedEventArgs> FieldPositionChanged;
        public event EventHandler<InitializeRecordEventArgs> InitializeRecord;
        public event EventHandler<InitializeRecordEventArgs> InitializeRecordDirect;
        public event EventHandler<RecordAddedEventArgs> RecordAdded;
        public event EventHandler<RecordAddingEventArgs> RecordAdding;
        public event EventHandler<RecordCollapsedEventArgs> RecordCollapsed;
        public event EventHandler<RecordExpandingEventArgs> RecordExpanding;
        public event EventHandler<RecordsDeletingEventArgs> RecordsDeleting;
        public event EventHandler<RecordsInViewChangedEventArgs> RecordsInViewChanged;
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<SelectedItemsChangingEventArgs> SelectedItemsChanging;
        public event EventHandler<SortingEventArgs> Sorting;
    }

    public class XamDataGrid : DataPresenterBase { }

    public static class DataPresenterCommands
    {
        public static readonly RoutedCommand StartEditMode = new RoutedCommand("StartEditMode", typeof(DataPresenterCommands));
        public static readonly RoutedCommand EndEditModeAndAcceptChanges = new RoutedCommand("EndEditModeAndAcceptChanges", typeof(DataPresenterCommands));
        public static readonly RoutedCommand EndEditModeAndDiscardChanges = new RoutedCommand("EndEditModeAndDiscardChanges", typeof(DataPresenterCommands));
    }

    /// <summary>The selected records and cells, enumerable as selectable items.</summary>
    public class SelectedItemHolder : IEnumerable<ISelectableItem>
    {
        public IEnumerator<ISelectableItem> GetEnumerator() => Records.Cast<ISelectableItem>().Concat(Cells).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        internal SelectedItemHolder(DataPresenterBase owner) { DataPresenter = owner; }
        public DataPresenterBase DataPresenter { get; }
        public SelectedRecordCollection Records { get; } = new SelectedRecordCollection();
        public ObservableCollection<Cell> Cells { get; } = new ObservableCollection<Cell>();
    }

    public class SelectedRecordCollection : ObservableCollection<Record>
    {
        public void AddRange(Record[] records) { foreach (var r in records) Add(r); }
    }

    public class RecordManager
    {
        /// <summary>
        /// Both methods always yield nothing, whereas the Infragistics record manager yields the
        /// data records that pass or fail the record filters.
        /// </summary>
        public IEnumerable<DataRecord> GetFilteredInDataRecords() => Enumerable.Empty<DataRecord>();
        public IEnumerable<DataRecord> GetFilteredOutDataRecords() => Enumerable.Empty<DataRecord>();
    }

    public class RecordCollectionBase : ObservableCollection<Record>
    {
        public FieldLayout FieldLayout { get; set; }
        public Record ParentRecord { get; set; }
        public DataRecord ParentDataRecord { get; set; }
        /// <summary>
        /// Neither method changes any record's IsExpanded flag here.
        /// </summary>
        public void ExpandAll(bool recursive) { }
        public void CollapseAll(bool recursive) { }
    }

    public class Record : ISelectableItem
    {
        public FieldLayout FieldLayout { get; set; }
        public DataPresenterBase DataPresenter { get; set; }
        public int Index { get; set; }
        public int VisibleIndex { get; set; }
        public bool IsSelected { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsExpanded { get; set; }
        public bool HasChildren => ChildRecords.Count > 0;
        public Visibility Visibility { get; set; }
        public Visibility? ExpansionIndicatorVisibility { get; set; }
        public RecordCollectionBase ChildRecords { get; } = new RecordCollectionBase();
        public Record ParentRecord { get; set; }
        public DataRecord ParentDataRecord { get; set; }
        public void RefreshSortPosition() { }
    }

    public class DataRecord : Record
    {
        public object DataItem { get; set; }
        public int DataItemIndex { get; set; }
        public CellCollection Cells { get; } = new CellCollection();
        public void RefreshFilters() { }
        /// <summary>
        /// Stores nothing in any cell and always returns false.
        /// </summary>
        public bool SetCellValue(Field field, object value, bool suppressCellDataErrorCheck) => false;
    }

    public class ExpandableFieldRecord : Record { }

    public class GroupByRecord : Record
    {
        public string Description { get; set; }
    }

    public class CellCollection : ObservableCollection<Cell>
    {
        public Cell this[string fieldName] => this.FirstOrDefault(c => c.Field?.Name == fieldName);
    }

    public class Cell : ISelectableItem
    {
        public Field Field { get; set; }
        public DataRecord Record { get; set; }
        public object Value { get; set; }
        public bool IsActive { get; set; }
        public bool IsSelected { get; set; }
        public bool IsInEditMode { get; set; }
        public bool HasDataError { get; set; }
        public object ConvertedValue { get; set; }
        public Type EditAsType { get; set; }
        public object Tag { get; set; }
        public void EndEditMode() { }
    }

    public class GroupByRecordCollection : RecordCollectionBase { }

    public class FieldLayoutCollection : ObservableCollection<FieldLayout>
    {
        public FieldLayout this[string key] => this.FirstOrDefault(l => Equals(l.Key, key));
    }

    public class FieldCollection : ObservableCollection<Field>
    {
        public Field this[string name] => this.FirstOrDefault(f => f.Name == name);
    }

    public class FieldSortDescriptionCollection : ObservableCollection<FieldSortDescription>
    {
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class FieldSortDescription
    {
        public FieldSortDescription(string fieldName, ListSortDirection direction, bool isGroupBy) { }
    }

    public class RecordFilter
    {
        public string FieldName { get; set; }
        public ConditionGroup Conditions { get; } = new ConditionGroup();
    }

    [ContentProperty("Fields")]
    public class FieldLayout : DependencyObject
    {
        public object Key { get; set; }
        public FieldCollection Fields { get; } = new FieldCollection();
        public FieldCollection FieldItems => Fields;
        public FieldLayoutSettings Settings { get; set; } = new FieldLayoutSettings();
        public DataPresenterBase DataPresenter { get; set; }
        public ObservableCollection<RecordFilter> RecordFilters { get; } = new ObservableCollection<RecordFilter>();
        public FieldSortDescriptionCollection SortedFields { get; } = new FieldSortDescriptionCollection();
    }

    public class FieldItem : DependencyObject
    {
        public string Name { get; set; }
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register(
            "Visibility", typeof(Visibility), typeof(FieldItem), new PropertyMetadata(Visibility.Visible));
        public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
        public BindingExpressionBase SetBinding(DependencyProperty dp, BindingBase binding) => BindingOperations.SetBinding(this, dp, binding);
    }

    public class Field : FieldItem
    {
        public object Label { get; set; }
        public FieldSettings Settings { get; set; } = new FieldSettings();
        public int Index { get; set; }
        public int Column { get; set; }
        public FieldLength? Width { get; set; }
        public bool? AllowEdit { get; set; }
        public FixedFieldLocation FixedLocation { get; set; }
        public FieldPosition ActualPosition { get; set; }
        public bool IsExpandableResolved { get; set; }
        public double LabelWidthResolved { get; set; }
        public double CellWidthResolved { get; set; }
    }

    public class UnboundField : Field { }

    public struct FieldLength
    {
        public FieldLength(double value) { }
    }

    public struct FieldPosition
    {
        public FieldPosition(int column, int row, int columnSpan, int rowSpan) { Column = column; Row = row; ColumnSpan = columnSpan; RowSpan = rowSpan; }
        public int Column { get; }
        public int Row { get; }
        public int ColumnSpan { get; }
        public int RowSpan { get; }
    }

    public class FieldSettings : DependencyObject
    {
        public bool? AllowEdit { get; set; }
        public bool? AllowResize { get; set; }
        public double CellHeight { get; set; }
        public FieldLength? Width { get; set; }
        public object AutoSizeOptions { get; set; }
        public LabelClickAction LabelClickAction { get; set; }
        public Style CellValuePresenterStyle { get; set; }
        public Style EditorStyle { get; set; }
        public Style LabelPresenterStyle { get; set; }
    }

    public class FieldLayoutSettings : DependencyObject
    {
        public bool? AutoGenerateFields { get; set; }
        public LabelLocation LabelLocation { get; set; }
        public AllowFieldMoving AllowFieldMoving { get; set; }
        public AutoArrangeCells AutoArrangeCells { get; set; }
        public bool? HighlightAlternateRecords { get; set; }
        public SelectionType SelectionTypeRecord { get; set; }
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
        public Style DataRecordPresenterStyle { get; set; }
        public Style HeaderLabelAreaStyle { get; set; }
        public Style HeaderPrefixAreaStyle { get; set; }
    }

    public enum LabelLocation { Default, Hidden }
    public enum GroupByAreaLocation { Default, None }
    public enum AllowFieldMoving { Default, Yes }
    public enum AutoArrangeCells { Default, LeftToRight }
    public enum FixedFieldLocation { Scrollable, FixedToNearEdge }
    public enum LabelClickAction { Default, Nothing, SortByOneFieldOnly }
    public enum SelectionType { Default, Single, Extended }
    public enum SupportDataErrorInfo { Default, RecordsAndCells }
    public enum ScrollingMode { Default, DeferredWithScrollTips }
    public enum UpdateMode { Default, OnRecordChangeOrLostFocus, OnUpdate }

    public class CellValuePresenter : ValuePresenter
    {
        /// <summary>
        /// Always null, whereas Infragistics returns the presenter element of a cell that is in
        /// view.
        /// </summary>
        public static CellValuePresenter FromCell(Cell cell) => null;
        public DataRecord Record { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Never enters edit mode and always returns false.
        /// </summary>
        public bool StartEditMode() => false;
    }

    public class LabelPresenter : ContentControl { public Field Field { get; set; } }

    public class RecordPresenter : ContentControl
    {
        public bool IsActive { get; set; }
        public bool IsSelected { get; set; }
    }

    public class DataRecordPresenter : RecordPresenter { public DataRecord DataRecord { get; set; } }
    public class HeaderPrefixArea : Control { }
    public class HeaderLabelArea : Control { }
}
