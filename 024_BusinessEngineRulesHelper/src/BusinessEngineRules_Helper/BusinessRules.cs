/*
 * Validation and lookup helpers for radio configuration input. They check strings by character
 * class and length, check integers, doubles and numeric strings against inclusive ranges, and test
 * frequencies against the bounds in a CRadioFreqRange. They also derive a receive frequency from a
 * transmit frequency within fixed bands, classify radio-type IDs into fixed sets, and build
 * localized tooltip and error text from RPM2_Utilities.Translator keys. The class is unsafe, and
 * several methods dereference raw pointers to native structures without checking them. Most
 * methods keep no state; numeric strings go through ValidateOnlyNumericsForFloatValue inside
 * ConvertToDouble, and the NPSAC checks build on ConvertToDouble.
 */
using System;
using System.Text.RegularExpressions;

namespace BusinessEngineRules_Helper
{
    public unsafe partial class BusinessRules
    {

        #region References

        /// <summary>
        /// These public fields are plain storage that callers set and read directly; no method here
        /// reads or writes freqDiv, the channel-space flags, bTxtoRxValidation, txLowDbl or
        /// IsTrunk.
        /// </summary>
        public double freqDiv;
        public bool txChannelSpace;
        public bool rxChannelSpace;
        public bool bTxtoRxValidation;
        public int txLowDbl;
        /// <summary>
        /// This is a raw pointer into native personality data, so it is only meaningful while that
        /// memory stays alive. IsRadioTypeUnityModel takes its own pointer argument and does not
        /// read this field.
        /// </summary>
        public CPersonality* _pPersonality;
        public bool IsTrunk;
        /// <summary>
        /// _txMax, _rxMax, _txMin, _rxMin and _radioID are the backing stores for TxMax, RxMax,
        /// TxMin, RxMin and RadioID. They are public, so a write through either the field or the
        /// property changes the same value.
        /// </summary>
        public double _txMax;
        public double _rxMax;
        public double _txMin;
        public double _rxMin;
        public int _radioID;
        public CAlertOpts* _pAlertOptions;
        public RPM2_Utilities.IPersonalitySynopsis PersSynopsis;

        #endregion

        #region Methods


