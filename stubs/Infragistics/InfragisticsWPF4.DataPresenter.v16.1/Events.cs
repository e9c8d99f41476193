// Stand-in for the event argument classes of the Infragistics WPF v16.1 data presenter
// (Infragistics.Windows.DataPresenter.Events), not served. Plain stand-in: the properties 016 reads.
using System;
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Selection;

namespace Infragistics.Windows.DataPresenter.Events
{
    public class AssigningFieldLayoutToItemEventArgs : RoutedEventArgs
    {
        public FieldLayout FieldLayout { get; set; }
        public ExpandableFieldRecord ParentExpandableFieldRecord { get; set; }
    }
    public class CellChangedEventArgs : RoutedEventArgs { public Cell Cell { get; set; } public ValueEditor Editor { get; set; } }
    public class CellUpdatedEventArgs : RoutedEventArgs { public Cell Cell { get; set; } }
    public class CellsInViewChangedEventArgs : RoutedEventArgs { }
    public class EditModeEndedEventArgs : RoutedEventArgs { public Cell Cell { get; set; } }
    public class EditModeEndingEventArgs : RoutedEventArgs { public Cell Cell { get; set; } public ValueEditor Editor { get; set; } }
    public class EditModeStartedEventArgs : RoutedEventArgs { public Cell Cell { get; set; } public ValueEditor Editor { get; set; } }
    public class EditModeStartingEventArgs : RoutedEventArgs { public Cell Cell { get; set; } }
    public class FieldLayoutInitializedEventArgs : RoutedEventArgs { public FieldLayout FieldLayout { get; set; } }
    public class FieldPositionChangedEventArgs : RoutedEventArgs { public Field Field { get; set; } }
    public class InitializeRecordEventArgs : RoutedEventArgs { public Record Record { get; set; } public bool ReInitialize { get; set; } }
    public class RecordAddedEventArgs : RoutedEventArgs { }
    public class RecordAddingEventArgs : RoutedEventArgs { }
    public class RecordCollapsedEventArgs : RoutedEventArgs { public Record Record { get; set; } }
    public class RecordExpandingEventArgs : RoutedEventArgs { public Record Record { get; set; } }
    public class RecordsDeletingEventArgs : RoutedEventArgs { public bool DisplayPromptMessage { get; set; } }
    public class RecordsInViewChangedEventArgs : RoutedEventArgs { }
    public class SelectedItemsChangedEventArgs : RoutedEventArgs { public Type Type { get; set; } }
    public class SelectedItemsChangingEventArgs : RoutedEventArgs { public IEnumerable<ISelectableItem> NewSelection { get; set; } }
    public class SortingEventArgs : RoutedEventArgs { public bool ReplaceExistingSortCriteria { get; set; } }
}
