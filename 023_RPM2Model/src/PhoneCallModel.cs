/*
 * Holds one phone call entry of a set: a call name, long name, dialled number, display mode,
 * digital flag and encrypted flag. The setters for the call name, long name and number each run
 * their own validator, which clears and then records translated errors through the base class.
 * RunBusinessRule runs the base rules and then reruns all three validators. Each validator returns
 * at once while no CurrentPersonalityModel is attached. Errors for this call carry a suffix from
 * GetAdditionalString that gives its order and call name.
 */
using System;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_Model
{
    [Serializable]
    public class PhoneCallModel : SetChildItemBase
    {
        private string _longName;
        private string _callName;
        private string _number;
        private bool _callDigital;
        private string _callDisplay;
        private bool _isCallEncrypted;

        public PhoneCallModel()
        {
            // ElementName is set before the defaults are applied. The digital default only takes
            // effect if a personality model with a synopsis is already reachable at construction.
            ElementName = "Phone Call";
            SetDefaultValues();
        }

        [CompareProperty("Call Name", 2)]
        [DefaultValue("")]
        [Field(FieldName = "Call Name", SupportedRadios = ErrorHandlingForRadios.None)]
        public string CallName
        {
            get
            {
                return this._callName;
            }
            set
            {
                this._callName = value;
                // Unlike LongName, every assignment revalidates, even when the value has not
                // changed.
                this.ValidateCallName();
            }
        }

        [CompareProperty("Call Long Name", 4)]
        [DefaultValue("")]
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.BKT1340 | ErrorHandlingForRadios.BKT1350 | ErrorHandlingForRadios.BKT1360 | ErrorHandlingForRadios.BKT1365 | ErrorHandlingForRadios.BKT1420 | ErrorHandlingForRadios.BKT1440 | ErrorHandlingForRadios.BKT1460 | ErrorHandlingForRadios.BKT1760 )]
        public string LongName
        {
            get
            {
                return this._longName;
            }
            set
            {
                // The value is stored and revalidated only when it differs from the current long
                // name.
                if (this._longName != value)
                {
                    this._longName = value;
                    // Validation can rewrite the stored value: trailing whitespace is trimmed and
                    // letters are upper-cased, so reading LongName back may differ from what was
                    // assigned.
                    this.ValidateLongName();
                }
            }
        }
     
        [CompareProperty("Number", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Number", SupportedRadios = ErrorHandlingForRadios.None)]
        public string Number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
                this.ValidateNumber();
            }
        }

        [CompareProperty("Display", 5)]
        [DefaultValue("Alpha & Numeric")]
        public string CallDisplay
        {
            get
            {
                // The getter normalises the stored value in place. The codes "0", "1" and "2"
                // become "Alpha & Numeric", "Alpha" and "Numeric", and null or empty becomes
                // "Alpha & Numeric". Example: a stored "2" is returned as "Numeric", and the field
                // holds "Numeric" afterwards. Any other text is returned unchanged.
                if (!string.IsNullOrEmpty(this._callDisplay))
                {
                    if (this._callDisplay == "0")
                    {
                        this._callDisplay = "Alpha & Numeric";
                    }
                    else if (this._callDisplay == "1")
                    {
                        this._callDisplay = "Alpha";
                    }
                    else if (this._callDisplay == "2")
                    {
                        this._callDisplay = "Numeric";
                    }
                }
                else
                {
                    this._callDisplay = "Alpha & Numeric";
                }

                return this._callDisplay;
            }

            set
            {
                this._callDisplay = value;
            }
        }

        [CompareProperty("Digital", 6)]
        public bool CallDigital
        {
            get
            {
                return this._callDigital;
            }

            set
            {
                this._callDigital = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether 
        /// used for Encrypted
        /// </summary>
        [DefaultValue(false)]
        public bool IsCallEncrypted
        {
            get
            {
                return this._isCallEncrypted;
            }

            set
            {
                this._isCallEncrypted = value;
            }
        }

        /// <summary>
        /// Validate Long Name
        /// </summary>
        public void ValidateLongName()
        {
            // On this early return any existing LongName error stays in place, because RemoveError
            // only runs further down.
            if (this.CurrentPersonalityModel == null || this._longName == null)
            {
                return;
            }

            // TrimEnd with an empty array strips trailing whitespace, and ToUpper uses the current
            // culture. Example: "fire 1  " is stored as "FIRE 1".
            this._longName = this._longName.TrimEnd(new char[] { }).ToUpper();

            this.RemoveError("LongName");
            // A name that is empty after trimming is accepted: the old error has been removed and
            // no new one is set.
            if (string.IsNullOrEmpty(this._longName))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(this._longName))
            {
                return;
            }

            if (!this._longName.Length.Equals(0))
            {
                // Both checks can fail for one name, for example an overlong name with no letter
                // or digit. Both record under the same LongName property.
                if (!CommonFunctionalities.AtleastOneAlphaNumeric(this._longName))
                {
                    string errorMessage = string.Format(RPM2_Utilities.Translator.Translate.Translate("LongNameError").ToString());
                    this.SetDataError("LongName", errorMessage, "txtLongName");
                }

                if (this._longName.Length > CommonFunctionalities.LongNameLength)
                {

                    this.SetDataError("LongName", RPM2_Utilities.Translator.Translate.Translate("LongName").ToString(), "txtLongName");
                }
            }
        }

        /// <summary>
        /// Validate Call Name
        /// </summary>
        public void ValidateCallName()
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("CallName");
            // The special-character check runs first and returns on failure, so a name with
            // unsupported characters is never length-checked. A null name skips the length check
            // below.
            if (!CommonFunctionalities.ValidateSpecialCharacters(_callName))
            {
                this.SetDataError(
                    "CallName",
                    RPM2_Utilities.Translator.Translate.Translate("UnsupportedCharacters").ToString(),
                    "CallName");
                return;
            }

            if (this._callName != null && this._callName.Length > CommonFunctionalities.NameLength)
            {
                this.SetDataError("CallName", RPM2_Utilities.Translator.Translate.Translate("ChannelNameLength").ToString(), "CallName");
            }
        }

        /// <summary>
        /// Validate Number
        /// </summary>
        public void ValidateNumber()
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("Number");
            // The pattern needs one or more of an upper-case P, digits, '#' and '*'. Example:
            // "555*12#" and "P911" pass. "p911", "555-1212" and an empty or null number record the
            // CallNoMsg error.
            System.Text.RegularExpressions.Regex chanNamePattern = new System.Text.RegularExpressions.Regex("^[P0-9#*]+$");
            if (string.IsNullOrEmpty(this._number) || !chanNamePattern.IsMatch(this._number))
            {
                 string errorMessage = string.Format(RPM2_Utilities.Translator.Translate.Translate("CallNoMsg").ToString());
                this.SetDataError("Number", errorMessage, "Number");
            }
        }

        /// <summary>
        /// Execute the Business Rule
        /// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run first; in SetChildItemBase they include the channel name check.
            // Then come long name, number and call name, and each clears its own earlier error
            // before deciding.
            base.RunBusinessRule();
            this.ValidateLongName();
            this.ValidateNumber();
            this.ValidateCallName();
        }

        /// <summary>
        /// Used for set the Default Values 
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            if (this.CurrentPersonalityModel != null && 
                this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                // The flag becomes true only when the active radio ID equals FirstResponder or
                // Min232, or IsXLType accepts it. Otherwise the flag keeps its current value.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.FirstResponder) ||
                    this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.Min232) ||
                    CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    this._callDigital = true;
                }
            }
        }

        /// <summary>
        /// Gets additional string that is appended to the error message.
        /// </summary>
        /// <returns>String To be appended to Error Message</returns>
        public override string GetAdditionalString()
        {
            // Example: Order 3 with CallName "HOME" gives " for Call 3 - Call Name = 'HOME'". An
            // empty or null call name gives just " for Call 3".
            string additionalString = " for Call " + this.Order;
            if (!string.IsNullOrEmpty(this.CallName))
            {
                additionalString = additionalString + " - Call Name = '" + this.CallName + "'";
            }

            return additionalString;
        }

        /// <summary>
        /// Validate Additional String 
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Nothing happens without a personality model; otherwise the model raises its
                // error-details update for this call.
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
