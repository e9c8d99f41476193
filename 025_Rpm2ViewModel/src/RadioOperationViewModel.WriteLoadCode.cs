/*
 * Checks the user's ticked load code files against each other and against the selected radios,
 * then sends them to each radio through the connection manager. WriteLoadCode counts the checked
 * entries of _loadCodeList by type and rejects disallowed mixes with a message box and an early
 * return. It then sorts paths into per-family lists by extension and load type and checks that the
 * selected connections include a radio able to take each non-empty list. Only after that does it
 * mark the operation in progress and call LoadCode per radio. BindLoadCode refreshes bound list
 * properties, and RemoveLoadCodeCollection drops an entry by file name and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Runs in three phases: type-count validation, path classification with radio-family
        /// validation, then per-radio dispatch. Every rejection returns before
        /// IsRadioOperationInProgress is set, so a refused request leaves no operation state
        /// behind.
        /// </summary>
        public void WriteLoadCode()
        {
            // Filled with exactly one connection per loop pass in the dispatch loop, so each
            // LoadCode call targets a single radio.
            List<Connection> selectedConnections = null;
            // Each of these flags records that at least one selected radio of one family was seen;
            // they gate the per-family file lists checked after the radio scan.
            bool stCheck = false;
            bool nxCheck = false;
            bool mdCheck = false;
            bool bsCheck = false;
            bool acCheck = false;
            bool elqfrCheck = false;
            // Per-type counts of checked entries; only the checks below read them, to enforce "one
            // file per type" and the combination rules.
            Int32 UXXILoadcode = 0;
            Int32 StringerLoadcode = 0;
            Int32 NautilusLoadcode = 0;
            Int32 CCMLoadcode = 0;
            Int32 CH100Firmwre = 0;
            Int32 BurnApp = 0;
            Int32 BootApp = 0;
            Int32 CH25MainApp = 0;
            Int32 CH721MainApp = 0;
            Int32 OTP = 0;
            Int32 MCU = 0;
            Int32 HHC731MainApp = 0;
            Int32 VFS = 0;
            try
            {
                //Load Code should be allowed for individual type i.e., only one file of each type
                foreach (LoadCodeInfo loadCodeInfo in _loadCodeList)
                {
                    // Unchecked entries are ignored throughout, so they never count toward the
                    // limits or get loaded.
                    if (loadCodeInfo.IsChecked)
                    {
                        // Each LoadCodeValue matches at most one of these tests, so an entry adds
                        // to exactly one counter or, for an unlisted type, to none.
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.RadioFirmware)
                            UXXILoadcode++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.Encryption)
                            StringerLoadcode++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.VFS)
                            VFS++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.BurnApp)
                            BurnApp++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.BootApp)
                            BootApp++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.CH100Firmware)
                            CH100Firmwre++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.CH25MainApp)
                            CH25MainApp++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.CH721MainApp)
                            CH721MainApp++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.MCU)
                            MCU++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.HHC731MainApp)
                            HHC731MainApp++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.OTP)
                            OTP++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.PEMCCM)
                            CCMLoadcode++;
                        if (loadCodeInfo.LoadCodeValue == LoadCodeType.XLQuickFirmwareReload)
                            NautilusLoadcode++;
                    }
                }
                // LTE PEM/CCM files (VFS, PEMCCM, XLQuickFirmwareReload) must be loaded without
                // any firmware or encryption file. A count of 2 skips this test but is still
                // rejected by the duplicate check further down.
                if ((VFS == 1 || CCMLoadcode == 1 || NautilusLoadcode == 1)
                    && (UXXILoadcode > 0 || BurnApp > 0 || BootApp > 0 || CH100Firmwre > 0 || CH25MainApp > 0 || CH721MainApp > 0 || MCU > 0 || HHC731MainApp > 0 || OTP > 0 || StringerLoadcode > 0))
                {
                    RPMMessageBox.Show("LTE PEM/CCM installation can only be allowed as single. Cannot combine either Firmware / Encryption installation",
                        MessageBoxButton.OK);
                    return;
                }
                // A single CH100 firmware file must be the only checked file of any counted type.
                if (CH100Firmwre == 1)
                {
                    if (UXXILoadcode > 0 || BurnApp > 0 || BootApp > 0 || VFS > 0 || CCMLoadcode > 0 || NautilusLoadcode > 0 || CH25MainApp > 0 || CH721MainApp > 0 || MCU > 0 || HHC731MainApp > 0 || OTP > 0 || StringerLoadcode > 0)
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("AllowedSingleCH100Firmware").ToString(),
                            MessageBoxButton.OK);
                        return;
                    }
                }

                // COM and USB are the connection-mode properties; COM-only file types are refused
                // when not on COM, and USB-only types when not on USB.
                if (!COM)
                {
                    if (BurnApp > 0 || BootApp > 0 || CH25MainApp > 0 || CH721MainApp > 0 || MCU > 0 || HHC731MainApp > 0 || OTP > 0)
                    {
                        RPMMessageBox.Show("BurnApp, BootApp, CH25 Mainapp, CH721 MainApp, MCU, HHC731 MainApp and OTP installation are allowed for COM Radios only.",
                            MessageBoxButton.OK);
                        return;
                    }
                }
                if (!USB)
                {
                    if (VFS > 0 || CH100Firmwre > 0 || CCMLoadcode > 0 || NautilusLoadcode > 0)
                    {
                        RPMMessageBox.Show("LTE PEM/CCM Software and CH100 Firmware installation are allowed for USB Radios only.",
                            MessageBoxButton.OK);
                        return;
                    }
                }
                // Duplicate check: every type except Encryption is limited to one file. For
                // example, two RadioFirmware entries give UXXILoadcode = 2 and stop here.
                if (UXXILoadcode > 1 || VFS > 1 || CH100Firmwre > 1 || BurnApp > 1 || BootApp > 1 || CH25MainApp > 1 || CH721MainApp > 1 || MCU > 1 || HHC731MainApp > 1 || OTP > 1 || CCMLoadcode > 1 || NautilusLoadcode > 1)
                {
                    RPMMessageBox.Show("Only one file of each type of Radio Firmware, LTE PEM/CCM Software,  CH100 Firmware, BurnApp, BootApp, CH25 Mainapp, CH721 MainApp, MCU, HHC731 MainApp and OTP installation are allowed for a radio in a load code operation.",
                        MessageBoxButton.OK);
                    return;
                }
                // Encryption is the one type allowed two files; three or more are refused.
                if (StringerLoadcode > 2)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("TwoEncryptionfilesAllowed").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                //Type Check Ends

                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                    "RadioOperationViewModel", new object[] { "WriteLoadCode()" });
                // These lists are the per-family buckets the radio checks and the LoadCode calls
                // use: dsspCollection for XG100P, encryptCollection and the hpk/lpk lists for XL,
                // erCodes/loadTypes for COM radios, _dspCollection for XG100M.
                selectedConnections = new List<Connection>();
                List<String> dsspCollection = new List<String>();
                List<String> encryptCollection = new List<String>();
                List<String> _dspCollection = new List<String>();
                List<String> erCodes = new List<String>();
                List<String> loadTypes = new List<String>();
                List<String> lpkfiles33 = new List<String>();
                List<String> hpkfiles33 = new List<String>();

                //to Allow Multiple Encryption files for XL
                Boolean checkForXLFirmware = false;
                // checkForXLFirmware becomes true once any HPK, LPK or combined HPK/LPK radio is
                // found among the selected connections.
                elqfrCheck = false;
                foreach (LoadCodeInfo code in _loadCodeList)
                {
                    // Extension tests use LastIndexOf(...) > 0, which matches the extension text
                    // anywhere after the first character rather than only at the end. An entry can
                    // therefore land in more than one list if its path matches several tests.
                    if (code.IsChecked)
                    {
                        //to Allow Multiple Encryption files for XL
                        if (code.Path.ToLower().LastIndexOf(".hpk") > 0 && code.LoadCodeValue == LoadCodeType.RadioFirmware)
                            hpkfiles33.Add(code.Path);
                        // HPK and LPK firmware are kept apart from encryptCollection here and
                        // merged into it per radio during dispatch, depending on which package
                        // type that radio takes.
                        if (code.Path.ToLower().LastIndexOf(".lpk") > 0 && code.LoadCodeValue == LoadCodeType.RadioFirmware)
                            lpkfiles33.Add(code.Path);
                        if (code.Path.ToLower().LastIndexOf(".clm") > 0 && code.LoadCodeValue == LoadCodeType.Encryption)
                            encryptCollection.Add(code.Path);
                        // .paf, .hbf, .ccm and .mcm paths join encryptCollection whatever their
                        // load type; .clm joins only when typed Encryption.
                        if (code.Path.ToLower().LastIndexOf(".paf") > 0)
                            encryptCollection.Add(code.Path);
                        if (code.Path.ToLower().LastIndexOf(".hbf") > 0)
                            encryptCollection.Add(code.Path);
                        if (code.Path.ToLower().LastIndexOf(".ccm") > 0 || code.Path.ToLower().LastIndexOf(".mcm") > 0)
                            encryptCollection.Add(code.Path);
                        if (code.Path.ToLower().LastIndexOf(".dss") > 0 && code.LoadCodeValue == LoadCodeType.RadioFirmware)
                            dsspCollection.Add(code.Path);
                        // On non-COM connections, .cmp firmware, .ess/.dsp encryption and .dss
                        // CH100 firmware all go to the XG100M bucket.
                        if (code.Path.ToLower().LastIndexOf(".cmp") > 0 && code.LoadCodeValue == LoadCodeType.RadioFirmware && !COM)
                            _dspCollection.Add(code.Path);

                        if (code.Path.ToLower().LastIndexOf(".ess") > 0 || code.Path.ToLower().LastIndexOf(".dsp") > 0)
                        {
                            if (code.LoadCodeValue == LoadCodeType.Encryption && !COM)
                                _dspCollection.Add(code.Path);
                        }
                        if (code.Path.ToLower().LastIndexOf(".dss") > 0 && code.LoadCodeValue == LoadCodeType.CH100Firmware)
                            _dspCollection.Add(code.Path);

                        // On COM, .cmp firmware, .dsp/.ess encryption and every COM-only
                        // application type go to erCodes. The enum name is stored in loadTypes in
                        // the same position, and the COM ordering step later matches on those
                        // names as strings.
                        if ((code.Path.ToLower().LastIndexOf(".cmp") > 0 && code.LoadCodeValue == LoadCodeType.RadioFirmware && COM)
                            || (code.Path.ToLower().LastIndexOf(".dsp") > 0 && code.LoadCodeValue == LoadCodeType.Encryption && COM)
                            || (code.Path.ToLower().LastIndexOf(".ess") > 0 && code.LoadCodeValue == LoadCodeType.Encryption && COM)
                            || (code.LoadCodeValue == LoadCodeType.BurnApp || code.LoadCodeValue == LoadCodeType.BootApp
                                || code.LoadCodeValue == LoadCodeType.CH25MainApp || code.LoadCodeValue == LoadCodeType.CH721MainApp
                                || code.LoadCodeValue == LoadCodeType.MCU || code.LoadCodeValue == LoadCodeType.HHC731MainApp
                                || code.LoadCodeValue == LoadCodeType.OTP))
                        {
                            // Returning here when the user does not answer Yes abandons the whole
                            // request. The in-progress flag has not been set yet, so nothing needs
                            // resetting.
                            if (code.LoadCodeValue == LoadCodeType.BootApp)
                            {
                                String warning = Translator.Translate.Translate("LoadcodeBootAppWarning").ToString() + Environment.NewLine
                                                 + Translator.Translate.Translate("LoadcodeBootAppWarning2").ToString();

                                MessageBoxResult result = MessageBoxResult.OK;
                                result = RPMMessageBox.Show(warning, "Radio Personality Manager 2", MessageBoxButton.YesNo);
                                if (result != MessageBoxResult.Yes)
                                    return;
                            }
                            // erCodes and loadTypes are always appended together, so index i in
                            // one describes index i in the other.
                            erCodes.Add(code.Path);
                            loadTypes.Add(code.LoadCodeValue.ToString());
                        }
                    }
                }
                // Each test fires only while its own flag is still false. A radio whose family is
                // already flagged moves on to the later tests and can end up setting mdCheck, the
                // catch-all for radios matching none of the earlier tests. The radio type is
                // compared with the Description attribute text of the Radios enum member.
                foreach (RadioConnection con in _selectedConnections)
                {
                    //Getting selected Radio Firm
                    if ((stCheck == false) && (con.RadioType == ((DescriptionAttribute)Radios.ID_XG100P_Radio.GetType().GetField(Radios.ID_XG100P_Radio.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description))
                        stCheck = true;
                    else
                    {
                        if ((bsCheck == false) && CommonFunctionalities.IsHPKFirmwareType(con.RadioName))
                        {
                            bsCheck = true;
                            checkForXLFirmware = true;
                        }
                        else if ((acCheck == false) && CommonFunctionalities.IsLPKFirmwareType(con.RadioName))
                        {
                            acCheck = true;
                            checkForXLFirmware = true;
                        }
                        else if ((elqfrCheck == false) && CommonFunctionalities.IsHPKAndLPKFirmwareType(con.RadioName))
                        {
                            elqfrCheck = true;
                            checkForXLFirmware = true;
                        }
                        else if ((nxCheck == false) && (con.RadioType == ((DescriptionAttribute)Radios.XG100M.GetType().GetField(Radios.XG100M.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description))
                            nxCheck = true;
                        else
                            mdCheck = true;

                        // While no XG100P has been seen, the loop skips the early-exit test, so it
                        // only stops early after stCheck and all the other flags are set.
                        if (!stCheck)
                            continue;
                    }

                    // Breaking once every flag is set only saves time; with all flags true, no
                    // later connection can change the checks below.
                    if (checkForXLFirmware && mdCheck && nxCheck && bsCheck && acCheck && elqfrCheck)
                        break;
                }

                //to Allow Multiple Encryption files for XL
                if (!(checkForXLFirmware) && encryptCollection.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("XLRadioNotSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                if (!bsCheck && !elqfrCheck && hpkfiles33.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("InvalidFirmwareSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                if (!acCheck && !elqfrCheck && lpkfiles33.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("InvalidFirmwareSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                if (!stCheck && dsspCollection.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("XG100PortableNotSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                // COM files in erCodes need a radio from the catch-all mdCheck group.
                if (!mdCheck && erCodes.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("XGRadiosNotSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                if (!nxCheck && _dspCollection.Count > 0)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("XG100MobileNotSelected").ToString(),
                        MessageBoxButton.OK);
                    return;
                }
                // Set only after all validation passes. The catch block clears it again if
                // dispatch throws.
                IsRadioOperationInProgress = true;
                RadioOperationChanged?.Invoke(CurrentRadioOperation, true);
                foreach (RadioConnection con in _selectedConnections)
                {
                    // Reused for each radio: cleared and refilled so the arrays passed to LoadCode
                    // hold exactly this radio's connection.
                    selectedConnections.Clear();
                    selectedConnections.Add(con.con);
                    if (COM)
                    {
                        // Copies of erCodes and loadTypes are reordered here, so every radio
                        // starts from the original order and the shared lists stay unchanged.
                        String[] radioCodes = erCodes.ToArray();
                        List<String> code_type = new List<String>(loadTypes);

                        String burnAppPath = "";
                        String bootAppPath = "";
                        String firmwarePath = "";
                        String ch25MainAppPath = "";
                        String ch721MainAppPath = "";
                        String mcuPath = "";
                        String hhc731MainAppPath = "";
                        String otpPath = "";
                        String firstEncryptionPath = String.Empty;
                        String secondEncryptionPath = String.Empty;
                        //Logic for ordering to MCU, HHC731 MainApp and OTP
                        for (int i = 0; i < radioCodes.Length; i++)
                        {
                            if (code_type[i] == "BurnApp")
                                burnAppPath = radioCodes[i];
                            if (code_type[i] == "BootApp")
                                bootAppPath = radioCodes[i];
                            if (code_type[i] == "RadioFirmware")
                                firmwarePath = radioCodes[i];
                            if (code_type[i] == "CH25MainApp")
                                ch25MainAppPath = radioCodes[i];
                            if (code_type[i] == "CH721MainApp")
                                ch721MainAppPath = radioCodes[i];
                            if (code_type[i] == "MCU")
                                mcuPath = radioCodes[i];
                            if (code_type[i] == "HHC731MainApp")
                                hhc731MainAppPath = radioCodes[i];
                            if (code_type[i] == "OTP")
                                otpPath = radioCodes[i];
                            if (code_type[i] == "Encryption" && firstEncryptionPath == String.Empty)
                                firstEncryptionPath = radioCodes[i];
                            else if (code_type[i] == "Encryption" && secondEncryptionPath == String.Empty && firstEncryptionPath != String.Empty)
                                secondEncryptionPath = radioCodes[i];
                        }
                        // Writes the paths back in a fixed order: BurnApp, BootApp, firmware
                        // (relabelled "ECP"), CH25, CH721, MCU, HHC731, encryption (relabelled
                        // "XGEncryption"), and OTP last. Example: checked order [OTP, firmware,
                        // BurnApp] becomes paths [BurnApp, firmware, OTP] with types [BurnApp,
                        // ECP, OTP]. The limits above allow at most one file per type and two
                        // encryption files, so every slot is rewritten.
                        int index = 0;
                        if (burnAppPath != "")
                        {
                            // Writing slot 0 and setting index to 1 is the same as the index++
                            // pattern below, because index starts at 0.
                            radioCodes[0] = burnAppPath;
                            code_type[0] = "BurnApp";
                            index = 1;
                        }
                        if (bootAppPath != "")
                        {
                            radioCodes[index] = bootAppPath;
                            code_type[index] = "BootApp";
                            index++;
                        }
                        if (firmwarePath != "")
                        {
                            radioCodes[index] = firmwarePath;
                            code_type[index] = "ECP";
                            index++;
                        }
                        if (ch25MainAppPath != "")
                        {
                            radioCodes[index] = ch25MainAppPath;
                            code_type[index] = "CH25MainApp";
                            index++;
                        }
                        if (ch721MainAppPath != "")
                        {
                            radioCodes[index] = ch721MainAppPath;
                            code_type[index] = "CH721MainApp";
                            index++;
                        }
                        if (mcuPath != "")
                        {
                            radioCodes[index] = mcuPath;
                            code_type[index] = "MCU";
                            index++;
                        }
                        if (hhc731MainAppPath != "")
                        {
                            radioCodes[index] = hhc731MainAppPath;
                            code_type[index] = "HHC731MainApp";
                            index++;
                        }
                        if (firstEncryptionPath != String.Empty)
                        {
                            radioCodes[index] = firstEncryptionPath;
                            code_type[index] = "XGEncryption";
                            index++;
                        }
                        if (secondEncryptionPath != String.Empty)
                        {
                            radioCodes[index] = secondEncryptionPath;
                            code_type[index] = "XGEncryption";
                            index++;
                        }
                        if (otpPath != "")
                        {
                            radioCodes[index] = otpPath;
                            code_type[index] = "OTP";
                            index++;
                        }

                        // Inside this COM branch the connection type only feeds the status update;
                        // the LoadCode call below passes RadioConnType.COM directly.
                        RadioConnType connType = RadioConnType.USBorTCPIP;
                        if (USB)
                            connType = RadioConnType.USBorTCPIP;
                        else if (COM)
                            connType = RadioConnType.COM;
                        else
                            connType = RadioConnType.TCPIP;

                        // Marks the radio's COM device path as busy before loading. The cast
                        // expects the connection of a COM radio to be a COMConnection.
                        if (COM)
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, ((COMConnection)selectedConnections[0]).COMDevicePath, connType);
                        // _waitForUpgrade is passed as the last argument for COM loads, where the
                        // other branches pass true.
                        ConnectionManager.GetConnectionManager().LoadCode(RadioConnType.COM, selectedConnections.ToArray(),
                            radioCodes, code_type.ToArray(), _waitForUpgrade);
                    }
                    else
                    {
                        // When CCM software is being loaded, a radio is accepted only with a
                        // non-empty LTE part number that contains neither "N/A" nor the listed
                        // value. Otherwise a message is shown and this radio is skipped while the
                        // loop continues with the next one.
                        if (CCMLoadcode > 0)
                        {
                            // _ccmCodeLoadConn keeps the ESN of the most recent accepted radio, so
                            // with several CCM radios it ends up holding the last one.
                            if (!String.IsNullOrEmpty(con.LTE_PN) && !con.LTE_PN.Contains("N/A") && !con.LTE_PN.Contains("14013-0400"))
                                _ccmCodeLoadConn = con.ESN;
                            else
                            {
                                RPMMessageBox.Show(Translator.Translate.Translate("NonCCMRadio").ToString(),
                                    MessageBoxButton.OK);
                                continue;
                            }
                        }

                        // One non-COM radio can get several LoadCode calls, one for each family
                        // list it matches, each with its own connection type: USB, otherwise
                        // TCP/IP.
                        if (con.RadioType == ((DescriptionAttribute)Radios.ID_XG100P_Radio.GetType().GetField(Radios.ID_XG100P_Radio.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description)
                        {
                            RadioConnType connType = RadioConnType.USBorTCPIP;
                            if (USB)
                                connType = RadioConnType.USBorTCPIP;
                            else
                                connType = RadioConnType.TCPIP;

                            // The XG100P call gets the whole dsspCollection even when it is empty.
                            ConnectionManager.GetConnectionManager().LoadCode(connType,
                                selectedConnections.ToArray(), dsspCollection.ToArray(), null, true);
                        }
                        // HPK and LPK firmware packages are added to a per-radio copy of the
                        // encryption file list. This lets XL radios receive them in a single load
                        // call.
                        List<String> radioEncryptCollection = new List<String>(encryptCollection);
                        // A combined HPK/LPK radio gets both the .hpk and the .lpk files added to
                        // its copy.
                        if (CommonFunctionalities.IsHPKFirmwareType(con.RadioName) || CommonFunctionalities.IsHPKAndLPKFirmwareType(con.RadioName))
                        {
                            if (hpkfiles33.Count > 0)
                                foreach (String str in hpkfiles33)
                                    radioEncryptCollection.Add(str);
                        }
                        if (CommonFunctionalities.IsLPKFirmwareType(con.RadioName) || CommonFunctionalities.IsHPKAndLPKFirmwareType(con.RadioName))
                        {
                            if (lpkfiles33.Count > 0)
                                foreach (String str in lpkfiles33)
                                    radioEncryptCollection.Add(str);
                        }
                        //For XL XL600 UXXI
                        if (CommonFunctionalities.IsXLType(con.RadioType) && radioEncryptCollection.Count > 0)
                        {
                            RadioConnType connType = RadioConnType.USBorTCPIP;
                            if (USB)
                                connType = RadioConnType.USBorTCPIP;
                            else
                                connType = RadioConnType.TCPIP;
                            ConnectionManager.GetConnectionManager().LoadCode(connType, selectedConnections.ToArray(), radioEncryptCollection.ToArray(), null, true);
                        }

                        // XG100M radios get the _dspCollection bucket built for non-COM
                        // connections.
                        if (con.RadioType == ((DescriptionAttribute)Radios.XG100M.GetType().GetField(Radios.XG100M.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description)
                        {
                            RadioConnType connType = RadioConnType.USBorTCPIP;
                            if (USB)
                                connType = RadioConnType.USBorTCPIP;
                            else
                                connType = RadioConnType.TCPIP;

                            ConnectionManager.GetConnectionManager().LoadCode(connType,
                                selectedConnections.ToArray(), _dspCollection.ToArray(), null, true);
                        }
                    }
                }
                // The exit trace is reached only on the success path; the early returns above skip
                // it.
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                    "RadioOperationViewModel", new object[] { "WriteLoadCode()" });
            }
            catch (Exception err)
            {
                // Clears the in-progress state and tells listeners the operation ended, but only
                // if dispatch had started. The exception is then logged and rethrown to the
                // caller.
                if (this.IsRadioOperationInProgress)
                {
                    this.IsRadioOperationInProgress = false;
                    RadioOperationChanged?.Invoke(CurrentRadioOperation, false);
                }
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, err, String.Empty);
                Logger.Error(Logger.ScreenType.View,
                    "RadioOperationViewModel", new object[] { "WriteLoadCode()", "throw Exception" });
                throw;
            }
        }

        /// <summary>
        /// Raises change notifications so bound views re-read LoadCodeList, ItemCount and
        /// AllLoadCodes after the underlying list changes.
        /// </summary>
        public void BindLoadCode()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                "RadioOperationViewModel", new object[] { "BindLoadCode()" });
            NotifyOfPropertyChange("LoadCodeList");
            NotifyOfPropertyChange("ItemCount");
            NotifyOfPropertyChange("AllLoadCodes");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                "RadioOperationViewModel", new object[] { "BindLoadCode()" });
        }

        /// <summary>
        /// Removes the first entry in _loadCodeList whose FileName equals the given entry's
        /// FileName, then rebinds the views. Any exception is logged and swallowed here, unlike
        /// WriteLoadCode.
        /// </summary>
        public void RemoveLoadCodeCollection(LoadCodeInfo loadCodeInfo)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel,
                    "RadioOperationViewModel", new object[] { "RemoveLoadCodeCollection(LoadCodeInfo^ loadCodeInfo)" });
                // Removal is attempted only when _radioCodes is non-null. BindLoadCode still runs
                // either way.
                if (_radioCodes != null)
                {
                    foreach (LoadCodeInfo li in _loadCodeList)
                    {
                        // Matching is by FileName, so two entries with the same file name in
                        // different folders cannot be told apart, and only the first one is
                        // removed.
                        if (li.FileName == loadCodeInfo.FileName)
                        {
                            _loadCodeList.Remove(li);
                            // The loop stops right after the removal, so enumeration does not
                            // continue over a collection that has just changed.
                            break;
                        }
                    }
                }
                // Runs even when nothing was removed, which refreshes the bound counts either way.
                BindLoadCode();
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel,
                    "RadioOperationViewModel", new object[] { "RemoveLoadCodeCollection(LoadCodeInfo^ loadCodeInfo)" });
            }
            catch (Exception obj)
            {
                // Errors are only logged, so a failed removal leaves the list as it was without
                // telling the caller.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, obj, String.Empty);
            }
        }
    }
}
