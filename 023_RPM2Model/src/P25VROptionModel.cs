/*
 * Holds one vehicular repeater entry as a pair of TX and RX frequency strings and keeps the errors
 * on each side in step with the other. Each setter revalidates only when the text changes.
 * ValidateP25RxTx reads the band from the personality's P25VROptionsModel to pick the allowed
 * ranges, checks the side that changed, and then checks whether the pair is complete. The two
 * private helpers replace whatever error a side had with the new result. Nothing is validated
 * while CurrentPersonalityModel or the options model is null, so existing errors stay as they
 * were.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System;
using System.ComponentModel;

namespace RPM2_Model
{
    public class P25VROptionModel : ChildDataElementModel
    {
        private string _Repeater_tx;
        private string _Repeater_rx;

        /// <summary>
        /// initialize the P25 VR Repeater Option.
        /// </summary>
        public P25VROptionModel()
        {
            ElementName = "P25VROptions";
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        #region UI Properties
        [CompareProperty("Repeater TX", 2)]
        [DefaultValue("")]
        [Field(FieldName = "Repeater_TX", SupportedRadios = ErrorHandlingForRadios.Pegasus | ErrorHandlingForRadios.Pegasus_PLUS | ErrorHandlingForRadios.APX)]
        public string Repeater_TX
        {
            get
            {
                return this._Repeater_tx;
            }
            set
            {
                // Assigning the same text again leaves existing errors untouched; Repeater_RX
                // behaves the same way but validates with isRx set.
                if (this._Repeater_tx != value)
                {
                    this._Repeater_tx = value;
                    this.ValidateP25RxTx(false);
                }
            }
        }

        [CompareProperty("Repeater RX ", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Repeater_RX", SupportedRadios = ErrorHandlingForRadios.Pegasus | ErrorHandlingForRadios.Pegasus_PLUS | ErrorHandlingForRadios.APX)]
        public string Repeater_RX
        {
            get
            {
                return this._Repeater_rx;
            }
            set
            {
                if (this._Repeater_rx != value)
                {
                    this._Repeater_rx = value;
                    this.ValidateP25RxTx(true);
                }
            }
        }

        #endregion

        #region Error Handlings

        /// <summary>
        /// isRx chooses which side gets its own format and range check; the other side is only
        /// judged for being missing. Both sides null passes every test and clears both errors: on
        /// the RX pass, for example, the last branch removes the TX error.
        /// </summary>
        public void ValidateP25RxTx(bool isRx)
        {
            if (CurrentPersonalityModel != null)
            {
                P25VROptionsModel P25VROptionsModel = CurrentPersonalityModel.GetOption<P25VROptionsModel>(ViewModelEnum.P25VROption);
                if (P25VROptionsModel != null)
                {
                    string errormsg = string.Empty;

                    // These bounds stay at 0.0 when the band text matches none of the three cases,
                    // so any non-empty frequency then fails the range test.
                    string vrTxFreqLowExt = "0.0";
                    string vrTxFreqHighExt = "0.0";

                    string vrRxFreqLowExt = "0.0";
                    string vrRxFreqHighExt = "0.0";

                    if (P25VROptionsModel.SelectedVRBBandHeader.ToString() == "700 MHz")
                    {
                        vrTxFreqLowExt = "764.00000";
                        vrTxFreqHighExt = "776.00000";
                        vrRxFreqLowExt = "764.00000";
                        vrRxFreqHighExt = "805.99375";
                    }
                    else if (P25VROptionsModel.SelectedVRBBandHeader.ToString() == "800 MHz")
                    {
                        vrTxFreqLowExt = "851.00000";
                        vrTxFreqHighExt = "879.00000";
                        vrRxFreqLowExt = "806.00000";
                        vrRxFreqHighExt = "825.00000";
                    }
                    else if (P25VROptionsModel.SelectedVRBBandHeader.ToString() == "700-800 MHz")
                    {
                        vrTxFreqLowExt = "764.00000";
                        vrTxFreqHighExt = "879.00000";
                        vrRxFreqLowExt = "764.00000";
                        vrRxFreqHighExt = "825.00000";
                    }

                    if (isRx)
                    {
                        if (!string.IsNullOrEmpty(Repeater_RX) && !BRule.ValidateOnlyNumericsForFloatValue(Repeater_RX))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("RXNotEmpty").ToString());
                            validateRepeater_RX(true, errormsg);
                            return;
                        }

                        if (Repeater_RX != null && Repeater_RX != string.Empty)
                        {
                            // Inclusive range test. RX 810.5 passes under 800 MHz, whose RX range
                            // is 806 to 825, but fails under 700 MHz, where the top is 805.99375;
                            // the message names both bounds.
                            if (!(Convert.ToDouble(Repeater_RX) >= Convert.ToDouble(vrRxFreqLowExt) && Convert.ToDouble(Repeater_RX) <= Convert.ToDouble(vrRxFreqHighExt)))
                            {
                                errormsg = string.Format(Translator.Translate.Translate("RXFrequency").ToString(), vrRxFreqLowExt, vrRxFreqHighExt);
                                validateRepeater_RX(true, errormsg);
                                return;
                            }
                        }

                        // The RX value is now acceptable on its own, so its previous error goes
                        // before the pairing checks below, which may set a new one.
                        validateRepeater_RX(false, string.Empty);


                        // From here the TX side is judged only for being missing. An empty TX
                        // string is flagged at once, while a TX that holds any value keeps
                        // whatever error it already has.
                        if (Repeater_TX == string.Empty)
                        {
                            errormsg = string.Format(Translator.Translate.Translate("RXNotEmpty").ToString());
                            validateRepeater_TX(true, errormsg);
                            return;
                        }
                        else if (Repeater_RX == null && Repeater_TX != null || (Repeater_RX == string.Empty && Repeater_TX != null))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("TXNotEmpty").ToString());
                            validateRepeater_RX(true, errormsg);
                            return;
                        }
                        else if (Repeater_TX == null && (Repeater_RX != null) && (Repeater_RX != string.Empty) && (Convert.ToDouble(Repeater_RX) >= Convert.ToDouble(vrRxFreqLowExt)) && (Convert.ToDouble(Repeater_RX) <= Convert.ToDouble(vrRxFreqHighExt)))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("RXNotEmpty").ToString());
                            validateRepeater_TX(true, errormsg);
                            return;
                        }
                        else if (Repeater_TX == null)
                        {
                            validateRepeater_TX(false, string.Empty);
                            return;
                        }
                    }
                    else
                    {
                        // Mirror of the RX branch with the TX range and message keys; the RX side
                        // is only tested for being empty or null against the TX value.
                        if (!string.IsNullOrEmpty(Repeater_TX) && !BRule.ValidateOnlyNumericsForFloatValue(Repeater_TX))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("TXNotEmpty").ToString());
                            validateRepeater_TX(true, errormsg);
                            return;
                        }

                        if (Repeater_TX != null && Repeater_TX != string.Empty)
                        {
                            // Example: under 700 MHz a TX of 770 passes (764 to 776), while 851
                            // fails and the message names 764.00000 and 776.00000.
                            if (!(Convert.ToDouble(Repeater_TX) >= Convert.ToDouble(vrTxFreqLowExt) && Convert.ToDouble(Repeater_TX) <= Convert.ToDouble(vrTxFreqHighExt)))
                            {
                                errormsg = string.Format(Translator.Translate.Translate("TXFrequency").ToString(), vrTxFreqLowExt, vrTxFreqHighExt);
                                validateRepeater_TX(true, errormsg);
                                return;
                            }
                        }

                        validateRepeater_TX(false, string.Empty);

                        if (Repeater_RX == string.Empty)
                        {
                            errormsg = string.Format(Translator.Translate.Translate("TXNotEmpty").ToString());
                            validateRepeater_RX(true, errormsg);
                            return;
                        }
                        else if ((Repeater_TX == null && Repeater_RX != null) || (Repeater_TX == string.Empty && Repeater_RX != string.Empty))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("RXNotEmpty").ToString());
                            validateRepeater_TX(true, errormsg);
                            return;
                        }
                        else if (Repeater_RX == null && (Repeater_TX != null) && (Repeater_TX != string.Empty) && (Convert.ToDouble(Repeater_TX) >= Convert.ToDouble(vrTxFreqLowExt))
                            && (Convert.ToDouble(Repeater_TX) <= Convert.ToDouble(vrTxFreqHighExt)))
                        {
                            errormsg = string.Format(Translator.Translate.Translate("TXNotEmpty").ToString());
                            validateRepeater_RX(true, errormsg);
                            return;
                        }
                        else if (Repeater_RX == null)
                        {
                            validateRepeater_RX(false, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validation for P25 VR repeater tx
        /// </summary>
        /// <param name="hasError"></param>
        /// <param name="errorMessage"></param>
        private void validateRepeater_TX(bool hasError, string errorMessage)
        {
            // Removes before setting, so each call leaves at most the one error given here on
            // Repeater_TX; called with false it only clears.
            if (CurrentPersonalityModel != null)
            {
                this.RemoveError("Repeater_TX");
                if (hasError)
                {
                    this.SetDataError("Repeater_TX", errorMessage, "Repeater TX");
                }
            }
        }

        /// <summary>
        /// Validation for P25 VR repeater Rx
        /// </summary>
        /// <param name="hasError"></param>
        /// <param name="errorMessage"></param>
        private void validateRepeater_RX(bool hasError, string errorMessage)
        {
            if (CurrentPersonalityModel != null)
            {
                this.RemoveError("Repeater_RX");
                if (hasError)
                {
                    this.SetDataError("Repeater_RX", errorMessage, "Repeater_RX");
                }
            }
        }
        #endregion

        /// <summary>
        /// Run Business Rule
        /// </summary>
        public override void RunBusinessRule()
        {
            // TX is checked before RX, so the RX pass runs last. Once RX is valid on its own, it
            // drops any RX error the TX pass set, and its pairing checks have the final say.
            base.RunBusinessRule();
            ValidateP25RxTx(false); // Tx
            ValidateP25RxTx(true); //Rx
        }

        public override string GetAdditionalString()
        {
            // Uses the entry's Order as the text that tells this entry apart, for example " for
            // Index 3".
            return " for Index " + Order;
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
