/*
 * View model for one P25 trunked system. It wraps a P25TrunkSystemModel and exposes the model's
 * settings, option lists and child collections to the views. The loading constructor wraps an
 * existing model, while the parameterless constructor creates a new "P25T" system in the current
 * personality. Both constructors run InitRegxStrings, SetDefaultValues and InitControlValues in
 * that order, because SetDefaultValues builds its option lists from string fields such as
 * _powerLowString. Preferred system table rows are kept in step in two places: the PTable list of
 * wrappers and the model's PreferredSysTableList. The scan-list methods move system names between
 * the model's SystemsScanned list and the SystemsScannedandProtected map.
 */
namespace RPM2_ViewModel
{
    using Caliburn.Micro;
    using Microsoft.VisualBasic;
    using RPM2_Model;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Yaml.Serialization;

    [YamlSerialize(YamlSerializeMethod.Never), DefaultMember("Item")]
    public partial class P25TrunkSystem : TrunkSystem, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<TrunkSetViewModel>, IHandle<P25GroupSet>, IHandle<IdenSetViewModel>, IHandle<IndividualCallSet>, IHandle<PhoneCallSet>, IHandle<P25NetworkViewModel>, IHandle<AddedRadioBandSplitDefinitionsViewModel>, IHandle<VACFileChangeMode>, IHandle<P25NetworksEventAggregator>, IHandle<P25SystemAndWanChangedEventAggregator>, IHandle<EDataConfiguration>, IHandle<EDataConfigurationsViewModel>, IHandle<PreferredSysTableEvent>, IHandle<P25TrunkSystem>, IHandle<SystemScanOptPriorityScan>, IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// Public flag that is true only while the loading constructor runs RefereshAAC. It is set
        /// back to false once that call returns without an exception.
        /// </summary>
        public bool _validationFlag;

        /// <summary>
        /// Four text octets of the radio text-link host address. SetDefaultValues sets each one to
        /// "0", and SetTextlinkHostIpAddr reads indexes 0 to 3, so the array must hold at least
        /// four entries.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string[] _RadioTxtLinkIPAddr;

        public bool _showNoSystemScanInfoIcon=false;
        public bool _showSystemScanInfoIcon=false;
        /// <summary>
        /// View model for the shared base sets; it is not assigned in this part of the class.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private object _trunkSet;
        private object _p25ConventionalFallbackTrunkSet;
        private P25GroupSet _p25GroupSet;
        private object _pCallSet;
        private object _iCallSet;
        private object _idenSet;
        /// <summary>
        /// Conventional systems offered as priority systems. Both constructors start it as an empty
        /// collection.
        /// </summary>
        private ObservableCollection<object> _ConvPrioritySystem;
        private object _SelectedConvPrioritySystem;
        /// <summary>
        /// Systems not being scanned. Only the loading constructor creates this list.
        /// </summary>
        private List<object> _listofSystemNotScanned;
        /// <summary>
        /// BeOn systems offered for selection. _SelectedBeOnSystem holds the one that
        /// PublishP25TrnkError compares against.
        /// </summary>
        private ObservableCollection<object> _beOnSystem;
        private object _SelectedBeOnSystem;
        private ObservableCollection<P25NetworkViewModel> _p25WANCollection;
        private ObservableCollection<object> _eDataConfigurationsCollection;
        private ObservableCollection<object> _trunkSetCollection;
        private ObservableCollection<P25GroupSet> _GroupSetCollection;
        private ObservableCollection<object> _PhoneCallSetCollection;
        private ObservableCollection<object> _IndividualCallSetCollection;
        private ObservableCollection<object> _IdenSetCollection;
        private P25NetworkViewModel _p25Wan;
        /// <summary>
        /// Power choices in the order low, then high, as filled by SetDefaultValues.
        /// </summary>
        private ObservableCollection<string> _Power;
        private string _SelectedPower;
        private EDataConfiguration _eDataConfig;
        private List<string> _SecurityKeyEskList;
        private string _SecurityKeyEsk;
        private string _FNELID;
        private string _FNELIDHex;
        private string _FNELIDHexBase;
        private List<string> _proVoiceEncTypesList;
        private string _proVoiceEncType;
        private string _SystemDfltKey;
        private string _AllCallKeyNum;
        private string _ICallKeyNum;
        private string _PCallKeyNum;
        private bool _p25conventionalFallbackEnable;
        private string _maximumLCWs;
        private string _minimumLCWs;
        private bool _LinkLayerAuthEnable;
        private bool _LinkLayerAuthAuthnFne;
        private List<string> _AutoRegUnitRegList;
        private string _AutoRegUnitReg;
        private bool _AutoRegSysDetermined;
        private string _AutoRegTimer;
        private P25NetworkViewModel _HomeIdP25Wan;
        private string _HomeIdUnitID;
        private string _radioTxtLinkIPAddress;
        private string _RadioTxtLinkUDPPort;
        /// <summary>
        /// Static, so the value is shared by every P25TrunkSystem instance rather than kept per
        /// system.
        /// </summary>
        private static int _UDPPortVal;
        private static int _IPAddrVal;
        private bool _applyToAllP25Sys;
        private bool _RoamingFixedProScan;
        private bool _RoamingDynamicProScan;
        private bool _RoamingEnhancedCC;
        private string _BandHuntStartFreq;
        private string _BandHuntEndFreq;
        private bool _BandSpaceTwoPointFive;
        private bool _BandSpaceFivePointZero;
        private bool _BandSpaceSixPointFive;
        private static ushort SYSNAC_MIN;
        private static ushort SYSNAC_MAX;
        private string _systemNAC;
        private string _systemNACHex;
        private string _systemNACHexBase;
        private static ushort RFSSID_MIN;
        private static ushort RFSSID_MAX;
        private string _RFSSID;
        private string _RFSSIDHex;
        private string _RFSSIDHexBase;
        private static ushort SiteId_MIN;
        private static ushort SiteId_MAX;
        private string _SiteId;
        private string _SiteIdHex;
        private string _SiteIdHexBase;
        /// <summary>
        /// Keeps the last PreferredSysTable wrapper built from the model's list while a constructor
        /// runs. Earlier wrappers are kept only in _pPreferredTable.
        /// </summary>
        private PreferredSysTable _prefTable;

