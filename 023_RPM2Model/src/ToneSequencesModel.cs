/*
 * Holds one tone encode sequence: its encode type, encoding trigger, trigger polarity, audible
 * flag, start and end delays and repeat tone, which the personality comparer reads under the
 * labels and order given in their CompareProperty attributes. The delay and repeat tone setters
 * validate only when the text actually changes. Each validator first clears its own error, then
 * sets a translated error, normalizes the backing field in place, or does neither. Some checks
 * read the ToneEncodeModel fetched from CurrentPersonalityModel, so every validator does nothing
 * until a personality model is assigned. AssignReferenceOnID also pushes that model down to the
 * child items in EncodeTypeSource.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using static RPM2_Utilities.CommonFunctionalities;
using static RPM2_Utilities.ToneEncodeOption;

namespace RPM2_Model
{
    /// <summary>
    /// Contains properties related to Tone Encode.
    /// </summary>
    public class ToneSequencesModel : OptionsBase
    {
        #region Private Fields

        /// <summary>
        /// Backing fields
        /// </summary>
        private EncodeTypeModel _toneEncodeType;
        /// <summary>
        /// The encoding trigger is one of the three inputs of the 5/1 momentary rule, together with
        /// the encode type and the settings model's based-on choice.
        /// </summary>
        private string _selectedEncodingTrigger;
        private string _toneEncodeSequence;
        private string _selectedSequenceTriggerPolarity;
        private bool _audibleAtTransmit;
        /// <summary>
        /// The delays and the repeat tone are kept as text so that a validator can pad or replace
        /// what was typed without going back through the setter.
        /// </summary>
        private string _startDelay;
        private string _endDelay;
        private string _repeatTone;
        /// <summary>
        /// Child options of this sequence. The EncodeTypeSource getter creates the collection on
        /// first use, and AssignReferenceOnID walks it.
        /// </summary>
        private ObservableCollection<OptionsBase> _encodeTypeSource;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Constrcutor for Tone Encode
        /// </summary>
        public ToneSequencesModel()
        {
            // Uses the same element name as ToneFrequencySettingModel, so both report under Tone
            // Encode Options.
            ElementName = "Tone Encode Options";
            // SetDefaultValues writes the backing fields directly, so constructing the model runs
            // no validator.
            SetDefaultValues();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Property for Encode Type Source
        /// </summary>
        public ObservableCollection<OptionsBase> EncodeTypeSource
        {
            get
            {
                // Because of this lazy creation, a reader such as the loop in AssignReferenceOnID
                // never gets null, even after null was assigned through the setter.
                if (_encodeTypeSource == null)
                {
                    _encodeTypeSource = new ObservableCollection<OptionsBase>();
                }
                return _encodeTypeSource;
            }
            set
            {
                _encodeTypeSource = value;
            }
        }

        /// <summary>
        /// Property for Tone Type
        /// </summary>
        [CompareProperty("Encode Type", 5, true, "SelectedToneEncodeType")]
        [CompareNodeItemData]
        public EncodeTypeModel ToneEncodeType
        {
            get
            {
                return _toneEncodeType;
            }
            set
            {
                // There is no equality check here, so every assignment reruns both rules that
                // depend on the encode type, even when the same object is assigned again.
                _toneEncodeType = value;
                ValidateEncodeType5Bar1();
                ValidateRepeatTone();
            }
        }

        /// <summary>
        /// Property for Encoding Trigger
        /// </summary>
        [CompareProperty("Encoding Trigger", 6)]
        [Field(FieldName = "EncodingTrigger", SupportedRadios = ErrorHandlingForRadios.None)]
        public string SelectedEncodingTrigger
        {
            get
            {
                return _selectedEncodingTrigger;
            }
            set
            {
                // Only a real change triggers the cross-model check, so assigning the same trigger
                // again costs nothing.
                if (_selectedEncodingTrigger != value)
                {
                    _selectedEncodingTrigger = value;
                    if (CurrentPersonalityModel != null)
                    {
                        // After the new trigger is stored, the tone encode settings model is asked
                        // to rerun its parameterless ValidateToneBasedOn. Nothing happens if no
                        // personality model or settings model is attached.
                        ToneEncodeModel _toneEncodeModel = CurrentPersonalityModel.GetOption<ToneEncodeModel>(RPM2_Utilities.ViewModelEnum.Tone_Encode_Settings);
                        if (_toneEncodeModel != null)
                        {
                            _toneEncodeModel.ValidateToneBasedOn();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property for Tone Encode Sequence
        /// </summary>
        [CompareProperty("Tone Sequence", 2)]
        public string ToneEncodeSequence
        {
            get
            {
                return _toneEncodeSequence;
            }
            set
            {
                _toneEncodeSequence = value;
            }
        }

        /// <summary>
        /// Property for Selected Sequence Trigger Polarity
        /// </summary>
        [CompareProperty("Trigger Polarity", 7)]
        public string SelectedSequenceTriggerPolarity
        {
            get
            {
                return _selectedSequenceTriggerPolarity;
            }
            set
            {
                _selectedSequenceTriggerPolarity = value;
            }
        }

        /// <summary>
        /// Property for Audible At Transmit
        /// </summary>
        [CompareProperty("Audible At Transmit", 8)]
        [DefaultValue(false)]
        public bool AudibleAtTransmit
        {
            get
            {
                return _audibleAtTransmit;
            }
            set
            {
                _audibleAtTransmit = value;
            }
        }

        /// <summary>
        /// Property for Start Delay Sec
        /// </summary>
        [CompareProperty("Start Delay(sec)", 9)]
        [Field(FieldName = "Start Delay", SupportedRadios = ErrorHandlingForRadios.None)]
        public string StartDelay
        {
            get
            {
                return _startDelay;
            }
            set
            {
                // The change guard means that assigning identical text leaves any existing
                // StartDelay error as it is.
                if (_startDelay != value)
                {
                    _startDelay = value;
                    //Method to check Business rules for StartDelay
                    ValidateStartDelaySec();
                }
            }
        }

        /// <summary>
        /// Property for End Delay Sec
        /// </summary>
        [CompareProperty("End Delay(sec)", 10)]
        [Field(FieldName = "End Delay", SupportedRadios = ErrorHandlingForRadios.None)]
        public string EndDelay
        {
            get
            {
                return _endDelay;
            }
            set
            {
                if (_endDelay != value)
                {
                    _endDelay = value;
                    //Method to check Business rules for EndDelay
                    ValidateEndDelaySec();
                }
            }
        }

        /// <summary>
        /// Property for Repeat Tone
        /// </summary>
        [CompareProperty("Repeat Tone(Hz)", 11)]
        [Field(FieldName = "Repeat Tone", SupportedRadios = ErrorHandlingForRadios.None)]
        public string RepeatTone
        {
            get
            {
                return _repeatTone;
            }
            set
            {
                if (_repeatTone != value)
                {
                    _repeatTone = value;
                    //Method to check Business rules for RepeatTone
                    ValidateRepeatTone();
                }
            }
        }

        #endregion Properties
        #region Public Methods

        /// <summary>
        /// Method to Set Default Values for Tone Encode Setting
        /// </summary>
        public override void SetDefaultValues()
        {
            // Defaults come from the description strings of the ToneEncodeDefaults and
            // TriggerPolarity enum values. The encode type, the encoding trigger and the sequence
            // name are not touched and keep whatever they held.
            _selectedSequenceTriggerPolarity = GetDescriptionFromEnumValue(RPM2_Utilities.ToneEncodeOption.TriggerPolarity.Negative);
            _startDelay = GetDescriptionFromEnumValue(RPM2_Utilities.ToneEncodeOption.ToneEncodeDefaults.StartDelayDefaul);
            _endDelay = GetDescriptionFromEnumValue(RPM2_Utilities.ToneEncodeOption.ToneEncodeDefaults.EndDelayDefaul);
            _repeatTone = GetDescriptionFromEnumValue(RPM2_Utilities.ToneEncodeOption.ToneEncodeDefaults.RepeatToneDefaul);
            _audibleAtTransmit = false;
        }

        /// <summary>
        /// Method to Run Business Rules
        /// </summary>
        public override void RunBusinessRule()
        {
            // Runs the end delay, start delay, repeat tone and 5/1 trigger checks in that order.
            // Each check clears only its own error key, so the order does not change which errors
            // remain.
            base.RunBusinessRule();
            ValidateEndDelaySec();
            ValidateStartDelaySec();
            ValidateRepeatTone();
            ValidateEncodeType5Bar1();            
        }
        /// <summary>
        /// Assign reference for parent and child from model collection 
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // The personality model is assigned to each child before that child resolves its own
            // references and runs its rules. Validators written like the ones here skip all work
            // while that model is null.
            foreach (OptionsBase _toneEncodeSequenceItem in EncodeTypeSource)
            {
                _toneEncodeSequenceItem.CurrentPersonalityModel = CurrentPersonalityModel;
                _toneEncodeSequenceItem.AssignReferenceOnID();
                _toneEncodeSequenceItem.RunBusinessRule();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Method to Validate Start Delay Sec
        /// </summary>
        private void ValidateStartDelaySec()
        {
            if (CurrentPersonalityModel != null)
            {
                // The old error is cleared first, so a value that has become valid loses its
                // message, and every exit below leaves at most one fresh error.
                RemoveError("StartDelay");
                if (!string.IsNullOrEmpty(_startDelay))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_startDelay))
                    {
                        // The value is rounded to three places before the step test. "0.1" gives
                        // 0.100, and 0.100 % 0.05 is 0, so it passes. "0.12" leaves 0.02 and gets
                        // DelayRange. "3" fails because it is above 2.55.
                        decimal Value = Math.Round(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(_startDelay).ToString()), 3, MidpointRounding.AwayFromZero);
                        /* Values in sec: 0,0.05 ... 2.55 */
                        if (Value < 0 || Value > 2.55M || (Value != 0 && Value % 0.05M != 0))
                        {
                            SetDataError("StartDelay", Translate.Translate("DelayRange").ToString(), "txtStartDelay");
                        }
                        //To Update default value if decimal point is not present                            
                        else if (Value >= 0 && Value <= 20 && !_startDelay.Contains("."))
                            _startDelay += GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DecimalPointWithZero);
                        else
                        {
                            //if input value is of the form x.y then add digit 0 after . to make it of the  form x.0y
                            string Val = _startDelay.ToString();
                            // Counts the characters after the point. For "0.5" the length is 3 and
                            // the point is at index 1, so 3 - 1 - 1 = 1 and the ToneTwoDigit
                            // description is appended. "0.25" gives 2 and is left unchanged.
                            if (Val.Length - Val.IndexOf(".") - 1 == 1)
                                _startDelay += GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.ToneTwoDigit);
                        }
                    }
                    else
                    {
                        // Text that fails the numeric check is silently replaced by the default,
                        // with no error set, unlike a numeric value that is out of range.
                        _startDelay = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.StartDelayDefaul);
                    }
                }
                else //To set Default value if empty
                    _startDelay = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.StartDelayDefaul);
            }
        }

        /// <summary>
        /// Method to Validate End Delay Sec
        /// </summary>
        private void ValidateEndDelaySec()
        {
            // Follows ValidateStartDelaySec step for step for the end delay: the same rounding,
            // the same 0 to 2.55 range in 0.05 steps, and the same padding and default. The
            // DelayRange error is set on txtEndDelay.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("EndDelay");
                if (!string.IsNullOrEmpty(_endDelay))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_endDelay))
                    {
                        decimal Value = Math.Round(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(_endDelay).ToString()), 3, MidpointRounding.AwayFromZero);
                        /* Values in sec: 0,0.05 ... 2.55 */
                        if (Value < 0 || Value > 2.55M || (Value != 0 && Value % 0.05M != 0))
                        {
                            SetDataError("EndDelay", Translate.Translate("DelayRange").ToString(), "txtEndDelay");
                        }
                        //To Update default value if decimal point is not present                            
                        else if (Value >= 0 && Value <= 20 && !_endDelay.Contains("."))
                            _endDelay += GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.DecimalPointWithZero);
                        else
                        {
                            //if input value is of the form x.y then add digit 0 after . to make it of the  form x.0y
                            string Val = _endDelay.ToString();
                            if (Val.Length - Val.IndexOf(".") - 1 == 1)
                                _endDelay += GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.ToneTwoDigit);
                        }
                    }
                    else
                    {
                        // A non-numeric end delay falls back to its default without an error.
                        _endDelay = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.EndDelayDefaul);
                    }
                }
                else //To set Default value if empty
                    _endDelay = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.EndDelayDefaul);
            }
        }

        /// <summary>
        /// Method to Validate Repeat Tone
        /// </summary>
        private void ValidateRepeatTone()
        {
            if (CurrentPersonalityModel != null)
            {
                // The repeat tone is checked only for the FiveBarOne encode type. For any other
                // type, or with no type set, the error is cleared and the text is kept as it is.
                RemoveError("RepeatTone");
                if (ToneEncodeType != null)
                {
                    if (ToneEncodeType.SelectedToneEncodeType == GetDescriptionFromEnumValue(EncodeType.FiveBarOne))
                    {
                        if (!string.IsNullOrEmpty(_repeatTone))
                        {
                            if (BRule.ValidateOnlyNumericsForFloatValue(_repeatTone))
                            {
                                // The value is rounded to two places before the range test.
                                // "249.996" becomes 250.00 and is accepted, while "3000.01" stays
                                // above 3000 and gets TE_RepeatToneRange.
                                decimal Value = Math.Round(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(_repeatTone).ToString()), 2, MidpointRounding.AwayFromZero);
                                if ((Value < 250 || Value > 3000) && ToneEncodeType != null && !string.IsNullOrEmpty(ToneEncodeType.SelectedToneEncodeType)
                                    && ToneEncodeType.SelectedToneEncodeType == GetDescriptionFromEnumValue(EncodeType.FiveBarOne))
                                {
                                    SetDataError("RepeatTone", Translate.Translate("TE_RepeatToneRange").ToString(), "txtRepeatTone");
                                }
                            }
                            else
                            {
                                // Non-numeric repeat tone text is replaced by the default with no
                                // error.
                                _repeatTone = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.RepeatToneDefaul);
                            }
                        }
                        else //To set Default value if empty
                            _repeatTone = GetDescriptionFromEnumValue(ToneEncodeOption.ToneEncodeDefaults.RepeatToneDefaul);
                    }
                }
            }
        }

        #endregion Private Methods
        #region Validation Methods
        /// <summary>
        /// Method to Validate EncodeType5Bar1
        /// </summary>
        public void ValidateEncodeType5Bar1()
        {
            if (CurrentPersonalityModel != null)
            {
                // This error key is shared with ValidateToneBasedOn, and each of the two methods
                // clears it first, so whichever of them runs last decides the error that is shown.
                RemoveError("SelectedEncodingTrigger");
                if (ToneEncodeType != null && !string.IsNullOrEmpty(ToneEncodeType.SelectedToneEncodeType)
                    && !string.IsNullOrEmpty(SelectedEncodingTrigger))
                {
                    ToneEncodeModel _toneEncodeModel = CurrentPersonalityModel.GetOption<ToneEncodeModel>(RPM2_Utilities.ViewModelEnum.Tone_Encode_Settings);
                    // An error needs all three conditions: the settings model is based on Tone,
                    // the encode type is FiveBarOne, and the trigger is Momentary. Without a
                    // settings model no error is set.
                    if (_toneEncodeModel != null && _toneEncodeModel.SelectedToneEncodeBasedOn == GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.Tone)
                        && ToneEncodeType.SelectedToneEncodeType == GetDescriptionFromEnumValue(EncodeType.FiveBarOne)
                        && SelectedEncodingTrigger == GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.Momentary))
                    {
                        SetDataError("SelectedEncodingTrigger", Translate.Translate("TE_EncodeType5Bar1Validation").ToString(), "cmboEncodingTrigger");
                    }
                }
            }
        }
        /// <summary>
        /// Method to Validate ToneBasedOn
        /// </summary>
        /// <param name="hasError">if it is ture then valdiate encoding trigger,else validate tone</param>
        public void ValidateToneBasedOn(bool hasError)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedEncodingTrigger");
                // When true, the TE_BasedOnEncodingTrigger error is set whatever the type and
                // trigger are. When false, the method falls back to the same 5/1 momentary test as
                // ValidateEncodeType5Bar1.
                if (hasError)
                {
                    SetDataError("SelectedEncodingTrigger", Translate.Translate("TE_BasedOnEncodingTrigger").ToString(), "cmboEncodingTrigger");
                }
                else
                {
                    if (ToneEncodeType != null && !string.IsNullOrEmpty(ToneEncodeType.SelectedToneEncodeType)
                    && !string.IsNullOrEmpty(SelectedEncodingTrigger))
                    {
                        ToneEncodeModel _toneEncodeModel = CurrentPersonalityModel.GetOption<ToneEncodeModel>(RPM2_Utilities.ViewModelEnum.Tone_Encode_Settings);
                        if (_toneEncodeModel != null && _toneEncodeModel.SelectedToneEncodeBasedOn == GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.Tone)
                            && ToneEncodeType.SelectedToneEncodeType == GetDescriptionFromEnumValue(EncodeType.FiveBarOne)
                            && SelectedEncodingTrigger == GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.Momentary))
                        {
                            SetDataError("SelectedEncodingTrigger", Translate.Translate("TE_EncodeType5Bar1Validation").ToString(), "cmboEncodingTrigger");
                        }
                    }
                }
            }
        }

        #endregion
        #region Public Override methods

        /// <summary>
        /// Method GetAdditionalString
        /// </summary>
        /// <returns>AdditionalString for AT Cross Reference</returns>
        public override string GetAdditionalString()
        {
            // A null sequence name is concatenated as an empty string, which leaves only the fixed
            // prefix.
            return " in Tone Sequence " + ToneEncodeSequence;
        }
        #endregion
    }
}
