/*
 * Imports one CSV row of radio override values and checks them. Column 0 is the ESN and columns 1
 * to 11 hold unit, MDC, EDACS, P25, RSI, IP and G-Star values. For each column, a value that
 * passes is copied into every entry of the matching system list from the base class, or into this
 * object's CSV properties. A failing value adds one message per section to a shared buffer, and
 * the buffer is shown at the end. The G-Star option in column 10 must be handled before the G-Star
 * ID in column 11, because it picks which ID range applies. The other public methods re-check the
 * values stored here and return true when a value is out of range.
 */
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Caliburn.Micro;
using System.ComponentModel.Composition;              

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported through MEF under the OverrideViewModel contract, so it can be supplied wherever
    /// that base type is imported; it also implements the CSV personality interface.
    /// </summary>
    [Export(typeof(OverrideViewModel))]
    [DefaultMember("Item")]
    public class ImportCSVoverride : OverrideViewModel, IOverrideCSVPersonality
    {
        /// <summary>
        /// Four dotted-address octets as text, index 0 to 3, each starting at "0"; the octet
        /// properties below read and write this array directly.
        /// </summary>
        private string[] _radioIPAddrCSV;

        /// <summary>
        /// Holds column 8 after a successful range check; ImportFromCSV resets it to empty at the
        /// start of that section.
        /// </summary>
        private string _individualRSICSV;

        /// <summary>
        /// Field to Hold ESN_CSV
        /// </summary>
        private string _eSN_CSV;

        /// <summary>
        /// Hold GChekcOptionsValue
        /// </summary>
        private bool _gstarOptionsCSV;

        /// <summary>
        /// Field to Hold _gStarIdCSV
        /// </summary>
        private string _gStarIdCSV;

        /// <summary>
        /// Standard and Extended are kept mutually exclusive by their setters; Standard is the
        /// default, which selects the 0..16383 G-Star ID range.
        /// </summary>
        private bool _isStandardGStarCSV;

        private bool _isExtendedGStarCSV;

        /// <summary>
        /// Set only by the constructor that takes a personality model; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private PersonalityModel _currentpesonalitymodel;

        /// <summary>
        /// Keeps the given personality model and sets the same defaults as the parameterless
        /// constructor: octets "0", G-Star ID "0", Standard mode.
        /// </summary>
        public ImportCSVoverride(PersonalityModel persmodel)
        {
            _currentpesonalitymodel = persmodel;
            _radioIPAddrCSV = new string[4];
            _radioIPAddrCSV[0] = "0";
            _radioIPAddrCSV[1] = "0";
            _radioIPAddrCSV[2] = "0";
            _radioIPAddrCSV[3] = "0";

            _gStarIdCSV = "0";
            _isStandardGStarCSV = true;
            _isExtendedGStarCSV = false;
        }

        /// <summary>
        /// Runs the base default constructor and sets the defaults, but stores no personality
        /// model.
        /// </summary>
        public ImportCSVoverride()
            : base()
        {
            _radioIPAddrCSV = new string[4];
            _radioIPAddrCSV[0] = "0";
            _radioIPAddrCSV[1] = "0";
            _radioIPAddrCSV[2] = "0";
            _radioIPAddrCSV[3] = "0";
            _gStarIdCSV = "0";
            _isStandardGStarCSV = true;
            _isExtendedGStarCSV = false;
        }


        /// <summary>
        /// This method will validte all the fields that have been assigned from Excel
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ImportFromCSV(List<string> fields)
        {
            // Column 0 is taken without any check; the list must hold at least one element or
            // indexing throws.
            ESN_CSV = fields[0];
            Boolean isValid = true;
            StringBuilder errorMsg = new StringBuilder();
            // Each section has a flag like this one that starts true and turns false after the
            // first failure, so the loop over many system entries adds only one message per
            // section.
            bool error = true;
            double number_max;
            double number_min;
           

            #region BeOnHomeUnitID

            // Skipped when the column is missing or empty; a null cell passes this test, but the
            // loop below turns it into empty and then does nothing.
            if (fields.Count >= 2 && fields[1] != string.Empty)
            {
                foreach (OverrideLID beouhid in BeOnSystemsData)
                {                

                    string value = null;
                    if (fields.Count >= 2 && fields[1] != null)
                    {
                        value = fields[1];
                    }
                    else
                    {
                        value = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(value))
                    {
                        // Accepts 0..UNIT_ID_MAX through bRule; the message text shown to the user
                        // is fixed and not derived from that constant.
                        if (!bRule.ValidateRange(value, 0, CommonFunctionalities.UNIT_ID_MAX))
                        {
                            if (error)
                            {
                                errorMsg.AppendLine("BeOnHomeUnitID  : Data Valid Range from 1 to 16777211");
                            }
                            isValid = false;
                            error = false;
                        }
                        else if (fields.Count >= 2 && double.TryParse(fields[1], out number_max))
                        {
                            if (number_max > CommonFunctionalities.UNIT_ID_MAX)
                            {
                                number_min = 99999999;
                            }
                            else
                            {
                                number_min = number_max;
                            }
                            number_max = number_min;
                            fields[1] = System.Convert.ToString(number_min);

                            string beouhilid;
                            // An entry gets the value only when its own enable flag is on and the
                            // text is all digits; otherwise that entry's unit ID is cleared to
                            // empty.
                            if (beouhid.EnableBeOnHomeUnitID && bRule.ValidateOnlyNumerics(fields[1]))
                                beouhilid = fields[1];
                            else
                                beouhilid = string.Empty;
                            beouhid.BeOnHomeUnitID = beouhilid;
                        }
                    }
                }
            }
            #endregion

            #region MDCID

            bool mdcerror = true;
            if (fields.Count >= 3 && fields[2] != string.Empty)
            {
                foreach (OverrideLID convlid in ConvSystemsData)
                {
                    string mdcid;
                    if (fields.Count >= 3 && fields[2] != null)
                    {

                        mdcid = fields[2];

                    }
                    else
                    {
                        mdcid = string.Empty;

                    }

                    if (!string.IsNullOrEmpty(mdcid))
                    {
                        // The MDC ID must pass bRule.ValidateString with limits 3 and 6; a valid
                        // value is copied unchanged into every conventional entry.
                        if (!bRule.ValidateString(mdcid, 3, 6))
                        {
                            if (mdcerror)
                            {
                                errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("ConvMDCIdErrorMessage").ToString());
                            }
                            isValid = false;
                            mdcerror = false;
                        }
                        else
                        {
                            convlid.MDCID = mdcid;
                        }
                    }
                }
            }
            #endregion

            #region EdacsLID

            bool edlidError = true;
            if (fields.Count >= 4 && fields[3] != string.Empty)
            {
                foreach (OverrideLID SysEdacsLID in EdacsSystemsData)
                {
                    string edlid;
                    if (fields.Count >= 4 && fields[3] != null)
                    {

                        edlid = fields[3];

                    }
                    else
                    {
                        edlid = string.Empty;

                    }

                    if (!string.IsNullOrEmpty(edlid))
                    {
                        // Accepts 0..16382 through bRule and copies the value as given, without
                        // the numeric rewrite used for unit IDs.
                        if (!bRule.ValidateRange(edlid, 0, 16382))
                        {
                            if (edlidError)
                            {
                                errorMsg.AppendLine("EdacsLID : Data Valid Range from 1 to 16382");
                            }
                            isValid = false;
                            edlidError = false;
                        }
                        else
                        {
                            SysEdacsLID.EdacsLID = edlid;
                        }
                    }
                }
            }

            #endregion

            #region EdacsIpLID

            bool edipLidError = true;
            if (fields.Count >= 5 && fields[4] != string.Empty)
            {

                foreach (OverrideLID SysEdacsIpLID in EdacsIpSystemsData)
                {
                    string edipLid;
                    if (fields.Count >= 5 && fields[4] != null)
                    {

                        edipLid = fields[4];

                    }
                    else
                    {
                        edipLid = string.Empty;

                    }

                    if (!string.IsNullOrEmpty(edipLid))
                    {
                        // Accepts 0..1048575 through bRule, and each EDACS IP entry gets the raw
                        // text.
                        if (!bRule.ValidateRange(edipLid, 0, 1048575))
                        {
                            if (edipLidError)
                            {
                                errorMsg.AppendLine("EdacsIpLID : Data Valid Range from 1 to 1048575");
                            }
                            isValid = false;
                            edipLidError = false;
                        }
                        else
                        {
                            SysEdacsIpLID.EdacsIpLID = edipLid;
                        }
                    }
                }
            }

            #endregion

            #region P25ConvMDCID

            bool p25conUnitidError = true;
            bool p25ConvMdcidError = true;
            // This section runs when column 5 or column 6 holds a value; the unit ID is checked
            // only when column 6 holds one.
            if ((fields.Count >= 6 && fields[5] != string.Empty) || (fields.Count >= 7 && fields[6] != string.Empty))
            {
                foreach (OverrideLID p25conv in P25ConvSystemsData)
                {
                    string p25ConvMdcid;
                    if (fields.Count >= 6 && fields[5] != null)
                    {

                        p25ConvMdcid = fields[5];

                    }
                    else
                    {
                        p25ConvMdcid = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(p25ConvMdcid))
                    {
                        if (!bRule.ValidateString(p25ConvMdcid, 3, 6))
                        {
                            if (p25ConvMdcidError)
                            {
                                errorMsg.AppendLine("P25ConvMDCID  : Data Valid Range from 0x01 to 0xEFFF");
                            }
                            isValid = false;
                            p25ConvMdcidError = false;
                        }
                        else
                        {
                            p25conv.MDCID = p25ConvMdcid;
                        }
                    }

                    string p25ConvUnitId;
                    // Non-numeric text becomes empty before the range check, so an invalid
                    // non-empty cell is rejected by the range test and not by the parse.
                    if (fields.Count >= 7 && bRule.ValidateOnlyNumerics(fields[6]))
                    {
                        p25ConvUnitId = fields[6];
                    }
                    else
                    {
                        p25ConvUnitId = string.Empty;
                    }

                    // Rejects a non-empty column 6 outside 1..9999999. When the column is empty or
                    // missing, TryParse below fails, and each entry's UnitID is left as it was.
                    if (fields.Count >= 7 && fields[6] != string.Empty && !bRule.ValidateRange(p25ConvUnitId, 1, 9999999))
                    {
                        if (p25conUnitidError)
                        {
                            errorMsg.AppendLine("P25ConvUnitID  : Data Valid Range from 1 to 9999999");
                        }
                        isValid = false;
                        p25conUnitidError = false;
                    }
                    else if (fields.Count >= 7 && double.TryParse(fields[6], out number_max))
                    {
                        if (number_max > 9999999)
                        {
                            number_min = 99999999;
                        }
                        else
                        {
                            number_min = number_max;
                        }
                        number_max = number_min;
                        fields[6] = System.Convert.ToString(number_min);

                        if (bRule.ValidateOnlyNumerics(fields[6]))
                            p25ConvUnitId = fields[6];
                        else
                            p25ConvUnitId = string.Empty;
                        p25conv.UnitID = p25ConvUnitId;
                    }
                }
            }

            #endregion

            #region P25TrunkUnitID

            bool p25TrunkerrorP = true;
            if (fields.Count >= 8 && fields[7] != string.Empty)
            {
                foreach (OverrideLID p25trunk in P25TrunkSystemsData)
                {
                    string value;
                    if (fields.Count >= 8 && fields[7] != null)
                    {

                        value = fields[7];

                    }
                    else
                    {
                        value = string.Empty;

                    }

                    // There is no empty check before this range test; an empty cell cannot reach
                    // here because of the guard above.
                    if (!bRule.ValidateRange(value, 0, CommonFunctionalities.UNIT_ID_MAX))
                    {
                        if (p25TrunkerrorP)
                        {
                            errorMsg.AppendLine("P25TrunkUnitID  : Data Valid Range from 1 to 16777211");
                        }
                        isValid = false;
                        p25TrunkerrorP = false;
                    }
                    else if (fields.Count >= 8 && double.TryParse(fields[7], out number_max))
                    {
                        if (number_max > CommonFunctionalities.UNIT_ID_MAX)
                        {
                            number_min = 99999999;
                        }
                        else
                        {
                            number_min = number_max;
                        }
                        number_max = number_min;
                        fields[7] = System.Convert.ToString(number_min);

                        string p25TrunkUnitId;
                        // As in the BeOnHomeUnitID section, each trunk entry stores the normalized
                        // value only when its P25 trunk unit ID is enabled, and is cleared
                        // otherwise.
                        if (p25trunk.EnableP25TrunkUnitID && bRule.ValidateOnlyNumerics(fields[7]))
                            p25TrunkUnitId = fields[7];
                        else
                            p25TrunkUnitId = string.Empty;
                        p25trunk.P25TrunkUnitID = p25TrunkUnitId;
                    }
                }
            }

            #endregion

            #region IndividualRSI
            // Cleared first so that a row without a valid RSI does not keep a value from an
            // earlier row.
            IndividualRSICSV = string.Empty;
            // Read only when the inherited IsEnableIndividualRSI is true; it is a single value, so
            // there is no per-entry loop and no first-error flag.
            if (IsEnableIndividualRSI && fields.Count >= 9 && fields[8] != string.Empty)
            {
                string indval = fields[8];
                if (!bRule.ValidateRange(indval, 0, 9999999))
                {
                    errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("IndiRSIErrMsg").ToString());
                    isValid = false;
                }
                else
                {
                    IndividualRSICSV = fields[8];
                }
            }
            #endregion

            #region IPAddressIP

            string[] ipAddress;
            if (fields.Count >= 10 && fields[9] != string.Empty)
            {
                ipAddress = fields[9].Split('.');
            }
            else
            {
                ipAddress = null;
            }
            // value1 is the same array as ipAddress, so the trims below change the split parts in
            // place.
            string[] value1 = ipAddress;
            bool IPAddrError = true;
            if (ipAddress != null)
            {
                if (ipAddress.Length == 4)
                {
                    // The octet setters turn empty into "0", so all four octets reset to "0"
                    // before parsing; they stay "0" if any check below fails.
                    IPAddr0CSV = string.Empty;
                    IPAddr1CSV = string.Empty;
                    IPAddr2CSV = string.Empty;
                    IPAddr3CSV = string.Empty;

                    value1[0] = value1[0].Trim();
                    value1[1] = value1[1].Trim();
                    value1[2] = value1[2].Trim();
                    value1[3] = value1[3].Trim();

                    int val1 = 0;
                    int val2 = 0;
                    int val3 = 0;
                    int val4 = 0;
                    try
                    {
                        // If any part is not an integer or overflows, all four values become -1,
                        // so the 0..255 tests below reject the whole address.
                        val1 = System.Convert.ToInt32(value1[0]);
                        val2 = System.Convert.ToInt32(value1[1]);
                        val3 = System.Convert.ToInt32(value1[2]);
                        val4 = System.Convert.ToInt32(value1[3]);
                    }
                    catch (FormatException)
                    {
                        val1 = -1;
                        val2 = -1;
                        val3 = -1;
                        val4 = -1;
                    }
                    catch (OverflowException)
                    {
                        val1 = -1;
                        val2 = -1;
                        val3 = -1;
                        val4 = -1;
                    }

                    if (!string.IsNullOrEmpty(value1[0]))
                    {
                        if (bRule.ValidateOnlyNumerics(value1[0]) && (val1 >= 0 && val1 <= 255))
                        {
                            if (!string.IsNullOrEmpty(value1[1]))
                            {
                                if (bRule.ValidateOnlyNumerics(value1[1]) && (val2 >= 0 && val2 <= 255))
                                {
                                    if (!string.IsNullOrEmpty(value1[2]))
                                    {
                                        if (bRule.ValidateOnlyNumerics(value1[2]) && (val3 >= 0 && val3 <= 255))
                                        {
                                            if (!string.IsNullOrEmpty(value1[3]))
                                            {
                                                if (bRule.ValidateOnlyNumerics(value1[3]) && (val4 >= 0 && val4 <= 255))
                                                {
                                                    IPAddr0CSV = value1[0];
                                                    IPAddr1CSV = value1[1];
                                                    IPAddr2CSV = value1[2];
                                                    IPAddr3CSV = value1[3];
                                                }
                                                else
                                                {
                                                    if (IPAddrError)
                                                    {
                                                        errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                                    }
                                                    isValid = false;
                                                }
                                            }
                                            else
                                            {
                                                if (IPAddrError)
                                                {
                                                    errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                                }
                                                isValid = false;
                                            }
                                        }
                                        else
                                        {
                                            if (IPAddrError)
                                            {
                                                errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                            }
                                            isValid = false;
                                        }
                                    }
                                    else
                                    {
                                        if (IPAddrError)
                                        {
                                            errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                        }
                                        isValid = false;
                                    }
                                }
                                else
                                {
                                    if (IPAddrError)
                                    {
                                        errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                    }
                                    isValid = false;
                                }
                            }
                            else
                            {
                                if (IPAddrError)
                                {
                                    errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                                }
                                isValid = false;
                            }
                        }
                        else
                        {
                            if (IPAddrError)
                            {
                                errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                            }
                            isValid = false;
                        }
                    }
                    else
                    {
                        if (IPAddrError)
                        {
                            errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscIpAddrExcelReadErrMsg").ToString());
                        }
                        isValid = false;
                    }
                }
                else
                {
                    // A value without exactly four parts adds no message here and does not change
                    // isValid. Instead each octet is set to "300", which is outside 0..255, so
                    // IPAddrHasErrorsCSV later reports it.
                    IPAddr0CSV = "300";
                    IPAddr1CSV = "300";
                    IPAddr2CSV = "300";
                    IPAddr3CSV = "300";
                }
            }

            #endregion

            #region ProgramGStarOptions
            if (fields.Count >= 11 && fields[10] != string.Empty)
            {
                string ValStandardOpt = "STD";
                string ValExtendOpt = "EXT";

                // Upper-cased, so "std" and "Ext" are accepted. Both flags are cleared first, so
                // any value other than STD or EXT leaves both false. When the column is absent,
                // the flags keep their earlier values.
                string value = fields[10].ToUpper();
                IsStandardGStarCSV = false;
                IsExtendedGStarCSV = false;
                if (!string.IsNullOrEmpty(value))
                {
                    if (ValStandardOpt == value)
                    {
                        IsStandardGStarCSV = true;
                    }
                    else if (ValExtendOpt == value)
                    {
                        IsExtendedGStarCSV = true;
                    }
                    else
                    {
                        errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscGstaroption").ToString());
                        isValid = false;
                    }
                }
                else
                {
                    errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscGstaroption").ToString());
                    isValid = false;
                }
            }
            #endregion

            #region GStarID
            // The setter stores "0" for empty, so a row without a valid G-Star ID resets it to
            // "0".
            GStarIDCSV = string.Empty;

            // Needs a non-null inherited GStarID. The range depends on the flags set from column
            // 10: 0..16383 for Standard and 0..131071 for Extended. When neither flag is set,
            // neither test applies and the value is stored.
            if (GStarID != null && fields.Count >= 12 && fields[11] != string.Empty)
            {
                string value = fields[11];

                if ((IsStandardGStarCSV && !bRule.ValidateRange(value, 0, 16383)) || (IsExtendedGStarCSV && !bRule.ValidateRange(value, 0, 131071)))
                {
                    errorMsg.AppendLine(RPM2_Utilities.Translator.Translate.Translate("MiscGstarID").ToString());
                    isValid = false;

                }
                else
                {
                    GStarIDCSV = fields[11];

                }
            }

            #endregion

            // One dialog lists every collected message under the translated InvalidExcel title;
            // the return value tells the caller whether the whole row passed.
            if (!isValid)
            {
                RPMMessageBox.Show(errorMsg.ToString(), RPM2_Utilities.Translator.Translate.Translate("InvalidExcel").ToString(),
                    MessageBoxButton.OK);
            }
            return isValid;
        }

        /// <summary>
        /// Copies the other object's G-Star ID into this one. It returns true when that ID is all
        /// digits and outside the range for the selected mode, so true means an error. For example,
        /// in Standard mode "20000" gives true, while any non-numeric ID gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateGstaridCSV(ImportCSVoverride over)
        {
            _gStarIdCSV = over.GStarIDCSV;
            if (over != null)
            {
                if (over.GStarIDCSV != null && bRule.ValidateOnlyNumerics(over.GStarIDCSV))
                {
                    // The text goes through the culture conversion before Convert.ToInt32, and
                    // only after ValidateOnlyNumerics has accepted it.
                    int val = System.Convert.ToInt32(Translate.ConvertvaluetolocalCulture(over.GStarIDCSV));
                    if ((over.IsStandardGStarCSV && (val < 0 || val > 16383)) || (
                        over.IsExtendedGStarCSV && (val < 0 || val > 131071)))
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        #region ValidateRadioIpaddresses
        /// <summary>
        /// Clears the octet's error and then checks it only for a Unity portable radio and a
        /// numeric, non-empty octet. The text is parsed as a double and truncated to int. A value
        /// outside 0..255 sets the translated AddressValidRange error. A change notification is
        /// raised every time.
        /// </summary>
        public void ValidateIPAddr0CSV()
        {
            RemoveFieldDataError("IPAddr0CSV");
            if (IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddrCSV[0]) && bRule.ValidateOnlyNumerics(_radioIPAddrCSV[0]))
            {
                int val = (int)System.Convert.ToDouble((Translate.ConvertvaluetolocalCulture(_radioIPAddrCSV[0])));
                if (val < 0 || val > 255)
                {
                    SetFieldDataError("IPAddr0", RPM2_Utilities.Translator.Translate.Translate("AddressValidRange").ToString());
                }
            }
            NotifyOfPropertyChange("IPAddr0CSV");
        }

        /// <summary>
        /// Same check as ValidateIPAddr0CSV, applied to octet 1.
        /// </summary>
        public void ValidateIPAddr1CSV()
        {
            RemoveFieldDataError("IPAddr1CSV");
            if (IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddrCSV[1]) && bRule.ValidateOnlyNumerics(_radioIPAddrCSV[1]))
            {
                int val = (int)System.Convert.ToDouble((Translate.ConvertvaluetolocalCulture(_radioIPAddrCSV[1])));
                if (val < 0 || val > 255)
                {
                    SetFieldDataError("IPAddr1", RPM2_Utilities.Translator.Translate.Translate("AddressValidRange").ToString());
                }
            }
            NotifyOfPropertyChange("IPAddr1CSV");
        }

        /// <summary>
        /// Same check as ValidateIPAddr0CSV, applied to octet 2.
        /// </summary>
        public void ValidateIPAddr2CSV()
        {
            RemoveFieldDataError("IPAddr2CSV");
            if (IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddrCSV[2]) && bRule.ValidateOnlyNumerics(_radioIPAddrCSV[2]))
            {
                int val = (int)System.Convert.ToDouble((Translate.ConvertvaluetolocalCulture(_radioIPAddrCSV[2])));
                if (val < 0 || val > 255)
                {
                    SetFieldDataError("IPAddr2", RPM2_Utilities.Translator.Translate.Translate("AddressValidRange").ToString());
                }
            }
            NotifyOfPropertyChange("IPAddr2CSV");
        }

        /// <summary>
        /// Same check as ValidateIPAddr0CSV, applied to octet 3.
        /// </summary>
        public void ValidateIPAddr3CSV()
        {
            RemoveFieldDataError("IPAddr3CSV");
            if (IsUnityPortableType && !string.IsNullOrEmpty(_radioIPAddrCSV[3]) && bRule.ValidateOnlyNumerics(_radioIPAddrCSV[3]))
            {
                int val = (int)System.Convert.ToDouble((Translate.ConvertvaluetolocalCulture(_radioIPAddrCSV[3])));
                if (val < 0 || val > 255)
                {
                    SetFieldDataError("IPAddr3", RPM2_Utilities.Translator.Translate.Translate("AddressValidRange").ToString());
                }
            }
            NotifyOfPropertyChange("IPAddr3CSV");
        }
        #endregion

        /// <summary>
        /// Method to validate MiscRsi Field
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateMiscRSICSV(ImportCSVoverride over)
        {
            // Reads this instance's stored RSI. Convert.ToInt32 throws on non-digit text. The
            // method returns true when the value is outside 0..9999999, and false when it is
            // empty.
            if (!string.IsNullOrEmpty(this._individualRSICSV))
            {
                int val = System.Convert.ToInt32(this._individualRSICSV);
                if (val < 0 || val > 9999999)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the four octets from the other object, with the inherited _validationflag raised
        /// during the copy, then returns IPAddrHasErrorsCSV, so true means at least one octet is
        /// out of range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ValidateMiscIpAddrCSV(ImportCSVoverride over)
        {
            _validationflag = true;
            IPAddr0CSV = over.IPAddr0CSV;
            IPAddr1CSV = over.IPAddr1CSV;
            IPAddr2CSV = over.IPAddr2CSV;
            IPAddr3CSV = over.IPAddr3CSV;
            _validationflag = false;

            return this.IPAddrHasErrorsCSV;
        }

        /// <summary>
        /// Property fot the IPAddress of radio
        /// </summary>
        public string IPAddr0CSV
        {
            get
            {
                return _radioIPAddrCSV[0];
            }
            set
            {
                // Null or empty is stored as "0", and no change notification is raised; the same
                // holds for the other three octet setters.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _radioIPAddrCSV[0] = value;
            }
        }

        /// <summary>
        /// Property fot the IPAddress of radio
        /// </summary>
        public string IPAddr1CSV
        {
            get
            {
                return _radioIPAddrCSV[1];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _radioIPAddrCSV[1] = value;
            }
        }

        /// <summary>
        /// Property fot the IPAddress of radio
        /// </summary>
        public string IPAddr2CSV
        {
            get
            {
                return _radioIPAddrCSV[2];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _radioIPAddrCSV[2] = value;
            }
        }

        /// <summary>
        /// Property fot the IPAddress of radio
        /// </summary>
        public string IPAddr3CSV
        {
            get
            {
                return _radioIPAddrCSV[3];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                _radioIPAddrCSV[3] = value;
            }
        }

        public string GStarIDCSV
        {
            get
            {
                return _gStarIdCSV;
            }
            set
            {
                // Clears any earlier error on this field, stores "0" for null or empty, then
                // notifies the view.
                RemoveFieldDataError("GStarIDCSV");
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _gStarIdCSV = value;
                NotifyOfPropertyChange("GStarIDCSV");
            }
        }

        /// <summary>
        /// Property to set and get IsStandardGStar
        /// </summary>
        public bool IsStandardGStarCSV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isStandardGStarCSV;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isStandardGStarCSV = value;
                // Setting true clears Extended and notifies both properties. Setting false leaves
                // Extended alone, so both flags can be false at once, as ImportFromCSV does before
                // reading column 10.
                if (value == true)
                {
                    if (_isExtendedGStarCSV)
                    {
                        this._isExtendedGStarCSV = false;
                    }
                    RaisePropertyChanged("IsExtendedGStarCSV");
                }

                RaisePropertyChanged("IsStandardGStarCSV");
            }
        }

        /// <summary>
        /// Property to set IsExtendedGStar
        /// </summary>
        public bool IsExtendedGStarCSV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isExtendedGStarCSV;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isExtendedGStarCSV = value;
                // Mirrors IsStandardGStarCSV: true clears Standard, and false leaves Standard
                // unchanged.
                if (value == true)
                {
                    if (_isStandardGStarCSV)
                    {
                        this._isStandardGStarCSV = false;
                    }
                    RaisePropertyChanged("IsStandardGStarCSV");
                }

                RaisePropertyChanged("IsExtendedGStarCSV");
            }

        }

        public string IndividualRSICSV
        {
            get
            {
                return _individualRSICSV;
            }
            set
            {
                _individualRSICSV = value;
                NotifyOfPropertyChange("IndividualRSICSV");
            }
        }

        /// <summary>
        /// Field to Hold ESN_CSV
        /// </summary>
        public string ESN_CSV
        {
            get
            {
                return _eSN_CSV;
            }
            set
            {
                _eSN_CSV = value;
                NotifyOfPropertyChange("ESN_CSV");
            }
        }

        /// <summary>
        /// To validate IpAddres
        /// </summary>
        public bool IPAddrHasErrorsCSV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Checks octets 0 to 3 in order and stops at the first non-empty one outside
                // 0..255, setting the inherited _boolipaddr. An import's "300" marker trips this.
                // Convert.ToInt32 throws on non-digit text.
                _boolipaddr = false;

                int count = 0;
                do
                {
                    if (!string.IsNullOrEmpty(this._radioIPAddrCSV[count]))
                    {
                        int val = System.Convert.ToInt32(this._radioIPAddrCSV[count]);
                        if (val < 0 || val > 255)
                        {
                            _boolipaddr = true;
                            return true;
                        }
                    }
                    count = count + 1;
                }
                while (count <= 3);

                return false;
            }
        }
    }
}
