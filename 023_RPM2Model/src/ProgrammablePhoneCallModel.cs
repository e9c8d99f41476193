/*
 * Models one programmable phone call entry with call name, long name, dial number, display mode,
 * and digital and encryption flags. Setting the name or number reruns the number check, and
 * setting the long name reruns the long-name check. Both checks normalize the stored text and do
 * nothing until CurrentPersonalityModel is attached, so RunBusinessRule repeats them afterwards.
 * Unlike the individual call entry, Order is a plain stored value, and radio changes are applied
 * on every call with no skip counter.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Text.RegularExpressions;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Contains Business Logic for Programmable phone Call operation (Digital & Analog)
    /// </summary>
    public class ProgrammablePhoneCallModel : ChildDataElementModel
    {
        private string _longName;

        private string _callName;

        private string _number;

        private bool _callDigital;

        private string _callDisplay;

        private bool _isCallEncrypted;

        private string _Order;


        /// <summary>
        /// Gets or Sets Order
        /// </summary>
        [CompareProperty("Order", 1)]
        public override string Order
        {
            get
            {
                return _Order;
            }
            set
            {
                _Order = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Call Name
        /// </summary>
        [CompareProperty("Call Name", 2)]
        [DefaultValue("")]
        public string CallName
        {
            get
            {
                return _callName;
            }
            set
            {
                _callName = value;
                // A named entry must have a number, so a name change rechecks the number.
                ValidateNumber();
            }
        }

     


        /// <summary>
        /// Gets or Sets the Long Name
        /// </summary>
        [CompareProperty("Long Name", 5)]
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.RZA)]
        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                _longName = value;
                ValidateLongName();
            }
        }

        /// <summary>
        /// Sets the phone number
        /// </summary>
        [CompareProperty("Number", 3)]
        [Field(FieldName = "Number", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.RESM)]

        [DefaultValue("")]
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                ValidateNumber();
            }
        }

        /// <summary>
        /// Sets the display (Alpha,Numeric & Alpha Numeric).
        /// </summary>
        [CompareProperty("Display", 4)]
        [DefaultValue("Alpha & Numeric")]
        public string CallDisplay
        {
            get
            {
                // The getter normalizes the stored value: "0", "1" and "2" become "Alpha &
                // Numeric", "Alpha" and "Numeric", null or empty becomes "Alpha & Numeric", and
                // other text is kept.
                if (!string.IsNullOrEmpty(_callDisplay))
                {
                    if (_callDisplay == "0")
                        _callDisplay = "Alpha & Numeric";
                    else if (_callDisplay == "1")
                        _callDisplay = "Alpha";
                    else if (_callDisplay == "2")
                        _callDisplay = "Numeric";
                }
                else
                {
                    _callDisplay = "Alpha & Numeric";
                }
                return _callDisplay;
            }
            set
            {
                _callDisplay = value;
            }
        }

        /// <summary>
        /// Sets the Call Digital
        /// </summary>
        [CompareProperty("Digital", 6)]
        public bool CallDigital
        {
            get
            {
                return _callDigital;
            }
            set
            {
                _callDigital = value;
            }
        }
        /// <summary>
        /// Sets the Is call Encryped.
        /// </summary>
        [CompareProperty("P25 Encrypted", 7)]
        [DefaultValue(false)]
        public bool IsCallEncrypted
        {
            get
            {
                return _isCallEncrypted;
            }
            set
            {
                _isCallEncrypted = value;
            }
        }

        /// <summary>
        /// Intilises The Phone Call
        /// </summary>
        public ProgrammablePhoneCallModel()
        {
            ElementName = "Programmable Phone Call Options";
            SetDefaultValues();
        }

        /// <summary>
        /// Validate Long Name
        /// </summary>
        private void ValidateLongName()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // A null long name skips the check entirely, leaving any earlier LongName error in
                // place.
                if (this._longName != null)
                {
                    // Trailing spaces are removed and the text uppercased before checking: "ab--
                    // " is stored as "AB--" and passes, while "--" gets LongNameError.
                    this._longName = this._longName.TrimEnd().ToUpper();
                    // Clears error message for long name
                    this.RemoveError("LongName");
                  
                    if (this._longName.Length > 0 && !string.IsNullOrWhiteSpace(_longName))
                    {
                        if (!CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                        {
                            this.SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate Phone Number.
        /// </summary>
        private void ValidateNumber()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Allowed characters are digits, '#', '*' and 'P'; because the number is
                // uppercased first, 'p' is accepted too.
                Regex regexPattern = new Regex("^[P0-9#*]+$");
                this.RemoveError("Number");

                if (!String.IsNullOrEmpty(_number))
                {
                    // Only trailing spaces are trimmed: "555p1#  " becomes "555P1#" and passes,
                    // while " 5551" keeps its leading space and fails, as does "555-1234".
                    this._number = this._number.TrimEnd().ToUpper();
                    
                    if (!regexPattern.Match(this._number).Success)
                    {
                        // An invalid number is kept and flagged with an error.
                        SetDataError("Number", string.Format(Translate.Translate("CallNoMsg")), "Number");
                    }
                }
                else
                {
                    // A null number is stored as an empty string, which the next check treats as
                    // missing.
                    _number = "";
                }
                // A named entry without a number gets an error.
                if (!string.IsNullOrEmpty(this._callName) && string.IsNullOrEmpty(_number))
                {
                    string errorString = string.Format(Translate.Translate("CallNoMsg").ToString());
                   SetDataError("Number", errorString, "Number");
                }
            }
        }

        /// <summary>
        /// Intial Business Rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Checks the long name first, then the number, redoing any checks the setters skipped
            // before a personality was attached.
            ValidateLongName();
            ValidateNumber();
        }

        /// <summary>
        /// Actions need to be taken when Radio is changed
        /// </summary>
        public override void ActionOnRadioChange()
        {
            // Only switches an entry to digital: on an RLN or XTL2500 radio an analog entry
            // becomes digital, but a digital entry is never switched back. Needs a personality
            // with a synopsis, because both are read without a null check.
            if (!CallDigital)
            {
                CallDigital = (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RLN) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL2500));
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _callName = "";
            _longName = "";
            _number = "";
            _callDisplay = "Alpha & Numeric";
            _isCallEncrypted = false;

            // Digital is switched on for RLN and XTL2500 radios; otherwise _callDigital and _Order
            // keep their previous values.
            if (this.CurrentPersonalityModel != null && this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RLN) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL2500))
                {
                    _callDigital = true;
                }
           }
        }
    } 
}
