/*
 * Reorders a ListView's items by drag and drop through four event handlers. Mouse-down records the
 * pointer position and the index of the item under it. A mouse move with the left button held
 * starts a drag, carrying that item under the ItemType key, once the pointer passes the system
 * drag distance. DragOver allows Move only for data of that type, and Drop moves the item inside
 * the bound ObservableCollection. IsDragInProgress, dragStart and dragIndex are shared by these
 * handlers and are reset when the drag ends.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RPM2_View.Helper
{
    /// <summary>
    /// Lets the user reorder the items of a ListView bound to an ObservableCollection by dragging
    /// them. The move happens in this manager's Drop handler, which runs before the view's own;
    /// IsDragInProgress tells the view that a drop came from a drag within the list.
    /// </summary>
    public class ListViewDragDropManager<ItemType> where ItemType : class
    {
        readonly ListView listView;
        Point? dragStart;
        /// <summary>
        /// A null dragStart or a dragIndex of -1 means no press on an item is waiting to become a
        /// drag.
        /// </summary>
        int dragIndex = -1;

        public bool IsDragInProgress { get; private set; }

        public ListViewDragDropManager(ListView listView)
        {
            this.listView = listView;
            listView.AllowDrop = true;
            listView.PreviewMouseLeftButtonDown += (s, e) =>
            {
                dragStart = e.GetPosition(listView);
                // The GetPosition method itself is passed so that IndexUnder can measure the
                // pointer in each item container's own coordinates.
                dragIndex = IndexUnder(e.GetPosition);
            };
            listView.PreviewMouseMove += OnPreviewMouseMove;
            listView.DragOver += (s, e) => e.Effects = e.Data.GetDataPresent(typeof(ItemType)) ? DragDropEffects.Move : DragDropEffects.None;
            listView.Drop += OnDrop;
        }

        void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragInProgress || dragStart == null || dragIndex < 0 || e.LeftButton != MouseButtonState.Pressed)
                return;
            Vector moved = e.GetPosition(listView) - dragStart.Value;
            // The drag starts only when at least one axis reaches its threshold: with thresholds
            // of 4, a move of (3, 2) stays a click and (5, 0) starts a drag.
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            var item = listView.Items[dragIndex] as ItemType;
            if (item == null) return;
            IsDragInProgress = true;
            try
            {
                // DoDragDrop blocks until the drop or cancel, so OnDrop runs while
                // IsDragInProgress is still true and the finally block clears the state
                // afterwards.
                DragDrop.DoDragDrop(listView, new DataObject(typeof(ItemType), item), DragDropEffects.Move);
            }
            finally
            {
                IsDragInProgress = false;
                dragStart = null;
                dragIndex = -1;
            }
        }

        void OnDrop(object sender, DragEventArgs e)
        {
            var items = listView.ItemsSource as ObservableCollection<ItemType>;
            var item = e.Data.GetData(typeof(ItemType)) as ItemType;
            // Drops from outside this list, or onto a list whose ItemsSource is not an
            // ObservableCollection of ItemType, are ignored.
            if (!IsDragInProgress || items == null || item == null) return;
            int oldIndex = items.IndexOf(item);
            int newIndex = IndexUnder(e.GetPosition);
            // A drop below the last item hits no container and moves the item to the end; with
            // five items, newIndex becomes 4.
            if (newIndex < 0) newIndex = items.Count - 1;
            if (oldIndex >= 0 && oldIndex != newIndex)
                items.Move(oldIndex, newIndex);
            listView.SelectedItem = item;
            e.Effects = DragDropEffects.Move;
        }

        int IndexUnder(System.Func<IInputElement, Point> positionIn)
        {
            for (int i = 0; i < listView.Items.Count; i++)
            {
                var container = listView.ItemContainerGenerator.ContainerFromIndex(i) as ListViewItem;
                // Items whose container is not generated, such as virtualized rows, give null and
                // are skipped.
                if (container != null && VisualTreeHelper.GetDescendantBounds(container).Contains(positionIn(container)))
                    return i;
            }
            return -1;
        }
    }
}
