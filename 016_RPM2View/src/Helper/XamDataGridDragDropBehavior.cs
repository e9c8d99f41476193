/*
 * Lets the user drag the grid's selected records and drop them on another record, which calls the
 * UpdateGridIndexOrder delegate. A left press inside a record stores a start point. Once the
 * pointer moves past the system drag threshold, a blocking WPF drag starts and carries a copy of
 * the selection. A drop acts only while this behavior's own drag is running, so drops from other
 * sources are ignored. The start point and the dragging flag are the only state the three handlers
 * share.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Infragistics.Windows.DataPresenter;

namespace RPM2_View.Helper
{
    /// <summary>
    /// Lets the user drag the selected records of a XamDataGrid onto another record; the grid's
    /// owner (RPMDataGrid) does the reorder through UpdateGridIndexOrder with the dragged records
    /// and the index of the record they were dropped on.
    /// </summary>
    public class XamDataGridDragDropBehavior : Behavior<XamDataGrid>
    {
        /// <summary>
        /// Receives the copied selection and the Index of the record under the drop point.
        /// </summary>
        public delegate void UpdateIndexOrder(ObservableCollection<Record> selectedItems, int targetIndex);

        public UpdateIndexOrder UpdateGridIndexOrder { get; set; }

        /// <summary>
        /// Grid-relative position of the last left press that landed inside a record. It is null
        /// when the press was elsewhere and after every drag, and a null value blocks a new drag.
        /// </summary>
        Point? dragStart;
        /// <summary>
        /// True only while DoDragDrop runs. OnDrop checks it so that only drags started here are
        /// applied.
        /// </summary>
        bool dragging;

        protected override void OnAttached()
        {
            // Without AllowDrop the grid raises no Drop events.
            AssociatedObject.AllowDrop = true;
            AssociatedObject.PreviewMouseLeftButtonDown += OnMouseDown;
            AssociatedObject.PreviewMouseMove += OnMouseMove;
            AssociatedObject.Drop += OnDrop;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseDown;
            AssociatedObject.PreviewMouseMove -= OnMouseMove;
            AssociatedObject.Drop -= OnDrop;
        }

        void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press on a header or on empty space leaves the start point null, so no drag can
            // start from there.
            dragStart = RecordUnder(e.OriginalSource) != null ? e.GetPosition(AssociatedObject) : null;
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Returns early if a drag is already running, no press was recorded, the button is up,
            // or nothing is selected.
            if (dragging || dragStart == null || e.LeftButton != MouseButtonState.Pressed || AssociatedObject.SelectedItems.Records.Count == 0)
                return;
            // If both thresholds were 4 pixels, a move of (3, 2) would return below and a move of
            // (5, 0) would start the drag.
            Vector moved = e.GetPosition(AssociatedObject) - dragStart.Value;
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            // The selection is copied so that selection changes during the drag don't alter what
            // is carried.
            var records = new ObservableCollection<Record>(AssociatedObject.SelectedItems.Records.ToList());
            dragging = true;
            try
            {
                // DoDragDrop blocks until the drop or cancel, and OnDrop runs inside this call
                // while dragging is still true.
                DragDrop.DoDragDrop(AssociatedObject, new DataObject(typeof(ObservableCollection<Record>), records), DragDropEffects.Move);
            }
            finally
            {
                // These are reset in finally, so a cancelled or failed drag still leaves the
                // behavior ready for the next press.
                dragging = false;
                dragStart = null;
            }
        }

        void OnDrop(object sender, DragEventArgs e)
        {
            var records = e.Data.GetData(typeof(ObservableCollection<Record>)) as ObservableCollection<Record>;
            DataRecord target = RecordUnder(e.OriginalSource);
            // A drop outside a record, foreign data or an unset delegate does nothing.
            if (!dragging || records == null || target == null || UpdateGridIndexOrder == null) return;
            UpdateGridIndexOrder(records, target.Index);
        }

        static DataRecord RecordUnder(object source)
        {
            // Walks up from the hit element to the nearest DataRecordPresenter. A source that is
            // not a DependencyObject, or that lies outside any record, gives null.
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(source as DependencyObject, typeof(DataRecordPresenter), true) as DataRecordPresenter;
            return presenter?.DataRecord;
        }
    }
}
