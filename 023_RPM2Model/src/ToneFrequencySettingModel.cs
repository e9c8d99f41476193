using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using static RPM2_Utilities.CommonFunctionalities;
using static RPM2_Utilities.ToneEncodeOption;

namespace RPM2_Model
{
    /// <summary>
    /// Contains properties related to Tone Frequency.
    /// </summary>
    public class ToneFrequencySettingModel : ChildDataElementModel
    {
        #region Private Fields
        /// <summary>
        /// Backing fields
        /// </summary>
        private string _selectedEncodeType;
        private string _toneNumber;
        private string _toneFrequency;
        private string _toneLength;
        private string _interDigitDelay;
        private string _selectedToneSequence;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Constrcutor for Tone Frequency
        /// </summary>
        public ToneFrequencySettingModel()
        {
            ElementName = "Tone Encode Options";
            SetDefaultValues();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Property for Selected Encode Type
        /// </summary>
        [DefaultValue("")]
        public string SelectedEncodeType
        {
            get
            {
                return _selectedEncodeType;
            }
            set
            {
                _selectedEncodeType = value;
            }
        }

        /// <summary>
        /// Property for Tone Number
        /// </summary>
        [CompareProperty("Tone Number", 19)]
        [DefaultValue("")]
        public string ToneNumber
        {
            get
            {
                return _toneNumber;
            }
            set
            {
                _toneNumber = value;
            }
        }

        /// <summary>
        /// Property for Tone Frequency
        /// </summary>
        [CompareProperty("Tone Frequency", 20)]
        [DefaultValue("")]
        [Field(FieldName = "Tone Frequency", SupportedRadios = ErrorHandlingForRadios.None)]
        public string ToneFrequency
        {
            get
            {
                return _toneFrequency;
            }
            set
            {
                if (_toneFrequency != value)
                {
                    _toneFrequency = value;
                    //Method to check Business rules for Tone Frequency
                    ValidateToneFrequency();
                }
            }
        }

        /// <summary>
        /// Property for Tone Length
        /// </summary>
        [CompareProperty("Tone Length", 21)]
        [DefaultValue("")]
        [Field(FieldName = "Tone Length", SupportedRadios = ErrorHandlingForRadios.None)]
        public string ToneLength
        {
            get
            {
                return _toneLength;
            }
            set
            {
                if (_toneLength != value)
                {
                    _toneLength = value;
                    //Method to check Business rules for Tone Length
                    ValidateToneLength();
                }
            }
        }

        /// <summary>
        /// Property for Inter Digit Delay
        /// </summary>
        [CompareProperty("Inter Digit Delay", 22)]
        [DefaultValue("")]
        [Field(FieldName = "InterDigit Delay", SupportedRadios = ErrorHandlingForRadios.None)]
        public string InterDigitDelay
        {
            get
            {
                return _interDigitDelay;
            }
            set
            {
                if (_interDigitDelay != value)
                {
                    _interDigitDelay = value;
                    //Method to check Business rules for Inter Digit Delay
                    ValidateInterDigitDelay();
                }
            }
        }

        /// <summary>
        /// Property for Selected Tone Sequence
        /// </summary>
        [DefaultValue("")]
        public string SelectedToneSequence
        {
            get
            {
                return _selectedToneSequence;
            }
            set
            {
                _selectedToneSequence = value;
            }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Method to Set Default Values for Tone Frequency
        /// </summary>
        public override void SetDefaultValues()
        {
            // Fields are written directly so that the setters' checks do not run while defaults
            // are being set.
            base.SetDefaultValues();
            _toneNumber = "";
            _toneFrequency = "";
            _toneLength = "";
            _interDigitDelay = "";
        }

        /// <summary>
        /// Method to Run Business Rules
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            //Method to Validate Tone Frequency
            ValidateToneFrequency();
            //Method to Validate Tone Length
            ValidateToneLength();
            //Method to Validate Inter Digit Delay
            ValidateInterDigitDelay();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Method to Validate Tone Frequency
        /// </summary>
        private void ValidateToneFrequency()
        {
            // Without a personality model nothing is checked, cleared or defaulted, so values
            // loaded before the model is set are only checked by a later RunBusinessRule.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ToneFrequency");
                // Text that is empty or not a float both fall to the else branch and are replaced
                // by the default, with no error raised.
                if (!string.IsNullOrEmpty(_toneFrequency) && BRule.ValidateOnlyNumericsForFloatValue(_toneFrequency))
                {
                    // The value is rounded to two places away from zero before any range check, so
                    // 288.495 becomes 288.50 and passes the lower bound of 288.5.
                    decimal Value = Math.Round(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(_toneFrequency).ToString()), 2, MidpointRounding.AwayFromZero);
                    // Continuous is matched by its description text but Toggle by its enum name,
                    // so both spellings must stay as they are for this branch to run.
                    if (_selectedEncodeType == GetDescriptionFromEnumValue(EncodeType.Continuous) || _selectedEncodeType == EncodeType.Toggle.ToString())
                    {
                        /* For Continuous and Toggle */
                        if (Value > 0)
                        {
                            // Zero is let through by the enclosing Value > 0 test, so only nonzero
                            // frequencies outside 288.5 to 2468.2 are errors; the return leaves
                            // the text unpadded.
                            if (Value < 288.5M || Value > 2468.2M)
                            {
                                SetDataError("ToneFrequency", Translate.Translate("ToneFrequencyT99Generic").ToString(), "ToneFrequency");
                                return;
                            }
                        }
                        //To Update default value if decimal point is not present                            
                        if (!_toneFrequency.Contains("."))
                            _toneFrequency += GetDescriptionFromEnumValue(ToneEncodeDefaults.DecimalPointWithZero);
                        else
                        {
                            //if input value is of the form xx.y then add digit 0 after . to make it of the  form xx.0y
                            if (_toneFrequency.Length - _toneFrequency.IndexOf(".") - 1 == 1)
                                _toneFrequency += GetDescriptionFromEnumValue(ToneEncodeDefaults.ToneTwoDigit);
                        }
                        /* End For Continuous and Toggle */
                    }
                    else if (_selectedEncodeType == GetDescriptionFromEnumValue(EncodeType.FiveBarOne))
                    {
                        /* For Encode Type 5 and 1*/
                        if (Value - (int)Value > 0)
                        {
                            SetDataError("ToneFrequency", Translate.Translate("ToneFrequency5_1EncodeMsgforint").ToString(), "ToneFrequency");
                        }
                        else
                        {
                            // Only whole values 0 to 9 or exactly 1050 pass, since 1050.x was
                            // already rejected by the fractional test above.
                            if ((Value >= 1050 && Value < 1051) || (Value >= 0 && Value <= 9))
                            {
                                //To Update default value if decimal point is not present                            
                                if (!_toneFrequency.Contains("."))
                                    _toneFrequency += GetDescriptionFromEnumValue(ToneEncodeDefaults.DecimalPointWithZero);
                                else
                                {
                                    //if input value is of the form xx.y then add digit 0 after . to make it of the  form xx.0y
                                    if (_toneFrequency.Length - _toneFrequency.IndexOf(".") - 1 == 1)
                                        _toneFrequency += GetDescriptionFromEnumValue(ToneEncodeDefaults.ToneTwoDigit);
                                }

                            }
                            else
                            {
                                SetDataError("ToneFrequency", Translate.Translate("ToneFrequency5_1Encode").ToString(), "ToneFrequency");
                                return;
                            }
                        }
                        /* End For Encode Type 5 and 1 */
                    }
                }
                else
                    //To set Default value if empty
                    _toneFrequency = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.ToneFrequencyDefault);

            }
        }
        /// <summary>
        /// Method to Validate Tone Length
        /// </summary>
        private void ValidateToneLength()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ToneLength");
                if (!string.IsNullOrEmpty(ToneLength))
                {
                    if (BRule.ValidateOnlyNumerics(ToneLength))
                    {
                        // The accepted range is 0 to 10000 in steps of 10, so 250 passes and 255
                        // fails; all three failure paths use the same message.
                        double result = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(ToneLength).ToString());
                        if (result >= 0 && result <= 10000)
                        {
                            if (result == 0 || result % 10 == 0)
                            {
                                //No error Details
                            }
                            else
                            {
                                SetDataError("ToneLength", Translate.Translate("ToneLengthRange").ToString(), "ToneLength");
                            }
                        }
                        else
                        {
                            SetDataError("ToneLength", Translate.Translate("ToneLengthRange").ToString(), "ToneLength");
                        }
                    }
                    else
                    {
                        SetDataError("ToneLength", Translate.Translate("ToneLengthRange").ToString(), "ToneLength");
                    }
                }
                else //To set Default value if empty
                    ToneLength = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.ToneLengthDefault);
            }
        }

        /// <summary>
        /// Method to Validate Inter Digit Delay
        /// </summary>
        private void ValidateInterDigitDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("InterDigitDelay");
                if (!string.IsNullOrEmpty(_interDigitDelay))
                {
                    if (BRule.ValidateOnlyNumerics(_interDigitDelay))
                    {
                        // The value is read as a double so that long digit strings still reach
                        // the range check below.
                        double result = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_interDigitDelay).ToString());
                        // Zero is allowed on its own; any other value must be 10 to 255.
                        if (result != 0 && (result < 10 || result > 255))
                        {
                            SetDataError("InterDigitDelay", Translate.Translate("InterDigitDelayRange").ToString(), "InterDigitDelay");
                        }
                    }
                    else
                    {
                        SetDataError("InterDigitDelay", Translate.Translate("InterDigitDelayRange").ToString(), "InterDigitDelay");
                    }
                }
                else  //To set Default value if empty
                    _interDigitDelay = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.InterDigitDelayDefault);
            }

        }

        #endregion Private Methods

        #region Public Override methods

        /// <summary>
        /// Method GetParentName
        /// </summary>
        /// <returns>GetParentName</returns>
        public override string GetParentName()
        {
            return ElementName;
        }

        /// <summary>
        /// Method GetAdditionalString
        /// </summary>
        /// <returns>AdditionalString for AT Cross Reference</returns>
        public override string GetAdditionalString()
        {
            // This assumes CurrentPersonalityModel is set; without a selected sequence the
            // text is empty.
            ToneEncodeModel _teModel = CurrentPersonalityModel.GetOption<ToneEncodeModel>(RPM2_Utilities.ViewModelEnum.Tone_Encode_Settings);
            if (_teModel != null && _teModel.SelectedToneSequence != null)
            {
                return " for Tone Number " + ToneNumber + " in Tone Sequence " + _teModel.SelectedToneSequence.ToneEncodeSequence;
            }
            return "";
        }

        #endregion
    }
}
