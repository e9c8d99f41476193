/*
 * Models the Default Channel IDEN set and its elements. Each element keeps its base frequency, TX
 * offset, channel spacing, bandwidth and type as text, and the set holds the elements in
 * ListOfChannelOrGroup. Assigning BaseFrequency or TxOffset validates at once and may rewrite the
 * stored text, while RunBusinessRule rechecks frequency, offset and order together. Order
 * validation reaches through the parent set to compare every sibling. Validation acts only once
 * CurrentPersonalityModel is set, recording errors through SetDataError and clearing them through
 * RemoveError.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RPM2_Model
{

    public class DefaultChannelIdenElementModel : SetChildItemBase
    {
        /// <summary>
        /// SetDefaultValues writes straight into the backing fields, so construction triggers no
        /// validation.
        /// </summary>
        public DefaultChannelIdenElementModel()
        {          
            ElementName = "Default Channel IDEN";
            SetDefaultValues();
        }
        #region BaseFrequency
        private string _baseFrequency;
        [CompareProperty("Base Frequency (MHz)", 3)]
        [DefaultValueAttribute("0.00000")]
        [Field(FieldName = "Base Frequency", SupportedRadios = ErrorHandlingForRadios.None)]
        public string BaseFrequency
        {
            get
            {
                return _baseFrequency;
            }
            set
            {
                // Validation runs after the value is stored and may replace it with the normalized
                // five-decimal text, so reading it back can differ from what was assigned.
                _baseFrequency = value;               
                ValidateBaseFrequency();
            }
        }
        #endregion
        #region TxOffset
        private string _txOffset;
        [CompareProperty("TX Offset (MHz)", 4, false)]
        [DefaultValueAttribute("0.0000")]
        [Field(FieldName = "Tx Offset", SupportedRadios = ErrorHandlingForRadios.None)]
        public string TxOffset
        {
            get
            {
                return _txOffset;
            }
            set
            {
                // ValidateTxOffset also reads _baseFrequency and _selectedChannelSpacing. A later
                // change to either is not rechecked here until RunBusinessRule runs.
                _txOffset = value;
                ValidateTxOffset();
            }
        }

        #endregion


        #region ChannelSpacing

        private string _selectedChannelSpacing;

        [CompareProperty("Channel Spacing (KHz)", 5, false)]
        [DefaultValueAttribute("5.0")]
        public string SelectedChannelSpacing
        {
            get
            {
                return _selectedChannelSpacing;
            }

            set
            {
                // No validation runs here. The spacing only affects the TX offset limit the next
                // time ValidateTxOffset runs.
                _selectedChannelSpacing = value;
            }
        }
        #endregion

        #region Bandwidth
        private string _bandWidth;
        [CompareProperty("Bandwidth (KHz)", 6, false)]
        [DefaultValueAttribute("12.500")]
        public string BandWidth
        {
            get
            {
                return _bandWidth;
            }

            set
            {
                _bandWidth = value;
            }
        }
        private string _selectedType;

        [CompareProperty("Type", 7, false)]
        [DefaultValueAttribute("FDMA Full Rate")]
        public string SelectedType
        {
            get
            {
                return _selectedType;
            }

            set
            {
                _selectedType = value;
            }
        }
        #endregion
        /// <summary>
        /// Holds the base frequency after BRule.GetFreqModifier, as text. Only
        /// ValidateBaseFrequency writes and reads it.
        /// </summary>
        private string _dwValBaseFreq;
        /// <summary>
        /// Function to validate 'BaseFrequency'
        /// </summary>
        public void ValidateBaseFrequency()
        {
            if (CurrentPersonalityModel != null)
            {
                _dwValBaseFreq = "0";
                RemoveError("BaseFrequency", "", false);
                // Empty input is replaced with the default zero text before normalization.
                if (string.IsNullOrEmpty(_baseFrequency))
                {
                    _baseFrequency = "0.00000";
                }
                if (!string.IsNullOrEmpty(_baseFrequency))
                {
                    // The value is normalized to five decimals. A parse failure leaves btVal at 0.
                    _baseFrequency = BRule.ConvertToDoubleWithDot(_baseFrequency, 5);
                    double btVal = 0;
                    double.TryParse(_baseFrequency, out btVal);
                    _dwValBaseFreq = Convert.ToString(BRule.GetFreqModifier(btVal));
                    // The checks stop at the first failure. A zero modified value gives the range
                    // error, a value not divisible by 5 gives the step error, and BRule's
                    // band-split test then gives the range error again.
                    if (Convert.ToDouble(_dwValBaseFreq) == 0)
                    {
                        SetDataError("BaseFrequency", string.Format(Translate.Translate("BaseFreqRangeErr").ToString()), "Base Frequency", false);
                        return;
                    }
                    if (Convert.ToDouble(_dwValBaseFreq) % 5 != 0)
                    {
                        SetDataError("BaseFrequency", string.Format(Translate.Translate("BaseFreqErr").ToString()), "Base Frequency", false);
                        return;
                    }
                    if (BRule.IsBandsplitIsInFullRange(btVal))
                    {
                        SetDataError("BaseFrequency", string.Format(Translate.Translate("BaseFreqRangeErr").ToString()), "Base Frequency", false);
                    }
                }
            }
        }

        /// <summary>
        /// Function to validate 'TxOffset'.
        /// </summary>
        public void ValidateTxOffset()
        {
            if (CurrentPersonalityModel != null)
            {
                try
                {
                    RemoveError("TxOffset", "", false);
                    if (_txOffset == null)
                    {
                        _txOffset = "0.00000";
                    }
                    // The value is normalized to four decimals; the extra true argument is passed
                    // to BRule as given.
                    _txOffset = BRule.ConvertToDoubleWithDot(_txOffset, 4, true);
                    if (_txOffset != null)
                    {
                        double txVal;
                        double.TryParse(_txOffset, out txVal);
                        // A zero offset skips every limit and is rewritten as "0.0000".
                        if (txVal != 0)
                        {
                            //ChannelSpacing
                            int[] dsmChanSpace = new int[] { 2500, 5000, 6250, 7500, 10000, 12500, 25000 };
                            // dsmChanSpace lists the spacing in Hz in the same order as
                            // GetChannelSpacingList, so the list index picks the step. For
                            // example, "6.25" is index 2, which gives 6250.
                            int tempIndex = 0;
                            string[] words = _baseFrequency.Split('.');
                            double btFreVal = 0;
                            // "5" is widened to "5.0" so it matches the list entry. Other
                            // spellings are looked up exactly as typed.
                            if (_selectedChannelSpacing.CompareTo("5") == 0)
                            {
                                _selectedChannelSpacing = "5.0";
                            }
                            tempIndex = GetChannelSpacingList().IndexOf(_selectedChannelSpacing);
                            // Only the integer MHz part is used, and only when the text contains a
                            // dot. Without a dot, btFreVal stays 0 before the modifier is applied.
                            if (words.Count() > 1)
                            {
                                btFreVal = Convert.ToDouble(words[0]);
                            }
                            btFreVal = BRule.GetFreqModifier(btFreVal);
                            int tempTxVal = 0;
                            // At or below the UHF high band split, the step comes from the channel
                            // spacing, falling back to 2500 when the index is past the table.
                            // Above it, the offset must pass the 0.25 modulus check and the step
                            // is fixed at 12500.
                            if (btFreVal <= BRule.GetBandSplitUHFHIType())//VHFUHF
                            {
                                if (tempIndex < dsmChanSpace.Count())
                                {
                                    tempTxVal = dsmChanSpace[tempIndex];
                                }
                                else
                                {
                                    tempTxVal = dsmChanSpace[0];
                                }
                            }
                            else//700/800
                            {
                                if (BRule.Mod(txVal, 0.25) != 0)
                                {
                                    SetDataError("TxOffset", string.Format(Translate.Translate("TxOffErr").ToString()), "Tx Offset", false);
                                }
                                tempTxVal = 12500;
                            }
                            // The limit is 4095 steps of tempTxVal scaled by the frequency
                            // modifier, for example 4095 × 12500 = 51187500 before the division.
                            // The absolute offset is compared with the truncated limit, so
                            // negative offsets are bounded the same way.
                            double maxRange = Convert.ToDouble(4095 * tempTxVal / BRule.GetFreqModifier());
                            if ((Math.Abs(txVal) > (Math.Truncate(maxRange))))
                            {
                                SetDataError("TxOffset", string.Format(Translate.Translate("TxOffErrbaseonChanPart1").ToString())
                                + Math.Truncate(maxRange) + " " + string.Format(Translate.Translate("TxOffErrbaseonChanPart2").ToString()), "Tx Offset", false);
                            }
                        }
                        else
                        {
                            _txOffset = "0.0000";
                        }

                    }
                }
                catch (Exception ex)
                {
                    var logMessage = "Error" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                    Logger.Log(RPMLogType.Error, GetType().FullName, logMessage);
                }
            }
        }

        /// <summary>
        /// Returns channel spacing list.
        /// </summary>
        /// <returns></returns>
        private static List<string> GetChannelSpacingList()
        {
            // The entries are index-aligned with dsmChanSpace in ValidateTxOffset, so reordering
            // either one breaks the mapping.
            return new List<string> { "2.5", "5.0", "6.25", "7.5", "10.0", "12.5", "25" };
        }

        /// <summary>
        /// This is the public entry point that runs the internal ValidateOrder.
        /// </summary>
        public void OrderValidation()
        {
            ValidateOrder();
        }
        /// <summary>
        /// Setting up validation error
        /// </summary>
        internal override void ValidateOrder()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Order", "", false);

                // Casts the parent to DefaultChannelIdenSetModel and snapshots its elements; the
                // checks below run over this list.
                List<DefaultChannelIdenElementModel> el = (ParentModel as DefaultChannelIdenSetModel).ListOfChannelOrGroup.Cast<DefaultChannelIdenElementModel>().ToList();
                // This element's own range is checked first. An empty Order, or a numeric one
                // outside 1–16, sets the range error and returns before the siblings are
                // rechecked. Non-numeric text falls through to the sibling pass.
                if (el.Contains(this))
                {
                    if (string.IsNullOrEmpty(Order))
                    {
                        SetDataError("Order", "Valid Range: 1 - 16", "DefaultChannelIDENGrid", false);
                        return;
                    }
                    if (BRule.ValidateOnlyNumerics(Order))
                    {
                        var order = Convert.ToInt16(Translate.ConvertvaluetolocalCulture(Order));
                        if (order < 1 || order > 16)
                        {
                            SetDataError("Order", "Valid Range: 1 - 16", "DefaultChannelIDENGrid", false);
                            return;
                        }
                    }
                }
                // Every sibling's Order error is cleared and then recomputed, so fixing one
                // duplicate also clears the error on its partner.
                el.ForEach(a =>
                {
                    a.RemoveError("Order", "", false);
                });

                el.ForEach(a =>
                {
                    // Non-numeric or out-of-range Order text is flagged as a range error.
                    short ord;
                    // The duplicate test compares the Order text exactly, so "01" and "1" do not
                    // match. The second argument is true when the order is empty, unparsable or
                    // outside 1–16.
                    a.DuplicateOrderSetError(el.Exists(b => a != b && a.Order == b.Order), string.IsNullOrEmpty(a.Order)
                        || !short.TryParse(a.Order, out ord) || (ord < 1 || ord > 16), a.HasError);
                });
            }
        }

        /// <summary>
        /// Setting up error
        /// </summary>
        /// <param name="isError"></param>
        /// <param name="isValidOrder"></param>
        /// <param name="hasError"></param>
        private void DuplicateOrderSetError(bool isError, bool isValidOrder, bool hasError)
        {
            // A true second argument means the range is invalid. That error takes precedence over
            // a duplicate, and hasError is not consulted.
            if (isValidOrder)
            {
                SetDataError("Order", "Valid Range: 1 - 16", "DefaultChannelIDENGrid", false);
                return;
            }
            if (isError)
            {
                SetDataError("Order", "IDen Set already contains an element with that Order", "DefaultChannelIDENGrid", false);
            }
        }

        /// <summary>
        /// Method to show validation on incorrect text
        /// </summary>
        /// <param name="isInvalid"></param>
        /// <param name="hasError"></param>
        private void ValidOrderRangeSetError(bool isInvalid, bool hasError)
        {
            // Sets the range error when isInvalid is true, and removes an existing Order error
            // only when the value is valid and hasError is true.
            if (isInvalid)
            {
                SetDataError("Order", "Valid Range: 1 - 16", "DefaultChannelIDENGrid", false);
            }
            else if (!isInvalid && hasError)
            {
                RemoveError("Order", "", false);
            }
        }

        /// <summary>
        /// Run business rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Order is validated last, after frequency and offset, and it updates sibling elements
            // as well as this one.
            base.RunBusinessRule();
            ValidateBaseFrequency();
            ValidateTxOffset();
            ValidateOrder();
        }

        /// <summary>
        /// Set default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Writes the fields directly, bypassing the validating setters, and does not call
            // base.SetDefaultValues.
            _baseFrequency = "0.00000";
            _txOffset = "0.0000";
            _bandWidth = "12.500";
            _selectedType = "FDMA Full Rate";
            _selectedChannelSpacing = "5.0";
        }

        /// <summary>
        /// Get the additional string.
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            // The Order text is appended as it is, so an empty Order yields " for Channel ".
            return (" for Channel " + Order);
        }

        /// <summary>
        /// Override method called to validate the additional string.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Passes this element to the personality model so its error details are refreshed.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }

    public class DefaultChannelIdenSetModel : SetModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultChannelIdenSetModel()
        {
            ElementName = "Default Channel IDEN";
            Type = ModelSetType.IDEN;
        }

        /// <summary>
        /// Default channel IDEN set copy constructor
        /// </summary>
        public DefaultChannelIdenSetModel(DefaultChannelIdenSetModel source)
        {
            // ElementName is not set here. Each child is duplicated through the source's
            // CurrentPersonalityModel with this set as the new parent, so the source needs a
            // personality model.
            Type = ModelSetType.IDEN;
            foreach (var child in source.ListOfChannelOrGroup)
            {
                this.ListOfChannelOrGroup.Add(source.CurrentPersonalityModel.DuplicateChannel<DefaultChannelIdenElementModel>(this, child));
            }
        }

        #region Business Rules
        /// <summary>
        /// Run business rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateName(this);
        }

        /// <summary>
        /// Function to validate the set name.
        /// </summary>
        public override void ValidateName<T>(T set)
        {
            if (CurrentPersonalityModel != null)
            {
                // The set argument is not used; every DefaultChannelIdenSetModel in the
                // personality is passed along with 8 to ValidateDataElementName for this instance.
                var sets = CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>().Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, sets, 8);
            }
        }

        #endregion

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // This does the same refresh as the element's override, for the set itself.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
