using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RPM2_Model
{
    /// <summary>
    /// Description: Is a class deals with the Signalling Option containg both Alias and ID.
    /// </summary>
    public class SignallingOptionModel : ChildDataElementModel
    {
        /// <summary>
        /// Holds the display property value
        /// </summary>
        private string _display;

        /// <summary>
        /// This holds the System Id in Hex/Base10 mode
        /// </summary>
        private string _systemIdHexBase;

        /// <summary>
        /// System will check minimum value
        /// </summary>
        private const ushort SYSID_MIN = 0x1;

        /// <summary>
        /// System will check Maximum value
        /// </summary>
        private const ushort SYSID_MAX = 0xEFFF;

        /// <summary>
        /// method is to assign values to variables
        /// </summary>
        public SignallingOptionModel()
        {
            // Defaults are set directly, without validation.
            ElementName = "Signaling Options";
            SetDefaultValues();
        }

        #region Properties
        /// <summary>
        /// gets or sets the display value
        /// </summary>
        [CompareProperty("Display", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Display", SupportedRadios = ErrorHandlingForRadios.None)]
        public string Display
        {
            get
            {
                // The getter rewrites the upper-case forms into mixed case and stores the result,
                // so reading the value can change the field. Any other text is returned as it is.
                if (_display != null && !string.IsNullOrEmpty(_display))
                {
                    if (_display == "ALPHA")
                    {
                        _display = "Alpha";
                    }
                    else if (_display == "ALPHA & NUMERIC")
                    {
                        _display = "Alpha & Numeric";
                    }
                    else if (_display == "NUMERIC")
                    {
                        _display = "Numeric";
                    }
                }
                return _display;
            }

            set
            {
                // Validation runs only when the value changes.
                if (this._display != value)
                {
                    this._display = value;
                    ValidateDisplay();
                }
            }
        }


        /// <summary>
        /// gets or sets the systemHexIdbase value
        /// </summary>
        [CompareProperty("ID (HEX/BASE 10)", 4)]
        [DefaultValue("0")]
        [Field(FieldName = "ID", SupportedRadios = ErrorHandlingForRadios.None)]
        public string SystemIDHexBase
        {
            get
            {
                return _systemIdHexBase;
            }

            set
            {
                // Validation runs only when the value changes.
                if (this._systemIdHexBase != value)
                {
                    this._systemIdHexBase = value;
                    ValidateSystemIDHex();
                }
            }
        }
        #endregion

        #region Validation Rules

        
        /// <summary>
        /// validating Hex Id System 
        /// </summary>
        public void ValidateSystemIDHex()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("SystemIDHexBase");
                string msg = string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnValBet").ToString() + "1 - EFFF");
                ushort newId = 0;

                if (!string.IsNullOrEmpty(_systemIdHexBase))
                {
                    // For text holding "/", the part before the first "/" is kept, then the part
                    // after the first "x". For example, "0x1A/26" becomes "0x1A" and then "1A".
                    // The trimmed value is written back to the field.
                    if (_systemIdHexBase.Contains("/"))
                    {
                        _systemIdHexBase = _systemIdHexBase.Split(new[] { "/" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                        string[] hexParts = _systemIdHexBase.Split(new[] { "x" }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (hexParts.Length > 1)
                        {
                            _systemIdHexBase = hexParts[1];
                        }
                    }
                }

                // The text is parsed as hexadecimal and must be 1 to EFFF inclusive. "EFFF"
                // passes, while "0", "F000" and non-hex text fail. The default "0" is always
                // reported as an error.
                if (string.IsNullOrEmpty(_systemIdHexBase) || !ushort.TryParse(_systemIdHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out newId) || newId > SYSID_MAX || newId < SYSID_MIN)
                {
                    SetDataError("SystemIDHexBase", msg, "ID", radio);
                }
            }
        }
        
        /// <summary>
        /// Validating if the display type is selected or not, if not selecteed proper message should be shown.
        /// </summary>
        public void ValidateDisplay()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                RemoveError("Display");
                bool isDisplayEmpty = false;
                // Only an empty or null display is an error. Any other text is accepted.
                if (_display == "" || _display == null)
                {
                    isDisplayEmpty = true;
                }
                if (isDisplayEmpty)
                {
                    SetDataError("Display", Translate.Translate("DispType").ToString(), "Display", radio);
                }
            }
        }
        #endregion

        /// <summary>
        /// this method is to assign the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Both defaults fail validation once a personality model is set, so a new alias starts
            // with errors until the user fills it in.
            _display = "";
            _systemIdHexBase = "0";
        }

        /// <summary>
        /// Gets the text that identifies this alias in error messages
        /// </summary>
        /// <returns>the alias description</returns>
        public override string GetAdditionalString()
        {
            // For example, Order 3 gives " for Alias #3".
            return " for Alias #" + Order;
        }

        /// <summary>
        /// This method validates Additional String
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            //update the header message in the error dialog
            if (CurrentPersonalityModel != null)
            {
                // This refreshes the error dialog header, which includes this alias's text.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        /// Overrider method to run the business rule for class attributes
        /// </summary>
        public override void RunBusinessRule()
        {
            // Only this alias's two field rules run here.
            ValidateDisplay();
            ValidateSystemIDHex();
        }

        /// <summary>
        /// Used to validate unique name
        /// </summary>
        /// <typeparam name="T">generic type</typeparam>
        /// <param name="signal">value of type T - Either repeater or signal</param>
        public override void ValidateName<T>(T signal)
        {
            if (CurrentPersonalityModel != null)
            {
                // Names are compared against all aliases held by the signaling options model, not
                // only this item's siblings by reference.
                SignalingOptionsModel model = CurrentPersonalityModel.GetOption<SignalingOptionsModel>(RPM2_Utilities.ViewModelEnum.SIGNAL);
                List<DataElementModel> sublist = model.Signals.Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, sublist, 8);
            }
        }
    }
}
