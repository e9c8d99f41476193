/*
 * Holds one trunked channel's transmit and receive frequency text and checks it against the
 * business rules of the parent trunk set. Each setter stores the raw text, resolves the parent
 * into p25trunk if that isn't done yet, and then validates. Validation normalizes the text through
 * the parent's BusinessRule. It flags a pair that straddles the 764–805 and 806–870 MHz ranges.
 * Otherwise it hands off to BusinessRuleForTx or BusinessRuleForRx, which can rewrite both backing
 * fields by ref. Once CurrentPersonalityModel is set, the validators dereference
 * p25trunk.BusinessRule, so the parent must already be a TrunkSetModel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class TrunkChannelModel : SetChildItemBase
    {
        #region constructor

        public TrunkChannelModel()
        {
            ElementName = "Trunked Frequency";
            SetDefaultValues();
        }

        #endregion

        #region properties

        /// <summary>
        /// Cached parent trunk set whose BusinessRule drives validation; it is null until
        /// ParentModel is a TrunkSetModel.
        /// </summary>
        private TrunkSetModel p25trunk;

        [CompareProperty("NPSPAC", 9)]
        [DefaultValue(false)]
        public bool NPSPAC { get; set; }

        private string _txFreq;

        [CompareProperty("Transmit Frequency", 7)]
        [DefaultValue("000.00000")]
        [Field(FieldName = "Transmit Frequency")]
        public string TxFreq
        {
            get
            {
                return this._txFreq;
            }
            set
            {
                this._txFreq = value;
                // Fills the cache only if it is still empty; SetDefaultValues and RunBusinessRule
                // resolve the parent again unconditionally.
                if ((p25trunk == null) && (ParentModel != null))
                {
                    p25trunk = ParentModel as TrunkSetModel;
                }
                // Passing true makes the Tx path reassign RxFreq at the end, so Rx is validated
                // again against the new transmit value.
                this.ValidateTxFreq(true);                
            }
        }

        private string _rxFreq;

        [CompareProperty("Receive Frequency", 8)]
        [DefaultValue("000.00000")]
        [Field(FieldName = "Receive Frequency")]
        public string RxFreq
        {
            get
            {
                return this._rxFreq;
            }
            set
            {
                this._rxFreq = value;
                if ((p25trunk == null) && (ParentModel != null))
                {
                    p25trunk = ParentModel as TrunkSetModel;
                }
                this.ValidateRxFreq();
            }
        }

        #endregion

        #region method

        /// <summary>
        /// Writes the backing fields directly, so the defaults are set without running any
        /// validation.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _rxFreq = "000.00000";
            _txFreq = "000.00000";
            p25trunk = ParentModel as TrunkSetModel;
        }

        /// <summary>
        /// Validates Tx with false so it doesn't reassign RxFreq, then validates Rx explicitly;
        /// each field runs once.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            p25trunk = ParentModel as TrunkSetModel;
            this.ValidateTxFreq(false);
            this.ValidateRxFreq();
        }

        /// <summary>
        /// Validates silently only when a parent trunk set with a non-null BusinessRule exists;
        /// otherwise it does nothing.
        /// </summary>
        public override void ValidateEFBAlone()
        {
            if ((p25trunk == null) && (ParentModel != null))
            {
                p25trunk = ParentModel as TrunkSetModel;
            }
            if (p25trunk != null)
            {
                if (p25trunk.BusinessRule != null)
                {
                    this.ValidateTxFreq(false);
                    this.ValidateRxFreq();
                }
            }
        }

        /// <summary>
        /// Runs only when CurrentPersonalityModel is set. It replaces _txFreq with the parent
        /// rule's five-digit normalized form and then applies the band and range rules to that
        /// text.
        /// </summary>
        public void ValidateTxFreq(bool isAssignmentNeeded = false)
        {
            if (CurrentPersonalityModel != null)
            {
                string currentTxFreqTemp = this._txFreq;
                this._txFreq = p25trunk.BusinessRule.ConvertToDoubleWithDot(this._txFreq, 5);
                this.BusinessRuleForTxTemp(this._txFreq, isAssignmentNeeded);
                double currentTxFreq = 0, newTxFreq = 0;
                double.TryParse(currentTxFreqTemp, out currentTxFreq);
                double.TryParse(this._txFreq, out newTxFreq);
            }
        }

        /// <summary>
        /// The first block clears a cross-band error that no longer applies. For example, Tx 851
        /// with Rx 806 puts neither field in the 764–805 range, so a stale cross-band error on this
        /// channel is removed.
        /// </summary>
        private void BusinessRuleForTxTemp(string value, bool isAssignmentNeeded)
        {
             if (!((p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 764.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 805.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 806.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 870.000)))
            {
                if (!((p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 764.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 805.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 806.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 870.000)))
                {
                    if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
                    {
                        // Matches the error by its exact text, so this string must stay identical
                        // to the message set further down.
                        if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
                        {
                            this.RemoveError("TxFreq");
                            this.RemoveError("RxFreq");
                            if (isAssignmentNeeded)
                            {
                                // Assigning RxFreq to itself runs its setter, so Rx is checked
                                // again once the shared error is gone.
                                this.RxFreq = this.RxFreq;
                            }
                        }
                    }
                }
            }

            // The && operators bind tighter than ||, so the test reads as (Rx 700-range and Tx
            // 800-range) or (Tx 700-range and Rx 800-range). For example, Rx 770 with Tx 851
            // matches the first pair, and both fields get the error.
            if ((p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 764.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 805.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 806.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 870.000) || (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 764.000) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 805.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 806.000) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 870.000))
            {
                this.RemoveError("TxFreq");
                this.SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq");
                this.RemoveError("RxFreq");
                this.SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq");
                // Returning here keeps the cross-band error from being cleared by the RemoveError
                // call below and keeps the general rule from running.
                return;
            }

            this._txFreq = value;
            this.RemoveError("TxFreq");
            p25trunk.BusinessRule.IsTrunk = true;
            // The ref arguments let the rule rewrite both backing fields directly, without going
            // through the setters.
            var output = p25trunk.BusinessRule.BusinessRuleForTx(value, ref this._txFreq, ref this._rxFreq, true);
            if (!string.IsNullOrEmpty(output))
            {
                // Removes one trailing comma from the message. For example, "Out of range, "
                // becomes "Out of range". A message without a trailing comma is kept untrimmed.
                if (output.Trim().EndsWith(","))
                {
                    output = output.Trim().Substring(0, output.Trim().Length - 1);
                }
                this.SetDataError("TxFreq", output, "txtTxFreq");
            }
            p25trunk.BusinessRule.IsTrunk = false;

                if (isAssignmentNeeded)
                {
                    this.RxFreq = this.RxFreq;
                }
            }

        /// <summary>
        /// Mirrors ValidateTxFreq for the receive value, normalizing _rxFreq before the rules run.
        /// </summary>
        public void ValidateRxFreq()
        {
            if (CurrentPersonalityModel != null)
            {
                string currentRxFreqTemp = this._rxFreq;

                this._rxFreq = p25trunk.BusinessRule.ConvertToDoubleWithDot(this._rxFreq, 5);
                this.BusinessRuleForRxTemp(this._rxFreq);

                double currentRxFreq = 0, newRxFreq = 0;
                double.TryParse(currentRxFreqTemp, out currentRxFreq);
                 double.TryParse(this._rxFreq, out newRxFreq);
            }
        }

        private void BusinessRuleForRxTemp(string value)
        {            
            // These bounds are the same ones the Tx path uses, written as integers.
            if (!((p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 764) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 805) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 806) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 870)))
            {
                if (!((p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 764) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 805) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 806) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 870)))
                {
                    if (CurrentPersonalityModel.ListOfError.ContainsKey(this))
                    {
                        if (CurrentPersonalityModel.ListOfError[this].Any(a => a._detail == "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel"))
                        {
                            this.RemoveError("TxFreq");
                            this.RemoveError("RxFreq");
                            // Reassigning TxFreq revalidates Tx, which can in turn reassign
                            // RxFreq. The chain stops because the matched error was removed first,
                            // so the next pass no longer finds it.
                            this.TxFreq = this.TxFreq;
                        }
                    }
                }
            }

            if ((p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 764) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 805) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 806) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 870) || (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) >= 764) && (p25trunk.BusinessRule.ConvertToDouble(this.TxFreq) <= 805) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) >= 806) && (p25trunk.BusinessRule.ConvertToDouble(this.RxFreq) <= 870))
            {
                this.RemoveError("TxFreq");
                this.SetDataError("TxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtTxFreq");
                this.RemoveError("RxFreq");
                this.SetDataError("RxFreq", "Frequencies from the 700 MHz bandsplit and 800 MHz bandsplit may not exist in same channel", "txtRxFreq");
                return;
            }

            this._rxFreq = value;
            this.RemoveError("RxFreq");
            p25trunk.BusinessRule.IsTrunk = true;
            // Unlike the Tx path, the returned message is used as is, without trimming a trailing
            // comma.
            var output = p25trunk.BusinessRule.BusinessRuleForRx(value, ref this._txFreq, ref this._rxFreq);
            if (!string.IsNullOrEmpty(output))
                this.SetDataError("RxFreq", output, "txtRxFreq");
            p25trunk.BusinessRule.IsTrunk = false;
        }

        /// <summary>
        /// Builds a suffix for error details. For example, Order 3 with ChannelName "North" gives "
        /// for Channel 3 - Channel Name = 'North'", and an empty name gives just " for Channel 3".
        /// </summary>
        public override string GetAdditionalString()
        {
            string additionalString = " for Channel " + this.Order;
            if (!string.IsNullOrEmpty(this.ChannelName))
            {
                additionalString = additionalString + " - Channel Name = '" + this.ChannelName + "'";
            }

            return additionalString;
        }

        /// <summary>
        /// Asks the personality to refresh this element's error details, so their text picks up the
        /// current suffix.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        #endregion
    }
}
