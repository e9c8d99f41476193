using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using WORD = System.UInt16;
using DWORD = System.UInt32;
using BYTE = System.Byte;

namespace RPM2_ViewModel
{
    public partial class CPersonalityToViewModel : IDisposable
    {
        #region Helper functions

        /// <summary>
        /// This function converts an ushort WORD to a string.
        /// </summary>
        /// <param name="wrd">16 bits unsigned integer  </param>
        /// <returns> a string value</returns>
        private String WORDToString(WORD wrd)
        {
            return ((int)wrd).ToString();
        }

        /// <summary>
        /// This function converts an string to a  ushort WORD.
        /// </summary>
        /// <param name="str">16 bits unsigned integer  </param>
        /// <returns> a numeric value</returns>
        private WORD StringToWORD(String str)
        {

            WORD Val = 0;
            // A null argument throws NullReferenceException here, before the empty check can run.
            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                // Convert.ToUInt16 throws FormatException on non-digits and OverflowException
                // above 65535 or below zero. Only blank text maps to 0.
                Val = System.Convert.ToUInt16(sVal);

            }
            return Val;
        }


        /// <summary>
        /// This function converts an ushort WORD to a string.
        /// </summary>
        /// <param name="wrd">16 bits unsigned integer  </param>
        /// <returns> a hex string value</returns>
        private String WORDToHex(WORD wrd)
        {
            return Convert.ToString(wrd, 16).ToUpper();
        }

        /// <summary>
        /// This function converts an string to a  ushort WORD.hex
        /// </summary>
        /// <param name="str">16 bits unsigned integer Hex  </param>
        /// <returns> a numeric value</returns>
        private WORD HexToWORD(String hex)
        {
            WORD Val = 0;
            string shex = hex.Trim();
            if (!string.IsNullOrEmpty(shex))
            {
                if (shex.Contains("/"))
                {
                    shex = shex.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Splitting on lowercase "x" only, so an uppercase "0X" prefix is not stripped
                    // and the parse below fails.
                    shex = shex.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                // Only the text before the first "/" is kept, and from that only the part after
                // the first "x"; for "0x1A/26" this parses "1A" to 26. With a "/" but no "x",
                // indexing [1] throws IndexOutOfRangeException.
                Val = (WORD)Int32.Parse(shex, System.Globalization.NumberStyles.HexNumber);
            }
            return Val;
        }
        private DWORD HexToDWORD(String hex)
        {
            int Val = 0;
            string shex = hex.Trim();
            if (!string.IsNullOrEmpty(shex))
            {
                if (shex.Contains("/"))
                {
                    shex = shex.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    shex = shex.Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                // Parsing into Int32 caps the input at eight hex digits; "FFFFFFFF" gives -1, and
                // the cast below turns it back into 4294967295.
                Val = Int32.Parse(shex, System.Globalization.NumberStyles.HexNumber);
            }
            return (DWORD)Val;
        }

        /// <summary>
        /// This function converts an unsigned char BYTE to a string.
        /// 
        /// </summary>
        /// <param name="_byte">8 bits unsigned integer  </param>
        /// <returns> a string value</returns>
        private String BYTEToString(BYTE _byte)
        {
            return ((int)_byte).ToString();
        }

        /// <summary>
        /// This function converts an string to an unsigned char BYTE.
        /// 
        /// </summary>
        /// <param name="str">8 bits unsigned integer  </param>
        /// <returns> a numeric value</returns>
        private BYTE StringToBYTE(String str)
        {
            BYTE Val = 0;

            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                // Accepts only 0..255, and anything else throws; blank or whitespace-only text
                // gives 0.
                Val = Convert.ToByte(sVal);
            }

            return Val;
        }

        /// <summary>
        /// This function converts an uint DWORD to a string.
        /// 
        /// </summary>
        /// <param name="wrd">32 bits unsigned integer  </param>
        /// <returns> a string value</returns>
        private String DWORDToString(DWORD wrd)
        {
            return wrd.ToString();
        }

        /// <summary>
        /// This function converts an string to an uint DWORD.
        /// 
        /// </summary>
        /// <param name="str">32 bits unsigned integer  </param>
        /// <returns> a numeric value</returns>
        private DWORD StringToDWORD(String str)
        {

            int Val = 0;
            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                // Values above Int32.MaxValue wrap to negative here, and the cast on return
                // restores the same bit pattern, so "4294967295" still comes back as 4294967295.
                Val = (int)(Convert.ToUInt32(sVal));
            }

            return (DWORD)Val;
        }

