using System;
using System.Globalization;
using RPM2_Utilities;

namespace BusinessEngineRules_Helper
{
    // The constructors and the rules the models and view models call that the class above lacks.
    public unsafe partial class BusinessRules
    {
        public BusinessRules()
        {
        }

        public BusinessRules(RPM2_Utilities.IPersonalitySynopsis persSynopsis)
        {
            PersSynopsis = persSynopsis;
        }

        // The radio type of the personality, taken from the synopsis this object was built with
        // (0 without one).
        private int bxs(CPersonality* pPers)
        {
            return (PersSynopsis != null && PersSynopsis.ActiveRadioTypeBandSplit != null) ? PersSynopsis.ActiveRadioTypeBandSplit.RadioID : 0;
        }

        // The TxMin..RxMax limits (MHz) as a native range in Hz, for the range rules above.
        private CRadioFreqRange FreqRange()
        {
            CRadioFreqRange fr = new CRadioFreqRange();
            fr.mtxfrMin = (uint)Math.Round(GetFreqModifier(TxMin));
            fr.mtxfrMax = (uint)Math.Round(GetFreqModifier(TxMax));
            fr.mrxfrMin = (uint)Math.Round(GetFreqModifier(RxMin));
            fr.mrxfrMax = (uint)Math.Round(GetFreqModifier(RxMax));
            return fr;
        }

        /// <summary>
        /// Checks the transmit frequency against the transmit limits and returns the error text,
        /// or "" when it is valid. With isRxCalculated (trunked channels) an empty or zero receive
        /// frequency is set from the transmit one by the offset of its band split.
        /// </summary>
        public string BusinessRuleForTx(string value, ref string _txFreq, ref string _rxFreq, bool isRxCalculated)
        {
            CRadioFreqRange fr = FreqRange();
            double txFreq = ConvertToDouble(value);
            if (!ValidateOnlyNumericsForFloatValue(value) || !IsTxValidRange(&fr, txFreq))
                return FormErrorMessageForTx(&fr);

            if (isRxCalculated && ConvertToDouble(_rxFreq) == 0)
            {
                double rxFreq = IsFreqIn378To470Bandsplit(txFreq) ? RxFreqCalculationFor5MHZ(txFreq)
                    : IsFreqIn470To512Bandsplit(txFreq) ? RxFreqCalculationFor3MHZ(txFreq)
                    : IsFreqIn806To870Bandsplit(txFreq) ? RxFreqCalculationFor45MHZ(txFreq)
                    : IsFreqIn896To941Bandsplit(txFreq) ? RxFreqCalculationFor39MHZ(txFreq) : txFreq;
                _rxFreq = ConvertToDoubleWithDot(ConvertDoubleToString(rxFreq), 5);
            }
            return "";
        }

        /// <summary>
        /// Checks the receive frequency against the receive limits and returns the error text, or
        /// "" when it is valid.
        /// </summary>
        public string BusinessRuleForRx(string value, ref string _txFreq, ref string _rxFreq)
        {
            CRadioFreqRange fr = FreqRange();
            if (!ValidateOnlyNumericsForFloatValue(value) || !IsRxValidRange(&fr, ConvertToDouble(value)))
                return FormErrorMessageForRx(&fr);
            return "";
        }

