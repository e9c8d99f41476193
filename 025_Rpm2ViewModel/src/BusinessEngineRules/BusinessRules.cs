/*
 * Gathers stateless rules for the radio-programming view models: string and numeric input checks,
 * frequency range and band-split tests, translated tooltip strings, radio-type lookups, and writes
 * of option values through unmanaged int pointers. Frequency limits held in CRadioFreqRange are
 * divided by 1e6 before they are compared with or shown next to the double frequencies the callers
 * pass in. The PersSynopsis field is the shared state: the TxMin, TxMax, RxMin, RxMax and RadioID
 * properties, and setupNpspacControl on the global-settings page, read band-split data through it
 * and fall back to 0 when any link in that chain is null. ConvertToDouble relies on
 * ValidateOnlyNumericsForFloatValue, so a string is parsed only after it passes the same float
 * check, and any other input becomes 0.
 */
using System;
using System.Text.RegularExpressions;


namespace BusinessEngineRules
{
    public partial class BusinessRules
    {
        public double freqDiv;
        public bool txChannelSpace;
        public bool rxChannelSpace;
        public bool bTxtoRxValidation;
        public int txLowDbl;
        /// <summary>
        /// Raw pointer to an unmanaged personality record. It starts as a null pointer, so it must
        /// be assigned before anything dereferences it.
        /// </summary>
        public unsafe CPersonality* _pPersonality = null;
        public bool IsTrunk = false;
        /// <summary>
        /// Raw pointer to unmanaged alert options. It also starts as null and must be set before
        /// use.
        /// </summary>
        public unsafe CAlertOpts* _pAlertOptions = null;
        /// <summary>
        /// Source of the effective band split and active radio type. The TxMin/TxMax/RxMin/RxMax
        /// and RadioID properties and the global-page branch of setupNpspacControl read through it,
        /// and each yields 0 while it or its nested objects are null.
        /// </summary>
        public RPM2_Utilities.IPersonalitySynopsis PersSynopsis;
        /// <summary>
        /// Accepts only non-empty strings whose length is at most maxLength. A maxLength of 0 or
        /// below therefore rejects every string, and null is rejected before Length is read.
        /// </summary>
        public bool StringPreValidation(string data, int maxLength)
        {
            if (!string.IsNullOrEmpty(data) && data.Length <= maxLength)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The pattern allows only ASCII letters and uses '*', so an empty string matches and
        /// returns true. A null argument makes Regex.IsMatch throw ArgumentNullException, so
        /// callers that may pass null should use StringPreValidation or ValidateString first.
        /// </summary>
        public bool ValidateOnlyCharacters(string data)
        {
            Regex regexObj = new Regex(@"^[a-zA-Z]*$");
            return regexObj.IsMatch(data) ? true : false;
        }

        /// <summary>
        /// Only ASCII digits 0-9 are accepted, so signs, separators and decimal points fail. An
        /// empty string matches and returns true; null throws from Regex.IsMatch.
        /// </summary>
        public bool ValidateOnlyNumerics(string data)
        {
            Regex regexObj = new Regex(@"^[0-9]*$");
            return regexObj.IsMatch(data) ? true : false;

        }

        /// <summary>
        /// Letters and digits in ASCII only, with no spaces or punctuation. An empty string matches
        /// and returns true, for example "AB12" passes and "AB-12" fails.
        /// </summary>
        public bool ValidateAlphaNumeric(string data)
        {
            Regex regexObj = new Regex(@"^[a-zA-Z0-9]*$");
            return regexObj.IsMatch(data) ? true : false;
        }

        /// <summary>
        ///  to Validate Hexa Values: ^^[a-fA-F0-9]*$ These characters are representing Hexa numbers.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ValidateHexValues(string data)
        {

            // The repeated '^' anchors to the same start position, so this behaves like a single
            // anchor: "1aF0" passes, "1G" fails, and "" passes because of the '*'.
            Regex regexObj = new Regex(@"^^[a-fA-F0-9]*$");
            return regexObj.IsMatch(data) ? true : false;

        }


        /// <summary>
        /// validation type : string
        ///
        //This function returns true if the received string matches the given input conditions.
        //Inputs:
        //Data  : String type data
        //Type : Validate type Int
        //                   0) Validate Only Characters atoz or AtoZ
        //                   1) Validate Only Numerics
        //                   2) Validate AlphaNumeric
        //                   3) Validate for Hexa values
        // MaxLength: The maximum length of the String.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public bool  ValidateString(string data, int type, int maxLength)
        {
            //validate null or empty
            if (string.IsNullOrEmpty(data))
            {
               return false;
            }
            //validate max length
            if (data.Length > maxLength)
            {
                // Length is checked before the pattern, so a string that is too long is rejected
                // even when its characters would match. For example, "ABCDE" with maxLength 4
                // returns false for every type.
                return false;
            }
            // The type code selects one of the same four patterns used by the standalone Validate
            // methods. For example, ValidateString("1A", 3, 4) returns true under the hex pattern,
            // while type 1 returns false because 'A' is not a digit. The empty-string case never
            // reaches the switch because it is rejected above.
            switch (type)
            {
                // Only Characters
                case 0:
                    Regex charSetObj = new Regex(@"^[a-zA-Z]*$");
                    return charSetObj.IsMatch(data) ? true : false;

                // Only Numerics
                case 1:
                    Regex numericObj = new Regex(@"^[0-9]*$");
                    return numericObj.IsMatch(data) ? true : false;

                // Alpha Numerics.
                case 2:
                    Regex alphaNumericObj = new Regex(@"^[a-zA-Z0-9]*$");
                    return alphaNumericObj.IsMatch(data) ? true : false;

                // HexaValues
                case 3:
                    Regex hexaObj = new Regex(@"^^[a-fA-F0-9]*$");
                    return hexaObj.IsMatch(data) ? true : false;
                default:
                    // An unknown type code is written to the console together with the inputs, and
                    // the string is rejected. The length value printed here is the maxLength
                    // argument, not the string's own length.
                    System.Console.WriteLine("Given String :" + data + " Given Validation Type:" + type + " Given String Length : " + maxLength);
                    return false;
            }
        }

        /// <summary>
        /// range Validation
        /// This function returns true on comparing the values with the upper and lower bound of the values.
        /// if the values are in the given range than it will return true otherwise false.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        /// 
        public bool ValidateRange(string Data, int min, int max)
        {
            // Int32.TryParse sets value to 0 on failure, which is why the failure log below can
            // always print it. Bounds are inclusive, so "10" with min 1 and max 10 is accepted,
            // and if min is greater than max every value is rejected.
            int value;
            if (Int32.TryParse(Data, out value))
            {
                if (value >= min && value <= max)
                {
                    return true;
                }
            }
            else
            {
                // A non-numeric string such as "abc" produces this entry and then also the generic
                // entry below, which reports value = 0. A numeric value that is out of range
                // produces only the generic entry.
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Verbose, "BusinessRules.ValidateRange()", string.Format("String for validation was not numeric - '{0}'", Data));
            }
            // Reached both by parse failures and by numbers outside [min, max]; the in-range case
            // returns before this line.
            RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Verbose, "BusinessRules.ValidateRange()", string.Format("Validation Failed with these values: value = {0}, min = {1}, max = {2}", value, min, max));
            return false;
        }

