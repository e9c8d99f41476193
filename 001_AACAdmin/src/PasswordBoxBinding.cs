using System.Windows;
using System.Windows.Controls;

namespace AACAdmin
{
    /// <summary>
    /// Attached property that carries a PasswordBox's text to the view-model string property the
    /// XAML binds it to (PasswordBox.Password itself cannot be bound).
    /// </summary>
    public static class PasswordBoxBinding
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(
            "Password", typeof(string), typeof(PasswordBoxBinding),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

        static PasswordBoxBinding()
        {
            // Typed text is handed on whatever the first bound value was (the change callback runs only on a change).
            EventManager.RegisterClassHandler(typeof(PasswordBox), PasswordBox.PasswordChangedEvent, new RoutedEventHandler(PasswordBox_PasswordChanged));
        }

        public static string GetPassword(DependencyObject d) { return (string)d.GetValue(PasswordProperty); }

        public static void SetPassword(DependencyObject d, string value) { d.SetValue(PasswordProperty, value); }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox box = d as PasswordBox;
            if (box == null)
            {
                return;
            }
            if (box.Password != (string)e.NewValue)
            {
                box.Password = (string)e.NewValue ?? string.Empty;
            }
        }

        private static void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox box = (PasswordBox)sender;
            if (box.ReadLocalValue(PasswordProperty) != DependencyProperty.UnsetValue)
            {
                SetPassword(box, box.Password);
            }
        }
    }
}
