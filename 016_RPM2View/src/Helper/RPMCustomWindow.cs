using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Helper
{
    /// <summary>
    /// The chrome-less dialog window of RPM2, drawn by the "RPMCustomWindowStyle" template: a
    /// caption (PART_WindowCaption) that drags the window and a close button
    /// (PART_WindowCaptionCloseButton) that raises CloseButtonClick and then closes. The close
    /// button is enabled while EnabledCloseButton is true.
    /// </summary>
    public class RPMCustomWindow : Window
    {
        public static readonly DependencyProperty EnabledCloseButtonProperty = DependencyProperty.Register(
            "EnabledCloseButton", typeof(bool), typeof(RPMCustomWindow), new PropertyMetadata(true));

        public bool EnabledCloseButton
        {
            get { return (bool)GetValue(EnabledCloseButtonProperty); }
            set { SetValue(EnabledCloseButtonProperty, value); }
        }

        public event RoutedEventHandler CloseButtonClick;

        public RPMCustomWindow()
        {
            SetResourceReference(StyleProperty, "RPMCustomWindowStyle");
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var caption = GetTemplateChild("PART_WindowCaption") as UIElement;
            if (caption != null)
                caption.MouseLeftButtonDown += (s, e) => { if (e.ButtonState == MouseButtonState.Pressed) DragMove(); };
            var closeButton = GetTemplateChild("PART_WindowCaptionCloseButton") as Button;
            if (closeButton != null)
                closeButton.Click += (s, e) =>
                {
                    CloseButtonClick?.Invoke(this, e);
                    Close();
                };
        }
    }
}