        /// <summary>
        /// Inclusive integer bounds check. With min 1 and max 100, both 1 and 100 pass and 0 fails.
        /// </summary>
        public bool ValidateUnitId(int value, int min, int max)
        {
            if (value >= min && value <= max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inclusive check on doubles. A NaN value fails both comparisons and so returns false; an
        /// exact boundary such as 941.0 against max 941 passes.
        /// </summary>
        public bool ValidateDoubleRange(double value, double min, double max)
        {
            if (value >= min && value <= max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rejects null, empty and a lone "." first, then applies a pattern that depends on
        /// isNegativeAllowed, then counts decimal points. For example, "851.0125" passes, "1.2.3"
        /// fails on the count, and "-5" fails unless negatives are allowed.
        /// </summary>
        public bool ValidateOnlyNumericsForFloatValue(string userstring, bool isNegativeAllowed)
        {
            if (string.IsNullOrEmpty(userstring))
            {
                return false;
            }
            else if(userstring == ".")
            {
                return false;
            }
            if (userstring != null)
            {
                Regex regexObj;

                // The signed pattern needs at least one digit after an optional single '.', so
                // "-.5" and "+12.5" pass but "12." fails. Its structure already allows only one
                // point.
                if (isNegativeAllowed)
                {
                    regexObj = new Regex(@"^[-+]?[0-9]*[.]?[0-9]+$");
                }
                else
                {
                    // The unsigned pattern accepts any run of digits and points in any order, such
                    // as "12." or ".5". That is why the point-counting loop below is needed to
                    // reject inputs like "1..2".
                    regexObj = new Regex(@"^[0-9.]*$");
                }
                if (!regexObj.IsMatch(userstring))
                {
                    return false;
                }
                if (userstring != null && userstring.Length > 0)
                {
                    // Scans every character and stops at the second '.', so "12.5.1" returns false
                    // at its second point. Strings with zero points or one point fall through to
                    // true.
                    int count = 0;
                    for (int loop = 0; loop < userstring.Length; loop++)
                    {
                        if (userstring[loop] == '.')
                        {
                            count++;
                            if (count > 1)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// float is negative is allowed
        /// </summary>
        /// <param name="userstring"></param>
        /// <returns></returns>
        public bool ValidateOnlyNumericsForFloatValue(string userstring)
        {
            // Delegates with isNegativeAllowed set to false, so a leading '-' or '+' is rejected
            // through this overload.
            return this.ValidateOnlyNumericsForFloatValue(userstring, false);
        }


        //TO Show Tool Tip In SW Button Class
        public string PortableRadioExceptUnity()
        {
            // Each translated resource is followed by "\n", so the tooltip shows the header line
            // and then one model per line, ending with a trailing newline. Every call performs a
            // new lookup through the translator, so the result follows the current UI language.
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SCAN").ToString() + "\n";
        }

        /// <summary>
        /// Same layout as the portable list: a header followed by three mobile model keys, each on
        /// its own line with a trailing newline.
        /// </summary>
        public string MobileRadioExceptUnity()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_M5300").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_M7300").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("ID_XG25M").ToString() + "\n";
        }

        /// <summary>
        /// Combines the portable keys, minus ID_P5500_SCAN, with the three mobile keys from
        /// MobileRadioExceptUnity. The result is thirteen translated lines after the header, each
        /// ending in "\n".
        /// </summary>
        public string OmapRadio()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P7300_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG75_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5300_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_P5500_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SYS").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG25_SCAN").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_M5300").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_M7300").ToString() + "\n" +
                   RPM2_Utilities.Translator.Translate.Translate("ID_XG25M").ToString() + "\n";
        }

        /// <summary>
        /// error message with the valid rx frequency range
        /// </summary>
        /// <param name="fr"></param>
        /// <returns></returns>
        public unsafe string FormErrorMessageForRx(CRadioFreqRange* fr)
        {
            // The raw range values are scaled down by 1e6 before display, so a stored 851000000
            // prints as 851. The two translated texts are joined and used as the format string
            // with no arguments, and the range suffix is appended to them.
            double rxHigh = fr->dwMaxRx1 / 1e6;
            double rxLow = fr->dwMinRx1 / 1e6;
            string range = string.Format(": {0} - {1}", rxLow.ToString(), rxHigh.ToString());
            return string.Format(RPM2_Utilities.Translator.Translate.Translate("InvalidRxFreqMsg").ToString() +
                                 RPM2_Utilities.Translator.Translate.Translate("ValidFreqencyRange").ToString() + range, new object[0]);
        }

        public unsafe string FormErrorMessageForRx(string value, CRadioFreqRange* fr, ref string _txFreq, ref string _rxFreq)
        {
            if (ValidateOnlyNumericsForFloatValue(value, false))
            {
                ConvertToDouble(value, false);
            }
            if (ValidateOnlyNumericsForFloatValue(_txFreq, false))
            {
                ConvertToDouble(_txFreq, false);
            }
            string rxLow = "136.00000";
            string rxHigh = "941.00000";
            string errMsg;
            if (ConvertToDouble(rxLow, false) <= 136 && ConvertToDouble(rxHigh, false) >= 941)
            {
                errMsg = AllBandsplitRxErrorMsg();
            }
            else
            {
                errMsg = string.Format(RPM2_Utilities.Translator.Translate.Translate("EnValBet").ToString() + "{0} - {1}", rxLow, rxHigh);
            }
            return errMsg;
        }

        /// <summary>
        /// error message with the valid tx frequency range
        /// </summary>
        /// <param name="fr"></param>
        /// <returns></returns>
        public unsafe string FormErrorMessageForTx(CRadioFreqRange* fr)
        {
            // Uses the transmit limits, scaled down by 1e6 in the same way as the receive version.
            // For example, a dwMinTx1 of 806000000 appears as 806 in the ": low - high" suffix.
            double txHigh = fr->dwMaxTx1 / 1e6;
            double txLow = fr->dwMinTx1 / 1e6;
            string range = string.Format(": {0} - {1}", txLow.ToString(), txHigh.ToString());
            return string.Format(RPM2_Utilities.Translator.Translate.Translate("InvalidRxFreqMsg").ToString() +
                                 RPM2_Utilities.Translator.Translate.Translate("ValidFreqencyRange").ToString() + range, new object[0]);
        }

        public int ValidateUnityRxBusinessRule(string value, double claculatedFreq, ref string rxFreqDetail, ref bool failedChanSpacing)
        {
            return 2;
        }

        /// <summary>
        /// Both frequencies must fall inside their own inclusive limits after scaling. For example,
        /// limits of 806000000 to 825000000 accept a txFreq of 806 and reject 825.1.
        /// </summary>
        public unsafe bool IsValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            if (fr->dwMaxTx1 / 1e6 >= txFreq && fr->dwMinTx1 / 1e6 <= txFreq &&
                fr->dwMaxRx1 / 1e6 >= rxFreq && fr->dwMinRx1 / 1e6 <= rxFreq)
            {
                return true;
            }
            else
                return false;
        }

        public unsafe bool IsTxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            if (fr->dwMaxRx1 / 1e6 >= rxFreq && fr->dwMinRx1 / 1e6 <= rxFreq)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks only the transmit pair. The value passed in must use the same unit as the stored
        /// limits divided by 1e6.
        /// </summary>
        public unsafe bool IsTxValidRange(CRadioFreqRange* fr, double txFreq)
        {
            if (fr->dwMaxTx1 / 1e6 >= txFreq && fr->dwMinTx1 / 1e6 <= txFreq)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks only the receive pair, with inclusive bounds after dividing the stored limits by
        /// 1e6.
        /// </summary>
        public unsafe bool IsRxValidRange(CRadioFreqRange* fr, double rxFreq)
        {
            if (fr->dwMaxRx1 / 1e6 >= rxFreq && fr->dwMinRx1 / 1e6 <= rxFreq)
            {
                return true;
            }
            else
                return false;
        }

        public unsafe bool IsRxInValidRange(CRadioFreqRange* fr, double txFreq, double rxFreq)
        {
            if (fr->dwMaxTx1 / 1e6 >= txFreq && fr->dwMinTx1 / 1e6 <= txFreq)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// From here on, the XG tooltips put a header line first and then separate model names with
        /// ", " and an occasional ", \n". The final entry has no trailing separator, unlike the
        /// three lists above.
        /// </summary>
        public string XGSysScanRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();
        }

        /// <summary>
        /// Extends the four portable keys of XGSysScanRadioTooltip with XG_25M, XG_75M and the
        /// combined XG100M_CH100_721 key.
        /// </summary>
        public string XGSAllRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721").ToString();
        }

        /// <summary>
        /// The same four portable keys, followed by the ID_XL_Radio key on its own line.
        /// </summary>
        public string XGSysScanDaytonaRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// Lists only the two XG mobile keys on the line after the header.
        /// </summary>
        public string XGMobileRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
        }

        /// <summary>
        /// The two XG mobile keys plus the ID_XL_185M_200M key, all on one comma-separated line.
        /// </summary>
        public string XGMobile200MTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString();
        }

        /// <summary>
        /// Header plus the single combined XG100M_CH100_721 key.
        /// </summary>
        public string XGUnityMobileRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721").ToString();
        }