        /// <summary>
        /// One PreferredSysTable wrapper for each PreferredSysTableModel in the model's list, added
        /// in the model's order.
        /// </summary>
        private ObservableCollection<PreferredSysTable> _pPreferredTable;
        /// <summary>
        /// Rows selected by the user. DeletePreferedTable and DuplicatePreferedTable act on these
        /// rows.
        /// </summary>
        private ObservableCollection<PreferredSysTable> _SelectedPreferedTable;
        /// <summary>
        /// Error count for the preferred tables; the methods below work through the
        /// P25PrefTableErrorsCount and PrefTableErrorsCount properties.
        /// </summary>
        private int _prefTableErrorsCount;
        private bool _isScanPrioritySystem;
        private List<string> _showScanSystemsList;
        private string _selectedShowScanSystemsList;
        private P25TrunkSystem _selectedScanPrioritySystem;
        private string _selectedScanPrioritySystemName;
        private ObservableCollection<object> _systemsNotBeingScanned;
        private ObservableCollection<string> _selectedSystemsBeingScanned;
        private ObservableCollection<object> _selectedSystemsNotBeingScanned;
        /// <summary>
        /// Maps each scanned system name to that system's IsHidden value. AddToScanList always
        /// stores false, because it skips hidden systems.
        /// </summary>
        private ObservableDictionary<string, bool> _systemsScannedandProtected;
        /// <summary>
        /// Entries selected in the scanned map. RemoveFromScanList removes every key found here.
        /// </summary>
        private ObservableDictionary<string, bool> _selectedsystemsScannedandProtected;
        /// <summary>
        /// Maps each encryption type name to true. SetDefaultValues builds it, and each constructor
        /// then replaces it with a new map holding the same four entries.
        /// </summary>
        private ObservableDictionary<string, bool> _encryptionSourceList;
        private int _scannedCount;
        private int _notScannedCount;
        private bool _emergencyDisplay;
        private bool _emergencyAudio;
        private bool _emergencyUserOnlyClr;
        private bool _sendEmergencyAlarm;
        private bool _cCTXRequest;
        private bool _vDOCCapable;
        private bool _tDMACapable;
        private bool _hVDTDMACapable;
        private bool _vRActivation;
        private bool _keybackOnAnn;
        private bool _linearSimulcast;
        private bool _confirmedTX;
        private bool _voidFailsoft;
        private bool _refreshProScanAdjacencyList;
        private bool _adaptiveFilter;
        private bool _radiounitmonitor;
        private bool _IsEnableEnhancedCC;
        private bool _IsPrivateVoiceEncryptEnabled;
        private bool _IsAutoRegistrationEnabled;
        private bool _isAdaptiveFilterEnabled;
        private bool _isTDMACAPEnabled;
        private int _efbLow;
        private int _efbHigh;
        private string _EfbHighFreq;
        private string _EfbLowFreq;
        private string _neverString;
        private string _leastPreferedString;
        private string _noPreferenceString;
        private string _preferedString;
        private string _alwaysPreferedString;
        private string _powerHighString;
        private string _powerLowString;
        private string _noneString;
        private string _unencryptedString;
        private string _desString;
        private string _aesString;
        private string _arc4String;
        private string _autoRegistSiteEnabledString;
        private string _defltIdenSeterrMsg;
        private string _defltIdenSetDataerrMsg;
        private string _phoneCallSetErrMsg;
        private string _phoneCallSetDataErrMsg;
        private string _indivCallSetErrMsg;
        private string _indivCallSetDataErrMsg;
        private string _convSystemsErrMsg;
        private string _convSystemsDataErrMsg;
        private string _trnkSetErrMsg;
        private string _trnkSetDataErrMsg;
        private string _grpSetErrMsg;
        private string _grpSetDataErrMsg;
        private string _grpidzeroErrMsg;
        private string _p25WanErrMsg;
        private string _p25WanErrDataMsg;
        private string _homeUnitIdErrMsg;
        private string _addValidString;
        private string _udpPortRangeString;
        private string _emptyValueInfoString;
        private string _fneLIDErrMsg;
        private string _timerErrMsg;
        private string _keyNumberRange;
        private string _dfltkeyNumberRange;
        private string _selectedBeOnSystemName;
        private string _selectedConvPrioritySystemName;
        private string _BeOnSystemsDataErrMsg;
        private string _noLogin;
        private string _userMayLogin;
        private string _loginProvidedByPersonality;
        private string _userMustEnterId;
        private string _userMustEnterIdAndPassword;
        private string _userMustEnterIDWithSimplifiedView;
        private bool _vidaProvisioningCapable;
        private bool _isLoginRequired;
        private List<string> _advancedP25UserLoginList;
        private bool _inComplete;
        private bool _isEditable;
        private bool _isIdenSetEditable;
        private bool _isTrunkSetEditable;
        private bool _isGroupSetEditable;
        private bool _isP25WANEditable;
        private bool _isEDataConfigEditable;
        private bool _isHomeP25WANEditable;
        private bool _isHomeUnitIDEditable;
        private bool _isEDataConfigEnabled;
        private bool _isConfirmedTXEnable;
        private bool _isCheckGroup;
        private bool _isCheckChannel;
        private bool _isLCDDisplayEnabled;
        /// <summary>
        /// Set to true by both constructors. When true, PrefferedTableRow starts a new row with
        /// zero RFSS and site IDs and no WAN. When false, the row copies this system's IDs and
        /// selected WAN.
        /// </summary>
        private bool _creatDefaultPrefTab;
        private List<string> _lCDDisplayList;
        private string _selectedLCDDisplay;
        private List<string> _controlChannelModulationList;
        private string _selectedControlChannelModulations;
        private List<string> _proScan;
        private string _selectedProscan;
        /// <summary>
        /// The model this view model edits. It is null in the loading constructor if the given
        /// system is not a P25TrunkSystemModel.
        /// </summary>
        private P25TrunkSystemModel _currentP25TrunkSystemModel;
        private ObservableCollection<ChildDataElementModel> _p25NetworkList;
        /// <summary>
        /// Builds the view model around an existing system model. If any step throws, the object is
        /// disposed and the exception is passed on.
        /// </summary>
        public P25TrunkSystem(SystemModel system)
            : base(system)
        {
            try
            {
                // The event aggregator is taken from the current personality view model only when
                // one exists; otherwise the inherited field is left unchanged.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                // The "as" cast gives null for any other system type. Reading
                // PreferredSysTableList below then throws, and the catch block disposes the object
                // and rethrows.
                this._currentP25TrunkSystemModel = system as P25TrunkSystemModel;
                this._listofSystemNotScanned = new List<object>();
                this._ConvPrioritySystem = new ObservableCollection<object>();
                this._beOnSystem = new ObservableCollection<object>();
                this._systemsNotBeingScanned = new ObservableCollection<object>();
                this._selectedSystemsNotBeingScanned = new ObservableCollection<object>();
                this._selectedSystemsBeingScanned = new ObservableCollection<string>();
                this._systemsScannedandProtected = new ObservableDictionary<string, bool>();
                this._selectedsystemsScannedandProtected = new ObservableDictionary<string, bool>();
                this._pPreferredTable=new ObservableCollection<PreferredSysTable>();
                this._SelectedPreferedTable = new ObservableCollection<PreferredSysTable>();
                // Wraps each stored preferred table in its own PreferredSysTable, so PTable starts
                // out matching the model's list.
                if (this._currentP25TrunkSystemModel.PreferredSysTableList.Count > 0)
                {

                    foreach (PreferredSysTableModel preferredSysTable in this._currentP25TrunkSystemModel.PreferredSysTableList)
                    {
                        PreferredSysTable preferredSystable = new PreferredSysTable(preferredSysTable);
                        this._prefTable = preferredSystable;
                        this._pPreferredTable.Add(preferredSystable);
                    }
                   
                }
                this._creatDefaultPrefTab = true;

                // Order matters here: the translated strings must be set before SetDefaultValues
                // fills lists from them, and InitControlValues runs last.
                InitRegxStrings();
                SetDefaultValues();
                InitControlValues();
                // The (int) casts drop any fraction of the effective band-split edges. For
                // example, a low edge of 806.5 becomes 806, and "806" is stored as the low limit.
                int txLowDbl = (int)this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                int txHighDbl = (int)this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                this._EfbLowFreq = txLowDbl.ToString();
                this._EfbHighFreq = txHighDbl.ToString();
                
                string strBandHuntStartFreq;
                string strBandHuntEndFreq;
                // A missing band-hunt start frequency defaults to the truncated low edge,
                // formatted by bRule.ConvertToDoubleWithDot. The result is written back to the
                // model whether or not it was replaced.
                if (string.IsNullOrEmpty(this._currentP25TrunkSystemModel.BandHuntStartFreq))
                {
                    strBandHuntStartFreq = bRule.ConvertToDoubleWithDot(txLowDbl.ToString(), 5);
                }
                else
                {
                    strBandHuntStartFreq = this._currentP25TrunkSystemModel.BandHuntStartFreq;
                }
                this._currentP25TrunkSystemModel.BandHuntStartFreq = strBandHuntStartFreq;

                // Same defaulting for the end frequency, which uses the truncated high edge.
                if (string.IsNullOrEmpty(this._currentP25TrunkSystemModel.BandHuntEndFreq))
                {
                    strBandHuntEndFreq = bRule.ConvertToDoubleWithDot(txHighDbl.ToString(), 5);
                }
                else
                {
                    strBandHuntEndFreq = this._currentP25TrunkSystemModel.BandHuntEndFreq;
                }
                this._currentP25TrunkSystemModel.BandHuntEndFreq = strBandHuntEndFreq;
                
                // LCD display choices in the order group, then channel, as translated text.
                this._lCDDisplayList = new List<string>();
                this._lCDDisplayList.Add(Translate.Translate("Grp").ToString());
                this._lCDDisplayList.Add(Translate.Translate("ChannelHeader").ToString());

                // Control-channel modulation choices in the order FDMA only, TDMA only, then both.
                this._controlChannelModulationList = new List<string>();
                this._controlChannelModulationList.Add(Translate.Translate("FDMAONLY").ToString());
                this._controlChannelModulationList.Add(Translate.Translate("TDMAONLY").ToString());
                this._controlChannelModulationList.Add(Translate.Translate("BOTHFDMAANDTDMA").ToString());

                // Rebuilt here with the same four encryption names that SetDefaultValues has
                // already added.
                this._encryptionSourceList = new ObservableDictionary<string, bool>();
                this._encryptionSourceList.Add(this._unencryptedString, true);
                this._encryptionSourceList.Add(this._desString, true);
                this._encryptionSourceList.Add(this._aesString, true);
                this._encryptionSourceList.Add(this._arc4String, true);

                // Marks the inherited system type as a P25 trunked system.
                base.Type = SystemType.P25TRKSYS;
                _validationFlag = true;
                // RefereshAAC runs only when the personality has no events attached yet.
                // _validationFlag is true around that call.
                if (CurrentPersonalityModel.IsEventAttached == false)
                {
                    RefereshAAC();
                }
                _validationFlag = false;
            }
            catch (Exception)
            {
                // Dispose(true) releases the partly built object before the original exception is
                // rethrown with its stack intact.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Builds a new P25 trunked system. The model is created inside the current personality
        /// rather than passed in.
        /// </summary>
        public P25TrunkSystem()
        {
            try
            {
                // Adds a new P25TrunkSystemModel of kind "P25T" to the current personality; the
                // second argument passed is false.
                this._currentP25TrunkSystemModel = CurrentPersonalityModel.AddSystem<P25TrunkSystemModel>("P25T", false);
                // The new model's CurrentPersonalityModel link is cleared straight after it is
                // added.
                this._currentP25TrunkSystemModel.CurrentPersonalityModel = null;
                // Points the trunk, system and element references held by the base classes at the
                // new model, so inherited code works on it.
                this.CurrentTrunkSystemModel = this._currentP25TrunkSystemModel;
                CurrentSystemModel = this._currentP25TrunkSystemModel;
                CurrentElement = this._currentP25TrunkSystemModel;
                InitRegxStrings();
                SetDefaultValues();
                InitControlValues();
                // Unlike the loading constructor, this one calls RefereshAAC every time, whether
                // or not events are attached.
                RefereshAAC();
                this._ConvPrioritySystem = new ObservableCollection<object>();
                this._beOnSystem = new ObservableCollection<object>();
                this._systemsNotBeingScanned = new ObservableCollection<object>();
                this._selectedSystemsNotBeingScanned = new ObservableCollection<object>();
                this._selectedSystemsBeingScanned = new ObservableCollection<string>();
                this._systemsScannedandProtected = new ObservableDictionary<string, bool>();
                this._selectedsystemsScannedandProtected = new ObservableDictionary<string, bool>();
                this._pPreferredTable = new ObservableCollection<PreferredSysTable>();
                this._SelectedPreferedTable = new ObservableCollection<PreferredSysTable>();

                // Pairs this object with its base guid and hands the pair to the current
                // personality view model as TempNameHolder. This happens only when that view model
                // exists, as does taking its event aggregator.
                NameHolder nameHolder = new NameHolder();
                nameHolder.@object = this;
                nameHolder._guid = base._guid;
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    PersonalityDistributor._currentPersViewModel.TempNameHolder = nameHolder;
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                // Wraps any preferred tables the new model already holds, in the same way as the
                // loading constructor.
                if (this._currentP25TrunkSystemModel.PreferredSysTableList.Count > 0)
                {

                    foreach (PreferredSysTableModel preferredSysTable in this._currentP25TrunkSystemModel.PreferredSysTableList)
                    {
                        PreferredSysTable preferredSystable = new PreferredSysTable(preferredSysTable);
                        this._prefTable = preferredSystable;
                        this._pPreferredTable.Add(preferredSystable);
                    }
                    
                }
               
                this._creatDefaultPrefTab = true;

                this._lCDDisplayList = new List<string>();
                this._lCDDisplayList.Add(Translate.Translate("Grp").ToString());
                this._lCDDisplayList.Add(Translate.Translate("ChannelHeader").ToString());
                this._controlChannelModulationList = new List<string>();
                this._controlChannelModulationList.Add(Translate.Translate("FDMAONLY").ToString());
                this._controlChannelModulationList.Add(Translate.Translate("TDMAONLY").ToString());
                this._controlChannelModulationList.Add(Translate.Translate("BOTHFDMAANDTDMA").ToString());


                this._encryptionSourceList = new ObservableDictionary<string, bool>();
                this._encryptionSourceList.Add(this._unencryptedString, true);
                this._encryptionSourceList.Add(this._desString, true);
                this._encryptionSourceList.Add(this._aesString, true);
                this._encryptionSourceList.Add(this._arc4String, true);

            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }


        
        private void DeRegisterEventsOnDispose()
        {
            DeRegisterEvents();
        }
        /// <summary>
        /// Deletes prefefred System Tobles
        /// </summary>
        public void DeletePreferedTable()
        {
            // With no selection, nothing is removed, but IsPTableCountReached is still announced
            // at the end.
            if (_SelectedPreferedTable != null && _SelectedPreferedTable.Count > 0)
            {
                foreach (PreferredSysTable prefTable in _SelectedPreferedTable)
                {
                    if (prefTable != null)
                    {
                        prefTable.Dispose();
                    }
                    // Each row leaves both lists: the wrapper leaves PTable, and its model leaves
                    // the system's PreferredSysTableList through RemoveChildElement.
                    PTable.Remove(prefTable);
                    CurrentPersonalityModel.RemoveChildElement<PreferredSysTableModel>(prefTable.CurrentPreferredSysTableModel, this.CurrentP25TrunkSystemModel.PreferredSysTableList);
                    prefTable.PreferredTableErrorsCount = PTable.Count;
               }
                // ResetOrder is called once after all removals to renumber the remaining rows.
                ResetOrder();
                // The summary count is taken from the first remaining row that has errors, not
                // from a sum. For rows with counts 0, 2 and 3 it becomes 2; with no failing row it
                // stays 0.
                P25PrefTableErrorsCount = 0;
                foreach (PreferredSysTable item in PTable)
                {
                    if (item.PreferredTableErrorsCount > 0)
                    {
                        P25PrefTableErrorsCount = item.PreferredTableErrorsCount;
                        break;
                    }
                }
                // The boolean error state follows that count, and P25TrunkInComplete is
                // re-announced so the incomplete marker refreshes.
                PrefTableErrorsCount = (P25PrefTableErrorsCount == 0) ? false : true ;
                NotifyOfPropertyChange("P25TrunkInComplete");
            }
            RaisePropertyChanged("IsPTableCountReached");
        }
        /// <summary>
        /// Duplicates system Table
        /// </summary>
        public void DuplicatePreferedTable()
        {
            if (_SelectedPreferedTable != null && _SelectedPreferedTable.Count > 0)
            {
                // Duplication is all or nothing, within a limit of 32 rows. With 30 rows and 3
                // selected, 33 > 32, so a message is shown and nothing is copied. With 2 selected,
                // 32 is allowed.
                if (PTable.Count < 32)
                {
                    if ((PTable.Count + _SelectedPreferedTable.Count) <= 32)
                    {
                        foreach (PreferredSysTable prefTab in _SelectedPreferedTable)
                        {
                            // DuplicateChildElement copies the model into the system's list; the
                            // copy is then tied to the personality and wrapped as a new row.
                            PreferredSysTableModel preferredSysTableModel = CurrentPersonalityModel.DuplicateChildElement<PreferredSysTableModel>(this.CurrentP25TrunkSystemModel, prefTab.CurrentPreferredSysTableModel, this.CurrentP25TrunkSystemModel.PreferredSysTableList) as PreferredSysTableModel;
                            preferredSysTableModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                            PreferredSysTable preferredSysTable = new PreferredSysTable(preferredSysTableModel);
                            PTable.Add(preferredSysTable);
                        }
                        // Copies are appended at the end, so ResetOrder renumbers all rows
                        // afterwards.
                        ResetOrder();
                    }
                    else
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdPrfTblLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        // Returning here skips the IsPTableCountReached notification at the end of
                        // the method.
                        return;
                    }
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("TryToEcdPrfTblLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    return;
                }
            }
            RaisePropertyChanged("IsPTableCountReached");
        }
        /// <summary>
        /// Add prefferd System Table rows
        /// </summary>
        /// <param name="obj"></param>
        public void PrefferedTableRow(object obj)
        {
            // No row is added once 32 rows exist. The user is told through the translated limit
            // message.
            if (PTable.Count >= 32)
            {
                RPMMessageBox.Show(Translate.Translate("TryToEcdPrfTblLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                return;
            }

            // AddCollections creates the new model entry in the system's PreferredSysTableList
            // before its wrapper is built.
            PreferredSysTableModel preferredSysTableModel = CurrentPersonalityModel.AddCollections<PreferredSysTableModel>(this.CurrentP25TrunkSystemModel, CurrentP25TrunkSystemModel.PreferredSysTableList) as PreferredSysTableModel;
            preferredSysTableModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
            PreferredSysTable table = new PreferredSysTable(preferredSysTableModel);

            if (!_creatDefaultPrefTab)
            {
                table.RFSSID = this.RFSSID;
                table.RFSSIDHex = this.RFSSIDHex;
                table.RFSSIDHexBase = this.RFSSIDHexBase;
                table.SiteId = this.SiteId;
                table.SiteIdHex = this.SiteIdHex;
                table.SiteIdHexBase = this.SiteIdHexBase;
                table.P25WAN = this.SelectedWAN;
                table.ApplyAllRFSSSiteID = false;
            }
            else
            {
                table.RFSSID = "0";
                table.RFSSIDHex = "0";
                table.RFSSIDHexBase = "0";
                table.SiteId = "0";
                table.SiteIdHex = "0";
                table.SiteIdHexBase = "0";
                table.P25WAN = null;
                table.ApplyAllRFSSSiteID = false;
            }
            // The new row's error count is raised by one. P25PrefTableErrorsCount is later set to
            // this count, so adding a row whose count started at 0 flags the system as having
            // table errors.
            table.PreferredTableErrorsCount += 1;
            // obj must be a string or null, because the cast throws InvalidCastException for any
            // other type.
            string strname = (string)(obj);
            table.Name = strname;
            // Order is the next two-digit position. With 4 rows the new row gets "05", and an
            // empty table gets "01". The 32-row limit keeps the number at two digits.
            if (PTable.Count > 0)
            {
                table.Order = (PTable.Count + 1).ToString("00");
            }
            else
            {
                table.Order = "01";
            }

            PTable.Add(table);

            // The summary count is overwritten with the new row's count, not added to the existing
            // count.
            P25PrefTableErrorsCount = table.PreferredTableErrorsCount;
            PrefTableErrorsCount = (P25PrefTableErrorsCount == 0) ? false : true;
            NotifyOfPropertyChange("P25TrunkInComplete");
            NotifyOfPropertyChange("IsPTableCountReached");
        }
        public void AddToScanList()
        {
            // Acts only on the systems selected in the not-scanned list; an empty or null
            // selection does nothing.
            if (_selectedSystemsNotBeingScanned != null && _selectedSystemsNotBeingScanned.Count > 0)
            {
                ObservableCollection<object> removeFromNotBeingScannedList = new ObservableCollection<object>();
                foreach (object item in _selectedSystemsNotBeingScanned)
                {
                    // Hidden systems are skipped and stay out of the scanned list. Every selected
                    // item must be a SystemModel, or the cast throws.
                    if (((SystemModel)item).IsHidden != true)
                    {
                        // The name goes into the model's SystemsScanned list and into the scanned
                        // map, with IsHidden (false here) as its value.
                        CurrentTrunkSystemModel.SystemsScanned.Add(((SystemModel)item).Name);
                        SystemsScannedandProtected.Add(((SystemModel)item).Name, ((SystemModel)item).IsHidden);
                        removeFromNotBeingScannedList.Add(item);
                        if (((SystemModel)item).Type == ModelSystemType.P25TRKSYS)
                        {
                            ((P25TrunkSystemModel)item).RoamingEnhancedCC = ((P25TrunkSystemModel)item).RoamingEnhancedCC;
                        }
                    }
                }
                // Both lists are re-announced so the views refresh the scanned and not-scanned
                // lists.
                NotifyOfPropertyChange("SystemsNotBeingScanned");
                NotifyOfPropertyChange("SystemsScannedandProtected");
            }
        }
        /// <summary>
        /// The reverse of AddToScanList: the systems selected in the scanned list leave the
        /// model's scanned list and the protected map.
        /// </summary>
        public void RemoveFromScanList()
        {
            if (SelectedSystemsScannedandProtected != null && SelectedSystemsScannedandProtected.Count > 0)
            {
                // The keys are copied with ToList first, so the loop does not enumerate a live key
                // collection while entries are removed.
                foreach (string name in SelectedSystemsScannedandProtected.Keys.ToList())
                {
                    CurrentTrunkSystemModel.SystemsScanned.Remove(name);
                    SystemsScannedandProtected.Remove(name);
                }
                NotifyOfPropertyChange("SystemsNotBeingScanned");
                NotifyOfPropertyChange("SystemsScannedandProtected");
            }
        }
        public void SetTextlinkHostIpAddr()
        {
            int iIndex = 0;
            do
            {
                switch (iIndex)
                {
                    case 0:
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[0]));
                        break;
                    case 1:
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[1]));
                        break;
                    case 2:
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[2]));
                        break;
                    case 3:
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[3]));
                        break;
                    default:
                        break;
                }
                iIndex++;
            }
            while (iIndex < 4);
        }
        /// <summary>
        /// Fills the option lists from the translated string fields, so those fields need values
        /// before this runs. It also resets the text-link address and port to their starting
        /// values.
        /// </summary>
        public void SetDefaultValues()
        {
            _Power = new ObservableCollection<string>();
            _Power.Add(_powerLowString);
            _Power.Add(_powerHighString);

            // The ESK list starts with the single "none" entry.
            _SecurityKeyEskList = new List<string>();
            _SecurityKeyEskList.Add(_noneString);

            // Encryption types in the order unencrypted, DES, AES, ARC4; the encryption map below
            // uses the same four names.
            _proVoiceEncTypesList = new List<string>();
            _proVoiceEncTypesList.Add(_unencryptedString);
            _proVoiceEncTypesList.Add(_desString);
            _proVoiceEncTypesList.Add(_aesString);
            _proVoiceEncTypesList.Add(_arc4String);
            this._encryptionSourceList = new ObservableDictionary<string, bool>();
            this._encryptionSourceList.Add(this._unencryptedString, true);
            this._encryptionSourceList.Add(this._desString, true);
            this._encryptionSourceList.Add(this._aesString, true);
            this._encryptionSourceList.Add(this._arc4String, true);
            // Auto-registration choices in the order "site enabled", then "never".
            _AutoRegUnitRegList = new List<string>();
            _AutoRegUnitRegList.Add(_autoRegistSiteEnabledString);
            _AutoRegUnitRegList.Add(_neverString);


            // The text-link host starts as the octets "0", "0", "0", "0", with UDP port "1027".
            _RadioTxtLinkIPAddr = new string[4];
            _RadioTxtLinkIPAddr[0] = 0.ToString();
            _RadioTxtLinkIPAddr[1] = 0.ToString();
            _RadioTxtLinkIPAddr[2] = 0.ToString();
            _RadioTxtLinkIPAddr[3] = 0.ToString();
            _RadioTxtLinkUDPPort = 1027.ToString();

            // ProScan choices are fixed, dynamic and enhanced CC, with the fixed option selected
            // by default.
            this._proScan = new List<string>();
            this._proScan.Add((Translate.Translate("rdBtnFixedProScan")).ToString());
            this._proScan.Add((Translate.Translate("rdBtnDynamicProScan")).ToString());
            this._proScan.Add((Translate.Translate("rdBtnEnhancedCC")).ToString());
            this._selectedProscan = (Translate.Translate("rdBtnFixedProScan")).ToString();
            // Six advanced user-login choices, from no login up to user ID with the simplified
            // view.
            _advancedP25UserLoginList = new List<string>();
            _advancedP25UserLoginList.Add(_noLogin);
            _advancedP25UserLoginList.Add(_userMayLogin);
            _advancedP25UserLoginList.Add(_loginProvidedByPersonality);
            _advancedP25UserLoginList.Add(_userMustEnterId);
            _advancedP25UserLoginList.Add(_userMustEnterIdAndPassword);
            _advancedP25UserLoginList.Add(_userMustEnterIDWithSimplifiedView);

        }
        /// <summary>
        /// Re-announces only the P25TrunkSetName property.
        /// </summary>
        public void RaiseRequiredProperties()
        {
            RaisePropertyChanged("P25TrunkSetName");
        }


        /// <summary>
        /// Each set field is cleared only when it is not editable, so set data the user can still
        /// edit is kept.
        /// </summary>
        public void ClearP25WANAACFields()
        {
            if (!IsIDENSetEditable)
            {
                this.IdenSetData = null;
            }
            if (!IsTrunkSetEditable)
            {
                this.TrunkSetData = null;
            }
            if (!IsGroupSetEditable)
            {
                this.GroupSetData = null;
            }

        }
        /// <summary>
        /// The home unit ID is cleared to an empty string only when that field is not editable.
        /// </summary>
        public void ClearHomeP25WANAACFields()
        {
            if (!IsHomeUnitIDEditable)
            {
                this.HomeIdUnitID = "";
            }



        }
        /// <summary>
        /// Fills the error-panel record for an error on the system itself. The child guid is empty
        /// and the child object is null, and the ESK-secured flag follows IsHidden.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "P25 Trunked System";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ESKSecuredError = IsHidden; 
        }
        /// <summary>
        /// Acts only when the argument is the same object as the selected BeOn system; == on object
        /// compares references.
        /// </summary>
        public void PublishP25TrnkError(object p25trk)
        {
            object obj = _SelectedBeOnSystem;
            if (obj != null )
            {
                if (p25trk != null && p25trk == obj)
                {
                    // Passing true skips the BeOn loop in ValidateBeonsys, so only the two
                    // selection notifications are raised.
                    this.ValidateBeonsys(true);
                }      
            }         
        }

        /// <summary>
        /// As BeOnSystem.Validatep25Trunk: outside validate mode, each BeOn system whose trunk
        /// system error differs from this system's error state is told through PublishBeonError;
        /// the BeOn selection is then re-announced.
        /// </summary>
        public void ValidateBeonsys(bool validate)
        {
            // The loop runs only when validate is false and a systems main view exists.
            if (!validate && PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
            {
                // OfType drops entries that are not BeOnSystem, and ToList takes a snapshot before
                // any system is told of the change.
                foreach (BeOnSystem sys in PersonalityDistributor._currentPersViewModel.sytemsMainView.BeOnSystemsList.OfType<BeOnSystem>().ToList())
                {
                    // For example, if a BeOn system still shows a SelectedTrunkSystem error but
                    // this system no longer has a data error, that BeOn system is passed this
                    // system through PublishBeonError.
                    if (sys.HaveFieldDataError("SelectedTrunkSystem") != HasDataError())
                        sys.PublishBeonError(this);
                }
            }
            NotifyOfPropertyChange("SelectedBeOnSystem");
            NotifyOfPropertyChange("SelectedBeOnSystemName");
        }

        /// <summary>
        /// Re-runs the model's check of the selected encrypted-data configuration after that
        /// configuration changed, and re-announces it.
        /// </summary>
        private void ValidateEdataConfig(EDataConfiguration eDataConfig)
        {
            CurrentP25TrunkSystemModel.ValidateEDataConfig();
            NotifyOfPropertyChange("SelectedEDataConfig");
            NotifyOfPropertyChange("EDataConfigName");
        }

        /// <summary>
        /// Notifies the change of the Home ID P25Wan (as BeOnSystem).
        /// </summary>
        private void ValidateHomeIdP25Wan(P25NetworkViewModel value)
        {
            NotifyOfPropertyChange("HomeIdP25WanName");
            NotifyOfPropertyChange("HomeIdP25Wan");
        }
    }
}