        /// <summary>
        /// This function converts a double to a string.
        /// 
        /// </summary>
        /// <param name="dbl">Double  </param>
        /// <returns> a string value</returns>
        private String DoubleToString(double dbl)
        {
            return ((double)dbl).ToString();
        }

        private String IntToString(int intval)
        {
            return intval.ToString();
        }

        /// <summary>
        /// This function converts an string to a  double.
        /// 
        /// </summary>
        /// <param name="str">double  </param>
        /// <returns> a double value</returns>
        private double StringToDouble(String str)
        {

            double Val = 0;
            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                Val = (double)(Convert.ToDouble(sVal));
            }

            return Val;
        }

        /// <summary>
        /// This function converts an string to a  int.
        /// 
        /// </summary>
        /// <param name="str">int  </param>
        /// <returns> a int value</returns>
        private int StringToInt(String str)
        {

            int Val = 0;
            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                // The parse goes through Int16, so text outside -32768..32767 throws
                // OverflowException even though the return type is int.
                Val = Convert.ToInt16(sVal);
            }

            return Val;
        }

        private int StringToInt32(String str)
        {

            int Val = 0;
            string sVal = str.Trim();
            if (!string.IsNullOrEmpty(sVal))
            {
                Val = Convert.ToInt32(sVal);
            }

            return Val;
        }

        private uint StringToUINT32(string str)
        {
            string temp;
            // Unlike the other parsers, this does not trim, so whitespace-only text reaches
            // Convert.ToUInt32. Null or empty gives 0.
            if (string.IsNullOrEmpty(str))
            {
                temp = "0";
            }
            else
                temp = str;

            return Convert.ToUInt32(temp);
        }

        private string UINT32ToString(uint uint32)
        {
            return Convert.ToString(uint32);
        }
        /// <summary>
        /// This function is the conversion from BYTE to Boolean.This converts binary unsigned 
        /// integer to boolean.
        /// </summary>
        /// <param name="_byte">_byte and its refers to byte/unsigned char  </param>
        /// <returns></returns>
        private bool BYTEToBoolean(BYTE _byte)
        {
            // Only the value 1 is true; 2..255 read back as false, not as nonzero-is-true.
            return _byte == 1;
        }

        /// <summary>
        /// This function is the conversion from Boolean to unsigned char.This converts boolean 
        /// to binary unsigned integer.
        /// </summary>
        /// <param name="val"> bool  </param>
        /// <returns> byte or unsigned char</returns>

        private BYTE BooleanToBYTE(bool val)
        {
            if (val)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// This function is the conversion from BOOL  to Boolean.This converts binary unsigned 
        /// integer to boolean.
        /// </summary>
        /// <param name="bol">_bol and its refers to unsigned int  </param>
        /// <returns></returns>
        private bool BOOLToBoolean(int bol)
        {
            // Only exactly 1 counts as true, the same rule as BYTEToBoolean.
            return bol == 1;
        }

        /// <summary>
        /// This function is the conversion from Boolean to int.This converts boolean 
        /// to binary integer.
        /// </summary>
        /// <param name="val"> bool  </param>
        /// <returns> int</returns>

        private int BooleanToBOOL(bool val)
        {
            if (val)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This function is to change the first letter to Upper.The first letter may or may not be in
        /// Upper case.This converts it to the upper case in any cases
        /// </summary>
        /// <param name="str"> string  </param>
        /// <returns> changes string</returns>

        private string ConvertFirstLetterToUpper(string str)
        {
            // Throws ArgumentOutOfRangeException on an empty string and NullReferenceException on
            // null.
            return String.Concat(str.Substring(0, 1).ToUpper(), str.Substring(1));
        }

        /// <summary>
        /// This function is to change the first letter to Lower.The first letter may or may not be in
        /// Lower case.This converts it to the lower case in any cases
        /// </summary>
        /// <param name="str"> string  </param>
        /// <returns> changes string</returns>
        private string ConvertFirstLetterToLower(string str)
        {
            return String.Concat(str.Substring(0, 1).ToLower(), str.Substring(1));
        }

        /// <summary>
        /// This function is to comparethe strings .The  string on both sides
        /// will be trimmed and compared with a ignore case option.
        /// </summary>
        /// <param name="str"> string  </param>
        /// <returns> trueif two input strin is the same </returns>
        private bool Compare(String str1, String str2)
        {
            // A null on either side gives false, even when both are null. Both sides are trimmed
            // before an ordinal case-insensitive comparison.
            if (str1 != null && str2 != null)
            {
                str1 = str1.Trim();
                str2 = str2.Trim();
                return str1.Equals(str2, StringComparison.OrdinalIgnoreCase);
            }
            else
            { return false; }
        }

        private int GetValidIndex(int index, List<string> list)
        {
            // A negative index, or one at or past Count, is reset to 0.
            if (0 > index || index >= list.Count)
            {
                index = 0;
            }
            return index;
        }

        #endregion

        #region Get Control From X5200 Personality
        /// <summary>
        /// Get the pointer of zone from the given name of zone.
        /// </summary>
        /// <param name="zoneName">Name of zone.</param>
        /// <returns> ZoneType pointer</returns>
        private Zone GetZoneFromName(string zoneName)
        {
            if (!String.IsNullOrEmpty(zoneName))
            {
                PersonalityViewModel per = _personalityViewModel;
                if (per.zones != null && per.zones.ZonesList != null)
                {

                    // Returns the first match in list order, so when two zones have the same name
                    // (ignoring case) the later one is never found.
                    foreach (Zone zone in _personalityViewModel.zones.ZonesList)
                    {
                        // Compare already ignores case, so these ToLower calls do not change the
                        // result. A zone with a null Name throws here.
                        if (Compare(zone.Name.ToLower(), zoneName.ToLower()))
                        {
                            return zone;
                        }
                    }
                }
            }
            return null;
        }

        private ZonesKnob GetZoneKnobFromGrpName(Zone zoneObject, String knobName)
        {
            if (!String.IsNullOrEmpty(knobName) && zoneObject != null && zoneObject.KnobCollections != null)
            {
                foreach (ZonesKnob knob in zoneObject.KnobCollections)
                {
                    // Only knobs with a nonempty SelectedChannelNameOnly take part; the first
                    // matching knob wins.
                    if (!String.IsNullOrEmpty(knob.SelectedChannelNameOnly) && Compare(knob.SelectedChannelNameOnly.ToLower(), knobName.ToLower()))
                    {
                        return knob;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the convsets from the given name of convset.
        /// </summary>
        /// <param name="convSetName">Name of convset.</param>
        /// <returns> *ConvSetViewModel pointer </returns>
        private object GetConvSetFromName(string convSetName)
        {
            // Unlike GetZoneFromName, there is no check on the name or on baseSetViewModel, so a
            // null convSetName throws in ToLower below.
            if (_personalityViewModel.baseSetViewModel.ConvFreqSetsList != null)
            {
                foreach (ConvSetViewModel convsetvw in _personalityViewModel.baseSetViewModel.ConvFreqSetsList)
                {
                    // Every element is cast to BaseSetViewModel, so each one in ConvFreqSetsList
                    // must derive from it or an InvalidCastException is thrown.
                    BaseSetViewModel setViewModel = (BaseSetViewModel)convsetvw;
                    if (Compare(setViewModel.Name.ToLower(), convSetName.ToLower()))
                    {
                        return convsetvw;
                    }
                }
            }
            return null;
        }

        private object GetP25ConvSetFromName(string p25ConvSetName)
        {
            if (_personalityViewModel.baseSetViewModel.P25ConvSets != null)
            {
                foreach (P25ConvSetViewModel convsetvw in _personalityViewModel.baseSetViewModel.P25ConvSets)
                {
                    if (Compare(convsetvw.Name.ToLower(), p25ConvSetName.ToLower()))
                    {
                        return convsetvw;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the icallset from the given name of icallset.
        /// </summary>
        /// <param name="iCallsetName">Name of Icallset.</param>
        /// <returns> *IndividualCallSet pointer </returns>

        private object GetICallSetFromName(string iCallsetName)
        {
            if (_personalityViewModel.baseSetViewModel.IndividualCallSets != null)
            {

                foreach (IndividualCallSet icallset in _personalityViewModel.baseSetViewModel.IndividualCallSets)
                {
                    if (Compare(icallset.Name.ToLower(), iCallsetName.ToLower()))
                    {
                        return icallset;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Licensed P25 networks are searched before unlicensed ones, so when both lists hold the
        /// same name the licensed network is returned.
        /// </summary>
        private object GetP25WanFromName(string p25WANName)
        {
            // Checking the P25 and P25 Unlicensed Network
            P25NetworksViewModel p25NetworksViewModel = _personalityViewModel.p25Networks;
            if (p25NetworksViewModel != null && p25NetworksViewModel.P25Networks != null)
            {
                foreach (P25NetworkViewModel p25WAN in _personalityViewModel.p25Networks.P25Networks)
                {
                    if (Compare(p25WAN.Name.ToLower(), p25WANName.ToLower()))
                    {
                        return p25WAN;
                    }
                }
            }

            p25NetworksViewModel = _personalityViewModel.p25Networks;
            if (p25NetworksViewModel != null && p25NetworksViewModel.UnlicensedNetworks != null)
            {
                foreach (P25NetworkViewModel p25WAN in _personalityViewModel.p25Networks.UnlicensedNetworks)
                {
                    if (Compare(p25WAN.Name.ToLower(), p25WANName.ToLower()))
                    {
                        return p25WAN;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the EData configuration from the given name.
        /// </summary>
        /// <param name="eName">Name of EData configuration.</param>
        /// <returns> *EDataConfiguration pointer </returns>
        private object GetEDataFromName(string eName)
        {
            EDataConfigurationsViewModel edConfigurationViewModel = _personalityViewModel.eDataConfigOpts;
            if (edConfigurationViewModel != null && edConfigurationViewModel.EDataConfigs != null)
            {
                foreach (EDataConfiguration edata in _personalityViewModel.eDataConfigOpts.EDataConfigs)
                {
                    if (Compare(edata.Name.ToLower(), eName.ToLower()))
                    {
                        return edata;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the trunkset from the given name.
        /// </summary>
        /// <param name="trunkSetName">Name of trunkset.</param>
        /// <returns> *TrunkSet pointer </returns>
        private object GetTrunkSetFromName(string trunkSetName)
        {

            if (_personalityViewModel.baseSetViewModel.TrunkSets != null)
            {
                foreach (TrunkSetViewModel trunkset in _personalityViewModel.baseSetViewModel.TrunkSets)
                {
                    if (Compare(trunkset.Name.ToLower(), trunkSetName.ToLower()))
                    {
                        return trunkset;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the P25 groupset from the given name.
        /// </summary>
        /// <param name="p25GroupSetName">Name of P25 groupset.</param>
        /// <returns> *P25GroupSet pointer </returns>
        private object GetP25GroupSetFromName(string p25GroupSetName)
        {
            if (_personalityViewModel.baseSetViewModel.P25GroupSets != null)
            {
                foreach (P25GroupSet p25Groupset in _personalityViewModel.baseSetViewModel.P25GroupSets)
                {
                    if (Compare(p25Groupset.Name.ToLower(), p25GroupSetName.ToLower()))
                    {
                        return p25Groupset;
                    }
                }
            }

            return null;
        }



        /// <summary>
        /// Get the EDACS groupset from the given name.
        /// </summary>
        /// <param name="pEDACSGroupSetName">Name of EDACS groupset.</param>
        /// <returns> *EDACSGroupSet pointer </returns>
        private object GetEDACSGroupSetFromName(string pEDACSGroupSetName)
        {
            if (_personalityViewModel.baseSetViewModel.EDACSGroupSets != null)
            {
                foreach (EDACSGroupSet eDACSGroupSet in _personalityViewModel.baseSetViewModel.EDACSGroupSets)
                {
                    if (Compare(eDACSGroupSet.Name.ToLower(), pEDACSGroupSetName.ToLower()))
                    {
                        return eDACSGroupSet;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the phone call set from the given name.
        /// </summary>
        /// <param name="pCALLSetName">Name of phone call set.</param>
        /// <returns> *BaseSetViewModel pointer </returns>
        private object GetPCALLSetFromName(string pCALLSetName)
        {
            if (_personalityViewModel.baseSetViewModel.PhoneCallSets != null)
            {
                foreach (BaseSetViewModel pCALLSet in _personalityViewModel.baseSetViewModel.PhoneCallSets)
                {
                    if (Compare(pCALLSet.Name.ToLower(), pCALLSetName.ToLower()))
                    {
                        return pCALLSet;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the IDEN set from the given name.
        /// </summary>
        /// <param name="IDENSetName">Name of IDEN set.</param>
        /// <returns> *BaseSetViewModel pointer </returns>
        private object GetIDENSetFromName(string IDENSetName)
        {

            if (_personalityViewModel.baseSetViewModel.IdenSets != null)
            {

                foreach (BaseSetViewModel trunkset in _personalityViewModel.baseSetViewModel.IdenSets)
                {
                    if (Compare(trunkset.Name.ToLower(), IDENSetName.ToLower()))
                    {
                        return trunkset;
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Get the P25 set from the given name.
        /// </summary>
        /// <param name="P25SetName">Name of P25 set.</param>
        /// <returns> *TrunkSetVw pointer </returns>
        private object GetP25SetFromName(string P25SetName)
        {
            // This searches TrunkSets, the same list GetTrunkSetFromName uses, so a name matches
            // whatever trunk set carries it.
            if (_personalityViewModel.baseSetViewModel.TrunkSets != null)
            {

                foreach (BaseSetViewModel p25set in _personalityViewModel.baseSetViewModel.TrunkSets)
                {
                    if (Compare(p25set.Name.ToLower(), P25SetName.ToLower()))
                    {
                        return p25set;
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Get the custom scan from the given name.
        /// </summary>
        /// <param name="customScanName">Name of custom scan</param>
        /// <returns> *CustomScan pointer </returns>
        private object GetCustomScanFromName(string customScanName)
        {
            // Null or empty names return null straight away, before any list is touched.
            if (string.IsNullOrEmpty(customScanName))
                return null;

            CustomScanGridViewModel customScanGrigViewModel = _personalityViewModel.customScan;
            // The Count > 0 test only skips an empty loop; the result for an empty list is the
            // same null.
            if (customScanGrigViewModel != null && customScanGrigViewModel.CustomScanList != null && _personalityViewModel.customScan.CustomScanList.Count > 0)
            {

                foreach (CustomScan customscan in _personalityViewModel.customScan.CustomScanList)
                {
                    if (Compare(customscan.Name.ToLower(), customScanName.ToLower()))
                    {
                        return customscan;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the eDacs ip groupset from the given name of eDacsIpgroupset.
        /// </summary>
        /// <param name="eDACSIPGroupSetName">Name of EdacsIp GroupSet.</param>
        /// <returns> *EdacsIpGroupSetVW pointer </returns>
        private object GetEDACSIPGroupSetFromName(string eDACSIPGroupSetName)
        {

            if (_personalityViewModel.baseSetViewModel.EdacsIpGroupSets != null)
            {
                foreach (EdacsIpGroupSet edacsipGroupset in _personalityViewModel.baseSetViewModel.EdacsIpGroupSets)
                {
                    if (Compare(edacsipGroupset.Name.ToLower(), eDACSIPGroupSetName.ToLower()))
                    {
                        return edacsipGroupset;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the channel with the given order from the given set object.
        /// </summary>
        /// <param name="sysObject">Object.</param>
        /// <param name="Order">Given order.</param>
        /// <returns> Object </returns>

        private object GetChannelFromOrder(object sysObject, string Order)
        {
            // Any failure while searching shows a message box and the method returns null. Callers
            // cannot tell a failure from no match.
            try
            {
                if (!string.IsNullOrEmpty(Order))
                {
                    // sysObject must be a BaseSetViewModel. A null or a wrong type throws here,
                    // and that is reported through ThrowErrorMessage, not passed to the caller.
                    switch (((BaseSetViewModel)sysObject).Type)
                    {
                        case SetType.TRUNK:
                            TrunkSetViewModel trunkSet = (TrunkSetViewModel)sysObject;
                            // This check can never be false, because a direct cast of a non-null
                            // object either succeeds or throws.
                            if (trunkSet != null)
                            {
                                foreach (TrunkChannelViewModel channel in trunkSet.TrunkChannels)
                                {
                                    // Orders are compared as trimmed text ignoring case, so " 3"
                                    // matches "3" but "03" does not.
                                    if (Compare(channel.Order, Order))
                                    {
                                        return channel;
                                    }
                                }
                            }
                            break;
                        case SetType.CONV:
                            ConvSetViewModel convSet = (ConvSetViewModel)sysObject;
                            if (convSet != null)
                            {
                                foreach (ConvChannelViewModel channel in convSet.ConvChannels)
                                {
                                    if (Compare(channel.Order, Order))
                                    {
                                        return channel;
                                    }
                                }
                            }
                            break;
                        case SetType.P25CONV:
                            P25ConvSetViewModel p25Set = (P25ConvSetViewModel)sysObject;
                            if (p25Set != null)
                            {
                                foreach (P25ConvChannelViewModel channel in p25Set.P25ConvChannels)
                                {
                                    if (Compare(channel.Order, Order))
                                    {
                                        return channel;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetChannelFromOrder");
            }
            return null;
        }


        #endregion

        #region Based On Conversion Types
        /// <summary>
        /// This method is used for Converting datum value which is showing in client.
        /// </summary>
        /// <param name="strDatum">datum string</param>
        /// <returns>datum string is to converted and return</returns>
        private string GetDatum(string strDatum)
        {
            // The mapping runs both ways. Internal codes turn into display labels, and display
            // labels turn back into codes. Any other text, null included, gives "DATUM_NONE".
            if (strDatum == "DATUM_WGD")
            {
                return "WGS 84";
            }
            else if (strDatum == "DATUM_WGS")
            {
                return "WGS 72";
            }
            else if (strDatum == "DATUM_NAS_C")
            {
                return "NAD 27";
            }
            else if (strDatum == "DATUM_NAR_C")
            {
                return "NAD 83";
            }
            else if (strDatum == "WGS 84")
            {
                return "DATUM_WGD";
            }
            else if (strDatum == "WGS 72")
            {
                return "DATUM_WGS";
            }
            else if (strDatum == "NAD 27")
            {
                return "DATUM_NAS_C";
            }
            else if (strDatum == "NAD 83")
            {
                return "DATUM_NAR_C";
            }
            else
            {
                return "DATUM_NONE";
            }
        }

        /// <summary>
        /// This method is used for Converting time zone value which is showing in client.
        /// </summary>
        /// <param name="strZone">time zone string</param>
        /// <returns>time zone string is to converted and return</returns>
        private string GetTimeZone(string strZone)
        {
            // The mapping runs both ways. Abbreviations give a UTC label, and UTC labels give the
            // abbreviation back. Matching trims and ignores case, and text matching neither side
            // gives "".
            if (Compare("BIT", strZone))
            {
                return "UTC-12";
            }
            else if (Compare("SST", strZone))
            {
                return "UTC-11";
            }
            else if (Compare("CKT", strZone))
            {
                return "UTC-10";
            }
            else if (Compare("AKST", strZone))
            {
                return "UTC-9";
            }
            else if (Compare("PST", strZone))
            {
                // Some labels carry a bracketed suffix. The reverse branches below accept both the
                // plain "UTC-8" form and the suffixed form, so either one maps back to the same
                // abbreviation.
                return "UTC-8 (PST)";
            }
            else if (Compare("MST", strZone))
            {
                return "UTC-7 (PDT/MST)";
            }
            else if (Compare("CST", strZone))
            {
                return "UTC-6 (MDT/CST)";
            }
            else if (Compare("EST", strZone))
            {
                return "UTC-5 (CDT/EST)";
            }
            else if (Compare("AST", strZone))
            {
                return "UTC-4 (EDT)";
            }
            else if (Compare("BRT", strZone))
            {
                return "UTC-3";
            }
            else if (Compare("BEST", strZone))
            {
                return "UTC-2";
            }
            else if (Compare("AZOST", strZone))
            {
                return "UTC-1";
            }
            else if (Compare("GMT", strZone))
            {
                // Zero offset is written "UTC-0". The reverse lookup expects that exact form, so
                // "UTC+0" falls through to "".
                return "UTC-0";
            }
            else if (Compare("CET", strZone))
            {
                return "UTC+1";
            }
            else if (Compare("EET", strZone))
            {
                return "UTC+2";
            }
            else if (Compare("EAT", strZone))
            {
                return "UTC+3";
            }
            else if (Compare("AMST", strZone))
            {
                return "UTC+4";
            }
            else if (Compare("CAST", strZone))
            {
                return "UTC+5";
            }
            else if (Compare("LKT", strZone))
            {
                return "UTC+6";
            }
            else if (Compare("DAVT", strZone))
            {
                return "UTC+7";
            }
            else if (Compare("AWST", strZone))
            {
                return "UTC+8";
            }
            else if (Compare("JST", strZone))
            {
                return "UTC+9";
            }
            else if (Compare("AEST", strZone))
            {
                return "UTC+10";
            }
            else if (Compare("KOST", strZone))
            {
                return "UTC+11";
            }
            else if (Compare("ANAT", strZone))
            {
                return "UTC+12";
            }
            else if (Compare("PHOT", strZone))
            {
                return "UTC+13";
            }
            else if (Compare("LINT", strZone))
            {
                return "UTC+14";
            }
            else if (Compare("UTC-12", strZone))
            {
                return "BIT";
            }
            else if (Compare("UTC-11", strZone))
            {
                return "SST";
            }
            else if (Compare("UTC-10", strZone))
            {
                return "CKT";
            }
            else if (Compare("UTC-9", strZone))
            {
                return "AKST";
            }
            else if (Compare("UTC-8", strZone) || Compare("UTC-8 (PST)", strZone))
            {
                return "PST";
            }
            else if (Compare("UTC-7", strZone) || Compare("UTC-7 (PDT/MST)", strZone))
            {
                return "MST";
            }
            else if (Compare("UTC-6", strZone) || Compare("UTC-6 (MDT/CST)", strZone))
            {
                return "CST";
            }
            else if (Compare("UTC-5", strZone) || Compare("UTC-5 (CDT/EST)", strZone))
            {
                return "EST";
            }
            else if (Compare("UTC-4", strZone) || Compare("UTC-4 (EDT)", strZone))
            {
                return "AST";
            }
            else if (Compare("UTC-3", strZone))
            {
                return "BRT";
            }
            else if (Compare("UTC-2", strZone))
            {
                return "BEST";
            }
            else if (Compare("UTC-1", strZone))
            {
                return "AZOST";
            }
            else if (Compare("UTC-0", strZone))
            {
                return "GMT";
            }
            else if (Compare("UTC+1", strZone))
            {
                return "CET";
            }
            else if (Compare("UTC+2", strZone))
            {
                return "EET";
            }
            else if (Compare("UTC+3", strZone))
            {
                return "EAT";
            }
            else if (Compare("UTC+4", strZone))
            {
                return "AMST";
            }
            else if (Compare("UTC+5", strZone))
            {
                return "CAST";
            }
            else if (Compare("UTC+6", strZone))
            {
                return "LKT";
            }
            else if (Compare("UTC+7", strZone))
            {
                return "DAVT";
            }
            else if (Compare("UTC+8", strZone))
            {
                return "AWST";
            }
            else if (Compare("UTC+9", strZone))
            {
                return "JST";
            }
            else if (Compare("UTC+10", strZone))
            {
                return "AEST";
            }
            else if (Compare("UTC+11", strZone))
            {
                return "KOST";
            }
            else if (Compare("UTC+12", strZone))
            {
                return "ANAT";
            }
            else if (Compare("UTC+13", strZone))
            {
                return "PHOT";
            }
            else
            {
                if (Compare("UTC+14", strZone))
                {
                    return "LINT";
                }
            }
            return "";
        }
        #endregion

        #region Based On Validation Types
        /// <summary>
        /// This method is validating string value.It will return true if the string has been 
        /// contain only the numbers.otherwise return false.
        /// </summary>
        /// <param name="ipstring">string to validate</param>
        /// <returns>true or false</returns>
        private bool IsNumeric(string ipstring)
        {
            // The * quantifier lets an empty string count as numeric. A null argument throws
            // ArgumentNullException from IsMatch.
            Regex re = new Regex(@"^[0-9]*$");

            return re.IsMatch(ipstring);
        }

        /// <summary>
        /// This method is validating user entered data.This will return true if the user entered
        /// value has been contains any character and contains only 0-9 and a decimal point(.)
        /// value.otherwise return false.
        /// </summary>
        /// <param name="userstring">user entered string</param>
        /// <returns>true or false</returns>
        private bool ValidateOnlyNumericsForFloatValue(string userstring)
        {
            UInt32 index, dotcount = 0;
            bool returnvalue = false;
            try
            {
                if (string.IsNullOrEmpty(userstring))
                    return false;

                if (userstring == ".")
                {
                    return false;
                }
                else if (userstring != null)
                {
                    // Only digits and dots pass, so a sign, an exponent or a comma decimal
                    // separator makes the text invalid.
                    Regex re = new Regex(@"^[0-9.]*$");
                    if (!re.IsMatch(userstring))
                        return false;

                    if (userstring != null && (userstring.Length) > 0)
                    {
                        // More than one dot is rejected, which means "1.2.3" is invalid. A leading
                        // or trailing dot such as ".5" or "5." is still accepted.
                        for (index = 0, dotcount = 0; index < (userstring.Length); index++)
                        {
                            if (userstring[(int)index] == '.')
                            {
                                dotcount++;
                                if (dotcount > 1)
                                {
                                    return returnvalue;
                                }
                            }
                        }
                    }
                }
                else
                    return (returnvalue);
            }
            catch (Exception ex)
            {
                // After an exception is reported, execution falls through to return true, so a
                // failed check counts as valid.
                ThrowErrorMessage(ex, "Validate Only Numerics For Float Value");
            }

            return true;
        }

        /// <summary>
        /// This function converts the string to a double. Like "12.28" to 12.28.
        /// </summary>
        /// <param name="str"> means the string '12.28'.  </param>
        /// <returns> double.  </returns>
        private double ConvertToDouble(string str)
        {
            if (!string.IsNullOrEmpty(str) && ValidateOnlyNumericsForFloatValue(str))
            {
                // The text is validated with "." as the decimal point, then passed through the
                // culture translation before parsing, so "12.28" parses on machines with either
                // separator. Invalid or empty text gives 0.
                return (Convert.ToDouble(Translate.ConvertvaluetolocalCulture(str)));
            }
            return 0;
        }
        #endregion

        #region Utility Functions


        /// <summary>
        /// This is a common function to report an exception and the stacktrace of the
        /// function in which the error occurs. This logs the exception and also shows it in a
        /// message box.
        /// </summary>
        /// <param name="e">   </param>
        /// <param name="message">  </param>
        private void ThrowErrorMessage(Exception e, string message)
        {
            // The full message with inner exception and stack trace goes to the user. The log gets
            // only the message and the stack trace.
            string mess = "Error in " + message + "\n" + e.Message + "\nInner Exception :" + "\n" + e.InnerException +
                             "\nStack Trace : " + "\n" + e.StackTrace;

            Logger.Error(Logger.ScreenType.X5200_Personality, "CPersonalityToViewModel", "ThrowErrorMessage()",
                                 e.Message, e.StackTrace);
            // This is a modal box, so whatever conversion called this stops until the user
            // dismisses it.
            RPMMessageBox.Show(mess, "Exception in Conversion", MessageBoxButton.OK);
        }

        /// <summary>
        /// CRR(801): Need to Get IpAddress ,Gateway and PrimaryaltsiteIP.
        /// </summary>
        /// <param name="val"> four octets of the address </param>
        ///<returns></returns>
        private uint ipaddrCal(string[] val)
        {
            UInt32 Ipaddress = 0;
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        {
                            // The array must hold at least four entries or val[i] throws. Octets
                            // are not range-checked. The double-to-uint cast drops any fraction,
                            // and a value above 255 spills into the next higher octet.
                            Ipaddress = ((UInt32)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(val[i])) * 16777216) + Ipaddress;
                            break;
                        }
                    case 1:
                        {
                            Ipaddress = ((UInt32)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(val[i])) * 65536) + Ipaddress;
                            break;
                        }
                    case 2:
                        {
                            Ipaddress = ((UInt32)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(val[i])) * 256) + Ipaddress;
                            break;
                        }
                    case 3:
                        {
                            Ipaddress = (UInt32)(Convert.ToDouble(Translate.ConvertvaluetolocalCulture(val[i]))) + Ipaddress;
                            break;
                        }
                }
            }
            return Ipaddress;
        }

        #endregion
    }
}
