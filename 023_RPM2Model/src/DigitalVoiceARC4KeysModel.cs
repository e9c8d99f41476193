using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RPM2_Model
{
    /// <summary>
    /// DigitalVoiceARC4KeysModel Class
    /// </summary>
    public class DigitalVoiceARC4KeysModel : ChildDataElementModel
    {
        #region PrivateVariables

        private string _aRC4KeyNumber;
        private string _aRC4KeyID;
        private string _aRC4KeyValue;

        #endregion PrivateVariables

        /// <summary>
        /// Sets the ElementName to localized "Digital Voice Options"
        /// </summary>
        public DigitalVoiceARC4KeysModel()
        {
            ElementName = "Digital Voice Options";
        }

        /// <summary>
        /// Assigns current model instance and its parent model reference on the model on which this function is performed, also performs on its children
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
        }

        /// <summary>
        /// Runs the Business rule for key fields
        /// </summary>
        public override void RunBusinessRule()
        {
            // All three checks reach into the sibling list, so running them for one key also
            // re-evaluates the others.
            ValidateARC4KeyNumber();
            ValidateARC4KeyID();
            ValidateARC4KeyValue();
        }

        /// <summary>
        /// Validates order for this model and every child as needed
        /// </summary>
        internal override void ValidateOrder()
        {
            if (CurrentPersonalityModel != null)
            {
                // Re-running every sibling's rules after a reorder refreshes the duplicate and
                // range errors across the whole grid.
                CurrentPersonalityModel.CreateOption<DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoice).ARC4Keys.Cast<DigitalVoiceARC4KeysModel>().ToList().ForEach(a => { a.RunBusinessRule(); });
            }
        }

        /// <summary>
        /// Validates ARC4KeyNumber based on the field validation
        /// </summary>
        private void ValidateARC4KeyNumber()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ARC4KeyNumber");

                if (string.IsNullOrEmpty(_aRC4KeyNumber))
                {
                    //Shows error if the key number is empty
                    SetDataError("ARC4KeyNumber", string.Format($"{"ARC4KeyNumberMissingMsg".Translate()}"), "ARC4KeyGrid");
                }
                else if (BRule.ValidateOnlyNumerics(_aRC4KeyNumber))
                {
                    // ValidateOnlyNumerics runs first, so the conversion is only reached for
                    // numeric text. It is read as a double so that long digit strings reach the
                    // range check.
                    double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_aRC4KeyNumber));
                    // Valid key numbers are 1 to 4095 inclusive, so 0 is rejected, unlike the
                    // single DES key number, which allows 0.
                    if (enteredVal < 1 || enteredVal > 4095)
                    {
                        SetDataError("ARC4KeyNumber", $"{"DESCFBKeyErr".Translate()}", "ARC4KeyGrid");
                    }
                }
                else
                {
                    SetDataError("ARC4KeyNumber", $"{"DESCFBKeyErr".Translate()}", "ARC4KeyGrid");
                }

                // A null number skips the sibling duplicate pass, but an empty string still runs
                // it.
                if (_aRC4KeyNumber != null)
                {
                    // Duplicate checks run across every sibling key, not just this one, so that
                    // changing one number can both raise and clear the duplicate error on the
                    // others. The cast assumes the parent is a DigitalVoiceOptionsModel; any other
                    // parent throws a null reference here.
                    List<DigitalVoiceARC4KeysModel> arc4Keys = (ParentModel as DigitalVoiceOptionsModel).ARC4Keys.Cast<DigitalVoiceARC4KeysModel>().ToList();
                    // Duplicate errors on all siblings are cleared before being recomputed, so a
                    // pair that stops matching loses its error. Missing and range errors are
                    // left, as they are not recomputed here for the siblings.
                    arc4Keys.Where(a => a.HasPropertyError("ARC4KeyNumber") == "ARC4KeyNumberDupmsg".Translate()).ToList().ForEach(b => { b.RemoveError("ARC4KeyNumber"); });
                    // Each non-empty number is compared with every other entry by reference and
                    // value. For three keys numbered 5, 5 and 7, the first two get the duplicate
                    // error and the third does not. A key that already shows a range error keeps
                    // it in place of the duplicate error, so each key holds one error at most.
                    arc4Keys.Where(a => !string.IsNullOrEmpty(a.ARC4KeyNumber) && a.HasPropertyError("ARC4KeyNumber") == null).ToList().ForEach(a => { a.DuplicateARC4KeyNumberSetError(arc4Keys.Exists(b => a != b && a.ARC4KeyNumber == b.ARC4KeyNumber)); });
                }
            }
        }

        /// <summary>
        /// Method which checks for duplicate ARC4 Key number
        /// </summary>
        /// <param name="isError">Whether it is error or not</param>
        private void DuplicateARC4KeyNumberSetError(bool isError)
        {
            if (isError)
            {
                SetDataError("ARC4KeyNumber", $"{"ARC4KeyNumberDupmsg".Translate()}", "ARC4KeyGrid");
            }
        }

        /// <summary>
        /// Validates ARC4KeyID based on the field validation
        /// </summary>
        private void ValidateARC4KeyID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Unlike the number check, this validates the ID of every sibling, so one edit
                // refreshes the whole grid's ID errors.
                List<DigitalVoiceARC4KeysModel> arc4Keys = (ParentModel as DigitalVoiceOptionsModel).ARC4Keys.Cast<DigitalVoiceARC4KeysModel>().ToList();

                foreach (DigitalVoiceARC4KeysModel arc4KeyModel in arc4Keys)
                {
                    // Every sibling's ID error is cleared first, so the range and duplicate errors
                    // below are always rebuilt from scratch.
                    arc4KeyModel.RemoveError("ARC4KeyID");

                    if (string.IsNullOrEmpty(arc4KeyModel.ARC4KeyID))
                    {
                        //Shows error if the key ID is empty
                        arc4KeyModel.SetDataError("ARC4KeyID", $"{"ARC4KeyIDMissingMsg".Translate()}", "ARC4KeyGrid");
                    }
                    else if (BRule.ValidateOnlyNumerics(arc4KeyModel.ARC4KeyID))
                    {
                        double enteredVal = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(arc4KeyModel.ARC4KeyID));
                        // Key IDs must fit 0 to 65535, the range of an unsigned 16-bit value.
                        if (enteredVal < 0 || enteredVal > 65535)
                        {
                            arc4KeyModel.SetDataError("ARC4KeyID", $"{"AnncIdMsg".Translate()}", "ARC4KeyGrid");
                        }
                    }
                    else
                    {
                        arc4KeyModel.SetDataError("ARC4KeyID", $"{"AnncIdMsg".Translate()}", "ARC4KeyGrid");
                    }
                }
                // The duplicate pass runs after all range checks. A duplicate error set here
                // replaces any range error on the same field, so the duplicate message takes
                // priority.
                arc4Keys.Where(a => !string.IsNullOrEmpty(a.ARC4KeyID)).ToList().ForEach(a => { a.DuplicateARC4KeyIDSetError(arc4Keys.Exists(b => a != b && a.ARC4KeyID == b.ARC4KeyID)); });
            }
        }

        /// <summary>
        /// Method which checks for duplicate ARC4 Key ID
        /// </summary>
        /// <param name="isError">Whether it is error or not</param>
        private void DuplicateARC4KeyIDSetError(bool isError)
        {
            if (isError)
            {
                RemoveError("ARC4KeyID");
                SetDataError("ARC4KeyID", $"{"ARC4KeyIDDupmsg".Translate()}", "ARC4KeyGrid");
            }
        }

        /// <summary>
        /// Method to validate ARC4 Key Value
        /// </summary>
        private void ValidateARC4KeyValue()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ARC4KeyValue");

                // Greater than 10, non 0, Hex digit
                if (string.IsNullOrEmpty(_aRC4KeyValue) || string.IsNullOrWhiteSpace(_aRC4KeyValue))
                {
                    SetDataError("ARC4KeyValue", $"{"ARC4KeyValueMissingMsg".Translate()}", "ARC4KeyGrid");
                    // The return skips the hex range check, so an empty value only ever shows the
                    // missing-value message.
                    return;
                }
                else if (_aRC4KeyValue.Length < 10)
                {
                    //Error,if key value length is less than 10
                    SetDataError("ARC4KeyValue", $"{"ARC4KeyValueMinLengthMsg".Translate()}", "ARC4KeyGrid");
                    // Values under 10 characters stop here with the length message. Longer values
                    // go on to the hex range check.
                    return;
                }
                // More than ten digits after any leading zeros is past FFFFFFFFFF; it is told
                // before the conversion, which cannot hold more than 16 digits.
                else if (!(BRule.ValidateHexValues(_aRC4KeyValue) && _aRC4KeyValue.TrimStart('0').Length <= 10 && (Convert.ToInt64(_aRC4KeyValue, 16) >= 1) && (Convert.ToInt64(_aRC4KeyValue, 16) <= 1099511627775)))
                {
                    SetDataError("ARC4KeyValue", $"{"EntVal1andFFFFFFFFFF".Translate()}", "ARC4KeyGrid");
                }
            }
        }

        #region Properties

        /// <summary>
        /// Property which stores the ARC4.
        /// </summary>

        [CompareProperty("Key Number", 1)]
        [DefaultValue("")]
        [Field(FieldName = "Key Number", SupportedRadios = default(ErrorHandlingForRadios))]
        public string ARC4KeyNumber
        {
            get
            {
                return _aRC4KeyNumber;
            }
            set
            {
                _aRC4KeyNumber = value;
                ValidateARC4KeyNumber();
            }
        }

        /// <summary>
        /// Property which stores the ARC4.
        /// </summary>

        [CompareProperty("Key ID", 2)]
        [DefaultValue("")]
        [Field(FieldName = "Key ID", SupportedRadios = default(ErrorHandlingForRadios))]
        public string ARC4KeyID
        {
            get
            {
                return _aRC4KeyID;
            }
            set
            {
                _aRC4KeyID = value;
                ValidateARC4KeyID();
            }
        }

        /// <summary>
        /// Property which stores the ARC4.
        /// </summary>
        [CompareProperty("Key Value", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Key Value", SupportedRadios = default(ErrorHandlingForRadios))]
        public string ARC4KeyValue
        {
            get
            {
                return _aRC4KeyValue;
            }
            set
            {
                _aRC4KeyValue = value;
                ValidateARC4KeyValue();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Function used to get the additional strings for Model comparison for multiple gird
        /// </summary>
        /// <returns>string to append to the rowname</returns>
        public override string GetAdditionalString()
        {
            // Order tells apart rows of the same grid when profiles are compared.
            return " for ARC4 Key # " + Order;
        }

        #endregion Methods
    }
}
