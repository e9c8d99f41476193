/*
 * Code-behind for six text boxes that together take a MAC-style address, two hexadecimal digits
 * per box, each exposed as a string dependency property. PreviewKeyDown sets isKeyDown for any key
 * except Tab, and TextChanged acts only while that flag is set, so changes not preceded by a key
 * press are ignored. A typed edit that parses as hexadecimal and reaches two characters moves
 * focus to the next box. From the last box, a simulated Tab moves focus out of the control. Tab
 * presses in the first five boxes are handled in code to step forward, and no routed event is
 * raised.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for MacAddressControl.xaml
    /// </summary>
    public partial class MacAddressControl : UserControl
    {
        /// <summary>
        /// Set by PreviewKeyDown for any key except Tab, and cleared at the end of TextChanged, so
        /// only a text change that follows a key press moves focus.
        /// </summary>
        private bool isKeyDown;

        public MacAddressControl()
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
                // Parsing uses hexadecimal style and the invariant culture, so digits 0–9 and the
                // letters A–F in either case pass. A "0x" prefix or an empty box fails.
                if (!int.TryParse(txt.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
                {
                    e.Handled = true;
                    // Returning here skips the reset at the end, so isKeyDown stays set until a
                    // later text change clears it.
                    return;
                }
                // Two characters end a byte. Typing A then F into the first box gives "AF", and
                // focus moves to the second box.
                if (((TextBox)sender).Name == "txtMacAdd0" && txt.Text.Length == 2)
                {
                    txtMacAdd1.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtMacAdd1" && txt.Text.Length == 2)
                {
                    txtMacAdd2.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtMacAdd2" && txt.Text.Length == 2)
                {
                    txtMacAdd3.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtMacAdd3" && txt.Text.Length == 2)
                {
                    txtMacAdd4.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtMacAdd4" && txt.Text.Length == 2)
                {
                    txtMacAdd5.Focus();
                    e.Handled = true;
                }
                else if (((TextBox)sender).Name == "txtMacAdd5" && txt.Text.Length == 2)
                {
                    // The last box feeds a Tab key press through the input system so focus leaves
                    // the control. This branch does not mark TextChanged handled.
                    var keyEvent = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
                    keyEvent.RoutedEvent = Keyboard.KeyDownEvent;
                    InputManager.Current.ProcessInput(keyEvent);
                }
            }
            isKeyDown = false;
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is left out so that a Tab press does not mark the next text change as typed.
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
            // Tab from boxes 0 to 4 moves focus to the next box in code. From the last box it is
            // left unhandled, so normal navigation takes focus out of the control.
            if (((TextBox)sender).Name == "txtMacAdd0" && e.Key == Key.Tab)
            {
                txtMacAdd1.Focus();
                e.Handled = true;
            }
            else if (((TextBox)sender).Name == "txtMacAdd1" && e.Key == Key.Tab)
            {
                txtMacAdd2.Focus();
                e.Handled = true;
            }
            else if (((TextBox)sender).Name == "txtMacAdd2" && e.Key == Key.Tab)
            {
                txtMacAdd3.Focus();
                e.Handled = true;
            }
            else if (((TextBox)sender).Name == "txtMacAdd3" && e.Key == Key.Tab)
            {
                txtMacAdd4.Focus();
                e.Handled = true;
            }
            else if (((TextBox)sender).Name == "txtMacAdd4" && e.Key == Key.Tab)
            {
                txtMacAdd5.Focus();
                e.Handled = true;
            }
        }

        public string TxtMacAddress0
        {
            get { return (string)GetValue(TxtMacAddress0Property); }
            set { SetValue(TxtMacAddress0Property, value); }
        }

        public string TxtMacAddress1
        {
            get { return (string)GetValue(TxtMacAddress1Property); }
            set { SetValue(TxtMacAddress1Property, value); }
        }

        public string TxtMacAddress2
        {
            get { return (string)GetValue(TxtMacAddress2Property); }
            set { SetValue(TxtMacAddress2Property, value); }
        }

        public string TxtMacAddress3
        {
            get { return (string)GetValue(TxtMacAddress3Property); }
            set { SetValue(TxtMacAddress3Property, value); }
        }

        public string TxtMacAddress4
        {
            get { return (string)GetValue(TxtMacAddress4Property); }
            set { SetValue(TxtMacAddress4Property, value); }
        }

        public string TxtMacAddress5
        {
            get { return (string)GetValue(TxtMacAddress5Property); }
            set { SetValue(TxtMacAddress5Property, value); }
        }

        /// <summary>
        /// The byte properties are registered without metadata, so each defaults to null and has no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty TxtMacAddress0Property = DependencyProperty.Register
           ("TxtMacAddress0", typeof(string), typeof(MacAddressControl));

        public static readonly DependencyProperty TxtMacAddress1Property = DependencyProperty.Register
          ("TxtMacAddress1", typeof(string), typeof(MacAddressControl));

        public static readonly DependencyProperty TxtMacAddress2Property = DependencyProperty.Register
           ("TxtMacAddress2", typeof(string), typeof(MacAddressControl));

        public static readonly DependencyProperty TxtMacAddress3Property = DependencyProperty.Register
          ("TxtMacAddress3", typeof(string), typeof(MacAddressControl));

        public static readonly DependencyProperty TxtMacAddress4Property = DependencyProperty.Register
           ("TxtMacAddress4", typeof(string), typeof(MacAddressControl));

        public static readonly DependencyProperty TxtMacAddress5Property = DependencyProperty.Register
          ("TxtMacAddress5", typeof(string), typeof(MacAddressControl));
    }
}