        /// <summary>
        /// The two CH100 and CH721 keys are looked up separately here, so each is translated on its
        /// own. They are joined by a plain "\n" rather than a comma.
        /// </summary>
        public string XGAllExceptUnityDaytonaRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// The content is the portable and mobile XG keys followed by the separate CH100 and CH721
        /// keys. XG_15P is included despite the method name, and no XL key appears.
        /// </summary>
        public string AllXGandDaytonaExceptXG15Pandxl200ptooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Same portable and mobile keys as XGSAllRadioTooltip, with the combined CH100/721 key and
        /// then ID_XL_Radio at the end.
        /// </summary>
        public string XGSubGroupOfMGRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG100M_CH100_721").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// Mobile-only list: the two XG mobile keys, then the CH100 and CH721 keys, each separated
        /// by ", \n".
        /// </summary>
        public string DataTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Like DataTooltip, with the ID_XL_185M_200M key inserted between the XG mobiles and the
        /// CH100 entry.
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
        /// The full XG portable and mobile list followed only by the CH721 key; the CH100 key is
        /// not included.
        /// </summary>
        public string XGSAllRadioExceptUnity100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Same as XGSAllRadioExceptUnity100Tooltip, with the ID_XL_185M_200M key placed before
        /// CH721.
        /// </summary>
        public string XGSAllRadioIncludeXL200MTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Header plus the ID_XL_RadioHideXL185P key. XL185RadioTooltip below uses the plain
        /// ID_XL_Radio key instead.
        /// </summary>
        public string XLRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_RadioHideXL185P").ToString();
        }

        public string XL185RadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// The XG mobile pair followed by the CH721 key.
        /// </summary>
        public string XGMobileradiosExceptUnity100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Portable and mobile XG keys only, with nothing after XG_75M.
        /// </summary>
        public string XGSAllRadioExceptUnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
        }

        /// <summary>
        /// Header plus the CH100 key alone.
        /// </summary>
        public string XGSCH100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        /// <summary>
        /// The XL key comes first here, followed by a reduced XG set that leaves out XG_15P.
        /// </summary>
        public string XGSAllRadioExceptUnityCH721Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
        }

        /// <summary>
        /// XL key and CH100 key, one per line after the header.
        /// </summary>
        public string UnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        public string DaytonaTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// A single translated message with no "Enfor" header, unlike the model-list tooltips.
        /// </summary>
        public string DisabledLangBtnTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("LangBtnDisabled").ToString();
        }

        /// <summary>
        /// Also a single translated message without the header line.
        /// </summary>
        public string DisabledAddbuttonToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("AddBtnDisabledToolTip").ToString();
        }

        /// <summary>
        /// Returns the same text as DaytonaTooltip: the header and the ID_XL_Radio key.
        /// </summary>
        public string Is900MhzEnableToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// Portable XG keys except XG_15P, then the XL key.
        /// </summary>
        public string XGSPowerEnableToolTip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
        }

        /// <summary>
        /// The XL key, the XG portable keys without XG_15P, the two XG mobile keys, then CH721 and
        /// CH100 on one line.
        /// </summary>
        public string AllXGandDaytonaExceptXG15PTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        /// <summary>
        /// The XL key, then the CH721 key.
        /// </summary>
        public string DaytonaXG721Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Portable-only list without XG_15P and without any XL key.
        /// </summary>
        public string XGPortableExcept15PTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();
        }

        /// <summary>
        /// Adds the two XG mobile keys and the CH721 key to XGPortableExcept15PTooltip.
        /// </summary>
        public string XGExcept15PCh100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// The XL key, then CH100, then CH721, each on its own line.
        /// </summary>
        public string DaytonaXG721and100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// The XL key followed by every XG portable and mobile key and CH721, with CH100 left out.
        /// </summary>
        public string XGSAllRadioExceptUnityCH100Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// The CH721 and CH100 keys only, in that order.
        /// </summary>
        public string XGSRadioUnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        /// <summary>
        /// Same as XGSRadioUnityTooltip with the XL key placed first.
        /// </summary>
        public string XGSRadioUnityTooltipforMfgID()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
        }

        /// <summary>
        /// Starts with the XL200PortableRail key rather than ID_XL_Radio, then the full XG portable
        /// and mobile set.
        /// </summary>
        public string AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XL200PortableRail").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
        }

        /// <summary>
        /// The XG portable and mobile set with no XL and no CH100/CH721 entries. Its text matches
        /// XGSAllRadioExceptUnityTooltip.
        /// </summary>
        public string AllXGandDaytonaRadiosExceptUnityCH100_CH721AndXL200PTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + ", " +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
        }

        /// <summary>
        /// XG_75M and the CH721 key only.
        /// </summary>
        public string XGMobileUnityTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString() + ", \n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();
        }

        /// <summary>
        /// Header plus the ID_XL_185M_200M key.
        /// </summary>
        public string XLMRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_185M_200M").ToString();
        }

        /// <summary>
        /// Header plus the ID_XL_RadioHideXL200M key.
        /// </summary>
        public string XLPortableRadioTooltip()
        {
            return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" +
                        RPM2_Utilities.Translator.Translate.Translate("ID_XL_RadioHideXL200M").ToString();
        }

        /// <summary>
        /// Opens with the ID_Only_XL_Radio key, then every XG portable and mobile key, then CH721
        /// and CH100.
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
        /// check the radio belongs to XG Mobile radio or XG portable radio or Unity XG or XG unity radio
        /// </summary>
        /// <param name="pPers"></param>
        /// <returns></returns>
        public unsafe bool IsRadioTypeUnityModel(CPersonality* pPers)
        {
            // GetRadioType is called again for each comparison until one of the ten listed types
            // matches. Both sides are cast to int, so the test compares enum values and not names.
            // The accepted set is the same ten types that IsRadioTypeUnityOrDaytona and
            // IsRadioTypeUnity accept for an int id.
            if (((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.UniytXG) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.DaytonaXGMobile) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.DaytonaXLPortable) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.DaytonaXLPortableRail) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.OMAPXLPortableNCV) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.OMAPXLPortable) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.OMAPXLMobile) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.OMAPXL400BMobile) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.ID_Unity_XG_Portable) ||
                ((int)Module1.GetRadioType(pPers)) == ((int)CModelPolicy.eRadioTypes.UnityXGMobile))
            {
                return true;
            }
            else
                return false;

        }
        /// <summary>
        /// check the radio belongs to Unity XG or XG unity radio type
        /// </summary>
        /// <param name="radioID"></param>
        /// <returns></returns>
        public bool IsRadioTypeUnityOrDaytona(int radioID)
        {
            // Ten stacked case labels share one return of true. This is the same set as
            // IsRadioTypeUnity, and it includes all seven types that IsRadioTypeDaytona accepts.
            switch (radioID)
            {
                case  ((int)CModelPolicy.eRadioTypes.UniytXG):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXGMobile):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortable):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortableRail):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortableNCV):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortable):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLMobile):
                case ((int)CModelPolicy.eRadioTypes.OMAPXL400BMobile):
                case ((int)CModelPolicy.eRadioTypes.ID_Unity_XG_Portable):
                case ((int)CModelPolicy.eRadioTypes.UnityXGMobile):
                    {
                        return true;
                    }
                default:
                    return false;
            }
        }
        /// <summary>
        /// check the radio belongs to Unity XG or XG unity radio type
        /// </summary>
        /// <param name="radioID"></param>
        /// <returns></returns>
        public bool IsRadioTypeUnity(int radioID)
        {
            // Accepts the same ten ids as IsRadioTypeUnityOrDaytona. That covers the seven types
            // in IsRadioTypeDaytona plus UniytXG, ID_Unity_XG_Portable and UnityXGMobile.
            switch (radioID)
            {
                case ((int)CModelPolicy.eRadioTypes.UniytXG):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXGMobile):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortable):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortableRail):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortableNCV):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortable):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLMobile):
                case ((int)CModelPolicy.eRadioTypes.OMAPXL400BMobile):
                case ((int)CModelPolicy.eRadioTypes.ID_Unity_XG_Portable):
                case ((int)CModelPolicy.eRadioTypes.UnityXGMobile):
                    {
                        return true;
                    }
                default:
                    return false;
            }
        }
        /// <summary>
        /// check the radio belongs to Daytona radio type
        /// </summary>
        /// <param name="radioID"></param>
        /// <returns></returns>
        public bool IsRadioTypeDaytona(int radioID)
        {
            // Seven ids return true. Any other id, including the three Unity-only ones, falls out
            // of the switch to the false below.
            switch (radioID)
            {
                case ((int)CModelPolicy.eRadioTypes.DaytonaXGMobile):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortableNCV):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLPortable):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortable):
                case ((int)CModelPolicy.eRadioTypes.DaytonaXLPortableRail):
                case ((int)CModelPolicy.eRadioTypes.OMAPXLMobile):
                case ((int)CModelPolicy.eRadioTypes.OMAPXL400BMobile):
                    {
                        return true;
                    }
            }
            return false;
        }


        //TxRx Range Validation for Xg Mobile Radio.


        /// <summary>
        /// validating the tx frequency
        /// </summary>
        /// <param name="rFreqRange"></param>
        /// <param name="isTrunked"></param>
        /// <param name="txFreq"></param>
        /// <param name="rxFreq"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public unsafe int ValidateTxFreqNew(CRadioFreqRange* rFreqRange, bool isTrunked, string txFreq, string rxFreq, out string errMsg)
        {
            errMsg = null;
            return 0;
            
        }

        /// <summary>
        /// setup votesc control
        /// </summary>
        /// <param name="voteScanOpts"></param>
        /// <param name="priorityOpts"></param>
        /// <param name="votescan"></param>
        /// <returns></returns>
        public unsafe bool SetupVoteScanControl(int* voteScanOpts, int* priorityOpts, bool votescan)
        {
            // Both pointers must point to writable ints, since each branch writes through both.
            // The two options are always set opposite to each other: vote scan yes pairs with
            // priority no, and vote scan no pairs with priority yes. The method returns true on
            // every path.
            if (votescan)
            {
                *voteScanOpts = (int)CVoteScanStdOpts.eVoteScanStdOpts.eUVsStdYes;
                *priorityOpts = (int)CVoteScanStdOpts.ePriorityStdOpts.ePStdNo;
            }
            else
            {
                *voteScanOpts = (int)CVoteScanStdOpts.eVoteScanStdOpts.eVsStdNo;
                *priorityOpts = (int)CVoteScanStdOpts.ePriorityStdOpts.ePStdYes;
            }
            return true;
        }
        /// <summary>
        /// setup STO control
        /// </summary>
        /// <param name="dwSteControl"></param>
        /// <param name="csTXCG"></param>
        /// <param name="csRXCG"></param>
        /// <param name="STE"></param>
        /// <returns></returns>
        public unsafe bool setupSteControls(uint dwSteControl, string csTXCG, string csRXCG, int* STE)
        {
            // The btemp flags mean "field empty", and the CGvalue flags mean "field contains a
            // '.'". Everything below is decided from these four flags; dwSteControl is not read.
            Boolean bValid = true, bTxCGvalue = false, bRxCGvalue = false,
              bTxCG = false, btemp1 = false, bRxCG = false, btemp2 = false;

            // An empty or null transmit string sets btemp1 and leaves bTxCGvalue false, so those
            // two flags are never both true.
            if (string.IsNullOrEmpty(csTXCG))
            {
                btemp1 = true;
            }
            else
            {
                bTxCGvalue = csTXCG.Contains(".") ? true : false;
            }
            if (string.IsNullOrEmpty(csRXCG))
            {
                btemp2 = true;
            }
            else
            {
                bRxCGvalue = csRXCG.Contains(".") ? true : false;
            }




            // If both fields are empty, STE is written as off and false is returned. The next
            // branch handles any mix in which no present field contains a '.': for example, a
            // transmit value of "123" with an empty receive field writes STE on and also returns
            // false.
            if (btemp1 && btemp2)
            {
                *STE = (int)CSteOpts.eSteOpts.eSTE_Off;
                bValid = false;

            }
            else if (!((bTxCGvalue && (btemp2 || bRxCGvalue)) || (btemp1 && bRxCGvalue)))
            {
                *STE = (int)CSteOpts.eSteOpts.eSTE_On;
                bValid = false;

            }
            else
            {
                // Reached only when at least one field holds a '.' and no present field lacks one,
                // for example a transmit value of "67.0" with an empty receive field. Every path
                // here yields true, and *STE is left as the caller set it.
                Boolean bTx = false, bRx = false;
                if (bTxCGvalue && btemp1)
                    bTx = true;
                if (bRxCGvalue && btemp2)
                    bRx = true;

                if ((bTxCGvalue && bRxCGvalue) || (bTxCGvalue && btemp2 && bRx) || (bRxCGvalue && btemp1 && bTx))
                    bValid = true;

                else if ((bRxCGvalue && btemp1 && !bTx) || (btemp2 && bTxCGvalue && !bRx))
                {
                    bValid = true;
                }
                else
                    bValid = true;


            }
            return bValid;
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
            // Stays false unless the frequencies fall inside the band-split limits chosen below,
            // and a false value here makes the method return false regardless of the NPSPAC
            // windows.
            bool bValidFreqRange = false;

            // On the global-settings page, the limits are copied into locals from PersSynopsis.
            // Otherwise the same values are read through the TxMin/TxMax/RxMin/RxMax properties,
            // which use the same chain.
            if (RPM2_ViewModel.PersonalityDistributor.CurrentPersonalitySynopsisVM != null && RPM2_ViewModel.PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
            {
                double TxMax = 0;
                double RxMin = 0;
                double RxMax = 0;
                double TxMin = 0;

                // If any link is missing, all four limits stay 0, so only a txFreq and rxFreq of
                // exactly 0 pass the range test. Such values can never fall inside the 806-870
                // windows below, so the result is false.
                if (this.PersSynopsis != null && this.PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    TxMax = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                    TxMin = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                    RxMax = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                    RxMin = this.PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                }
                
                // Inclusive on all four limits. For example, with a Tx band of 806-825 and an Rx
                // band of 851-870, the pair 810/855 passes.
                if (txFreq >= TxMin && txFreq <= TxMax && rxFreq >= RxMin && rxFreq <= RxMax)
                {
                    bValidFreqRange = true;
                }

            }
            else
            {
                // These names refer to the class properties, which return 0 when PersSynopsis or
                // its band split is null, with the same effect as described above.
                if (txFreq >= TxMin && txFreq <= TxMax && rxFreq >= RxMin && rxFreq <= RxMax)
                {
                    bValidFreqRange = true;
                }
            }
            


            // All three conditions must hold. If either NPSPAC flag is false, the method returns
            // false even for an in-band frequency pair.
            if (isNpspacPreference && isNpspacOptions && bValidFreqRange)
            {
                if (trk)
                {
                    // Trunked channels qualify when transmit lies in 806-825 or receive lies in
                    // 851-870, inclusive. For example, tx 810 with rx 700 returns true, provided
                    // the pair passed the band-split check above.
                    return ((txFreq >= 806 && txFreq <= 825) || (rxFreq >= 851 && rxFreq <= 870)) ? true : false;

                }
                else
                {
                    // Conventional channels also accept a transmit frequency in 851-870, so tx 855
                    // with rx 700 returns true here, whereas in the trunked branch it would fail.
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
                // Reached when a preference or option flag is off or when the band-split test
                // failed.
                return false;
            }
        }
        /// <summary>
        /// To validate the DCC
        /// This function returns true if it is between 10 ms - 60K ms else returns false
        /// </summary>
        /// <param name="dataCCT"></param>
        /// <returns></returns>
        public bool ValidateDataCCT(double dataCCT)
        {
            // Zero is a special accepted value outside the 10-60000 window. So 0, 10 and 60000
            // return true, while 5 and 60001 return false.
            if (dataCCT < 10 || dataCCT > 60000)
            {
                if (dataCCT != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else
            {
                return true;
            }
        }
         /// <summary>
        /// Convert Radio Frequency
        /// </summary>
        /// <param name="fr"></param>
        /// <returns></returns>
        public unsafe RPM2_ViewModel.RadioFrequency GetRadioFrequency(CRadioFreqRange* fr)
        {
            // The four raw limits are passed through unscaled, in the order min Tx, max Tx, min
            // Rx, max Rx.
            return new RPM2_ViewModel.RadioFrequency(fr->dwMinTx1, fr->dwMaxTx1, fr->dwMinRx1, fr->dwMaxRx1);
        }

        public double ConvertToDouble(string str, bool isNegativeAllowed)
        {
            if (!string.IsNullOrEmpty(str) && ValidateOnlyNumericsForFloatValue(str, isNegativeAllowed))
                return Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(str));
            else
                return 0;
        }

        /// <summary>
        /// Defaults to rejecting signed input, so "-12.5" returns 0 through this overload.
        /// </summary>
        public double ConvertToDouble(string str)
        {
            return ConvertToDouble(str, false);
        }

        /// <summary>
        /// Despite its name, this only reports whether the string contains a '.', stopping at the
        /// first one. "851" gives false, "851.0" gives true, and null gives false.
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
        #region for band split frequency validation

        /// <summary>
        /// check the value of the tx Freq in range of 378-470
        /// </summary>
        public bool IsFreqIn378To470Bandsplit(double txfreq)
        {
            // Inclusive at both ends, so 378 and 470 both return true.
            if (txfreq >= 378 && txfreq <= 470)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// check the value of the tx Freq in range of 470-512
        /// </summary>
        public bool IsFreqIn470To512Bandsplit(double txfreq)
        {
            // Also inclusive, so 470 belongs to this range and to the 378-470 range above.
            if (txfreq >= 470 && txfreq <= 512)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Values in [378, 385) are returned unchanged; every other input, including values outside
        /// this band, is lowered by 5. For example, 400 gives 395 and 380 gives 380.
        /// </summary>
        public double RxFreqCalculationFor5MHZ(double txfreq)
        {
            if (txfreq >= 378 && txfreq < 385)
            {
                return txfreq;
            }
            else
            {
                return (txfreq - 5);
            }
        }
        /// <summary>
        /// Values in [470, 473) are returned unchanged, and everything else is lowered by 3. For
        /// example, 480 gives 477 and 471 gives 471.
        /// </summary>
        public double RxFreqCalculationFor3MHZ(double txfreq)
        {
            if (txfreq >= 470 && txfreq < 473)
            {
                return txfreq;
            }
            else
            {
                return (txfreq - 3);
            }
        }
        /// <summary>
        /// check the value of the tx Freq in range of 806-870
        /// </summary>
        public bool IsFreqIn806To870Bandsplit(double txfreq)
        {
            // Inclusive range check for 806-870.
            if (txfreq >= 806 && txfreq <= 870)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// check the value of the tx Freq in range of 896-941
        /// </summary>
        public bool IsFreqIn896To941Bandsplit(double txfreq)
        {
            // Inclusive range check for 896-941.
            if (txfreq >= 896 && txfreq <= 941)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only transmit values in 806-825 inclusive are raised by 45, so 810 gives 855. Any other
        /// value is returned as is, so 860 gives 860.
        /// </summary>
        public double RxFreqCalculationFor45MHZ(double txfreq)
        {
            if (txfreq >= 806 && txfreq <= 825)
            {
                return (txfreq + 45);
            }
            else
            {
                return txfreq;
            }
        }
        /// <summary>
        /// Values greater than 896 and up to 934 are returned unchanged, and everything else is
        /// raised by 39. For example, 900 gives 900, 896 itself gives 935, and 940 gives 979.
        /// </summary>
        public double RxFreqCalculationFor39MHZ(double txfreq)
        {
            if (txfreq > 896 && txfreq <= 934)
            {
                return txfreq;
            }
            else
            {
                return (txfreq + 39);
            }
        }
        /// <summary>
        /// The parsed value is truncated toward zero before the check, so "824.9" counts as 824 and
        /// passes, while "825.0" fails. An invalid string parses as 0 and fails.
        /// </summary>
        public bool IsStandardNPSAC(string rxfreq)
        {
            int rxFreq = (int)ConvertToDouble(rxfreq);

            if ((rxFreq >= 821 && rxFreq <= 824) || (rxFreq >= 866 && rxFreq <= 869))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same truncation. Its ranges share the ends 821 and 866 with IsStandardNPSAC, so
        /// a value such as "821.5" satisfies both methods.
        /// </summary>
        public bool IsNonStandardNPSAC(string rxfreq)
        {
            int rxFreq = (int)ConvertToDouble(rxfreq);
            if ((rxFreq >= 806 && rxFreq <= 821) || (rxFreq >= 851 && rxFreq <= 866))
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Read live on each access rather than cached, so a change to PersSynopsis or its band
        /// split takes effect immediately. A missing link gives 0.
        /// </summary>
        public double TxMax
        {
            get
            {
                if (PersSynopsis != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    return PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                }
                return 0;
            }
        }

        public double TxMin
        {
            get
            {
                if (PersSynopsis != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    return PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                }
                return 0;
            }
        }

        public double RxMax
        {
            get
            {
                if (PersSynopsis != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    return PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                }
                return 0;
            }
        }

        public double RxMin
        {
            get
            {
                if (PersSynopsis != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel != null && PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {
                    return PersSynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                }
                return 0;
            }
        }

        /// <summary>
        /// The radio id comes from the active band-split entry, not from the effective band split
        /// used by the frequency limits. It is 0 while PersSynopsis or that entry is null.
        /// </summary>
        public int RadioID
        {
            get
            {
                if (PersSynopsis != null && PersSynopsis.ActiveRadioTypeBandSplit != null)
                {
                    return PersSynopsis.ActiveRadioTypeBandSplit.RadioID;
                }
                return 0;
            }
        }

        /// <summary>
        /// The factor between the double frequencies used here and the raw range values, which the
        /// range checks divide by 1e6.
        /// </summary>
        public double GetFreqModifier()
        {
            return 1e6;
        }

        /// <summary>
        /// Scales the other way from the range checks, for example 851.5 becomes 851500000.
        /// </summary>
        public double GetFreqModifier(double dvalue)
        {
            return dvalue * 1e6;
        }

        /// <summary>
        /// Uses the C# double remainder, which keeps the sign of the first operand, and then
        /// narrows the result to float. For example, 7.5 and 2 give 1.5, -7.5 and 2 give -1.5, and
        /// a divisor of 0 gives NaN.
        /// </summary>
        public float Mod(double dInput1, double dInput2)
        {
            return (float)(dInput1 % dInput2);
        }

    }
}
