/*
 * Pairs a hexadecimal text box with a decimal text box, so that editing either box rewrites the
 * other. It checks the number against decimal bounds and, when the check fails, marks both boxes
 * with an error image, a tooltip and an "ERR" tag. Text changes flow through ValidateHexBox or
 * ValidateDecBox, which convert with bConvertHexToDec or bConvertDecToHex and then run the
 * matching range check. The IsHexWorking and IsDecWorking flags are set for the length of each
 * pass, so the reverse handler and the HexdecValue callback ignore text that the control writes
 * itself. A bound HexdecValue comes in by filling the hex box, and losing focus sends the hex text
 * back out through it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Globalization;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for HexBase10Control.xaml
    /// </summary>
    public partial class HexBase10Control : UserControl
    {
        #region CLASS VARIABLES

        /// <summary>
        /// True only while ValidateHexBox runs. ValidateDecBox and the HexdecValue callback check
        /// it, so the decimal text written during hex validation is not converted back into the hex
        /// box.
        /// </summary>
        private bool IsHexWorking;
        /// <summary>
        /// True while ValidateDecBox runs. The HexdecValue callback and both LostFocus handlers do
        /// nothing while it is set.
        /// </summary>
        private bool IsDecWorking;
        /// <summary>
        /// Set in the constructor when the control starts enabled. While it is true, enabling the
        /// control does not re-run hex validation.
        /// </summary>
        private bool IsPostBack; 
        /// <summary>
        /// When true, an empty box is shown as an error. When false, an empty box leaves the
        /// current error state as it was.
        /// </summary>
        private bool _IsHexMandatory = true;
        private System.Windows.Visibility _ErrMessageVisibility;
        /// <summary>
        /// Written only through the SetFocus property and read once, in the Loaded handler, to give
        /// the hex box focus.
        /// </summary>
        private bool _setFocus;

        #endregion

        #region DEPENDANCY PROPERTIES

        public static readonly DependencyProperty HexValueProperty = DependencyProperty.Register("HexValue", typeof(string), typeof(HexBase10Control));
        public static readonly DependencyProperty DecValueProperty = DependencyProperty.Register("DecValue", typeof(string), typeof(HexBase10Control));
        public static readonly DependencyProperty HexadecProperty = DependencyProperty.Register("HelpString", typeof(string), typeof(HexBase10Control));
        /// <summary>
        /// Value exchanged with bindings. Its callback loads incoming text into the hex box, and
        /// both LostFocus handlers write the hex text back to it.
        /// </summary>
        public static readonly DependencyProperty HexdecValueProperty = DependencyProperty.Register("HexdecValue",
                                                                                                    typeof(string), typeof(HexBase10Control),
                                                                                                    new FrameworkPropertyMetadata(HexdecValue_PropertyChanged));

        /// <summary>
        /// This function is invoked whenever the HexdecValue is changed
        /// </summary>
        private static void HexdecValue_PropertyChanged(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            HexBase10Control hexControl = dobj as HexBase10Control;
            // Skipped while a validation pass is running. Otherwise the new value is copied into
            // the hex box, which fires txtHexBox_TextChanged and so revalidates the value and
            // refills the decimal box.
            if ((!hexControl.IsHexWorking) && (!hexControl.IsDecWorking))
            {
                // A null value leaves the hex box unchanged.
                if (e.NewValue != null)
                {
                    if (e.NewValue.ToString().Contains("/"))
                    {
                        // Keeps only the part before the first "/": "0x1F/31" gives "0x1F", and
                        // the next lines leave "1F". Because empty entries are dropped, "/31"
                        // gives "31".
                        string str = e.NewValue.ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        // The text after the first "x" or "X" goes into the box; without a prefix,
                        // the whole part before "/" does.
                        int xIndex = str.IndexOfAny(new char[] { 'x', 'X' });
                        hexControl.txtHexBox.Text = xIndex >= 0 ? str.Substring(xIndex + 1) : str;
                    }
                    else
                        hexControl.txtHexBox.Text = e.NewValue.ToString();
                }
            }
        } 

        public string HexValue
        {
            get { return (string)GetValue(HexValueProperty);}
            set { SetValue(HexValueProperty, value); }
        }

        public string DecValue
        {
            get { return (string)GetValue(DecValueProperty); }
            set { SetValue(DecValueProperty, value); }
        }

        public string HelpString
        {
            get { return (string)GetValue(HexadecProperty); }
            set { SetValue(HexadecProperty, value); }
        }

        public string HexdecValue
        {
            get { return (string)GetValue(HexdecValueProperty); }
            set { SetValue(HexdecValueProperty, value); }
        }

        public static readonly DependencyProperty MinHexValueProperty = DependencyProperty.Register("MinHexValue", typeof(string), typeof(HexBase10Control));
        public static readonly DependencyProperty MaxHexValueProperty = DependencyProperty.Register("MaxHexValue", typeof(string), typeof(HexBase10Control),
                                                                                                    new UIPropertyMetadata(MaxHexValueChangedHandler));

        /// <summary>
        /// Handler of the Maximum hex value property
        /// </summary>
        private static void MaxHexValueChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Limits the hex box to as many characters as the maximum string has, so "FFFF" allows
            // 4. The box must already exist, and a null value keeps the old limit.
            if ((((HexBase10Control)sender).txtHexBox != null) && (e.NewValue != null))
                ((HexBase10Control)sender).txtHexBox.MaxLength = ((string)e.NewValue).Length;
        }

        public string MinHexValue
        {
            get { return (string)GetValue(MinHexValueProperty); }
            set { SetValue(MinHexValueProperty, value); }
        }

        public string MaxHexValue
        {
            get { return (string)GetValue(MaxHexValueProperty); }
            set { SetValue(MaxHexValueProperty, value); }
        }

        public static readonly DependencyProperty MinDecValueProperty = DependencyProperty.Register("MinDecValue", typeof(string), typeof(HexBase10Control));
        public static readonly DependencyProperty MaxDecValueProperty = DependencyProperty.Register("MaxDecValue", typeof(string), typeof(HexBase10Control),
                                                                                                    new UIPropertyMetadata(MaxDecValueChangedHandler));

        /// <summary>
        /// Handler of the Maximum decimal value property
        /// </summary>
        private static void MaxDecValueChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Same rule for the decimal box: a maximum of "65535" allows 5 characters.
            if ((((HexBase10Control)sender).txtDecBox != null) && (e.NewValue != null))
                ((HexBase10Control)sender).txtDecBox.MaxLength = ((string)e.NewValue).Length;
        }

        public string MinDecValue
        {
            get { return (string)GetValue(MinDecValueProperty); }
            set { SetValue(MinDecValueProperty, value); }
        }

        public string MaxDecValue
        {
            get { return (string)GetValue(MaxDecValueProperty); }
            set { SetValue(MaxDecValueProperty, value); }
        }

        public static readonly DependencyProperty WarningProperty = DependencyProperty.Register("WarningText", typeof(string), typeof(HexBase10Control));

        public string WarningText
        {
            get { return (string)GetValue(WarningProperty); }
            set { SetValue(WarningProperty, value); }
        }

        public static readonly DependencyProperty ErrorTextProperty = DependencyProperty.Register("ErrorText", typeof(string), typeof(HexBase10Control));

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public static readonly DependencyProperty RadioDependencyProperty = DependencyProperty.Register("RadioDependency", typeof(List<string>), typeof(HexBase10Control));
        public List<string> RadioDependency
        {
            get { return (List<string>)GetValue(RadioDependencyProperty); }
            set { SetValue(RadioDependencyProperty, value); }
        }

        /// <summary>
        /// Default width is 75. The value is copied onto the box only in the Loaded handler.
        /// </summary>
        public static readonly DependencyProperty HexTextBoxWidthProperty = DependencyProperty.Register("HexTextBoxWidth", typeof(Int32), typeof(HexBase10Control), new PropertyMetadata(75));
        public int HexTextBoxWidth
        {
            get { return (int)GetValue(HexTextBoxWidthProperty); }
            set { SetValue(HexTextBoxWidthProperty, value); }
        }

        public static readonly DependencyProperty DecTextBoxWidthProperty = DependencyProperty.Register("DecTextBoxWidth", typeof(Int32), typeof(HexBase10Control), new PropertyMetadata(75));
        public int DecTextBoxWidth
        {
            get { return (int)GetValue(DecTextBoxWidthProperty); }
            set { SetValue(DecTextBoxWidthProperty, value); }
        }

        /// <summary>
        /// Reads and writes the visibility of the ErrImageParnt element directly instead of keeping
        /// its own value.
        /// </summary>
        public System.Windows.Visibility ErrImageVisibility
        {
            get
            {
                return this.ErrImageParnt.Visibility;
            }
            set
            {
                this.ErrImageParnt.Visibility = value;
            }
        }

        public System.Windows.Visibility ErrMessageVisibility
        {
            get
            {
                return _ErrMessageVisibility;
            }
            set
            {
                _ErrMessageVisibility = value;
            }
        }

        public bool IsHexMandatory
        {
            get { return _IsHexMandatory; }
            set { _IsHexMandatory = value; }
        }

        public bool SetFocus
        {
            set { _setFocus = value; }
        }

        public static readonly DependencyProperty DecNotSetFocusProperty = DependencyProperty.Register("DecNotSetFocus", typeof(bool), typeof(HexBase10Control));
        public bool DecNotSetFocus
        {
            get { return (bool)GetValue(DecNotSetFocusProperty); }
            set { SetValue(DecNotSetFocusProperty, value); }
        }
        #endregion

        public HexBase10Control()
        {
            InitializeComponent();

            if (this.IsEnabled)
            {
                IsPostBack = true; 
            }

            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(HexBase10Control_IsEnabledChanged);
            this.Loaded += new RoutedEventHandler(HexBase10Control_Loaded);
            // Both boxes start at "0" before any bound value arrives.
            txtDecBox.Text = "0";
            txtHexBox.Text = "0";
        }

        void HexBase10Control_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtHexBox.Width = this.HexTextBoxWidth;
            this.txtDecBox.Width = this.DecTextBoxWidth;

            if (_setFocus)
            {
                this.txtHexBox.Focus();
            }

            // Validates on load, so a starting value outside the bounds shows its error at once.
            // The "ERR" tag that ShowError leaves on the hex box then also sets the control's
            // tooltip.
            ValidateHexBox();
            
            if(this.txtHexBox.Tag.ToString() == "ERR")
                this.ToolTip = ErrMessage.Text;
        }

        private void HexBase10Control_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsEnabled)
            {
                // Enabling widens the control to 500. Validation runs on enable only when the
                // control was disabled at construction, because only then is IsPostBack false.
                this.Width = 500;

                if (IsPostBack == false)
                {
                    ValidateHexBox();
                }
            }
            else
            {
                // Disabling clears any error before shrinking the control to 168, so a disabled
                // control never shows the error marker.
                ClearError();
                this.Width = 168;
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Spaces are swallowed in both boxes.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            TextBox TxtBox = (TextBox)sender;
            // Tab from the hex box goes straight to the decimal box, and Shift+Tab from the
            // decimal box goes back to the hex box. Marking the key handled stops the normal tab
            // order between the two.
            if ((TxtBox.Name == "txtHexBox") && (e.Key == Key.Tab) && ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift))
            {
                txtDecBox.Focus();
                e.Handled = true;
            }

            if ((TxtBox.Name == "txtDecBox") && (e.Key == Key.Tab) && ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift))
            {
                txtHexBox.Focus();
                e.Handled = true;
            }
        }

        private void txtHexBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            if ((textBox != null) && !string.IsNullOrEmpty(textBox.Text))
            {
                // Puts the caret after the last character whenever there is text. This also
                // applies when ValidateDecBox or the HexdecValue callback replaces the text.
                textBox.CaretIndex = textBox.Text.Length;
            }
            ValidateHexBox();
        }

        private void txtHexBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Skipped while decimal validation is running. HexdecValue gets the hex text
            // upper-cased with the invariant culture, e.g. "1f" becomes "1F". The property
            // callback then writes that text back into the box, since neither flag is set.
            if (!IsDecWorking)
            {
                string DecValue;
                bConvertHexToDec(txtHexBox.Text, out DecValue);
                HexdecValue = txtHexBox.Text.ToUpper(CultureInfo.InvariantCulture);
            }
        }

        private void ValidateHexBox()
        {
            // Must be set before txtDecBox.Text is written, so the decimal box's TextChanged
            // handler skips the reverse conversion.
            IsHexWorking = true;

            // Runs even while ValidateDecBox is active, so decimal input is rebuilt from the hex
            // result. For example, "010" becomes hex "A", and the decimal box then shows "10".
            if (!string.IsNullOrEmpty(txtHexBox.Text))
            {
                string DecValue;
                // Example: "1F" converts to "31", which is shown in the decimal box and then
                // checked against the decimal bounds. Hex text that fails to parse empties the
                // decimal box instead.
                if (bConvertHexToDec(txtHexBox.Text, out DecValue))
                {
                    txtDecBox.Text = DecValue;
                    string err;

                    if (bHexRangeValidation(txtHexBox.Text, out err))
                        ClearError();
                    else
                        ShowError(err);
                }
                else
                {
                    txtDecBox.Text = string.Empty;
                    ShowError(RPM2_Utilities.Properties.Resources.InvalidHexa);
                }
            }
            else
                if (_IsHexMandatory)
                    ShowError(RPM2_Utilities.Properties.Resources.InvalidHexa);
            IsHexWorking = false;
        }

        private void txtDecBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateDecBox();
        }

        private void txtDecBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!IsDecWorking)
            {
                string HexValue;
                bConvertDecToHex(txtDecBox.Text, out HexValue);
                // Stores the hex box text in HexdecValue. That text is already upper case, because
                // bConvertDecToHex formats with "X".
                HexdecValue = txtHexBox.Text;
            }
        }

        private void ValidateDecBox()
        {
            IsDecWorking = true;
            // The whole body is skipped when this runs inside hex validation, so no conversion
            // flows back to the hex box.
            if (!IsHexWorking)
            {
                if (!string.IsNullOrEmpty(txtDecBox.Text))
                {
                    string HexValue;
                    // "255" puts "FF" in the hex box, which in turn runs ValidateHexBox. Negative
                    // numbers or non-digits fail and empty the hex box.
                    if (bConvertDecToHex(txtDecBox.Text, out HexValue))
                    {
                        txtHexBox.Text = HexValue;
                        string err;

                        if (bDecRangeValidation(txtDecBox.Text, out err))
                            ClearError();
                        else
                            ShowError(err);
                    }
                    else
                    {
                        txtHexBox.Text = string.Empty;
                        ShowError(RPM2_Utilities.Properties.Resources.InvalidDec);
                    }
                }
                else
                    if (_IsHexMandatory)
                        ShowError(RPM2_Utilities.Properties.Resources.InvalidDec);
            }
            IsDecWorking = false;
        }

        /// <summary>
        /// Parses with NumberStyles.HexNumber, which accepts hex digits with surrounding white
        /// space but no "0x" prefix or sign, so "1F" gives "31". Null and empty both return true
        /// with an empty result. Text that does not parse, including values too large for ulong,
        /// returns false.
        /// </summary>
        public bool bConvertHexToDec(string HexValue, out string DecValue)
        {
            if (HexValue == null) { DecValue = string.Empty; return true; }
            try
            {
                ulong iValue = 0;

                if (ulong.TryParse(HexValue, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out iValue))
                {
                    DecValue = iValue.ToString(CultureInfo.CurrentUICulture);
                    return true;
                }
                else
                {
                    if (HexValue.Length > 0)
                    {
                        DecValue = string.Empty;
                        return false;
                    }
                }
            }
            catch
            {
                DecValue = string.Empty;
                return false;
            };

            DecValue = string.Empty;

            return true;
        }

        /// <summary>
        /// Parses a non-negative integer no larger than ulong.MaxValue and formats it with
        /// upper-case "X", so "255" gives "FF" and "-1" fails. Null and empty return true with an
        /// empty result. The catch sets the out value and rethrows.
        /// </summary>
        public bool bConvertDecToHex(string DecValue, out string HexValue)
        {
            if (DecValue == null) { HexValue = string.Empty; return true; }
            try
            {
                ulong iValue = 0;

                if (ulong.TryParse(DecValue, out iValue))
                {
                    HexValue = iValue.ToString("X", CultureInfo.CurrentUICulture);
                    return true;
                }
                else
                {
                    if (DecValue.Length > 0)
                    {
                        HexValue = string.Empty;
                        return false;
                    }
                }
            }
            catch
            {
                HexValue = string.Empty;
                throw;
            };

            HexValue = string.Empty;

            return true;
        }

        /// <summary>
        /// Converts through bConvertHexToDec and compares the result with MinDecValue and
        /// MaxDecValue. A bound that fails to parse counts as 0, and a null bound on either side
        /// lets any value pass. Example: with bounds "0" and "255", hex "100" gives 256 and fails
        /// with HexOutOfRange. Empty hex text converts to an empty string, which is then treated as
        /// 0.
        /// </summary>
        public bool bHexRangeValidation(string Hexvalue, out string error)
        {
            decimal hidecvalue;
            string decvalue;

            if (bConvertHexToDec(Hexvalue, out decvalue))
            {
                decimal.TryParse(decvalue, out hidecvalue);
                decimal mindecvalue, maxdecvalue;
                decimal.TryParse(MinDecValue, out mindecvalue);
                decimal.TryParse(MaxDecValue, out maxdecvalue);
                if (((hidecvalue >= mindecvalue) && (hidecvalue <= maxdecvalue)) || (MinDecValue == null) || (MaxDecValue == null))
                {
                    error = "";
                    return true;
                }
                else
                {
                    error = RPM2_Utilities.Properties.Resources.HexOutOfRange;
                    return false;
                }
            }
            else
            {
                error = RPM2_Utilities.Properties.Resources.InvalidHexa;
                return false;
            }
        }

        /// <summary>
        /// Applies the same bound rules as bHexRangeValidation directly to the decimal text. Text
        /// that does not parse as a decimal fails with InvalidDec.
        /// </summary>
        public bool bDecRangeValidation(string Decvalue, out string error)
        {
            decimal decvalue;

            if (decimal.TryParse(Decvalue, out decvalue))
            {
                decimal mindecvalue, maxdecvalue;
                decimal.TryParse(MinDecValue, out mindecvalue);
                decimal.TryParse(MaxDecValue, out maxdecvalue);

                if (((decvalue >= mindecvalue) && (decvalue <= maxdecvalue)) || (MinDecValue == null) || (MaxDecValue == null))
                {
                    error = "";
                    return true;
                }
                else
                {
                    error = RPM2_Utilities.Properties.Resources.DecOutOfRange;
                    return false;
                }
            }
            else
            {
                error = RPM2_Utilities.Properties.Resources.InvalidDec;
                return false;
            }
        }

        /// <summary>
        /// Shows the error image and sets the "ERR" tag on both boxes, which the Loaded handler
        /// reads. The tooltip comes from ErrMessage.
        /// </summary>
        private void ShowError(string errText)
        {
            this.ErrImage.Visibility = System.Windows.Visibility.Visible;
            this.ToolTip = ErrMessage.Text; // Err Message Text is set in HexBase10Control.xaml. Hence errText does not have any significance
            this.txtHexBox.Tag = "ERR";
            this.txtDecBox.Tag = "ERR";
        }

        /// <summary>
        /// Undoes ShowError: hides the image, removes the tooltip and empties both tags.
        /// </summary>
        private void ClearError()
        {
            this.ErrImage.Visibility = System.Windows.Visibility.Collapsed;
            this.ToolTip = null;
            this.txtHexBox.Tag = "";
            this.txtDecBox.Tag = "";
        }      
    }
}
