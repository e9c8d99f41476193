// Stands in for Caliburn.Micro's Message.Attach (3.x API, WPF) as the views write it: each
// "[Event E] = [Action M]" (several separated by ';') runs the public parameterless method M of the
// element's DataContext when the element raises its event E.
using System;
using System.Text.RegularExpressions;
using System.Windows;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static void SetAttach(DependencyObject d, string value) { d.SetValue(AttachProperty, value); }

        public static string GetAttach(DependencyObject d) { return (string)d.GetValue(AttachProperty); }

        static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null || e.NewValue == null) return;
            foreach (Match m in Regex.Matches((string)e.NewValue, @"\[Event\s+(\w+)\]\s*=\s*\[Action\s+(\w+)\]"))
            {
                var evt = element.GetType().GetEvent(m.Groups[1].Value);
                if (evt != null)
                    evt.AddEventHandler(element, Delegate.CreateDelegate(evt.EventHandlerType, new ActionMessage { Element = element, MethodName = m.Groups[2].Value }, typeof(ActionMessage).GetMethod("Invoke")));
            }
        }

        class ActionMessage
        {
            public FrameworkElement Element;
            public string MethodName;

            public void Invoke(object sender, EventArgs e)
            {
                var target = Element.DataContext;
                target?.GetType().GetMethod(MethodName, Type.EmptyTypes)?.Invoke(target, null);
            }
        }
    }
}