        /// <summary>
        /// Returns true only for a non-empty string whose length is at most strLength. For example,
        /// "ABC" with strLength 3 gives true, with 2 gives false. Null and "" give false, and a
        /// negative strLength rejects everything.
        /// </summary>
        public bool StringPreValidation(String userString, int strLength)
        {

            if (!(String.IsNullOrEmpty(userString)) && userString.Length <= strLength)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The pattern allows ASCII letters only, so accented letters fail. Because of the *
        /// quantifier, "" matches and returns true. A null string makes Regex.IsMatch throw
        /// ArgumentNullException instead of returning false.
        /// </summary>
        public bool ValidateOnlyCharacters(String userString)
        {

            //check for text char - A-Z, a-z
            Regex regex = new Regex(@"^[a-zA-Z]*$");
            return (regex.IsMatch(userString));
        }

        /// <summary>
        /// The pattern accepts ASCII digits 0-9 only, so a sign, a decimal point or a space fails.
        /// The empty string matches.
        /// </summary>
        public bool ValidateOnlyNumerics(String userString)
        {
            //check for Numerics  - 0-9 
            Regex regex = new Regex(@"^[0-9]*$");
            return (regex.IsMatch(userString));

        }
        /// <summary>
        /// Accepts any mix of ASCII letters and digits. "Ab12" passes, while "Ab 12" fails because
        /// of the space, and "" passes.
        /// </summary>
        public bool ValidateAlphaNumeric(String userString)
        {
            //check for AlphaNums  - A to Z ,a to z and 0-9
            Regex regex = new Regex(@"^[a-zA-Z0-9]*$");
             return (regex.IsMatch(userString));
        }

        /// <summary>
        /// Accepts the characters 0-9, a-f and A-F in any case. "1aF" passes, "1G" fails, and ""
        /// passes.
        /// </summary>
        public bool ValidateHexValues(String userString)
        {
            //check for Hex values  - A to F , a to f , 0 to 9
            Regex regex = new Regex(@"^^[a-fA-F0-9]*$");
            return (regex.IsMatch(userString));
        }

        // <summary>
        // ValidateString(userstring string, validationType int)
        //	ValidationTypes
        //	0	Check For only alphabets
        //	1	Check For only Numerics
        //	2	Check For Alphanumeric
        //	3	Check for Hex Values
        // </summary>
        public bool ValidateString(string userstring, int validationtype, int strLength)
        {
            // The null, empty and length checks run before any regex, so unlike the standalone
            // validators above, "" returns false here. A null string never reaches Regex.IsMatch.
            if (String.IsNullOrEmpty(userstring) || userstring.Length > strLength)
            {
                return false;
            }

            // Each case uses the same pattern as its standalone method (0 letters, 1 digits, 2
            // alphanumeric, 3 hex). A new Regex is built on every call. For example, ("1F", 3, 4)
            // returns true, while ("1F", 1, 4) returns false because F is not a digit.
            switch (validationtype)
            {
                case 0:
                    return (new Regex(@"^[a-zA-Z]*$")).IsMatch(userstring);
                case 1:
                    return (new Regex(@"^[0-9]*$")).IsMatch(userstring);
                case 2:
                    return (new Regex(@"^[a-zA-Z0-9]*$")).IsMatch(userstring);
                case 3:
                    return (new Regex(@"^^[a-fA-F0-9]*$")).IsMatch(userstring);
                default:
                    // An unrecognised validationtype is written to the console with the input and
                    // length, and the method then rejects the string.
                    Console.WriteLine("Given String :" + userstring + " Given Validation Type:" + validationtype + " Given String Length : " + strLength);
                    return false;
            }
        }

        public bool ValidateRange(String userString, int lRange, int uRange)
        {

            int iTempInt;
            // int.TryParse acts as the gate: non-integers such as "1.5", "", null, or values
            // outside the Int32 range return false without reaching the conversion below.
            if (int.TryParse(userString, out iTempInt))
            {

                // The value actually compared is not the TryParse result. It is the string passed
                // through ConvertvaluetolocalCulture and then Convert.ToInt32, so the culture
                // handling of those calls decides the number used.
                int val = Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(userString));

                // Both bounds are inclusive. "10" with range 10..20 passes and "21" fails. If
                // lRange is greater than uRange, nothing passes.
                if (val >= lRange && val <= uRange)
                {
                    return true;
                }

            }
            return false;

        }

        /// <summary>
        /// check given unit id lies between lRange n uRange value.
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="lRange"></param>
        /// <param name="uRange"></param>
        /// <returns></returns>
        public bool ValidateUnitId(int unitId, int lRange, int uRange)
        {
            // Inclusive check: unitId 5 passes for 1..5 and fails for 1..4. A reversed range
            // (lRange > uRange) always returns false.
            if (unitId >= lRange && unitId <= uRange)
            {
                return true;
            }
            return false;

        }

        public bool ValidateDoubleRange(double userdouble, double lRange, double uRange)
        {

            // Inclusive on both ends. A NaN input makes both comparisons false, so it returns
            // false.
            if (userdouble >= lRange && userdouble <= uRange)
            {
                return true;
            }
            return false;
        }



