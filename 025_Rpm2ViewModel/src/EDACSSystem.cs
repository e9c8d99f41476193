/*
 * Holds the bindable state for one EDACS trunked system in a radio personality. Nearly every
 * setting is read from and written to a wrapped EDACSSystemModel. Sets, conventional systems,
 * channels and scan lists are reached two ways: view-model objects (TrunkSet, GroupSet,
 * SelectedConvPrioritySystem and so on) and model-level "...Data" properties. Name-string
 * properties resolve names during an import, and AddSetData writes an export row. Event-aggregator
 * handlers re-assign a selection to itself when the referenced item changes, so its setter
 * re-raises the dependent notices. While _validationFlag is true, several setters use
 * NotifyOfPropertyChange instead of the base RaisePropertyChanged.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using System.Windows;
    using System.Yaml;
    using System.Yaml.Serialization;
    using System.ComponentModel;
    using System.Linq;
    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;
    using RPM2_Model;
    using Caliburn.Micro;

    /// <summary>
    /// Each IHandle&lt;T&gt; listed below is served by a Handle method in this class.
    /// RegisterEvents subscribes the instance to _eventAggregator, and DeRegisterEvents
    /// unsubscribes it. Both constructors hook ErrCountChanged, which publishes this instance
    /// whenever the error count changes.
    /// </summary>
    [DefaultMember("Item")]
    public class EDACSSystem : TrunkSystem, IHandle<TrunkSetViewModel>,
                                            IHandle<EDACSGroupSet>,
                                            IHandle<IndividualCallSet>,
                                            IHandle<PhoneCallSet>,
                                            IHandle<ConvSystem>,
                                            IHandle<ConvChannelViewModel>,
                                            IHandle<VACFileChangeMode>,
                                            IHandle<AddedRadioBandSplitDefinitionsViewModel>,
                                            IHandle<DigitalVoiceOptionsViewModel>,
                                            IHandle<SystemDeleteEventAggregator>,
                                            IHandle<SystemScanOptionsEA>,
                                            IHandle<SystemScanOptPriorityScan>,
                                            IHandle<EDACSSystem>,
                                            IHandle<EdacsUnsupported700FreqEA>,
                                            IHandle<MandownStatusEventAggregator>
    {
        

        /// <summary>
        /// While true, the setters of TrunkSet, GroupSet, the conventional priority selections and
        /// the scan priority system notify through NotifyOfPropertyChange rather than
        /// RaisePropertyChanged. ICALLVoiceMode then stores its value without coercion, and the
        /// unique-frequency methods return at once. The handlers set it before re-assigning a
        /// selection to itself and reset it to false afterwards. The parameterless constructor
        /// leaves it true, and ProVoiceEncType's setter sets it to false.
        /// </summary>
        public bool _validationFlag;
        /// <summary>
        /// When true, setting SelectedEdacsScanPrioritySystem skips re-assigning the conventional
        /// priority system and channel to themselves.
        /// </summary>
        public bool IsFromEdacsHandle;


        /// <summary>
        /// Holds the four parts of the text-link host address as strings, index 0 first. The part
        /// getters refresh it from the model. The part setters and RadioTxtLink's setter write it,
        /// and RadioTxtLinkIPAddrHasErrors reads it. SetDefaultValues creates it with every slot
        /// "0", so the indexes 0 to 3 always exist once that method has run.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string[] _RadioTxtLinkIPAddr;

        #region Private Members

        /// <summary>
        /// Source of the trunk, group, individual-call and phone-call set collections that
        /// RegisterEvents watches. It is set only through Baseset, and RegisterEvents attaches the
        /// collection handlers only when it is non-null.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private bool _isTrunkSetEditable;
        /// <summary>
        /// A reused list. ConvPrioritySystem's getter clears it and refills it with the
        /// conventional systems of the systems view on every read.
        /// </summary>
        private ObservableCollection<object> _ConvPrioritySystem;
        private object _SelectedConvPrioritySystem;
        /// <summary>
        /// A reused list. ConvPriorityChannel's getter clears it and refills it from the selected
        /// conventional system's channel set on every read.
        /// </summary>
        private ObservableCollection<object> _ConvPriorityChannel;
        private object _SelectedConvPriorityChannel;
        /// <summary>
        /// A reused list. FailsoftChnList's getter clears it and refills it from the current trunk
        /// set's channels on every read.
        /// </summary>
        private ObservableCollection<object> _failsoftChnList;
        /// <summary>
        /// Expected to hold a TrunkChannelViewModel. The getter and setter of
        /// SelectedFailsoftChnListChannel, and DeRegisterEvents, cast it to that type directly.
        /// </summary>
        private object _selectedFailsoftChnList;
        /// <summary>
        /// Name kept from the last assignment to SelectedConvPrioritySystemName. The getter falls
        /// back to it only while the model has no conventional priority system.
        /// </summary>
        private string _selectedConvPrioritySystemName;
        private string _selectedConvPriorityChannelName;

        private string _trnkSetErrMsg;          // TF failsoft set error message
        private string _trnkSetDataErrMsg;      // TF failsoft data error message
        private string _grpSetErrMsg;           // Group set error message
        private string _grpSetDataErrMsg;       // Group set data error message
        private string _grpidzeroErrMsg;        // Group ID zero error message
        private string _phoneCallSetErrMsg;     // Phone call set error message 
        private string _phoneCallSetDataErrMsg; // Phone call set data error message
        private string _indivCallSetErrMsg;     // Individual call set error message
        private string _indivCallSetDataErrMsg; // Individual call set data error message
        private string _convSystemsErrMsg;      // Conv PriorityChannel and System error message
        private string _convSystemsDataErrMsg;  // Conv PriorityChannel and System data error message
        private string _siteDataValidationErrMsg;        //Data Validation error message for Site
        private string _lIDDataValidationErrMsg;         //Data Validation error message for LID
        private string _eDGLIDDataValidationErrMsg;      //Data Validation error message for EDG Data LID
        private string _addValidString;            //Data Validation error message for RadioTextlinkIP Address
        private string _edacsScanPriorityErrMsg;    // Edacs Scan priority system list error message
        private string _trnksetFreqErrMsg;          // Trunk frequency is supported or not 

        private bool _isEditable;
        /// <summary>
        /// This field and the three below hold the view-side selections assigned through TrunkSet,
        /// GroupSet, ICallSet and PCallSet. Each may be a view-model object or the model returned
        /// by AddGlobalSet. The model keeps its own set reference, so a view-side value and the
        /// model can differ after a null assignment.
        /// </summary>
        private object _trunkSet;
        private object _groupSet;
        private object _iCallSet;
        private object _pCallSet;


        private string _selectedConvPriorityTXName;
        /// <summary>
        /// Choices for the priority transmit target: a single space as the blank entry, "Current
        /// System" and "P1 System". The chosen value itself is kept in the model.
        /// </summary>
        private ObservableCollection<string> _selectedConvPriorityTX;




        private string _LID;
        private string _Site;
        private string _EDGDataLID;


        #endregion Private Members

        #region Public Members

        /// <summary>
        /// Power choices, filled by SetDefaultValues with the translated low string before the high
        /// one. The selected power itself lives in the model's SelectedPower.
        /// </summary>
        private ObservableCollection<string> _Power;
        private string _SelectedPower;
        private ObservableCollection<string> _proScan;
        private string _SelectedProScan;
        private List<string> _proVoiceEncTypesList;
        private List<string> _vocoderTypesList;
        private List<string> _iCALLVoiceModeList;
        private List<string> _iCALLPhoneKeyIDList;
        private List<string> _keyBankList;
        private string _callVoiceMode;
        private string _proVoiceEncType;
        private string _vocoderType;
        private string _SystemDfltKey;
        private string _AllCallKeyNum;
        private string _ICallKeyNum;
        private string _PCallKeyNum;
        private string _keyBank;
        private string _iCALLPhoneKeyID;


        private bool _rbNone;

        /// <summary>
        /// Radio-button state for ProVoice. ICALLVoiceMode's setter reads it: with ProVoice chosen
        /// and the unencrypted type, a voice mode that is not in the current list becomes Analog.
        /// </summary>
        private bool _rbProVoice;
        

        


        /// <summary>
        /// This flag and the three below enable the private-voice controls. Only
        /// EnablingPrivateVoiceOptions and the PrivateVoiceOption properties change them, based on
        /// the vocoder type, encryption type and voice mode.
        /// </summary>
        private bool _systemEncryptionEnabled;

        private bool _callPhoneVoiceModeEnabled;

        private bool _callPhoneKeyNumberEnabled;

        private bool _keyBankEnabled;
    
        private bool _convPriorityCheck;

        /// <summary>
        /// Dotted address last built by RadioTxtLink's getter or passed to its setter.
        /// </summary>
        private string _radioTxtLinkIPAddress;

        private string _RadioTextlinkHost_LID;
        private string _RadioTxtLinkUDPPort;

        // Default UDP port and minimum value of an IP address part
        private static int _UDPPortVal = 1027;
        /// <summary>
        /// RadioTxtLinkIPAddrHasErrors treats any address part below this value, or above 255, as
        /// out of range.
        /// </summary>
        private static int _IPAddrVal = 0;

        private List<string> _showScanSystemsList;
        private string _selectedShowScanSystemsList;
        /// <summary>
        /// Replaced with a freshly built list on each read of EdacsScanPrioritySystems. The import
        /// branch of SelectedEdacsScanPrioritySystemName only checks that it is non-null.
        /// </summary>
        private ObservableCollection<object> _edacsScanPrioritySystems;
        private object _selectedEdacsScanPrioritySystem;
        private string _selectedEdacsScanPrioritySystemName;
        /// <summary>
        /// Rebuilt by SetNotScannedSystems. NotScannedCount reads its count without rebuilding it,
        /// so that count reflects the last rebuild.
        /// </summary>
        private ObservableCollection<object> _systemsNotBeingScanned;
        private ObservableCollection<string> _selectedSystemsBeingScanned;
        private ObservableCollection<object> _selectedSystemsNotBeingScanned;
        /// <summary>
        /// Maps the name of each scanned system to its IsHidden flag. SetNotScannedSystems rebuilds
        /// it along with the not-scanned list, and AddToScanList and RemoveFromScanList edit it.
        /// </summary>
        private ObservableDictionary<string, bool> _systemsScannedandProtected;
        /// <summary>
        /// Holds the entries picked in the view's scanned list. RemoveFromScanList takes each key
        /// out of the model's scan list and out of the scanned map.
        /// </summary>
        private ObservableDictionary<string, bool> _selectedsystemsScannedandProtected;
        private int _scannedCount;
        private int _notScannedCount;
        private bool _emergencyDisplay;
        private bool _emergencyAudio;
        /// <summary>
        /// These translated texts are loaded by InitRegxStrings. The lists built in
        /// SetDefaultValues copy them, and every encryption-type comparison uses them, so
        /// InitRegxStrings must run before either.
        /// </summary>
        private string _powerHighString;
        private string _powerLowString;
        private string _noneString;
        private string _encryptedString;
        private string _unencryptedString;
        private string _desString;
        private string _aesString;
        /// <summary>
        /// Voice mode remembered by ICALLVoiceMode's setter. Under DES any mode is stored here;
        /// under AES only the encrypted mode is.
        /// </summary>
        private string _tempencrypted;
        private string _saveSelectedSystemValue;
        private bool _enableMandown;
        private bool _isConvHelpEnable;
        /// <summary>
        /// Backing model behind the properties of this class. A constructor sets it once, and
        /// CurrentEDACSSystemModel exposes it.
        /// </summary>
        private RPM2_Model.EDACSSystemModel _currentEDACSSystemModel;
        #endregion Public Members


        #region Constructors

        /// <summary>
        /// Wraps an existing system model. The argument must be an EDACSSystemModel: with any other
        /// type the as-cast yields null, and SetDefaultICallVoiceMode, which reads
        /// CurrentEDACSSystemModel, throws. InitRegxStrings runs before SetDefaultValues so that
        /// the power and encryption lists hold translated strings rather than nulls.
        /// </summary>
        public EDACSSystem(SystemModel system) : base(system)
        {
            RPM2_Model.EDACSSystemModel edacsSys = system as RPM2_Model.EDACSSystemModel;
            _currentEDACSSystemModel = edacsSys;

            this.CurrentTrunkSystemModel = edacsSys;

            // Every scan container is created here before a binding can read
            // SystemsNotBeingScanned, the scanned map or the selection collections.
            _edacsScanPrioritySystems = new ObservableCollection<object>();
            _systemsNotBeingScanned = new ObservableCollection<object>();
            _selectedSystemsNotBeingScanned = new ObservableCollection<object>();
           
            _selectedSystemsBeingScanned = new ObservableCollection<string>();
            _systemsScannedandProtected = new ObservableDictionary<string, bool>();
            _selectedsystemsScannedandProtected = new ObservableDictionary<string, bool>();

            InitRegxStrings();
            InitControlValues();
            
            SetDefaultValues();

            // Every change of the error count publishes this view model on the event aggregator.
            IsErrorCountChanged += ErrCountChanged;
            this.Type = SystemType.TRUNKED;
        }

        
        /// <summary>
        /// Creates a new model through AddSystem with the arguments shown, then clears that model's
        /// CurrentPersonalityModel link. Unlike the other constructor, it sets CurrentSystemModel
        /// and CurrentElement itself. Among the scan containers it creates only the not-scanned
        /// list and the scanned map; the others stay null until assigned, and the members that use
        /// them check for null first.
        /// </summary>
        public EDACSSystem()
        {
            
            RPM2_Model.EDACSSystemModel edacsSys = CurrentPersonalityModel.AddSystem<RPM2_Model.EDACSSystemModel>("EDSY", false);
            _currentEDACSSystemModel = edacsSys;
            edacsSys.CurrentPersonalityModel = null;

            this.CurrentTrunkSystemModel = _currentEDACSSystemModel;
            this.CurrentSystemModel = _currentEDACSSystemModel;
            this.CurrentElement = _currentEDACSSystemModel;

            _systemsNotBeingScanned = new ObservableCollection<object>();
            _systemsScannedandProtected = new ObservableDictionary<string, bool>();


            InitRegxStrings();
            InitControlValues();

            SetDefaultValues();
            IsErrorCountChanged += ErrCountChanged;
            // Left true, so the setters that read the flag use NotifyOfPropertyChange until
            // ProVoiceEncType's setter or a handler resets it to false.
            this._validationFlag = true;
        }

        

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Sets the Default Values
        /// </summary>
        public void SetDefaultValues()
        {
            // Builds the fixed choice lists and resets view-only state. The chosen values live in
            // the model and are not changed here, except through SetDefaultICallVoiceMode at the
            // end.
            _isTrunkSetEditable = true;

            _ConvPrioritySystem = new ObservableCollection<object>();
            _SelectedConvPrioritySystem = null;

            _ConvPriorityChannel = new ObservableCollection<object>();
            _SelectedConvPriorityChannel = null;

            // Index 0 is a single space, which serves as the blank choice in the transmit-target
            // list.
            _selectedConvPriorityTX = new ObservableCollection<string>();
            _selectedConvPriorityTX.Add(" ");
            _selectedConvPriorityTX.Add("Current System");
            _selectedConvPriorityTX.Add("P1 System");

            _failsoftChnList = new ObservableCollection<object>();
            _selectedFailsoftChnList = null;


            // Low is added before High, so index 0 is low power. Both strings must already be
            // translated by InitRegxStrings, or the list holds nulls.
            _Power = new ObservableCollection<string>();
            _Power.Add(_powerLowString);
            _Power.Add(_powerHighString);

            _proScan = new ObservableCollection<string>();
            _proScan.Add("Fixed");
            _proScan.Add("Dynamic");


            _isEditable = true;


            // Order matters: index 0, the unencrypted string, becomes the initial _proVoiceEncType
            // a few lines below. DES and AES follow at indexes 1 and 2.
            _proVoiceEncTypesList = new List<string>();
            _proVoiceEncTypesList.Add(_unencryptedString);
            _proVoiceEncTypesList.Add(_desString);
            _proVoiceEncTypesList.Add(_aesString);

            // Starts with only Analog and Unencrypted. SetDefaultICallVoiceMode and
            // ProVoiceEncType's setter add Encrypted as a third choice when the encryption type is
            // DES or AES.
            _iCALLVoiceModeList = new List<string>();
            _iCALLVoiceModeList.Add("Analog");
            _iCALLVoiceModeList.Add("Unencrypted");

            _proVoiceEncType = _proVoiceEncTypesList[0];

            _callVoiceMode = _iCALLVoiceModeList[0];

            // Key ID choices run from "1" to "7". The key bank list below offers "1" to "8".
            _iCALLPhoneKeyIDList = new List<string>();
            _iCALLPhoneKeyIDList.Add("1");
            _iCALLPhoneKeyIDList.Add("2");
            _iCALLPhoneKeyIDList.Add("3");
            _iCALLPhoneKeyIDList.Add("4");
            _iCALLPhoneKeyIDList.Add("5");
            _iCALLPhoneKeyIDList.Add("6");
            _iCALLPhoneKeyIDList.Add("7");

            _keyBankList = new List<string>();
            _keyBankList.Add("1");
            _keyBankList.Add("2");
            _keyBankList.Add("3");
            _keyBankList.Add("4");
            _keyBankList.Add("5");
            _keyBankList.Add("6");
            _keyBankList.Add("7");
            _keyBankList.Add("8");

          

            _vocoderTypesList = new List<string>();
            _vocoderTypesList.Add("None");
            _vocoderTypesList.Add("ProVoice");

            // Four address parts, each "0". Indexes 0 to 3 belong to RadioTxtLinkIPAddr0 to
            // RadioTxtLinkIPAddr3.
            _RadioTxtLinkIPAddr = new string[4];
            _RadioTxtLinkIPAddr[0] = 0.ToString();
            _RadioTxtLinkIPAddr[1] = 0.ToString();
            _RadioTxtLinkIPAddr[2] = 0.ToString();
            _RadioTxtLinkIPAddr[3] = 0.ToString();

      

          
            _systemEncryptionEnabled = false;

            _callPhoneVoiceModeEnabled = false;
            _callPhoneKeyNumberEnabled = false;
            _keyBankEnabled = false;
            

            this._emergencyDisplay = true;
            this._emergencyAudio = true;

            _selectedEdacsScanPrioritySystem = null;

            
            // Runs last because it reads the model's encryption type and may replace the
            // _iCALLVoiceModeList built above.
            SetDefaultICallVoiceMode();

        }

  
        

        /// <summary>
        /// Refreshes the bound trunk set name through the base RaisePropertyChanged.
        /// </summary>
        public void RaiseRequiredProperties()
        {
            this.RaisePropertyChanged("TrunkSetName");
           
        }

        /// <summary>
        /// Prepares the error-panel entry for this system. ChildGuid and ErrChildObject are emptied
        /// so the entry points at the system itself, and a hidden system sets ESKSecuredError on
        /// the entry.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "EDACS System";
            this._errorPanelFields.Name = this.Name;
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ErrChildObject = null;
            this._errorPanelFields.ESKSecuredError = this.IsHidden;
        }

        #region events

        /// <summary>
        /// Runs when the active radio definitions change. After ReTriggerBaseProperty has handled
        /// the base properties, each radio-dependent enable flag, tooltip and scan property listed
        /// here is re-raised so the view reads it again. Any new property that depends on the radio
        /// ID needs adding to this list, or its binding keeps the value computed for the previous
        /// radio.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel def)
        {
            ReTriggerBaseProperty(def);
            
            this.NotifyOfPropertyChange("IsVAOptEnable");
            this.NotifyOfPropertyChange("IsEditable");
            this.NotifyOfPropertyChange("EnableVAToolTip");
            this.NotifyOfPropertyChange("EnablePower");
            this.NotifyOfPropertyChange("EnableProScanCombo");
            this.NotifyOfPropertyChange("SystemEncryptionEnabled");
            this.NotifyOfPropertyChange("CallPhoneVoiceModeEnabled");
            this.NotifyOfPropertyChange("KeyBankEnabled");
            this.NotifyOfPropertyChange("IsKeystoreEnabled");
            this.NotifyOfPropertyChange("IsXLRadio");
            this.NotifyOfPropertyChange("RoamingEnhancedCC");
            this.NotifyOfPropertyChange("SystemsScannedandProtected");
            this.NotifyOfPropertyChange("IsScanPrioritySystem");
            this.NotifyOfPropertyChange("UnSupportedRadioType");
            this.NotifyOfPropertyChange("IsMandownOptEnable");
            this.NotifyOfPropertyChange("SelectedSystemsScannedandProtected.Count");
            this.NotifyOfPropertyChange("AddButtonEnable");
            this.NotifyOfPropertyChange("EnableRadioAndMiscInfoIcon");
            this.NotifyOfPropertyChange("EnablePowerLevelBtnToolTip");
            this.NotifyOfPropertyChange("ShowMandownToolTip");
        }

        /// <summary>
        /// Only the priority-scan flag depends on this message, so it alone is re-read.
        /// </summary>
        public virtual void Handle(SystemScanOptPriorityScan message)
        {
            this.NotifyOfPropertyChange("IsScanPrioritySystem");
        }

        /// <summary>
        /// Scan options changed. The conventional priority fields are re-raised, and the scan
        /// priority system is assigned to itself so its setter runs again. That setter re-raises
        /// its own notices and re-assigns the conventional priority system and channel.
        /// </summary>
        public virtual void Handle(SystemScanOptionsEA message)
        {
            SetProScanConvSystemErrorMessage();
            SetProScanConvChannErrorMessage();
            this.SelectedEdacsScanPrioritySystem = this.SelectedEdacsScanPrioritySystem;

        }

        /// <summary>
        /// Receives EDACSSystem messages, such as those published by ErrCountChanged, and takes no
        /// action.
        /// </summary>
        public virtual void Handle(EDACSSystem sys)
        {
           
        }

        /// <summary>
        /// Re-assigns TrunkSet to itself only when the trunk channel carried by the message is the
        /// one currently selected in the trunk set. That re-raises the trunk set names, scope and
        /// failsoft list. _validationFlag is held true meanwhile so the setter uses
        /// NotifyOfPropertyChange, and it is reset to false afterwards.
        /// </summary>
        public virtual void Handle(EdacsUnsupported700FreqEA FileChangeMode)
        {

            if (this.TrunkSet != null)
            {
                _validationFlag = true;
                TrunkChannelViewModel selectedTrnkItem = ((RPM2_ViewModel.TrunkSetViewModel)this.TrunkSet).SelectedTrunkChannel;
                if ((selectedTrnkItem != null) && (FileChangeMode != null) && (selectedTrnkItem.Equals(FileChangeMode.TrunkChannel)))
                {
                    this.TrunkSet = this.TrunkSet;
                }
                _validationFlag = false;
            }
        }

        /// <summary>
        /// Digital voice options changed, so the enable flags of the private-voice controls are
        /// computed again.
        /// </summary>
        public virtual void Handle(DigitalVoiceOptionsViewModel FileChangeMode)
        {

            EnablingPrivateVoiceOptions();


        }
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {

        }

        /// <summary>
        /// When the changed channel has the same Order as the selected priority channel, the system
        /// is re-assigned to itself and the channel is replaced by the incoming object. The channel
        /// list is re-raised in every case, since the list getter rebuilds it from the current set.
        /// </summary>
        public virtual void Handle(ConvChannelViewModel sys)
        {
            if ((SelectedConvPriorityChannel != null) && (((ConvChannelViewModel)SelectedConvPriorityChannel).Order.Equals(sys.Order)))
            {
                SelectedConvPrioritySystem = SelectedConvPrioritySystem;
                SelectedConvPriorityChannel = sys;

            }
            RaisePropertyChanged("ConvPriorityChannel");
        }

        /// <summary>
        /// Re-assigns the selected conventional priority system only when the message carries that
        /// same system, so its setter re-raises the priority fields.
        /// </summary>
        public virtual void Handle(ConvSystem set)
        {
            if (set.Equals(this.SelectedConvPrioritySystem))
                this.SelectedConvPrioritySystem = set;
        }

        /// <summary>
        /// Same pattern as the trunk and group handlers: the flag is raised, the phone call set is
        /// re-assigned only if it is the selected one, and the flag is reset to false.
        /// </summary>
        public virtual void Handle(PhoneCallSet set)
        {
            _validationFlag = true;
            if (set.Equals(PCallSet))
                this.PCallSet = set;
            _validationFlag = false;
        }

        /// <summary>
        /// ICallSet's setter does not read _validationFlag, so unlike the neighbouring handlers
        /// this one does not set it.
        /// </summary>
        public virtual void Handle(IndividualCallSet set)
        {
            if (set.Equals(this.ICallSet))
                this.ICallSet = set;
        }
        
        /// <summary>
        /// The flag makes the GroupSet setter notify through NotifyOfPropertyChange during the
        /// self-assignment. It ends false whatever its value before.
        /// </summary>
        public virtual void Handle(EDACSGroupSet set)
        {
            _validationFlag = true;
            if (set.Equals(this.GroupSet))
                this.GroupSet = set;
            _validationFlag = false;
            
        }

        /// <summary>
        /// The trunk set is re-assigned only when it is the selected one. The flag is always reset
        /// to false afterwards.
        /// </summary>
        public virtual void Handle(TrunkSetViewModel set)
        {
            _validationFlag = true;
            if (set.Equals(this.TrunkSet))
                this.TrunkSet = set;
            _validationFlag = false;
        }

        /// <summary>
        /// Clears the conventional priority selection only when the deleted system is the selected
        /// one and the systems view no longer lists it. The backing fields are cleared directly,
        /// bypassing the setters, so the model's own priority system and channel stay as they were.
        /// </summary>
        public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
        {
            if (SelectedConvPrioritySystem != null)
            {
                BaseSystem sys;
                BaseSystem deletedSystem = (BaseSystem)systemDeleteEvent.System;
                sys = (BaseSystem)SelectedConvPrioritySystem;
                if ((PersonalityDistributor._currentPersViewModel.sytemsMainView != null) && (sys == deletedSystem) && !PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.Contains(this._SelectedConvPrioritySystem))
                {
                    this._SelectedConvPrioritySystem = null;
                    this.NotifyOfPropertyChange("SelectedSystem");
                    this._SelectedConvPriorityChannel = null;
                    this.NotifyOfPropertyChange("SelectedConvPriorityChannel");
                }
            }
        }

        /// <summary>
        /// Copies the click state to the model. No change notice for EnableMandown is raised here,
        /// so a binding sees the new value only on its next read.
        /// </summary>
        public virtual void Handle(MandownStatusEventAggregator isclicked)
        {
            if (isclicked.IsClicked == true)
            {
                _currentEDACSSystemModel.EnableMandown = true;

            }
            else
            {
                _currentEDACSSystemModel.EnableMandown = false;

            }

        }
        #endregion events

        /// <summary>
        /// Moves the systems picked in the not-scanned list into the scan list. Each picked item
        /// must be a SystemModel, because the loop casts to that type. Hidden systems are skipped,
        /// so every map entry added here carries false. The scan list is keyed by name, so two
        /// systems sharing a name are indistinguishable in it.
        /// </summary>
        public void AddToScanList()
        {
            ObservableCollection<object> exitsCalculateList = this._selectedSystemsNotBeingScanned;
            if ((exitsCalculateList != null) && (exitsCalculateList.Count > 0))
            {
                ObservableCollection<object> tempSys = new ObservableCollection<object>();
                bool systemAdded = false;
                foreach (SystemModel sysObj in this._selectedSystemsNotBeingScanned)
                {

                    if (!sysObj.IsHidden)
                    {
                        this.CurrentTrunkSystemModel.SystemsScanned.Add(sysObj.Name);
                       this.SystemsScannedandProtected.Add(sysObj.Name, sysObj.IsHidden);
                        tempSys.Add(sysObj);
                        systemAdded = true;
                    }
                }
                // When at least one system was added and a conventional priority system is set,
                // the priority system and channel data are re-assigned to themselves.
                // GetFieldDataError's ProScan check depends on the scan list's size, so their
                // notices are raised again.
                if (systemAdded && this.SelectedConvPrioritySystemData != null)
                {
                    this.SelectedConvPrioritySystemData = this.SelectedConvPrioritySystemData;
                    this.SelectedConvPriorityChannelData = this.SelectedConvPriorityChannelData;
                    
                }
                // SystemsNotBeingScanned's getter rebuilds its list from the model's scan list, so
                // raising it is enough to drop the added systems from the view.
                RaisePropertyChanged("SystemsNotBeingScanned");
                RaisePropertyChanged("SystemsScannedandProtected");
            }
        }

        /// <summary>
        /// The reverse of AddToScanList: the systems selected in the scanned list leave the
        /// model's scanned list and the protected map.
        /// </summary>
        public void RemoveFromScanList()
        {
            // Works on a ToList copy of the selected names. Each name leaves both the model's scan
            // list and the scanned map.
            if ((this.SelectedSystemsScannedandProtected != null) && (this.SelectedSystemsScannedandProtected.Count > 0))
            {
                foreach (string name in this.SelectedSystemsScannedandProtected.Keys.ToList())
                {
                    this.CurrentTrunkSystemModel.SystemsScanned.Remove(name);
                    this.SystemsScannedandProtected.Remove(name);
                }
                // As in AddToScanList, the conventional priority data are re-assigned so their
                // notices fire against the changed scan list. Here this happens whenever the
                // selection was non-empty.
                if (this.SelectedConvPrioritySystemData != null)
                {
                    this.SelectedConvPrioritySystemData = this.SelectedConvPrioritySystemData;
                    this.SelectedConvPriorityChannelData = this.SelectedConvPriorityChannelData;
                }
                RaisePropertyChanged("SystemsNotBeingScanned");
                RaisePropertyChanged("SystemsScannedandProtected");
            }
        }

        public void SetTextlinkHostIpAddr()
        {
            int i = 0;
            do
            {
                switch (i)
                {
                    case 0:
                        {
                            Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[0]));
                            break;
                        }
                    case 1:
                        {

                            Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[1]));
                            break;
                        }
                    case 2:
                        {

                            Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[2]));
                            break;
                        }
                    case 3:
                        {

                            Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_RadioTxtLinkIPAddr[3]));
                            break;
                        }
                }
                i++;

            } while (i < 4);
        }
        /// <summary>
        /// Appends this system's export row to pSetData in a fixed column order and returns true. A
        /// null list makes it return false and add nothing. The number of columns varies: XL radio
        /// types get four extra delay columns, and the band columns are the mobile ones for XG50M,
        /// XG50V and XG50P and the portable ones otherwise. Any change to the order or count
        /// changes the row layout.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            bool bRetVal = false;
            if (pSetData != null)
            {
                {
                    pSetData.Add(this.Name);
                    pSetData.Add(Translate.Translate("EDACS_System").ToString());
                    pSetData.Add(this.Site);
                    pSetData.Add(this.LID);
                    pSetData.Add(this.TrunkSetName);
                    pSetData.Add(this.GroupSetName);
                    // A blank long name is written as a single space, so this column is never an
                    // empty string.
                    if (String.IsNullOrEmpty(this.LongName))
                    {
                        pSetData.Add(" ");
                    }
                    else
                    {
                        pSetData.Add(this.LongName);
                    }

                    // A missing or unnamed VA yields an empty string, unlike the single space used
                    // for a blank long name.
                    if (this.SelectedVA != null && !string.IsNullOrEmpty(this.SelectedVA.Name))
                    {
                        pSetData.Add(this.SelectedVA.Name);
                    }
                    else
                    {
                        pSetData.Add("");
                    }
                    if (this.BackLightLED == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }
                    if (this.AlertTone == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }
                    pSetData.Add(this.MobileRadioOption1);


                    // For XL radio types each delay follows its option. The mobile columns then
                    // read Option1, Delay1, Option2, Delay2, and the portable columns follow the
                    // same pattern. Other radios get the four option columns only.
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        pSetData.Add(this.MobileOption1Delay);
                    }

                    pSetData.Add(this.MobileRadioOption2);
                   
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        pSetData.Add(this.MobileOption2Delay);
                    }

                    pSetData.Add(this.PortableRadioOption1);

                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        pSetData.Add(this.PortableOption1Delay);
                    }

                    pSetData.Add(this.PortableRadioOption2);
                   
                    if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        pSetData.Add(this.PortableOption2Delay);
                    }
                    pSetData.Add(this.PowerLevel);
                    pSetData.Add(this.PhoneCallSetName);
                    pSetData.Add(this.IndividualCallSetName);
                    pSetData.Add(this.SelectedConvPrioritySystemName);
                    pSetData.Add(this.SelectedConvPriorityChannelName);
                    pSetData.Add(this.SelectedConvPriorityTXName);
                    pSetData.Add(this.SelectedFailsoftChnListChannelName);
                    pSetData.Add(this.SelectedEsk);
                    pSetData.Add(this.SelectedPower);
                    pSetData.Add(this.SelectedProScan);
                    pSetData.Add(this.EDGDataLID);

                    if (this.PrivateVoiceOptionNone == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }

                    if (this.PrivateVoiceOptionProVoice == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }
                    pSetData.Add(this.ProVoiceEncType);
                    pSetData.Add(this.ICALLVoiceMode);
                    pSetData.Add(this.ICALLPhoneKeyID);
                    pSetData.Add(this.KeyBank);
                    pSetData.Add(this.RadioTxtLink);
                    pSetData.Add(this.RadioTxtLinkUDPPort);
                    pSetData.Add(this.RadioTextlinkHost_LID);
                    
                    // NotScannedCount reads the cached list without rebuilding it. A zero is
                    // therefore refreshed by SetNotScannedSystems first, but only when more than
                    // one EDACS system or more than one EDACS IP system exists. Otherwise the zero
                    // is written as is, and a non-zero count is written without a refresh.
                    if(NotScannedCount == 0)
                    {
                        if (CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 1 ||
                                            CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 1)
                        {
                            SetNotScannedSystems();
                            pSetData.Add(this.NotScannedCount.ToString());
                        }
                        else
                        {
                            pSetData.Add(this.NotScannedCount.ToString());
                        }
                    }
                    else
                    {
                        pSetData.Add(this.NotScannedCount.ToString());
                    }
                    // The scanned count comes from the model's scan list, which
                    // SetNotScannedSystems may have just replaced.
                    pSetData.Add(this.ScannedCount.ToString());

                    // An empty or missing priority system name is exported as a single space.
                    if (string.IsNullOrEmpty(this.SelectedEdacsScanPrioritySystemName))
                    {
                        pSetData.Add(" ");
                    }
                    else
                    {
                        pSetData.Add(this.SelectedEdacsScanPrioritySystemName);
                    }

                    

                    if (this.EmergencyDisplay == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }
                    if (this.EmergencyAudio == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }

                    // The radio type picks the band columns: XG50M, XG50V and XG50P write the
                    // Mobile_ values, and every other radio writes the Portable_ values. The
                    // columns are the same eight in both cases.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50V) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50P))
                    {
                        pSetData.Add(this.Portable_VHFLow);
                        pSetData.Add(this.Portable_VHFHigh);
                        pSetData.Add(this.Portable_UHFLow);
                        pSetData.Add(this.Portable_UHFHigh);
                        pSetData.Add(this.Portable_700Low);
                        pSetData.Add(this.Portable_700High);
                        pSetData.Add(this.Portable_800Low);
                        pSetData.Add(this.Portable_800High);

                    }
                    else
                    {
                        pSetData.Add(this.Mobile_VHFLow);
                        pSetData.Add(this.Mobile_VHFHigh);
                        pSetData.Add(this.Mobile_UHFLow);
                        pSetData.Add(this.Mobile_UHFHigh);
                        pSetData.Add(this.Mobile_700Low);
                        pSetData.Add(this.Mobile_700High);
                        pSetData.Add(this.Mobile_800Low);
                        pSetData.Add(this.Mobile_800High);

                    }

                    if (this.EnableMandown == true)
                    {
                        pSetData.Add("TRUE");
                    }
                    else
                    {
                        pSetData.Add("FALSE");
                    }

                    // Position of this system in the personality's system list, counted from 1.
                    // For example, the third entry writes "3". When the model is not in the list,
                    // the view model's Order is written instead.
                    int iPosition = 1;


                    if (CurrentPersonalityModel.SystemsList.Contains(CurrentEDACSSystemModel))
                    {
                        foreach (var item in CurrentPersonalityModel.SystemsList)
                        {
                            if (item.Equals(CurrentEDACSSystemModel))
                            {
                                pSetData.Add(Convert.ToString(iPosition));
                                break;
                            }
                            else
                            {
                                iPosition++;
                            }
                        }
                    }
                    else
                    {
                        pSetData.Add(Convert.ToString(this.Order));
                    }


                

                    // The last column is the keystore name from SelectedKeystore, whose getter
                    // also refreshes the keystore field error as it runs.
                    pSetData.Add(Convert.ToString(this.SelectedKeystore));

                    bRetVal = true;

                }
            }
            return bRetVal;
           
        }

        public void PublishEdacsError(object edacsSys)
        {

        }

        /// <summary>
        /// Re-raises the conventional priority system's name, its selection and its channel list.
        /// The scan-options handler and the selection setters call this so that bindings read these
        /// fields again.
        /// </summary>
        public void SetProScanConvSystemErrorMessage()
        {
            var propNames = new string[] {"SelectedConvPrioritySystemName", "SelectedConvPrioritySystem", "ConvPriorityChannel"};
            foreach(var pName in propNames)
                {
                    NotifyOfPropertyChange(pName);
                }
        }

        /// <summary>
        /// Re-raises the selected priority channel and its display name, the channel half of the
        /// pair above.
        /// </summary>
        public void SetProScanConvChannErrorMessage()
        {
            
                NotifyOfPropertyChange("SelectedConvPriorityChannel");
                NotifyOfPropertyChange("SelectedConvPriorityChannelName");
        }

        /// <summary>
        /// Rebuilds the voice-mode choices from the model's encryption type. The unencrypted string
        /// gives Analog and Unencrypted, and an empty current mode is set to Analog. DES or AES
        /// adds Encrypted as a third choice. Any other type, including null, leaves the list
        /// unchanged.
        /// </summary>
        public void SetDefaultICallVoiceMode()
        {
            if (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString)
            {
                _iCALLVoiceModeList.Remove("Analog");
                _iCALLVoiceModeList.Remove("Unencrypted");
                _iCALLVoiceModeList.Remove("Encrypted");
                // A new List replaces the old one, so a view still holding the old reference sees
                // the new choices only after ICALLVoiceModeList is raised.
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add("Analog");
                _iCALLVoiceModeList.Add("Unencrypted");
                if(string.IsNullOrEmpty(ICALLVoiceMode))
                {
                    _callVoiceMode = _iCALLVoiceModeList[0];
                    // This goes through the ICALLVoiceMode setter, so its coercion rules and
                    // enable-flag updates apply unless _validationFlag is true.
                    ICALLVoiceMode = "Analog";
                }
            }
            else if ((CurrentEDACSSystemModel.ProVoiceEncType == _desString) || (CurrentEDACSSystemModel.ProVoiceEncType == _aesString))
            {
                _iCALLVoiceModeList.Remove("Analog");
                _iCALLVoiceModeList.Remove("Unencrypted");
                _iCALLVoiceModeList.Remove("Encrypted");
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add("Analog");
                _iCALLVoiceModeList.Add("Unencrypted");
                _iCALLVoiceModeList.Add("Encrypted");
                
            }

            if (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString)
            {
                _iCALLVoiceModeList.Remove("Analog");
                _iCALLVoiceModeList.Remove("Unencrypted");
                _iCALLVoiceModeList.Remove("Encrypted");
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add("Analog");
                _iCALLVoiceModeList.Add("Unencrypted");
                if(string.IsNullOrEmpty(ICALLVoiceMode))
                {
                    _callVoiceMode = _iCALLVoiceModeList[0];
                    ICALLVoiceMode = "Analog";
                }
            }
            else if ((CurrentEDACSSystemModel.ProVoiceEncType == _desString) || (CurrentEDACSSystemModel.ProVoiceEncType == _aesString))
            {
                _iCALLVoiceModeList.Remove("Analog");
                _iCALLVoiceModeList.Remove("Unencrypted");
                _iCALLVoiceModeList.Remove("Encrypted");
                _iCALLVoiceModeList = new List<string>();
                _iCALLVoiceModeList.Add("Analog");
                _iCALLVoiceModeList.Add("Unencrypted");
                _iCALLVoiceModeList.Add("Encrypted");
                
            }
        }

        /// <summary>
        /// Adds conventional-priority errors on top of the base validation. They apply only under
        /// the ProScan scan type, and only while this system scans other systems or has an EDACS
        /// scan priority system. In that case a set conventional priority system or channel reports
        /// its translated error. For example, ProScan with two scanned systems makes
        /// SelectedConvPrioritySystemData return ConvPrioritySystemErrMess whenever a system is
        /// chosen. Every other case defers to the base class.
        /// </summary>
        public override string GetFieldDataError(string fieldName)
        {
            // Validation 
            SystemScanOptionsModel systemScanOpt = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);

            if (systemScanOpt != null)
            {
                if (systemScanOpt.ScanType != null)
                {
                    if (systemScanOpt.ScanType == "ProScan")
                    {
                        if ((this.SystemsScanned.Count > 0) || (this.SelectedEdacsScanPrioritySystemData != null))
                        {
                            if ((this.SelectedConvPrioritySystemData != null) && fieldName == "SelectedConvPrioritySystemData")
                            {
                                return (Translate.Translate("ConvPrioritySystemErrMess")).ToString();
                            }
                            else if ((this.SelectedConvPriorityChannelData != null) && fieldName == "SelectedConvPriorityChannelData")
                            {
                                return (Translate.Translate("ConvPriorityChannelErrMess")).ToString();
                            }
                            else
                            {
                                return base.GetFieldDataError(fieldName);
                            }
                        }
                        else
                        {
                            return base.GetFieldDataError(fieldName);
                        }
                    }
                    else
                    {
                        return base.GetFieldDataError(fieldName);
                    }
                }
                else
                {
                    return base.GetFieldDataError(fieldName);
                }
            }
            else
            {
                return base.GetFieldDataError(fieldName);
            }
            
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Not written to YAML. The getter returns true when the model's stored error for the
        /// conventional priority system or channel is exactly that error text, a space, and then
        /// the scan help text. Otherwise it returns the value last set. The comparison is an exact
        /// string match, so any change in how those errors are composed stops it from returning
        /// true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConvHelpEnable
        {
            get
            {
                if (_currentEDACSSystemModel.HasPropertyError("SelectedConvPrioritySystem") != null
                    && _currentEDACSSystemModel.HasPropertyError("SelectedConvPrioritySystem").Equals((((Translate.Translate("ConvPrioritySystemErrMess")).ToString()) + " " + ((Translate.Translate("EdacsConvPriorityScanHelpText")).ToString()))))
                {
                    return true;
                }
                else if (_currentEDACSSystemModel.HasPropertyError("SelectedConvPriorityChannel") != null && _currentEDACSSystemModel.HasPropertyError("SelectedConvPriorityChannel").Equals((((Translate.Translate("ConvPriorityChannelErrMess")).ToString()) + " " + ((Translate.Translate("EdacsConvPriorityScanHelpText")).ToString()))))
                {
                    return true;
                }
                else
                {
                    return _isConvHelpEnable;
                }
            }
            set
            {
                _isConvHelpEnable = value;
                this.NotifyOfPropertyChange("IsConvHelpEnable");
            }
        }

        public EDACSSystemModel CurrentEDACSSystemModel
        {
            get
            {
                return _currentEDACSSystemModel;
            }
        }

        /// <summary>
        /// Gets or sets the base sets view model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BaseSetsViewModel Baseset
        {
            get
            {
                return _baseSetsViewModel;
            }
            set
            {
                _baseSetsViewModel = value;
            }
        }



        /// <summary>
        /// Gets or sets the trunk set name.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TrunkSetName
        {
            get
            {
                if (this.TrunkSetData != null)
                {
                    return ((RPM2_Model.TrunkSetModel)this.TrunkSetData).Name;
                }
                else
                {
                    return ("");
                }
            }
            // Acts only during an import. A non-empty name selects the first trunk set model with
            // exactly that name, and an unknown name leaves the current set. An empty or null name
            // detaches the set. Outside an import the value is ignored.
            set
            {
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        RPM2_Model.TrunkSetModel tSet;

                        foreach (var item in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                        {
                            if (item.Name == value)
                            {
                                tSet = item;
                                this.TrunkSetData = tSet;
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.TrunkSetData = null;
                    }
                }
            }
        }

        /// <summary>
        /// View-side trunk set selection. The setter writes the matching TrunkSetModel into the
        /// model and re-raises the set name, scope and failsoft list. A null value clears only the
        /// view-side field and leaves the model's trunk set as it was.
        /// </summary>
        public object TrunkSet
        {
            get
            {
                return _trunkSet;
            }
            set
            {
                if (value != null)
                {
                    // Any object that is not a TrunkSetViewModel is first registered as a global
                    // set through AddGlobalSet, and the TrunkSetModel it returns replaces the
                    // value.
                    if (value.GetType() != typeof(TrunkSetViewModel))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                }
                _trunkSet = value;
                // Only a non-null value reaches the model. The conditional takes the model from a
                // TrunkSetViewModel, or uses the value itself when it is already a TrunkSetModel.
                if (value != null)
                {
                    CurrentEDACSSystemModel.TrunkSet = (value is RPM2_ViewModel.TrunkSetViewModel) ? ((RPM2_ViewModel.TrunkSetViewModel)value).CurrentTrunkSetModel : value as RPM2_Model.TrunkSetModel;
                }

                // The current failsoft selection, when it is a TrunkChannelViewModel, is written
                // to the model again after the set change.
                var txSelFLCItem = _selectedFailsoftChnList as RPM2_ViewModel.TrunkChannelViewModel;
                if (txSelFLCItem != null)
                {
                    CurrentEDACSSystemModel.SelectedFailsoftChnListChannel = txSelFLCItem.CurrentTrunkChannelModel;
                }
                this.NotifyOfPropertyChange("TrunkSetName");
                this.NotifyOfPropertyChange("TrunkSetScope");
                // During a handler's self-assignment the flag selects NotifyOfPropertyChange;
                // otherwise the base RaisePropertyChanged is used.
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("TrunkSet");
                }
                else
                {
                    this.RaisePropertyChanged("TrunkSet");
                }
                this.NotifyOfPropertyChange("FailsoftChnList");

            }

        }

        public bool TrunkSetScope
        {
            get
            {
                if (this.TrunkSetData != null)
                {
                    return ((RPM2_Model.TrunkSetModel)this.TrunkSetData).Scope;
                }
                else
                {
                    return (false);
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTrunkSetEditable
        {
            get
            {
                return (this._isTrunkSetEditable);
            }
            set
            {
                this._isTrunkSetEditable = value;
                this.NotifyOfPropertyChange("IsTrunkSetEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string GroupSetName
        {
            get
            {
                if (this.GroupSetData != null)
                {
                    return ((RPM2_Model.EdacsGroupSetModel)this.GroupSetData).Name;
                }
                else
                {
                    return ("");
                }
            }
            // Same import-only rule as TrunkSetName, applied to EDACS group set models. Outside an
            // import the value is ignored, and during one an empty or null name detaches the group
            // set.
            set
            {
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        RPM2_Model.EdacsGroupSetModel tSet;

                        foreach (var item in CurrentPersonalityModel.GetSets<EdacsGroupSetModel>())
                        {
                            if (item.Name == value)
                            {
                                tSet = item;
                                this.GroupSetData = tSet;
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.GroupSetData = null;
                    }
                }
            }
        }

        public bool GroupSetScope
        {
            get
            {
                if (this.GroupSetData != null)
                {
                    return ((EdacsGroupSetModel)this.GroupSetData).Scope;
                }
                else
                {
                    return (false);
                }
            }
        }

        /// <summary>
        /// Same pattern as TrunkSet, with EDACSGroupSet as the view-model type. The model is
        /// written only inside the non-null branch, so null likewise leaves the model's group set
        /// unchanged.
        /// </summary>
        public object GroupSet
        {
            get
            {
                return _groupSet;
            }
            set
            {
                if (value != null)
                {
                    if (value.GetType() != typeof(EDACSGroupSet))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }

                    if (value != null)
                    {
                            CurrentEDACSSystemModel.GroupSet = (value is RPM2_ViewModel.EDACSGroupSet) ? ((RPM2_ViewModel.EDACSGroupSet)value).CurrentEdacsGroupSetModel : value as RPM2_Model.EdacsGroupSetModel;
                    }
                }

                this._groupSet = value;
                this.NotifyOfPropertyChange("GroupSetName");
                this.NotifyOfPropertyChange("GroupSetScope");

                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("GroupSet");
                }
                else
                {
                    this.RaisePropertyChanged("GroupSet");
                }
            }
        }



        public object PCallSet
        {
            get
            {
                if (_pCallSet != null)
                {
                    return _pCallSet;
                }

                return null;
            }
            // Values that are not PhoneCallSet objects go through AddGlobalSet, which returns a
            // model. Only a PhoneCallSet object updates the model's phone call set, so a model
            // value or null is stored on the view side alone.
            set
            {
                if (value != null)
                {
                    if (value.GetType() != typeof(PhoneCallSet))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                }

                this._pCallSet = value;

                if (value != null)
                {
                    var pcSet = value as PhoneCallSet;
                    if (pcSet != null)
                    {
                        CurrentEDACSSystemModel.PCallSet = pcSet.CurrentPCallSetModel;
                    }
                }

                this.NotifyOfPropertyChange("PhoneCallSetName");
                this.NotifyOfPropertyChange("PhoneCallSetScope");
                this.RaisePropertyChanged("PCallSet");
            }
        }

        /// <summary>
        /// Gets or sets the name of the phone call set.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string PhoneCallSetName
        {
            get
            {
                if (this.PCallSetData != null)
                {
                    return ((RPM2_Model.PhoneCallSetModel)this.PCallSetData).Name;
                }
                else
                {
                    return ("");
                }
            }
            // Import only. Unlike the trunk and group names, an empty name is matched like any
            // other, and a failed match leaves the set unchanged, so an empty import cell does not
            // detach the phone call set.
            set
            {
                if (ImportViewModel.ImportInitiated == true)
                {
                    RPM2_Model.PhoneCallSetModel tSet;

                        foreach (var item in CurrentPersonalityModel.GetSets<PhoneCallSetModel>())
                        {
                            if (item.Name == value)
                            {
                                tSet = item;
                                this.PCallSetData = tSet;
                                break;
                            }
                        }
                }
            }
        }


        /// <summary>
        /// Reads the model's phone call set directly and returns its Scope, or false when there is
        /// none.
        /// </summary>
        public bool PhoneCallSetScope
        {
            get
            {
                if (CurrentEDACSSystemModel.PCallSet != null)
                {
                    return (CurrentEDACSSystemModel.PCallSet).Scope;
                }
                else
                {
                    return (false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the individual call set.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IndividualCallSetName
        {
            get
            {
                if (this.ICallSetData != null)
                {
                    return ((RPM2_Model.IndividualCallSetModel)this.ICallSetData).Name;
                }
                else
                {
                    return ("");
                }
            }
            // Same import-only lookup as PhoneCallSetName, against individual call set models. An
            // empty or unknown name keeps the current set.
            set
            {
                if (ImportViewModel.ImportInitiated == true)
                {
                    RPM2_Model.IndividualCallSetModel tSet;

                        foreach (var item in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                        {
                            if (item.Name == value)
                            {
                                tSet = item;
                                this.ICallSetData = tSet;
                                break;
                            }
                        }
                }
            }
        }

        
        public bool IndividualCallSetScope
        {
            get
            {
                if (this.ICallSetData != null)
                {
                    return ((IndividualCallSetModel)this.ICallSetData).Scope;
                }
                else
                {
                    return (false);
                }
            }
        }

        
        /// <summary>
        /// Every non-null value is cast to IndividualCallSet, so the value must be one; there is no
        /// AddGlobalSet step as with the other sets. A null clears only the view-side field.
        /// </summary>
        public object ICallSet
        {
            get
            {
                return _iCallSet;
            }
            set
            {
                this._iCallSet = value;
                if (value != null)
                {
                    CurrentEDACSSystemModel.ICallSet = ((RPM2_ViewModel.IndividualCallSet)value).CurrentICallSetModel;
                }
                this.NotifyOfPropertyChange("IndividualCallSetName");
                this.NotifyOfPropertyChange("IndividualCallSetScope");
                this.RaisePropertyChanged("ICallSet");
                this.NotifyOfPropertyChange("IndividualCallSetName");
            }
        }

        /// <summary>
        /// Gets or sets the conventional systems available for priority scan.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ConvPrioritySystem
        {
            // Refills the cached list from the systems view on every read, keeping only
            // CONVENTIONAL systems. It needs the systems view to exist and the backing list to be
            // non-null. A list assigned through the setter is cleared and refilled in the same way
            // on the next read.
            get
            {
                ObservableCollection<object> systemList = PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList;

                if (this._ConvPrioritySystem != null)
                {
                    this._ConvPrioritySystem.Clear();
                }

                foreach (BaseSystem sys in systemList)
                {
                    if (sys.Type == SystemType.CONVENTIONAL)
                    {
                        this._ConvPrioritySystem.Add(sys);
                    }
                }
                return (this._ConvPrioritySystem);
            }
            set
            {
                this._ConvPrioritySystem = value;
                this.RaisePropertyChanged("ConvPrioritySystem");
            }
        }

        public object SelectedConvPrioritySystem
        {
            get
            {
                return _SelectedConvPrioritySystem;
            }
            // Setting the selection touches neither the model nor the channel. It only re-raises
            // the priority fields, which is why the handlers assign it to itself to refresh the
            // view.
            set
            {
                this._SelectedConvPrioritySystem = value;
                SetProScanConvSystemErrorMessage();
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedConvPrioritySystemName
        {
            get
            {

                if (SelectedConvPrioritySystemData != null)
                {
                    return this.SelectedConvPrioritySystemData.Name;
                }
                else
                {
                    return (_selectedConvPrioritySystemName);
                }
            }
            // Keeps the name for the getter, then picks the first conventional system model with
            // exactly that name. During an import the lookup runs even for an empty name, and no
            // match keeps the current system. Outside an import, an empty or null name clears the
            // system.
            set
            {
                _selectedConvPrioritySystemName = value;
                if (ImportViewModel.ImportInitiated == true)
                {
                    foreach (var item in CurrentPersonalityModel.GetSystems<ConvSystemModel>())
                    {
                        if (item.Name == value)
                        {
                            this.SelectedConvPrioritySystemData = item;
                            break;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    foreach (var item in CurrentPersonalityModel.GetSystems<ConvSystemModel>())
                    {
                        if (item.Name == value)
                        {
                            this.SelectedConvPrioritySystemData = item;
                            break;
                        }
                    }
                }
                else
                {
                    this.SelectedConvPrioritySystemData = null;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedConvPriorityChannelName
        {
            get
            {
                if (SelectedConvPriorityChannelData != null)
                {
                    // The display form is Order, two spaces, then Name. For example, order "3" and
                    // name "Fire" give "3  Fire". The import branch of the setter splits this form
                    // back apart.
                    return this.SelectedConvPriorityChannelData.Order + "  " + this.SelectedConvPriorityChannelData.Name;
                }
                else
                {
                    return (_selectedConvPriorityChannelName);
                }
            }
            set
            {
                _selectedConvPriorityChannelName = value;
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (this.SelectedConvPrioritySystemData != null)
                    {
                        List<ConvChannelModel> convChannels = CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>(this.SelectedConvPrioritySystemData.ConvSet);
                        if (convChannels != null)
                        {

                            // During an import, the text after the first space, with the further
                            // spaces of the exported "order  name" form trimmed, is compared with
                            // ChannelName. This needs a system to be chosen first, so the system
                            // column must be imported before the channel column.
                            string strName = value.Substring(value.IndexOf(" ") + 1).TrimStart(' ');
                            // Example: "3  Fire" has its first space at index 1, Substring(2)
                            // gives " Fire", and TrimStart leaves "Fire". The loop does not stop
                            // at a match, so when several channels share a ChannelName the last
                            // one is kept.
                            foreach (var conv in convChannels)
                            {
                                if (conv.ChannelName == strName)
                                {
                                    this.SelectedConvPriorityChannelData = conv;
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(value) && this.SelectedConvPrioritySystemData != null)
                {
                    // Outside an import, the whole value is compared with each channel's Name, not
                    // with the display form, and the first match wins. A missing system or an
                    // empty value clears the channel.
                    foreach (var item in CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>(this.SelectedConvPrioritySystemData.ConvSet))
                    {
                        if (item.Name == value)
                        {
                            this.SelectedConvPriorityChannelData = item;
                            break;
                        }
                    }
                }
                else
                {
                    this.SelectedConvPriorityChannelData = null;
                }
            }
        }



        /// <summary>
        /// Refilled from the selected conventional system's channel set on each read. The selection
        /// must be a ConvSystem, and a system without a set gives an empty list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ConvPriorityChannel
        {
            get
            {
                _ConvPriorityChannel.Clear();
                if (SelectedConvPrioritySystem != null)
                {
                    ConvSetViewModel convSet = ((ConvSystem)SelectedConvPrioritySystem).ConvSet;
                    if (convSet != null)
                    {
                        foreach (ConvChannelViewModel conv in convSet.ConvChannels)
                        {
                            this._ConvPriorityChannel.Add(conv);
                        }
                    }
                }
                return (_ConvPriorityChannel);
            }
            set
            {
                _ConvPriorityChannel = value;
                this.RaisePropertyChanged("ConvPriorityChannel");
            }
        }
        public object SelectedConvPriorityChannel
        {
            // Re-binds the stored channel to the object with the same ChannelName in the freshly
            // built list, so the object returned is always one from the current list. If no
            // channel matches, the selection is cleared, except while a personality is being
            // opened.
            get
            {
                //determining if the channel selected still exists
                bool Same = false;
                if ((ConvPriorityChannel != null) && (_SelectedConvPriorityChannel != null))
                {
                    foreach (ConvChannelViewModel chan in ConvPriorityChannel)
                    {
                        if (chan.ChannelName == ((ConvChannelViewModel)_SelectedConvPriorityChannel).ChannelName)
                        {
                            _SelectedConvPriorityChannel = chan;
                            Same = true;
                            break;
                        }
                    }

                    //assigning null value if the selected conv priority channel does not exist.
                    if (!Same && !PersonalityDistributor._currentPersViewModel.OpenInProgress)
                    {
                        _SelectedConvPriorityChannel = null;
                    }
                }
                return _SelectedConvPriorityChannel;
            }
            // Only a non-null value is written to the model. Null clears the view-side selection
            // and leaves the model's channel unchanged.
            set
            {
                this._SelectedConvPriorityChannel = value;
                if (value != null)
                {
                    CurrentEDACSSystemModel.SelectedConvPriorityChannel = ((ConvChannelViewModel)value).CurrentConvChannelModel;
                }
                SetProScanConvChannErrorMessage();
                NotifyOfPropertyChange("SelectedConvPriorityChannel");
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("SelectedConvPriorityChannel");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedConvPriorityChannel");
                }
                this.NotifyOfPropertyChange("SelectedConvPriorityChannelName");
            }
        }

        /// <summary>
        /// Stored on the model. The choices shown come from SelectedConvPriorityTX.
        /// </summary>
        [System.ComponentModel.DefaultValue("Current System")]
        public string SelectedConvPriorityTXName
        {
            get
            {
                return (CurrentEDACSSystemModel.SelectedConvPriorityTXName);
            }
            set
            {
                if (CurrentEDACSSystemModel.SelectedConvPriorityTXName != null)
                {
                    CurrentEDACSSystemModel.SelectedConvPriorityTXName = value;
                
                }
                else
                {
                    CurrentEDACSSystemModel.SelectedConvPriorityTXName = value;
                }
                this.RaisePropertyChanged("SelectedConvPriorityTXName");
            }
        }

        public ObservableCollection<string> SelectedConvPriorityTX
        {
            get
            {
                return (this._selectedConvPriorityTX);
            }
            set
            {
                this._selectedConvPriorityTX = value;
                this.RaisePropertyChanged("SelectedConvPriorityTX");
            }
        }

        /// <summary>
        /// Gets or sets the channels of the trunk set for the failsoft channel list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> FailsoftChnList
        {
            // Rebuilt from the trunk set's channels on each read. TrunkSet must then be a
            // TrunkSetViewModel, since the cast is direct.
            get
            {
                _failsoftChnList.Clear();
                if (TrunkSet != null)
                {
                    foreach (TrunkChannelViewModel chan in ((TrunkSetViewModel)TrunkSet).TrunkChannels)
                    {
                        this._failsoftChnList.Add(chan);
                    }
                }
                return (_failsoftChnList);
            }
            set
            {
                _failsoftChnList = value;
                this.RaisePropertyChanged("FailsoftChnList");
            }
        }

        public object SelectedFailsoftChnListChannel
        {
            // The getter re-finds the stored channel by Order in the current trunk set and returns
            // that object. When the set is missing or no channel has that Order, it returns null
            // and stores the null too. The setter first detaches TrnkChan_ErrorEventTrunkSet from
            // the previous channel.
            get
            {
                //determining if the channel selected still exists
                if (TrunkSet != null && _selectedFailsoftChnList != null)
                {
                    bool found = false;
                    foreach (TrunkChannelViewModel chan in ((TrunkSetViewModel)TrunkSet).TrunkChannels)
                    {
                        if (chan.Order == ((TrunkChannelViewModel)_selectedFailsoftChnList).Order)
                        {
                            _selectedFailsoftChnList = chan;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        _selectedFailsoftChnList = null;
                    }
                }
                else
                {
                    _selectedFailsoftChnList = null;
                }


                return _selectedFailsoftChnList;
            }
            set
            {
                if (_selectedFailsoftChnList != null)
                    ((RPM2_ViewModel.TrunkChannelViewModel)_selectedFailsoftChnList).ErrorEventTrunkSet -= TrnkChan_ErrorEventTrunkSet;
                this._selectedFailsoftChnList = value;
                if (value != null)
                {
                    var txFailFLItem = value as RPM2_ViewModel.TrunkChannelViewModel;
                    if (txFailFLItem != null)
                    {
                        CurrentEDACSSystemModel.SelectedFailsoftChnListChannel = txFailFLItem.CurrentTrunkChannelModel;
                    }
                }
                RaisePropertyChanged("SelectedFailsoftChnListChannel");
                this.NotifyOfPropertyChange("SelectedFailsoftChnListChannelName");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedFailsoftChnListChannelName
        {
            get
            {

                if (SelectedFailsoftChnListChannelData != null)
                {
                    return (SelectedFailsoftChnListChannelData.Order);
                }
                else
                {
                    return ("");
                }
            }
            // During an import the value is compared with each channel's Order, matching the form
            // the getter exports, and the last match wins. Outside an import a non-empty value is
            // compared with Name and the first match wins. An empty value, or a missing trunk set,
            // clears the channel.
            set
            {
                if (ImportViewModel.ImportInitiated == true)
                {
                    if (TrunkSetData != null)
                    {
                        List<TrunkChannelModel> trnkChannels = CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>(CurrentEDACSSystemModel.TrunkSet);
                        if (trnkChannels != null)
                        {
                            foreach (var trunk in trnkChannels)
                            {
                                if (trunk.Order == value)
                                {
                                    this.SelectedFailsoftChnListChannelData = trunk;
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(value) && CurrentEDACSSystemModel.TrunkSet != null)
                {
                    foreach (var item in CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>(CurrentEDACSSystemModel.TrunkSet))
                    {
                        if (item.Name == value)
                        {
                            this.SelectedFailsoftChnListChannelData = item;
                            break;
                        }
                    }
                }
                else
                {
                    this.SelectedFailsoftChnListChannelData = null;
                }
            }
        }

        /// <summary>
        /// An empty string is stored as "1". Any other value, including null, is passed to the
        /// model unchanged.
        /// </summary>
        [System.ComponentModel.DefaultValue("1")]
        public string Site
        {
            get
            {
                return(CurrentEDACSSystemModel.Site);
            }
            set
            {
                if(value == "")
                {
                    value = "1";
                }

                CurrentEDACSSystemModel.Site = value;
                this.RaisePropertyChanged("Site");
            }
        }

        /// <summary>
        /// An empty string is stored as "0". Any other value, including null, reaches the model as
        /// given.
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public string LID
        {
            get
            {
                return (CurrentEDACSSystemModel.LID);
            }
            set
            {
                if(value =="")
                {
                    value = "0";
                }
                CurrentEDACSSystemModel.LID = value;
                this.RaisePropertyChanged("LID");
            }
        }


        /// <summary>
        /// Gets or sets the power levels.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> Power
        {
            get
            {
                return (this._Power);
            }
            set
            {
                this._Power = value;
                this.RaisePropertyChanged("Power");
            }
        }
        /// <summary>
        /// Gets or sets the selected power level.
        /// </summary>
        /// <value>The selected power.</value>
        [System.ComponentModel.DefaultValue("High")]
        public string SelectedPower
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedPower;
            }
            // Both branches store the value the same way; the selected power lives only in the
            // model.
            set
            {
                if (CurrentEDACSSystemModel.SelectedPower != null)
                {
                    CurrentEDACSSystemModel.SelectedPower = value;
                }
                else
                {
                    CurrentEDACSSystemModel.SelectedPower = value;
                }
                this.RaisePropertyChanged("SelectedPower");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> ProScan
        {
            get
            {
                return (this._proScan);
            }
            set
            {
                this._proScan = value;
                this.RaisePropertyChanged("ProScan");
            }
        }
        /// <summary>
        /// Gets or sets the selected ProScan mode.
        /// </summary>
        [System.ComponentModel.DefaultValue("Fixed")]
        public string SelectedProScan
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedProScan;
            }
            set
            {
                if (CurrentEDACSSystemModel.SelectedProScan != null)
                {
                    CurrentEDACSSystemModel.SelectedProScan = value;
                }
                else
                {
                    CurrentEDACSSystemModel.SelectedProScan = value;
                }
                this.RaisePropertyChanged("SelectedProScan");
            }
        }

        /// <summary>
        /// True only when the scan options exist and their ScanType is exactly "ProScan".
        /// </summary>
        public bool EnableProScanCombo
        {
            get
            {
                SystemScanOptionsModel systemScanOpt = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);
                bool rtn = false;

                if (systemScanOpt != null)
                {
                    if (systemScanOpt.ScanType != null)
                    {
                        if (systemScanOpt.ScanType == "ProScan")
                        {
                            rtn = true;
                        }
                    }
                }

                return rtn;
            }
        }


        /// <summary>
        /// Gets or sets the edg data LID
        /// </summary>
        [System.ComponentModel.DefaultValue("1")]
        public string EDGDataLID
        {
            get
            {
                return (CurrentEDACSSystemModel.EDGDataLID);
            }
            // An empty string is stored as "1", matching the DefaultValue attribute above.
            set
            {
                if(value =="")
                {
                    value = "1";
                }
                CurrentEDACSSystemModel.EDGDataLID = value;
                this.RaisePropertyChanged("EDGDataLID");
            }
        }

        /// <summary>
        /// Gets or sets the radiotext Link host LID.
        /// </summary>
        /// <value>The Radio Text link host LID.</value>
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTextlinkHost_LID
        {
            get
            {
                return (CurrentEDACSSystemModel.RadioTextlinkHost_LID);
            }
            // An empty string is stored as "0". Both notification paths are raised for the host
            // LID.
            set
            {
                if(value == "")
                {
                    value = "0";
                }
                
                CurrentEDACSSystemModel.RadioTextlinkHost_LID = value;
                this.NotifyOfPropertyChange("RadioTextlinkHost_LID");
                this.RaisePropertyChanged("RadioTextlinkHost_LID");
            }
            
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ProVoiceEncTypesList
        {
            get
            {
                return _proVoiceEncTypesList;
            }
            set
            {
                _proVoiceEncTypesList = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ProVoiceEncType
        {
            get
            {
                return CurrentEDACSSystemModel.ProVoiceEncType;
            }
            // Order matters. The model is updated first, then the enable flags, then the
            // voice-mode list. After that _validationFlag is cleared, so re-assigning
            // ICALLVoiceMode from the model runs the coercion path. Example: switching from DES to
            // the unencrypted type while the stored mode equals _encryptedString turns the mode
            // into Analog. The flag stays false afterwards.
            set
            {
                CurrentEDACSSystemModel.ProVoiceEncType = value;
                EnablingPrivateVoiceOptions();
                if (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString)
                {
                    _iCALLVoiceModeList.Remove("Analog");
                    _iCALLVoiceModeList.Remove("Unencrypted");
                    _iCALLVoiceModeList.Remove("Encrypted");
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add("Analog");
                    _iCALLVoiceModeList.Add("Unencrypted");
                    if(string.IsNullOrEmpty(ICALLVoiceMode))
                    {
                        _callVoiceMode = _iCALLVoiceModeList[0];
                        ICALLVoiceMode = "Analog";
                    }
                }
                else if ((CurrentEDACSSystemModel.ProVoiceEncType == _desString) || (CurrentEDACSSystemModel.ProVoiceEncType == _aesString))
                {
                    _iCALLVoiceModeList.Remove("Analog");
                    _iCALLVoiceModeList.Remove("Unencrypted");
                    _iCALLVoiceModeList.Remove("Encrypted");
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add("Analog");
                    _iCALLVoiceModeList.Add("Unencrypted");
                    _iCALLVoiceModeList.Add("Encrypted");
                    
                }
                // The key ID is re-assigned to itself so that its change notices fire after the
                // encryption change.
                ICALLPhoneKeyID = ICALLPhoneKeyID;

                if (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString)
                {
                    _iCALLVoiceModeList.Remove("Analog");
                    _iCALLVoiceModeList.Remove("Unencrypted");
                    _iCALLVoiceModeList.Remove("Encrypted");
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add("Analog");
                    _iCALLVoiceModeList.Add("Unencrypted");
                    if (string.IsNullOrEmpty(ICALLVoiceMode))
                    {
                        _callVoiceMode = _iCALLVoiceModeList[0];
                        ICALLVoiceMode = "Analog";
                    }
                }
                else if ((CurrentEDACSSystemModel.ProVoiceEncType == _desString) || (CurrentEDACSSystemModel.ProVoiceEncType == _aesString))
                {
                    _iCALLVoiceModeList.Remove("Analog");
                    _iCALLVoiceModeList.Remove("Unencrypted");
                    _iCALLVoiceModeList.Remove("Encrypted");
                    _iCALLVoiceModeList = new List<string>();
                    _iCALLVoiceModeList.Add("Analog");
                    _iCALLVoiceModeList.Add("Unencrypted");
                    _iCALLVoiceModeList.Add("Encrypted");
                    
                }
                // From here on, the setters that read the flag use RaisePropertyChanged until a
                // handler sets it again.
                _validationFlag = false;
                ICALLVoiceMode = CurrentEDACSSystemModel.ICALLVoiceMode;

                this.RaisePropertyChanged("ProVoiceEncType");
                this.RaisePropertyChanged("ICALLVoiceModeList");
                this.RaisePropertyChanged("ICALLVoiceMode");

                this.RaisePropertyChanged("KeyBankList");
                this.RaisePropertyChanged("KeyBank");
                this.RaisePropertyChanged("ICALLPhoneKeyIDList");
                this.RaisePropertyChanged("ICALLPhoneKeyID");
                this.NotifyOfPropertyChange("KeystoreList");
                this.NotifyOfPropertyChange("SelectedKeystore");
                this.NotifyOfPropertyChange("IsKeystoreEnabled");
                this.NotifyOfPropertyChange("KeystoreTooltip");
                
            }
        }



        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> VocoderTypesList
        {
            get
            {
                return _vocoderTypesList;
            }
            set
            {
                _vocoderTypesList = value;
                this.NotifyOfPropertyChange("VocoderTypesList");
            }
        }

        [System.ComponentModel.DefaultValue("None")]
        public string VocoderType
        {
            get
            {
                return CurrentEDACSSystemModel.VocoderType;
            }
            // Only "None" and "ProVoice" change anything, through the radio-button properties,
            // which write the model. Any other value only raises the notice.
            set
            {
                if ((value == "None"))
                {
                    PrivateVoiceOptionNone = true;
                }

                if ((value == "ProVoice"))
                {
                    PrivateVoiceOptionProVoice = true;
                }
                this.NotifyOfPropertyChange("VocoderType");
            }
        }

        public List<string> ICALLVoiceModeList
        {
            get
            {
                return _iCALLVoiceModeList;
            }
            set
            {
                _iCALLVoiceModeList = value;
                this.NotifyOfPropertyChange("ICALLVoiceModeList");
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ICALLVoiceMode
        {
            get
            {
                return CurrentEDACSSystemModel.ICALLVoiceMode;
            }
            set
            {

                // While _validationFlag is true the value is stored as given, with no coercion, no
                // enable-flag update and no notices.
                if (_validationFlag)
                {
                    CurrentEDACSSystemModel.ICALLVoiceMode = value;
                }
                else
                {
                    // Under the unencrypted type, the encrypted mode is not allowed and becomes
                    // Analog.
                    if ((value == _encryptedString) && (CurrentEDACSSystemModel.ProVoiceEncType != null) && (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString))
                    {
                        value = "Analog";
                    }

                    // A value outside the current choices also becomes Analog, but only under the
                    // unencrypted type with ProVoice chosen.
                    if (!_iCALLVoiceModeList.Contains(value))
                    {
                        if ((CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString) && (_rbProVoice == true))
                        {
                            value = "Analog";
                        }

                    }

                    // The value is remembered in _tempencrypted for any mode under DES, but under
                    // AES only for the encrypted mode.
                    if (CurrentEDACSSystemModel.ProVoiceEncType == _desString || (CurrentEDACSSystemModel.ProVoiceEncType == _aesString && value == _encryptedString))
                    {
                        _tempencrypted = value;
                    }

                    CurrentEDACSSystemModel.ICALLVoiceMode = value;
                    EnablingPrivateVoiceOptions();
                    // The key ID is re-assigned to itself so that its notices follow the new voice
                    // mode and the updated enable flags.
                    ICALLPhoneKeyID = ICALLPhoneKeyID;
                    this.RaisePropertyChanged("ICALLVoiceMode");
                    this.RaisePropertyChanged("ICALLPhoneKeyIDList");
                    this.RaisePropertyChanged("ICALLPhoneKeyID");

                }


            }


        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ICALLPhoneKeyIDList
        {
            get
            {
                return _iCALLPhoneKeyIDList;
            }
            set
            {
                _iCALLPhoneKeyIDList = value;
                this.NotifyOfPropertyChange("ICALLPhoneKeyIDList");
            }
        }

        [System.ComponentModel.DefaultValue("1")]
        public string ICALLPhoneKeyID
        {
            get
            {
                return CurrentEDACSSystemModel.ICALLPhoneKeyID;
            }
            set
            {
                CurrentEDACSSystemModel.ICALLPhoneKeyID = value;
                this.NotifyOfPropertyChange("ICALLPhoneKeyID");
                this.RaisePropertyChanged("ICALLPhoneKeyID");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> KeyBankList
        {
            get
            {
                return _keyBankList;
            }
            set
            {
                _keyBankList = value;
                this.NotifyOfPropertyChange("KeyBankList");
            }
        }

        [System.ComponentModel.DefaultValue("1")]
        public string KeyBank
        {
            get
            {
                return CurrentEDACSSystemModel.KeyBank;
            }
            set
            {
                if (CurrentEDACSSystemModel.KeyBank != null)
                {
                    CurrentEDACSSystemModel.KeyBank = value;
                }
                else
                {
                    CurrentEDACSSystemModel.KeyBank = value;
                }
                EnablingPrivateVoiceOptions();
                this.RaisePropertyChanged("KeyBank");
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RPM2_Model.ChildDataElementModel> KeystoreList
        {
            // The list depends on IsKeystoreEnabled: the full keystore list when it is enabled,
            // otherwise the unencrypted list. Without a personality it returns an empty
            // collection.
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    if (IsKeystoreEnabled)
                    {
                        return (CurrentPersonalityModel.Keystore.KeystoreList);
                    }
                    else
                    {
                        return (CurrentPersonalityModel.Keystore.UnencryptedKeystoreList);
                    }
                }
                else
                {
                    return (new ObservableCollection<RPM2_Model.ChildDataElementModel>());
                }
            }
        }

        [System.ComponentModel.DefaultValue("None")]
        public string SelectedKeystore
        {
            // Each read removes the field error and sets "Invalid Value" again only when the model
            // reports a KeystoreIndex error, so reading the name also refreshes that error.
            // Without a personality the getter returns "None".
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    RemoveFieldDataError("SelectedKeystore");
                    if (CurrentEDACSSystemModel.HasPropertyError("KeystoreIndex") != null)
                    {
                        SetFieldDataError("SelectedKeystore", "Invalid Value");
                    }
                    return (CurrentPersonalityModel.Keystore.GetNameFromIndex(CurrentEDACSSystemModel.KeystoreIndex));
                }
                else
                {
                    return "None";
                }
            }
            // Turns the name into an index through the keystore. During an import, an index above
            // MaximumKeystoreIndex becomes -1 for a real name and 0 for "None" or an empty value.
            // Outside an import the index is stored as returned.
            set
            {
                if (CurrentPersonalityModel != null)
                {
                    int index = CurrentPersonalityModel.Keystore.GetIndexFromName(value);

                    if (ImportViewModel.ImportInitiated == true)
                    {
                        P25OTAROptionsModel obj = CurrentPersonalityModel.Keystore;

                        if (index > P25OTAROptionsModel.MaximumKeystoreIndex)
                        {
                            if(value != "None" && !string.IsNullOrEmpty(value))
                            {
                                index = -1;
                            }
                            else
                            {
                                index = 0;
                            }
                        }
                    }

                    CurrentEDACSSystemModel.KeystoreIndex = index;
                }

                this.RaisePropertyChanged("SelectedKeystore");

            }
        }

        [System.ComponentModel.DefaultValue(255)]
        public int KeystoreIndex
        {
            get
            {
                return CurrentEDACSSystemModel.KeystoreIndex;
            }
            // SelectedKeystore is raised because the displayed name is derived from this index.
            set
            {
                CurrentEDACSSystemModel.KeystoreIndex = value;
                this.RaisePropertyChanged("SelectedKeystore");
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeystoreEnabled
        {
            // XL radio types only. The keystore is enabled when the encryption type is anything
            // other than the unencrypted string and SystemEncryptionEnabled is true.
            get
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return (
                            ( (ProVoiceEncType != _unencryptedString)
                            && (this.SystemEncryptionEnabled
                            ) == true) ? true : false
                            );
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string KeystoreToolTip
        {
            // For XL radios it gives the vocoder tooltip when encryption controls are off, the
            // keystore tooltip under the unencrypted type, and an empty string otherwise. Other
            // radios get bRule's text.
            get
            {
                string str = "";
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!SystemEncryptionEnabled)
                    {
                        str = Translate.Translate("EDACSVocoderKeystoreTooltip").ToString();
                    }
                    else if (ProVoiceEncType == _unencryptedString)
                    {
                        str = Translate.Translate("EDACSKeystoreTooltip").ToString();
                    }
                    return (str);
                }
                else
                {
                    return bRule.DaytonaTooltip();
                }
            }
        }
        #region EnableProperties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadio
        {
            get
            {
                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string RadioTxtLink
        {
            get
            {
                string radioTextlinkIP = CurrentEDACSSystemModel.RadioTxtLinkIPAddr0 + "." + CurrentEDACSSystemModel.RadioTxtLinkIPAddr1 + "." + CurrentEDACSSystemModel.RadioTxtLinkIPAddr2 + "." + CurrentEDACSSystemModel.RadioTxtLinkIPAddr3;
                _radioTxtLinkIPAddress = radioTextlinkIP;
                return radioTextlinkIP;
            }
            set
            {
                _radioTxtLinkIPAddress = value;
                string ipAddr = value;
                // During an import only, the parts also go through the RadioTxtLinkIPAddrN
                // setters. Those apply the empty-to-"0" rule and raise notices, and they do not
                // call back into this setter while ImportInitiated is true.
                if(ImportViewModel.ImportInitiated == true)
                {
                    string strIPADDR = value;
                    int iArr = 0;
                    do
                    {
                        int indx = strIPADDR.IndexOf(".");
                        _RadioTxtLinkIPAddr[iArr] = strIPADDR.Substring(0, indx);

                        strIPADDR = strIPADDR.Substring(indx + 1, (strIPADDR.Length - indx - 1));

                        if (iArr == 0)
                        {
                            this.RadioTxtLinkIPAddr0 = _RadioTxtLinkIPAddr[0];
                        }
                        else if (iArr == 1)
                        {
                            this.RadioTxtLinkIPAddr1 = _RadioTxtLinkIPAddr[1];
                        }
                        else if (iArr == 2)
                        {
                            this.RadioTxtLinkIPAddr2 = _RadioTxtLinkIPAddr[2];
                        }
                        else if (iArr == 3)
                        {
                            this.RadioTxtLinkIPAddr3 = _RadioTxtLinkIPAddr[3];
                        }
                        iArr++;
                    } while (iArr < 3);

                    this.RadioTxtLinkIPAddr3 = strIPADDR;
                }
                    
                    // In every case the parts are then written straight to the model without the
                    // empty-to-"0" rule. For example, "10..0.1" stores part 1 as an empty string.
                    string newip = value;
                    int i = 0;
                    do
                    {
                        int ind = newip.IndexOf(".");
                        _RadioTxtLinkIPAddr[i] = newip.Substring(0, ind);

                        newip = newip.Substring(ind + 1, (newip.Length - ind - 1));

                        if(i == 0)
                        {
                            CurrentEDACSSystemModel.RadioTxtLinkIPAddr0 = _RadioTxtLinkIPAddr[0];
                        }
                        else if(i == 1)
                        {
                            CurrentEDACSSystemModel.RadioTxtLinkIPAddr1 = _RadioTxtLinkIPAddr[1];   
                        }
                        else if (i == 2)
                        {
                            CurrentEDACSSystemModel.RadioTxtLinkIPAddr2 = _RadioTxtLinkIPAddr[2];
                        }
                        else if (i == 3)
                        {
                            CurrentEDACSSystemModel.RadioTxtLinkIPAddr3 = _RadioTxtLinkIPAddr[3];
                        }
                        i++;
                    }
                    while(i < 3);

                    CurrentEDACSSystemModel.RadioTxtLinkIPAddr3 = newip;
                this.RaisePropertyChanged("RadioTxtLink");
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string RadioTxtLinkUDPPort
        {
            get
            {
                return (CurrentEDACSSystemModel.RadioTxtLinkUDPPort);
            }
            set
            {
                // An empty port becomes "1027", the value held in _UDPPortVal. Other values,
                // including null, are stored unchanged.
                if(value == "")
                {
                    value = "1027";
                }

                CurrentEDACSSystemModel.RadioTxtLinkUDPPort = value;
                this.NotifyOfPropertyChange("RadioTxtLinkUDPPort");
                this.RaisePropertyChanged("RadioTxtLinkUDPPort");
            }
        }


        /// <summary>
        /// Gets or sets the radiotext Link host Address0.
        /// </summary>
        /// <value>The Radio Text link.</value>
        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr0
        {
            // The getter copies the model's part into the array, so RadioTxtLinkIPAddrHasErrors
            // sees model values once the getters have run. The setter turns a null or empty part
            // into "0", then writes both the array and the model. Outside an import it rebuilds
            // the dotted string and assigns RadioTxtLink, which splits it again and writes the
            // same parts to the model.
            get
            {
                    _RadioTxtLinkIPAddr[0] = CurrentEDACSSystemModel.RadioTxtLinkIPAddr0;
                return _RadioTxtLinkIPAddr[0];
            }
            set
            {
                if (string.IsNullOrEmpty(value)) // Check for empty value
                {
                    value = "0";
                }
                _RadioTxtLinkIPAddr[0] = value;
                CurrentEDACSSystemModel.RadioTxtLinkIPAddr0 = value;
                
                this.RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                this.NotifyOfPropertyChange("RadioTxtLink");
                this.NotifyOfPropertyChange("RadioTxtLinkIPAddr0");
                if(!ImportViewModel.ImportInitiated)
                {
                    string[] arr = this._RadioTxtLinkIPAddr;
                    string strPeriod = ".";
                    this.RadioTxtLink = arr[0] + strPeriod + arr[1] + strPeriod + arr[2] + strPeriod + arr[3];
                }
            }
        }

        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                _RadioTxtLinkIPAddr[1] = CurrentEDACSSystemModel.RadioTxtLinkIPAddr1;
                return _RadioTxtLinkIPAddr[1];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                    
                _RadioTxtLinkIPAddr[1] = value;
                CurrentEDACSSystemModel.RadioTxtLinkIPAddr1 = value;
                this.RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                this.NotifyOfPropertyChange("RadioTxtLinkIPAddr1");
                this.NotifyOfPropertyChange("RadioTxtLink");
                if (!ImportViewModel.ImportInitiated)
                {
                    string[] arr = this._RadioTxtLinkIPAddr;
                    string strPeriod = ".";
                    this.RadioTxtLink = arr[0] + strPeriod + arr[1] + strPeriod + arr[2] + strPeriod + arr[3];
                }
            }
        }

        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            // Same as RadioTxtLinkIPAddr0 for index 2, the third part of the dotted address.
            get
            {
                _RadioTxtLinkIPAddr[2] = CurrentEDACSSystemModel.RadioTxtLinkIPAddr2;
                return _RadioTxtLinkIPAddr[2];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                   
               _RadioTxtLinkIPAddr[2] = value;
               CurrentEDACSSystemModel.RadioTxtLinkIPAddr2 = value;
               this.RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
               this.NotifyOfPropertyChange("RadioTxtLinkIPAddr2");
               this.NotifyOfPropertyChange("RadioTxtLink");
               if (!ImportViewModel.ImportInitiated)
               {
                   string[] arr = this._RadioTxtLinkIPAddr;
                   string strPeriod = ".";
                   this.RadioTxtLink = arr[0] + strPeriod + arr[1] + strPeriod + arr[2] + strPeriod + arr[3];
               }
            }
        }

        [System.ComponentModel.DefaultValue("0")]
        public string RadioTxtLinkIPAddr3
        {
            // Same as RadioTxtLinkIPAddr0 for index 3. This is the part RadioTxtLink's setter
            // takes from the text after the third dot.
            get
            {
                _RadioTxtLinkIPAddr[3] = CurrentEDACSSystemModel.RadioTxtLinkIPAddr3;
                return _RadioTxtLinkIPAddr[3];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                    
               _RadioTxtLinkIPAddr[3] = value;
               CurrentEDACSSystemModel.RadioTxtLinkIPAddr3 = value;
               this.RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
               this.NotifyOfPropertyChange("RadioTxtLinkIPAddr3");
               this.NotifyOfPropertyChange("RadioTxtLink");
               if (!ImportViewModel.ImportInitiated)
               {
                   string[] arr = this._RadioTxtLinkIPAddr;
                   string strPeriod = ".";
                   this.RadioTxtLink = arr[0] + strPeriod + arr[1] + strPeriod + arr[2] + strPeriod + arr[3];
               }
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RadioTxtLinkIPAddrHasErrors
        {
            // True when any non-empty part, parsed with Convert.ToInt32, is below _IPAddrVal (0)
            // or above 255. For example, parts "10", "300", "0", "1" give true at index 1. Empty
            // parts count as in range, and a non-numeric part throws FormatException.
            get
            {
                int count = 0;
                int val;
                bool NonZero = false;
                do
                {
                    if (!string.IsNullOrEmpty(_RadioTxtLinkIPAddr[count]))
                    {
                        val = Convert.ToInt32(_RadioTxtLinkIPAddr[count]);
                        if ((val < _IPAddrVal) || (val > 255))
                        {
                            NonZero = true;
                        }
                    }
                    count++;
                } while (count <= 3);

                return NonZero;
                
            }

        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool SystemEncryptionEnabled
        {
            get
            {
                return _systemEncryptionEnabled;
            }
            // The keystore list, selection and enable flag depend on this flag, so they are raised
            // together with it.
            set
            {
                _systemEncryptionEnabled = value;
                this.NotifyOfPropertyChange("SystemEncryptionEnabled");
                this.NotifyOfPropertyChange("KeystoreList");
                this.NotifyOfPropertyChange("SelectedKeystore");
                this.NotifyOfPropertyChange("IsKeystoreEnabled");
                this.NotifyOfPropertyChange("KeystoreTooltip");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SaveSelectedSystemValue
        {
            get
            {
                return _saveSelectedSystemValue;
            }
            set
            {
                _saveSelectedSystemValue = value;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsScanPrioritySystem
        {
            // True only when the scan options exist and have PriorityScan set.
            get
            {
                SystemScanOptionsModel systemScanOpt = CurrentPersonalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SystemScanOptions);
                
                if (systemScanOpt != null)
                {
                    if (systemScanOpt.PriorityScan)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> EdacsScanPrioritySystems
        {
            // Builds a new list on each read, with EDACS IP systems before EDACS systems, and
            // stores it in the backing field. The list is filled only when the backing field was
            // non-null before the read.
            get
            {

                ObservableCollection<object> edacsScanList = new ObservableCollection<object>();
                if (_edacsScanPrioritySystems != null)
                {
                    EDACSIPSystemModel edacsSys;
                    List<EDACSIPSystemModel> edacsSim = CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
                    if (edacsSim.Count > 0)
                    {
                        foreach (var item in edacsSim)
                        {
                            edacsSys = null;
                            edacsSys = item;
                            edacsScanList.Add(edacsSys);
                        }
                    }

                    EDACSSystemModel edacsIP2Sys;
                    List<EDACSSystemModel> edacsIP2Sim = CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
                    if (edacsIP2Sim.Count > 0)
                    {
                        foreach (var item in edacsIP2Sim)
                        {
                            edacsIP2Sys = null;
                            edacsIP2Sys = item;
                            edacsScanList.Add(edacsIP2Sys);
                        }
                    }
                }
                _edacsScanPrioritySystems = edacsScanList;
                return edacsScanList;
            }
        }

        public object SelectedEdacsScanPrioritySystem
        {
            get
            {
                return _selectedEdacsScanPrioritySystem;
            }
            // A non-null value must be a TrunkSystem, since the as-cast result is dereferenced.
            // Its system model goes to the model as a TrunkSystemModel, while null leaves the
            // model's choice unchanged. Unless IsFromEdacsHandle is set, the conventional priority
            // system and channel are re-assigned, because GetFieldDataError's check depends on
            // this choice. Outside import and personality opening, the cached name follows the new
            // selection.
            set
            {
                this._selectedEdacsScanPrioritySystem = value;
                if (value != null)
                {
                    TrunkSystem trunkSystem = value as TrunkSystem;
                    CurrentEDACSSystemModel.SelectedEdacsScanPrioritySystem = trunkSystem.CurrentSystemModel as TrunkSystemModel;
                }
                if (!IsFromEdacsHandle && this.SelectedConvPrioritySystem != null)
                {
                    this.SelectedConvPrioritySystem = this.SelectedConvPrioritySystem;
                    this.SelectedConvPriorityChannel = this.SelectedConvPriorityChannel;
                }

                if (ImportViewModel.ImportInitiated == false && !PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    _selectedEdacsScanPrioritySystemName = "";
                    if (this.SelectedEdacsScanPrioritySystem != null)
                    {
                        TrunkSystem trunkItem = (TrunkSystem)this.SelectedEdacsScanPrioritySystem;
                        _selectedEdacsScanPrioritySystemName = trunkItem.Name;
                    }
                }
                this.NotifyOfPropertyChange("SelectedEdacsScanPrioritySystemName");
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("SelectedEdacsScanPrioritySystem");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedEdacsScanPrioritySystem");
                }

            }
        }
        [System.ComponentModel.DefaultValue("")]
        public string SelectedEdacsScanPrioritySystemName
        {
            get 
            {
                if (SelectedEdacsScanPrioritySystemData != null)
                {
                    return this.SelectedEdacsScanPrioritySystemData.Name;
                }
                else
                {
                    return (_selectedEdacsScanPrioritySystemName);
                }
            }
            // Looks the name up among EDACS IP systems and then EDACS systems; a match in the
            // second loop overrides one in the first. During an import this happens only while the
            // cached list exists. An unmatched or empty name keeps the model's selection, but the
            // cached name is replaced in every case.
            set
            {
                if(ImportViewModel.ImportInitiated == true)
                {
                    if (this._edacsScanPrioritySystems != null)
                    {
                        foreach (var item in CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>())
                        {
                            if (item.Name == value)
                            {
                                this.SelectedEdacsScanPrioritySystemData = item;
                                break;
                            }
                        }
                        foreach (var item in CurrentPersonalityModel.GetSystems<EDACSSystemModel>())
                        {
                            if (item.Name == value)
                            {
                                this.SelectedEdacsScanPrioritySystemData = item;
                                break;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    foreach (var item in CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>())
                    {
                        if (item.Name == value)
                        {
                            this.SelectedEdacsScanPrioritySystemData = item;
                            break;
                        }
                    }
                    foreach (var item in CurrentPersonalityModel.GetSystems<EDACSSystemModel>())
                    {
                        if (item.Name == value)
                        {
                            this.SelectedEdacsScanPrioritySystemData = item;
                            break;
                        }
                    }
                }
                _selectedEdacsScanPrioritySystemName = value;
                this.RaisePropertyChanged("SelectedEdacsScanPrioritySystemName");
            }
        }

        public ObservableCollection<string> SelectedSystemsBeingScanned
        {
            get
            {
                return (_selectedSystemsBeingScanned);
            }
            set
            {
                this._selectedSystemsBeingScanned = value;
                this.RaisePropertyChanged("SelectedSystemsBeingScanned");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ScannedCount
        {
            get
            {

                // Counts the names in the model's scan list, which can include conventional
                // systems as well as EDACS ones.
                return (CurrentTrunkSystemModel.SystemsScanned.Count);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemsNotBeingScanned
        {
            get
            {

                // Each read calls SetNotScannedSystems, which also rebuilds the scanned map and
                // may replace the model's scan list, so binding to this property has side effects.
                SetNotScannedSystems();
                return (_systemsNotBeingScanned);
            }
        }

        public ObservableCollection<object> SelectedSystemsNotBeingScanned
        {
            get
            {
                return (_selectedSystemsNotBeingScanned);
            }
            set
            {
                this._selectedSystemsNotBeingScanned = value;
                this.RaisePropertyChanged("SelectedSystemsNotBeingScanned");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableDictionary<string, bool> SystemsScannedandProtected
        {
            get
            {
                return (_systemsScannedandProtected);
            }
            set
            {
                this._systemsScannedandProtected = value;
                this.RaisePropertyChanged("SystemsScannedandProtected");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableDictionary<string, bool> SelectedSystemsScannedandProtected
        {
            get
            {
                return (_selectedsystemsScannedandProtected);
            }
            set
            {
                this._selectedsystemsScannedandProtected = value;
                this.RaisePropertyChanged("SelectedSystemsScannedandProtected");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int NotScannedCount
        {
            get
            {
                // Count from the last rebuild of the not-scanned list; reading it does not rebuild
                // the list.
                return (this._systemsNotBeingScanned.Count);
            }
        }
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ScannedSystemsCount
        {
            get
            {
                // Adds one for the scan priority system. For example, three scanned systems with a
                // priority system chosen give 4.
                if (_selectedEdacsScanPrioritySystem == null)
                {
                    return ((CurrentTrunkSystemModel.SystemsScanned.Count));
                }
                else
                {
                    return ((CurrentTrunkSystemModel.SystemsScanned.Count) + 1);

                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RoamingEnhancedCC
        {
            // Always false for this system type, and assignments are ignored.
            get
            {
                return false;
            }
            set
            {

            }
        }
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get
            {
                return (this._isEditable);
            }
            set
            {
                this._isEditable = value;
                this.NotifyOfPropertyChange("IsEditable");
            }
        }

        /// <summary>
        /// Gets or sets the Emergency Button status
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool EmergencyDisplay
        {
            get
            {
                return CurrentEDACSSystemModel.EmergencyDisplay;
            }
            set
            {
                CurrentEDACSSystemModel.EmergencyDisplay = value;
                this.RaisePropertyChanged("EmergencyDisplay");
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool EmergencyAudio
        {
            get
            {
                return CurrentEDACSSystemModel.EmergencyAudio;
            }
            set
            {
                CurrentEDACSSystemModel.EmergencyAudio = value;
                this.RaisePropertyChanged("EmergencyAudio");
            }
        }


        [System.ComponentModel.DefaultValue(true)]
        public bool PrivateVoiceOptionNone
        {
            // The getter has side effects: reading it while the model's vocoder is "None" turns
            // off all four private-voice enable flags.
            get
            {
                if (CurrentEDACSSystemModel.VocoderType == "None")
                {
                    SystemEncryptionEnabled = false;
                    CallPhoneVoiceModeEnabled = false;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                }
                return CurrentEDACSSystemModel.VocoderType == "None";
            }
            // Setting true writes "None" to the model, clears the ProVoice choice and the enable
            // flags, and re-raises the dependent values. Setting false only stores the radio state
            // and raises the notice, so the call from the ProVoice setter does not loop back.
            set
            {

                _rbNone = value;
                if (value)
                {
                    CurrentEDACSSystemModel.VocoderType = "None";
                    PrivateVoiceOptionProVoice = false;
                    SystemEncryptionEnabled = false;
                    CallPhoneVoiceModeEnabled = false;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                    RaisePropertyChanged("ProVoiceEncType");
                    RaisePropertyChanged("ICALLVoiceMode");
                    RaisePropertyChanged("ICALLPhoneKeyID");
                    RaisePropertyChanged("KeyBank");

                }

                this.RaisePropertyChanged("PrivateVoiceOptionNone");
                CurrentEDACSSystemModel.ICALLPhoneKeyID = CurrentEDACSSystemModel.ICALLPhoneKeyID;

            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool PrivateVoiceOptionProVoice
        {
            // Reading it with the ProVoice vocoder sets the encryption and voice-mode flags.
            // EnablingPrivateVoiceOptions then refines all four flags from the encryption type and
            // voice mode, so its results are the ones that stand after the read.
            get
            {
                if (CurrentEDACSSystemModel.VocoderType == "ProVoice")
                {
                    SystemEncryptionEnabled = true;
                    CallPhoneVoiceModeEnabled = true;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;
                }
                EnablingPrivateVoiceOptions();
                return CurrentEDACSSystemModel.VocoderType == "ProVoice";
            }
            // Setting true writes ProVoice and sets the None choice to false, whose false path
            // does not write the model. Setting false only recomputes the flags and raises the
            // notice.
            set
            {
                _rbProVoice = value;
                if (value)
                {
                    CurrentEDACSSystemModel.VocoderType = "ProVoice";
                    PrivateVoiceOptionNone = false;
                    SystemEncryptionEnabled = true;
                    CallPhoneVoiceModeEnabled = true;
                    CallPhoneKeyNumberEnabled = false;
                    KeyBankEnabled = false;

                }
                EnablingPrivateVoiceOptions();
                this.RaisePropertyChanged("PrivateVoiceOptionProVoice");

                CurrentEDACSSystemModel.ICALLPhoneKeyID = CurrentEDACSSystemModel.ICALLPhoneKeyID;

            }
        }






        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool CallPhoneVoiceModeEnabled
        {
            get
            {
                return _callPhoneVoiceModeEnabled;
            }
            set
            {
                _callPhoneVoiceModeEnabled = value;
                this.NotifyOfPropertyChange("CallPhoneVoiceModeEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool CallPhoneKeyNumberEnabled
        {
            get
            {
                return _callPhoneKeyNumberEnabled;
            }
            set
            {
                _callPhoneKeyNumberEnabled = value;
                this.NotifyOfPropertyChange("CallPhoneKeyNumberEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool KeyBankEnabled
        {
            get
            {
                return _keyBankEnabled;
            }
            set
            {
                _keyBankEnabled = value;
                this.NotifyOfPropertyChange("KeyBankEnabled");
            }
        }

        #endregion

        /// <summary>
        /// Remove the values from the unique collection
        /// </summary>
        /// <param name="set">The set.</param>
        /// <param name="setType">The set type.</param>
        public void RemoveSetInfoFromUniqueFreqColl(object set, SetType setType)
        {
            // Runs only for trunk sets, and only while _validationFlag is false. The set must be a
            // TrunkSetViewModel. Each channel's Tx and Rx frequencies leave the personality's
            // unique-frequency collection under a key such as ",Trunk Set,<set name>,<order>,Tx
            // Frequency", which must match the key the add method built. A global set's channels
            // also lose its FrequencyChanged handler, and the set's system reference count drops
            // by one.
            if ((set != null) && (!_validationFlag))
            {
                if (setType == SetType.TRUNK)
                {
                    TrunkSetViewModel trnkset = (RPM2_ViewModel.TrunkSetViewModel)set;
                    foreach (TrunkChannelViewModel trnkChan in trnkset.TrunkChannels)
                    {
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(trnkChan.TxFreq), ",Trunk Set," + trnkset.Name + "," + trnkChan.Order + ",Tx Frequency");
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(trnkChan.RxFreq), ",Trunk Set," + trnkset.Name + "," + trnkChan.Order + ",Rx Frequency");
                        if (trnkset.IsGlobelSet == true)
                        {
                            trnkChan.FrequencyChanged -= trnkset.FrequencyChanged;
                        }
                    }
                    trnkset.NoOfSystemRef = trnkset.NoOfSystemRef - 1;
                }
            }
        }

        public void AddSetInfoToUniqueFreqColl(object set, SetType setType)
        {
            if ((set != null) && (!_validationFlag))
            {
                if (setType == SetType.TRUNK)
                {
                    TrunkSetViewModel trnkset = (RPM2_ViewModel.TrunkSetViewModel)set;
                    trnkset.NoOfSystemRef = trnkset.NoOfSystemRef + 1;
                    foreach (TrunkChannelViewModel trnkChan in trnkset.TrunkChannels)
                    {

                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(trnkChan.TxFreq), ",Trunk Set," + trnkset.Name + "," + trnkChan.Order + ",Tx Frequency");
                        PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(trnkChan.RxFreq), ",Trunk Set," + trnkset.Name + "," + trnkChan.Order + ",Rx Frequency");
                        if (trnkset.IsGlobelSet == true)
                        {
                            trnkChan.FrequencyChanged += trnkset.FrequencyChanged;
                        }
                    }
                }
            }

        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True for the XG and XL200 radio IDs listed here and for any XL type.
                // IsRadioTypeSupported returns this value.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG50P))||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PA)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100MS)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio))||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PD)) ||
                     (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PAE)) ||
                    (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    
                    )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ConvPriorityCheck
        {
            get
            {
                return (this._convPriorityCheck);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnablePower
        {
            get
            {
                // Power selection is disabled for the XG50P, XG75P and XG100MS radio types and
                // enabled for every other radio.
                if((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50P))&&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))&&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100MS)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnablePowerToolTip
        {
            get
            {
                return bRule.XGSPowerEnableToolTip();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMandownToolTip
        {
            get
            {
                 // Shows bRule's text when the radio is not an XL portable, and an empty string
                 // otherwise.
                 if(!UnSupportedRadioType)
                 {
                     return bRule.XLPortableRadioTooltip();
                 }
                 else
                 {
                     return "";
                 }

            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool EnableMandown
        {
            get
            {
                return CurrentEDACSSystemModel.EnableMandown;
            }
            set
            {
                CurrentEDACSSystemModel.EnableMandown = value;
                this.RaisePropertyChanged("EnableMandown");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UnSupportedRadioType
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMandownOptEnable
        {
           
            get
            {

                // True only when the personality has a mandown timer option and that option is
                // marked Global. The entry must be a MandownOptionsModel for the check.
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.MandownTimer) && (CurrentPersonalityModel.OptionsList[ViewModelEnum.MandownTimer] as MandownOptionsModel).Global)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            
        }

        public override bool IsRadioTypeSupported()
        {
            return IsSupportedRadioType;
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Each read returns a new collection built from the personality's current sets, so a
        /// binding sees an added set only when it reads the property again.
        /// </summary>
        public ObservableCollection<EdacsGroupSetModel> EDACSGroupSetDataList
        {
            get
            {
                return new ObservableCollection<EdacsGroupSetModel>(CurrentPersonalityModel.GetSets<EdacsGroupSetModel>());
            }
        }

        public ObservableCollection<TrunkSetModel> TrunkSetDataList
        {
            get
            {
                return new ObservableCollection<TrunkSetModel>(CurrentPersonalityModel.GetSets<TrunkSetModel>());
            }
        }

        public ObservableCollection<IndividualCallSetModel> ICallSetDataList
        {
            get
            {
                return new ObservableCollection<IndividualCallSetModel>(CurrentPersonalityModel.GetSets<IndividualCallSetModel>());
            }
        }

        public ObservableCollection<PhoneCallSetModel> PCallSetDataList
        {
            get
            {
                return new ObservableCollection<PhoneCallSetModel>(CurrentPersonalityModel.GetSets<PhoneCallSetModel>());
            }
        }

        public ObservableCollection<ConvSystemModel> ConvPrioritySystemList
        {
            get
            {
                return new ObservableCollection<ConvSystemModel>(CurrentPersonalityModel.GetSystems<ConvSystemModel>());
            }
        }

        public ObservableCollection<ConvChannelModel> ConvPrioritySystemChannelList
        {
            get
            {
                // Returns null when there is no conventional priority system or it has no set.
                // Otherwise it returns that set's channels.
                if (this.SelectedConvPrioritySystemData != null && this.SelectedConvPrioritySystemData.ConvSet != null)
                {
                    return new ObservableCollection<ConvChannelModel>(CurrentPersonalityModel.GetChannelsOrGroups<ConvChannelModel>(this.SelectedConvPrioritySystemData.ConvSet));
                }
                return null;
            }
        }

        public ObservableCollection<TrunkChannelModel> FailsoftChannelDataList
        {
            get
            {
                // Returns null while the model has no trunk set. Otherwise it returns that set's
                // channels.
                if (CurrentEDACSSystemModel.TrunkSet == null)
                {
                    return null;
                }
                return new ObservableCollection<TrunkChannelModel>(CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>(CurrentEDACSSystemModel.TrunkSet));
            }
        }

        public object GroupSetData
        {
            get
            {
                if (CurrentEDACSSystemModel.GroupSet != null)
                {
                    return CurrentEDACSSystemModel.GroupSet;
                }
                return null;
            }
            set
            {
                // Accepts a set view model, which goes through AddGlobalSet, or an
                // EdacsGroupSetModel. Null detaches the group set from the model.
                RPM2_Model.EdacsGroupSetModel groupSetModel = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        groupSetModel = (RPM2_Model.EdacsGroupSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        groupSetModel = (RPM2_Model.EdacsGroupSetModel)value;
                    }
                }

                // This check runs before the model changes. If the emergency home channel option
                // points at this system and its current group set differs from the new value, the
                // option's selected group is cleared. A view-model value compares as null here.
                ConvEmerHomeChanOptionsModel emerHomeChanOpt = CurrentPersonalityModel.GetOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.ConvEmerHomeChanOptions);
                if (emerHomeChanOpt != null && emerHomeChanOpt.SelectedEdacsSystem == CurrentEDACSSystemModel && emerHomeChanOpt.SelectedEdacsSystem.GroupSet != (value as RPM2_Model.EdacsGroupSetModel))
                {
                    emerHomeChanOpt.SelectedEdacsGroup = null;
                }

                CurrentEDACSSystemModel.GroupSet = groupSetModel;
                this.NotifyOfPropertyChange("GroupSetName");
                this.NotifyOfPropertyChange("GroupSetScope");
                // FireRaisePropertyChange, from the base class, picks the notification path here
                // instead of _validationFlag.
                if (!FireRaisePropertyChange)
                {
                    this.NotifyOfPropertyChange("GroupSetData");
                }
                else
                {
                    this.RaisePropertyChanged("GroupSetData");
                }
            }
        }

        public object TrunkSetData
        {
            get
            {
                return CurrentEDACSSystemModel.TrunkSet;
            }
            set
            {
                // Same rules as GroupSetData, for trunk set models. The failsoft channel list,
                // selection and name are re-raised because they are derived from the trunk set.
                RPM2_Model.TrunkSetModel trunkSetModel = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        trunkSetModel = (RPM2_Model.TrunkSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        trunkSetModel = (RPM2_Model.TrunkSetModel)value;
                    }
                }

                CurrentEDACSSystemModel.TrunkSet = trunkSetModel;
                this.NotifyOfPropertyChange("TrunkSetName");
                this.NotifyOfPropertyChange("TrunkSetScope");
                if (!FireRaisePropertyChange)
                {
                    this.NotifyOfPropertyChange("TrunkSet");
                }
                else
                {
                    this.RaisePropertyChanged("TrunkSet");
                }
                this.NotifyOfPropertyChange("FailsoftChannelDataList");
                this.NotifyOfPropertyChange("SelectedFailsoftChnListChannelData");
                this.NotifyOfPropertyChange("SelectedFailsoftChnListChannelName");
            }
        }

        public object ICallSetData
        {
            get
            {
                return CurrentEDACSSystemModel.ICallSet;
            }
            set
            {
                // Same rules as GroupSetData, for individual call set models. Null detaches the
                // set.
                RPM2_Model.IndividualCallSetModel iCallSetModel = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        iCallSetModel = (RPM2_Model.IndividualCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        iCallSetModel = (RPM2_Model.IndividualCallSetModel)value;
                    }
                }

                CurrentEDACSSystemModel.ICallSet = iCallSetModel;
                this.NotifyOfPropertyChange("IndividualCallSetName");
                this.NotifyOfPropertyChange("IndividualCallSetScope");
                if (!FireRaisePropertyChange)
                {
                    this.NotifyOfPropertyChange("ICallSet");
                }
                else
                {
                    this.RaisePropertyChanged("ICallSet");
                }
                this.NotifyOfPropertyChange("IndividualCallSetName");
            }
        }

        public object PCallSetData
        {
            get
            {
                if (CurrentEDACSSystemModel.PCallSet != null)
                {
                    return CurrentEDACSSystemModel.PCallSet;
                }
                return null;
            }
            set
            {
                // Same rules as GroupSetData, for phone call set models. Null detaches the set.
                RPM2_Model.PhoneCallSetModel pCallSetModel = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        pCallSetModel = (RPM2_Model.PhoneCallSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        pCallSetModel = (RPM2_Model.PhoneCallSetModel)value;
                    }
                }

                CurrentEDACSSystemModel.PCallSet = pCallSetModel;
                this.NotifyOfPropertyChange("PhoneCallSetName");
                this.NotifyOfPropertyChange("PhoneCallSetScope");
                if (!FireRaisePropertyChange)
                {
                    this.NotifyOfPropertyChange("PCallSet");
                }
                else
                {
                    this.RaisePropertyChanged("PCallSet");
                }
            }
        }

        public RPM2_Model.ConvSystemModel SelectedConvPrioritySystemData
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedConvPrioritySystem;
            }
            set
            {
                // Writes the model's conventional system and re-raises the channel list and
                // channel name, both of which are derived from it. The model's channel is not
                // cleared when the system changes.
                CurrentEDACSSystemModel.SelectedConvPrioritySystem = value;
                this.NotifyOfPropertyChange("ConvPrioritySystemChannelList");
                this.NotifyOfPropertyChange("SelectedConvPriorityChannelName");
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("SelectedConvPrioritySystem");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedConvPrioritySystem");
                }
                this.NotifyOfPropertyChange("SelectedConvPrioritySystemData");
                this.NotifyOfPropertyChange("SelectedConvPrioritySystemName");
                this.NotifyOfPropertyChange("SelectedConvPriorityChannelData");
            }
        }

        public RPM2_Model.ConvChannelModel SelectedConvPriorityChannelData
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedConvPriorityChannel;
            }
            set
            {
                // Writes the model's conventional priority channel. The flag-dependent notice
                // mirrors the view-side channel setter.
                CurrentEDACSSystemModel.SelectedConvPriorityChannel = value;
                this.NotifyOfPropertyChange("SelectedConvPriorityChannel");
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("SelectedConvPriorityChannel");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedConvPriorityChannel");
                }
                this.NotifyOfPropertyChange("SelectedConvPriorityChannelName");
            }
        }

        public RPM2_Model.TrunkChannelModel SelectedFailsoftChnListChannelData
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedFailsoftChnListChannel;
            }
            set
            {
                // Writes the model's failsoft channel. RaisePropertyChanged is always used here,
                // whatever the flags.
                CurrentEDACSSystemModel.SelectedFailsoftChnListChannel = value;
                this.RaisePropertyChanged("SelectedFailsoftChnListChannel");
                this.NotifyOfPropertyChange("SelectedFailsoftChnListChannelName");
            }
        }

        public RPM2_Model.TrunkSystemModel SelectedEdacsScanPrioritySystemData
        {
            get
            {
                return CurrentEDACSSystemModel.SelectedEdacsScanPrioritySystem;
            }
            set
            {
                // Writes the model's scan priority system. The name notice always fires, and the
                // flag chooses the path for the data notice.
                CurrentEDACSSystemModel.SelectedEdacsScanPrioritySystem = value;
                this.NotifyOfPropertyChange("SelectedEdacsScanPrioritySystemName");
                if (_validationFlag)
                {
                    this.NotifyOfPropertyChange("SelectedEdacsScanPrioritySystemData");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedEdacsScanPrioritySystemData");
                }
            }
        }

        #endregion Public Properties


        #region Private Methods
        /// validate RadioTxtLinkIPAddr for data error
        private void ValidateRadioTxtLinkIPAddr0()
        {
            // Notifies the part first. SetTextlinkHostIpAddr then converts all four parts, not
            // only this one.
            this.NotifyOfPropertyChange("RadioTxtLinkIPAddr0");
            this.SetTextlinkHostIpAddr();
        }
        /// validate RadioTxtLinkIPAddr for data error
        private void ValidateRadioTxtLinkIPAddr1()
        {
            // Same as the index 0 variant, for part 1.
            this.NotifyOfPropertyChange("RadioTxtLinkIPAddr1");
            this.SetTextlinkHostIpAddr();
        }
        /// validate RadioTxtLinkIPAddr for data error
        private void ValidateRadioTxtLinkIPAddr2()
        {
            // Same as the index 0 variant, for part 2.
            this.NotifyOfPropertyChange("RadioTxtLinkIPAddr2");
            this.SetTextlinkHostIpAddr();
        }
        /// validate RadioTxtLinkIPAddr for data error
        private void ValidateRadioTxtLinkIPAddr3()
        {
            // Same as the index 0 variant, for part 3.
            this.NotifyOfPropertyChange("RadioTxtLinkIPAddr3");
            this.SetTextlinkHostIpAddr();
        }


        private void SetNotScannedSystems()
        {
            // Rebuilds both views of the scan list from the personality. The walk covers EDACS,
            // EDACS IP and conventional systems, skipping this system. A name missing from the
            // model's scan list goes to the not-scanned list; a present name goes to the scanned
            // map and to a fresh name list. Example: scan list ["B", "Gone"] with systems A and B
            // gives not-scanned [A], map {B}, and model list ["B"].
            ObservableCollection<string> scannedSystems = new ObservableCollection<string>();
            //if not scanned is bieng modified then create new collection and pass the values to this new collection.
            if (_systemsNotBeingScanned != null)
            {
                _systemsNotBeingScanned.Clear();
                if (SystemsScannedandProtected != null)
                    SystemsScannedandProtected.Clear();

                List<EDACSSystemModel> edacsSys = CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
                foreach (var item in edacsSys)
                {
                    if (CurrentEDACSSystemModel != item)
                    {
                        if (CurrentTrunkSystemModel.SystemsScanned == null)
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else if (!CurrentTrunkSystemModel.SystemsScanned.Contains(item.Name))
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else
                        {
                            this.SystemsScannedandProtected.Add(item.Name, item.IsHidden);
                            scannedSystems.Add(item.Name);
                        }
                    }
                }
                List<EDACSIPSystemModel> edacsIPSys = CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
                foreach (var item in edacsIPSys)
                {
                    if ((object)CurrentEDACSSystemModel != item)
                    {
                        if (CurrentTrunkSystemModel.SystemsScanned == null)
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else if (!CurrentTrunkSystemModel.SystemsScanned.Contains(item.Name))
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else
                        {
                            this.SystemsScannedandProtected.Add(item.Name, item.IsHidden);
                            scannedSystems.Add(item.Name);
                        }
                    }
                }
                List<ConvSystemModel> convSys = CurrentPersonalityModel.GetSystems<ConvSystemModel>();
                foreach (var item in convSys)
                {
                    if ((object)CurrentEDACSSystemModel != item)
                    {
                        if (CurrentTrunkSystemModel.SystemsScanned == null)
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else if (!CurrentTrunkSystemModel.SystemsScanned.Contains(item.Name))
                        {
                            _systemsNotBeingScanned.Add(item);
                        }
                        else
                        {
                            this.SystemsScannedandProtected.Add(item.Name, item.IsHidden);
                            scannedSystems.Add(item.Name);
                        }
                    }
                }
                // The fresh list replaces the model's list, which drops names that match no
                // current system and reorders the rest in walk order. A null model list stays
                // null, and every system was then placed in the not-scanned list above.
                if (CurrentTrunkSystemModel.SystemsScanned != null)
                {
                    CurrentTrunkSystemModel.SystemsScanned = scannedSystems;
                }
                this.NotifyOfPropertyChange("NotScannedCount");
                this.NotifyOfPropertyChange("ScannedCount");
            }
        }

        /// <summary>
        /// True when any other EDACS system, not counting EDACS IP systems, lists this system's
        /// name in its own scan list.
        /// </summary>
        private bool IsSystemAddedInScanList()
        {
                List<EDACSSystemModel> edacsSys = CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
                if (edacsSys.Count > 0)
                {
                    foreach (var item in edacsSys)
                    {
                        if (CurrentEDACSSystemModel != item)
                        {
                            ObservableCollection<string> scannedLst = item.SystemsScanned;
                            if (scannedLst != null && scannedLst.Count > 0)
                            {
                                foreach (var scannedItem in scannedLst)
                                {
                                    if (CurrentEDACSSystemModel.Name == scannedItem)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

            return false;
        }

        private void InitControlValues()
        {
           
        }

        
        private void ValidateToneGroup()
        {
        }

        private void ErrCountChanged(object sender, EventArgs ex)
        {
            // Publishes this instance so that aggregator subscribers can react to the changed
            // error count.
            _eventAggregator.Publish(this);
        }

        private void InitRegxStrings()
        {
            // Loads every translated string once. This must run before SetDefaultValues, whose
            // lists copy these strings, and before any encryption-type comparison.
            _trnkSetErrMsg = ((Translate.Translate("TrnkFreqSetSysErr")).ToString());
            _trnkSetDataErrMsg = ((Translate.Translate("TrnkFreqSetSysdataErr")).ToString());
            _grpSetErrMsg = ((Translate.Translate("EDACSGrpSetSysErr")).ToString());
            _grpSetDataErrMsg = ((Translate.Translate("EDACSGrpSetSysdataErr")).ToString());
            _grpidzeroErrMsg = ((Translate.Translate("EDACSGrpSetGrpIDRangeErr")).ToString());
            _phoneCallSetErrMsg = ((Translate.Translate("PhoneCallSetMsg")).ToString());
            _phoneCallSetDataErrMsg = ((Translate.Translate("PhoneCallSetDataMsg")).ToString());
            _indivCallSetErrMsg = ((Translate.Translate("IndiCallSetMsg")).ToString());
            _indivCallSetDataErrMsg = ((Translate.Translate("IndiCallSetDataMsg")).ToString());
            _lIDDataValidationErrMsg = ((Translate.Translate("EDACSSysLIDValidRangeErr")).ToString());
            _siteDataValidationErrMsg = ((Translate.Translate("EDACSSysSiteValidRangeErr")).ToString());
            _eDGLIDDataValidationErrMsg = ((Translate.Translate("EDACSSysEDGLIDValidRangeErr")).ToString());
            _addValidString = ((Translate.Translate("AddressValidRange")).ToString());
            _convSystemsErrMsg = ((Translate.Translate("ConvSystemsErrMsg")).ToString());
            _convSystemsDataErrMsg = ((Translate.Translate("ConvSystemsDataErrMsg")).ToString());
            _powerHighString = ((Translate.Translate("PowerHigh")).ToString());
            _powerLowString = ((Translate.Translate("PowerLow")).ToString());
            _noneString = ((Translate.Translate("None")).ToString());
            _encryptedString = ((Translate.Translate("Encrp")).ToString());
            _unencryptedString = ((Translate.Translate("PrivateVoiceOptsUnencrypted")).ToString());
            _desString = ((Translate.Translate("PrivateVoiceOptsDES")).ToString());
            _aesString = ((Translate.Translate("PrivateVoiceOptsAES")).ToString());
            _edacsScanPriorityErrMsg = ((Translate.Translate("PriorityScanErrorMsg")).ToString());
            _trnksetFreqErrMsg = ((Translate.Translate("EdacsUnsupportedFreqErr")).ToString());
        }

        private void EnablingPrivateVoiceOptions()
        {



            // Sets the four private-voice enable flags. With vocoder "None" all are off. Under the
            // unencrypted type, encryption and voice mode are on. Under AES, key number is on only
            // in the encrypted mode and key bank is off; DES is the same with key bank on. Any
            // other type leaves the flags as they were, and the notices fire in every case.
            if (CurrentEDACSSystemModel.VocoderType == "None")
            {
                SystemEncryptionEnabled = false;
                CallPhoneVoiceModeEnabled = false;
                CallPhoneKeyNumberEnabled = false;
                KeyBankEnabled = false;
            }

            else if (CurrentEDACSSystemModel.ProVoiceEncType == _unencryptedString)
            {
                SystemEncryptionEnabled = true;
                CallPhoneVoiceModeEnabled = true;
                CallPhoneKeyNumberEnabled = false;
                KeyBankEnabled = false;
            }
            else if (CurrentEDACSSystemModel.ProVoiceEncType == _aesString)
            {
                SystemEncryptionEnabled = true;
                CallPhoneVoiceModeEnabled = true;
                if (CurrentEDACSSystemModel.ICALLVoiceMode == _encryptedString)
                {
                    CallPhoneKeyNumberEnabled = true;
                }
                else
                {
                    CallPhoneKeyNumberEnabled = false;
                }
                KeyBankEnabled = false;


            }
            else if (CurrentEDACSSystemModel.ProVoiceEncType == _desString)
            {
                SystemEncryptionEnabled = true;
                CallPhoneVoiceModeEnabled = true;
                if (CurrentEDACSSystemModel.ICALLVoiceMode == _encryptedString)
                {
                    CallPhoneKeyNumberEnabled = true;
                }
                else
                {
                    CallPhoneKeyNumberEnabled = false;
                }

                KeyBankEnabled = true;


            }


            this.NotifyOfPropertyChange("ProVoiceEncType");
            this.NotifyOfPropertyChange("KeyBank");
            this.NotifyOfPropertyChange("SystemEncryptionEnabled");
            this.NotifyOfPropertyChange("CallPhoneVoiceModeEnabled");
            this.NotifyOfPropertyChange("CallPhoneKeyNumberEnabled");
            this.NotifyOfPropertyChange("KeyBankEnabled");
        }

        /// <summary>
        /// Verify if the TF set been deleted the set is null
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void TfsSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Drops the trunk set selection when the collection no longer holds it. The setter
            // then clears only the view-side field. This runs only after RegisterEvents, which
            // attached it while _baseSetsViewModel was non-null.
            if (!_baseSetsViewModel.TrunkSets.Contains(_trunkSet))
            {
                this.TrunkSet = null;
            }
        }

        /// <summary>
        /// Verify if the group set been deleted the set is null
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void GroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // The stored group set must be an EDACSGroupSet for this check, because of the direct
            // cast.
            if (!_baseSetsViewModel.EDACSGroupSets.Contains(((RPM2_ViewModel.EDACSGroupSet)_groupSet)))
            {
                this.GroupSet = null;
            }
        }


        /// <summary>
        /// Verify if the ICall been deleted the set is null
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void IcallSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Drops the individual call set selection once its collection no longer holds it.
            if (!_baseSetsViewModel.IndividualCallSets.Contains(_iCallSet))
            {
                this.ICallSet = null;
            }
        }

        /// <summary>
        /// Verify if the Conv System's been deleted the set is null
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // A removed conventional system clears both priority selections. Neither setter writes
            // null to the model, so the model keeps its previous system and channel.
            if (!PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.Contains(_SelectedConvPrioritySystem))
            {
                this.SelectedConvPrioritySystem = null;
                this.SelectedConvPriorityChannel = null;
            }
        }

        /// <summary>
        /// Verify if the PCall been deleted the set is null
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void PCallSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Drops the phone call set selection once its collection no longer holds it.
            if (!_baseSetsViewModel.PhoneCallSets.Contains(_pCallSet))
            {
                this.PCallSet = null;
            }
        }

        private void  EdacsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Skipped while a personality is opening. Otherwise a scan priority system that
            // appears in neither the EDACS nor the EDACS IP list is cleared; both handlers check
            // both lists, because the selection may come from either.
            if ((PersonalityDistributor._currentPersViewModel.OpenInProgress == false) && (this._selectedEdacsScanPrioritySystem != null))
            {
                 if (!PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.Contains(this._selectedEdacsScanPrioritySystem) && !PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.Contains(this._selectedEdacsScanPrioritySystem))
                {
                    this.SelectedEdacsScanPrioritySystem = null;
                }
            }
        }

        private void EdacsIpCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Same check as EdacsCollection_Changed, run when the EDACS IP list changes.
            if ((PersonalityDistributor._currentPersViewModel.OpenInProgress == false) && (this._selectedEdacsScanPrioritySystem != null))
            {
                 if (!PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.Contains(this._selectedEdacsScanPrioritySystem) && !PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.Contains(this._selectedEdacsScanPrioritySystem))
                {
                    this.SelectedEdacsScanPrioritySystem = null;
                }
            }
        }

        /// <summary>
        /// Registers Events
        /// </summary>
        private void RegisterEvents()
        {
            // Attaches the collection handlers for the sets and systems views, the error-count
            // handler and the aggregator subscription. It must be balanced by DeRegisterEvents,
            // which Dispose reaches through ReleaseManagedResources.
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.TrunkSets.CollectionChanged += TfsSetsCollection_Changed;
                _baseSetsViewModel.EDACSGroupSets.CollectionChanged += GroupSetsCollection_Changed;
                _baseSetsViewModel.IndividualCallSets.CollectionChanged += IcallSetsCollection_Changed;
                _baseSetsViewModel.PhoneCallSets.CollectionChanged += PCallSetsCollection_Changed;
            }

            if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
            {
                PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.CollectionChanged += ConvSystemCollection_Changed;
                PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.CollectionChanged += EdacsCollection_Changed;
                PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.CollectionChanged += EdacsIpCollection_Changed;

            }

            IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// DeRegisters Events
        /// </summary>
        private void DeRegisterEvents()
        {
            // Reverses RegisterEvents handler by handler. It also detaches the failsoft channel's
            // error handler while _baseSetsViewModel is non-null.
            if (_baseSetsViewModel != null)
            {
                _baseSetsViewModel.TrunkSets.CollectionChanged -= TfsSetsCollection_Changed;
                _baseSetsViewModel.EDACSGroupSets.CollectionChanged -= GroupSetsCollection_Changed;
                _baseSetsViewModel.IndividualCallSets.CollectionChanged -= IcallSetsCollection_Changed;
                _baseSetsViewModel.PhoneCallSets.CollectionChanged -= PCallSetsCollection_Changed;


                if (_selectedFailsoftChnList != null)
                    ((RPM2_ViewModel.TrunkChannelViewModel)_selectedFailsoftChnList).ErrorEventTrunkSet -= TrnkChan_ErrorEventTrunkSet;
            }
            if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
            {
                PersonalityDistributor._currentPersViewModel.sytemsMainView.ConvSystemsList.CollectionChanged -= ConvSystemCollection_Changed;
                PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList.CollectionChanged -= EdacsCollection_Changed;
                PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList.CollectionChanged -= EdacsIpCollection_Changed;
            }
            IsErrorCountChanged -= ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
        }

        private void TextBoxDataValidation(string TextBoxValue, string PropertyName, string ErrPanelFieldName, string ErrMessage, string ControlName, int iMinValue, int iMaxValue)
        {

        }

        

        private void ReleaseManagedResources()
        {
            // Dispose(true) reaches DeRegisterEvents through this method.
            DeRegisterEvents();
        }

        /// <summary>
        /// Verify if the error is corrected for the FailsofList and update the field.
        /// </summary>
        /// <param name="e"></param>

        private void TrnkChan_ErrorEventTrunkSet(Object obj, EventArgs e)
        {
            // When the channel raising the event has the Order of the selected failsoft channel,
            // the trunk set is re-assigned to itself and the failsoft selection is replaced with
            // the sender, so bindings read both again. The failsoft list is re-raised in every
            // case, and the sender must be a TrunkChannelViewModel.
            if ((this.SelectedFailsoftChnListChannel != null) && (((TrunkChannelViewModel)this.SelectedFailsoftChnListChannel).Order.Equals(((TrunkChannelViewModel)obj).Order)))
            {
                this.TrunkSet = this.TrunkSet;
                this.SelectedFailsoftChnListChannel = obj;

            }
            RaisePropertyChanged("FailsoftChnList");
        }
        /// <summary>
        /// Sets the datakey.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Extends the base map from a property key to the view properties that display that
            // key's error. For example, an error on TrunkSet shows on both TrunkSetData and
            // TrunkSetName, and an error on any address part also shows on RadioTxtLink.
            base.UpdateDataErrorDictionary();

            this._dataErrors["GroupSet"] = new List<string>();
            this._dataErrors["GroupSet"].Add("GroupSetData");
            this._dataErrors["GroupSet"].Add("GroupSetName");


            this._dataErrors["ICallSet"] = new List<string>();
            this._dataErrors["ICallSet"].Add("ICallSetData");
            this._dataErrors["ICallSet"].Add("IndividualCallSetName");

            this._dataErrors["PCallSet"] = new List<string>();
            this._dataErrors["PCallSet"].Add("PCallSetData");
            this._dataErrors["PCallSet"].Add("PhoneCallSetName");

            this._dataErrors["TrunkSet"] = new List<string>();
            this._dataErrors["TrunkSet"].Add("TrunkSetData");
            this._dataErrors["TrunkSet"].Add("TrunkSetName");

            this._dataErrors["SelectedConvPrioritySystem"] = new List<string>();
            this._dataErrors["SelectedConvPrioritySystem"].Add("SelectedConvPrioritySystemData");
            this._dataErrors["SelectedConvPrioritySystem"].Add("SelectedConvPrioritySystemName");

            this._dataErrors["SelectedConvPriorityChannel"] = new List<string>();
            this._dataErrors["SelectedConvPriorityChannel"].Add("SelectedConvPriorityChannelData");
            this._dataErrors["SelectedConvPriorityChannel"].Add("SelectedConvPriorityChannelName");

            this._dataErrors["SelectedFailsoftChnListChannel"] = new List<string>();
            this._dataErrors["SelectedFailsoftChnListChannel"].Add("SelectedFailsoftChnListChannelData");
            this._dataErrors["SelectedFailsoftChnListChannel"].Add("SelectedFailsoftChnListChannelName");

            this._dataErrors["SelectedEdacsScanPrioritySystem"] = new List<string>();
            this._dataErrors["SelectedEdacsScanPrioritySystem"].Add("SelectedEdacsScanPrioritySystemData");
            this._dataErrors["SelectedEdacsScanPrioritySystem"].Add("SelectedEdacsScanPrioritySystemName");

            this._dataErrors["RadioTxtLinkIPAddr0"] = new List<string>();
            this._dataErrors["RadioTxtLinkIPAddr0"].Add("RadioTxtLink");
            this._dataErrors["RadioTxtLinkIPAddr0"].Add("RadioTxtLinkIPAddr0");

            this._dataErrors["RadioTxtLinkIPAddr1"] = new List<string>();
            this._dataErrors["RadioTxtLinkIPAddr1"].Add("RadioTxtLink");
            this._dataErrors["RadioTxtLinkIPAddr1"].Add("RadioTxtLinkIPAddr1");

            this._dataErrors["RadioTxtLinkIPAddr2"] = new List<string>();
            this._dataErrors["RadioTxtLinkIPAddr2"].Add("RadioTxtLink");
            this._dataErrors["RadioTxtLinkIPAddr2"].Add("RadioTxtLinkIPAddr2");

            this._dataErrors["RadioTxtLinkIPAddr3"] = new List<string>();
            this._dataErrors["RadioTxtLinkIPAddr3"].Add("RadioTxtLink");
            this._dataErrors["RadioTxtLinkIPAddr3"].Add("RadioTxtLinkIPAddr3");

        }
        #endregion Private Methods

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // With disposing true, the handlers are detached, and base.Dispose(true) runs even if
            // detaching throws. The finalizer path only calls the base class.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Gets invoked by the Finalizer
                base.Dispose(false);
            }

        }
    }
}
