/*
 * Handles several tasks for the radio operation screen: switching the connection type, importing a
 * compressed .xmz personality, checking frequency bands when the personality selection changes,
 * deciding whether a personality may be written under P25 access-control rules, and managing
 * voice-annunciation audio state. ConnectionChange raises _isConnectionChanged while it rebuilds
 * connections on the UI dispatcher, then refreshes radios-in-use and the view.
 * AACPermissionToWrite walks each P25 trunk system and combines IsP25WANESNMatch with
 * IsAnyWritePrivilege. The audio path setters reset the matching select-all checkboxes, and those
 * checkbox setters drive the button-enabled flags. InitVA asks the connection manager for
 * voice-annunciation data, resets the audio fields and rebinds the audio list on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using Rpm2_Model = RPM2_Model;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_RadioOperations;
using _ViewModel = RPM2_ViewModel.ViewModelBase;
using ManagedRadioConn;
using System.ComponentModel.Design;
using System.Windows.Controls;
using VoiceAnnunciationUtilities;
using Windows_Interop = System.Windows.Interop;
using static RPM2_RadioOperations.Connection;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        #region | Properties || VA Changes |

        /// <summary>
        /// Publishes an OverridesEventAgregator on the current personality view model's event
        /// aggregator, built with true and the radio name of the first selected connection. Any
        /// exception is logged and swallowed rather than rethrown, so callers never see a failure
        /// here.
        /// </summary>
        public void PublishClear()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "PublishClear()" });

            try
            {
                // Falls back to ID_None when the first selected entry is null, so the message is
                // still published with no radio type.
                Radios radioType = Radios.ID_None;
                if (this.SelectedConnections[0] != null)
                    radioType = this.SelectedConnections[0].con.RadioName;

                OverridesEventAgregator overrideInfo = new OverridesEventAgregator(true, radioType);

                PersonalityDistributor._currentPersViewModel._eventAggregator.Publish(overrideInfo);

                Logger.TraceExitMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "PublishClear()" });
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, e, String.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the connection list for the chosen connection type and refreshes the view. The
        /// _isConnectionChanged flag brackets the whole run so the connection checkbox handler
        /// skips its own update while the list is rebuilt. Exceptions are logged and rethrown to
        /// the caller.
        /// </summary>
        public void ConnectionChange(RadioConnType type, bool value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "ConnectionChange(RPM2_Utilities::RadioConnType,bool value)" });

            try
            {
                //For Blocking update in OnCheckboxChange event of Connections for this event
                _isConnectionChanged = true;

                //To preserve selected Wan in Case of ESk/Tek Encrypted Pers.
                PreserveSelectedConnections(type);

                // Load code types are fetched for the new type before the connections are
                // reinitialised.
                GetLoadCodeTypes(type);

                if (type == RadioConnType.WIFI)
                {
                    // For WiFi, connections are rebuilt only after WiFi radio retrieval has
                    // finished or when WiFi is disabled. Otherwise the rebuild waits for retrieval
                    // to finish. Dispatcher.Invoke is synchronous, so InitConnections completes on
                    // the UI thread before execution continues.
                    if (ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved || !ConnectionManager.GetConnectionManager().IsWifiEnabled)
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(InitConnections), type);

                    //Finish Retriving WiFi and WiFi Setting Was Diabled, Reinit PersnalityList for Com/USB connection only
                    if (!ConnectionManager.GetConnectionManager().IsWIFIRadiosRetrieved && PersonalityList != null)
                    {
                        // Runs when WiFi retrieval is still pending. The personality list is
                        // emptied and a property change is raised so bound views show no
                        // personalities meanwhile.
                        PersonalityList.Clear();
                        NotifyOfPropertyChange("PersonalityList");
                    }
                }
                else
                {
                    // For COM and USB the rebuild always runs, synchronously on the UI thread,
                    // before the firmware check below reads ConnectionList.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<object>(InitConnections), type);

                    // During a firmware upgrade, every non-WiFi connection has its audio file list
                    // dropped after the rebuild. WiFi connections keep theirs.
                    if (RadioOperation == RadioOperationType.UPGRADE_FIRMWARE && ConnectionList != null && ConnectionList.Count > 0)
                    {
                        foreach (RadioConnection item in ConnectionList)
                        {
                            if(item.ConnectionType !=RadioConnType.WIFI)
                               item.AudioFiles = null;
                        }
                    }
                }

                // Radios-in-use and the whole view (RadioViewEnum.MAX) are refreshed only after
                // InitConnections has finished, so both see the new connection list.
                UpdateRadiosInUse();
                UpdateView(RadioViewEnum.MAX);
                //for unblocking update in OnCheckboxChange event of Connections set isConnectionChanged to false
                _isConnectionChanged = false;
                Logger.TraceExitMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "ConnectionChange(RPM2_Utilities::RadioConnType,bool value)" });
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> RPM2_Utilities::RadioConnType: " + type.ToString(), e, System.String.Empty);
                throw;
            }
        }

        /// <summary>
        /// Lets the user pick one .xmz file and hands its extracted XML to the radio operations
        /// importer. The outcome is recorded as a finished entry in the shared status panel
        /// progress list. A cancelled dialog or an empty file name leaves everything untouched.
        /// </summary>
        public void ImportXMZFiles()
        {
            RadioTaskProgress currentProgress;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Compressed Personality (*.xmz)|*.xmz";
            dialog.InitialDirectory = CommonFunctionalities.DefaultPersonalityPath;
            bool? result = dialog.ShowDialog();
            string fileName;
            bool retValue;
            string fn;
            XmlDocument doc;
            string progressStringResult;


            fileName = dialog.FileName;
            // ShowDialog returns a nullable bool. Only true means the user confirmed, so false and
            // null both skip the import.
            if ((result == true) && (String.IsNullOrEmpty(fileName) == false))
            {

                // The importer gets the XML document plus a name derived from SafeFileName.
                // SafeFileName has no directory, so the name is the file's own name with its
                // extension removed.
                doc = CommonFunctionalities.ExtractXMLFromXMZFile(dialog.FileName, false, true);
                fn = CommonFunctionalities.RemoveExtension(dialog.SafeFileName);
                retValue = RadioPersonalityDistributor._radioperations.XMZImported(doc, fn);

                currentProgress = new RadioTaskProgress();

                currentProgress.CurrentAction = ActionType.IMPORTPERS;
                // The import has already completed synchronously at this point, so the entry is
                // always posted at 100 percent, whatever the result.
                currentProgress.ProgressPercentage = 100;
                currentProgress.ProgressType = "Import Raw Personality";
                if (retValue)
                    progressStringResult = String.Format("Successfully Imported {0}.", fn);
                else
                    progressStringResult = String.Format("Unable to Import {0}.", fn);

                // ErrorString carries the message for both outcomes. The success or failure itself
                // is carried by ProgressStatus.
                currentProgress.ErrorString = progressStringResult;

                currentProgress.ProgressStatus = ((retValue == false) ? RadioTaskProgress.ProgressStatusEnum.Failed : RadioTaskProgress.ProgressStatusEnum.Successful);

                // The entry is added to the shared list before UpdateImportStatus is called, so
                // the status update sees it.
                ConnectionManager.GetConnectionManager().StatusPanelProgressList.Add(currentProgress);
                ConnectionManager.GetConnectionManager().UpdateImportStatus();

                Logger.Log(RPMLogType.Info, "ImportXMZFile()", String.Format("Import complete. Success = {0}.", retValue));
            }

        }

        /// <summary>
        /// Collection-changed handler for SelectedPersToWrite. With exactly one personality
        /// selected, its frequency collections are rebuilt and every selected connection is checked
        /// for band errors. With zero or several selected, the unsupported-frequency state on every
        /// connection is cleared instead. The catch only rethrows, so exceptions reach the event
        /// source unchanged.
        /// </summary>
        public void SelectedPersonalityChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                PersonalitySynopsisViewModel personality;
                if (SelectedPersToWrite.Count == 1)
                {
                    // Assumes the selected item is a PersonalityModel whose synopsis is a
                    // PersonalitySynopsisViewModel.
                    personality = ((Rpm2_Model.PersonalityModel)SelectedPersToWrite[0]).PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                    // Both collections are prepared before the per-connection band check runs
                    // below.
                    personality.PrepareUniqueFrequencyCollection();
                    personality.PrepareFreqBandCollection();
                    foreach (RadioConnection conItem in SelectedConnections)
                    {
                        CheckForFreqBandError(conItem);
                    }
                }
                else if (ConnectionList != null)
                {
                    foreach (RadioConnection conObj in ConnectionList)
                    {
                        // Reset Unsupported Error which may be shown for last selected pers.
                        conObj.IsUnSupFreq = false;
                        // The backing flag, tooltip text and band-checked marker are reset
                        // together with IsUnSupFreq, so no part of the previous personality's
                        // error state survives.
                        conObj._actualisUnSupFreq = false;
                        conObj.MsgforUnSupFrqTooltip = "";
                        conObj._isFreqBandChecked = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Decides whether a personality may be written. A wildcard license returns true with no
        /// checks at all. Otherwise each P25 trunk system's home WAN is tested, and the first
        /// failing system stops the loop with false. A personality with no P25 trunk systems
        /// returns true. Example: three systems where the second fails gives false, and the third
        /// is never examined.
        /// </summary>
        public bool AACPermissionToWrite(Rpm2_Model.PersonalityModel pMod)
        {
            bool flag = true;
            if (!AACUtility.Instance.IsWildCardLicenseExist)
            {
                foreach (var item in pMod.GetSystems<Rpm2_Model.P25TrunkSystemModel>())
                {
                    Rpm2_Model.P25NetworkModel network = item.HomeWAN;
                    // Under WAN lockout, an ESN match with this WAN in the locked list is enough
                    // on its own. Only when that fails does the privilege check decide.
                    if (pMod.GetOption<Rpm2_Model.GeneralOptionsModel>(ViewModelEnum.GeneralOptionsModel).P25WANLockout)
                    {
                        // Also rewrites esnLockedToWansInfo, so after the loop it reflects the
                        // last system that reached this call.
                        flag = this.IsP25WANESNMatch(pMod, network.Name);
                        if (flag)
                        {
                            continue;
                        }

                        string sysId, WacnId;
                        // Despite the local names, this branch passes the WACN-derived string
                        // first and the system-ID-derived string second, the same order as the
                        // else branch.
                        sysId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(network.WacnHexBase);
                        WacnId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(network.SystemIDHexBase);

                        flag = IsAnyWritePrivilege(sysId, WacnId);

                    }
                    else
                    {
                        string addr, sysId;
                        addr = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(network.WacnHexBase);
                        sysId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(network.SystemIDHexBase);

                        flag = IsAnyWritePrivilege(addr, sysId);

                    }
                    if (!flag)
                    {
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns true when the license grants at least one of ten P25 privileges for this address
        /// and system ID pair. The || chain short-circuits, so checking stops at the first
        /// privilege granted. Returns false only when all ten are denied.
        /// </summary>
        public bool IsAnyWritePrivilege(string addr, string sysId)
        {
            if (!(AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_WriteConventional) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_WriteTrunked) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingAdvanced) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingAffiliation) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingAuthentication) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingLocation) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingPriority) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_SettingRssi) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_WriteProvisioningPriority) ||
                    AACUtility.Instance.CheckP25NetworkPrivilege(addr, sysId, P25NetworkPrivilege.P25_WriteProvisioningPriorityCc) ))
                return false;
            else
                return true;
        }

        /// <summary>
        /// With WAN lockout off, returns true at once. With it on, returns true only when exactly
        /// one connection is selected, its ESN equals the personality's ESN, and wanToCheck appears
        /// in LockedWANs. esnLockedToWansInfo is cleared first and set to a reason when the
        /// connection count or the ESN fails. A WAN missing from the list returns false with no
        /// reason text.
        /// </summary>
        public bool IsP25WANESNMatch(Rpm2_Model.PersonalityModel persMod, string wanToCheck)
        {
            bool flag = false;
            Rpm2_Model.GeneralOptionsModel gen;
            esnLockedToWansInfo = "";
            gen = persMod.GetOption<Rpm2_Model.GeneralOptionsModel>(ViewModelEnum.GeneralOptionsModel);
            if (gen.P25WANLockout)
            {
                if (SelectedConnectionCount > 1)
                {
                    esnLockedToWansInfo = "Too many connections selected for ESN Locked personality.";
                }
                else
                {
                    if (String.IsNullOrEmpty(this.SelectedConnections[0].ESN))
                    {
                        // A missing ESN is read from the radio only for COM connections. Other
                        // connection types keep the empty ESN, which then takes part in the
                        // comparison below as it is.
                        COMConnection comConn = this.SelectedConnections[0].con as COMConnection;
                        if (comConn != null)
                        {
                            string tempEsn = ConnectionManager.GetConnectionManager().GetEsn(comConn);
                            // The ESN read from the radio is stored on the connection, so later
                            // calls skip the radio query.
                            this.SelectedConnections[0].ESN = tempEsn;
                        }
                    }
                    // Plain string equality, so the comparison is ordinal and case-sensitive.
                    if (gen.ESN == this.SelectedConnections[0].ESN)
                    {
                        foreach (string addr in gen.LockedWANs)
                        {
                            // Exact string match. Example: LockedWANs holding "WAN1" and "WAN2"
                            // with wanToCheck "WAN2" gives true on the second entry.
                            if (addr == wanToCheck)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        esnLockedToWansInfo = String.Format("Personality is locked to ESN {0}, selected connection for write is {1}.", gen.ESN, this.SelectedConnections[0].ESN);
                    }
                }
            }
            else
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns true as soon as any SystemModel in the systems list is hidden, and false when
        /// none is or the list is empty. Entries that are not SystemModel are skipped.
        /// </summary>
        public bool ContainsEskProtectedData(Rpm2_Model.PersonalityModel persMod)
        {
            bool flag = false;
            foreach (Rpm2_Model.DataElementModel element in persMod.SystemsModel.SystemsList)
            {
                Rpm2_Model.SystemModel sys = element as Rpm2_Model.SystemModel;
                if (sys != null)
                {
                    if (sys.IsHidden)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        #endregion Properties

        #region | Properties || VA Changes |
        /// <summary>
        /// Derived from VACFileinRadio, whose setter raises the change notification for this
        /// property.
        /// </summary>
        public bool IsExtractAndSaveEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(this.VACFileinRadio))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Derived from ProgramAudioFilePath, whose setter raises the change notification for this
        /// property.
        /// </summary>
        public bool IsAllProgramAudioEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(this.ProgramAudioFilePath))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Uses the same condition as IsExtractAndSaveEnabled, and VACFileinRadio notifies both.
        /// </summary>
        public bool IsAllManageAudioEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(this.VACFileinRadio))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Recomputed on every read. It is true when the selected VAC file has at least one checked
        /// audio file, and false when there is no file or no list. Having no setter, it refreshes
        /// in the view only when a change is raised for it by name.
        /// </summary>
        public bool IsAnyAudioSelected
        {
            get
            {
                bool isAudioFilesSelected = false;
                VACFileInfo vaInfo = SelectedVACFile;
                if (vaInfo != null && vaInfo.AudioFiles != null)
                {
                    foreach (VoiceDataProgramInfo info in SelectedVACFile.AudioFiles)
                    {
                        if (info.IsChecked)
                        {
                            isAudioFilesSelected = true;
                            break;
                        }
                    }
                }

                return isAudioFilesSelected;
            }
        }
        /// <summary>
        /// Same scan as IsAnyAudioSelected, but over the audio entries read from the radio. A null
        /// list gives false.
        /// </summary>
        public bool IsAnyAudioSelectedForRead
        {
            get
            {
                bool isAudioFilesSelected = false;
                ObservableCollection<RadioAudioInfomation> vaInfo = RadioAudioInfoList;
                if (vaInfo != null)
                {
                    foreach (RadioAudioInfomation info in RadioAudioInfoList)
                    {
                        if (info.IsChecked)
                        {
                            isAudioFilesSelected = true;
                            break;
                        }
                    }
                }

                return isAudioFilesSelected;
            }
        }

        /// <summary>
        /// A null from a three-state checkbox is stored as false. The delete button is enabled only
        /// when the stored value is true. Example: setting null stores false and disables delete.
        /// </summary>
        public bool? IsAllManageAudioChecked
        {
            get
            {
                return _isAllManageAudioChecked;
            }
            set
            {
                if (value == null)
                    value = false;
                _isAllManageAudioChecked = value;
                NotifyOfPropertyChange(() => this.IsAllManageAudioChecked);
                IsDeleteButtonEnabled = true;
                if(value != null && value == false)
                {
                    IsDeleteButtonEnabled = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as IsAllManageAudioChecked: null is stored as false, and the program button
        /// is enabled only for true.
        /// </summary>
        public bool? IsAllProgramAudioChecked
        {
            get
            {
                return _isAllProgramAudioChecked;
            }
            set
            {
                if (value == null)
                    value = false;
                _isAllProgramAudioChecked = value;
                NotifyOfPropertyChange(() => this.IsAllProgramAudioChecked);
                IsProgramButtonEnabled = true;
                if (value != null && value == false)
                {
                    IsProgramButtonEnabled = false;
                }
            }
        }

        public bool IsProgramButtonEnabled
        {
            get {return _isProgramButtonEnabled;
            }

            set
            {
                _isProgramButtonEnabled = value;
                NotifyOfPropertyChange(() => this.IsProgramButtonEnabled);
            }
        }
        public bool IsFormatFlashButtonEnabled
        {
            get
            {
                return _isFormatFlashButtonEnabled;
            }
            set
            {
                _isFormatFlashButtonEnabled = value;
                NotifyOfPropertyChange(() => this.IsFormatFlashButtonEnabled);
            }
        }
        /// <summary>
        /// This setter raises no change notification, so bound controls see a new value only when
        /// some other code notifies for it.
        /// </summary>
        public bool ChkWriteBtnVisibilility
        {
            get
            {
                return _chkWriteBtnVisibilility;
            }
            set
            {
                _chkWriteBtnVisibilility = value;
            }
        }

        /// <summary>
        /// Like ChkWriteBtnVisibilility, the setter raises no change notification.
        /// </summary>
        public bool IsWriteUPBtnEnable
        {
            get
            {
                return _isWriteUPBtnEnable;
            }
            set
            {
                _isWriteUPBtnEnable = value;
            }
        }

        public bool IsAddLoadCodeEnabled
        {
            get
            {
                return _isAddLoadCodeEnabled;
            }
            set
            {
                _isAddLoadCodeEnabled = value;
                NotifyOfPropertyChange(() => this.IsAddLoadCodeEnabled);
            }
        }

        public bool IsDeleteButtonEnabled
        {
            get
            {
                return _isDeleteButtonEnabled;
            }
            set
            {
                _isDeleteButtonEnabled = value;
                NotifyOfPropertyChange(() => this.IsDeleteButtonEnabled);
            }
        }

        /// <summary>
        /// Clearing the path also drops the selected VAC file and unticks program-all, which in
        /// turn disables the program button. IsAllProgramAudioEnabled is notified because it is
        /// derived from this path.
        /// </summary>
        public  string ProgramAudioFilePath
        {
            get { return _programAudioFilePath; }
            set
            {
                _programAudioFilePath = value;
                if (string.IsNullOrEmpty(value))
                {
                    SelectedVACFile = null;
                    this.IsAllProgramAudioChecked = false;
                }
                NotifyOfPropertyChange(() => ProgramAudioFilePath);
                NotifyOfPropertyChange(()=> IsAllProgramAudioEnabled);
            }
        }

        /// <summary>
        /// Clearing the name unticks manage-all, which in turn disables the delete button. Both
        /// derived enabled properties are notified.
        /// </summary>
        public string VACFileinRadio
        {
            get { return _vacFileinRadio; }
            set
            {
                _vacFileinRadio = value;
                if (string.IsNullOrEmpty(value))
                {
                    this.IsAllManageAudioChecked = false;
                }
                NotifyOfPropertyChange(() => VACFileinRadio);
                NotifyOfPropertyChange(() => IsExtractAndSaveEnabled);
                NotifyOfPropertyChange(()=> IsAllManageAudioEnabled);
            }
        }

        public ObservableCollection<RadioAudioInfomation> RadioAudioInfoList
        {
            get { return _radioAudioInfoList; }
            set
            {
                _radioAudioInfoList = value;
                NotifyOfPropertyChange(() => RadioAudioInfoList);
            }
        }

        public ObservableCollection<RadioUserProfileInformation> RadioUserProfileList
        {
            get { return _radioUserProfileList; }
            set
            {
                _radioUserProfileList = value;
                NotifyOfPropertyChange(() => RadioUserProfileList);
            }
        }

        /// <summary>
        /// Same null-to-false pattern for user profiles. It drives IsUPDeleteButtonEnabled.
        /// </summary>
        public bool? IsAllManageUPChecked
        {
            get
            {
                return _isAllManageUPChecked;
            }
            set
            {
                if (value == null)
                    value = false;
                _isAllManageUPChecked = value;
                NotifyOfPropertyChange(() => this.IsAllManageUPChecked);
                IsUPDeleteButtonEnabled = true;
                if (value != null && value == false)
                {
                    IsUPDeleteButtonEnabled = false;
                }
            }
        }
        public bool IsUPDeleteButtonEnabled
        {
            get
            {
                return _isUPDeleteButtonEnabled;
            }
            set
            {
                _isUPDeleteButtonEnabled = value;
                NotifyOfPropertyChange(() => this.IsUPDeleteButtonEnabled);
            }
        }
        public bool IsAllManageUPEnabled
        {
            get
            {
                return _isAllManageUPEnabled;
            }
            set
            {
                _isAllManageUPEnabled = value;
                NotifyOfPropertyChange(() => this.IsAllManageUPEnabled);
            }
        }
        public VACFileInfo SelectedVACFile
        {
            get
            {
                return _selectedVACFile;
            }
            set
            {
                this._selectedVACFile = value;
                NotifyOfPropertyChange(() => SelectedVACFile);
            }
        }

        public string DefaultAudioConfigPath
        {
            get { return _defaultAudioConfigPath; }
            set
            {
                _defaultAudioConfigPath = value;
                NotifyOfPropertyChange(() => DefaultAudioConfigPath);
            }
        }

        public string AudioConfigPathName
        { get { return _audioConfigPathName; } set { _audioConfigPathName = value; NotifyOfPropertyChange(() => AudioConfigPathName); } }

        #endregion | Properties |

        #region | Methods |

        /// <summary>
        /// Prepares the voice-annunciation view. A non-null sender must be a COMProgrammingEngine,
        /// and its connection is queried. Without a sender, every selected connection is passed,
        /// with the first as the primary. The query runs only when isGetVAInfoReqired is true.
        /// Afterwards the audio state fields are reset and the list is rebound. The early return
        /// below skips that reset, and exceptions are logged, not rethrown.
        /// </summary>
        public void InitVA(object sender, bool isGetVAInfoReqired)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "InitVA(bool isGetVAInfoReqired)" });

            try
            {
                // USB takes precedence over COM. WiFi is used when neither flag is set.
                RadioConnType connType = RadioConnType.WIFI;
                if (USB)
                    connType = RadioConnType.USB;
                else if (COM)
                    connType = RadioConnType.COM;

                RPM2_RadioOperations.COMProgrammingEngine proEngine;
                RPM2_RadioOperations.COMConnection xgConnection = null;
                if (sender != null)
                {
                    if (isGetVAInfoReqired)
                    {
                        // A direct cast, so a sender of another type throws InvalidCastException
                        // and ends up in the catch below.
                        proEngine = (RPM2_RadioOperations.COMProgrammingEngine)sender;
                        if (proEngine == null || proEngine.XGConnection == null)
                            return;

                        xgConnection = (RPM2_RadioOperations.COMConnection)proEngine.XGConnection;
                        var lc = new List<RPM2_RadioOperations.Connection>();
                        lc.Add(proEngine.XGConnection);
                        // The operation status is reported against the engine connection's COM
                        // device path. The default VAC path is set as AudioConfigPath before the
                        // info request that follows.
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, xgConnection.COMDevicePath, RadioConnType.COM);
                        ConnectionManager.GetConnectionManager().AudioConfigPath = CommonFunctionalities.DefaultVACPath;
                        ConnectionManager.GetConnectionManager().GetVASingleRadioInfo(connType, proEngine.XGConnection, lc.ToArray());
                    }
                }
                else
                {
                    if (isGetVAInfoReqired && this.SelectedConnections != null && this.SelectedConnections.Count > 0)
                    {
                        List<RPM2_RadioOperations.Connection> conList = new List<RPM2_RadioOperations.Connection>();
                        foreach (RadioConnection con in this.SelectedConnections)
                        {
                            conList.Add(con.con);
                        }
                        // The status update happens only for COM, and it assumes the first
                        // selected connection is a COMConnection.
                        if (SelectedRadioType == RadioConnType.COM)
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, (((RPM2_RadioOperations.COMConnection)this.SelectedConnections[0].con).COMDevicePath), RadioConnType.COM);
                        ConnectionManager.GetConnectionManager().AudioConfigPath = CommonFunctionalities.DefaultVACPath;
                        ConnectionManager.GetConnectionManager().GetVASingleRadioInfo(connType, this.SelectedConnections[0].con, conList.ToArray());
                    }
                }
                OperationName = RPM2_Utilities.Translator.Translate.Translate("VoiceAnnunciation").ToString();
                // The backing fields are written directly, bypassing the setters, so no change
                // notifications fire and the delete and program button flags keep their current
                // values.
                _isAllManageAudioChecked = false;
                _isAllProgramAudioChecked = _isAllManageAudioChecked;
                _availbleFlashSizeToProgram = 0;
                _selectedIndex = 0;
                _tempFolder = string.Empty;
                _audioConfigFileNameInRadio = string.Empty;
                _audioConfigFileNameInRadioPath = string.Empty;
                _title = string.Empty;
                _strDownloadedConfigFileCRC = string.Empty;
                _programmableFiles.Clear();
                // Invoke is synchronous, so BindAudioInfoList runs on the UI thread after the
                // reset and before this method returns.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(BindAudioInfoList));

                Logger.TraceExitMethod(Logger.ScreenType.DLG, "RadioOperationViewModel", new object[] { "InitVA(bool isGetVAInfoReqired)" });
            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, e, String.Empty);
            }
        }

        /// <summary>
        /// Passes a null sender, so the selected-connection path is taken.
        /// </summary>
        public void InitVA(bool isGetVAInfoReqired)
        {
            this.InitVA(null, isGetVAInfoReqired);
        }

        #endregion | Methods |
    }
}