        public bool ValidateOnlyNumericsForFloatValue(String userstring, bool isNegativeAllowed)
        {
            // Null or empty input is rejected before any regex is built.
            if (String.IsNullOrEmpty(userstring))
                return false;

            // A lone "." would pass the non-negative pattern below, which allows any run of digits
            // and dots, so it is rejected here explicitly.
            if (userstring == ".")
                return false;

            if (userstring != null)
            {
                Regex regex;
                // With negatives allowed, the pattern needs at least one trailing digit and an
                // optional leading sign: "-1.5" and ".5" pass, but "5." fails. Without negatives,
                // only digits and dots are allowed in any order, so "1.2.3" passes the pattern and
                // is caught by the dot count below.
                if (isNegativeAllowed)
                    regex = new Regex(@"^[-+]?[0-9]*[.]?[0-9]+$");  //Check For Floating Point numeric values
                else
                    regex = new Regex(@"^[0-9.]*$");

                if (!regex.IsMatch(userstring))
                {
                    return false;
                }
                //check for "." char exist more than once
                if (userstring != null && userstring.Length > 0)
                {
                    // Counts '.' characters and returns false as soon as a second one is found.
                    // For example, "1.2.3" fails at the second dot, while "12." passes in
                    // non-negative mode.
                    int hastwodots = 0;
                    for (int i = 0; i < userstring.Length; i++)
                    {
                        if (userstring[i] == '.')
                        {
                            hastwodots++;
                            if (hastwodots > 1)
                                return false;
                        }
                    }

                }
                return true;


            }
            return false;


        }

        /// <summary>
        /// Convenience overload that forbids a sign, so "-1" returns false.
        /// </summary>
        public bool ValidateOnlyNumericsForFloatValue(String userstring)
        {
            return ValidateOnlyNumericsForFloatValue(userstring, false);
        }

        /// <summary>
        /// The translated "Enfor" heading is followed by the translated entries, each ending in
        /// "\n", including the last. Every Translate call runs when the method is called, so the
        /// text follows the current language.
        /// </summary>
        public String PortableRadioExceptUnity()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SCAN") + "\n";
        }

