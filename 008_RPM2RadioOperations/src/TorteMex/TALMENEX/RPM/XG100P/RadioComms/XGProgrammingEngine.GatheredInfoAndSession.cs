/*
 * Turns the replies a radio programming session has collected into results the rest of the engine
 * and its listeners can use, and routes the session's notifications back into the engine's state
 * machine. ReportAnyGatheredInfo reads the response text of numbered requests in m_currentScript
 * and, depending on m_actionType, builds a RadioInformation, refreshes XGConnection's mission plan
 * lists, copies feature data, or unpacks extracted mission files into XML documents.
 * PerformCleanup and DeleteTemporaryFiles remove the per-serial temp folder and the paths in
 * m_tempMissionFilePaths, so they must run only after those files have been read. The notification
 * methods come in pairs: the _A variant queues the call on m_asyncCaller, and the plain variant
 * later feeds an input to m_stateMachine or asks m_progSession to shut down.
 */
using TorteMex.FillLoaderEngine;
using TorteMex.Utility.StateMachine;
using TorteMex.Utility.Threading;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        #region Reports
        /// <summary>
        /// Gets all information from this.m_currentscript that has been filled while doing our
        /// characteristic operations.
        /// </summary>
        /// <param name="errWhileGatheringInfo"></param>
        private void ReportAnyGatheredInfo(bool errWhileGatheringInfo)
        {
            // One branch per action type reads the replies of that action's script; action types
            // not listed here fall through the switch and nothing is reported.
            switch (m_actionType)
            {
                case RPM2_Utilities.ActionType.GetInfo:
                    {
                        if (!errWhileGatheringInfo)
                        {
                            // infoRetries is static, so the count is shared by every engine
                            // instance and is reset only when gathering finished without an error.
                            XGProgrammingEngine.infoRetries = 0;
                        }

                        // Request 1 of the GetInfo script returns the version report as
                        // semicolon-separated KEY=VALUE fields, and every parse below works on the
                        // pieces from this split.
                        string versionResponse = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        string[] gatheredValues = versionResponse.Split(';');
                        // Both flags start cleared on every report; _xlRadio is set again only by
                        // the branch for replies that have no SW_VERSION= field, and the mission
                        // list parsing further down depends on it.
                        bool isUnityMobile = false;
                        _xlRadio = false;

                        // Control head details are filled in only for the isUnityMobile layout; in
                        // the other layouts chInfo is still reported, just with its fields left
                        // unset.
                        XGProgrammingEngine.ControlHeadInformation chInfo = new ControlHeadInformation();
                        string PartNumber = "NONE";
                        string RadioName = "NONE";
                        string SWVersion = "NONE";
                        string SWBuild = "NONE";
                        string FPGAVersion = "NONE";
                        string BuildDate = "N/A";
                        string DSPVersion = "N/A";
                        string DESVersion = "N/A";
                        string AESVersion = "N/A";
                        string DigitalPN = "N/A";
                        string GPSVersion = "N/A";
                        string CANVersion = "N/A";
                        string LTESwVersion = "N/A";
                        string LTEBuildDate = "N/A";
                        string FriendlyName = "NONE";
                        string LTEPartNo = "N/A";
                        string LTEHwRev = "N/A";
                        string FrequencySup = "NONE";
                        string msgTooltip = "NONE";
                        string ControlHeadType = "NONE";
                        // These two tables hold the exact range strings that mark a 700_800 band
                        // as the "(US)" or "(I)" variant; a range must match an entry character
                        // for character, and no string appears in both tables, so at most one
                        // label is added.
                        List<string> FreqBands = new List<string> { "768000000-776000000", "798000000-805999999", "806000000-816000000", "851000000-861000000" };
                        List<string> FreqBands_860 = new List<string> { "763000000-776000000", "793000000-805999999", "806000000-825000000", "851000000-870000000" };
                        // The presence of a SW_VERSION= field picks a fixed-position layout
                        // (either isUnityMobile or not); without it the reply is read by key as an
                        // XL radio.
                        if (versionResponse.Contains("SW_VERSION="))
                        {
                            // Only these two SW_VERSION values select the isUnityMobile layout, in
                            // which the control head's fields come first and the radio's fields
                            // follow.
                            if ((versionResponse.Contains("SW_VERSION=12099-8200")) || (versionResponse.Contains("SW_VERSION=12099-8700")))
                            {
                                isUnityMobile = true;
                            }
                            if (!isUnityMobile)
                            {
                                // In this layout fields 0 to 4 are always read by position, and
                                // each value is the text after the first '=', so "KEY=A=B" yields
                                // "A=B".
                                PartNumber = gatheredValues[0].Substring(gatheredValues[0].IndexOf('=') + 1);
                                RadioName = gatheredValues[1].Substring(gatheredValues[1].IndexOf('=') + 1);
                                SWVersion = gatheredValues[2].Substring(gatheredValues[2].IndexOf('=') + 1);
                                SWBuild = gatheredValues[3].Substring(gatheredValues[3].IndexOf('=') + 1);
                                FPGAVersion = gatheredValues[4].Substring(gatheredValues[4].IndexOf('=') + 1);
                                // Fields 5 to 10 are read only when the reply has more than five
                                // pieces; with exactly five, the "N/A" defaults stay in place.
                                if (gatheredValues.Length > 5)
                                {
                                    BuildDate = gatheredValues[5].Substring(gatheredValues[5].IndexOf('=') + 1);
                                    DSPVersion = gatheredValues[6].Substring(gatheredValues[6].IndexOf('=') + 1);
                                    AESVersion = gatheredValues[7].Substring(gatheredValues[7].IndexOf('=') + 1);
                                    DESVersion = gatheredValues[8].Substring(gatheredValues[8].IndexOf('=') + 1);
                                    DigitalPN = gatheredValues[9].Substring(gatheredValues[9].IndexOf('=') + 1);
                                    GPSVersion = gatheredValues[10].Substring(gatheredValues[10].IndexOf('=') + 1);
                                }
                            }//end if(!isUnityMobile)
                            else if (isUnityMobile)
                            {
                                // Pieces 0 to 5 describe the control head and go into chInfo
                                // rather than into the radio's own variables.
                                chInfo.ChSerialNumber = gatheredValues[0].Substring(gatheredValues[0].IndexOf('=') + 1);
                                string temp = gatheredValues[1].Substring(gatheredValues[1].IndexOf('=') + 1);
                                string pattern_PN = RPM2_Utilities.CommonFunctionalities.CH100_RegexPattern;
                                if (Regex.IsMatch(temp, pattern_PN))
                                {
                                    // When the value contains text matching CH100_RegexPattern,
                                    // the version kept is the text after the first occurrence of
                                    // that match and before any later one; otherwise the whole
                                    // value is kept.
                                    chInfo.ChSWVersion =  temp.Split(new string[] { Regex.Match(temp, pattern_PN).Value }, StringSplitOptions.None)[1];
                                }
                                else
                                {
                                    chInfo.ChSWVersion = temp;
                                }
                                chInfo.ChSWBuild = gatheredValues[2].Substring(gatheredValues[2].IndexOf('=') + 1);
                                chInfo.ChBuildDate = gatheredValues[3].Substring(gatheredValues[3].IndexOf('=') + 1);
                                chInfo.ChFpgaVersion = gatheredValues[4].Substring(gatheredValues[4].IndexOf('=') + 1);
                                chInfo.ChCanVersion = gatheredValues[5].Substring(gatheredValues[5].IndexOf('=') + 1);
                                // The radio's own fields, pieces 6 to 17, are read only when the
                                // reply has more than six pieces; otherwise RadioName and the
                                // other radio values keep their defaults.
                                if (gatheredValues.Length > 6)
                                {
                                    RadioName = gatheredValues[6].Substring(gatheredValues[6].IndexOf('=') + 1);
                                    // In this layout the radio replies "NONE" for missing fields,
                                    // and several are turned into "N/A" so they show the same way
                                    // as fields that were never read.
                                    if(RadioName == "NONE")
                                    {
                                        RadioName = "N/A";
                                    }
                                    string temp1 = gatheredValues[7].Substring(gatheredValues[7].IndexOf('=') + 1);
                                    if (Regex.IsMatch(temp1, pattern_PN))
                                    {
                                        SWVersion = temp1.Split(new string[] { Regex.Match(temp1, pattern_PN).Value }, StringSplitOptions.None)[1]; 
                                    }
                                    else
                                    {
                                        SWVersion = temp1;
                                    }
                                    if(SWVersion == "NONE")
                                    {
                                        SWVersion = "N/A";
                                    }
                                    SWBuild = gatheredValues[8].Substring(gatheredValues[8].IndexOf('=') + 1);
                                    if(SWBuild == "NONE")
                                    {
                                        // A missing build falls back to the software version
                                        // worked out just above, which is itself already turned
                                        // from "NONE" to "N/A" when absent.
                                        SWBuild = SWVersion;
                                    }
                                    BuildDate = gatheredValues[9].Substring(gatheredValues[9].IndexOf('=') + 1);
                                    FPGAVersion = gatheredValues[10].Substring(gatheredValues[10].IndexOf('=') + 1);
                                    DSPVersion = gatheredValues[11].Substring(gatheredValues[11].IndexOf('=') + 1);
                                    AESVersion = gatheredValues[12].Substring(gatheredValues[12].IndexOf('=') + 1);
                                    if (AESVersion == "NONE")
                                    {
                                        AESVersion = "N/A";
                                    }
                                    DESVersion = gatheredValues[13].Substring(gatheredValues[13].IndexOf('=') + 1);
                                    if (DESVersion == "NONE")
                                    {
                                        DESVersion = "N/A";
                                    }
                                    GPSVersion = gatheredValues[14].Substring(gatheredValues[14].IndexOf('=') + 1);
                                    CANVersion = gatheredValues[15].Substring(gatheredValues[15].IndexOf('=') + 1);
                                    PartNumber = gatheredValues[16].Substring(gatheredValues[16].IndexOf('=') + 1);
                                    DigitalPN = gatheredValues[17].Substring(gatheredValues[17].IndexOf('=') + 1);
                                    // FrequencySup is still at its "NONE" default at this point,
                                    // so this layout always reports the fixed range text and uses
                                    // it as the tooltip too.
                                    if (FrequencySup == "NONE")
                                    {
                                        FrequencySup = "030.00000 - 870.00000";
                                        msgTooltip = FrequencySup;
                                    }
                                }
                            }//end else if
                        }
                        else
                        {
                            // Replies without SW_VERSION= are read by key, so the field order does
                            // not matter; each lookup passes the current default as its last
                            // argument.
                            _xlRadio = true;
                            PartNumber = getValueFromVersionGetInfoResponse("PART_NUMBER", gatheredValues, PartNumber);
                            RadioName = getValueFromVersionGetInfoResponse("SERIAL_NUMBER", gatheredValues, RadioName);
                            SWBuild = getValueFromVersionGetInfoResponse("SW_BUILD", gatheredValues, SWBuild);
                            BuildDate = getValueFromVersionGetInfoResponse("BUILD_DATE", gatheredValues, BuildDate);
                            // In this layout one DSP_VERSION value fills both the software version
                            // and the DSP version.
                            SWVersion = DSPVersion = getValueFromVersionGetInfoResponse("DSP_VERSION", gatheredValues, DSPVersion);
                            AESVersion = getValueFromVersionGetInfoResponse("AES_VERSION", gatheredValues, AESVersion);
                            DESVersion = getValueFromVersionGetInfoResponse("DES_VERSION", gatheredValues, DESVersion);
                            DigitalPN = getValueFromVersionGetInfoResponse("DIGITAL_PN", gatheredValues, DigitalPN);
                            GPSVersion = getValueFromVersionGetInfoResponse("GPS_VERSION", gatheredValues, GPSVersion);
                            FriendlyName = getValueFromVersionGetInfoResponse("RADIO_NAME", gatheredValues, FriendlyName);
                            LTESwVersion = getValueFromVersionGetInfoResponse("LTESWVERSION", gatheredValues, LTESwVersion);
                            LTEPartNo = getValueFromVersionGetInfoResponse("LTE_PN", gatheredValues, LTEPartNo);
                            LTEHwRev = getValueFromVersionGetInfoResponse("LTE_HW_REV", gatheredValues, LTEHwRev);
                            LTEBuildDate = getValueFromVersionGetInfoResponse("LTE_BD", gatheredValues, LTEBuildDate);
                            ControlHeadType = getValueFromVersionGetInfoResponse("RADIO_TYPE", gatheredValues, ControlHeadType);
                            // Both strings start empty here because they are built up by appending
                            // inside the loop below.
                            FrequencySup = "";
                            msgTooltip = "";
                            List<string> freqs = new List<string>();
                            string delimiter = "";
                            int index;
                            List<int> IndexList;
                            int maxLength = 11;
                            // The returned indices select the pieces that carry frequency bands; a
                            // null result means no band could be read, so FrequencySup becomes
                            // "NONE" and the tooltip stays empty.
                            IndexList = RPM2_Utilities.CommonFunctionalities.GetIndexListFromStringArrayForValue(gatheredValues, "FREQ_");
                            if (IndexList != null)
                            {
                                foreach (int i in IndexList)
                                {
                                    // Only VHF entries have their underscores turned into spaces,
                                    // for example "FREQ_VHF_HI=..." becomes "FREQ VHF HI=...";
                                    // since the length stays the same, the fixed offset of 5 used
                                    // next still skips the prefix.
                                    if (gatheredValues[i].Contains("VHF_"))
                                    {
                                        gatheredValues[i] = gatheredValues[i].Replace("_", " ");
                                    }
                                    // The band name is the text between the five-character prefix
                                    // and the first '=', so "FREQ_UHF=x" gives "UHF".
                                    string fr = gatheredValues[i].Substring(5, gatheredValues[i].IndexOf('=') - 5);
                                    if (fr.CompareTo("700_800") == 0)
                                    {
                                        fr = fr.Replace("_", "/");
                                    }
                                    // The tooltip line keeps the band name together with its
                                    // range, and any "700_800" in it is written as "700/800" to
                                    // match fr.
                                    string msgTooltipTemp = gatheredValues[i].Substring(5);
                                    if (msgTooltipTemp.Contains("700_800"))
                                    {
                                        msgTooltipTemp = msgTooltipTemp.Replace("700_800", "700/800");
                                    }
                                    // The range is the text after the last '=', and it is compared
                                    // against the two tables to add a "(US)" or "(I)" tag to both
                                    // the tooltip line and the band name.
                                    string freqRanges = msgTooltipTemp.Substring(msgTooltipTemp.LastIndexOf("=") + 1);
                                    if (FreqBands.Contains(freqRanges))
                                    {
                                        msgTooltipTemp = msgTooltipTemp.Replace("700/800", "700/800 (US)");
                                        fr = fr.Replace("700/800", "700/800 (US)");
                                    }
                                    if (FreqBands_860.Contains(freqRanges))
                                    {
                                        msgTooltipTemp = msgTooltipTemp.Replace("700/800", "700/800 (I)  ");
                                        fr = fr.Replace("700/800", "700/800 (I)  ");
                                    }
                                    // The line is split again at its first '=', so that the name
                                    // can be padded before " = " and the range added back after
                                    // it.
                                    index = msgTooltipTemp.IndexOf("=");
                                    string firstPart = msgTooltipTemp.Substring(0, index);
                                    string lastPart = msgTooltipTemp.Substring(index + 1);
                                    // Each band name is padded with spaces to a set width: 16 for
                                    // "VHF HI", 17 for "UHF", 18 for "900" and maxLength (11) for
                                    // any other name; for example "UHF" becomes "UHF" plus 14
                                    // spaces, followed by " = " and the range.
                                    if (firstPart.CompareTo("VHF HI") == 0)
                                    {
                                        msgTooltipTemp = firstPart.PadRight(16) + " = " + lastPart;
                                    }
                                    else if (firstPart.CompareTo("UHF") == 0)
                                    {
                                        msgTooltipTemp = firstPart.PadRight(17) + " = " + lastPart;
                                    }
                                    else if (firstPart.CompareTo("900") == 0)
                                    {
                                        msgTooltipTemp = firstPart.PadRight(18) + " = " + lastPart;
                                    }
                                    else
                                    {
                                        msgTooltipTemp = firstPart.PadRight(maxLength) + " = " + lastPart;
                                    }
                                    // A line break goes after every entry except the one at the
                                    // last position in IndexList, so the tooltip has one line per
                                    // band with no trailing newline.
                                    msgTooltip = msgTooltip + msgTooltipTemp + (((IndexList.IndexOf(i)) < ((IndexList.Count) - 1)) ? Environment.NewLine : string.Empty);
                                    // The same band name can show up more than once, but it is
                                    // added to FrequencySup only the first time; the list comes
                                    // out as, for example, "UHF, 900", with ", " put in only after
                                    // the first entry.
                                    if (!freqs.Contains(fr))
                                    {
                                        FrequencySup = FrequencySup + delimiter + fr;
                                        freqs.Add(fr);
                                        delimiter = ", ";
                                    }
                                }
                            }
                            else
                            {
                                FrequencySup = "NONE";
                            }
                        }
                        // XL radios list their mission files under a shorter marker than the
                        // fixed-position layouts, and the matching below is case-insensitive
                        // because each line is upper-cased first.
                        string configAndFill = "INSTALL MISSION_FILL LIST";
                        if (_xlRadio)
                        {
                            configAndFill = "MISSION_FILL LIST";
                        }
                        // Request 2 returns the mission file listing; it is split only on '\r', so
                        // any '\n' that follows stays at the start of the next line.
                        string[] missionList = m_currentScript.GetRequestByID(2).RXdResponse.ResponseText.Split('\r');
                        List<string> missionNames = new List<string>();
                        foreach (string mission in missionList)
                        {
                            if (mission.ToUpper().Contains(configAndFill))
                            {
                                string missionName = "";
                                if (isUnityMobile)
                                {
                                    // For isUnityMobile, the name is the last word of the line.
                                    missionName = mission.Substring(mission.LastIndexOf(' ') + 1);
                                }
                                else
                                {
                                    // For the other layouts, the name is whatever comes after the
                                    // last "N/A" in the line, trimmed; if the line has no "N/A",
                                    // the index is -1 and the cut starts at character 2.
                                    missionName = mission.Substring((mission.LastIndexOf("N/A")) + 3).Trim();
                                }
                                // Only .XMZ files are listed, and .XML files are added only for
                                // isUnityMobile; any other listed file is dropped, and the names
                                // are stored without their extension.
                                if ((Path.GetExtension(missionName).ToUpper() == ".XMZ") || (Path.GetExtension(missionName).ToUpper() == ".XML" && isUnityMobile))
                                {
                                    missionNames.Add(RemoveExtension(missionName));
                                }
                            }
                        }
                        string activeMissionFill = string.Empty;
                        // Request 3 returns the active mission fill; when several lines carry the
                        // marker, the last one wins, and an empty reply leaves activeMissionFill
                        // empty.
                        string activeMissionFillResponse = m_currentScript.GetRequestByID(3).RXdResponse.ResponseText;
                        if (!string.IsNullOrEmpty(activeMissionFillResponse))
                        {
                            string[] resp = activeMissionFillResponse.Split('\r');
                            foreach (string msg in resp)
                            {
                                if (msg.ToUpper().Contains("ACTIVE MISSION FILL"))
                                {
                                    string activeMissionPlan = "";
                                    if (isUnityMobile)
                                    {
                                        activeMissionPlan = msg.Substring(msg.LastIndexOf(' ') + 1);
                                    }
                                    else
                                    {
                                        // The offset 19 is the length of "ACTIVE MISSION FILL", so
                                        // the name is whatever follows the last occurrence of the
                                        // marker, trimmed.
                                        activeMissionPlan = msg.Substring(msg.LastIndexOf("ACTIVE MISSION FILL") + 19).Trim();
                                    }
                                    // "DEFAULT" in any letter case is reported as "DEFAULT" with
                                    // no extension removed; any other name has its extension
                                    // stripped.
                                    if (activeMissionPlan.ToUpper() != "DEFAULT")
                                    {
                                        activeMissionFill = RemoveExtension(activeMissionPlan);
                                    }
                                    else
                                    {
                                        activeMissionFill = "DEFAULT";
                                    }
                                }
                            }
                        }
                        // With no subscriber, nothing is reported: this.RadioName and
                        // this.MissionPlanList are not updated and isGetInfoInProgress is not
                        // cleared either.
                        if (RadioInfoRetrieved != null)
                        {
                            XGProgrammingEngine.RadioInformation gatheredInfo = new XGProgrammingEngine.RadioInformation();
                            this.RadioName = RadioName;
                            gatheredInfo.Name = RadioName;
                            this.MissionPlanList = missionNames;
                            gatheredInfo.MissionPlanList = missionNames.ToArray();
                            gatheredInfo.ActiveMissionPlan = activeMissionFill;
                            // When gathering failed, the firmware version shows a code reload
                            // notice, while FirmwareBuild still carries whatever build was parsed.
                            gatheredInfo.FirmwareVersion = errWhileGatheringInfo ? "CODE RELOAD REQ'D" : SWBuild;
                            gatheredInfo.FirmwareBuild = SWBuild;
                            gatheredInfo.PartNumber = PartNumber;
                            gatheredInfo.FpgaVersion = FPGAVersion;
                            // buildDate keeps its default DateTime value unless a date can be
                            // parsed from the build date text.
                            DateTime buildDate = new DateTime();
                            if (!string.IsNullOrEmpty(BuildDate))
                            {
                                // Parsing is tried only on values of at least 8 characters that
                                // don't contain "none", so the "N/A" default (3 characters) is
                                // skipped.
                                if (!BuildDate.ToLower().Contains("none") && BuildDate.Length >= 8)
                                {
                                    // Only the first 8 characters are parsed, as year, month and
                                    // day, so anything after them is ignored; if parsing fails,
                                    // TryParseExact leaves buildDate at its default value.
                                    DateTime.TryParseExact(BuildDate.Substring(0, 8), "yyyyMMdd", new CultureInfo("en-US"), DateTimeStyles.None, out buildDate);
                                }
                            }
                            gatheredInfo.BuildDate = buildDate;
                            gatheredInfo.DspVersion = DSPVersion;
                            gatheredInfo.DesVersion = DESVersion;
                            gatheredInfo.FrequencySup = FrequencySup;
                            gatheredInfo.MsgTooltip = msgTooltip;
                            gatheredInfo.AesVersion = AESVersion;
                            gatheredInfo.DigitalPn = DigitalPN;
                            gatheredInfo.GpsVersion = GPSVersion;
                            gatheredInfo.IsUnityMobile = isUnityMobile;
                            gatheredInfo.CanVersion = CANVersion;
                            gatheredInfo.ChInfo = chInfo;
                            gatheredInfo.FriendlyName = FriendlyName;
                            gatheredInfo.LTESwVersion = LTESwVersion;
                            gatheredInfo.LTEPartNo = LTEPartNo;
                            gatheredInfo.LTEHwRev = LTEHwRev;
                            gatheredInfo.LTEBuildDate = LTEBuildDate;
                            // The RADIO_TYPE value, or "NONE" when it was never read, is converted
                            // to a radio type by SetXLRadioType.
                            gatheredInfo.RadioType = RPM2_Utilities.CommonFunctionalities.SetXLRadioType(ControlHeadType);
                            RadioInfoRetrieved(this, gatheredInfo);
                            // The in-progress flag is cleared only after the event handlers have
                            // returned.
                            isGetInfoInProgress = false;
                        }
                        break;
                    }
                case RPM2_Utilities.ActionType.WriteFriendlyName:
                    {
                        // The whole reply text of request 1 becomes the connection's friendly
                        // name, with no parsing.
                        string FriendlyName = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        XGConnection.RadioInfo.FriendlyName = FriendlyName;
                        break;
                    }
                case RPM2_Utilities.ActionType.ExtractFeatureData:
                    {
                        // To Retrieve Feature Info from Radio
                        string tempFolderPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "\\" + RPM2_Utilities.CommonFunctionalities.ExtractFeatureFileName;
                        // The destination name is the serial number, then "_" and the friendly
                        // name when one is set, then ".fss"; for example serial S with no friendly
                        // name gives "S.fss".
                        string SDCardFolderPath = ConnectionManager.GetConnectionManager().FeatureDataPath + "\\" + XGConnection.RadioSerialNumber + (XGConnection.FriendlyName.Length > 0 ? "_" + XGConnection.FriendlyName : string.Empty) + ".fss";
                        // File.Copy without overwrite throws when the destination already exists,
                        // so an existing copy is deleted first.
                        if (File.Exists(SDCardFolderPath))
                        {
                            RPM2_Utilities.CommonFunctionalities.DeleteFile(SDCardFolderPath);
                        }
                        File.Copy(tempFolderPath, SDCardFolderPath);
                        break;
                    }
                case RPM2_Utilities.ActionType.GetPersonalityList:
                case RPM2_Utilities.ActionType.SendFiles:
                case RPM2_Utilities.ActionType.RevertToDefaultFill:
                case RPM2_Utilities.ActionType.SendFirmware:
                    {
                        // The reply of the personality request is cut at the literal separator
                        // "\r\n\r\r\n", which contains no regex metacharacters, and the mission
                        // list is rebuilt from scratch.
                        string[] MFData = Regex.Split(m_currentScript.GetRequestByID(GetPersoanlityRequestId).RXdResponse.ResponseText, "\r\n\r\r\n");
                        XGConnection.MissionPlanList.Clear();
                        foreach (string s in MFData)
                        {
                            if (s.Contains("MISSION_FILL INFO ACTIVE MISSION FILL"))
                                XGConnection.ActiveMissionPlan = s.Remove(0, 38).Replace(".XMZ", "");
                            else if (s.Contains("MISSION_FILL LIST") && (s.Contains("A.M.") || s.Contains("P.M.")))
                                XGConnection.MissionPlanList.Add(s.Remove(0, s.LastIndexOf(".M.") + 4).Replace(".XMZ", "").Replace(".XML", ""));
                            else if (s.Contains("MISSION_FILL LIST"))
                                XGConnection.MissionPlanList.Add(s.Remove(0, s.LastIndexOf(":") + 4).Replace(".XMZ", "").Replace(".XML", ""));
                        }
                        // The user profile is refreshed only for XL radios, only after SendFiles,
                        // RevertToDefaultFill or GetPersonalityList, and only when a user profile
                        // request ID has been set (not -1); SendFirmware never triggers it.
                        if (RPM2_Utilities.CommonFunctionalities.IsXLType(XGConnection.RadioName) && (m_actionType == RPM2_Utilities.ActionType.SendFiles
                            || m_actionType == RPM2_Utilities.ActionType.RevertToDefaultFill || m_actionType == RPM2_Utilities.ActionType.GetPersonalityList)
                            && UserProfileRequestGetID != -1)
                        {
                            FillUserProfile();
                        }

                        break;
                    }

                case RPM2_Utilities.ActionType.ActivateUPFile:
                case RPM2_Utilities.ActionType.GetUserProfile:
                case RPM2_Utilities.ActionType.DeactivateUPFile:
                case RPM2_Utilities.ActionType.SendUPFiles:
                case RPM2_Utilities.ActionType.RemoveUPFiles:
                    {
                        // All user profile actions end the same way, by re-reading the profile
                        // from the script's replies.
                        FillUserProfile();
                        break;
                    }
                case RPM2_Utilities.ActionType.ExtractEventLog:
                    {
                        string missionFileName = m_tempMissionFilePaths[0];

                        string eventLogPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read" + Path.DirectorySeparatorChar + "Event_logs.txt";
                        break;
                    }
                case RPM2_Utilities.ActionType.ExtractFiles:
                    {
                        FlushGC();
                        List<XmlDocument> missionPlans = new List<XmlDocument>();
                        foreach (string md in m_tempMissionFilePaths)
                        {
                            // Each temp file is turned into an XmlDocument, and the documents keep
                            // the order of m_tempMissionFilePaths.
                            XmlDocument doc = RPM2_Utilities.CommonFunctionalities.ExtractXMLFromXMZFile(md, m_isMobile, false);
                            missionPlans.Add(doc);
                        }
                        // Cleanup deletes the files in m_tempMissionFilePaths and clears the list,
                        // so it has to run after the loop above has read them.
                        PerformCleanup();
                        USBConfiguration(false, true);
                        if (MissionPlansExtracted != null)
                        {
                            MissionPlansExtracted(this, missionPlans);
                        }
                        break;
                    }
                case RPM2_Utilities.ActionType.ExtractUPFiles:
                    {
                        FlushGC();
                        List<XmlDocument> missionPlans = new List<XmlDocument>();
                        List<string> missionNames = new List<string>();
                        foreach (string md in m_tempMissionFilePaths)
                        {
                            FileStream fsCopy = null;
                            FileStream newFile = null;
                            byte[] fileContentWithoutChecksum = null;
                            byte[] hashSection = null;
                            string xmlFileName = string.Empty;
                            try
                            {
                                // Each extracted user profile file begins with a 20-byte SHA-1
                                // hash of everything after it; the hash is split off here and then
                                // checked.
                                fsCopy = File.Open(md, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                                hashSection = new byte[20];
                                // A file shorter than 20 bytes gives a negative array size and
                                // throws; the empty catch below swallows that, and the file is
                                // skipped.
                                fileContentWithoutChecksum = new byte[(int)fsCopy.Length - 20];
                                fsCopy.Read(hashSection, 0, 20);
                                fsCopy.Read(fileContentWithoutChecksum, 0, fileContentWithoutChecksum.Length);

                                SHA1CryptoServiceProvider cryptoTransformSHA1 = new SHA1CryptoServiceProvider();
                                byte[] CTLChkSumFromSectionComp = cryptoTransformSHA1.ComputeHash(fileContentWithoutChecksum);
                                cryptoTransformSHA1.Dispose();

                                bool missionSignatureFail = false;
                                // All 20 bytes are compared with no early exit, and any single
                                // difference marks the file as failed.
                                for (int i = 0; i < 20; i++)
                                {
                                    if (hashSection[i] != CTLChkSumFromSectionComp[i])
                                    {
                                        missionSignatureFail = true;
                                    }
                                }
                                if (missionSignatureFail)
                                {
                                    if (fsCopy != null)
                                    {
                                        fsCopy.Close();
                                        fsCopy.Dispose();
                                    }
                                    // The exception goes straight to the empty catch, so a file
                                    // that fails the check adds neither a name nor a document, and
                                    // the export simply comes back shorter.
                                    throw new System.Exception(RPM2_Utilities.Translator.Translate.Translate("FileCorrupt").ToString());
                                }

                                // The payload is written without the hash to the same path minus
                                // its extension, and the name that is reported drops one more
                                // extension.
                                xmlFileName = RemoveExtension(md);
                                missionNames.Add(Path.GetFileNameWithoutExtension(RemoveExtension(md)));
                                newFile = new FileStream(xmlFileName, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                                newFile.Write(fileContentWithoutChecksum, 0, fileContentWithoutChecksum.Length);
                            }
                            catch (System.Exception)
                            {
                            }//Ignore Error.
                            finally
                            {
                                if (fsCopy != null)
                                {
                                    fsCopy.Close();
                                    fsCopy.Dispose();
                                }
                                if (newFile != null)
                                {
                                    newFile.Close();
                                    newFile.Dispose();
                                }
                            }
                            string xmlPath = string.Empty;
                            try
                            {
                                xmlPath = RemoveExtension(xmlFileName) + ".xml";
                                // The payload is gzip data: its header is removed, the rest is
                                // decompressed, and the result is written to a .xml file next to
                                // it.
                                System.IO.File.WriteAllBytes(xmlPath, new RPM2_Utilities.GZipUtility().DecompressBytesToBytesOfGzip(new RPM2_Utilities.GZipUtility().RemoveGZipHeader(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(xmlFileName)))));
                            }
                            catch(Exception ex)
                            {
                                // If unpacking fails, the partial .xml file is deleted and xmlPath
                                // becomes null, which makes the StreamReader below throw into its
                                // empty catch, so no document is added.
                                DeleteFile(xmlPath);
                                xmlPath= null;
                            }
                            finally
                            {
                                if (!m_isMobile)
                                {
                                    DeleteFile(xmlFileName);//in mobile radio it needed for recovery
                                }
                            }
                            StreamReader fsCopy2 = null;
                            string xmlData = null;
                            try
                            {
                                // The temp .xml file is deleted in the finally block whether or
                                // not loading succeeds, so only the parsed XmlDocument is kept.
                                fsCopy2 = new StreamReader(xmlPath);
                                xmlData = fsCopy2.ReadToEnd();
                                XmlDocument doc = new XmlDocument();
                                doc.LoadXml(xmlData);
                                missionPlans.Add(doc);
                            }
                            catch// Ignore Error.
                            {
                            }
                            finally
                            {
                                if (fsCopy2 != null)
                                {
                                    fsCopy2.Close();
                                    fsCopy2.Dispose();
                                }
                                DeleteFile(xmlPath);
                            }
                        }
                        // As in ExtractFiles, cleanup comes after all temp paths have been
                        // processed, and the event then receives the documents together with the
                        // names.
                        PerformCleanup();
                        USBConfiguration(false, true);
                        if (MissionPlansUPExtracted != null)
                        {
                            MissionPlansUPExtracted(this, missionPlans, missionNames);
                        }
                        break;
                    }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Ends the communication session by aborting all pending communication (if any)
        /// and shutting down the live serial communication port.
        /// </summary>
        public void AbortCommunication()
        {
            // Does nothing when no session exists.
            if (m_progSession != null)
            {
                m_progSession.Abort();
            }
        }

        #endregion Public Methods

        #region Misc Methods - Files and Folders

        /// <summary>
        /// Deletes this connection's temp files and folder after an action, except in the cases
        /// handled by the two early returns.
        /// </summary>
        public void PerformCleanup()
        {
            // Using the code block to delete the temporary files from the connection ESN Folder
            if (this.currentactionresult == ActionResult.Success
                && ((XGConnection.LteRequest == LTEPEMRequest.Create) || (XGConnection.LteRequest == LTEPEMRequest.Read) || (XGConnection.LteRequest == LTEPEMRequest.Write) || (XGConnection.LteRequest == LTEPEMRequest.Default)
                     || (XGConnection.LteRequest == LTEPEMRequest.Object_Create) || (XGConnection.LteRequest == LTEPEMRequest.Certificate_Create))
                && XGConnection.LteResult != LTEPEMResult.LTE_PEM_OPERATION_OK)
            {
                //Do Not Remove PEM Files as the return is success
                return;
            }

            // In console mode with no serial number, the folder below would be just the bare
            // accessible path, so nothing is deleted.
            if (ConnectionManager.IsConsole && string.IsNullOrEmpty(XGConnection.RadioSerialNumber))
            {
                return;
            }
            DeleteTemporaryFiles(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() +
                XGConnection.RadioSerialNumber);
        }

        public void DeleteTemporaryFiles(string esnSpecificTempFolder)
        {
            // To cleanup the temp files in ESN specific temp folder
            try
            {
                // Each temp mission file is deleted and the list is cleared; if a delete throws,
                // the list is not cleared, because control jumps to the catch.
                if (m_tempMissionFilePaths != null)
                {
                    foreach (string path in m_tempMissionFilePaths)
                    {
                        CommonFunctionalities.DeleteFile(path);
                    }
                    m_tempMissionFilePaths.Clear();
                }

                // Saving payload binary is only enabled by setting option in settings
                if ((ConnectionManager.GetConnectionManager().SaveBinaryFile == false || !(XGConnection?.Currentprogress?.CurrentAction == ActionType.GetPersonalityList || XGConnection?.Currentprogress?.CurrentAction == ActionType.ExtractFiles)) && !string.IsNullOrEmpty(esnSpecificTempFolder) && Directory.Exists(esnSpecificTempFolder))
                {
                    // The folder is kept only when saving binaries is turned on and the current
                    // action is GetPersonalityList or ExtractFiles; if XGConnection or its
                    // progress is null, those checks fail and the folder is deleted.
                    CommonFunctionalities.DeleteFolder(esnSpecificTempFolder);
                }

            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so a failed delete never stops the caller.
                string newLine = System.Environment.NewLine;
                string msg = string.Format("Error in XGProgrammingEngine.DeleteTemporaryFiles(){0}{1}{2}Inner Exception:{3}{4}{5}Stack Trace:{6}{7}",
                    newLine, ex.Message, newLine, newLine, ex.InnerException, newLine, newLine, ex.StackTrace);
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "DeleteTemporaryFiles", msg);
            }

        }
        #endregion Misc Methods - Files and Folders
        #region IProgrammingSessionNotification Members
        /// <summary>
        /// Turns the current action type into the state machine input that starts it once the
        /// session is ready; an action type with no case here feeds no input.
        /// </summary>
        public void ProgSessionReady()
        {
            switch (m_actionType)
            {
                case RPM2_Utilities.ActionType.GetInfo:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_GET_RADIO_INFO);
                    break;
                case RPM2_Utilities.ActionType.GetUserProfile:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_GET_USER_PROFILE_INFO);
                    break;
                case RPM2_Utilities.ActionType.ExtractFiles:
                // Event log extraction goes through the same state as file extraction.
                case RPM2_Utilities.ActionType.ExtractEventLog:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_EXTRACT_FILES);
                    break;
                case RPM2_Utilities.ActionType.ActivateUPFile:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_ACTIVATE_UP_FILE);
                    break;
                case RPM2_Utilities.ActionType.DeactivateUPFile:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_DEACTIVATE_UP_FILE);
                    break;
                case RPM2_Utilities.ActionType.ExtractUPFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_EXTRACTUP_FILES);
                    break;
                case RPM2_Utilities.ActionType.RemoveUPFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_REMOVE_UP_FILES);
                    break;
                case RPM2_Utilities.ActionType.SendUPFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SENDUP_FILES);
                    break;
                case RPM2_Utilities.ActionType.GetPersonalityList:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_GET_PERSONALITY_LIST);
                    break;
                case RPM2_Utilities.ActionType.ExtractFeatureData:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_EXTRACT_FEATURE_DATA);
                    break;
                case RPM2_Utilities.ActionType.SendFeatureData:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SEND_FEATURE_DATA);
                    break;
                case RPM2_Utilities.ActionType.SendFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SEND_FILES);
                    break;
                case RPM2_Utilities.ActionType.WriteFriendlyName:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SEND_FRIENDLY_NAME);
                    break;
                case RPM2_Utilities.ActionType.InstallSplashScreen:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SEND_SPLASH_SCREEN);
                    break;
                case RPM2_Utilities.ActionType.RevertToDefaultFill:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_REVERT_TO_DEFAULT_FILL);
                    break;
                case RPM2_Utilities.ActionType.ActivateFile:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_ACTIVATE_FILE);
                    break;
                case RPM2_Utilities.ActionType.RemoveFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_REMOVE_FILES);
                    break;
                case RPM2_Utilities.ActionType.SendFirmware:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_SEND_FIRMWARE);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Queues ProgSessionReady on m_asyncCaller so that it runs later through the queue rather
        /// than on the caller's thread; if there is no async caller, the notification is dropped.
        /// </summary>
        public void ProgSessionReady_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(this.ProgSessionReady);
            if (m_asyncCaller != null)
            {
                m_asyncCaller.AddInvocation(del, new AsyncInput());
            }
        }
        /// <summary>
        /// Adapter that lets the AsyncDel delegate call the parameterless ProgSessionReady.
        /// </summary>
        private void ProgSessionReady(AsyncInput ai)
        {
            this.ProgSessionReady();
        }

        /// <summary>
        /// Progress session is complete.  Maybe we had an error or perhaps
        /// everything went somewhat smoothly.  In any event, checkout with the
        /// progress session
        /// </summary>
        public void ProgSessionComplete(ProgSessionCompleteResult result,
            string info)
        {
            // The result and info are stored before shutdown starts, so they are available when
            // ShutdownComplete moves the state machine on.
            m_lastSessionResult = result;
            m_lastSessionInfo = info;

            // Shutdown_A only requests the shutdown; the state machine moves on later, when
            // ShutdownComplete is called.
            m_progSession.Shutdown_A();
        }

        /// <summary>
        /// Packs result and info into an AsyncInput in that order and queues them; nothing is
        /// queued when there is no async caller.
        /// </summary>
        public void ProgSessionComplete_A(ProgSessionCompleteResult result, string info)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(this.ProgSessionComplete);
            if (m_asyncCaller != null)
            {
                m_asyncCaller.AddInvocation(del, new AsyncInput(result, info));
            }
        }

        private void ProgSessionComplete(AsyncInput ai)
        {
            // Unpacks the queued values in the order they were packed: the result at index 0 and
            // the info at index 1.
            this.ProgSessionComplete((ProgSessionCompleteResult)ai[0],
                (string)ai[1]);
        }

        /// <summary>
        /// Notification only that we are really shutdown
        /// </summary>
        public void ShutdownComplete()
        {
            // This input is what ends the communication part of the state machine, after the
            // shutdown requested in ProgSessionComplete has finished.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_COMMUNICATION_COMPLETE);
        }

        /// <summary>
        /// Queued like the other _A variants, and dropped if m_asyncCaller is null.
        /// </summary>
        public void ShutdownComplete_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(this.ShutdownComplete);
            if (m_asyncCaller != null)
            {
                m_asyncCaller.AddInvocation(del, new AsyncInput());
            }
        }

        private void ShutdownComplete(AsyncInput ai)
        {
            this.ShutdownComplete();
        }

        /// <summary>
        /// Notification is specifically related to SessionInitializationFailure
        /// since those messages are not re-pumped.
        /// </summary>
        /// <param name="reason"></param>
        public void SessionInitializeFailure(EngineInitFailure reason)
        {
            // The reason is not used; every initialization failure feeds the same fatal error
            // input.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_FATAL_ERROR);
        }

        #endregion IProgrammingSessionNotification Members
    }
}
