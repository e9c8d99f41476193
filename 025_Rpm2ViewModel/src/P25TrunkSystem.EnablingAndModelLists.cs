/*
 * Builds the P25 trunk system view model's translated tooltip text, and works out which controls
 * are enabled from the active radio ID and from the access privileges of the selected WAN. It also
 * exposes lists of sets and systems taken from the current personality model, along with setters
 * that write the user's choices into CurrentP25TrunkSystemModel and raise change notifications.
 * Most getters read CurrentPersonalityModel or CurrentP25TrunkSystemModel each time they are
 * called, so their results follow the current model. AddSetInfoToUniqueFreqColl and
 * RemoveSetInfoFromUniqueFreqColl work as a pair: they register and unregister a set's frequencies
 * and keep the set's reference count. _validationFlag turns both methods into no-ops and changes
 * how some setters notify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_Model;


namespace RPM2_ViewModel
{
    public partial class P25TrunkSystem : TrunkSystem,
        IHandle<ConvSystem>,
        IHandle<P25ConvSystem>,
        IHandle<TrunkSetViewModel>,
        IHandle<P25GroupSet>,
        IHandle<IdenSetViewModel>,
        IHandle<IndividualCallSet>,
        IHandle<PhoneCallSet>,
        IHandle<P25NetworkViewModel>,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>,
        IHandle<VACFileChangeMode>,
        IHandle<P25NetworksEventAggregator>,
        IHandle<P25SystemAndWanChangedEventAggregator>,
        IHandle<EDataConfiguration>,
        IHandle<EDataConfigurationsViewModel>,
        IHandle<PreferredSysTableEvent>,
        IHandle<P25TrunkSystem>,
        IHandle<SystemScanOptPriorityScan>,
        IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// The tooltip is rebuilt from translation keys on every read, so a language change shows
        /// up on the next binding refresh; entries are joined with ", " and grouped two per line
        /// with "\n".
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ShowLCDDisplayToolTip
        {
            get
            {

                string toolTip = Translate.Translate("Enfor") + "\n"
                                  + Translate.Translate("XG_15P") + ", " + Translate.Translate("XG_25P") + ", " + "\n"
                                  + Translate.Translate("XG_75P") + ", " + Translate.Translate("XG_75PE") + ", " + "\n"
                                  + Translate.Translate("XG_25M") + ", " + Translate.Translate("XG_75M") + ", " + "\n"
                                  + Translate.Translate("ID_XL_Radio") + ", " + "\n" + Translate.Translate("ID_XG100M_CH721");
                return toolTip;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string PhoneCallSetEnabledString
        {
            get
            {
                // The same pattern as the LCD tooltip, but the last two keys differ, so the two
                // strings are not interchangeable.
                return Translate.Translate("Enfor") + "\n" + Translate.Translate("XG_15P") + ", " + Translate.Translate("XG_25P") + ", " + "\n" + Translate.Translate("XG_75P") + ", " + Translate.Translate("XG_75PE") + ", " + "\n" + Translate.Translate("XG_25M") + ", " + Translate.Translate("XG_75M") + ", " + "\n" + Translate.Translate("ID_XG100M_CH721") + ", " + Translate.Translate("ID_XG100M_CH100");
            }
        }
        /// <summary>
        /// The setter raises the change notification even when the new value equals the old one.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEDataConfigEditable
        {
            get { return _isEDataConfigEditable; }
            set
            {
                _isEDataConfigEditable = value;
                NotifyOfPropertyChange("IsEDataConfigEditable");
            }
        }
        
        /// <summary>
        /// Only this property's own name is notified here; IsDeleteDuplicateAllowed, which reads
        /// the backing field, gets no notification from this setter.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsP25WANEditable
        {
            get
            {
                return _isP25WANEditable;
            }
            set
            {
                _isP25WANEditable = value;             
                NotifyOfPropertyChange("IsP25WANEditable");
                    
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsHomeP25WANEditable
        {
            get
            {
                return _isHomeP25WANEditable;
            }
            set
            {
                _isHomeP25WANEditable = value;
                NotifyOfPropertyChange("IsHomeP25WANEditable");

            }
        }
        /// <summary>
        /// Changing this flag also re-runs the HomeIdUnitID setter.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsHomeUnitIDEditable
        {
            get
            {
                return _isHomeUnitIDEditable;
            }
            set
            {
                _isHomeUnitIDEditable = value;
                NotifyOfPropertyChange("IsHomeUnitIDEditable");
                // Assigning HomeIdUnitID to itself runs that property's setter again, so its logic
                // takes effect with the updated editability.
                this.HomeIdUnitID = HomeIdUnitID;

            }
        }
        /// <summary>
        /// True only when all seven backing flags are true; if any single one is false, deleting
        /// duplicates is not allowed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsDeleteDuplicateAllowed
        {
            get
            {
                return _isEditable && _isIdenSetEditable && _isTrunkSetEditable && _isGroupSetEditable &&
                       _isP25WANEditable && _isHomeP25WANEditable && _isHomeUnitIDEditable;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsPTableCountReached
        {
            get
            {
                // Returns false once PTable holds 32 or more entries, and true when PTable is null
                // or smaller; for example, 31 entries gives true and 32 gives false.
                if (PTable != null && PTable.Count >= 32)
                    return false;
                else return true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEncryptionDataConfigEnable
        {
            get
            {
                // Compares the active radio ID against a fixed set of Radios values and also
                // accepts any ID for which IsXLType is true; every other ID gives false.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75P) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75P_TIA_MODE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75P_SDM_MODE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75PE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75PE_TIA_MODE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75PE_SDM_MODE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75M_TIA_MODE) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio) || CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL_FunkRufMode ))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsRadioUnitMonitorEnabled
        {
            get
            {
                // True for every radio ID except the single Radios value compared here.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_51M))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ShowEncryptionDataConfigToolTip
        {
            get
            {
                // The rule tooltip explains why the control is disabled, so it is only returned
                // when IsEncryptionDataConfigEnable is false; an empty string means no tooltip
                // text.
                if (!IsEncryptionDataConfigEnable)
                {
                    return bRule.AllXGandDaytonaExceptXG15PTooltip();
                }
                else
                {
                    return "";
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ShowRadioMonitorEnabledTooltip
        {
            get
            {
                // Unlike the encryption tooltip, this one is returned whatever
                // IsRadioUnitMonitorEnabled evaluates to.
                return bRule.AllXGandDaytonaExceptXG15PTooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsDaytonaRadioType
        {
            get
            {
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsBeonSystemEnable
        {
            get
            {
                // Needs both an XL-type radio ID and RoamingEnhancedCC off; turning on enhanced
                // control channel roaming disables this even on XL radios.
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && !RoamingEnhancedCC)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsControlChannelModulationEnable
        {
            get
            {
                // On XL-type radios this is the inverse of TDMACapable; on any other radio it is
                // false.
                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return !TDMACapable;
                else
                    return false;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ShowBeonSystemToolTip
        {
            get
            {
                // Gives the rule tooltip for radios that are not XL type and an empty string for
                // XL types, the reverse of IsDaytonaRadioType.
                if (!IsDaytonaRadioType)
                {
                    return bRule.DaytonaTooltip();
                }
                else
                {
                    return "";
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public List<string> Proscan
        {
            get
            {
                return _proScan;
            }
            set
            {
                _proScan = value;
                RaisePropertyChanged("Proscan");
            }
        }

        /// <summary>
        /// The DefaultValue attribute is only metadata; the getter reads the stored value from the
        /// model. The setter matches three display strings exactly and case-sensitively, and each
        /// match sets one roaming flag to true. This setter sets no flag to false, and any other
        /// string is stored without setting a flag.
        /// </summary>
        [DefaultValue("FixedProScan")]
        public string SelectedProscan
        {
            get { return CurrentP25TrunkSystemModel.SelectedProscan; }
            set
            {
                if (value == "Fixed ProScan")
                {
                    RoamingFixedProScan = true;
                }
                else if (value == "Dynamic ProScan")
                {
                    RoamingDynamicProScan = true;
                }
                else if (value == "Enhanced Control Channel")
                {
                    RoamingEnhancedCC = true;
                }
                CurrentP25TrunkSystemModel.SelectedProscan = value;
                RaisePropertyChanged("SelectedProscan");
            }
        }

        /// <summary>
        /// Works out editability from the selected WAN's privileges. With no WAN, or a WAN whose
        /// HasError is true, everything is unlocked. Otherwise the WACN and system ID hex values
        /// are converted to strings and used as the privilege key. Without AllDataEdit, everything
        /// is locked. With AllDataEdit and either AllSetsEdit or WanEdit, everything is unlocked
        /// and then each set flag whose privilege is missing is turned off. With AllDataEdit and
        /// only DataView, everything is locked and each set flag whose privilege is present is
        /// turned back on.
        /// </summary>
        public void RefereshAAC()
        {
            // initialState is true and does two jobs: it is the argument that unlocks the
            // controls, and it is the value HasError is compared against.
            bool initialState = true;
            if (SelectedWAN == null)
            {
                this.IsEditable = true;
                this.LockAACControls(initialState);
            }
            else if (SelectedWAN.HasError == initialState)
            {
                this.IsEditable = true;
                this.LockAACControls(initialState);
            }
            else
            {
                AACUtility _AACUtility = AACUtility.Instance;
                string wanID = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(this.SelectedWAN.WacnHexBase);
                string sysID = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(this.SelectedWAN.SystemIDHexBase);
                if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.AllDataEdit))
                {
                    if ((_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.AllSetsEdit) ||
                          _AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.WanEdit)))
                    {
                        this.IsEditable = true;
                        LockAACControls(initialState);

                        // These revocations must come after LockAACControls(true); if they ran
                        // first, unlocking could turn the per-set flags back on.
                        if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.IdenEdit) == false)
                            IsIDENSetEditable = false;
                        if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.TrunkEdit) == false)
                            IsTrunkSetEditable = false;
                        if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.GroupEdit) == false)
                            IsGroupSetEditable = false;
                        if (!_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.WanEdit))
                            IsP25WANEditable = false;

                    }
                    else
                    {
                        // When AllDataEdit is held but neither AllSetsEdit, WanEdit nor DataView
                        // is, this branch changes nothing, but RefereshAACforHomeP25WAN below
                        // still runs.
                        if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.DataView))
                        {
                            this.IsEditable = false;
                            LockAACControls(false);

                            this.IsP25WANEditable = false;
                            this.IsHomeP25WANEditable = false;
                            this.IsHomeUnitIDEditable = false;

                            if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.IdenEdit) == true)
                                IsIDENSetEditable = true;
                            if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.TrunkEdit) == true)
                                IsTrunkSetEditable = true;
                            if (_AACUtility.CheckP25NetworkPrivilege(wanID, sysID, P25NetworkPrivilege.GroupEdit) == true)
                                IsGroupSetEditable = true;
                        }
                    }
                    // Runs whenever AllDataEdit is held, whichever sub-branch was taken, so the
                    // home WAN settings are evaluated after the main ones.
                    RefereshAACforHomeP25WAN();

                }
                else
                {
                    this.IsEditable = false;
                    LockAACControls(false);
                }
            }
        }


        public ObservableCollection<TrunkSetModel> TrunkSetDataList
        {
            get
            {
                // Each read builds a new ObservableCollection from the personality model's sets,
                // so adding to or removing from the returned collection does not change the model;
                // the other set lists below follow the same pattern.
                var tempCollection = CurrentPersonalityModel.GetSets<TrunkSetModel>();
                return new ObservableCollection<TrunkSetModel>(tempCollection);
            }
        }
        public ObservableCollection<IndividualCallSetModel> ICallSetDataList
        {
            get
            {
                var tempCollection = CurrentPersonalityModel.GetSets<IndividualCallSetModel>();
                return new ObservableCollection<IndividualCallSetModel>(tempCollection);
            }
        }
        public ObservableCollection<PhoneCallSetModel> PCallSetDataList
        {
            get
            {
                var tempCollection = CurrentPersonalityModel.GetSets<PhoneCallSetModel>();
                return new ObservableCollection<PhoneCallSetModel>(tempCollection);
            }
        }
       
        public ObservableCollection<SystemModel> ConvPrioritySystemList
        {
            get
            {
                // The conventional system list is built by GetConventionalSystemCollection on each
                // read.
                return GetConventionalSystemCollection();
            }
        }
        public ObservableCollection<DefaultChannelIdenSetModel> DefaultChannelIdenSetModelList
        {
            get
            {
                var tempCollection = CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>();
                return new ObservableCollection<DefaultChannelIdenSetModel>(tempCollection);
            }
        }
        public ObservableCollection<P25GroupSetModel> P25GroupSetModelList
        {
            get
            {
                // Same copy-on-read pattern as TrunkSetDataList, written through a local variable.
                ObservableCollection<P25GroupSetModel> _P25GroupSetModelList;
                var tempCollection = CurrentPersonalityModel.GetSets<P25GroupSetModel>();
                _P25GroupSetModelList = new ObservableCollection<P25GroupSetModel>(tempCollection);
                return _P25GroupSetModelList;
            }
        }

        /// <summary>
        /// There is no setter, so the system model can only be replaced through the backing field.
        /// </summary>
        public P25TrunkSystemModel CurrentP25TrunkSystemModel
        {
            get { return this._currentP25TrunkSystemModel; }
        }

        /// <summary>
        /// Adds nothing to the base deactivation; it only forwards the call.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        public ObservableCollection<BeOnSystemModel> BeONRoamingSystemList
        {
            get
            {
                // A fresh collection of BeOn systems is built from the personality model on each
                // read.
                return new ObservableCollection<BeOnSystemModel>(CurrentPersonalityModel.GetSystems<BeOnSystemModel>());
            }
        }

        public BeOnSystemModel BeOnSystemModelData
        {
            get { return CurrentP25TrunkSystemModel.SelectedBeOnSystem; }
            set
            {
                CurrentP25TrunkSystemModel.SelectedBeOnSystem = value;
                // _validationFlag picks NotifyOfPropertyChange over RaisePropertyChanged for this
                // name; SelectedBeOnSystemName is notified in both cases.
                if (_validationFlag)
                    NotifyOfPropertyChange("BeOnSystemModelData");
                else
                    RaisePropertyChanged("BeOnSystemModelData");
                NotifyOfPropertyChange("SelectedBeOnSystemName");
            }
        }



        public SystemModel ConvSystemModelData
        {
            get { return CurrentP25TrunkSystemModel.SelectedConvPrioritySystem; }

            set
            {
                CurrentP25TrunkSystemModel.SelectedConvPrioritySystem = value;
                // Same notification choice as BeOnSystemModelData, keyed on _validationFlag,
                // followed by the dependent name property.
                if (_validationFlag)
                    NotifyOfPropertyChange("ConvSystemModelData");
                else
                    RaisePropertyChanged("ConvSystemModelData");
                NotifyOfPropertyChange("SelectedConvPrioritySystemName");
            }
        }

        /// <summary>
        /// Accepts either a BaseSetViewModel, which is turned into a model through
        /// BaseSetsViewModel.AddGlobalSet, or an IndividualCallSetModel stored as is; null clears
        /// the set. Any other non-null type fails the cast and throws InvalidCastException.
        /// </summary>
        public object ICallSetData
        {
            get { return CurrentP25TrunkSystemModel.ICallSet; }
            set
            {
                IndividualCallSetModel callSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                        callSet = (IndividualCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    else
                        callSet = (IndividualCallSetModel)value;
                }
                CurrentP25TrunkSystemModel.ICallSet = callSet;
                NotifyOfPropertyChange("IndividualCallSetName");
                NotifyOfPropertyChange("IndividualCallSetScope");
                // Here FireRaisePropertyChange, not _validationFlag, decides between
                // NotifyOfPropertyChange and RaisePropertyChanged for ICallSet.
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("ICallSet");
                else
                    RaisePropertyChanged("ICallSet");
                NotifyOfPropertyChange("IndividualCallSetName");
            }
        }

        /// <summary>
        /// Mirrors ICallSetData for phone call sets: a set view model goes through AddGlobalSet, a
        /// model is stored directly, and null clears.
        /// </summary>
        public object PCallSetData
        {
            get { return CurrentP25TrunkSystemModel.PCallSet; }
            set
            {
                PhoneCallSetModel callSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                        callSet = (PhoneCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    else
                        callSet = (PhoneCallSetModel)value;
                }
                CurrentP25TrunkSystemModel.PCallSet = callSet;
                NotifyOfPropertyChange("PhoneCallSetName");
                NotifyOfPropertyChange("PhoneCallSetScope");
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("PCallSet");
                else
                    RaisePropertyChanged("PCallSet");
            }
        }

        /// <summary>
        /// Returns the model's own collection rather than a copy, so changes made through it reach
        /// CurrentP25TrunkSystemModel.P25WanList.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> P25NetworkModelList
        {
            get { return CurrentP25TrunkSystemModel.P25WanList; }
        }


        public ObservableCollection<ChildDataElementModel> EDataConfigurationList
        {
            get
            {

                // Returns null rather than an empty collection when the option is missing, its
                // EDataConfigs is null, or it holds 0 entries; callers must handle null.
                EDataConfigurationModel model = CurrentPersonalityModel.GetOption<EDataConfigurationModel>(ViewModelEnum.EDataConfigurationModel);
                if (model != null)
                    if (model.EDataConfigs != null && model.EDataConfigs.Count > 0)
                        return model.EDataConfigs;
                    else
                        return null;
                else
                    return null;
            }
        }

        /// <summary>
        /// Undoes AddSetInfoToUniqueFreqColl, and is skipped for a null set or while
        /// _validationFlag is set. Each frequency is removed under a description that must match
        /// the one used when it was added; for set "A" and channel order 3 the Tx key is ",Trunk
        /// Set,A,3,Tx Frequency". Any other setType is ignored.
        /// </summary>
        public void RemoveSetInfoFromUniqueFreqColl(object set, SetType setType)
        {
            if (set == null || _validationFlag) return;
            if (setType == SetType.TRUNK)
            {
                var tempel = (TrunkSetViewModel)set;
                foreach (TrunkChannelViewModel tel in tempel.TrunkChannels)
                {
                    PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(tel.TxFreq), ",Trunk Set," + tempel.Name + "," + tel.Order + ",Tx Frequency");
                    PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(tel.RxFreq), ",Trunk Set," + tempel.Name + "," + tel.Order + ",Rx Frequency");
                    // Only global sets had FrequencyChanged attached in
                    // AddSetInfoToUniqueFreqColl, so only they detach it here.
                    if (tempel.IsGlobelSet)
                        tel.FrequencyChanged -= tempel.FrequencyChanged;
                }
                // The reference count drops once per call, after all channels are processed; Add
                // increments it before its loop.
                tempel.NoOfSystemRef--;
            }
            else if (setType == SetType.IDEN)
            {
                // Iden sets register only a base frequency per channel, so a single entry is
                // removed for each.
                var tempel = (IdenSetViewModel)set;
                foreach (IdenElementViewModel tel in tempel.IdenChannels)
                {
                    PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(tel.BaseFrequency), ",Iden Set," + tempel.Name + "," + tel.Order + ",Base Frequency");
                    if (tempel.IsGlobelSet)
                        tel.FrequencyChanged -= tempel.FrequencyChanged;
                }
                tempel.NoOfSystemRef--;
            }
        }

        /// <summary>
        /// _inComplete is true when _errors is non-empty. P25TrunkInComplete is raised, and this
        /// instance is published on the event aggregator, only when the state flips. For example,
        /// going from 0 errors to 2 publishes once, while going from 2 to 3 publishes nothing.
        /// </summary>
        public void CheckInComplete()
        {
            var originalState = this._inComplete;
            this._inComplete = (_errors != null && _errors.Count > 0) ? true : false;
            if (originalState != _inComplete)
            {
                this._inComplete = (_errors != null && _errors.Count > 0) ? true : false;
                RaisePropertyChanged("P25TrunkInComplete");
                _eventAggregator.Publish(this);
            }
        }

        /// <summary>
        /// Registers each channel frequency under a descriptive key, raises NoOfSystemRef, and for
        /// global sets subscribes the set's FrequencyChanged handler. Each call must be balanced by
        /// RemoveSetInfoFromUniqueFreqColl with the same set. Nothing happens for a null set, while
        /// _validationFlag is set, or for an unlisted setType.
        /// </summary>
        public void AddSetInfoToUniqueFreqColl(object set, SetType setType)
        {
            if (set != null && !_validationFlag)
            {
                if (setType == SetType.TRUNK)
                {
                    var tempel = (TrunkSetViewModel)set;
                    tempel.NoOfSystemRef++;
                    foreach (TrunkChannelViewModel tel in tempel.TrunkChannels)
                    {
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(tel.TxFreq), ",Trunk Set," + tempel.Name + "," + tel.Order + ",Tx Frequency");
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(tel.RxFreq), ",Trunk Set," + tempel.Name + "," + tel.Order + ",Rx Frequency");
                        if (tempel.IsGlobelSet)
                            tel.FrequencyChanged += tempel.FrequencyChanged;
                    }
                }
                else if (setType == SetType.IDEN)
                {
                    var tempel = (IdenSetViewModel)set;
                    tempel.NoOfSystemRef++;
                    foreach (IdenElementViewModel tel in tempel.IdenChannels)
                    {
                        // The description format must stay identical to the one in
                        // RemoveSetInfoFromUniqueFreqColl, or the later removal will not match
                        // this entry.
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(tel.BaseFrequency), ",Iden Set," + tempel.Name + "," + tel.Order + ",Base Frequency");
                        if (tempel.IsGlobelSet)
                            tel.FrequencyChanged += tempel.FrequencyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the string as given; no parsing or range check happens here.
        /// </summary>
        public void SetBandHuntStartFreq(string value)
        {
            CurrentP25TrunkSystemModel.BandHuntStartFreq = value;
        }

        /// <summary>
        /// Like the start frequency, the value is stored unparsed.
        /// </summary>
        public void SetBandHuntEndFreq(string value)
        {
            CurrentP25TrunkSystemModel.BandHuntEndFreq = value;
        }

        /// <summary>
        /// A null _p25Wan leaves SystemNACHex unchanged. The else belongs to the inner if, so an
        /// empty SystemIdHex gives "0" and any other value is copied as is.
        /// </summary>
        public void UpdateSystemNacFromP25WAN()
        {
            if (this._p25Wan != null)
            if (this._p25Wan.SystemIdHex == "")
                this.SystemNACHex = "0";
            else
                this.SystemNACHex = this._p25Wan.SystemIdHex;
        }
    }
}
