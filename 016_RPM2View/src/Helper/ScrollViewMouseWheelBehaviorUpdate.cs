/*
 * Lets a ScrollViewer scroll itself with the mouse wheel when the element under the pointer holds
 * a nested ScrollViewer that shows no vertical scroll bar. Over a combo box, the wheel is left
 * alone. The handler is added on attach and removed on detach.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using RPM2_Utilities;

namespace RPM2_View.Helper
{
    public class ScrollViewMouseWheelBehaviorUpdate:Behavior<ScrollViewer>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject != null)
            {
                base.OnAttached();
                AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
            }
        }

      

        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
            {
                AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
                base.OnDetaching();
            }
        }

        void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
              ScrollViewer scrollViewer = null;

              // If the original source is a combo box or sits inside one, the combo box keeps its
              // own wheel handling and no scroll viewer is looked up.
              var cmboControl = e.OriginalSource is ComboBox ? e.OriginalSource as ComboBox :
                    CommonFunctionalities.TryFindParent<ComboBox>(e.OriginalSource as System.Windows.UIElement);

              if (cmboControl != null)
              {
                  scrollViewer = null;
              }
              else
              {
                  // Searches downward from e.Source. If no child ScrollViewer exists, nothing is
                  // handled and the wheel proceeds normally.
                  scrollViewer = CommonFunctionalities.FindVisualChild<ScrollViewer>(e.Source as System.Windows.UIElement);
              }
            if (scrollViewer != null && scrollViewer.ComputedVerticalScrollBarVisibility != System.Windows.Visibility.Visible)
            {
                var scrollevent = sender as ScrollViewer;
                if (scrollevent != null)
                {
                    // Delta is positive when the wheel turns away from the user; for example, 120
                    // lowers the offset by 120, which scrolls up.
                    scrollevent.ScrollToVerticalOffset(scrollevent.VerticalOffset - e.Delta);
                }
                    // Handling the preview event stops the inner element from also reacting to the
                    // wheel.
                    e.Handled = true;
            }
        }
    }
}