        /// <summary>
        /// The number written with a dot and exactly the given number of decimals, e.g. "851" with
        /// 5 gives "851.00000". Text that is not a number is returned as it is.
        /// </summary>
        public string ConvertToDoubleWithDot(string str, int decimals, bool isNegativeAllowed = false)
        {
            if (!ValidateOnlyNumericsForFloatValue(str, isNegativeAllowed))
                return str;
            return ConvertToDouble(str, isNegativeAllowed).ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        public string ConvertDoubleToString(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the code is one of the channel guard codes of the table.
        /// </summary>
        public bool MatchChannelGuard(double code)
        {
            chanGuardDefinition cg = new chanGuardDefinition();
            cg.Init();
            // The table ends with an all-zero row.
            for (int i = 0; cg.cgTable[i].dcg != 0; i++)
            {
                if (cg.cgTable[i].dcg == code)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the frequency (MHz) lies outside every band split: 136 to 174 MHz and the
        /// band splits above.
        /// </summary>
        public bool IsBandsplitIsInFullRange(double freq)
        {
            return !((freq >= 136 && freq <= 174) || IsFreqIn378To470Bandsplit(freq) || IsFreqIn470To512Bandsplit(freq)
                || IsFreqIn763To806Bandsplit(freq) || IsFreqIn806To870Bandsplit(freq) || IsFreqIn896To941Bandsplit(freq));
        }

        /// <summary>
        /// The top of the UHF high band split (512 MHz) in Hz: frequencies up to it are VHF/UHF.
        /// </summary>
        public double GetBandSplitUHFHIType()
        {
            return GetFreqModifier(512);
        }

        public string BusinessRuleForBHuntStartFreq(string value, ref string startFreq, ref string endFreq, double txLow, double txHigh, bool spacing2_5, bool spacing5_0, bool spacing6_25)
        {
            // An empty start takes the bottom of the band split.
            startFreq = ConvertToDoubleWithDot(String.IsNullOrEmpty(value) ? ConvertDoubleToString(txLow) : value, 5);
            return BandHuntError(startFreq, startFreq, endFreq, txLow, txHigh, spacing2_5, spacing5_0, spacing6_25);
        }

        public string BusinessRuleForBHuntEndFreq(string value, ref string startFreq, ref string endFreq, double txLow, double txHigh, bool spacing2_5, bool spacing5_0, bool spacing6_25)
        {
            // An empty end takes the top of the band split.
            endFreq = ConvertToDoubleWithDot(String.IsNullOrEmpty(value) ? ConvertDoubleToString(txHigh) : value, 5);
            return BandHuntError(endFreq, startFreq, endFreq, txLow, txHigh, spacing2_5, spacing5_0, spacing6_25);
        }

        // A band hunt frequency lies in the band split, the start is not above the end, and the
        // frequency is a step of one of the ticked spacings (2.5, 5.0, 6.25 kHz).
        private string BandHuntError(string freq, string startFreq, string endFreq, double txLow, double txHigh, bool spacing2_5, bool spacing5_0, bool spacing6_25)
        {
            double value = ConvertToDouble(freq);
            if (!ValidateOnlyNumericsForFloatValue(freq) || !ValidateDoubleRange(value, txLow, txHigh))
                return RPM2_Utilities.Translator.Translate.Translate("BandHuntRangeMsg").ToString();
            if (ValidateOnlyNumericsForFloatValue(endFreq) && ConvertToDouble(startFreq) > ConvertToDouble(endFreq))
                return RPM2_Utilities.Translator.Translate.Translate("BandHuntEndMsgVal").ToString();
            double hz = Math.Round(GetFreqModifier(value));
            if (!((spacing2_5 && hz % 2500 == 0) || (spacing5_0 && hz % 5000 == 0) || (spacing6_25 && hz % 6250 == 0)))
                return RPM2_Utilities.Translator.Translate.Translate("chkBandHuntSpacing").ToString();
            return "";
        }

        public string XGMobile200MTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString();
        }

        public string TooltipForKeypadHook()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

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
        /// Whether a conventional channel control is offered for the personality's radio. Control
        /// ids in the view models' SetControlsID order: 0 talkball backlight and 1 fixed power (XG
        /// portables), 2 call-select alternating tone (all XG), 3 external data (XG and Unity
        /// mobiles), 4 bandwidth list (wide only from 806 MHz, by the channel's tx), 5 power list
        /// (not on XG mobiles), 6 voice mode (XG portables and mobiles).
        /// </summary>
        public bool EnableConventionalSetControls(uint controlId, double txFreq, double rxFreq)
        {
            Radios radio = (Radios)bxs(null);
            switch (controlId)
            {
                case 0:
                case 1: return CommonFunctionalities.IsXGPortableType(radio);
                case 2: return CommonFunctionalities.IsXGType(radio);
                case 3: return CommonFunctionalities.IsXGMobileType(radio) || CommonFunctionalities.IsUnityMobile(radio);
                case 4: return txFreq >= 806;
                case 5: return !CommonFunctionalities.IsXGMobileType(radio);
                case 6: return CommonFunctionalities.IsXGPortableType(radio) || CommonFunctionalities.IsXGMobileType(radio);
            }
            return false;
        }

        /// <summary>
        /// Whether a P25 conventional channel may use the bandwidth ("Wide", "Narrow", "CF4M"). P25
        /// voice mode uses C4FM only; analog offers Narrow, and Wide only from 806 MHz (tx).
        /// </summary>
        public bool IsEnableBandWidthRadios(string bandWidth, string txFreq, bool isP25)
        {
            if (isP25)
                return bandWidth != "Wide" && bandWidth != "Narrow";
            return bandWidth == "Narrow" || (bandWidth == "Wide" && ConvertToDouble(txFreq) >= 806);
        }

        /// <summary>
        /// NPSPAC is offered only when the preference and the options allow it and the pair lies in
        /// the effective band split. Trunked: tx 806-825 or rx 851-870 MHz; conventional also
        /// tx 851-870 MHz. pPers is not read.
        /// </summary>
        public bool setupNpspacControl(uint dwControl, CPersonality* pPers, bool isNpspacPreference, bool isNpspacOptions, double txFreq, double rxFreq, bool global, bool trk, bool israngenew)
        {
            // Without a band split the limits stay 0, so any positive frequency fails.
            double txMax = 0, rxMin = 0, rxMax = 0, txMin = 0;
            if (PersSynopsis != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
            {
                txMax = PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                txMin = PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                rxMax = PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                rxMin = PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
            }
            bool bValidFreqRange = txFreq >= txMin && txFreq <= txMax && rxFreq >= rxMin && rxFreq <= rxMax;

            if (!(isNpspacPreference && isNpspacOptions && bValidFreqRange))
                return false;
            if (trk)
                return (txFreq >= 806 && txFreq <= 825) || (rxFreq >= 851 && rxFreq <= 870);
            return (txFreq >= 806 && txFreq <= 825) || (txFreq >= 851 && txFreq <= 870) || (rxFreq >= 851 && rxFreq <= 870);
        }
    }
}
