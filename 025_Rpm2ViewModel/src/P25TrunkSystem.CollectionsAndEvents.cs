/*
 * Binds a P25 trunk system's WAN, home WAN, encrypted data configuration and scan-priority
 * selections to the underlying P25TrunkSystemModel, raising change notifications after each write.
 * It also builds the collections the view binds to, loads the localized strings that later string
 * comparisons depend on, and derives the first enable flags from the model. Handlers on the shared
 * base-set collections clear a selection once its set is gone. RegisterEvents and DeRegisterEvents
 * attach and detach those handlers together with the event aggregator subscription and the
 * license-change handler. Network access privileges decide whether the WAN, home WAN and home unit
 * ID controls are editable, and can reset a home unit ID that the licensing check rejects.
 */
namespace RPM2_ViewModel
{
    using Caliburn.Micro;
    using RPM2_Model;
    using RPM2_Utilities;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Yaml.Serialization;
    using System.Collections.Specialized;

    public partial class P25TrunkSystem : TrunkSystem, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<TrunkSetViewModel>, IHandle<P25GroupSet>, IHandle<IdenSetViewModel>, IHandle<IndividualCallSet>, IHandle<PhoneCallSet>, IHandle<P25NetworkViewModel>, IHandle<AddedRadioBandSplitDefinitionsViewModel>, IHandle<VACFileChangeMode>, IHandle<P25NetworksEventAggregator>, IHandle<P25SystemAndWanChangedEventAggregator>, IHandle<EDataConfiguration>, IHandle<EDataConfigurationsViewModel>,
         IHandle<PreferredSysTableEvent>,
        IHandle<P25TrunkSystem>, IHandle<SystemScanOptPriorityScan>, IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// The getter returns the entry of P25NetworkModelList whose Name matches the model's home
        /// WAN, so the bound list finds its own instance. If the list is null or no name matches,
        /// the model's own reference is returned. The setter writes the model before refreshing
        /// editability, because the unit ID reset below reads IsHomeUnitIDEditable, which that
        /// refresh sets.
        /// </summary>
        public P25NetworkModel SelectedHomeWAN
        {
            get
            {
                if (CurrentP25TrunkSystemModel.HomeWAN != null)
                {
                    if (this.P25NetworkModelList != null)
                    {
                        foreach (ChildDataElementModel set in this.P25NetworkModelList)
                        {
                            // Matching is by Name, not by reference, so a network object rebuilt
                            // with the same name still selects the list entry.
                            if (set.Name == CurrentP25TrunkSystemModel.HomeWAN.Name)
                            {
                                return set as P25NetworkModel;
                            }
                        }
                    }

                    return CurrentP25TrunkSystemModel.HomeWAN;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                CurrentP25TrunkSystemModel.HomeWAN = value;
                RefereshAACforHomeP25WAN();
                
                // Both stay 0 when the hex text does not parse. NumberStyles.HexNumber accepts
                // text like "1A2" but rejects a "0x" prefix, which also leaves the value at 0.
                uint HomeWACNForWAN = 0;
                uint HomeSystelIdForWAN = 0;

                if (CurrentP25TrunkSystemModel.HomeWAN != null)
                {
                    uint.TryParse(CurrentP25TrunkSystemModel.HomeWAN.WacnHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out HomeWACNForWAN);
                    uint.TryParse(CurrentP25TrunkSystemModel.HomeWAN.SystemIDHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out HomeSystelIdForWAN);
                }

                string unitIDValue;
                UInt64 homeUnitID = 0;
                // An empty or non-numeric home unit ID leaves homeUnitID at 0.
                UInt64.TryParse(CurrentP25TrunkSystemModel.HomeIdUnitID, out homeUnitID);

                // The unit ID is replaced only when all of these hold: an ID is present, a home
                // WAN is set whose WACN and system ID text are not literally "0", the licensing
                // check rejects the ID for that WACN and system pair, and the field is editable.
                // The system ID cast to ushort keeps only its low 16 bits, and the unit ID cast to
                // uint keeps its low 32 bits.
                if (!string.IsNullOrEmpty(CurrentP25TrunkSystemModel.HomeIdUnitID) && CurrentP25TrunkSystemModel.HomeWAN != null
                && CurrentP25TrunkSystemModel.HomeWAN.WacnHexBase != "0" && CurrentP25TrunkSystemModel.HomeWAN.SystemIDHexBase != "0"
                && !AACUtility.Instance.IsUnitIDValid(HomeWACNForWAN, (ushort)HomeSystelIdForWAN, (uint)homeUnitID) && IsHomeUnitIDEditable)
                {
                    // The rejected ID is overwritten with the lowest unit ID that the licensing
                    // utility allows for this WACN and system pair.
                    var minimunUnitId = AACUtility.Instance.GetMinUnitID(HomeWACNForWAN, (ushort)HomeSystelIdForWAN);
                    unitIDValue = minimunUnitId.ToString();
                    CurrentP25TrunkSystemModel.HomeIdUnitID = unitIDValue;
                }

                NotifyOfPropertyChange(() => this.HomeIdP25WanName);
                NotifyOfPropertyChange(() => this.SelectedHomeWAN);
                this.RaisePropertyChanged("SelectedHomeWAN");
            }
        }

        /// <summary>
        /// Resolves through the same name lookup as SelectedHomeWAN, so the bound list receives its
        /// own instance when one has a matching name.
        /// </summary>
        public P25NetworkModel SelectedWAN
        {
            get
            {
                if (CurrentP25TrunkSystemModel.SelectedWAN != null)
                {
                    if (this.P25NetworkModelList != null)
                    {
                        foreach (ChildDataElementModel set in this.P25NetworkModelList)
                        {
                            if (set.Name == CurrentP25TrunkSystemModel.SelectedWAN.Name)
                            {
                                return set as P25NetworkModel;
                            }
                        }
                    }

                    return CurrentP25TrunkSystemModel.SelectedWAN;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                CurrentP25TrunkSystemModel.SelectedWAN = value;
                // When no import is running and no home WAN is chosen yet, the chosen WAN also
                // becomes the home WAN. That runs the home WAN setter with its privilege refresh
                // and unit ID check. During an import the home WAN is left as it was read.
                if ((!ImportViewModel.ImportInitiated) && CurrentP25TrunkSystemModel.HomeWAN == null)
                {
                    SelectedHomeWAN = value;
                }
                RefereshAAC();
                NotifyOfPropertyChange(() => this.P25WanName);
                NotifyOfPropertyChange(() => this.SelectedWAN);
                this.RaisePropertyChanged("SelectedWAN");
            }
        }

        /// <summary>
        /// Passes straight through to the model and also notifies EDataConfigName, so the displayed
        /// name follows the selection.
        /// </summary>
        public EDataConfigurationGridModel SelectedEDataConfig
        {
            get
            {
                return CurrentP25TrunkSystemModel.SelectedEDataConfig;
            }
            set
            {
                CurrentP25TrunkSystemModel.SelectedEDataConfig = value;

                NotifyOfPropertyChange(() => this.SelectedEDataConfig);
                NotifyOfPropertyChange(() => this.EDataConfigName);
            }
        }


        public P25TrunkSystemModel SelectedScanPrioritySystemData
        {
            get
            {
                return CurrentP25TrunkSystemModel.SelectedScanPrioritySystem;
            }
            set
            {
                // The display name is notified first. The selection itself is then announced
                // through NotifyOfPropertyChange when _validationFlag is set, and through
                // RaisePropertyChanged otherwise.
                CurrentP25TrunkSystemModel.SelectedScanPrioritySystem = value;
                NotifyOfPropertyChange(() => this.SelectedScanPrioritySystemName);
                if (_validationFlag)
                {
                    NotifyOfPropertyChange(() => this.SelectedScanPrioritySystemData);
                }
                else
                {
                    RaisePropertyChanged("SelectedScanPrioritySystemData");
                }
            }
        }

        /// <summary>
        /// Both icon flags are kept in fields rather than in the model, and each carries a
        /// YamlSerialize attribute with the Binary method.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool ShowSystemScanInfoIcon
        {
            get
            {
                return _showSystemScanInfoIcon;
            }
            set
            {
                _showSystemScanInfoIcon = value;
                NotifyOfPropertyChange(() => this.ShowSystemScanInfoIcon);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Binary)]
        public bool ShowNoSystemScanInfoIcon
        {
            get
            {
                return _showNoSystemScanInfoIcon;
            }
            set
            {
                _showNoSystemScanInfoIcon = value;
                NotifyOfPropertyChange(() => this.ShowNoSystemScanInfoIcon);
            }
        }

        /// <summary>
        /// Both retry counts are stored as strings in the model, with no parsing or range check in
        /// these setters.
        /// </summary>
        public string RTTRetries
        {
            get
            {
                return CurrentP25TrunkSystemModel.RTTRetries;
            }
            set
            {
                CurrentP25TrunkSystemModel.RTTRetries = value;
                RaisePropertyChanged("RTTRetries");
            }
        }
        public string ERTTRetries
        {
            get
            {
                return CurrentP25TrunkSystemModel.ERTTRetries;
            }
            set
            {
                CurrentP25TrunkSystemModel.ERTTRetries = value;
                RaisePropertyChanged("ERTTRetries");
            }
        }

        /// <summary>
        /// The list is stored even when it is null or empty, but the icon flags are recomputed only
        /// for a non-empty list. Every element must be a SystemModel, because the foreach cast
        /// throws an InvalidCastException otherwise.
        /// </summary>
        public void RoamingSysNotScann(List<object> p25scINFOtrunk)
        {
            _listofSystemNotScanned = p25scINFOtrunk;
            if (p25scINFOtrunk != null && p25scINFOtrunk.Count > 0)
            {
                this.ShowSystemScanInfoIcon = false;
                this.ShowNoSystemScanInfoIcon = true;
                foreach (SystemModel sysMdel in p25scINFOtrunk)
                {
                    // The no-scan icon is cleared as soon as any element is looked at. Elements
                    // that are neither hidden nor under enhanced control-channel roaming are
                    // skipped, and the first other element decides the result. Hidden without
                    // enhanced roaming shows the scan icon. Hidden with enhanced roaming hides it.
                    // Not hidden with enhanced roaming shows it. Example: with two visible systems
                    // and RoamingEnhancedCC false, no branch matches, so both icons end false.
                    ShowNoSystemScanInfoIcon = false;
                    if (sysMdel.IsHidden == true && RoamingEnhancedCC == false)
                    {
                        ShowSystemScanInfoIcon = true;
                        break;
                    }
                    else if (sysMdel.IsHidden == true && RoamingEnhancedCC == true)
                    {
                        ShowSystemScanInfoIcon = false;
                        break;
                    }
                    else if (sysMdel.IsHidden == false && RoamingEnhancedCC == true)
                    {
                        ShowSystemScanInfoIcon = true;
                        break;
                    }
                    else if (sysMdel.IsHidden == true && RoamingEnhancedCC == true)
                    {
                        ShowNoSystemScanInfoIcon = false;
                        break;
                    }
                }
                NotifyOfPropertyChange(() => this.ShowSystemScanInfoIcon);
                NotifyOfPropertyChange(() => this.ShowNoSystemScanInfoIcon);
            }
        }

        /// <summary>
        /// Each of these initializers replaces its backing field with a new empty collection. Any
        /// earlier contents are dropped, and handlers attached to the old instance are not moved to
        /// the new one.
        /// </summary>
        private void GetEDataConfigurationsCollection()
        {
            _eDataConfigurationsCollection = new ObservableCollection<object>();
        }

        private void GetTrunkSetCollection()
        {
            _trunkSetCollection = new ObservableCollection<object>();
        }

        /// <summary>
        /// When a current personality with base sets exists, the field points at that view model's
        /// own P25GroupSets instance, so group sets added or removed there appear here without
        /// copying. Otherwise it gets an empty collection of its own.
        /// </summary>
        private void GetGroupSetCollection()
        {
            if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel != null)
            {
                var baseSetViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;

                _GroupSetCollection = baseSetViewModel.P25GroupSets;
            }
            else
            {
                _GroupSetCollection = new ObservableCollection<P25GroupSet>();
            }
        }

        private void GetPhoneCallSetCollection()
        {
            _PhoneCallSetCollection = new ObservableCollection<object>();
        }

        private void GetIndividualCallSetCollection()
        {
            _IndividualCallSetCollection = new ObservableCollection<object>();
        }

        private void GetIdenSetCollection()
        {
            _IdenSetCollection = new ObservableCollection<object>();
        }

        /// <summary>
        /// Builds a fresh collection on every call, with all conventional systems first and then
        /// all P25 conventional systems. Later changes to the personality are not reflected in it.
        /// </summary>
        private ObservableCollection<SystemModel> GetConventionalSystemCollection()
        {
            ObservableCollection<SystemModel> conventionalSystems = new ObservableCollection<SystemModel>();
            List<ConvSystemModel> convSystems = CurrentPersonalityModel.GetSystems<ConvSystemModel>();
            foreach (SystemModel convSys in convSystems)
            {
                conventionalSystems.Add(convSys);
            }

            List<P25ConvSystemModel> p25ConvSystems = CurrentPersonalityModel.GetSystems<P25ConvSystemModel>();
            foreach (SystemModel ssystem in p25ConvSystems)
            {
                conventionalSystems.Add(ssystem);
            }
            return conventionalSystems;
        }

        /// <summary>
        /// The converted value is not stored. The notification makes bound controls re-read
        /// HomeIdUnitID.
        /// </summary>
        private void ValidateHomeIdUnitID(string value)
        {
            bRule.ConvertToDouble(value);
            NotifyOfPropertyChange(() => this.HomeIdUnitID);
        }

        /// <summary>
        /// Runs after any change to TrunkSets. If the selected trunk set is no longer in the
        /// collection, the selection is cleared through its property setter. When nothing is
        /// selected, Contains(null) is normally false, so the setter is run with null again.
        /// </summary>
        private void TfsSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.TrunkSets.Contains(_trunkSet))
            {
                TrunkSet = null;
            }
        }

        /// <summary>
        /// A second handler on the same TrunkSets collection, doing the same check for the
        /// conventional fallback trunk set.
        /// </summary>
        private void P25TfsSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.TrunkSets.Contains(_p25ConventionalFallbackTrunkSet))
            {
                P25ConventionalFallbackTrunkSet = null;
            }
        }

        /// <summary>
        /// Same pattern as the trunk set handler: the phone call set selection is cleared once that
        /// set leaves PhoneCallSets.
        /// </summary>
        private void PcallSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.PhoneCallSets.Contains(_pCallSet))
            {
                PCallSet = null;
            }
        }

        /// <summary>
        /// Clears the individual call set selection once that set leaves IndividualCallSets.
        /// </summary>
        private void IcallSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.IndividualCallSets.Contains(_iCallSet))
            {
                ICallSet = null;
            }
        }

        /// <summary>
        /// Clears the iden set selection once that set leaves IdenSets.
        /// </summary>
        private void IdenSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.IdenSets.Contains(_idenSet))
            {
                IDenSet = null;
            }
        }

        /// <summary>
        /// Clears the group set selection once that set leaves P25GroupSets.
        /// </summary>
        private void GroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.P25GroupSets.Contains(_p25GroupSet))
            {
                GroupSet = null;
            }
        }

        /// <summary>
        /// Assigns only when no conventional priority system is selected, and then assigns null
        /// again, so the setter runs only in that case.
        /// </summary>
        private void P25ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedConvPrioritySystem == null)
            {
                SelectedConvPrioritySystem = null;
            }
        }

        /// <summary>
        /// Same check as the P25 conventional handler, applied when the conventional system
        /// collection changes.
        /// </summary>
        private void ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedConvPrioritySystem == null)
            {
                SelectedConvPrioritySystem = null;
            }
        }

        /// <summary>
        /// The getters resolve selections by name, so a WAN whose name is still in the list is
        /// kept. The WAN is cleared first. If no home WAN is set and no import is running, clearing
        /// the WAN also clears the home WAN through the fallback in the SelectedWAN setter.
        /// </summary>
        private void P25NetworksCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            if (!P25NetworkModelList.Contains(SelectedWAN))
            {
                SelectedWAN = null;
            }
            if (!P25NetworkModelList.Contains(SelectedHomeWAN))
            {
                SelectedHomeWAN = null;
            }
        }

        /// <summary>
        /// Any change to the BeOn system collection clears the selection, whether or not the
        /// selected system is still present.
        /// </summary>
        private void BeOnSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            SelectedBeOnSystem = null;
        }

        /// <summary>
        /// Writes backing fields directly, so no change notifications are raised here. The checks
        /// compare model values with the localized strings loaded by InitRegxStrings, so that
        /// method must run first. Otherwise, for example, a null _unencryptedString never equals
        /// the model value and private voice encryption ends up enabled.
        /// </summary>
        private void InitControlValues()
        {
            _hVDTDMACapable = false;

            if (CurrentP25TrunkSystemModel.ProVoiceEncType == _unencryptedString)
            {
                _IsPrivateVoiceEncryptEnabled = false;
            }
            else
            {
                _IsPrivateVoiceEncryptEnabled = true;
            }

            // The encrypted data configuration is enabled only for the AES option. The DES and
            // ARC4 options leave it disabled.
            if (CurrentP25TrunkSystemModel.ProVoiceEncType == _aesString)
            {
                _isEDataConfigEnabled = true;
            }
            else
            {
                _isEDataConfigEnabled = false;
            }

            _isHomeP25WANEditable = true;

            if (CurrentP25TrunkSystemModel.AutoRegUnitReg == _neverString)
            {
                _IsAutoRegistrationEnabled = false;
            }
            else
            {
                _IsAutoRegistrationEnabled = true;
            }

            // Confirmed transmit is enabled for every active radio except the XG100M and
            // ID_XL200M_Radio types.
            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M)
                && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200M_Radio))
            {
                _isConfirmedTXEnable = true;
            }
            else
            {
                _isConfirmedTXEnable = false;
            }

            if (CurrentP25TrunkSystemModel.SelectedAdvancedP25UserLogin == _noLogin)
            {
                _isLoginRequired = false;
            }
            else
            {
                _isLoginRequired = true;
            }

            // For radios that are not of XL type, this overwrites whatever modulation the model
            // held with the translated FDMA-only text.
            if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                CurrentP25TrunkSystemModel.SelectedControlChannelModulations = Translator.Translate.Translate("FDMAONLY").ToString();
                RaisePropertyChanged("SelectedControlChannelModulations");
            }
        }
        /// <summary>
        /// Loads every error message and option label once from the translator into fields.
        /// Elsewhere, model values are compared with these display strings by plain equality, so
        /// they match only when the model holds the same translated text.
        /// </summary>
        private void InitRegxStrings()
        {
            _defltIdenSeterrMsg = Translator.Translate.Translate("DefaultIdetSetMsg").ToString();
            _defltIdenSetDataerrMsg = Translator.Translate.Translate("DefaultIdenSetSysdataErr").ToString();
            _phoneCallSetErrMsg = Translator.Translate.Translate("PhoneCallSetMsg").ToString();
            _phoneCallSetDataErrMsg = Translator.Translate.Translate("PhoneCallSetDataMsg").ToString();
            _indivCallSetErrMsg = Translator.Translate.Translate("IndiCallSetMsg").ToString();
            _indivCallSetDataErrMsg = Translator.Translate.Translate("IndiCallSetDataMsg").ToString();
            _convSystemsErrMsg = Translator.Translate.Translate("ConvSystemsErrMsg").ToString();
            _convSystemsDataErrMsg = Translator.Translate.Translate("ConvSystemsDataErrMsg").ToString();
            _trnkSetErrMsg = Translator.Translate.Translate("TrnkFreqSetSysErr").ToString();
            _trnkSetDataErrMsg = Translator.Translate.Translate("TrnkFreqSetSysdataErr").ToString();
            _grpSetErrMsg = Translator.Translate.Translate("P25GrpSetSysErr").ToString();
            _grpSetDataErrMsg = Translator.Translate.Translate("P25GrpSetSysdataErr").ToString();
            _grpidzeroErrMsg = Translator.Translate.Translate("GroupIDZero").ToString();
            _p25WanErrMsg = Translator.Translate.Translate("P25WANSysErr").ToString();
            _p25WanErrDataMsg = Translator.Translate.Translate("P25WANSysdataErr").ToString();
            _homeUnitIdErrMsg = Translator.Translate.Translate("HomeUnitIdValidRangeErr").ToString();
            _fneLIDErrMsg = Translator.Translate.Translate("FNELIDHexValidRangeErr").ToString();
            _timerErrMsg = Translator.Translate.Translate("AddressValidRange").ToString();
            _dfltkeyNumberRange = Translator.Translate.Translate("SysDefKeyErrForUnity").ToString();
            _keyNumberRange = Translator.Translate.Translate("KeyNoMsg").ToString();
            _BeOnSystemsDataErrMsg = Translator.Translate.Translate("BeOnSystemsDataErrMsg").ToString();
            _addValidString = Translator.Translate.Translate("AddressValidRange").ToString();
            _udpPortRangeString = Translator.Translate.Translate("RadioTextUDP").ToString();
            _emptyValueInfoString = Translator.Translate.Translate("EmptyValueInfo").ToString();

            _neverString = Translator.Translate.Translate("Never").ToString();

            _leastPreferedString = Translator.Translate.Translate("LeastPreferred").ToString();
            _noPreferenceString = Translator.Translate.Translate("NoPreference").ToString();
            _preferedString = Translator.Translate.Translate("Preferred").ToString();
            _alwaysPreferedString = Translator.Translate.Translate("AlwaysPreferred").ToString();

            _powerHighString = Translator.Translate.Translate("PowerHigh").ToString();
            _powerLowString = Translator.Translate.Translate("PowerLow").ToString();

            _noneString = Translator.Translate.Translate("None").ToString();

            _unencryptedString = Translator.Translate.Translate("PrivateVoiceOptsUnencrypted").ToString();
            _desString = Translator.Translate.Translate("PrivateVoiceOptsDES").ToString();
            _aesString = Translator.Translate.Translate("PrivateVoiceOptsAES").ToString();
            _arc4String = Translator.Translate.Translate("PrivateVoiceOptsARC4").ToString();

            _autoRegistSiteEnabledString = Translator.Translate.Translate("AutoRegistSiteEnabled").ToString();

            _noLogin = Translator.Translate.Translate("NoLogin").ToString();
            _userMayLogin = Translator.Translate.Translate("UserMayLogin").ToString();
            _loginProvidedByPersonality = Translator.Translate.Translate("LoginProvidedByPersonality").ToString();
            _userMustEnterId = Translator.Translate.Translate("UserMustEnterId").ToString();
            _userMustEnterIdAndPassword = Translator.Translate.Translate("UserMustEnterIdAndPassword").ToString();
            _userMustEnterIDWithSimplifiedView = Translator.Translate.Translate("UserMustEnterIDWithSimplifiedView").ToString();
        }

        /// <summary>
        /// Rebuilds the not-scanned collection in place, keeping the same instance so anything
        /// bound to it stays attached, and also refills SystemsScannedandProtected. Nothing happens
        /// when _systemsNotBeingScanned is null. Example: the current system scans {A, X}, and the
        /// personality holds the current system plus A and B. The result is not-scanned {B},
        /// protected {A: hidden flag of A}, and the scan list is trimmed to {A}.
        /// </summary>
        private void SetNotScannedSystems()
        {
            ObservableCollection<object> EnhancedCclist;
            EnhancedCclist = _systemsNotBeingScanned;
            ObservableCollection<string> scannedSystemList = new ObservableCollection<string>();

            if (EnhancedCclist != null)
            {
                EnhancedCclist.Clear();
                if (SystemsScannedandProtected != null)
                {
                    SystemsScannedandProtected.Clear();
                }

                List<P25TrunkSystemModel> trunkSystems = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();
                foreach (TrunkSystemModel trunkSystem in trunkSystems)
                {
                    // Reference comparison leaves the current system out of both lists.
                    if (CurrentP25TrunkSystemModel != trunkSystem)
                    {
                        // When either scan list is null, every other system counts as not scanned.
                        if (CurrentP25TrunkSystemModel.ScannedSystems == null || CurrentTrunkSystemModel.SystemsScanned == null)
                        {
                            _systemsNotBeingScanned.Add(trunkSystem);
                        }
                        else if (!CurrentTrunkSystemModel.SystemsScanned.Contains(trunkSystem.Name))
                        {
                            _systemsNotBeingScanned.Add(trunkSystem);
                        }
                        else if (CurrentTrunkSystemModel.SystemsScanned.Contains(trunkSystem.Name))
                        {
                            SystemsScannedandProtected.Add(trunkSystem.Name, trunkSystem.IsHidden);
                            scannedSystemList.Add(trunkSystem.Name);
                        }
                        
                    }
                }
                // The scan list is replaced only when it already existed, so a null list stays
                // null. Names that no longer match another P25 trunk system are dropped here.
                if (CurrentTrunkSystemModel.SystemsScanned != null)
                {
                    CurrentTrunkSystemModel.SystemsScanned = scannedSystemList;
                }
                this.NotifyOfPropertyChange(() => this.NotScannedCount);
                this.NotifyOfPropertyChange(() => this.ScannedCount);
            }
        }

        /// <summary>
        /// Assigns each band hunt frequency to itself so that its setter runs again with the
        /// current value.
        /// </summary>
        private void PersSetBandHuntSpacing()
        {
            BandHuntStartFreq = BandHuntStartFreq;
            BandHuntEndFreq = BandHuntEndFreq;
        }

        /// <summary>
        /// Returns true as soon as any other P25 trunk system has the current system's name in its
        /// SystemsScanned list. The comparison is exact and case-sensitive. The return attribute
        /// only requests one-byte marshaling of the bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool IsSystemAddedInScanList()
        {
            List<P25TrunkSystemModel> trunkSystems = CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>();
            if (trunkSystems.Count > 0)
            {
                foreach (TrunkSystemModel trunkSystem in trunkSystems)
                {
                    if (CurrentP25TrunkSystemModel != trunkSystem)
                    {
                        ObservableCollection<string> allsystemlist;
                        allsystemlist = trunkSystem.SystemsScanned;

                        if (allsystemlist != null)
                        {
                            if (allsystemlist.Count > 0)
                            {
                                foreach (string syslist in allsystemlist)
                                {
                                    if (CurrentP25TrunkSystemModel.Name == syslist)
                                    {
                                        return true;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reruns the completeness check every time the error count changes.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Collection handlers are attached only when the base sets view model exists. Two handlers
        /// go on TrunkSets, one for the primary trunk set and one for the fallback. Each += adds
        /// another delegate, so repeated calls without DeRegisterEvents cause the handlers to run
        /// more than once per change. The aggregator subscription delivers the messages named in
        /// the class's IHandle list.
        /// </summary>
        private void RegisterEvents()
        {
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.TrunkSets.CollectionChanged += new NotifyCollectionChangedEventHandler(TfsSetsCollection_Changed);
                _baseSetsViewModel.TrunkSets.CollectionChanged += new NotifyCollectionChangedEventHandler(P25TfsSetsCollection_Changed);
                _baseSetsViewModel.P25GroupSets.CollectionChanged += new NotifyCollectionChangedEventHandler(GroupSetsCollection_Changed);
                _baseSetsViewModel.PhoneCallSets.CollectionChanged += new NotifyCollectionChangedEventHandler(PcallSetsCollection_Changed);
                _baseSetsViewModel.IndividualCallSets.CollectionChanged += new NotifyCollectionChangedEventHandler(IcallSetsCollection_Changed);
                _baseSetsViewModel.IdenSets.CollectionChanged += new NotifyCollectionChangedEventHandler(IdenSetsCollection_Changed);
            }
            _eventAggregator.Subscribe(this);
            AACUtility.Instance.LicensesChanged += AACLicensesChanged;
        }

        /// <summary>
        /// Removing with a new delegate works because delegates compare equal by target and method.
        /// _baseSetsViewModel must still be the instance used at registration, or the old
        /// collections keep their handlers. This also detaches ErrCountChanged from
        /// IsErrorCountChanged. The aggregator may be null here.
        /// </summary>
        private void DeRegisterEvents()
        {
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.TrunkSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(TfsSetsCollection_Changed);
                _baseSetsViewModel.TrunkSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(P25TfsSetsCollection_Changed);
                _baseSetsViewModel.P25GroupSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(GroupSetsCollection_Changed);
                _baseSetsViewModel.PhoneCallSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(PcallSetsCollection_Changed);
                _baseSetsViewModel.IndividualCallSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(IcallSetsCollection_Changed);
                _baseSetsViewModel.IdenSets.CollectionChanged -= new NotifyCollectionChangedEventHandler(IdenSetsCollection_Changed);
            }
            this.IsErrorCountChanged -= new EventHandler(this.ErrCountChanged);
            _eventAggregator?.Unsubscribe(this);
            AACUtility.Instance.LicensesChanged -= AACLicensesChanged;
        }

        private void ValidateP25ConventionalFallbackTrunkSet()
        {
            // Runs BeOn system validation with false before the priority-system recheck.
            ValidateBeonsys(false);

            if (SelectedScanPrioritySystem != null && SelectedScanPrioritySystem.HasDataError())
                SelectedScanPrioritySystem = SelectedScanPrioritySystem; // recheck validation since this may affect validation of other controls
        }

        /// <summary>
        /// lockControl is written straight into all six editable flags, so passing true makes the
        /// controls editable. FireRaisePropertyChange is false while the flags are written and is
        /// set to true afterwards, even if it was false before the call.
        /// </summary>
        private void LockAACControls(bool lockControl)
        {
            FireRaisePropertyChange = false;
            IsIDENSetEditable = lockControl;
            IsTrunkSetEditable = lockControl;
            IsGroupSetEditable = lockControl;
            IsP25WANEditable = lockControl;
            IsHomeP25WANEditable = lockControl;
            IsHomeUnitIDEditable = lockControl;
            FireRaisePropertyChange = true;
        }

        /// <summary>
        /// Decides home WAN and home unit ID editability from the resolved SelectedHomeWAN, which
        /// is why the setter calls this after writing the model. With no home WAN, or one with
        /// errors, both stay editable. Otherwise a network without the PreferredPriority privilege
        /// locks both. With that privilege, the HomeWAN and HomeUnitId privileges each decide one
        /// flag separately.
        /// </summary>
        private void RefereshAACforHomeP25WAN()
        {
            bool hasError = true;
            string sysID;
            string wacn;
            AACUtility Aac = AACUtility.Instance;
            if (SelectedHomeWAN == null)
            {
                IsHomeP25WANEditable = true;
                IsHomeUnitIDEditable = true;
            }
            else if (SelectedHomeWAN.HasError == hasError)
            {
                IsHomeP25WANEditable = true;
                IsHomeUnitIDEditable = true;
            }
            else
            {
                // The WACN and system ID hex text is converted by the shared helper before each
                // privilege check.
                wacn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(SelectedHomeWAN.WacnHexBase);
                sysID = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(SelectedHomeWAN.SystemIDHexBase);

                if (!Aac.CheckP25NetworkPrivilege(wacn, sysID, P25NetworkPrivilege.PreferredPriority))
                {
                    IsHomeP25WANEditable = false;
                    IsHomeUnitIDEditable = false;
                }
                else
                {
                    if (Aac.CheckP25NetworkPrivilege(wacn, sysID, P25NetworkPrivilege.HomeWAN))
                    {
                        IsHomeP25WANEditable = true;
                    }
                    else
                    {
                        IsHomeP25WANEditable = false;
                    }

                    if (Aac.CheckP25NetworkPrivilege(wacn, sysID, P25NetworkPrivilege.HomeUnitId))
                    {
                        // Only the editable case of the unit ID flag is written while
                        // FireRaisePropertyChange is false. The locked case is written with the
                        // flag left as it was.
                        FireRaisePropertyChange = false;
                        IsHomeUnitIDEditable = true;
                        FireRaisePropertyChange = true;
                    }
                    else
                    {
                        IsHomeUnitIDEditable = false;
                    }
                }
            }
        }
    }
}