        /// <summary>
        /// Uses the same heading-plus-lines layout as PortableRadioExceptUnity, with a shorter set
        /// of keys.
        /// </summary>
        public String MobileRadioExceptUnity()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_M5300") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_M7300") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25M") + "\n";
        }
        /// <summary>
        /// Lists most of PortableRadioExceptUnity's keys, leaving one out, and then appends the
        /// three keys from MobileRadioExceptUnity, again ending in "\n".
        /// </summary>
        public String OmapRadio()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SYS") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SCAN") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_M5300") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_M7300") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG25M") + "\n";
        }
        /// <summary>
        /// Forwards to the four-argument BusinessRuleForTx with false as the last argument. The ref
        /// parameters pass straight through, so any change that overload makes to _txFreq or
        /// _rxFreq reaches the caller.
        /// </summary>
        public string BusinessRuleForTx(string value, ref string _txFreq, ref string _rxFreq)
        {
            return BusinessRuleForTx(value, ref _txFreq, ref _rxFreq, false);
        }

        public string FormErrorMessageForRx(CRadioFreqRange* fr)
        {
            Object[] args;
            double MaxFreqValue;
            double MinFreqValue;


            // Dividing by 1000000.0 reverses GetFreqModifier; a stored bound of 470000000 becomes
            // 470. fr must point at a valid range, because it is dereferenced without a check.
            MaxFreqValue = fr->mrxfrMax / 1000000.0;

            MinFreqValue = fr->mrxfrMin / 1000000.0;



            // Builds ": min - max" using double.ToString() in the current culture; bounds of 450
            // and 470 give ": 450 - 470".
            string maxMinString = ": " + string.Format("{0}" + " - " + "{1}", MinFreqValue.ToString(), MaxFreqValue.ToString());


            args = new Object[0];
            // string.Format runs with an empty argument array. Any "{n}" placeholder in the
            // translated text would make it throw FormatException, so the translations must not
            // contain unescaped braces.
            return string.Format(RPM2_Utilities.Translator.Translate.Translate("InvalidRxFreqMsg").ToString() + RPM2_Utilities.Translator.Translate.Translate("ValidFreqencyRange") + maxMinString, args);
        }

        public string FormErrorMessageForTx(CRadioFreqRange* fr)
        {

            Object[] args;
            double MaxFreqValue;
            double MinFreqValue;

            // Same construction as FormErrorMessageForRx but with the transmit bounds. The message
            // text comes from the same translation keys, so only the numbers differ.
            MaxFreqValue = fr->mtxfrMax / 1000000.0;

            MinFreqValue = fr->mtxfrMin / 1000000.0;

            string maxMinString = ": " + string.Format("{0}" + " - " + "{1}", MinFreqValue.ToString(), MaxFreqValue.ToString());

            args = new Object[0];
            return string.Format(RPM2_Utilities.Translator.Translate.Translate("InvalidRxFreqMsg").ToString() + RPM2_Utilities.Translator.Translate.Translate("ValidFreqencyRange") + maxMinString, args);
        }

        /// <summary>
        /// It will check, whether the given TxFrequency and RxFrequency in rang
        /// Applicable for RF-ED
        /// </summary>
        /// <param name="txFreq"></param>
        /// <param name="rxFreq"></param>
        /// <returns></returns>
        public bool IsValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            double MaxTxValue;
            double MinTxValue;
            double MaxRxValue;
            double MinRxValue;

            // All four bounds are scaled down by one million so they can be compared with txFreq
            // and rxFreq given in the same scaled units.
            MaxTxValue = fr->mtxfrMax / 1000000.0;

            MinTxValue = fr->mtxfrMin / 1000000.0;

            MaxRxValue = fr->mrxfrMax / 1000000.0;

            MinRxValue = fr->mrxfrMin / 1000000.0;


            // Both frequencies must lie within their bounds, inclusive. With tx 450..470 and rx
            // 450..470, the pair (460, 480) fails on rx alone.
            if (MaxTxValue >= txFreq && MinTxValue <= txFreq && MaxRxValue >= rxFreq && MinRxValue <= rxFreq)
            {
                return true;
            }
            return false;



        }

        /// <summary>
        /// Only rxFreq is tested, against the receive bounds; txFreq is accepted but not read.
        /// </summary>
        public bool IsTxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            double MaxRxValue;
            double MinRxValue;

            MaxRxValue = fr->mrxfrMax / 1000000.0;

            MinRxValue = fr->mrxfrMin / 1000000.0;

            if (MaxRxValue >= rxFreq && MinRxValue <= rxFreq)
            {
                return true;
            }

            return false;


        }

        /// <summary>
        /// Inclusive check of txFreq against the scaled transmit bounds only.
        /// </summary>
        public bool IsTxValidRange(CRadioFreqRange* fr, double txFreq)
        {
            double MaxTxValue;
            double MinTxValue;


            MaxTxValue = fr->mtxfrMax / 1000000.0;

            MinTxValue = fr->mtxfrMin / 1000000.0;

            if (MaxTxValue >= txFreq && MinTxValue <= txFreq)
            {
                return true;
            }
            return false;


        }

        /// <summary>
        /// Inclusive check of rxFreq against the scaled receive bounds only.
        /// </summary>
        public bool IsRxValidRange(CRadioFreqRange* fr, double rxFreq)
        {
            double MaxRxValue;
            double MinRxValue;

            
            MaxRxValue = fr->mrxfrMax / 1000000.0;

            MinRxValue = fr->mrxfrMin / 1000000.0;


            if (MaxRxValue >= rxFreq && MinRxValue <= rxFreq)
            {
                return true;
            }

            return false;


        }

        /// <summary>
        /// Only txFreq is tested, against the transmit bounds; rxFreq is accepted but not read.
        /// </summary>
        public bool IsRxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            double MaxTxValue;
            double MinTxValue;

            MaxTxValue = fr->mtxfrMax / 1000000.0;

            MinTxValue = fr->mtxfrMin / 1000000.0;

            if (MaxTxValue >= txFreq && MinTxValue <= txFreq)
            {
                return true;
            }

            return false;



        }


        /// <summary>
        /// Joins entries with ", " and starts a new line after every second entry. There is no
        /// trailing separator, unlike the Portable and Mobile builders above.
        /// </summary>
        public String XGSysScanRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE");
        }
        /// <summary>
        /// Extends XGSysScanRadioTooltip's list with three more translated entries, keeping the
        /// two-per-line layout.
        /// </summary>
        public String XGSAllRadioTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721");
        }
        public String XGSysScanDaytonaRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
        }
        public String XGMobileRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M");
        }

        public String XGUnityMobileRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721");
        }

        /// <summary>
        /// The last two entries are joined with "\n" alone, not ", ", so they appear on separate
        /// lines without a comma.
        /// </summary>
        public String XGAllExceptUnityDaytonaRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }

        public String AllXGandDaytonaExceptXG15Pandxl200ptooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }
        public String XGSubGroupOfMGRadioTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
        }
        /// <summary>
        /// Lists only the mobile-type keys used elsewhere, plus the two CH entries, in the same
        /// layout.
        /// </summary>
        public String DataTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }

        public String XGSAllRadioExceptUnity100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }
        public String XGMobileradiosExceptUnity100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }
        public String XGSAllRadioExceptUnityTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M");
        }
        public String XGSCH100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100");
        }

        public String XGSAllRadioExceptUnityCH721Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75M");

        }

        /// <summary>
        /// UnityTooltip, DaytonaTooltip and the tooltips below return a heading plus a short fixed
        /// list. Is900MhzEnableToolTip returns the same text as DaytonaTooltip.
        /// </summary>
        public String UnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100");
        }
        public String DaytonaTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
        }
        /// <summary>
        /// Returns the single translated message with no heading.
        /// </summary>
        public String DisabledLangBtnTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("LangBtnDisabled").ToString();
        }
        public String DisabledAddbuttonToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("AddBtnDisabledToolTip").ToString();
        }
        public String Is900MhzEnableToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
        }
        public String XGSPowerEnableToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio");
        }
        public String AllXGandDaytonaExceptXG15PTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721") + ", " + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100");

        }

        public String DaytonaXG721Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }
        public String XGPortableExcept15PTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE");
        }

        public String XGExcept15PCh100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");

        }
        public String DaytonaXG721and100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }
        public String XGSAllRadioExceptUnityCH100Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }

        public String XGSRadioUnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100");
        }

        /// <summary>
        /// Same entries as XGSRadioUnityTooltip with one more key placed first.
        /// </summary>
        public String XGSRadioUnityTooltipforMfgID()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100"); ;
        }

        /// <summary>
        /// Uses the XL200PortableRail key, not ID_XL_Radio, as its first entry.
        /// </summary>
        public String AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XL200PortableRail") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75M");

        }

        public String AllXGandDaytonaRadiosExceptUnityCH100_CH721AndXL200PTooltip()
        {

            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25P") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75P") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75PE") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25M") + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M");
        }

        public String XGMobileUnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor") + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75M") + ", " + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721");
        }


        /// <summary>
        /// Returns false when GetRadioType's result matches none of the listed values.
        /// </summary>
        public bool IsRadioTypeUnityModel(CPersonality* pPers)
        {
            // GetRadioType is evaluated again for each comparison until one matches. The ID set is
            // the same as in IsRadioTypeUnity, so a change to one list has to be mirrored in the
            // other.
            return GetRadioType(pPers) == 126
                 || GetRadioType(pPers) == 146
                 || GetRadioType(pPers) == 146
                 || GetRadioType(pPers) == 199
                 || GetRadioType(pPers) == 265
                 || GetRadioType(pPers) == 153
                 || GetRadioType(pPers) == 151
                 || GetRadioType(pPers) == 272
                 || GetRadioType(pPers) == 273
                 || GetRadioType(pPers) == 125
                 || GetRadioType(pPers) == 131;


        }

        /// <summary>
        /// The case list is identical to IsRadioTypeUnity's, so the two methods give the same
        /// answer for every radioID. For example, 272 returns true and 1 returns false.
        /// </summary>
        public bool IsRadioTypeUnityOrDaytona(int radioID)
        {

            bool result;

            switch (radioID)
            {
                case 126:
                case 146:
                case 199:
                case 265:
                case 153:
                case 151:
                case 272:
                case 273:
                case 125:
                case 131:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;

        }


        /// <summary>
        /// Ten IDs map to true; every other value, including 0 and negatives, maps to false.
        /// </summary>
        public bool IsRadioTypeUnity(int radioID)
        {
            bool result;

            switch (radioID)
            {
                case 126:
                case 146:
                case 199:
                case 265:
                case 153:
                case 151:
                case 272:
                case 273:
                case 125:
                case 131:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// These seven IDs are a subset of IsRadioTypeUnity's ten, so any ID true here is also true
        /// there. 125, 126 and 131 are true only there.
        /// </summary>
        public bool IsRadioTypeDaytona(int radioID)
        {
            bool result;

            switch (radioID)
            {
                case 146:
                case 153:
                case 151:
                case 199:
                case 265:
                case 272:
                case 273:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Ignores every input, sets errMsg to null (the compiler requires an out parameter to be
        /// assigned) and returns 0.
        /// </summary>
        public int ValidateTxFreqNew(CRadioFreqRange* rFreqRange, bool isTrunked, String txFreq, String rxFreq, out String errMsg)
        {
            errMsg = null;
            return 0;
        }


        public bool ValidateDataCCT(double dataCCT)
        {
            // Zero is accepted as a special value; any other value must lie in 10..60000
            // inclusive. 0 and 60000 pass, while 5 and 60001 fail.
            if ((dataCCT < 10 || dataCCT > 60000) && dataCCT != 0)
                return false;

            return true;
        }

        public double ConvertToDouble(String str, bool isNegativeAllowed)
        {
            if (!String.IsNullOrEmpty(str))
                if (ValidateOnlyNumericsForFloatValue(str, isNegativeAllowed))
                    return (Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(str)));

            // Null, empty or invalid input returns 0, so callers cannot tell a rejected string
            // from a real "0".
            return 0;
        }

        /// <summary>
        /// Forbids a sign, so "-5" converts to 0, not -5.
        /// </summary>
        public double ConvertToDouble(String str)
        {
            return ConvertToDouble(str, false);
        }

        /// <summary>
        /// Returns true as soon as a '.' is found, and false for null, "" or a string with no dot.
        /// For example, "450.1" gives true and "450" gives false.
        /// </summary>
        public bool NormalizeToFiveZeros(string userstring)
        {
            if (userstring != null)
            {
                for (int i = 0; i < userstring.Length; i++)
                {
                    if (userstring[i] == '.')
                    {
                        return true;
                    }

                }
            }
            return false;

        }
        public bool IsFreqIn378To470Bandsplit(double txfreq)
        {
            // Inclusive on both ends, so 470 falls in this split and also in
            // IsFreqIn470To512Bandsplit.
            if (txfreq >= 378 && txfreq <= 470)
                return true;
            return false;
        }

        public bool IsFreqIn470To512Bandsplit(double txfreq)
        {
            // Inclusive on both ends; 512 is inside and 512.0001 is outside.
            if (txfreq >= 470 && txfreq <= 512)
                return true;
            return false;
        }

        public double RxFreqCalculationFor5MHZ(double txfreq)
        {

            // Inside these four half-open windows, the result equals txfreq; everywhere else, the
            // result is txfreq - 5. For example, 452 gives 452 and 457 gives 452. The lower bound
            // of each window is included and the upper bound is not, so 455 gives 450.
            if ((txfreq >= 378 && txfreq < 385
                || txfreq >= 440 && txfreq < 446
                || txfreq >= 450 && txfreq < 455
                || txfreq >= 460 && txfreq < 465))
            {
                return txfreq;
            }

            return txfreq - 5;
        }

        public double RxFreqCalculationFor3MHZ(double txfreq)
        {
            // The method applies to 470 and above and keeps txfreq inside seven 3-wide windows
            // spaced 6 apart. 471 gives 471, 474 gives 471, and 473 gives 470. Values below 470
            // also fall through to the subtraction.
            if ((txfreq >= 470) && (txfreq < 473 || txfreq >= 476 && txfreq < 479 ||
                    txfreq >= 482 && txfreq < 485 || txfreq >= 488 && txfreq < 491 ||
                    txfreq >= 494 && txfreq < 497 || txfreq >= 500 && txfreq < 503 ||
                    txfreq >= 506 && txfreq < 509))
            {
                return txfreq;
            }

            return txfreq - 3;

        }

        public bool IsFreqIn763To806Bandsplit(double txfreq)
        {
            // Unlike the neighbouring band checks, the upper bound 806 is excluded here, so 806
            // belongs only to IsFreqIn806To870Bandsplit.
            if(txfreq >= 763 && txfreq < 806)
                return true;
            return false;

        }

        public bool IsFreqIn806To870Bandsplit(double txfreq)
        {
            // Inclusive on both ends; 806 and 870 are both inside.
            if (txfreq >= 806 && txfreq <= 870)
                return true;
            return false;

        }

        public bool IsFreqIn896To941Bandsplit(double txfreq)
        {
            // Inclusive on both ends; 896 and 941 are both inside.
            if (txfreq >= 896 && txfreq <= 941)
                return true;
            return false;

        }

        public double RxFreqCalculationFor45MHZ(double txfreq)
        {
            // Only 806..825 inclusive is shifted up by 45, so 810 gives 855. Any other value, such
            // as 830, is returned unchanged.
            if (txfreq >= 806 && txfreq <= 825)
                return txfreq + 45;

            return txfreq;

        }

        public double RxFreqCalculationFor39MHZ(double txfreq)
        {
            // The lower bound is exclusive. 900 gives 900, but 896 gives 935 and 940 gives 979,
            // since everything outside 896 < f <= 934 is shifted up by 39.
            if (txfreq > 896 && txfreq <= 934)
                return txfreq;

            return txfreq + 39;
        }

        public bool IsStandardNPSAC(String rxfreq)
        {
            // ConvertToDouble returns 0 for invalid text, and the int cast truncates. "824.9"
            // becomes 824 and passes, while "abc" becomes 0 and fails.
            var rxfreqVal = (int)ConvertToDouble(rxfreq);
            if (rxfreqVal >= 821 && rxfreqVal <= 824 || (rxfreqVal >= 866 && rxfreqVal <= 869))
                return true;

            return false;
        }

        public bool IsNonStandardNPSAC(String rxfreq)
        {
            var rxfreqVal = (int)ConvertToDouble(rxfreq);
            // The ranges overlap IsStandardNPSAC at 821 and 866. For example, "821.5" truncates to
            // 821 and is true for both methods.
            if (rxfreqVal >= 806 && rxfreqVal <= 821 || (rxfreqVal >= 851 && rxfreqVal <= 866))
                return true;

            return false;
        }

        #endregion


        #region Class methods

        /// <summary>
        /// TxMax, TxMin, RxMax, RxMin and RadioID only read and write their public backing fields,
        /// with no validation or clamping.
        /// </summary>
        public double TxMax
        {
            get { return _txMax; }
            set { _txMax = value; }
        }

        public double TxMin
        {
            get { return _txMin; }
            set { _txMin = value; }
        }

        public double RxMax
        {
            get { return _rxMax; }
            set { _rxMax = value; }
        }

        public double RxMin
        {
            get { return _rxMin; }
            set { _rxMin = value; }
        }

        public int RadioID
        {
            get { return _radioID; }
            set { _radioID = value; }
        }

        public double GetFreqModifier()
        {
            // One million, the factor used to scale frequency values up here and down in the range
            // checks above.
            return 1000000.000000;
        }

        public double GetFreqModifier(double dvalue)
        {
            // Scales a value up by one million: 451.0125 becomes about 451012500. The result is a
            // double, so the product may not be exact.
            return dvalue * 1000000.000000;
        }

        public float Mod(double dInput1, double dInput2)
        {
            // C# % on doubles keeps the sign of the dividend: Mod(7.5, 2) gives 1.5 and Mod(-7.5,
            // 2) gives -1.5. A zero divisor gives NaN, and the float cast drops precision.
            return (float)(dInput1 % dInput2);
        }
        #endregion

    }
}
