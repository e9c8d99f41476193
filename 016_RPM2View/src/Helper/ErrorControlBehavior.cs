/*
 * Defines an attached double property; setting it on a ComboBox stops that combo box from asking
 * the elements around it to scroll it into view.
 */
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Helper
{
    public class ErrorControlBehavior : DependencyObject
    {
        public static readonly DependencyProperty ErrorControlWidthProperty = DependencyProperty.RegisterAttached("ErrorControlWidth", 
            typeof(double), typeof(ErrorControlBehavior), new PropertyMetadata((double)0, new PropertyChangedCallback(OnErrorControlWidthChanged)));

        /// <summary>
        /// A null object reads as 0, the same as the registered default.
        /// </summary>
        public static double GetErrorControlWidth(DependencyObject obj)
        {
            if (obj == null)
            { return 0; }
            return (double)obj.GetValue(ErrorControlWidthProperty);
        }

        public static void SetErrorControlWidth(DependencyObject obj, double value)
        {
            // Setting the value on a null object is ignored.
            if(obj != null)
            { obj.SetValue(ErrorControlWidthProperty, value); }
        }

        private static void OnErrorControlWidthChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The width value itself is never used. Since setting the default 0 raises no change,
            // a ComboBox only gets the handler once the property is set to a nonzero value, and
            // each later change adds another subscription.
            if (e.NewValue != null)
            {
                ComboBox cmbBox = dependencyObject as ComboBox;
                if (cmbBox != null)
                {
                    cmbBox.RequestBringIntoView += cmbBox_RequestBringIntoView;
                }
            }
        }

        private static void cmbBox_RequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled keeps ancestors such as a ScrollViewer from scrolling to
            // the combo box.
            e.Handled = true;
        }
    }
}
