// Stands in for Caliburn.Micro's View attached properties (3.x API, WPF): IsGenerated marks a window
// or pane made to wrap a view; Model shows a view model in a ContentControl through its located view.
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class View
    {
        public static readonly DependencyProperty IsGeneratedProperty =
            DependencyProperty.RegisterAttached("IsGenerated", typeof(bool), typeof(View), new PropertyMetadata(false));

        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.RegisterAttached("Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static void SetModel(DependencyObject d, object value) { d.SetValue(ModelProperty, value); }

        public static object GetModel(DependencyObject d) { return d.GetValue(ModelProperty); }

        static void OnModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = d as ContentControl;
            if (host == null || ReferenceEquals(e.OldValue, e.NewValue)) return;
            if (e.NewValue == null)
            {
                host.Content = null;
                return;
            }
            var view = ViewLocator.LocateForModel(e.NewValue, d, null);
            ViewModelBinder.Bind(e.NewValue, view, null);
            host.Content = view;
        }
    }
}
