using System;
using System.Globalization;
using RPM2_Utilities;

namespace BusinessEngineRules_Helper
{
    // The constructors and the rules the models and view models call that neither this class nor
    // 025's first-commit copy (moved in BusinessRules.TooltipsAndNpspac.cs) holds, written from their callers.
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
        private int GetRadioType(CPersonality* pPers)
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

        /// <summary>
        /// Stands for 025's PersonalityDistributor.CurrentPersonalitySynopsisVM, which this part cannot
        /// name, in the members moved from 025's copy: the synopsis these rules were built with.
        /// </summary>
        private CurrentSynopsis CurrentPersonalitySynopsisVM
        {
            get { return PersSynopsis == null ? null : new CurrentSynopsis(PersSynopsis); }
        }

        private sealed class CurrentSynopsis
        {
            private readonly RPM2_Utilities.IPersonalitySynopsis _synopsis;

            public CurrentSynopsis(RPM2_Utilities.IPersonalitySynopsis synopsis)
            {
                _synopsis = synopsis;
            }

            public RPM2_Utilities.IAddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinitionForModel
            {
                get { return _synopsis.AddedRadioBandSplitDefinitionForModel; }
            }

            // The view model's IsGlobalSetPage, read by name (the interface does not hold it).
            public bool IsGlobalSetPage
            {
                get
                {
                    System.Reflection.PropertyInfo property = _synopsis.GetType().GetProperty("IsGlobalSetPage");
                    return property != null && (bool)property.GetValue(_synopsis);
                }
            }
        }

        /// <summary>
        /// Whether a conventional channel control is offered for the personality's radio. Control
        /// ids in the view models' SetControlsID order: 0 talkball backlight and 1 fixed power (XG
        /// portables), 2 call-select alternating tone (all XG), 3 external data (XG and Unity
        /// mobiles), 4 bandwidth list (wide only from 806 MHz, by the channel's tx), 5 power list
        /// (not on XG mobiles), 6 voice mode (XG portables and mobiles).
        /// Written from its caller, 025's ConvChannelViewModel (IsBackLightEnable, IsFixPowerEnable,
        /// IsAlterToneEnable, IsExternalDataEnable, IsBandWidthListEnable, IsPowerListEnable and the
        /// voice-mode list properties), with the control ids of 025's SetControlsID.
        /// </summary>
        public bool EnableConventionalSetControls(uint controlId, double txFreq, double rxFreq)
        {
            Radios radio = (Radios)GetRadioType(null);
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
        /// Written from its caller, 025's P25ConvChannelViewModel (IsWideBandWidthEnable,
        /// IsNarrowBandWidthEnable, IsCF4MBandWidthEnable).
        /// </summary>
        public bool IsEnableBandWidthRadios(string bandWidth, string txFreq, bool isP25)
        {
            if (isP25)
                return bandWidth != "Wide" && bandWidth != "Narrow";
            return bandWidth == "Narrow" || (bandWidth == "Wide" && ConvertToDouble(txFreq) >= 806);
        }

    }
}
