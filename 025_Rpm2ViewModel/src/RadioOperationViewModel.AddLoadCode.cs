/*
 * Manages the list of load-code files that a radio operation will send, plus a few selection
 * checks and user-profile flags the view binds to. AddLoadCode turns the translated radio-code
 * choice into a LoadCodeType, checks the file extension against that type, rejects duplicates and
 * a full list, then appends to _loadCodeList and rebinds. InitLoadCode clears the inputs before
 * the first bind. The read-only properties scan _loadCodeList and _selectedConnections on every
 * read to report mixes the UI must react to, and ToggleCheck keeps the all-checked flag in step
 * with the individual check boxes.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Model;
using System.ComponentModel;
using System.Windows;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    #region RadioOperationViewModel
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// True only when the checked entries include at least one of the three LTE types (LTEApp,
        /// LTECCMSoftware, LTECCMApplication) and at least one entry of any other type. Unchecked
        /// entries are ignored and an empty list gives false. Example: checked {RdFirmware, LTEApp}
        /// gives true, while checked {LTEApp, LTECCMSoftware} gives false.
        /// </summary>
        public bool IsLTEandOtherRadioCodeSelected
        {
            get
            {
                bool LTEandOtherSelected = false;

                bool LTECodeSelected = false;
                bool otherCodeSelected = false;

                foreach (LoadCodeInfo l in _loadCodeList)
                {
                    if (l.IsChecked)
                    {
                        // Each flag latches once it is set, so a later entry of the other kind
                        // cannot clear it.
                        if (!otherCodeSelected)
                        {
                            otherCodeSelected = l.LoadCodeValue != LoadCodeType.LoadCodeLTEApp && l.LoadCodeValue != LoadCodeType.LoadCodeLTECCMSoftware &&
                                                      l.LoadCodeValue != LoadCodeType.LoadCodeLTECCMApplication;
                        }
                        if (!LTECodeSelected)
                        {
                            LTECodeSelected = l.LoadCodeValue == LoadCodeType.LoadCodeLTEApp || l.LoadCodeValue == LoadCodeType.LoadCodeLTECCMSoftware ||
                                                      l.LoadCodeValue == LoadCodeType.LoadCodeLTECCMApplication;
                        }
                        LTEandOtherSelected = LTECodeSelected && otherCodeSelected;
                        // Both kinds have been seen, so the answer cannot change and the scan
                        // stops early.
                        if (LTEandOtherSelected)
                        {
                            break;
                        }
                    }
                }
                return LTEandOtherSelected;
            }
        }

        /// <summary>
        /// Returns a status code rather than a bool: 1 when the selection holds both an XL-type
        /// radio and a Unity XG100AS radio, otherwise 2 when more than one Unity XG100AS radio is
        /// selected, otherwise 0. Example: two Unity radios and no XL radio give 2, one XL plus one
        /// Unity give 1, and a single Unity radio gives 0.
        /// </summary>
        public int CheckXL200AndUnitySelected
        {
            get
            {
                bool SelectXLType = false;

                int xl200Count = 0;

                bool SelectUnityType = false;

                foreach (RadioConnection r in _selectedConnections)
                {
                    // RadioType is compared as a string, so the Unity check reads the
                    // DescriptionAttribute text of Radios.UnityXG100AS through reflection on each
                    // pass and counts matches in xl200Count.
                    if (CommonFunctionalities.IsXLType(r.RadioType))
                    {
                        SelectXLType = true;
                    }
                    else if (r.RadioType == ((Radios.UnityXG100AS)
                                                         .GetType().GetField(Radios.UnityXG100AS.ToString())
                                                                 .GetCustomAttributes(typeof(DescriptionAttribute), false)
                        [0] as DescriptionAttribute).Description)
                    {
                        xl200Count = xl200Count + 1;
                        SelectUnityType = true;
                    }
                }
                // The mixed-type result takes priority, so a mix returns 1 even when the Unity
                // count is above one.
                if (SelectXLType && SelectUnityType)
                {
                    return 1;
                }
                else
                {
                    int xl200status;
                    xl200status = xl200Count > 1 ? 2 : 0;
                    return xl200status;
                }
            }
        }

        public List<UserProfileViewModel> SelectedUserProfiles
        {
            get
            {
                return _selectedUserProfiles;
            }
            set
            {
                _selectedUserProfiles = value;
                // Only replacing the list raises a change notification; adding to or removing from
                // the same list instance does not.
                this.NotifyOfPropertyChange(() => SelectedUserProfiles); 
            }
        }

        public bool IsWriteVisibleforUP
        {
            get
            {
                return _isWriteVisibleforUP;
            }
            set
            {
                _isWriteVisibleforUP = value;
                this.NotifyOfPropertyChange(() => IsWriteVisibleforUP);
            }
        }

        public bool IsReadVisibleforUP
        {
            get
            {
                return _isReadVisibleforUP;
            }
            set
            {
                _isReadVisibleforUP = value;
                this.NotifyOfPropertyChange(() => IsReadVisibleforUP);
            }
        }

        /// <summary>
        /// Computed on every read and never announced through change notification. A null or empty
        /// RadioUserProfileList gives false, and the loop stops at the first profile whose
        /// IsActiveUP is set.
        /// </summary>
        public bool IsAnyUPActive
        {
            get
            {
                bool result = false;
                if (RadioUserProfileList != null && RadioUserProfileList.Count > 0)
                {
                    foreach (RadioUserProfileInformation radioUP in RadioUserProfileList)
                    {
                        if (radioUP.IsActiveUP)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        public bool IsExportUPBtnEnable
        {
            get
            {
                return _isExportUPBtnEnabled;
            }

            set
            {
                _isExportUPBtnEnabled = value;
                this.NotifyOfPropertyChange(() => IsExportUPBtnEnable);
            }
        }

        /// <summary>
        /// Resets the chosen radio code and file path, sets the operation title from the translated
        /// "LoadCode" text, rebinds the list and refreshes IsLoadCodeEnabled. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void InitLoadCode()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RPM2VM, "RadioOperationViewModel", "InitLoadCode()");

                SelectedRadioCode = "";
                LoadCodePathName = "";

                OperationName = Translate.Translate("LoadCode").ToString();

                BindLoadCode();
                this.NotifyOfPropertyChange(() => IsLoadCodeEnabled);

                Logger.TraceExitMethod(Logger.ScreenType.RPM2VM, "RadioOperationViewModel", "InitLoadCode()");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);
            }
        }
    
        /// <summary>
        /// Adds one entry built from SelectedRadioCode and LoadCodePathName to _loadCodeList. Each
        /// rejection shows a message and returns before anything is added. Exceptions end up in the
        /// catch block and are only logged.
        /// </summary>
        public void AddLoadCode()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.RPM2VM, "RadioOperationViewModel", "AddLoadCode()");

                bool exist = false;

                // An empty or whitespace-only choice returns without touching either input.
                if (SelectedRadioCode.Trim().Length == 0)
                {
                    RPMMessageBox.Show(Translate.Translate("SelectRadioCode").ToString(), MessageBoxButton.OK);
                    return;
                }

                if (LoadCodePathName.Trim().Length == 0)
                {
                    RPMMessageBox.Show(Translate.Translate("SelectPath").ToString(), MessageBoxButton.OK);
                    return;
                }

                // LoadCodeNone stays in place when the chosen text matches none of the branches
                // below, and none of the extension checks apply to that type.
                LoadCodeType lType = new LoadCodeType();
                lType = LoadCodeType.LoadCodeNone;

                // The choice is matched against translated display strings, so matching follows
                // the Translator's current language, and the first matching branch decides the
                // type.
                if (SelectedRadioCode == Translate.Translate("LoadCodeRdFirmware").ToString())
                {
                    lType = LoadCodeType.LoadCodeRdFirmware;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeEncryption").ToString())
                {
                    lType = LoadCodeType.LoadCodeRdEncryption;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeLTEPEMSoftware").ToString())
                {
                    lType = LoadCodeType.LoadCodeLTEApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeCH100Firmware").ToString())
                {
                    lType = LoadCodeType.LoadCodeCH100Firmware;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeBurnApp").ToString())
                {
                    lType = LoadCodeType.LoadCodeBurnApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeBootApp").ToString())
                {
                    lType = LoadCodeType.LoadCodeBootApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeCH25MainApp").ToString())
                {
                    lType = LoadCodeType.LoadCodeCH25MainApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeCH721MainApp").ToString())
                {
                    lType = LoadCodeType.LoadCodeCH721MainApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeCH100Firmware").ToString() && !COM)
                {
                    lType = LoadCodeType.LoadCodeCH100Firmware;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeMCU").ToString())
                {
                    lType = LoadCodeType.LoadCodeMCU;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeHHC731MainApp").ToString())
                {
                    lType = LoadCodeType.LoadCodeHHC731MainApp;
                }
                else if (SelectedRadioCode == Translate.Translate("LoadCodeOTP").ToString())
                {
                    lType = LoadCodeType.LoadCodeOTP;
                }
                //XL200P : New function added
                else if (SelectedRadioCode == Translate.Translate("LoadCodeLTECCMSoftware").ToString())
                {
                    lType = LoadCodeType.LoadCodeLTECCMSoftware;
                }
                //XL200P : New function added
                else if (SelectedRadioCode == Translate.Translate("LoadCodeLTECCMApplication").ToString())
                {
                    lType = LoadCodeType.LoadCodeLTECCMApplication;
                }

                // The extension is taken from the last dot and includes it. For example
                // "D:\fw\app.CMP" gives ".CMP", which is lowered to ".cmp" for each comparison. A
                // path with no dot makes LastIndexOf return -1, so Substring throws and the
                // exception is only logged.
                string fileFormat = LoadCodePathName.Substring(LoadCodePathName.LastIndexOf("."));
                // Each failed extension check clears LoadCodePathName but keeps SelectedRadioCode,
                // so only the file has to be picked again.
                if (lType == LoadCodeType.LoadCodeRdEncryption)
                {
                    // Encryption accepts .ess, .clm or .dsp.
                    if (fileFormat.ToLower() != ".ess" && fileFormat.ToLower() != ".clm" && fileFormat.ToLower() != ".dsp")
                    {
                        RPMMessageBox.Show(Translate.Translate("SelectEss").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }
                else if (lType == LoadCodeType.LoadCodeRdFirmware)
                {
                    // Radio firmware accepts .dss, .tgz, .hpk, .lpk or .cmp.
                    if (fileFormat.ToLower() != ".dss" && fileFormat.ToLower() != ".tgz"
                        && fileFormat.ToLower() != ".hpk" && fileFormat.ToLower() != ".lpk"
                        && fileFormat.ToLower() != ".cmp")
                    {
                        RPMMessageBox.Show(Translate.Translate("SelectDss").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }

                }

                    //LTE PEM Software
                else if (lType == LoadCodeType.LoadCodeLTEApp)
                {
                    if (fileFormat.ToLower() != ".paf")
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selectpaf").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }

                    //Boot Application
                else if (lType == LoadCodeType.LoadCodeBootApp)
                {
                    if (fileFormat.ToLower() != ".out")
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selectout").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }
                else if (lType == LoadCodeType.LoadCodeBurnApp || lType == LoadCodeType.LoadCodeCH25MainApp || lType == LoadCodeType.LoadCodeCH721MainApp
                    || lType == LoadCodeType.LoadCodeMCU || lType == LoadCodeType.LoadCodeHHC731MainApp || lType == LoadCodeType.LoadCodeOTP)
                {
                    // These six types all require a .cmp file.
                    if (fileFormat.ToLower() != ".cmp")
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selectcmp").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }
                else if (lType == LoadCodeType.LoadCodeCH100Firmware)
                {
                    // CH100 firmware accepts only .dss.
                    if (fileFormat.ToLower() != ".dss")
                    {
                        RPMMessageBox.Show(Translate.Translate("SelectDssforCH100").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }
                else if (lType == LoadCodeType.LoadCodeLTECCMSoftware)
                {
                    // The required extension depends on the first selected connection only: an XL
                    // portable needs .ccm and an XL mobile needs .mcm. Other radio types accept
                    // any extension. With no selected connection the index throws, and the
                    // exception is only logged.
                    if (fileFormat.ToLower() != ".ccm" && (CommonFunctionalities.IsXLPortable(_selectedConnections[0].RadioType)))
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selectccm").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                    else if (fileFormat.ToLower() != ".mcm" && CommonFunctionalities.IsXLMobile(_selectedConnections[0].RadioType))
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selectmcm").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }
                else if (lType == LoadCodeType.LoadCodeLTECCMApplication)
                {
                    // .hbf is enforced only when the first selected connection is XL-type, and any
                    // extension passes otherwise.
                    if (fileFormat.ToLower() != ".hbf" && CommonFunctionalities.IsXLType(_selectedConnections[0].RadioType))
                    {
                        MessageBoxResult messageBoxResult = RPMMessageBox.Show(Translate.Translate("Selecthbf").ToString(), MessageBoxButton.OK);
                        LoadCodePathName = string.Empty;
                        return;
                    }
                }


                // With a null list nothing is added, but BindLoadCode and the notifications below
                // still run.
                if (_loadCodeList != null)
                {
                    foreach (LoadCodeInfo l in _loadCodeList)
                    {
                        // A duplicate needs the exact same path string and the same type, so the
                        // same file may be added again under a different type.
                        if (l.Path == LoadCodePathName && l.LoadCodeValue == lType)
                        {
                            exist = true;
                            break;
                        }
                    }
                    if (exist)
                    {
                        RPMMessageBox.Show(Translate.Translate("LoadCodeAlreadyExist").ToString(), MessageBoxButton.OK);
                        return;
                    }

                    // Runs after the duplicate check, so the list never grows past ten entries. A
                    // duplicate is reported as a duplicate even when the list is full.
                    if (_loadCodeList.Count >= 10)
                    {
                        RPMMessageBox.Show("Maximum limit of load code file is 10. You are trying to exceed the limit.", MessageBoxButton.OK);
                        return;
                    }

                    // Both inputs are cleared only after a successful add, so the next entry
                    // starts from an empty selection.
                    _loadCodeList.Add(new LoadCodeInfo(lType, LoadCodePathName));
                    SelectedRadioCode = "";
                    LoadCodePathName = string.Empty;
                }

                BindLoadCode();
                // Raised explicitly so the view clears its radio-code and path fields after the
                // inputs are reset.
                this.NotifyOfPropertyChange(() => SelectedRadioCode);
                this.NotifyOfPropertyChange(() => LoadCodePathName);

                Logger.TraceExitMethod(Logger.ScreenType.RPM2VM, "RadioOperationViewModel", "AddLoadCode()");
            }
            catch (Exception ex)
            {                
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex, string.Empty);

            }
        }

        /// <summary>
        /// Recomputes _allLoadCodes from the individual IsChecked values. It is true only when the
        /// list is non-empty and every entry is checked, and an empty or null list leaves it false.
        /// It writes the field directly and then announces AllLoadCodes, but only when the list is
        /// not null.
        /// </summary>
        public void ToggleCheck()
        {
            bool allChecked = true;

            _allLoadCodes = false;
            if (_loadCodeList != null)
            {
                foreach (LoadCodeInfo l in _loadCodeList)
                {
                    // Once an unchecked entry sets allChecked to false it stays false. The loop
                    // still visits every entry.
                    allChecked = l.IsChecked ? allChecked : false;
                }

                if (_loadCodeList.Count > 0 && allChecked)
                {
                    _allLoadCodes = true;
                }

                this.NotifyOfPropertyChange(() => AllLoadCodes);
            }
        }
    }
    #endregion RadioOperationViewModel
}
