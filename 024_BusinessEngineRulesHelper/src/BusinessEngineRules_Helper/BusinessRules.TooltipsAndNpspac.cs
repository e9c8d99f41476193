// The members of 025's first-commit copy of BusinessRules (025 src/BusinessEngineRules/BusinessRules.cs,
// built once, here) that this class lacked, moved as they stand. This part cannot name 025's
// PersonalityDistributor: CurrentPersonalitySynopsisVM below stands for its current synopsis.
namespace BusinessEngineRules_Helper
{
    public unsafe partial class BusinessRules
    {
        /// <summary>
        /// Builds a two-line tooltip. The first line is the translated "Enfor" text. After a line
        /// break come the translated texts of three keys, joined by ", ".
        /// </summary>
        public string XGMobile200MTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString();
        }

        /// <summary>
        /// Starts with the same heading and the same first two names as XGMobile200MTooltip. Each
        /// ", \n" then breaks the line after the second, third and fourth names. The result is five
        /// names over four lines below the heading.
        /// </summary>
        public string TooltipForKeypadHook()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Builds the heading line followed by one translated name. XLMRadioTooltip and
        /// XLPortableRadioTooltip below build the same shape and differ only in the key.
        /// </summary>
        public string XL185RadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        public string XLMRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString();
        }

        public string XLPortableRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_RadioHideXL200M").ToString();
        }

        /// <summary>
        /// Gives nine names below the heading: one name, then three pairs, then two single names,
        /// for seven lines in all.
        /// </summary>
        public string AllRadiosExceptRadio02Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_Only_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        /// <summary>
        /// to setup Npspac Control
        /// </summary>
        /// <param name="dwControl"></param>
        /// <param name="pPers"></param>
        /// <param name="isNpspacPreference"></param>
        /// <param name="isNpspacOptions"></param>
        /// <param name="txFreq"></param>
        /// <param name="rxFreq"></param>
        /// <param name="global"></param>
        /// <param name="trk"></param>
        /// <returns></returns>
        public unsafe bool setupNpspacControl(uint dwControl, CPersonality* pPers, bool isNpspacPreference, bool isNpspacOptions, double txFreq, double rxFreq, bool global, bool trk, bool israngenew)
        {
            // Stays false unless both frequencies fall inside the band limits. While it is false,
            // the method returns false whatever the flags say.
            bool bValidFreqRange = false;

            // On the global set page the limits come from the model's effective band split.
            // Otherwise the range test in the else branch decides.
            if (CurrentPersonalitySynopsisVM != null && CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
            {
                // All four limits start at 0. With no effective band split, the range test below
                // passes only when txFreq and rxFreq are both exactly 0.
                double TxMax = 0;
                double RxMin = 0;
                double RxMax = 0;
                double TxMin = 0;

                if (CurrentPersonalitySynopsisVM != null && CurrentPersonalitySynopsisVM.AddedRadioBandSplitDefinitionForModel != null && CurrentPersonalitySynopsisVM.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    // Tx and Rx limits are read as doubles from the effective band split. The test
                    // below treats each limit as inclusive.
                    TxMax = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                    TxMin = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                    RxMax = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                    RxMin = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                }
                
                // With Tx and Rx limits of 806 to 870, txFreq 810 and rxFreq 855 pass. rxFreq 900
                // fails, and so does txFreq 870.5.
                if (txFreq >= TxMin && txFreq <= TxMax && rxFreq >= RxMin && rxFreq <= RxMax)
                {
                    bValidFreqRange = true;
                }

            }
            else
            {
                // TxMin, TxMax, RxMin and RxMax here cannot be the locals of the branch above,
                // because those end with that block. They resolve to names outside this method.
                if (txFreq >= TxMin && txFreq <= TxMax && rxFreq >= RxMin && rxFreq <= RxMax)
                {
                    bValidFreqRange = true;
                }
            }
            


            // All three must hold: the preference, the option and the frequency range. Any one
            // false leads to the plain false return.
            if (isNpspacPreference && isNpspacOptions && bValidFreqRange)
            {
                if (trk)
                {
                    // On the trunked path, the result is true when the transmit frequency is in
                    // 806 to 825 or the receive frequency is in 851 to 870, both inclusive. For
                    // example, tx 830 with rx 860 gives true through rx.
                    return ((txFreq >= 806 && txFreq <= 825) || (rxFreq >= 851 && rxFreq <= 870)) ? true : false;

                }
                else
                {
                    // The non-trunked path also accepts a transmit frequency in 851 to 870. So tx
                    // 860 with rx 500 gives true here but false on the trunked path.
                    if ((txFreq >= 806 && txFreq <= 825) || (txFreq >= 851 && txFreq <= 870) || (rxFreq >= 851 && rxFreq <= 870))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }
    }
}
