/*
 * Code-behind for four text boxes that together take an IPv4-style address, one octet per box,
 * each exposed as a string dependency property. PreviewKeyDown sets isKeyDown for any key except
 * Tab, and TextChanged acts only while that flag is set, so text changes not preceded by a key
 * press are ignored. A typed edit that parses as an integer raises the bubbling OctetEdited event.
 * Filling a box to three characters moves focus to the next box, or out of the control from the
 * last box. Tab and Shift+Tab are handled in code to step between the boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for IpAddressControl.xaml
    /// </summary>
    public partial class IpAddressControl : UserControl
    {
        /// <summary>
        /// Bubbling routed event raised after each typed edit that parses as an integer, so a
        /// parent element can listen for it without holding a reference to this control.
        /// </summary>
        public static RoutedEvent OctetEditedEvent = EventManager.RegisterRoutedEvent(
        "OctetEdited", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IpAddressControl));

        // Provide CLR accessors for the event
        public event RoutedEventHandler OctetEdited
        {
            add { AddHandler(OctetEditedEvent, value); }
            remove { RemoveHandler(OctetEditedEvent, value); }
        }

        /// <summary>
        /// Set by PreviewKeyDown for any key except Tab and cleared after each text change, which
        /// marks the next TextChanged as caused by typing.
        /// </summary>
        private bool isKeyDown;

        public IpAddressControl()
        {
            InitializeComponent();
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (isKeyDown)
            {
                TextBox txt = sender as TextBox;
                if (txt.Text == Key.Space.ToString())
                {
                    e.Handled = true;
                    return;
                }

                int number;
                // Text that does not parse clears the flag and returns before OctetEdited is
                // raised. This includes an empty box after every digit is deleted.
                if (!int.TryParse(txt.Text, out number))
                {
                    e.Handled = true;
                    isKeyDown = false;
                    return;
                }
                // Three characters end an octet. Typing 1, 9 and 2 into the first box gives "192",
                // and focus moves to the second box while the typed text stays in place.
                if (((TextBox)sender).Name == "txtRadioTxtLinkIP0" && txt.Text.Length == 3)
                {
                    txtRadioTxtLinkIP1.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP1" && txt.Text.Length == 3)
                {
                    txtRadioTxtLinkIP2.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP2" && txt.Text.Length == 3)
                {
                    txtRadioTxtLinkIP3.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP3" && txt.Text.Length == 3)
                {
                    // From the last box, a Tab key press is fed through the input system so focus
                    // leaves the control as if the user had pressed Tab. This branch does not mark
                    // the event handled.
                    var keyEvent = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
                    keyEvent.RoutedEvent = Keyboard.KeyDownEvent;
                    InputManager.Current.ProcessInput(keyEvent);
                }

                // Raised for every edit that parses, whether or not focus moved.
                this.RaiseEvent(new RoutedEventArgs(OctetEditedEvent));
            }

            isKeyDown = false;
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is left out so that a Tab press does not make the following text change count as
            // typing.
            if (e.Key != Key.Tab)
            {
                isKeyDown = true;
            }

            // Space is swallowed before it can reach any box.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
            // Modifiers must be exactly Shift, so other modifier combinations fall to the else
            // branch. Shift+Tab from the first box is not handled here, and normal keyboard
            // navigation applies.
            if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Tab)
            {
                if (((TextBox)sender).Name == "txtRadioTxtLinkIP1")
                {
                    txtRadioTxtLinkIP0.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP2")
                {
                    txtRadioTxtLinkIP1.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP3")
                {
                    txtRadioTxtLinkIP2.Focus();
                    e.Handled = true;
                }
            }
            else
            {
                // Tab from the first three boxes moves focus forward in code. Tab from the last
                // box is left unhandled, so normal keyboard navigation moves focus out of the
                // control.
                if (((TextBox)sender).Name == "txtRadioTxtLinkIP0" && e.Key == Key.Tab)
                {
                    txtRadioTxtLinkIP1.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP1" && e.Key == Key.Tab)
                {
                    txtRadioTxtLinkIP2.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtRadioTxtLinkIP2" && e.Key == Key.Tab)
                {
                    txtRadioTxtLinkIP3.Focus();
                    e.Handled = true;
                }
            }
        }

        public string RadioTxtLinkIP0
        {
            get { return (string)GetValue(RadioTxtLinkIP0Property); }
            set { SetValue(RadioTxtLinkIP0Property, value); }
        }

        public string RadioTxtLinkIP1
        {
            get { return (string)GetValue(RadioTxtLinkIP1Property); }
            set { SetValue(RadioTxtLinkIP1Property, value); }
        }

        public string RadioTxtLinkIP2
        {
            get { return (string)GetValue(RadioTxtLinkIP2Property); }
            set { SetValue(RadioTxtLinkIP2Property, value); }
        }

        public string RadioTxtLinkIP3
        {
            get { return (string)GetValue(RadioTxtLinkIP3Property); }
            set { SetValue(RadioTxtLinkIP3Property, value); }
        }

        /// <summary>
        /// The octet properties are registered without metadata, so each defaults to null and has
        /// no change callback.
        /// </summary>
        public static readonly DependencyProperty RadioTxtLinkIP0Property = DependencyProperty.Register
           ("RadioTxtLinkIP0", typeof(string), typeof(IpAddressControl));

        public static readonly DependencyProperty RadioTxtLinkIP1Property = DependencyProperty.Register
          ("RadioTxtLinkIP1", typeof(string), typeof(IpAddressControl));

        public static readonly DependencyProperty RadioTxtLinkIP2Property = DependencyProperty.Register
           ("RadioTxtLinkIP2", typeof(string), typeof(IpAddressControl));

        public static readonly DependencyProperty RadioTxtLinkIP3Property = DependencyProperty.Register
          ("RadioTxtLinkIP3", typeof(string), typeof(IpAddressControl));
    }
}
