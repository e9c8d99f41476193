/*
 * Handles the user-profile and load-code work of the radio operations screen. It lets the user
 * pick a load-code file whose dialog filter and allowed extension depend on the chosen code type
 * and radio kind, and it writes, activates, removes, deactivates and extracts user profiles on the
 * selected radios. Most radio operations turn SelectedConnections into an array of underlying
 * connections, choose the link type from the USB and COM flags, and hand profile names to the
 * ConnectionManager singleton. Most failures are logged and swallowed, but WriteUPToRadio
 * rethrows. UpdateUserProfileList raises UpdateRadioUserProfileList so listeners can refresh their
 * profile lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows;
using System.Runtime.InteropServices;
using RPM2_RadioOperations;
using RPM2_Utilities;
using Caliburn.Micro;

namespace RPM2_ViewModel
{   
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Backing delegate for UpdateRadioUserProfileList. It is null until the first handler is
        /// added and becomes null again when the last one is removed, which is why the raise method
        /// checks it before calling.
        /// </summary>
        private EventHandler _updateRadioUserProfileList;

        /// <summary>
        /// Listeners are called only through raise_UpdateRadioUserProfileList, which
        /// UpdateUserProfileList invokes with a null sender and null event args.
        /// </summary>
        public event EventHandler UpdateRadioUserProfileList
        {
            // The accessors are marked Synchronized, so adding or removing a handler locks on this
            // instance. Subscribers added from different threads cannot lose each other's delegate
            // when Delegate.Combine or Delegate.Remove rebuilds _updateRadioUserProfileList.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _updateRadioUserProfileList = (EventHandler)Delegate.Combine(_updateRadioUserProfileList, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _updateRadioUserProfileList = (EventHandler)Delegate.Remove(_updateRadioUserProfileList, value);
            }
        }

        /// <summary>
        /// Maps the selected code name to a LoadCodeType, opens a file dialog filtered for that
        /// type, and checks the chosen file in two stages. The extension must first be in the
        /// general list of load-code extensions, then in the set allowed for the type. Each
        /// rejection shows a message, clears LoadCodePathName and returns. Only a file that passes
        /// both stages is stored and passed on to AddLoadCode. Any exception is logged and not
        /// rethrown.
        /// </summary>
        public void BrowseLoadCodeFile()
        {
            try
            {
                // Keeps the enum's zero value if SelectedRadioCode matches none of the translated
                // names below.
                LoadCodeType loadCode = default(LoadCodeType);

                // A blank or whitespace-only selection stops here with a prompt. A null
                // SelectedRadioCode makes Trim throw, and the catch block logs it.
                if (SelectedRadioCode.Trim().Length == 0)
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SelectRadioCode").ToString(), MessageBoxButton.OK);
                    return;
                }

                // Each comparison is against the translated display text, so the match is exact
                // and case-sensitive in the current UI language. The first matching name wins.
                if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeRdFirmware").ToString()) //Rd Firmware
                {
                    loadCode = LoadCodeType.RD_FIRMWARE;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeEncryption").ToString()) //Encryption
                {
                    loadCode = LoadCodeType.Encryption;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTEPEMSoftware").ToString()) //LTE PEM
                {
                    loadCode = LoadCodeType.LTE_PEM;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeBurnApp").ToString()) //Burnapp
                {
                    loadCode = LoadCodeType.BurnApp;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeBootApp").ToString()) //BootApp
                {
                    loadCode = LoadCodeType.BootApp;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH25MainApp").ToString()) //APP_DSP
                {
                    loadCode = LoadCodeType.APP_DSP;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH721MainApp").ToString())//CCM_APP
                {
                    loadCode = LoadCodeType.CCM_APP;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH100Firmware").ToString())//CH100
                {
                    loadCode = LoadCodeType.CH100;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeMCU").ToString())//MCU
                {
                    loadCode = LoadCodeType.MCU;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeHHC731MainApp").ToString())//XL_HHC_APP_DSP
                {
                    loadCode = LoadCodeType.XL_HHC_APP_DSP;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeOTP").ToString())//OTP
                {
                    loadCode = LoadCodeType.OTP;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTECCMSoftware").ToString())//LTECCM
                {
                    loadCode = LoadCodeType.LTECCM;
                }
                else if (SelectedRadioCode == RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTECCMApplication").ToString())//SECURITY_CONTROLLER
                {
                    loadCode = LoadCodeType.SECURITY_CONTROLLER;
                }

                string path=string.Empty;
                bool isLTECCM = false;
                bool isMRPHPLTECC = false;
                // The XL and no-RF-DSP flags are taken from the first selected connection only,
                // and only for non-COM links with at least one connection. Otherwise both stay
                // false, and the non-XL dialog filters are used.
                if (!COM && _selectedConnections != null && _selectedConnections.Count > 0)
                {
                    isLTECCM = CommonFunctionalities.IsXLType(_selectedConnections[0].RadioType);
                    isMRPHPLTECC = CommonFunctionalities.IsNoRFDSPType(_selectedConnections[0].RadioName);
                }

                // The filter strings use the Windows file dialog format of description and pattern
                // pairs separated by bars. An empty path afterwards means no file was chosen, and
                // the method then does nothing more.
                if (loadCode == LoadCodeType.Encryption)
                {
                    if (isLTECCM == true)
                    {
                        path = CommonFunctionalities.OpenDlg(false, "CLM files (*.clm)|*.clm");
                    }
                    else
                    {
                        path = CommonFunctionalities.OpenDlg(false, "ESS files (*.ess)|*.ess|DSP files (*.dsp)|*.dsp");
                    }
                }
                else if (loadCode == LoadCodeType.RD_FIRMWARE)
                {
                    if (isLTECCM == true)
                    {
                        // Both branches offer the same two extensions. The order only decides
                        // which pair comes first in the filter string, with .lpk listed first for
                        // no-RF-DSP radios and .hpk first for other XL radios.
                        if (isMRPHPLTECC)
                            path = CommonFunctionalities.OpenDlg(false, "LPK files (*.lpk)|*.lpk|HPK files(*.hpk)|*.hpk");
                        else
                            path = CommonFunctionalities.OpenDlg(false, "HPK files(*.hpk)|*.hpk|LPK files (*.lpk)|*.lpk");
                    }
                    else
                    {
                        path = CommonFunctionalities.OpenDlg(false, "CMP files (*.cmp)|*.cmp");
                    }
                }
                else if (loadCode == LoadCodeType.LTE_PEM)
                {
                    path = CommonFunctionalities.OpenDlg(false, "PAF files (*.paf)|*.paf");
                }
                else if (loadCode == LoadCodeType.BootApp)
                {
                    path = CommonFunctionalities.OpenDlg(false, "out files (*.out)|*.out");
                }
                else if (loadCode == LoadCodeType.BurnApp || loadCode == LoadCodeType.APP_DSP
                            || loadCode == LoadCodeType.CCM_APP || loadCode == LoadCodeType.MCU
                            || loadCode == LoadCodeType.XL_HHC_APP_DSP || loadCode == LoadCodeType.OTP)
                {
                        path = CommonFunctionalities.OpenDlg(false, "cmp files (*.cmp)|*.cmp");
                }
                else if (loadCode == LoadCodeType.CH100)
                {
                    path = CommonFunctionalities.OpenDlg(false, "DSS files (*.dss)|*.dss");
                }
                else if (loadCode == LoadCodeType.LTECCM)
                {
                    // The LTECCM dialog depends on the first connection's radio type. Mobile XL
                    // radios get the .mcm filter, and all others get .ccm.
                    if (CommonFunctionalities.IsXLMobile(_selectedConnections[0].RadioType))
                    {
                        path = CommonFunctionalities.OpenDlg(false, "Mobile CCM files (*.mcm)|*.mcm");
                    }
                    else
                    {
                        path = CommonFunctionalities.OpenDlg(false, "CCM files (*.ccm)|*.ccm");
                    }
                }
                else if (loadCode == LoadCodeType.SECURITY_CONTROLLER)
                {
                    path = CommonFunctionalities.OpenDlg(false, "HBF files (*.hbf)|*.hbf");
                }

                if (!String.IsNullOrEmpty(path))
                {
                    // The extension is taken from the last dot and lowercased, so "fw.v2.CMP"
                    // gives ".cmp". A name with no dot makes LastIndexOf return -1, which
                    // Substring rejects with an exception that the catch block logs.
                    string ext = path.Substring(path.LastIndexOf(".")).ToLower();
                    // Every extension that any code type accepts. A file outside this list gets
                    // the generic InvalidFile message before any type-specific check runs.
                    List<string> loadCodesList = new List<string>();
                    loadCodesList.Add(".tgz");
                    loadCodesList.Add(".ess");
                    loadCodesList.Add(".dss");
                    loadCodesList.Add(".clm");
                    loadCodesList.Add(".hpk");
                    loadCodesList.Add(".paf");
                    loadCodesList.Add(".cmp");
                    loadCodesList.Add(".out");
                    loadCodesList.Add(".dsp");
                    loadCodesList.Add(".ccm");
                    loadCodesList.Add(".lpk");
                    loadCodesList.Add(".mcm");
                    loadCodesList.Add(".hbf");

                    if (!loadCodesList.Contains(ext))
                    {
                        MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InvalidFile").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }

                    // The per-type checks are needed because a typed file name can bypass the
                    // dialog filter. They can also be wider than the filter: RD_FIRMWARE accepts
                    // .dss, .tgz, .hpk, .lpk and .cmp even though its dialog offers fewer.
                    if (loadCode == LoadCodeType.Encryption)
                    {
                        if (ext.ToLower() != ".ess" && ext.ToLower() != ".clm" && ext.ToLower() != ".dsp")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SelectEss").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.RD_FIRMWARE)
                    {
                        if (ext.ToLower() != ".dss" && ext.ToLower() != ".tgz" && ext.ToLower() != ".hpk" && ext.ToLower() != ".lpk" && ext.ToLower() != ".cmp")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SelectDss").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }

                    }
                    else if (loadCode == LoadCodeType.LTE_PEM)
                    {
                        if (ext.ToLower() != ".paf")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selectpaf").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.BootApp)
                    {
                        if (ext.ToLower() != ".out")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selectout").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.BurnApp || loadCode == LoadCodeType.APP_DSP
                            || loadCode == LoadCodeType.CCM_APP || loadCode == LoadCodeType.MCU
                            || loadCode == LoadCodeType.XL_HHC_APP_DSP || loadCode == LoadCodeType.OTP)
                    {
                        if (ext.ToLower() != ".cmp")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selectcmp").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.CH100)
                    {
                        if (ext.ToLower() != ".dss")
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SelectDssforCH100").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.LTECCM)
                    {
                        // The required extension follows the radio kind. Portable XL radios need
                        // .ccm and mobile XL radios need .mcm. A radio that is neither passes with
                        // any extension from the general list.
                        if (ext.ToLower() != ".ccm" && CommonFunctionalities.IsXLPortable(_selectedConnections[0].RadioType))
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selectccm").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                        else if (ext.ToLower() != ".mcm" && CommonFunctionalities.IsXLMobile(_selectedConnections[0].RadioType))
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selectmcm").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;
                        }
                    }
                    else if (loadCode == LoadCodeType.SECURITY_CONTROLLER)
                    {
                        // The .hbf requirement applies only when the first connection is an XL
                        // type. Other radios accept any extension from the general list.
                        if (ext.ToLower() != ".hbf" && CommonFunctionalities.IsXLType(_selectedConnections[0].RadioType))
                        {
                            MessageBoxResult result = RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("Selecthbf").ToString(), MessageBoxButton.OK);
                            LoadCodePathName = string.Empty;
                            return;

                        }
                    }

                    // The path is stored only after every check has passed, and AddLoadCode runs
                    // after LoadCodePathName is set.
                    LoadCodePathName = path;
                    AddLoadCode();
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Prepares the user-profile screen. It sets the translated operation title, rebinds the
        /// profile list and clears the select-all flag. Errors are logged rather than thrown.
        /// </summary>
        public void InitUserProfile()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "InitUserProfile()");
                OperationName = RPM2_Utilities.Translator.Translate.Translate("UserProfile").ToString();
                BindUserProfileList();
                IsAllManageUPChecked = false;
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "InitUserProfile()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Writes every selected user profile to the selected radios. The write is refused as a
        /// whole if any selected profile is the covert or none profile. When several radios are
        /// connected over USB, XL mobile CH radios are left out and their ESNs are reported, while
        /// the remaining radios are still written. Unlike most methods here, exceptions are logged
        /// and rethrown to the caller.
        /// </summary>
        public void WriteUPToRadio()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "WriteToRadio()");
                List<string> userProfileList = null;
                List<RPM2_RadioOperations.Connection> connList = new List<RPM2_RadioOperations.Connection>();
                List<string> writeProfileList = null;
                ObservableCollection<object> writeProfileData = null;
                StringBuilder CannotSelectRadioString = null;
                string tempString = string.Empty;
                CannotSelectRadioString = new StringBuilder();
                writeProfileList = new List<string>();
                writeProfileData = new ObservableCollection<object>();
                bool isWarned = false;
                // With no profiles selected, nothing is sent and only the trace entries are
                // written.
                if (SelectedUserProfiles.Count > 0)
                {
                    //Detect if there's any covert UP or none UP
                    foreach (object selectedUserProfile in SelectedUserProfiles)
                    {
                        // The names are compared in uppercase, so "COVERT" and "covert" both
                        // match. One such profile aborts the write before anything is queued, and
                        // the write button is re-enabled so the user can correct the selection.
                        if (((UserProfileViewModel)selectedUserProfile).Name.ToUpper() == CommonFunctionalities.Covert.ToUpper()
                                || ((UserProfileViewModel)selectedUserProfile).Name.ToUpper() == CommonFunctionalities.None.ToUpper())
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("CovertWriteValidation").ToString(), RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                            IsWriteUPBtnEnable = true;
                            return;
                        }
                        else
                        {
                            // Names and data are added in the same iteration, so index i in
                            // writeProfileList and writeProfileData refers to the same profile.
                            writeProfileList.Add(((UserProfileViewModel)selectedUserProfile).Name);
                            writeProfileData.Add(((UserProfileViewModel)selectedUserProfile).UserprofileData);
                        }
                    }

                    foreach (RadioConnection con in SelectedConnections)
                    {
                        isWarned = false;
                        // The XL mobile CH exclusion applies only to a multi-radio USB selection.
                        // A single radio, or any LAN selection, adds every connection.
                        if ((SelectedConnections.Count > 1 && USB))
                        {
                            if (CommonFunctionalities.IsXLMobileCH(con.RadioName))
                            {
                                CannotSelectRadioString.Append(con.ESN).Append(",");
                                isWarned = true;
                            }
                            else
                            {
                                if (con.con.UserProfileList != null)
                                    userProfileList = new List<string>(con.con.UserProfileList);
                                else
                                    userProfileList = new List<string>();

                                connList.Add(con.con);
                            }
                        }
                        else
                        {
                            if (con.con.UserProfileList != null)
                                userProfileList = new List<string>(con.con.UserProfileList);
                            else
                                userProfileList = new List<string>();

                            connList.Add(con.con);
                        }
                    }

                    // Drops the trailing comma left by the ESN loop, for example "A1,B2," (length
                    // 6) becomes "A1,B2" (length 5). The warning is shown before the write, and
                    // the write still goes ahead for the remaining connections.
                    if ((USB && CannotSelectRadioString.Length > 0))
                    {
                        int CannotSelectRadioStringCount = CannotSelectRadioString.Length;
                        --CannotSelectRadioStringCount;
                        CannotSelectRadioString.Length = CannotSelectRadioStringCount;
                        ConnectionManager.ShowMessageBox(string.Format(RPM2_Utilities.Translator.Translate.Translate("CannotProgramForCH").ToString(), CannotSelectRadioString.ToString()), RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                    }

                    // Only USB or LAN is chosen here, and the COM flag is not consulted, unlike in
                    // RemoveSelectedUserProfileFiles.
                    RadioConnType connType = RadioConnType.USB;
                    if (!USB)
                        connType = RadioConnType.LAN;

                    //LTE_UP
                    ConnectionManager.GetConnectionManager().SaveBinaryFile = SaveBinaryFile;
                    // SaveBinaryFile is copied to the manager just before this call so the write
                    // uses the current setting. The profile names go as an array, while the
                    // profile data goes as the parallel collection built above.
                    ConnectionManager.GetConnectionManager().WriteUPRadio(connType, connList.ToArray(), writeProfileList.ToArray(), writeProfileData);
                }
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "WriteToRadio()");
            }
            catch (Exception)
            {
                // Logs the failure and closes the trace, then rethrows with the original stack so
                // the caller must handle the exception.
                Logger.Error(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "WriteUPToRadio()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "WriteUPToRadio()");
                throw;
            }
        }

        /// <summary>
        /// Activates a single profile, named by listItem, on every selected connection. The link is
        /// USB when the USB flag is set and LAN otherwise. Errors are logged and not rethrown.
        /// </summary>
        public void ActivateSelectedUserProfileFile(RadioUserProfileInformation listItem)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ActivateSelectedUserProfileFile()");
                int[] selectedIndex = {_selectedIndex};  
                List<String> selList = new List<string>();
                selList.Add(listItem.UserProfileName);
                List<RPM2_RadioOperations.Connection> connList = new List<RPM2_RadioOperations.Connection>();
                foreach (RadioConnection con in SelectedConnections)
                {
                    connList.Add(con.con);
                }
                RadioConnType connType = RadioConnType.LAN;
                if (USB)
                {
                    connType = RadioConnType.USB;
                }
                
                // Add
                if (selList.Count > 0)
                {
                    // Activate and remove share ActivateorRemoveFiles. This call passes true as
                    // the first flag, while RemoveSelectedUserProfileFiles passes false, and both
                    // pass true as the second.
                    ConnectionManager.GetConnectionManager().ActivateorRemoveFiles(connType, connList.ToArray(), selList.ToArray(), true, true);
                }
                
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ActivateSelectedUserProfileFile()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Deactivates the user profile only on the first selected connection, over USB or LAN. An
        /// empty or null selection sends nothing.
        /// </summary>
        public void DeactivateUserProfile()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "DeactivateUserProfile()");
                RadioConnType connType = RadioConnType.LAN;
                if (USB)
                {
                    connType = RadioConnType.USB;
                }

                if (SelectedConnections != null && SelectedConnections.Count > 0 && SelectedConnections[0] != null)
                    ConnectionManager.GetConnectionManager().Deactivate(connType, SelectedConnections[0].con);
                
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "DeactivateUserProfile()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Removes the named profiles from every selected connection. A null or empty list does
        /// nothing. This method alone also picks a COM link, used when USB is off and COM is on.
        /// </summary>
        public void RemoveSelectedUserProfileFiles(List<string> selList)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RemoveSelectedUserProfileFiles(List<String^>^ selList)");
                
                if (selList != null && selList.Count > 0)
                {
                    int[] selectedIndex = {_selectedIndex};
                    List<RPM2_RadioOperations.Connection> connList = new List<RPM2_RadioOperations.Connection>();
                    foreach (RadioConnection con in SelectedConnections)
                    {
                        connList.Add(con.con);
                    }

                    RadioConnType connType = RadioConnType.LAN;
                    if (USB)
                    {
                        connType = RadioConnType.USB;
                    }
                    else 
                    {
                        if (COM)
                        {
                            connType = RadioConnType.COM;
                        }
                    }
                    ConnectionManager.GetConnectionManager().ActivateorRemoveFiles(connType, connList.ToArray(), selList.ToArray(), false, true);
                    // The exit trace is written only when a removal was sent, so an empty list
                    // leaves an enter entry with no exit.
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "RemoveSelectedUserProfileFiles(List<String^>^ selList)");
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }

        /// <summary>
        /// Starts extracting the checked profiles from the selected radios. It stops quietly if
        /// none are checked, and shows a message if the already opened count plus the checked count
        /// would pass the allowed maximum. Before the request it records which radio is being read
        /// and raises the read-in-progress notification. Exceptions are logged and swallowed.
        /// </summary>
        public void ExtractAndSaveSelectedUPFiles(int openedUPCount)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ExtractAndSaveSelectedUPFiles(int openedUPCount)");
            List<String> selList = null;
            try
            {
                selList = new List<string>();
                foreach (RadioUserProfileInformation item in RadioUserProfileList)
                {
                    if (item.IsChecked)
                    {
                        selList.Add(item.UserProfileName);
                    }
                }

                // Zero checked items ends the method early with only the exit trace.
                if (selList.Count <= 0)
                {
                    Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ExtractAndSaveSelectedUPFiles()");
                    return;
                }

                // For example, with 8 profiles already open and 3 checked, 11 is compared against
                // CommonFunctionalities.MaxUPCount. Any total above it refuses the whole
                // extraction.
                if ((openedUPCount + selList.Count) > CommonFunctionalities.MaxUPCount)
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenedUPMaxLimit").ToString());
                    return;
                }

                List<RPM2_RadioOperations.Connection> connList = new List<RPM2_RadioOperations.Connection>();
                foreach (RadioConnection con in SelectedConnections)
                {
                    connList.Add(con.con);
                }

                RadioConnType connType = RadioConnType.LAN;
                if (USB)
                {
                    connType = RadioConnType.USB;
                }
                
                //Update esn 
                if (_selectedConnections[0].ESN.Length > 0)
                {
                    _radioInRead = _selectedConnections[0].ESN;
                }
                else
                {
                    _radioInRead = _selectedConnections[0].ConnectionName;
                }

                // The backing field is set directly, so the property change notification has to be
                // raised by hand for bound views to see the read state.
                _isReadOperationInProgress = true;
                NotifyOfPropertyChange("IsReadOperationInProgress");

                // Only one ESN is passed, even though connList can hold several connections.
                string[] ESNList = {_radioInRead};
                ConnectionManager.GetConnectionManager().ExtractUP(connType, connList.ToArray(), selList.ToArray(), ESNList);
            }
            catch (Exception ex)
            {
                // Logs and returns without rethrowing. The early return skips the exit trace
                // written after the try block.
                Logger.Error(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ExtractAndSaveSelectedUPFiles()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ExtractAndSaveSelectedUPFiles(int openedUPCount)");
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
                return;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "ExtractAndSaveSelectedUPFiles()");
        }

        /// <summary>
        /// The bool is marshaled as a single byte when this method is called across a native
        /// boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckUPRemoveConditions(string userProfileName)
        {
            bool ret;
            Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "CheckUPRemoveConditions(String^ userProfileName)");
            MessageBoxResult result = RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("UserProfileRemoveConfirm").ToString(), userProfileName), MessageBoxButton.YesNo);
            // Returns true only when the user answers Yes and _filteredConnectionList is not null.
            // The confirmation dialog is shown in every case.
            if (_filteredConnectionList != null && result == MessageBoxResult.Yes)
                ret = true;
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Passes the sender and event args straight to the handlers. UpdateUserProfileList passes
        /// null for both, so handlers must not depend on them.
        /// </summary>
        protected void raise_UpdateRadioUserProfileList(System.Object value0, System.EventArgs value1)   
        {
            // The handler is copied to a local first. A Remove on another thread could set _updateRadioUserProfileList to
            // null between the null check and the call, and the copy keeps that from happening.
            EventHandler handler = _updateRadioUserProfileList;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Tells subscribers that the radio user profile list has changed. Exceptions thrown by
        /// handlers are caught and logged here, so they do not reach the caller.
        /// </summary>
        public void UpdateUserProfileList()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "UpdateUserProfileList()");
                raise_UpdateRadioUserProfileList(null, null);
                Logger.TraceExitMethod(Logger.ScreenType.RadioOperations, "RadioOperationViewModel", "UpdateUserProfileList()");    
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex);
            }
        }
    }
}
