/*
 * Handles a WiFi radio's reply to a get-radio-info request. A successful reply for a radio still
 * in getinfolist is split into length-prefixed text records, and the values found in them are
 * copied onto the radio's WIFIConnection. Frequency records become an aligned tooltip line per
 * band and a comma-separated list of distinct band names, with 700/800 bands tagged US or
 * international by their exact range. After decoding, the radio's command status is marked
 * successful, the progress handler is called and ConnectionChanged is raised. The radio is then
 * removed from getinfolist, so later replies for it are ignored until it is added again.
 */
using libNetRadioDiscovery;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
        /// <summary>
        ///     To determine whether the response for get radio command is successful or not 
        /// </summary>
        /// <param name="radioID"></param>
        /// <param name="responseType"></param>
        public void GetRadioInfoCallback(string radioID, ushort responseType, byte[] responsePayload, RadioClient client)
        {
            // Only response type 0 is handled; any other value is logged at Info level, and
            // neither getinfolist nor cmdstatus is touched.
            if (responseType == 0)
            {
                // Replies for radios not waiting in getinfolist are dropped entirely.
                if (getinfolist.Contains(radioID))
                {
                    // A radio already in RadiosInProgress is not updated here, but it is still
                    // removed from getinfolist further down.
                    if (!ConnectionManager.GetConnectionManager().RadiosInProgress.ContainsKey(radioID))
                    {
                        if (!WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                        {
                            //add WiFi radio to discoveredRadiosList from callback
                            WiFiRadioOperation.discoveredRadiosList.Add(client.Name, client);
                        }
                        // Decoding needs both a discovered-radio entry and a registered WIFI
                        // connection under radioID; otherwise the else branch logs an error
                        // instead.
                        if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID) &&
                            ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioID))
                        {
                            try
                            {
                                //set the WIFIConnetion properties from get radio information response
                                WIFIConnection radioObj = (WIFIConnection)ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI];
                                // This flag is set before parsing, so it stays true even if the
                                // decode below throws.
                                radioObj.UIUpdated = true;

                                string getRadioResponsePayload = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                List<string> getRadioresponseData = new List<string>();
                                StringBuilder sbTemp = new StringBuilder();

                                int expectedByteCount = 0;
                                // Byte 0 is skipped. After it, each record is a length byte
                                // followed by that many bytes, read one byte per char. For
                                // example, bytes [x, 3, 'A', '=', '1', 2, 'B', 'C'] give "A=1" and
                                // "BC". A zero length byte is simply read as the next length, and
                                // an incomplete final record is never added.
                                for (int i = 1; i < responsePayload.Length; i++)
                                {
                                    if (expectedByteCount == 0)
                                    {
                                        expectedByteCount = responsePayload[i];
                                    }
                                    else if (expectedByteCount > 0)
                                    {
                                        expectedByteCount--;
                                        sbTemp.Append((Char)responsePayload[i]);
                                        if (expectedByteCount == 0)
                                        {
                                            getRadioresponseData.Add(sbTemp.ToString());
                                            sbTemp.Clear();
                                        }
                                    }
                                }

                                // Each lookup passes the property's current value along with the
                                // key, and the result is written back to the same property.
                                radioObj.FirmwareVersion = getValueFromVersionGetInfoResponse("SW_BUILD", getRadioresponseData, radioObj.FirmwareVersion);
                                radioObj.AesVersion = getValueFromVersionGetInfoResponse("AES_VERSION", getRadioresponseData, radioObj.AesVersion);
                                radioObj.DesVersion = getValueFromVersionGetInfoResponse("DES_VERSION", getRadioresponseData, radioObj.DesVersion);
                                radioObj.FriendlyName = getValueFromVersionGetInfoResponse("RADIO_NAME", getRadioresponseData, radioObj.FriendlyName);
                                radioObj.LTESwVersion = getValueFromVersionGetInfoResponse("LTESWVERSION", getRadioresponseData, radioObj.LTESwVersion);
                                radioObj.LTEBuildDate = getValueFromVersionGetInfoResponse("LTE_BD", getRadioresponseData, radioObj.LTEBuildDate);
                                radioObj.LTEPartNo = getValueFromVersionGetInfoResponse("LTE_PN", getRadioresponseData, radioObj.LTEPartNo);
                                radioObj.LTEHwRev = getValueFromVersionGetInfoResponse("LTE_HW_REV", getRadioresponseData, radioObj.LTEHwRev);

                                /* Build date */
                                string strFwDate = "N/A";
                                strFwDate = getValueFromVersionGetInfoResponse("BUILD_DATE", getRadioresponseData, strFwDate);
                                DateTime fwDate;
                                // Only the first 8 characters are parsed, as yyyyMMdd with en-US
                                // culture. A null string, one shorter than 8 characters or a
                                // failed parse gives default(DateTime); the "N/A" seed fails the
                                // length test if it comes back unchanged.
                                if (strFwDate == null || strFwDate.Length < 8 ||
                                    !DateTime.TryParseExact(strFwDate.Substring(0, 8), "yyyyMMdd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out fwDate))
                                    fwDate = default(DateTime);
                                radioObj.FirmwareDate = fwDate;

                                /* Radio type */
                                string radioType = "0";
                                radioType = getValueFromVersionGetInfoResponse("RADIO_TYPE", getRadioresponseData, radioType);
                                radioObj.RadioName = CommonFunctionalities.SetXLRadioType(radioType);

                                /*For distinguishing between US and International 700/800 bands */
                                List<string> USRange = new List<string> { "768000000-776000000", "798000000-805999999", "806000000-816000000", "851000000-861000000" };
                                // The US and international lists hold no identical range strings,
                                // so at most one of the two tags below can apply to a record.
                                List<string> INTRange = new List<string> { "763000000-776000000", "793000000-805999999", "806000000-825000000", "851000000-870000000" };

                                /* frequency support */
                                int iLenAlignFormat = 11;
                                List<string> linesAdded = new List<string>();
                                string separator = string.Empty;
                                string[] radioRespArray = getRadioresponseData.ToArray();
                                // Every returned index is used both to read the record and, via
                                // IndexOf, to decide whether a newline follows its tooltip line.
                                List<int> freqElements = CommonFunctionalities.GetIndexListFromStringArrayForValue(radioRespArray, "FREQ_");
                                if (freqElements != null)
                                {
                                    foreach (int index in freqElements)
                                    {
                                        // Underscores are replaced across the whole record,
                                        // including the prefix. "FREQ VHF HI=…" still has a
                                        // 5-character prefix, so the Substring(5) calls below work
                                        // unchanged.
                                        if(radioRespArray[index].Contains("VHF_HI"))
                                        {
                                            radioRespArray[index] = radioRespArray[index].Replace("_", " ");
                                        }
                                        // The band name lies between the 5-character prefix and
                                        // the first '='. For "FREQ_700_800=768000000-776000000",
                                        // value is "700_800".
                                        string value = radioRespArray[index].Substring(5, radioRespArray[index].IndexOf('=') - 5);
                                        if (value.CompareTo("700_800") == 0)
                                        {
                                            value = value.Replace("_", "/");
                                        }
                                        string strTemp = radioRespArray[index].Substring(5);
                                        if (strTemp.Contains("700_800"))
                                        {
                                            strTemp = strTemp.Replace("700_800", "700/800");
                                        }
                                        /* For distinguishing between US and International 700/800 bands */
                                        string rangeVal = strTemp.Substring(strTemp.LastIndexOf("=") + 1);
                                        if (USRange.Contains(rangeVal))
                                        {
                                            strTemp = strTemp.Replace("700/800", "700/800 (US)");
                                            value = value.Replace("700/800", "700/800 (US)");
                                        }
                                        if (INTRange.Contains(rangeVal))
                                        {
                                            // The international tag carries two trailing spaces,
                                            // which widen the band name used for alignment below.
                                            strTemp = strTemp.Replace("700/800", "700/800 (I)  ");
                                            value = value.Replace("700/800", "700/800 (I)  ");
                                        }

                                        int indxEqlTemp = strTemp.IndexOf("=");
                                        string strTemp1 = strTemp.Substring(0, indxEqlTemp);
                                        string strTemp2 = strTemp.Substring(indxEqlTemp + 1);
                                        // The band name is padded before " = ": to 16 characters
                                        // for "VHF HI", 17 for "UHF", 18 for "900" and 11
                                        // otherwise. "700/800 (US)" is already 12 characters, so
                                        // it gets no padding and the line is "700/800 (US) =
                                        // 768000000-776000000".
                                        if (strTemp1.CompareTo("VHF HI") == 0)
                                            strTemp = strTemp1.PadRight(iLenAlignFormat + 5) + " = " + strTemp2;
                                        else if (strTemp1.CompareTo("UHF") == 0)
                                            strTemp = strTemp1.PadRight(iLenAlignFormat + 6) + " = " + strTemp2;
                                        else if (strTemp1.CompareTo("900") == 0)
                                            strTemp = strTemp1.PadRight(iLenAlignFormat + 7) + " = " + strTemp2;
                                        else
                                            strTemp = strTemp1.PadRight(iLenAlignFormat) + " = " + strTemp2;
                                        
                                        // A line is appended only if the tooltip doesn't already
                                        // contain it and it no longer carries the "FREQ_" prefix;
                                        // on a null tooltip, null + strTemp gives just strTemp.
                                        if (radioObj.MsgTooltip != null && !radioObj.MsgTooltip.Contains(strTemp) && !strTemp.Contains("FREQ_"))
                                            radioObj.MsgTooltip = radioObj.MsgTooltip + strTemp;
                                        else if (radioObj.MsgTooltip == null && !strTemp.Contains("FREQ_"))
                                            radioObj.MsgTooltip = radioObj.MsgTooltip + strTemp;

                                        // A newline follows every frequency record except the
                                        // last, even when that record's line was not appended.
                                        radioObj.MsgTooltip += freqElements.IndexOf(index) < freqElements.Count - 1 ?
                                                               Environment.NewLine : string.Empty;

                                        // FrequencySup gets each distinct band name once.
                                        // separator is empty before the first name added here and
                                        // ", " after it, giving e.g. "UHF, 700/800 (US)".
                                        if (!linesAdded.Contains(value))
                                        {
                                            radioObj.FrequencySup = radioObj.FrequencySup + separator + value;
                                            linesAdded.Add(value);
                                            separator = ", ";
                                        }
                                    }
                                }

                                string msg = string.Format("{0}: Get Radio Info Successful{1}Firmware Version: {2}{1}AES Version: {3}{1}DES Version: {4}{1}Radio Name: {5}{1}IP Address: {6}{1}Supported Frequencies: {7}",
                                                                radioID, Environment.NewLine, radioObj.FirmwareVersion, radioObj.AesVersion, radioObj.DesVersion, radioObj.FriendlyName, radioObj.IpAddress, radioObj.FrequencySup);
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", msg);

                                // The status entry is changed only if one exists for this radio,
                                // and the progress handler is called only in that case.
                                if (cmdstatus.ContainsKey(radioID))
                                {
                                    cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    if (this.toprogress != null)
                                        toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
                                }

                                // The connection is reported as added by its serial number, not by
                                // radioID.
                                if (ConnectionChanged != null)
                                    ConnectionChanged(RadioConnectionOperation.Added, RadioConnType.WIFI, radioObj.RadioSerialNumber, false);
                            }
                            catch (Exception ex)
                            {
                                // The trace logged is Environment.StackTrace at the catch point,
                                // together with the exception's message and inner exception.
                                string errMsg = radioID + ": Error in WiFiRadioProgrammingEngine.GetRadioInfoCallback() : \n" + ex.Message + "\nInner Exception :\n"
                                    + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace;
                                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", errMsg);
                            }
                        }
                        else
                        {
                            string errMsg = radioID + ": Radio not found in discoveredRadiosList inGetRadioInfoCallback()";
                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", errMsg);
                        }
                    }

                    // Removal happens whenever response type 0 arrives for a listed radio, whether
                    // the update above succeeded, failed or was skipped.
                    if (getinfolist.Contains(radioID))
                    {
                        getinfolist.Remove(radioID);
                    }
                }
            }
            else
            {
                string msg = radioID + ": GET RADIO INFO FAILED, Response Type not equal 0.";
                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", msg);
            }
        }
    }
}
