/*
 * Wraps one SystemModel as a bindable view model for one system of a radio personality. Most
 * properties read and write straight through to CurrentSystemModel, normalising text, gating some
 * writes by the active radio's ID and raising change notifications. Enable flags and tooltip texts
 * are recomputed on every read from PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID, so
 * a radio change only needs Handle(AddedRadioBandSplitDefinitionsViewModel) to re-announce them.
 * Custom scan, security key and voice annunciation choices are kept in the model and announced to
 * other view models through the personality's event aggregator. The main constructor subscribes to
 * AACUtility.Instance.SecurityKeysChanged, and Dispose(true) removes that subscription and frees
 * the two native power-setting blocks.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Holds the name, order, power levels, radio options, custom scan, security key and voice
    /// annunciation choice of one system, and handles three aggregator message types.
    /// P25TrunkSystem builds on this class, as the InComplete getter casts this instance to it. The
    /// handlers and several members are virtual so derived system view models can replace them.
    /// </summary>
    [DefaultMember("Item")]
    public class BaseSystem : ErrorModelBase, IHandle<CustomScanEventAggregator>, IHandle<CustomScanDeleteEventAggregator>, IHandle<AddedRadioBandSplitDefinitionsViewModel>, Jalvelin.PersonalityComparer.ModelComparer.ICompareFilter
    {
        #region Other variables(2.0)

        /// <summary>
        /// Native block pointer kept out of YAML output. DisposeBaseSystem releases it together
        /// with _upps, so whatever assigns it hands the block over to this instance.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public unsafe MultibandPwrSettings* _unityMobileTxPwrSettings;             //needed only to store the Mobile VHF and UHF frequency range

        /// <summary>
        /// Set to true once a uniqueness handler from the systems main view has been attached to
        /// IsNameUnique, either by the main constructor or by SetMethod.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _isSystemViewModelObjSet = false;

        /// <summary>
        /// While true, the Order, SelectedCustomScan and SelectedCustomScanData setters report
        /// changes with the plain NotifyOfPropertyChange call instead of RaisePropertyChanged.
        /// Handle(CustomScanEventAggregator) sets it only around a self-assignment and clears it
        /// right after.
        /// </summary>
        public bool _validtionFlag = false;

        private String _name;

        /// <summary>
        /// Holds the last name that had no validation error while the current name is in error. The
        /// Name setter fills and clears it, and RevertNameIfError restores from it. Null means
        /// there is nothing to restore.
        /// </summary>
        private String _noErrName = null;

        /// <summary>
        /// Only non-zero values ever reach this field, because the Order setter ignores 0.
        /// </summary>
        private Int32 _order;

        private SystemType _type;

        private Boolean _inComplete;

        private string _longName;

        private bool _backLightLED;

        private bool _alertTone;

        private bool _applyToAllSytems;

        private string _powerLevel;

        private Portableradio _portableRadioOption1V1;

        private Portableradio _portableRadioOption2V1;

        private MobileRadio _mobileRadioOption1V1;

        private MobileRadio _mobileRadioOption2V1;

        private List<String> _mobileRadioOptionList;

        private List<String> _portableRadioOptionList;

        private ObservableCollection<MobileRadio> _mobileRadioOptionListV1;

        private ObservableCollection<Portableradio> _portableRadioOptionListV1;

        private EclipseProgrammableButton _portOpt1;

        private EclipseProgrammableButton _portOpt2;

        private EclipseProgrammableMobileButton _mobOpt1;

        private EclipseProgrammableMobileButton _mobOpt2;

        private List<String> _powerLevelsList;

        private String _derivedSystemName;

        #region Mobile power levels
        private string _mobile_VHFLow;
        private string _mobile_VHFHigh;
        private string _mobile_UHFLow;
        private string _mobile_UHFHigh;

        private string _mobile_700Low;
        private string _mobile_700High;
        private string _mobile_800Low;
        private string _mobile_800High;
        private string _mobile_900Low;
        private string _mobile_900High;

        private string _VHFLow;

        /// <summary>
        /// Released in DisposeBaseSystem alongside _unityMobileTxPwrSettings.
        /// </summary>
        private unsafe MultibandPwrSettings* _upps;             //needed only to store the Portable 800,900 frequency range

        #endregion
        #region CustomScan Members

        private ObservableCollection<object> _customScanList;

        /// <summary>
        /// Keeps the raw object last given to the SelectedCustomScan setter, which can differ from
        /// the model's selection. The next set publishes it as the previous reference.
        /// </summary>
        private object _selectedCustomScan;
        private string _selectedCustomScanName;

        #endregion

        /// <summary>
        /// Maps each installed security key name to the first value seen for it, plus a translated
        /// None entry worth 0. LoadSecurityKeys rebuilds it from scratch on every call.
        /// </summary>
        private Dictionary<String, Int32> _eskList;
        private Dictionary<String, Int32> _eskDuplicateList;
        private string _esk;
        /// <summary>
        /// Receives the dongle value picked in ValidateESK's selection dialog.
        /// </summary>
        private Int32 _eskValue;

        /// <summary>
        /// Caches the last LoadSecurityKeys result. CanLoad reads it right after reloading.
        /// </summary>
        private bool _isHidden;

        private bool _isBeOnSystemType;

        private bool _isMCPTTSystemType;

        /// <summary>
        /// Only 0 or 1 is ever stored here through PrefTableErrorsCount.
        /// </summary>
        private int _prefTableErrorsCount;

        private SystemModel _currentSystemModel;
        #region VA
        private VoiceDataProgramInfo _selectedVA;
        /// <summary>
        /// Starts as the shared VoiceAnnunciationUtility.AudioFiles collection. SelectedVA returns
        /// members of it by matching Index.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;
        #endregion
        #endregion

        #region SecurityKeyEvent
        /// <summary>
        /// This method is called when the model is updated with security keys
        /// </summary>
        public void SecurityKeysChanged(object sender, EventArgs e)
        {
            // IsHidden is announced before the reload and again when LoadSecurityKeys assigns it,
            // so bindings re-read it both before and after the key list is rebuilt.
            this.NotifyOfPropertyChange("IsHidden");

            this.LoadSecurityKeys();
        }
        #endregion

        /// <summary>
        ///  The main class constructor takes system models object.
        /// </summary>
        /// <param name="system">System model object.</param>
        public BaseSystem(SystemModel system)
            : base(system)
        {
            try
            {
                // Stored first so every property that reads CurrentSystemModel works once the
                // handlers below are attached.
                CurrentSystemModel = system;

                // Every Publish call in this class goes through this personality-wide aggregator.
                _eventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;

                // The uniqueness check is wired only when both the personality view model and its
                // systems view already exist. Otherwise SetMethod can wire it later.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
                    { 
                        var viewModel = PersonalityDistributor._currentPersViewModel.sytemsMainView;
                        IsNameUnique += viewModel.viewModel_IsNameUnique;
                        _isSystemViewModelObjSet = true;
                    }
                }
                // The collection is kept by reference rather than copied, so SelectedVA sees
                // entries added to the shared collection.
                _vACollections = VoiceAnnunciationUtility.AudioFiles;

                // Any change of the error count re-announces InComplete, whose getter then
                // recomputes the error state.
                IsErrorCountChanged += new EventHandler(ErrCountChanged);

                // This subscription on a static instance keeps this object reachable until Dispose
                // removes it.
                AACUtility.Instance.SecurityKeysChanged += SecurityKeysChanged;

                InitControlValues();
            }
            catch
            {
                // The subscription is undone and the base disposed before rethrowing, so a
                // half-built instance is not left attached to AACUtility.
                AACUtility.Instance.SecurityKeysChanged -= SecurityKeysChanged;
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructor declaration (parameter-less).
        /// </summary>
        public BaseSystem()
        {
            try
            {
                // Only the choice lists are built here. No model, uniqueness handler or security
                // key subscription is attached, so members that read CurrentSystemModel need it
                // assigned first.
                InitControlValues();
            }
            catch
            {
                // A failure disposes the base before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        #region Define Is Name Unique Event

        /// <summary>
        /// Occurs when [is name unique].
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        /// <summary>
        /// Raises the is name unique.
        /// </summary>
        /// <param name="newName">New name.</param>
        /// <returns>is name unique</returns>
        private bool RaiseIsNameUnique(string newName)
        {
            // Every subscriber gets the same args object and may set Valid. The result is whatever
            // Valid holds after the last handler ran, and with no subscriber it is the initial
            // value of ValidStringEventArgs.Valid.
            ValidStringEventArgs e = new ValidStringEventArgs(newName);
            EventHandler<ValidStringEventArgs> handler = IsNameUnique;
            if (handler != null)
            {
                handler(this, e);
            }
            return e.Valid;
        }

        #endregion

        #region Native power settings

        private unsafe void DisposeBaseSystem()
        {
            // Both native blocks are released here with the same size argument. The pointer fields
            // themselves are not reset.
            Module1.delete((void*)_upps, 10u);
            Module1.delete((void*)_unityMobileTxPwrSettings, 10u);
        }

        #endregion

        /// <summary>
        /// Occurs when [is apply all system].
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler IsApplyAllSystem;

        /// <summary>
        /// Re-raises the notifications of the radio dependent properties.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ReTriggerBaseProperty(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // The message is not read. Every property that depends on the active radio ID is
            // re-announced so bindings re-query their enable state, tooltips and power values.
            // ValidatePowerlevel then pushes the stored mobile values back through the model for
            // the new radio.
            this.NotifyOfPropertyChange("IsEnableLongName");
            this.NotifyOfPropertyChange("IsEnableBackLightLED");
            this.NotifyOfPropertyChange("IsEnableAlertTone");
            this.NotifyOfPropertyChange("IsXLRadioType");
            this.NotifyOfPropertyChange("IsXLMobileType");
            this.NotifyOfPropertyChange("IsEnablePortableRadioOption");
            this.NotifyOfPropertyChange("IsEnableMobileRadioOption");
            this.NotifyOfPropertyChange("IsEnableCCMod");
            this.NotifyOfPropertyChange("IsEnablePowerLevel");
            this.NotifyOfPropertyChange("IsEnablePowerLevelBtn");
            this.NotifyOfPropertyChange("IsUnityMobileType");
            this.NotifyOfPropertyChange("IsUnityPortableType");
            this.NotifyOfPropertyChange("IsEnableMobileRadioType");
            this.NotifyOfPropertyChange("Portable_VHFLow");
            this.NotifyOfPropertyChange("Portable_VHFHigh");
            this.NotifyOfPropertyChange("Portable_UHFHigh");
            this.NotifyOfPropertyChange("Portable_UHFLow");
            this.NotifyOfPropertyChange("Portable_700Low");
            this.NotifyOfPropertyChange("Portable_700High");
            this.NotifyOfPropertyChange("Portable_800Low");
            this.NotifyOfPropertyChange("Portable_800High");
            this.NotifyOfPropertyChange("Portable_900Low");
            this.NotifyOfPropertyChange("Portable_900High");
            this.NotifyOfPropertyChange("Mobile_VHFHigh");
            this.NotifyOfPropertyChange("Mobile_VHFLow");
            this.NotifyOfPropertyChange("Mobile_UHFHigh");
            this.NotifyOfPropertyChange("Mobile_UHFLow");
            this.NotifyOfPropertyChange("Mobile_700Low");
            this.NotifyOfPropertyChange("Mobile_700High");
            this.NotifyOfPropertyChange("Mobile_800Low");
            this.NotifyOfPropertyChange("Mobile_800High");
            this.NotifyOfPropertyChange("Mobile_900Low");
            this.NotifyOfPropertyChange("Mobile_900High");
            this.NotifyOfPropertyChange("LongName");
            ValidatePowerlevel();
        }

        /// <summary>
        /// Handles the specified new rad.
        /// </summary>
        /// <param name="newRad">The new rad.</param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel newRad)
        {
            // Notifications come first so the UI reflects the new radio, and then the model's
            // business rules run. A null model only skips the rules step.
            ReTriggerBaseProperty(newRad);
            if (CurrentSystemModel != null)
            {
                CurrentSystemModel.RunBusinessRule();
            }
        }

        /// <summary>
        /// When the deleted scan is the current selection, assigning null through
        /// SelectedCustomScanData clears the model and publishes the old scan as the released
        /// reference. Otherwise the current reference is published again and the selection is
        /// re-assigned to itself. That runs the setter's publishing and notifications without
        /// changing the value.
        /// </summary>
        public virtual void Handle(CustomScanDeleteEventAggregator customScan)
        {
            //If the selected CustomScan is deleted.
            if (SelectedCustomScanData != null && SelectedCustomScanData.Equals(customScan.CustomScan))
            {
                SelectedCustomScanData = null;
            }
            else
            {
                var tempSelectedCustomScan = _selectedCustomScan;
                _eventAggregator.Publish(new CustomScanReferenceEventAggregator(this, tempSelectedCustomScan));
                SelectedCustomScanData = SelectedCustomScanData;
            }
        }

        /// <summary>
        /// A rename of the selected scan re-assigns SelectedCustomScan to itself so the combo box
        /// re-reads names. A message with a null scan, sent on add or copy, does the same unless a
        /// personality is being opened. _validtionFlag is held true around each assignment so the
        /// setter uses NotifyOfPropertyChange instead of RaisePropertyChanged.
        /// </summary>
        public virtual void Handle(CustomScanEventAggregator customScan)
        {
            //Rename custom scan 
            if (SelectedCustomScan != null)
            {
                if (SelectedCustomScan.Equals(customScan.CustomScan))
                {
                    _validtionFlag = true;
                    SelectedCustomScan = SelectedCustomScan;
                    _validtionFlag = false;
                }
                else if (customScan.CustomScan == null && SelectedCustomScan != null)
                {
                    //To update list on Add or Copy
                    if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                    {
                        _validtionFlag = true;
                        SelectedCustomScan = SelectedCustomScan;
                        _validtionFlag = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the power levels of this system to the other systems.
        /// </summary>
        public void ApplyToAllSystems()
        {
            // Values are written straight to each target SystemModel, so the radio checks in this
            // class's Mobile_* setters do not apply to the targets. Targets are all systems except
            // SIT systems and any system whose name equals this one's, which also leaves out this
            // system itself.
            foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
            {
                if (system.Type != ModelSystemType.SIT && system.Name != Name)
                {
                    // Radios that are neither Unity mobile nor XL mobile get the ten portable
                    // values, and the others get the mobile values. Example: on Unity_Mobile,
                    // IsUnityMobileType is true, so the mobile branch copies eight values and
                    // skips the 900 pair because IsXLMobileType is false.
                    if (!IsUnityMobileType && !IsXLMobileType)
                    {
                        system.Portable_UHFLow = this.Portable_UHFLow;
                        system.Portable_UHFHigh = this.Portable_UHFHigh;
                        system.Portable_VHFLow = this.Portable_VHFLow;
                        system.Portable_VHFHigh = this.Portable_VHFHigh;
                        system.Portable_700Low = this.Portable_700Low;
                        system.Portable_700High = this.Portable_700High;
                        system.Portable_800Low = this.Portable_800Low;
                        system.Portable_800High = this.Portable_800High;
                        system.Portable_900Low = this.Portable_900Low;
                        system.Portable_900High = this.Portable_900High;
                    }
                    else
                    {
                        system.Mobile_UHFLow = this.Mobile_UHFLow;
                        system.Mobile_UHFHigh = this.Mobile_UHFHigh;
                        system.Mobile_VHFLow = this.Mobile_VHFLow;
                        system.Mobile_VHFHigh = this.Mobile_VHFHigh;
                        system.Mobile_700Low = this.Mobile_700Low;
                        system.Mobile_700High = this.Mobile_700High;
                        system.Mobile_800Low = this.Mobile_800Low;
                        system.Mobile_800High = this.Mobile_800High;
                        // The 900 pair is copied only for XL mobile radios, and only when this
                        // system is neither CONVG nor SCANG. The check uses this system's type,
                        // not the target's.
                        if (IsXLMobileType && this.Type != SystemType.CONVG && this.Type != SystemType.SCANG)
                        {
                            system.Mobile_900Low = this.Mobile_900Low;
                            system.Mobile_900High = this.Mobile_900High;
                        }
                    }
                }
            }
        }

        #region SetMethod
        /// <summary>
        /// This method is for set base value during serialization
        /// </summary>
        /// <param name="Value"></param>
        public void SetMethod(string Value)
        {
            // _currentPersViewModel and its sytemsMainView must both be set before this runs. Each
            // call adds one more subscription to IsNameUnique before the name is assigned.
            SystemsViewModel systemsViewModel = PersonalityDistributor._currentPersViewModel.sytemsMainView;

            IsNameUnique += systemsViewModel.viewModel_IsNameUnique;            
            Name = Value;
            _isSystemViewModelObjSet = true;
        }

        #endregion

        #region Properties

        #region base property

        /// <summary>
        /// The name is stored only in CurrentSystemModel, upper-cased, trimmed and cut to eight
        /// characters.
        /// </summary>
        public string Name
        {
            get
            {
                return CurrentSystemModel.Name;
            }

            set
            {
                // Re-setting the current name outside import does nothing, with one exception: an
                // empty name over an empty model name brings back _noErrName, upper-cased and
                // trimmed. During import the value always goes through the normalisation below.
                if (value == CurrentSystemModel.Name && !ImportViewModel.ImportInitiated)
                {
                    if (value == "" && CurrentSystemModel.Name == "" && _noErrName != null)
                    {
                        value = _noErrName;
                        CurrentSystemModel.Name = value.ToUpper().Trim();
                        RaisePropertyChanged("Name");
                    }
                    return;
                }

                if (value != null)
                {
                    value = value.ToUpper().Trim();
                }

                // Example: '  alpha one system ' becomes 'ALPHA ONE SYSTEM' and is then cut to
                // 'ALPHA ON'.
                if (value != null && value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }

                // If the model had no Name error before the write, its current name is kept as the
                // fallback. If the new name turns out valid, the fallback is dropped again, so
                // after an invalid entry _noErrName still holds the last good name. A null value
                // is not written but still raises the notification.
                if (CurrentSystemModel.HasPropertyError("Name") == null)
                {
                    _noErrName = CurrentSystemModel.Name;
                }

                if (value != null)
                {
                    CurrentSystemModel.Name = value;
                }

                if (CurrentSystemModel.HasPropertyError("Name") == null)
                {
                    _noErrName = null;
                }
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Reads come from the local field, not the model, so Order shows 0 until a non-zero value
        /// has been set on this instance.
        /// </summary>
        public int Order
        {
            get
            {
                return _order;
            }
            // A 0 neither changes _order nor the model's SerializedIndex, but the notification
            // still fires. Example: setting 0 and then 3 leaves both _order and SerializedIndex at
            // 3.
            set
            {
                //Here we receive default value and then actualvalue.
                //If it is default then we will not change control default value
                if (value != 0)
                {
                    _order = value;

                    CurrentSystemModel.SerializedIndex = value;
                }

                if (_validtionFlag == true)
                {
                    this.NotifyOfPropertyChange("Order");
                }
                else
                    RaisePropertyChanged("Order");
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SystemType Type
        {
            get {
                return (SystemType)CurrentSystemModel.Type;
            }

            // The model gets the value cast to ModelSystemType, so the two enums must keep
            // matching numeric values. Both flags are recomputed and announced on every set.
            // CONVBO switches IsBeOnSystemType on, MCPTTSYS switches IsMCPTTSystemType on, and any
            // other type clears both.
            set
            {
                CurrentSystemModel.Type = (ModelSystemType)value;

                if (value == SystemType.CONVBO)
                {
                    _isBeOnSystemType = true;
                    this.NotifyOfPropertyChange("IsBeOnSystemType");
                }
                else
                {
                    _isBeOnSystemType = false;
                    this.NotifyOfPropertyChange("IsBeOnSystemType");
                }

                if (value == SystemType.MCPTTSYS)
                {
                    _isMCPTTSystemType = true;
                    this.NotifyOfPropertyChange("IsMCPTTSystemType");
                }
                else
                {
                    _isMCPTTSystemType = false;
                    this.NotifyOfPropertyChange("IsMCPTTSystemType");
                }

                this.NotifyOfPropertyChange("Type");

            }
        }

        /// <summary>
        /// This setter writes the field without a notification, and the next Type set overwrites
        /// it. The same holds for IsMCPTTSystemType.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsBeOnSystemType
        {
            get { return _isBeOnSystemType; }
            set { _isBeOnSystemType = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsMCPTTSystemType
        {
            get { return _isMCPTTSystemType; }
            set { _isMCPTTSystemType = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean InComplete
        {
            // The value is computed on every read, and the _inComplete field written by the setter
            // is not read here. For XL mobile radios, an error in either mobile programmable
            // button makes it true; for XL portable radios, an error in either portable button
            // does. Otherwise, for a P25CONVSYS system that is a P25TrunkSystem with a non-empty
            // preferred system table, any table entry with an error makes it true. In every case
            // CurrentElement.HasError also makes it true.
            get
            {
                bool inComplete = false;

                //Disable apply to all systems for XL systems - Start
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (MobileOption1.CurrentEclipseProgrammableMobModel.HasError || MobileOption2.CurrentEclipseProgrammableMobModel.HasError)
                        inComplete = true;
                }
                else if (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) 
                {
                    if (PortableOption1.CurrentEclipseProgrammableModel.HasError || PortableOption2.CurrentEclipseProgrammableModel.HasError)
                        inComplete = true;
                }
                //Disable apply to all systems for XL systems - End

                //Related to Improper Error Display of Systems in Tree View
                if (!inComplete && Type == SystemType.P25CONVSYS)
                {
                    P25TrunkSystem p25TrunkSystem = this as P25TrunkSystem;
                    if (p25TrunkSystem != null)
                    {
                        if (p25TrunkSystem.CurrentP25TrunkSystemModel != null)
                        {
                            if (p25TrunkSystem.CurrentP25TrunkSystemModel.PreferredSysTableList != null)
                            {
                                if (p25TrunkSystem.CurrentP25TrunkSystemModel.PreferredSysTableList.Count > 0)
                                {
                                    // The loop stops at the first entry with an error. Example:
                                    // entries [ok, error, ok] give true after the second entry,
                                    // and the third is not checked.
                                    foreach (var pref in p25TrunkSystem.CurrentP25TrunkSystemModel.PreferredSysTableList)
                                    {
                                        if (pref.HasError)
                                        {
                                            inComplete = true;
                                            break;
                                        }
                                        else
                                            inComplete = false;
                                    }
                                    return (CurrentElement.HasError || inComplete);
                                }
                                else
                                {
                                    return CurrentElement.HasError;
                                }
                            }
                        }
                    }
                }
                return (CurrentElement.HasError || inComplete);
            }
            // The setter stores the value and raises a notification, but reads ignore the stored
            // value and recompute.
            set
            {
                _inComplete = value;
                RaisePropertyChanged("InComplete");
            }
        }

        /// <summary>
        /// Exposes the count as a flag: any non-zero count reads as true. Setting true stores 1 and
        /// setting false stores 0, so an earlier count of 4 would be replaced by 1.
        /// </summary>
        [DefaultValue(false)]
        public Boolean PrefTableErrorsCount
        {
            get
            {
                return _prefTableErrorsCount == 0 ? false : true;
            }
            set
            {
                _prefTableErrorsCount = value ? 1 : 0;
            }
        }
        #endregion

        #region Unity & Mobile Type
        /// <summary>
        /// Plain holder with no notification and no model backing.
        /// </summary>
        public string DerivedSystemName { get { return _derivedSystemName; } set { _derivedSystemName = value; } }

        #region Daytona_Mobrad_Reqfields

        #region Long_Name

        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return CurrentSystemModel.LongName;
            }

            // Non-null names are upper-cased, trimmed and cut to sixteen characters before
            // reaching the model, while null is written through as is. Example: ' north gate '
            // becomes 'NORTH GATE'. The getter reads the model, not _longName.
            set
            {
                if (value != null)
                {
                    value = value.ToUpper().Trim();

                    if (value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
                }

                CurrentSystemModel.LongName = value;

                _longName = value;

                RaisePropertyChanged("LongName");

            }
        }
        #endregion

        #region Long_Name_E+8

        /// <summary>
        /// True for the four Unity_Portable IDs, Unity_XG_100, ID_XL185P_Radio, ID_XL200M_Radio,
        /// Atlas_PXL, Atlas_PXDB, and any radio that CommonFunctionalities.IsXLType accepts. It is
        /// recomputed on each read, so the UI only sees a change after a notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableLongName
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800700) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800900) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XEG_800700) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200M_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXL) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXDB) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_XG_100) ||
                    CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        #endregion

        #region Unity_Mobile_Type

        /// <summary>
        /// True only for the four Unity_Portable IDs.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable_XXG_800700))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable_XXG_800900))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable_XEG_800700))
                    ? true : false;
            }
        }

        /// <summary>
        /// True for radios that IsXLType accepts and for ID_XL185P_Radio, ID_XL200M_Radio,
        /// Atlas_PXL and Atlas_PXDB.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableMobileRadioType
        {
            get
            {
                return ((CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200M_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXL) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXDB)) ? true : false;
            }
        }
        #endregion

        #region Long_Name_E+8_Tooltip

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableLongNameToolTip
        {
            get
            {
                // CONVG and SCANG systems get the Daytona text from bRule, and every other type
                // gets the Unity text.
                if ((Type != SystemType.CONVG) && (Type != SystemType.SCANG))
                {
                    return bRule.UnityTooltip();                   
                }
                else
                {
                    return bRule.DaytonaTooltip();
                }
            }
        }

        #endregion

        #endregion

        #region Xg_Syscan_Reqfields

        #region BackLight_LED

        [DefaultValue(true)]
        public bool BackLightLED
        {
            get
            {
                return CurrentSystemModel.BackLightLED;
            }

            set
            {
                CurrentSystemModel.BackLightLED = value;

                RaisePropertyChanged("BackLightLED");
            }
        }

        #endregion

        #region BackLight_LED_E+8

        /// <summary>
        /// False for XG_15P, XG_25P, XG_51P, XG_63P, XG_131P, Unity_Mobile, Unity_XG_100, Atlas_P6,
        /// Atlas_M7, the four Unity_Portable IDs, the two XL IDs, Atlas_PXL and Atlas_PXDB. It is
        /// true for any ID not named here.
        /// </summary>
        public bool IsEnableBackLightLED
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_15P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_25P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_51P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_63P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG_131P) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Mobile) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_XG_100) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_P6) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_M7) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800700) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800900) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XEG_800700) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200M_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_PXL) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_PXDB));
            }
        }

        #endregion

        #region BackLight_LED_E++8_Tooltip

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableBackLightLEDToolTip
        {
            get
            {

                // SCANG and CONVG systems get the XG portable text, and all other types get the XG
                // system-and-scan text.
                if ((Type != SystemType.SCANG) && (Type != SystemType.CONVG))
                {
                    return bRule.XGSysScanRadioTooltip();

                }
                else
                {
                    return bRule.XGPortableExcept15PTooltip();

                }
            }
        }

        #endregion

        #endregion

        #region Xg_radio_scan_Reqfields

        #region Alert_Tone

        [DefaultValue(true)]
        public bool AlertTone
        {
            get
            {
                return CurrentSystemModel.AlertTone;
            }

            set
            {
                CurrentSystemModel.AlertTone = value;

                RaisePropertyChanged("AlertTone");
            }
        }

        #endregion

        #region Alert_Tone_E+8

        public bool IsEnableAlertTone
        {
            get
            {
                // Disabled for the four Unity_Portable IDs and for ID_XL185P_Radio,
                // ID_XL200M_Radio, Atlas_PXL and Atlas_PXDB; enabled for all other radios.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800700) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800900) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XEG_800700) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL185P_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200M_Radio) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_PXL) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Atlas_PXDB));
            }
        }

        #endregion

        #region Alert_Tone_E+8_Tooltip

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableAlertToneToolTip
        {
            get
            {
                // TRUNKED and P25CONVSYS share one bRule text, CONVG and SCANG share another, and
                // every other type gets a third.
                if ((Type == SystemType.TRUNKED) || (Type == SystemType.P25CONVSYS))
                {
                    return bRule.AllXGandDaytonaExceptXG15Pandxl200ptooltip();
                }
                else if ((Type == SystemType.CONVG) || (Type == SystemType.SCANG))
                {
                    return bRule.XGExcept15PCh100Tooltip();
                }
                else
                {
                    return bRule.XGSAllRadioTooltip();
                }
            }
        }

        #endregion

        #endregion

        #region MOBILE RADIO TYPE - Blue Streak ( RULE 2 ) -- UDP 4,5,6

        #region Mobile_Radio_Option_List

        /// <summary>
        /// Every read builds a new collection from the MobileRadio enum and also stores it in the
        /// field. Two reads therefore return different instances with equal contents.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<MobileRadio> MobileRadioOptionListV1
        {
            get
            {
                ObservableCollection<MobileRadio> mobileRadioOption1 =
                        new ObservableCollection<MobileRadio>(ToneEncodeOption.EnumToList<MobileRadio>());
                _mobileRadioOptionListV1 = mobileRadioOption1;
                return mobileRadioOption1;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> MobileRadioOptionList
        {
            get
            {
                return _mobileRadioOptionList;
            }
        }

        /// <summary>
        /// For radios that IsXLType accepts, the text maps to the opcode of programmable button
        /// MobileOption1. For other radios it maps to the model's MobileRadioOption1V1 enum. Values
        /// move as enum descriptions: the combo box shows descriptions, and a set converts the
        /// chosen description back to an enum value.
        /// </summary>
        public string MobileRadioOption1
        {
            get
            {

                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(MobileOption1.SelectedOpcode);
                }
                else
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(CurrentSystemModel.MobileRadioOption1V1);
                }
            }

            set
            {
                // The target depends on the radio active at the time of the set, so the button
                // opcode and the model enum are two separate stores. The XL branch also
                // re-announces InComplete, because a button error can change it.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    var newMobileRadioOption = CommonFunctionalities.GetEnumValueFromDescription<ButtonMobFuncType>(value);
                    MobileOption1.SelectedOpcode = newMobileRadioOption;
                    RaisePropertyChanged("MobileOption1");
                    this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
                }
                else
                {
                    var newMobileRadioOption = CommonFunctionalities.GetEnumValueFromDescription<MobileRadio>(value);
                    CurrentSystemModel.MobileRadioOption1V1 = newMobileRadioOption;

                    //Some how the value in the combo box is getting cleared.
                    // Hence, raised the field to refresh the value.
                    RaisePropertyChanged("MobileRadioOption1V1");
                }
                this.NotifyOfPropertyChange("MobileRadioOption1");
            }
        }

        /// <summary>
        /// Same mapping as MobileRadioOption1, using MobileOption2 and the model's
        /// MobileRadioOption2V1.
        /// </summary>
        public string MobileRadioOption2
        {
            get
            {
                if(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(MobileOption2.SelectedOpcode);
                }
                else
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(CurrentSystemModel.MobileRadioOption2V1);
                }
            }
            set
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    var newMobileRadioOption = CommonFunctionalities.GetEnumValueFromDescription<ButtonMobFuncType>(value);
                    MobileOption2.SelectedOpcode = newMobileRadioOption;
                    RaisePropertyChanged("MobileOption2");
                    this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
                }
                else
                {
                    var newMobileRadioOption = CommonFunctionalities.GetEnumValueFromDescription<MobileRadio>(value);
                    CurrentSystemModel.MobileRadioOption2V1 = newMobileRadioOption;

                    //Some how the value in the combo box is getting cleared.
                    // Hence, raised the field to refresh the value.
                    RaisePropertyChanged("MobileRadioOption2V1");
                }
                
                this.NotifyOfPropertyChange("MobileRadioOption2");
            }
        }

        /// <summary>
        /// Direct enum access to the model value that non-XL radios use behind MobileRadioOption1.
        /// </summary>
        public MobileRadio MobileRadioOption1V1
        {
            get
            {
                return CurrentSystemModel.MobileRadioOption1V1;
            }
            set 
            { 
                CurrentSystemModel.MobileRadioOption1V1 = value;
                RaisePropertyChanged("MobileRadioOption1V1");
            }
        }

        public MobileRadio MobileRadioOption2V1
        {
            get { return CurrentSystemModel.MobileRadioOption2V1;}
            set { 
                CurrentSystemModel.MobileRadioOption2V1 = value;
                RaisePropertyChanged("MobileRadioOption2V1");
            }
        }
        #endregion

        #region Mobile_Radio_Option_List_E+8

        /// <summary>
        /// Delegates to CommonFunctionalities.IsMobileType for the active radio ID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableMobileRadioOption
        {
            get
            {
                bool bMobileTypeRule = false;

                if (CommonFunctionalities.IsMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    bMobileTypeRule = true;
                }

                return bMobileTypeRule;
            }
        }

        #endregion

        #region CC_MOD
        /// <summary>
        /// True for Unity_Portable_XXG_800700, Unity_Portable_XXG_800900, Unity_Portable_XEG_800700
        /// and the four XL/Atlas IDs; plain Unity_Portable is not among them.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableCCMod
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800700) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800900) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XEG_800700) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200M_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXL) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXDB));
            }
        }
        #endregion

        #region Mobile_Radio_Option_List_E+8_Tooltip

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableMobileRadioOptionToolTip
        {
            get
            {
                // The bRule text and the translated ID_XL_Mob entry are joined with a comma and a
                // line break.
                return bRule.XGMobileradiosExceptUnity100Tooltip() + ", \n" + Translator.Translate.Translate("ID_XL_Mob").ToString();
            }
        }

        #endregion

        #endregion

        # region Portable Radio Type - Blue Streak ( RULE 2 ) -- UDP 2,3,4

        #region Portable_Radio_Option_List

        /// <summary>
        /// Description strings built once in InitControlValues.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> PortableRadioOptionList
        {
            get
            {
                return _portableRadioOptionList;
            }
        }

        /// <summary>
        /// Like MobileRadioOptionListV1, each read builds and caches a fresh collection from the
        /// Portableradio enum.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Portableradio> PortableRadioOptionListV1
        {
            get
            {
                ObservableCollection<Portableradio> portableRadioOption1 =
                        new ObservableCollection<Portableradio>(ToneEncodeOption.EnumToList<Portableradio>());
                _portableRadioOptionListV1 = portableRadioOption1;
                return portableRadioOption1;
            }
        }

        /// <summary>
        /// Mirrors MobileRadioOption1 for portables. XL radios use PortableOption1's opcode as a
        /// ButtonFuncType, and other radios use the model's PortableRadioOption1V1 as a
        /// Portableradio value.
        /// </summary>
        public string PortableRadioOption1
        {
            get
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(PortableOption1.SelectedOpcode);
                }
                else
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(CurrentSystemModel.PortableRadioOption1V1);
                }
            }

            set
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    var newPortableRadioOption = CommonFunctionalities.GetEnumValueFromDescription<ButtonFuncType>(value);
                    PortableOption1.SelectedOpcode = newPortableRadioOption;
                    RaisePropertyChanged("PortableOption1");
                    this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
                }
                else
                {
                    var newPortableRadioOption = CommonFunctionalities.GetEnumValueFromDescription<Portableradio>(value);
                    CurrentSystemModel.PortableRadioOption1V1 = newPortableRadioOption;

                    //Some how the value in the combo box is getting cleared.
                    // Hence, raised the field to refresh the value.
                    RaisePropertyChanged("PortableRadioOption1V1");
                }
                
                this.NotifyOfPropertyChange("PortableRadioOption1");
            }
        }

        /// <summary>
        /// Same mapping using PortableOption2 and the model's PortableRadioOption2V1.
        /// </summary>
        public string PortableRadioOption2
        {
            get
            {
                if(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(PortableOption2.SelectedOpcode);
                }
                else
                {
                    return CommonFunctionalities.GetDescriptionFromEnumValue(CurrentSystemModel.PortableRadioOption2V1);
                }
                
            }

            set
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    var newPortableRadioOption = CommonFunctionalities.GetEnumValueFromDescription<ButtonFuncType>(value);
                    PortableOption2.SelectedOpcode = newPortableRadioOption;
                    RaisePropertyChanged("PortableOption2");
                    this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
                }
                else
                {
                    var newPortableRadioOption = CommonFunctionalities.GetEnumValueFromDescription<Portableradio>(value);
                    CurrentSystemModel.PortableRadioOption2V1 = newPortableRadioOption;

                    //Some how the value in the combo box is getting cleared.
                    // Hence, raised the field to refresh the value.
                    RaisePropertyChanged("PortableRadioOption2V1");
                }

                
                this.NotifyOfPropertyChange("PortableRadioOption2");
            }
        }

        public Portableradio PortableRadioOption1V1
        {
            get
            {
                return CurrentSystemModel.PortableRadioOption1V1;
            }
            set
            {
                    CurrentSystemModel.PortableRadioOption1V1 = value;
                    RaisePropertyChanged("PortableRadioOption1V1");
            }
        }

        public Portableradio PortableRadioOption2V1
        {
            get
            {
                return CurrentSystemModel.PortableRadioOption2V1;
            }
            set { 
                CurrentSystemModel.PortableRadioOption2V1 = value;
                RaisePropertyChanged("PortableRadioOption2V1");
            }
        }

        #endregion

        #region Portable_Radio_Option_List_E+8

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnablePortableRadioOption
        {
            get
            {
                bool bPortableTypeRule = false;

                // Delegates to CommonFunctionalities.IsPortableType for the active radio ID.
                if (CommonFunctionalities.IsPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    bPortableTypeRule = true;
                }

                return bPortableTypeRule;
            }
        }

        #endregion

        #region Programmable_button_props
        /// <summary>
        /// The wrapper is created on first read around the model's PortOpt1 and then cached.
        /// Assigning a new wrapper replaces only the cached one; the model's PortOpt1 is not
        /// touched here.
        /// </summary>
        public EclipseProgrammableButton PortableOption1
        {
            get
            {
                if (_portOpt1 == null)
                {
                    _portOpt1 = new EclipseProgrammableButton(CurrentSystemModel.PortOpt1);
                }

                return _portOpt1;
            }
            set
            {
                _portOpt1 = value;
                RaisePropertyChanged("PortableOption1");
                this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
            }
        }

        /// <summary>
        /// Passes straight to the wrapper's Delay without a notification from this class. Reading
        /// it creates the wrapper if needed.
        /// </summary>
        public string PortableOption1Delay
        {
            get
            {
                return PortableOption1.Delay;
            }

            set
            {
                PortableOption1.Delay = value;
            }
        }

        /// <summary>
        /// Same lazy wrapper as PortableOption1, around the model's PortOpt2.
        /// </summary>
        public EclipseProgrammableButton PortableOption2
        {
            get
            {
                if (_portOpt2 == null)
                {
                    _portOpt2 = new EclipseProgrammableButton(CurrentSystemModel.PortOpt2);
                }

                return _portOpt2;
            }
            set
            {
                _portOpt2 = value;
                RaisePropertyChanged("PortableOption2");
                this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
            }
        }

        public string PortableOption2Delay
        {
            get
            {
                return PortableOption2.Delay;
            }

            set
            {
                PortableOption2.Delay = value;
            }
        }


        /// <summary>
        /// Same lazy wrapper pattern, around the model's MobOpt1, using the mobile button type.
        /// </summary>
        public EclipseProgrammableMobileButton MobileOption1
        {
            get
            {
                if (_mobOpt1 == null)
                {
                    _mobOpt1 = new EclipseProgrammableMobileButton(CurrentSystemModel.MobOpt1);
                }

                return _mobOpt1;
            }
            set
            {
                _mobOpt1 = value;
                RaisePropertyChanged("MobileOption1");
                this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
            }
        }

        public string MobileOption1Delay
        {
            get
            {
                return MobileOption1.Delay;
            }

            set
            {
                MobileOption1.Delay = value;
            }
        }

        /// <summary>
        /// Same lazy wrapper pattern, around the model's MobOpt2.
        /// </summary>
        public EclipseProgrammableMobileButton MobileOption2
        {
            get
            {
                if (_mobOpt2 == null)
                {
                    _mobOpt2 = new EclipseProgrammableMobileButton(CurrentSystemModel.MobOpt2);
                }

                return _mobOpt2;
            }
            set
            {
                _mobOpt2 = value;
                RaisePropertyChanged("MobileOption2");
                this.NotifyOfPropertyChange("InComplete"); //added to refresh Apply to All Systems button.
            }
        }

        public string MobileOption2Delay
        {
            get
            {
                return MobileOption2.Delay;
            }

            set
            {
                MobileOption2.Delay = value;
            }
        }

        #endregion
        #region Portable-Mobile-Tool tip
        #region Portable_Radio_Option_List_E+8_Tooltip

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnablePortableRadioOptionToolTip
        {
            get
            {
                string returnString;
                // The type picks the XG text as in the backlight tooltip, and then the translated
                // ID_XL_Port entry is appended after a comma and a line break.
                if ((Type != SystemType.SCANG) && (Type != SystemType.CONVG))
                {
                    returnString = bRule.XGSysScanRadioTooltip();
                }
                else
                {
                    returnString = bRule.XGPortableExcept15PTooltip();
                }

                return returnString + ", \n" + Translator.Translate.Translate("ID_XL_Port").ToString();
            }
        }

        #endregion
        #endregion
        #endregion

        #region Power_Level_Unity
        [DefaultValue("MAX")]
        public string PowerLevel
        {
            get
            {
                return CurrentSystemModel.PowerLevel;
            }

            set
            {
                // 'max' in any letter case is stored as 'MAX'; other values, null included, are
                // stored unchanged. During import a null, empty or whitespace value is then
                // replaced by 'MAX'.
                if (value != null && value.ToUpper() == "MAX")
                {
                    CurrentSystemModel.PowerLevel = value.ToUpper();
                }
                else
                    CurrentSystemModel.PowerLevel = value;

                if (ImportViewModel.ImportInitiated && string.IsNullOrWhiteSpace(value))
                {
                    CurrentSystemModel.PowerLevel = "MAX";
                }
                RaisePropertyChanged("PowerLevel");

            }
        }

        /// <summary>
        /// Unity_Mobile and Unity_XG_100 appear in the first list but are excluded by the two
        /// checks after it. The result is therefore true only for XG_15P, XG_25P, XG_51P, XG_63P,
        /// XG_131P, Atlas_P6 and Atlas_M7.
        /// </summary>
        public bool IsEnablePowerLevel
        {
            get
            {
                return (((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG_15P) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG_25P) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG_51P) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG_63P) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XG_131P) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Mobile) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_XG_100) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_P6) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_M7)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Mobile) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_XG_100));
            }
        }

        //Tooltip
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnablePowerLevelToolTip
        {
            get
            {
                return bRule.XGMobileRadioTooltip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ApplyToAllSytems
        {
            get
            {
                return _applyToAllSytems;
            }

            // The flag acts as a button, and every assignment, true or false, asks for
            // confirmation. Yes raises IsApplyAllSystem with null event args. The flag is then
            // forced back to false and re-announced so the control resets.
            set
            {
                if (RPMMessageBox.Show(Translator.Translate.Translate("WisToAplyPow").ToString(),
                    "Radio Personality Manager 2",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    EventHandler handler = IsApplyAllSystem;
                    if (handler != null)
                    {
                        handler(this, null);
                    }
                }

                _applyToAllSytems = false;
                RaisePropertyChanged("ApplyToAllSytems");
            }
        }

        /// <summary>
        /// Portable level names from InitControlValues, lowest first. IsValidatePortable ranks the
        /// same five names in the same order.
        /// </summary>
        public List<string> PowerLevelsList
        {
            get
            {
                return _powerLevelsList;
            }
        }

        public bool IsEnablePowerLevelBtn
        {
            get
            {

                // The three Unity XXG/XEG portable IDs are listed and then excluded. The result is
                // true for Unity_Portable, ID_XL185P_Radio, ID_XL200M_Radio, Atlas_PXL,
                // Atlas_PXDB, Unity_Mobile and Unity_XG_100.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800700)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800900)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XEG_800700)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200M_Radio)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXL)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXDB)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Mobile)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_XG_100))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800700)
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XXG_800900)
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_Portable_XEG_800700);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnablePowerLevelBtnToolTip
        {
            get
            {
                // TRUNKED and P25CONVSYS share one text, CONVG and SCANG another, and any other
                // type gets the Unity text.
                if ((Type == SystemType.TRUNKED) || (Type == SystemType.TRUNKED) || (Type == SystemType.P25CONVSYS))
                {
                    return bRule.DaytonaXG721and100Tooltip();
                }
                else if ((Type == SystemType.CONVG) || (Type == SystemType.SCANG))
                {
                    return bRule.DaytonaXG721Tooltip();
                }
                else
                {
                    return bRule.UnityTooltip();
                }
            }
        }
        #region Mob_Radios_Unity
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityMobileType
        {
            get
            {
                // Unity_Mobile and Unity_XG_100 both count here. ApplyToAllSystems uses this flag
                // to choose its mobile branch.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))
                    ? true : false;
            }
        }



        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobileType
        {
            get
            {
                // Covers ID_XL185P_Radio, ID_XL200M_Radio, Atlas_PXL and Atlas_PXDB. Besides
                // choosing the mobile branch in ApplyToAllSystems, this flag alone allows the 900
                // pair to be copied there.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL185P_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ID_XL200M_Radio) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXL) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Atlas_PXDB)) ? true : false;

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadioType
        {
            get
            {
                // Same test as the CommonFunctionalities.IsXLType call that the radio option
                // properties use to pick between button opcodes and model enums.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }

        }
        #endregion
        #region Portable_MobRadios_XG


        [DefaultValue("Low")]
        public string Portable_VHFLow
        {
            get
            {

                return CurrentSystemModel.Portable_VHFLow;

            }

            // Each portable setter writes the value without any radio check and raises both halves
            // of its Low/High pair, so bindings of both halves re-read whenever either one
            // changes.
            set
            {
                CurrentSystemModel.Portable_VHFLow = value;
                RaisePropertyChanged("Portable_VHFLow");
                RaisePropertyChanged("Portable_VHFHigh");
            }
        }

        [DefaultValue("High")]
        public string Portable_VHFHigh
        {
            get
            {
                return CurrentSystemModel.Portable_VHFHigh;
            }

            set
            {
                CurrentSystemModel.Portable_VHFHigh = value;
                RaisePropertyChanged("Portable_VHFHigh");
                RaisePropertyChanged("Portable_VHFLow");
            }
        }


        [DefaultValue("Low")]
        public string Portable_UHFLow
        {
            get
            {
                return CurrentSystemModel.Portable_UHFLow;
            }

            set
            {
                // Same pairing for UHF. The two notifications come in the other order, but both
                // are always raised.
                CurrentSystemModel.Portable_UHFLow = value;
                RaisePropertyChanged("Portable_UHFHigh");
                RaisePropertyChanged("Portable_UHFLow");
            }
        }

        [DefaultValue("High")]
        public string Portable_UHFHigh
        {
            get
            {
                return CurrentSystemModel.Portable_UHFHigh;
            }

            set
            {
                CurrentSystemModel.Portable_UHFHigh = value;
                RaisePropertyChanged("Portable_UHFLow");
                RaisePropertyChanged("Portable_UHFHigh");
            }
        }

        [DefaultValue("Low")]
        public string Portable_700Low
        {
            get
            {
                return CurrentSystemModel.Portable_700Low;
            }

            set
            {
                CurrentSystemModel.Portable_700Low = value;
                RaisePropertyChanged("Portable_700High");
                RaisePropertyChanged("Portable_700Low");
            }
        }

        [DefaultValue("High")]
        public string Portable_700High
        {
            get
            {
                return CurrentSystemModel.Portable_700High;
            }

            set
            {
                CurrentSystemModel.Portable_700High = value;
                RaisePropertyChanged("Portable_700Low");
                RaisePropertyChanged("Portable_700High");
            }
        }

        [DefaultValue("Low")]
        public string Portable_800Low
        {
            get
            {
                return CurrentSystemModel.Portable_800Low;
            }

            set
            {
                CurrentSystemModel.Portable_800Low = value;
                RaisePropertyChanged("Portable_800High");
                RaisePropertyChanged("Portable_800Low");
            }
        }

        [DefaultValue("High")]
        public string Portable_800High
        {
            get
            {
                return CurrentSystemModel.Portable_800High;
            }

            set
            {
                CurrentSystemModel.Portable_800High = value;
                RaisePropertyChanged("Portable_800Low");
                RaisePropertyChanged("Portable_800High");
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRFSafeSupported
        {

            get
            {
                // True only for the three Unity XXG/XEG portable IDs; plain Unity_Portable is
                // excluded.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800700)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XXG_800900)
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_Portable_XEG_800700));
                    
            }
        }
        #endregion
        #region Mob_Radios_XL_XG


        [DefaultValue("5")]
        public string Mobile_VHFLow
        {
            get
            {
                return CurrentSystemModel.Mobile_VHFLow;
            }

            // The condition reduces to this: the value is stored and announced only when the
            // active radio is ID_XL185P_Radio, Unity_Mobile or Unity_XG_100, with or without
            // import. For any other radio the write is dropped and the model keeps its old value.
            // Example: with ID_XL200M_Radio active, setting '10' leaves Mobile_VHFLow unchanged.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_VHFLow = value;
                    RaisePropertyChanged("Mobile_VHFLow");
                }
            }
        }

        [DefaultValue("50")]
        public string Mobile_VHFHigh
        {
            get
            {
                return CurrentSystemModel.Mobile_VHFHigh;
            }

            // Same radio gate as Mobile_VHFLow; only this one property is announced.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_VHFHigh = value;
                    RaisePropertyChanged("Mobile_VHFHigh");
                }
            }
        }


        [DefaultValue("5")]
        public string Mobile_UHFLow
        {
            get
            {
                return CurrentSystemModel.Mobile_UHFLow;
            }

            // Same radio gate as Mobile_VHFLow.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_UHFLow = value;
                    RaisePropertyChanged("Mobile_UHFLow");
                }
            }
        }


        [DefaultValue("50")]
        public string Mobile_UHFHigh
        {
            get
            {
                return CurrentSystemModel.Mobile_UHFHigh;
            }

            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_UHFHigh = value;
                    RaisePropertyChanged("Mobile_UHFHigh");
                }
            }
        }


        [DefaultValue("2")]
        public string Mobile_700Low
        {
            get
            {
                return CurrentSystemModel.Mobile_700Low;
            }

            // Same radio gate as Mobile_VHFLow.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_700Low = value;

                    RaisePropertyChanged("Mobile_700Low");
                }
            }
        }


        [DefaultValue("30")]
        public string Mobile_700High
        {
            get
            {
                return CurrentSystemModel.Mobile_700High;
            }

            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_700High = value;
                    RaisePropertyChanged("Mobile_700High");
                }
            }
        }


        [DefaultValue("2")]
        public string Mobile_800Low
        {
            get
            {
                return CurrentSystemModel.Mobile_800Low;
            }

            // Same radio gate as Mobile_VHFLow.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_800Low = value;
                    RaisePropertyChanged("Mobile_800Low");
                }
            }
        }


        [DefaultValue("35")]
        public string Mobile_800High
        {
            get
            {
                return CurrentSystemModel.Mobile_800High;

            }

            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_800High = value;
                    RaisePropertyChanged("Mobile_800High");
                }
            }
        }



        [DefaultValue("2")]
        public string Mobile_900Low
        {
            get
            {
                return CurrentSystemModel.Mobile_900Low;
            }

            // Same radio gate as Mobile_VHFLow. Unlike the other mobile setters, the 900 setters
            // raise both halves of their pair.
            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_900Low = value;
                    RaisePropertyChanged("Mobile_900Low");
                    RaisePropertyChanged("Mobile_900High");
                }
            }
        }


        [DefaultValue("30")]
        public string Mobile_900High
        {
            get
            {
                return CurrentSystemModel.Mobile_900High;
            }

            set
            {
                if (ImportViewModel.ImportInitiated && ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100)))
                    || ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Mobile))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_XG_100))))
                {
                    CurrentSystemModel.Mobile_900High = value;
                    RaisePropertyChanged("Mobile_900Low");
                    RaisePropertyChanged("Mobile_900High");
                }
            }
        }


        [DefaultValue("Low")]
        public string Portable_900Low
        {
            get
            {
                return CurrentSystemModel.Portable_900Low;
            }

            // Like the other portable pairs, this is written without a radio check and announces
            // both halves.
            set
            {
                CurrentSystemModel.Portable_900Low = value;
                RaisePropertyChanged("Portable_900High");
                RaisePropertyChanged("Portable_900Low");
            }
        }

        [DefaultValue("High")]
        public string Portable_900High
        {
            get
            {
                return CurrentSystemModel.Portable_900High;
            }

            set
            {
                CurrentSystemModel.Portable_900High = value;
                RaisePropertyChanged("Portable_900Low");
                RaisePropertyChanged("Portable_900High");
            }
        }



        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NineHundredMHzPowerLevelToolTip
        {
            get
            {
                // Text is fetched from bRule on each read.
                return bRule.Is900MhzEnableToolTip();
            }
        }
        #endregion
        #endregion
        #endregion
        #region CustomScan Properties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<OptionsBase> CustomScanList
        {
            // A missing option and an option with an empty list both yield a fresh empty
            // collection on every read. Only a non-empty option list is returned by reference.
            get
            {
                CustomScanOptionModel customScanOptionModel = CurrentPersonalityModel.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);

                if ((customScanOptionModel != null) && (customScanOptionModel.CustomScanList.Count > 0))
                {
                    return customScanOptionModel.CustomScanList;
                }
                else
                {
                    return new ObservableCollection<OptionsBase>();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected custom scan.
        /// Here we get System Model and Set Models for Custom Scan.
        /// And for Select we get Model and get its Model Object.
        /// Raising property to Combo Box.
        /// </summary>
        public object SelectedCustomScan
        {
            get
            {
                return CurrentSystemModel.SelectedCustomScan;
            }

            // The getter returns the model's selection, while the setter takes a CustomScan view
            // model and stores its CurrentCustomScansModel. Any other object, or null, is kept in
            // _selectedCustomScan only and leaves the model's selection unchanged. The previous
            // _selectedCustomScan is published as the old reference. Outside an open in progress,
            // a P25TrunkCustomConvCheckEA(false) is published too. InComplete is re-announced last
            // because the selection can change the error state.
            set
            {
                object tempSelectedCustomScan = _selectedCustomScan;

                _selectedCustomScan = value;

                if (value != null)
                {
                    CustomScan _customscan = value as CustomScan;

                    if (_customscan != null)
                        CurrentSystemModel.SelectedCustomScan = _customscan.CurrentCustomScansModel;
                }
                if (_eventAggregator != null)
                {
                    _eventAggregator.Publish(new CustomScanReferenceEventAggregator(this, tempSelectedCustomScan));
                }

                if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                {
                    _eventAggregator.Publish(new P25TrunkCustomConvCheckEA(false));
                }


                this.NotifyOfPropertyChange("SelectedCustomScanName");
                if (_validtionFlag == true)
                {
                    this.NotifyOfPropertyChange("SelectedCustomScan");
                }
                else
                    RaisePropertyChanged("SelectedCustomScan");
                this.NotifyOfPropertyChange("InComplete");
            }
        }

        //To use as a Property for Binding because all the Remaining Property are of type CustomScan.
        public OptionsBase SelectedCustomScanData
        {
            get
            {
                return CurrentSystemModel.SelectedCustomScan;
            }
            // Unlike SelectedCustomScan, this writes the model directly, null included, and
            // publishes the model's previous selection rather than _selectedCustomScan. The P25
            // check message is sent only when a personality view model exists and no open is in
            // progress.
            set
            {
                var tempSelectedCustomScan = CurrentSystemModel.SelectedCustomScan;
                CurrentSystemModel.SelectedCustomScan = value;

                _eventAggregator.Publish(new CustomScanReferenceEventAggregator(this, tempSelectedCustomScan));
                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                {
                    _eventAggregator.Publish(new P25TrunkCustomConvCheckEA(false));
                }

                this.NotifyOfPropertyChange("SelectedCustomScanName");
                if (_validtionFlag == true)
                {
                    this.NotifyOfPropertyChange("SelectedCustomScanData");
                }
                else
                    RaisePropertyChanged("SelectedCustomScanData");
                this.NotifyOfPropertyChange("InComplete");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedCustomScanName
        {
            // Recomputed from the model on every read: the selection's Name, or an empty string
            // when nothing is selected. The cast requires the selection to be a CustomScanModel.
            get
            {
                _selectedCustomScanName = "";

                if (CurrentSystemModel.SelectedCustomScan != null)
                {

                    _selectedCustomScanName = ((CustomScanModel)CurrentSystemModel.SelectedCustomScan).Name;
                }

                return _selectedCustomScanName;

            }

            set
            {

                // During import the scan list is searched by name, and each match is selected
                // through SelectedCustomScanData. The loop does not stop, so with two scans named
                // 'A' the later one wins. Outside import only the field changes, and the getter
                // ignores it.
                if (ImportViewModel.ImportInitiated && CustomScanList != null)
                {
                    foreach (var customScan in CustomScanList)
                    {
                        if (customScan.Name == value)
                        {
                            SelectedCustomScanData = customScan;
                        }
                    }
                }
                _selectedCustomScanName = value;
                RaisePropertyChanged("SelectedCustomScanName");
            }
        }

        #endregion 
        #region ESK


        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<String, Int32> EskList
        {
            get
            {
                return _eskList;
            }
            // This setter notifies, while LoadSecurityKeys writes the field directly and then
            // notifies by name.
            set
            {
                _eskList = value;
                this.NotifyOfPropertyChange("EskList");
            }
        }

        [DefaultValue("None")]
        public string SelectedEsk
        {
            get
            {
                return CurrentSystemModel.SelectedEsk;
            }
            set
            {
                var tempEsk = "";
                // A blank value becomes the translated None entry, and nothing happens when the
                // model already holds that name. Otherwise the name is stored and its value looked
                // up in EskList; a missing name leaves 0. That value goes to SelectedEskValue, and
                // ValidateESK may then ask which dongle to use. Example: with EskList {None: 0,
                // K1: 5}, setting 'K1' stores value 5, and setting 'K9' stores 0. EskList must
                // already be built by LoadSecurityKeys.
                if (String.IsNullOrWhiteSpace(value))
                {
                    tempEsk = Translator.Translate.Translate("None").ToString();
                }
                else
                {
                    tempEsk = value;
                }
                if (CurrentSystemModel.SelectedEsk != tempEsk)
                {
                    CurrentSystemModel.SelectedEsk = tempEsk;
                    RaisePropertyChanged("SelectedEsk");

                    Int32 cskValue = 0;
                    EskList.TryGetValue(tempEsk, out cskValue);

                    // During import, an unknown name with value 0 also sets _esk to the translated
                    // None text, while the model keeps the imported name.
                    if (ImportViewModel.ImportInitiated && cskValue == 0)
                    {
                        _esk = Translator.Translate.Translate("None").ToString();
                    }
                    SelectedEskValue = cskValue;

                    ValidateESK();
                    // This view model itself is published as the message once the key is stored
                    // and checked.
                    _eventAggregator.Publish(this);
                }
            }
        }

        [DefaultValue(0)]
        public int SelectedEskValue
        {
            get
            {
                // Read back as an int from the model; the setter passes straight through.
                return (int)CurrentSystemModel.SelectedEskValue;
            }
            set
            {
                CurrentSystemModel.SelectedEskValue = value;
                RaisePropertyChanged("SelectedEskValue");
            }
        }

        #endregion

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsHidden
        {
            get
            {
                // Written by LoadSecurityKeys. The value lives in the model and is kept out of
                // YAML output here.
                return CurrentSystemModel.IsHidden;
            }
            set
            {
                CurrentSystemModel.IsHidden = value;
                this.NotifyOfPropertyChange("IsHidden");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowOpenSkyToolTip
        {
            get
            {
                return Translator.Translate.Translate("OpenskyErrMsg").ToString();
            }
        }

        /* ------------------------------
         * #Model Related properties-Start
         * ------------------------------
         */

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SystemModel CurrentSystemModel
        {
            get { return _currentSystemModel; }
            set { _currentSystemModel = value; }
        }

        /* ------------------------------
         * #Model Related properties-End
         * ------------------------------
         */
        #endregion

        #region Other_Methods

        public virtual bool CanLoad
        {
            get
            {
                // Every read rebuilds the key list and rewrites IsHidden, so reading CanLoad has
                // side effects and reflects the keys installed at that moment.
                this.LoadSecurityKeys();
                return (!this._isHidden);
            }
        }

        /// <summary>
        /// Walks the array until a match is found or the next entry is the 0 that ends the array.
        /// Returns -1 when the value is absent or the pointer passed in is null.
        /// </summary>
        public unsafe int FindUintArrayIndex(UInt32* pArray, UInt32 val)
        {
            // The first entry is compared before any end check, and the end test looks at the
            // entry after the one just compared. Example: for {7, 9, 0}, searching 9 returns 1.
            // Searching 4 compares 7 and 9, sees 0 next and returns -1.
            int i = 0;

            if (pArray != null)
            {
                do
                {
                    UInt32 current = *pArray;
                    pArray++;

                    if (current == val)
                        return i;

                    i++;
                } while (*pArray != 0);
            }//End If
            return -1;
        }

        /// <summary>
        /// Scans exactly five entries, so uarray must point at five readable values. It returns the
        /// index of the first match, and 0 when none of the five matches. Example: for {4, 8, 8, 1,
        /// 2}, searching 8 gives 1 and searching 9 gives 0.
        /// </summary>
        public unsafe int GetIndex(UInt32* uarray, UInt32 searchval)
        {
            int i;
            int val = 0;

            for (i = 0; i < 5; i++)
            {
                if (*(uarray + i) == searchval)
                {
                    val = i;
                    break;
                }
            }

            return val;
        }

        public void ApplyToAllSytemsFunc()
        {
            // Unlike the ApplyToAllSytems setter, which only raises IsApplyAllSystem, this method
            // copies the power levels itself after a Yes. CommonFunctionalities.IsSystemRefered is
            // held true only for the duration of the copy.
            if (RPMMessageBox.Show(Translator.Translate.Translate("WisToAplyPow").ToString(),
                    "Radio Personality Manager 2",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                CommonFunctionalities.IsSystemRefered = true;
                this.ApplyToAllSystems();
                CommonFunctionalities.IsSystemRefered = false;
            }
        }

        public void RevertNameIfError()
        {
            // Restores the last error-free name remembered by the Name setter. Nothing happens
            // when no fallback is held or the name already equals it. The restored name goes
            // through the Name setter again, which clears _noErrName once the model reports no
            // error.
            if (_noErrName != null)
            {
                if (this.Name != _noErrName)
                {
                    this.Name = _noErrName;
                }
            }
        }

        public void ValidateESK()
        {
            // Gathers the installed keys whose name equals SelectedEsk. A dialog appears only with
            // two or more such keys, and only when at least one holds a value other than
            // SelectedEskValue; it is then shown once, without a taskbar entry. On OK the chosen
            // dongle's value goes to _eskValue and SelectedEsk is re-announced; SelectedEskValue
            // and the model are not changed here.
            ObservableCollection<AACSecurityKey> esTempList = new ObservableCollection<AACSecurityKey>();
            foreach (AACSecurityKey key in AACUtility.Instance.SecurityKeys)
            {
                if (key.Name == this.SelectedEsk)
                    esTempList.Add(key);
            }

            if (esTempList.Count > 1)
            {
                foreach (var key in esTempList)
                {
                    if (key.Value != this.SelectedEskValue)
                    {
                        SelectDongleViewModel svm = new SelectDongleViewModel(esTempList);
                        Dictionary<String, Object> configData = new Dictionary<string, object>();
                        configData.Add("ShowInTaskbar", false);

                        bool? dlgResult = PersonalityDistributor._windowManager.ShowDialog(svm, null, configData);

                        if (svm.Result == MessageBoxResult.OK)
                        {
                            _eskValue = svm.SelectedDongle.Value;
                            this.NotifyOfPropertyChange("SelectedEsk");
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds EskList ("None" plus each licensed security key, first value per name) and hides
        /// the system when its selected key and value are not among the licensed keys.
        /// </summary>
        public void LoadSecurityKeys()
        {
            // A key counts as found only when both its name and its value match the selection.
            // Example: with selection K1 and value 5, installed keys K1=3 and K1=5 give keyFound
            // true, while EskList keeps K1=3, the first value seen.
            _eskList = new Dictionary<String, Int32> { { Translator.Translate.Translate("None").ToString(), 0 } };
            bool keyFound = false;
            if (AACUtility.Instance.SecurityKeys != null)
            {
                foreach (AACSecurityKey key in AACUtility.Instance.SecurityKeys)
                {
                    if (!_eskList.ContainsKey(key.Name))
                        _eskList.Add(key.Name, key.Value);
                    keyFound |= key.Name == SelectedEsk && key.Value == SelectedEskValue;
                }
            }
            // The system is hidden when a key with a value above 0 is selected but not installed.
            // An empty name or a value of 0 never hides the system, so the None entry never does.
            _isHidden = !string.IsNullOrEmpty(SelectedEsk) && SelectedEskValue > 0 && !keyFound;
            IsHidden = _isHidden;
            this.NotifyOfPropertyChange("EskList");
        }

        public virtual bool IsRadioTypeSupported()
        {
            // The base class accepts every radio; derived systems can override this.
            return true;
        }

        #region VA

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get
            {
                return _vACollections;
            }
            set
            {
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        public VoiceDataProgramInfo SelectedVA
        {
            get
            {
                // Returns the entry from VACollections whose Index equals the model's selection,
                // not the model's own object, so a combo box bound to that collection finds a
                // member of its list. It returns null when nothing matches or the collection is
                // missing.
                if (_vACollections != null)
                {
                    foreach (var va in _vACollections)
                    {
                        if (CurrentSystemModel.SelectedVA != null && CurrentSystemModel.SelectedVA.Index == va.Index)
                        {
                            return va;
                        }
                    }
                }
                return null;
            }
            set
            {
                // The value is stored in the model as given, and SelectedVAName is re-announced
                // along with it.
                CurrentSystemModel.SelectedVA = value;
                RaisePropertyChanged("SelectedVA");
                RaisePropertyChanged("SelectedVAName");
            }
        }

        [DefaultValue("")]
        public string SelectedVAName
        {
            get
            {
                // Shows index and name separated by a space, but only while the model's selection
                // still matches an entry of VACollections by Index; otherwise the text is empty.
                // Example: index 3 and name 'Gate' give '3 Gate'.
                if (CurrentSystemModel.SelectedVA != null)
                {
                    if (VACollections != null && VACollections.Contains(SelectedVA))
                    {
                        return CurrentSystemModel.SelectedVA.Index + " " + CurrentSystemModel.SelectedVA.Name;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
            set
            {
                // Acts only during import: the first entry whose Name equals the value becomes the
                // model's selection, matched by name alone and with no notification. Outside
                // import the value is ignored.
                if (ImportViewModel.ImportInitiated)
                {
                    if (this._vACollections != null)
                    {
                        foreach (var va in this._vACollections)
                        {
                            if (va.Name == value)
                            {
                                CurrentSystemModel.SelectedVA = va;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public bool IsVAOptEnable
        {
            get
            {
                // True only when the voice annunciation option exists, is switched on, and
                // VoiceAnnunciationUtility.FilePath is neither null nor empty.
                VoiceAnnunciationModel vaOption = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);

                if (vaOption != null)
                {
                    if (vaOption.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableVAToolTip
        {
            get
            {
                return Translator.Translate.Translate("EnableVAToolTip").ToString();
            }
        }


        #endregion
        #endregion

        #region Validations

        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Attached to IsErrorCountChanged in the main constructor. Re-announcing InComplete
            // makes bindings re-run its getter.
            NotifyOfPropertyChange("InComplete");
        }

        /// <summary>
        /// Builds the choice lists: the mobile and portable radio option labels and the portable
        /// power levels in rising order.
        /// </summary>
        private void InitControlValues()
        {
            // The option lists hold enum descriptions, the same strings the radio option
            // properties convert to and from.
            _mobileRadioOptionList = ToneEncodeOption.EnumToList<MobileRadio>().Select(o => CommonFunctionalities.GetDescriptionFromEnumValue(o)).ToList();
            _portableRadioOptionList = ToneEncodeOption.EnumToList<Portableradio>().Select(o => CommonFunctionalities.GetDescriptionFromEnumValue(o)).ToList();
            _powerLevelsList = new List<String> { "RF Safe", "Very Low", "Low", "Medium", "High" };
        }

        /// <summary>
        /// The lowest mobile power depends on the radio, so each mobile pair and the power level
        /// are stored again: the model's setters validate them.
        /// </summary>
        private void ValidatePowerlevel()
        {
            // Without a model, as after the parameterless constructor, there is nothing to
            // re-store.
            if (CurrentSystemModel == null)
                return;
            // Self-assignment goes straight to the model, bypassing the radio check in this
            // class's Mobile_* setters. Only the Low values and PowerLevel are stored again; the
            // High values are not.
            CurrentSystemModel.Mobile_VHFLow = CurrentSystemModel.Mobile_VHFLow;
            CurrentSystemModel.Mobile_UHFLow = CurrentSystemModel.Mobile_UHFLow;
            CurrentSystemModel.Mobile_700Low = CurrentSystemModel.Mobile_700Low;
            CurrentSystemModel.Mobile_800Low = CurrentSystemModel.Mobile_800Low;
            CurrentSystemModel.Mobile_900Low = CurrentSystemModel.Mobile_900Low;
            CurrentSystemModel.PowerLevel = CurrentSystemModel.PowerLevel;
        }

        /// <summary>
        /// Ranks the five portable level names from RF Safe up to High and returns true when _high
        /// ranks at or above _low. Example: Low with Medium gives true, and Medium with Low gives
        /// false. Any name outside the list, null included, gives false, and matching is exact and
        /// case-sensitive.
        /// </summary>
        private Boolean IsValidatePortable(string _low, string _high)
        {
            string[] arr ={
                "RF Safe",
                "Very Low",
                "Low",
                "Medium",
                "High",
            };
            if (_low == arr[0])
            {
                if (_high == arr[0] || _high == arr[1] || _high == arr[2] || _high == arr[3] || _high == arr[4])
                {
                    return true;
                }
            }
            else if (_low == arr[1])
            {
                if (_high == arr[1] || _high == arr[2] || _high == arr[3] || _high == arr[4])
                {
                    return true;
                }
            }
            else if (_low == arr[2])
            {
                if (_high == arr[2] || _high == arr[3] || _high == arr[4])
                {
                    return true;
                }
            }
            else if (_low == arr[3])
            {
                if (_high == arr[3] || _high == arr[4])
                {
                    return true;
                }
            }
            else if (_low == arr[4])
            {
                if (_high == arr[4])
                {
                    return true;
                }
            }
            return false;
        }

        internal override void UpdateDataErrorDictionary()
        {
            // Replaces the list under the SelectedCustomScan key with SelectedCustomScanData and
            // SelectedCustomScanName, linking those two names to errors reported for
            // SelectedCustomScan.
            _dataErrors["SelectedCustomScan"] = new List<string>();
            _dataErrors["SelectedCustomScan"].Add("SelectedCustomScanData");
            _dataErrors["SelectedCustomScan"].Add("SelectedCustomScanName");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // On the disposing path, the key subscription is removed and the native blocks are
            // freed. The base is disposed in finally, so it runs even if freeing throws. The
            // non-disposing path only disposes the base and does not free the native blocks.
            if (disposing)
            {
                try
                {
                    AACUtility.Instance.SecurityKeysChanged -= SecurityKeysChanged;
                    DisposeBaseSystem();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
