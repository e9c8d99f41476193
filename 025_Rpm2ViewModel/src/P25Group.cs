/*
 * Acts as the view model for one P25 group entry. Most persisted properties read and write a
 * backing P25GroupModel, and their setters first ask the owning P25GroupSet, through SetModelProp,
 * whether the change may go ahead before they store it and raise notifications. Enable flags and
 * tooltips are worked out on each read from the active radio ID and the option models of
 * CurrentPersonalityModel, and the global page turns most of them on. Duplicate group IDs are
 * found by raising IsGroupIdPresent, which SubscribeEvents wires to the parent set's handler.
 * Aggregator messages for holder names, voice annunciation file changes and trunked-system
 * validation are handled here, and Dispose removes these subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;
using RPM2_Model;
using RPM2_ViewModel;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using System.Windows;
using CaliburnMicro = Caliburn.Micro;
using VoiceAnnunciationUtilities;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    #region P25Group VM   
    /// <summary>
    ///  P25 Group  ViewModel
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    [DefaultMember("Item")]
    public partial class P25Group : ErrorModelBase, CaliburnMicro.IHandle<NameHolder>, CaliburnMicro.IHandle<VACFileChangeMode>, CaliburnMicro.IHandle<GroupIDValidationOnP25TrnkSys>
    {
        /// <summary>
        /// Only the SubGroupOfMG setter reads this: when it is true, a refused sub-group request
        /// also shows a message box. The model constructor sets it false and the copy constructor
        /// copies it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _showMessage = false;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _grpIDMsgFlag;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        /// <summary>
        /// True only while Handle(GroupIDValidationOnP25TrnkSys) runs. Several setters check it and
        /// then use NotifyOfPropertyChange instead of RaisePropertyChanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag;
        #region Private Instance Variables

        private string _Order;
        private string _groupName;
        private string _longName;
        private string _groupId;
        private bool _useGroupIdZero;
        private bool _isEncrypted;
        private int _keyNumber;
        private bool _isSuppressKeyNumber, _isEncryptCallParameters;
        /// <summary>
        /// The four encryption choices built by InitControlValues, in a fixed order. The copy
        /// constructor takes the source's list.
        /// </summary>
        private ObservableCollection<P25GroupSetEncryptionType> _encryptionTypes;
        private P25GroupSetEncryptionType _selEncryptionType;
        private bool _transmit;
        private bool _receive;
        private bool _calls;
        private bool _scanListMember;
        private bool _scan;
        private bool _subGroupOfMG;
        private bool _isEnableSubGroupOfMG;
        private bool _isEnableScan;
        private bool _isTooltipEnableForMGInfo;
        private bool _isTooltipEnabledForSameGroup;
        private bool _isGroupsCountReached;
        /// <summary>
        /// Result of the most recent ValidateDuplicateGroupID call, which EnableGroupIdInfo reads
        /// right after calling it.
        /// </summary>
        private bool _groupIdIsDuplicate;
        private bool _groupIDHavErr = false;
        private bool _alertTonesP25Grp;
        private bool _backLightP25Grp;
        private string _enableGroupIdInfoTooltip;

        private string _useGroupIdZeroError;
        private bool _isScanMemberEnableBasedonPrority;
        /// <summary>
        /// Voice annunciation entries offered for selection. SelectedVA resolves the model's choice
        /// against this list by Index.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;
        private VoiceDataProgramInfo _selectedVA;
        /// <summary>
        /// Last completeness state seen by CheckInComplete. It is compared with the current error
        /// count so the publish and notification happen only when the state flips.
        /// </summary>
        private bool _inComplete;
        private ObservableCollection<RPM2_Utilities.ChannelStrapping> _channelStrappingList;
        private RPM2_Utilities.ChannelStrapping _selectedChannelStrapping;
        /// <summary>
        /// Lighting names from CommonFunctionalities. Element 0 is the fallback that
        /// SelectedIntelligentLighting stores for a blank value.
        /// </summary>
        private List<string> _intelligentLightings;
        private string _selectedIntelligentLighting;
        private string _selectedEncryptedType;
        private bool _enableMandown;
        /// <summary>
        /// Backing model for nearly every persisted property. Getters and setters go straight to
        /// it, so it must be set before any of them is used.
        /// </summary>
        private P25GroupModel _currentP25GroupModel;
        private object _baseSetsViewmodel;
        /// <summary>
        /// While true, the TrunkedFrequencyChannel setter ignores every write. All three
        /// constructors start it false, the model constructor explicitly and the others by default.
        /// </summary>
        private bool _isNotifyTrunkChannel;
        #endregion Private Instance Variables

        #region Constructor
        /// <summary>
        /// Wraps an existing model. It builds the fixed option lists, takes the shared audio file
        /// list and resets the message flags, but sets no name holder and subscribes to no events.
        /// </summary>
        public P25Group(P25GroupModel set)
            : base(set)
        {
            _currentP25GroupModel = set;
            InitControlValues();
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
            _showMessage = false;
            _grpIDMsgFlag = true;
            _isNotifyTrunkChannel = false;
        }

        /// <summary>
        /// Copy Constructor for P25Group
        /// </summary>
        /// <param name="copyGroup"></param>
        /// <param name="nameHolder"></param>
        public P25Group(P25Group copyGroup, NameHolder nameHolder)
            : base(copyGroup)
        {
            const string METHOD_NAME = "P25Group(const P25Group^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // The aggregator comes from the current personality view model because
            // SubscribeEvents, called at the end, subscribes through it.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _nameHolder = nameHolder;
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
            _groupName = "";
            _showMessage = copyGroup._showMessage;
            _grpIDMsgFlag = copyGroup._grpIDMsgFlag;

            _currentP25GroupModel = copyGroup._currentP25GroupModel;
            _Order = copyGroup._Order;
            _groupName = copyGroup._groupName;
            _longName = copyGroup._longName;
            _groupId = copyGroup._groupId;
            _useGroupIdZero = copyGroup._useGroupIdZero;
            _selectedVA = copyGroup._selectedVA;
            _isEncrypted = copyGroup._isEncrypted;
            _keyNumber = copyGroup._keyNumber;
            _isSuppressKeyNumber = copyGroup._isSuppressKeyNumber;
            _transmit = copyGroup._transmit;
            _receive = copyGroup._receive;
            _calls = copyGroup._calls;
            _scanListMember = copyGroup._scanListMember;
            _scan = copyGroup._scan;
            _subGroupOfMG = copyGroup._subGroupOfMG;
            _isEnableSubGroupOfMG = copyGroup._isEnableSubGroupOfMG;
            _isEnableScan = copyGroup._isEnableScan;
            _isGroupsCountReached = copyGroup._isGroupsCountReached;
            _groupIdIsDuplicate = copyGroup._groupIdIsDuplicate;
            _groupIDHavErr = copyGroup._groupIDHavErr;
            _enableGroupIdInfoTooltip = copyGroup._enableGroupIdInfoTooltip;
            _inComplete = copyGroup._inComplete;
            _useGroupIdZeroError = copyGroup._useGroupIdZeroError;
            _intelligentLightings = copyGroup._intelligentLightings;
            _selectedIntelligentLighting = copyGroup._selectedIntelligentLighting;
            _alertTonesP25Grp = copyGroup._alertTonesP25Grp;
            _backLightP25Grp = copyGroup._backLightP25Grp;
            _isEncryptCallParameters = copyGroup._isEncryptCallParameters;
            _selEncryptionType = copyGroup._selEncryptionType;
            _encryptionTypes = copyGroup._encryptionTypes;
            _enableMandown = copyGroup._enableMandown;
            _selectedChannelStrapping = copyGroup._selectedChannelStrapping;
            _channelStrappingList = copyGroup._channelStrappingList;
            // SetDefaultErrorFields reads _nameHolder, so it has to follow that assignment. It
            // also writes a default additional error string, which the next line replaces with the
            // source group's string.
            SetDefaultErrorFields();
            _errorPanelFields._additionalErrorString = copyGroup._errorPanelFields._additionalErrorString;
            CopyErrorFromChild(copyGroup._nameHolder._guid, copyGroup._guid, nameHolder._guid, Guid, nameHolder.@object, this);
            UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
            // Subscribing comes last because SubscribeEvents needs both _eventAggregator and
            // _nameHolder, which are assigned above.
            SubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public P25Group()
        {
            const string METHOD_NAME = "P25Group(void)";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // Two sources for the owning set are tried in turn: first the personality view model's
            // TempNameHolder, then the synopsis view model's ObjectHolder. When neither gives a
            // P25GroupSet with a model, no group model is created here.
            if ((PersonalityDistributor._currentPersViewModel != null) && (PersonalityDistributor._currentPersViewModel.TempNameHolder != null))
            {
                NameHolder componentName = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                _nameHolder = componentName;
                P25GroupSet p25GroupSet = componentName.@object as P25GroupSet;

                if (p25GroupSet != null && p25GroupSet.CurrentP25GroupSetModel != null)
                {
                    // Adds a new group model under the set's model, clears its
                    // CurrentPersonalityModel, and makes it CurrentElement, which InComplete reads
                    // for errors.
                    P25GroupModel p25GroupModel = CurrentPersonalityModel.AddChannel<P25GroupModel>(p25GroupSet.CurrentP25GroupSetModel, false);
                    _currentP25GroupModel = p25GroupModel;
                    _currentP25GroupModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentP25GroupModel;
                }
            }
            else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
            {
                P25GroupSet p25GroupSet = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as P25GroupSet;

                if (p25GroupSet != null && p25GroupSet.CurrentP25GroupSetModel != null)
                {
                    // Only this branch sets Parent and ParentObject. This makes SetModelProp
                    // consult the set here, while the TempNameHolder branch leaves ParentObject
                    // untouched.
                    Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
                    ParentObject = p25GroupSet;
                    P25GroupModel p25GroupModel = CurrentPersonalityModel.AddChannel<P25GroupModel>(p25GroupSet.CurrentP25GroupSetModel, false);
                    _currentP25GroupModel = p25GroupModel;
                    _currentP25GroupModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentP25GroupModel;
                }



            }
            InitControlValues();
            _vACollections = VoiceAnnunciationUtility.AudioFiles;
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }
        #endregion Constructor

        #region Destructor
        /// <summary>
        /// Destructor logic for P25Group, run when the view model is disposed
        /// </summary>
        private void DisposeViewModel()
        {
            const string METHOD_NAME = "~P25Group()";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // Deactivation runs before the event handlers and the aggregator subscription are
            // removed.
            ViewModelDeactivate();
            UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }
        #endregion Destructor

        #region Event Handlers        

        /// <summary>
        /// Raised to check whether a Group Id is already present
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsGroupIdPresent;
        #endregion Event Handler

        #region Public Properties

        /// <summary>
        /// Order Property
        /// </summary>
        [CompareProperty("Group Number", 1, false, "", "", false)]
        public string Order
        {
            get
            {
                return this._currentP25GroupModel.Order;
            }
            set
            {
                if (SetModelProp(this._currentP25GroupModel.Order, value))
                {
                    // A null or empty order is stored as "0", so the model never holds a blank
                    // group number: "" gives "0" and "12" stays "12".
                    if (value == null || value == "")
                    {
                        this._currentP25GroupModel.Order = "0";
                    }
                    else
                        this._currentP25GroupModel.Order = value;
                    NotifyOfPropertyChange("Order");
                }
            }
        }

        /// <summary>
        /// ChannelName Property
        /// </summary>
        [CompareProperty("Group Name", 2, false, "", "", false)]
        public string ChannelName
        {
            get
            {
                return this._currentP25GroupModel.Name;
            }
            set
            {
                
                // When the owning set refuses the change through SetModelProp, nothing is stored,
                // notified or published.
                if (SetModelProp(this._currentP25GroupModel.Name, value))
                {
                    // Names are stored in upper case and null becomes "", so "patrol" is saved as
                    // "PATROL".
                    if (value != "" && value != null)
                    {
                        value = value.ToUpper();
                    }

                    if (value == null)
                    {
                        this._currentP25GroupModel.Name = "";
                    }     
                    else
                    {
                        this._currentP25GroupModel.Name = value;
                    }
                    RaisePropertyChanged("ChannelName");
                    NotifyOfPropertyChange("InComplete");
                    //Publish Event 
                    if (_eventAggregator != null)
                    {
                        // Publishes P25GrpSetEvent carrying this group so aggregator listeners see
                        // the new name. Without an aggregator, the name is stored but nothing is
                        // published.
                        _eventAggregator.Publish(new P25GrpSetEvent(this));
                    }
                }
            }
        }

        /// <summary>
        /// LongName Property
        /// </summary>
        [DefaultValue("")]
        
        public string LongName
        {
            get
            {
                return this.CurrentP25GroupModel.LongName;
            }
            set
            {

                if (SetModelProp(this.CurrentP25GroupModel.LongName, value))
                {
                    // The value is upper-cased when it is not null. _longName receives "" in place
                    // of null, and the model receives the value as it stands.
                    if (value != null)
                    {
                        value = value.ToUpper();
                    }

                    if (value == null)
                    {
                        _longName = string.Empty;
                    }
                    else
                    {
                        _longName = value;
                    }
                    this.CurrentP25GroupModel.LongName = value;
                    RaisePropertyChanged("LongName");
                }
            }
        }       

      
        /// <summary>
        /// EnableIncrementGrpId
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]        
        public bool IsEnableIncrementGrpId
        {
            get
            {
                // Increment is allowed only for a non-empty, numeric ID below 65535: "65534"
                // enables it, while "65535" and "" do not.
                if (!string.IsNullOrEmpty(GroupId)&&bRule.ValidateOnlyNumerics(GroupId))
                {
                    return (Convert.ToDouble(GroupId) < 65535) ? true : false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// EnableDecrementGrpId
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementGrpId
        {
            get
            {
                if (!string.IsNullOrEmpty(GroupId) && bRule.ValidateOnlyNumerics(GroupId))
                {
                    // Decrement is allowed for a non-empty, numeric ID other than 0 or 1 that is
                    // at most 65535: "2" and "65535" enable it, while "1", "0" and "70000" do not.
                    return (Convert.ToDouble(GroupId) != 1 && Convert.ToDouble(GroupId) != 0 && !(Convert.ToDouble(GroupId) > 65535)) ? true : false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// EnableChannelstrapping
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableChannelstrapping
        {
            get
            {
                // Channel strapping is editable only when IsDaytonaType and IsEncrypted both hold.
                // The IsEncrypted setter re-notifies this property for that reason.
                return (IsDaytonaType && IsEncrypted) ? true : false;
            }
        }
        
        /// <summary>
        /// GroupId Property
        /// </summary>
        public string GroupId
        {
            get
            {
                return this.CurrentP25GroupModel.GroupId;
            }
            set
            {
              
                // After storing, the increment and decrement flags are raised again because both
                // derive from GroupId. EnableGroupIdInfo is notified so the duplicate check runs
                // again when it is next read.
                if (SetModelProp(this.CurrentP25GroupModel.GroupId, value))
                {
                    this.CurrentP25GroupModel.GroupId = value;
                    RaisePropertyChanged("IsEnableIncrementGrpId");
                    RaisePropertyChanged("IsEnableDecrementGrpId");
                    RaisePropertyChanged("GroupId");
                    NotifyOfPropertyChange("EnableGroupIdInfo");
                }
            }
        }

        /// <summary>
        /// Trigger EnableGroupIdInfo
        /// </summary>
        public void RefreshGroupIdInfo()
        {
            // Re-notifies EnableGroupIdInfo, whose getter reruns the duplicate check and may
            // update the tooltip.
            RaisePropertyChanged("EnableGroupIdInfo");
        }

        /// <summary>
        /// This method will validate duplicate GroupID's
        /// </summary>
        public void ValidateDuplicateGroupID()
        {
            // When the model already reports the GrpIdMsg error on GroupId, the duplicate flag is
            // cleared and IsGroupIdPresent is not raised.
            if (CurrentP25GroupModel.HasPropertyError("GroupId") == Translate.Translate("GrpIdMsg").ToString())
            {
                _groupIdIsDuplicate = false;
            }
            else
            {
                // GroupId is converted to the local culture, parsed as a double and truncated to
                // int, so it must hold a number at this point. For example "25" becomes 25, which
                // RaiseForGroupId sends on as "25".
                int grpId = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture(CurrentP25GroupModel.GroupId));
                // A subscriber reports a clash by leaving the args' Valid false, and a false
                // result marks this ID as a duplicate.
                if (!RaiseForGroupId(grpId))
                {
                    _groupIdIsDuplicate = true;
                }
                else
                {
                    _groupIdIsDuplicate = false;
                }
            }
        }
        
        /// <summary>
        /// UseGroupIdZero
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UseGroupIdZero
        {
            get
            {
                // The getter always returns false. The setter discards its value and only
                // re-raises this property and EnableGroupIdInfo.
                return false;
            }
            set
            {
                RaisePropertyChanged("UseGroupIdZero");
                RaisePropertyChanged("EnableGroupIdInfo");
            }
        }

        /// <summary>
        /// UseGroupIdZeroError
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)] 
        public string UseGroupIdZeroError
        {
            get
            {
                return _useGroupIdZeroError;
            }
            set
            {
                _useGroupIdZeroError = value;
                // While a personality is being opened, or during trunked-system validation, the
                // plain NotifyOfPropertyChange is used; otherwise RaisePropertyChanged is used.
                if (PersonalityDistributor._currentPersViewModel.OpenInProgress || _validationflag)
                {
                    NotifyOfPropertyChange("UseGroupIdZeroError");
                }
                else
                {
                    RaisePropertyChanged("UseGroupIdZeroError");
                }
            }
        }

        /// <summary>
        /// Enable Icon for Group Id info.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableGroupIdInfo
        {
            get
            {
                // Reading this property has side effects. It reruns ValidateDuplicateGroupID,
                // which raises IsGroupIdPresent, and on a duplicate it sets the translated
                // GrpIDWarnMsg as the tooltip before returning true. When there is no duplicate,
                // the tooltip keeps its previous text.
                ValidateDuplicateGroupID();
                if (_groupIdIsDuplicate)
                {
                    EnableGroupIdInfoTooltip = Translate.Translate("GrpIDWarnMsg").ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Tooltip for Group Id info.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableGroupIdInfoTooltip
        {
            get
            {
                return _enableGroupIdInfoTooltip;
            }
            set
            {
                _enableGroupIdInfoTooltip = value;
                NotifyOfPropertyChange("EnableGroupIdInfoTooltip");
            }
        }

       
        /// <summary>
        /// ChannelStrapping values list
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<RPM2_Utilities.ChannelStrapping> ChannelStrappingList
        {
            get
            {
                // The list is rebuilt from the ChannelStrapping enum on every read and replaces
                // the field each time, so each read returns a new collection instance.
                _channelStrappingList = new ObservableCollection<RPM2_Utilities.ChannelStrapping>(ToneEncodeOption.EnumToList<RPM2_Utilities.ChannelStrapping>());
                return _channelStrappingList;
            }
        }


        /// <summary>
        /// IsEncrypted
        /// </summary>
        [DefaultValue(false)]
        public bool IsEncrypted
        {
            get
            {
                return this._currentP25GroupModel.IsEncrypted;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.IsEncrypted, value))
                {
                    this.CurrentP25GroupModel.IsEncrypted = value;
                    RaisePropertyChanged("IsEncrypted");
                    NotifyOfPropertyChange("IsEncryptCallParametersEnable");
                    NotifyOfPropertyChange("ShowEncryptCallParametersToolTip");
                    NotifyOfPropertyChange("IsEnableChannelstrapping");
                    // Assigning KeyNumber to itself runs its setter again, which stores the same
                    // number and re-raises its notification so key controls read it again.
                    // ValidateEncryptType then reruns the model's key number check for the new
                    // encryption state.
                    KeyNumber = KeyNumber;

                    ValidateEncryptType();

                }
            }
        }

        /// <summary>
        /// KeyNumber
        /// </summary>
        [DefaultValue(0)]
        public int KeyNumber
        {
            get
            {
                return this._currentP25GroupModel.KeyNumber;
            }
            set
            {
                
                if (SetModelProp(this._currentP25GroupModel.KeyNumber, value))
                {
                    this._currentP25GroupModel.KeyNumber = value;

                    // FireRaisePropertyChange decides between RaisePropertyChanged and the plain
                    // NotifyOfPropertyChange. Several setters below make the same choice.
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("KeyNumber");
                    }
                    else
                        NotifyOfPropertyChange("KeyNumber");
                }
            }
        }

        /// <summary>
        /// IsSuppressKeyNumber
        /// </summary>
        [DefaultValue(false)]
        public bool IsSuppressKeyNumber
        {
            get
            {
                return this._currentP25GroupModel.IsSuppressKeyNumber;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.IsSuppressKeyNumber, value))
                {
                    this._currentP25GroupModel.IsSuppressKeyNumber = value;
                    RaisePropertyChanged("IsSuppressKeyNumber");
                }
            }
        }
       
        /// <summary>
        /// Transmit Property
        /// </summary>    
        public bool Transmit
        {
            get
            {
                return this._currentP25GroupModel.Transmit;
            }
            set
            {
                
                if (SetModelProp(this._currentP25GroupModel.Transmit, value))
                {
                    this._currentP25GroupModel.Transmit = value;
                    RaisePropertyChanged("Transmit");
                }

            }
        }
       
        /// <summary>
        /// Receive Property
        /// </summary>        
        public bool Receive
        {
            get
            {
                return this._currentP25GroupModel.Receive;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.Receive, value))
                {
                    this._currentP25GroupModel.Receive = value;
                    RaisePropertyChanged("Receive");
                }

            }
        }

      
        /// <summary>
        /// Calls Property
        /// </summary>
        public bool Calls
        {
            get
            {
                return this._currentP25GroupModel.Calls;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.Calls, value))
                {
                    this._currentP25GroupModel.Calls = value;
                    RaisePropertyChanged("Calls");
                }
            }
        }
      
        /// <summary>
        ///ScanListMember
        /// </summary>        
        public bool ScanListMember
        {
            get
            {
                return this._currentP25GroupModel.ScanListMember;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.ScanListMember, value))
                {
                    // The value is written to _scanListMember as well as the model, and
                    // P25GrpSetEvent is published so aggregator listeners learn of the membership
                    // change.
                    this._scanListMember = value;
                    this._currentP25GroupModel.ScanListMember = value;
                    RaisePropertyChanged("ScanListMember");

                    //Publish Event 
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new P25GrpSetEvent(this));
                    }
                }
            }
        }

        /// <summary>
        /// Scan Property
        /// </summary>
        [DefaultValue(false)]
        public bool Scan
        {
            get
            {
                return this._currentP25GroupModel.Scan;
            }
            set
            {

                if (SetModelProp(this._currentP25GroupModel.Scan, value))
                {
                    this._currentP25GroupModel.Scan = value;
                    RaisePropertyChanged("Scan");
                    //Publish Event 
                    if (_eventAggregator != null)
                    {
                        // As with ScanListMember, a Scan change is published with this group as
                        // the event payload.
                        _eventAggregator.Publish(new P25GrpSetEvent(this));
                    }

                }
            }
        }

        /// <summary>
        /// SubGroupOfMG Property        
        /// </summary>
        [DefaultValue(false)]
        public bool SubGroupOfMG
        {
            get
            {
                return this._currentP25GroupModel.SubGroupOfMG;
            }
            set
            {
                // Turning the flag on is treated as a request. A P25GroupSetEventAggregator
                // constructed with true is published, and a handler can clear its IsSubGroupOfMG
                // to refuse. The model stores true only if that flag is still set afterwards.
                // Otherwise it stores false, and when _showMessage is true the translated
                // NumSubGrpMGMsg text is shown. Turning the flag off always stores false.
                bool isSubGroupOfMG = true;
                if (SetModelProp(this._currentP25GroupModel.SubGroupOfMG, value))
                {
                    if (value == isSubGroupOfMG)
                    {
                        P25GroupSetEventAggregator eventArgs = new P25GroupSetEventAggregator(true);
                        IRPMEventAggregator eventAggregator = _eventAggregator;
                        if (eventAggregator != null)
                            eventAggregator.Publish(eventArgs);

                        if (eventArgs.IsSubGroupOfMG)
                        {
                            this._currentP25GroupModel.SubGroupOfMG = true;
                        }
                        else
                        {
                            this._currentP25GroupModel.SubGroupOfMG = false;
                            if(_showMessage)
                                RPMMessageBox.Show(Translate.Translate("NumSubGrpMGMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        }
                    }
                    else
                    {
                        this._currentP25GroupModel.SubGroupOfMG = false;
                    }
                    RaisePropertyChanged("SubGroupOfMG");

                }
            }
        }     

        /// <summary>
        /// IsEnableSubGroupOfMG Property        
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableSubGroupOfMG
        {
            set
            {

                // This flag and the three after it exist only in this view model, not in the
                // model. Setting one stores the value and notifies it, using
                // NotifyOfPropertyChange while _validationflag is set.
                _isEnableSubGroupOfMG = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IsEnableSubGroupOfMG");
                }
                else
                {
                    RaisePropertyChanged("IsEnableSubGroupOfMG");
                }
            }

            get
            {
                return _isEnableSubGroupOfMG;
            }
        }

        /// <summary>
        /// IsEnableScan Property     
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableScan
        {
            set
            {

                _isEnableScan = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IsEnableScan");
                }
                else
                {
                    RaisePropertyChanged("IsEnableScan");
                }
            }

            get
            {
                return _isEnableScan;
            }
        }
        
        /// <summary>
        /// IsTooltipEnableForMGInfo Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTooltipEnabledForMGInfo
        {
            set
            {

                _isTooltipEnableForMGInfo = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IsTooltipEnabledForMGInfo");
                }
                else
                {
                    RaisePropertyChanged("IsTooltipEnabledForMGInfo");
                }
            }

            get
            {
                return _isTooltipEnableForMGInfo;
            }
        }

        /// <summary>
        /// IsTooltipEnableForSameGroup Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTooltipEnabledForSameGroup
        {
            set
            {

                _isTooltipEnabledForSameGroup = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IsTooltipEnabledForSameGroup");
                }
                else
                {
                    RaisePropertyChanged("IsTooltipEnabledForSameGroup");
                }
            }

            get
            {
                return _isTooltipEnabledForSameGroup;
            }
        }


        /// <summary>
        /// Alert Tones Use This Group Property        
        /// </summary>
        [DefaultValue(true)]
        public bool AlertTonesP25Grp
        {
            get
            {
                return this._currentP25GroupModel.AlertTonesP25Grp;
            }
            set
            {
                if (SetModelProp(this._currentP25GroupModel.AlertTonesP25Grp, value))
                {
                    this._currentP25GroupModel.AlertTonesP25Grp = value;
                    RaisePropertyChanged("AlertTonesP25Grp");
                }
            }
        }

        /// <summary>
        /// IsAlertTonesP25GrpEnable Property
        /// </summary>  
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GrpAlertTonesEnable
        {
            get
            {
                // Alert tones are enabled on the global page. Otherwise they are enabled only when
                // the active radio ID is one of those listed in this condition, and any other
                // radio disables them.
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;

                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG100) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa5300) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG75) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG25) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200_Radio) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL200PRx) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa3500) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MTL2150) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// AlertTonesTooltip P25Grp Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AlertTonesTooltipP25Grp
        {
            get
            {
                return bRule.XGSAllRadioExceptUnity100Tooltip();
            }
        }

        /// <summary>
        /// Backlight P25Grp Property
        /// </summary>        
        public bool BacklightP25Grp
        {
            get
            {
                return this._currentP25GroupModel.BacklightP25Grp;
            }
            set
            {
                if (SetModelProp(this._currentP25GroupModel.BacklightP25Grp, value))
                {
                    this._currentP25GroupModel.BacklightP25Grp = value;
                    RaisePropertyChanged("BacklightP25Grp");
                }
            }
        }

        /// <summary>
        /// IsP25GrpBacklightEnable Property
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GrpBacklightEnable
        {
            get
            {
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;

                // Follows the same rule as alert tones, using its own shorter list of radio IDs
                // that enable the backlight option.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG100) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG75) &&
                         (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                         (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG25) &&
                         (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200_Radio) &&
                         (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa3500) &&
                         (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MTL2150))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// IsP25GrpBacklightTooltip Property
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25GrpBacklightTooltip
        {
            get
            {
                return bRule.XGSysScanRadioTooltip();
            }
        }

        /// <summary>
        /// IsP25GrpScanListMemberEnable Property
        /// </summary> 
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GrpScanListMemberEnable
        {
            get
            {
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;

                // Scan list membership is enabled on the global page, for any radio ID listed
                // here, or for any radio that IsXLType accepts.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG100) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa5300) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG75) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG25) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200_Radio) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL200PRx) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa3500) &&
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MTL2150) &&
                      (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Is P25 ScanListMember Minimize Scan Data
        /// </summary> 
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsScanOptionMiniMizeScanDataCheck
        {
            get
            {
                // True on the global page, or when the personality has a SCAN option whose
                // ScanModel has MinimizeScanData set.
                if (((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage) ||
                       (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.SCAN) &&
                          ((CurrentPersonalityModel.OptionsList[ViewModelEnum.SCAN]) as ScanModel).MinimizeScanData))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// P25GrpScanListMemberTooltip Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25GrpScanListMemberTooltip
        {
            get
            {
                return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();
            }
        }

        /// <summary>
        /// P25GrpSubGroupofMGTooltip Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string P25GrpSubGroupofMGTooltip
        {
            get
            {
                return bRule.XGSubGroupOfMGRadioTooltip();
            }
        }
        /// <summary>
        /// IsP25GrpSubGroupofMGRadioAvailable Property
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25GrpSubGroupofMGRadioAvailable
        {
            get
            {
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;

                // Sub-group of MG is available on the global page, for the radio IDs listed here,
                // or for any IsXLType radio.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG100) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa5300) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG75) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XG100P_Radio) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XG25) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ID_XL200_Radio) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XL200PRx) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XTLa3500) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MTL2150) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH475) &&
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                       (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                    return false;
                else
                    return true;
            }
        }       
      
        /// <summary>
        /// IsScanMemberEnableBasedonPrority Property
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsScanMemberEnableBasedonPrority
        {
            get
            {
                return _isScanMemberEnableBasedonPrority;
            }
            set
            {
                // Stored only in this view model and announced with a plain
                // NotifyOfPropertyChange.
                _isScanMemberEnableBasedonPrority = value;
                NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
            }
        }

        /// <summary>
        /// InComplete Property
        /// </summary>    
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Completeness comes from CurrentElement's HasError flag, not from _inComplete.
                return CurrentElement.HasError;
            }
        }       

       /// <summary>
        /// IsGroupsCountReached Property
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGroupsCountReached
        {
            get
            {
                return _isGroupsCountReached;
            }
            set
            {
                // Stored without any change notification.
                _isGroupsCountReached = value;
            }
        }

        /// <summary>
        /// Method to check if  ErrorViewModelCount Increased.
        /// </summary>
        public void CheckInComplete()
        {
            // Acts only when the stored flag and the error count disagree, that is, false with
            // errors or true with none. For example, _inComplete false with two errors becomes
            // true, publishes this group on the aggregator and raises InComplete. False with zero
            // errors does nothing.
            if ((_inComplete == false && _errors != null && _errors.Count > 0) ||
                 (_inComplete == true && (_errors == null || _errors.Count == 0)))
            {
                _inComplete = _errors != null && _errors.Count > 0;
                _eventAggregator.Publish(this);
                RaisePropertyChanged("InComplete");
            }
        }

        /// <summary>
        /// IsVAOptEnable Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVAOptEnable
        {
            get
            {
                VoiceAnnunciationModel vaModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VOICE_ANNUNCIATION);
                // Enabled only when the personality has a voice annunciation option with
                // EnableVoiceAnnunciation set and the utility's FilePath is neither null nor "".
                if (vaModel != null && vaModel.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// SelectedVA property
        /// </summary>
        public VoiceDataProgramInfo SelectedVA
        {
            get
            {
                // The model's choice is matched by Index against the current collection, so the
                // item returned is the collection's own entry. Null is returned when the model has
                // no choice or no entry matches.
                if (_vACollections != null)
                {
                    foreach (var item in _vACollections)
                    {
                        if (CurrentP25GroupModel.SelectedVA != null && CurrentP25GroupModel.SelectedVA.Index == item.Index)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
            set
            {
                // When FireRaisePropertyChange is false, the parent-set check is skipped, so the
                // value is always stored and then announced through NotifyOfPropertyChange.
                if (!FireRaisePropertyChange || SetModelProp(CurrentP25GroupModel.SelectedVA, value))
                {
                    CurrentP25GroupModel.SelectedVA = value;


                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedVA");
                        RaisePropertyChanged("SelectedVAName");
                    }
                    else
                    {
                        NotifyOfPropertyChange("SelectedVA");
                        NotifyOfPropertyChange("SelectedVAName");
                    }
                }
            }
        }

        /// <summary>
        /// SelectedVAName property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Voice Annunciation", 5, false, "", "", false)]
        public string SelectedVAName
        {
            get
            {
                // Display form is "Index Name", so index 4 with name "ALARM" gives "4 ALARM". It
                // is "" when nothing is selected.
                if (SelectedVA != null)
                {
                    return SelectedVA.Index + " " + SelectedVA.Name;
                }
                return "";
            }
            set
            {
                // Writes take effect only while an import is in progress. The value is compared
                // with each entry's Name, and the first match becomes the model's choice.
                if (ImportViewModel.ImportInitiated)
                {
                    if (VACollections != null)
                    {
                        foreach (var item in VACollections)
                        {
                            if (item.Name == value)
                            {
                                CurrentP25GroupModel.SelectedVA = item;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// EnableVAToolTip Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableVAToolTip
        {
            get
            {
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /// <summary>
        /// Gets/Sets VACollections property value
        /// </summary>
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

        /// <summary>
        /// Add IntelligentLightings Based On RadioType to list
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> IntelligentLightings
        {
            get
            {
                return _intelligentLightings;
            }
        }

        /// <summary>
        /// Sets and Gets the IntelligentLighting
        /// </summary>
        [DefaultValue("White")]
        public string SelectedIntelligentLighting
        {	
	        get
	        {
		        return this.CurrentP25GroupModel.SelectedIntelligentLighting;
	        }
            set
            {
                
                if (SetModelProp(this.CurrentP25GroupModel.SelectedIntelligentLighting, value))
                {
                    // Null, empty or whitespace input falls back to the first lighting from
                    // InitControlValues, so the model never stores a blank lighting.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        this.CurrentP25GroupModel.SelectedIntelligentLighting = _intelligentLightings[0];
                    }
                    else
                        this.CurrentP25GroupModel.SelectedIntelligentLighting = value;
                    if (FireRaisePropertyChange)
                        RaisePropertyChanged("SelectedIntelligentLighting");
                    else
                        NotifyOfPropertyChange("SelectedIntelligentLighting");
                }
        }
        }

        /// <summary>
        /// SelectedChannelStrapping Property
        /// </summary>
        [DefaultValue(ChannelStrapping.Disable)]
        public RPM2_Utilities.ChannelStrapping SelectedChannelStrapping
        {
            get
            {
                return this._currentP25GroupModel.SelectedChannelStrapping;
            }
            set
            {
                
                if (SetModelProp(this._currentP25GroupModel.SelectedChannelStrapping, value))
                {
                    this._currentP25GroupModel.SelectedChannelStrapping = value;
                    if (FireRaisePropertyChange)
                        RaisePropertyChanged("SelectedChannelStrapping");
                    else
                        NotifyOfPropertyChange("SelectedChannelStrapping");
                }
            }
        }


        /// <summary>
        /// ISDaytonaType
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDaytonaType
        {
            get
            {
                // True on the global page. Otherwise it reports whether the active radio ID is an
                // XL type. The setter stores nothing and only re-raises the property.
                if ((CurrentPersonalityModel != null) && (CurrentPersonalityModel.IsGlobalPage))
                    return true;
                else
                    return CommonFunctionalities.IsXLType(CurrentPersonalityModel.
                        PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
            set
            {
                NotifyOfPropertyChange("IsDaytonaType");
            }
        }


        /// <summary>
        /// IsEncryptCallParameter Property
        /// </summary>
        public bool IsEncryptCallParameters
        {
            get
            {
                return _currentP25GroupModel.IsEncryptCallParameters;
            }
            set
            {
                if (SetModelProp(_currentP25GroupModel.IsEncryptCallParameters, value))
                {
                    _currentP25GroupModel.IsEncryptCallParameters = value;
                    RaisePropertyChanged("IsEncryptCallParameters");
                }
            }
        }

        /// <summary>
        /// IsLongNameEnableProperty
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLongNameEnable
        {
            get
            {
                // Long name is enabled on the global page, for the radio IDs listed here, or for
                // any IsXLType radio.
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;

                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH100) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH700) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH700) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH722) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH722H) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH773) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH775) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH773Viking) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.XT_Viking) ||
                      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Unity_CH475) ||
                      (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)));
            }
        }       

        /// <summary>
        /// IsEncryptCallParameterEnable Property
        /// True if radio is not Unity And Encrypted Is True
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEncryptCallParametersEnable
        {
            get
            {
                // On the global page this simply follows IsEncrypted. Otherwise it needs
                // IsEncrypted and an active radio ID outside the list below. The empty setter
                // ignores writes.
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return (IsEncrypted == false) ? false : true;

                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH100) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH700) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH722) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH722H) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH773) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH775) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH773Viking) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.XT_Viking) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH475) &&
                        (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Unity_CH721) &&
                        (IsEncrypted == true));
            }
            set
            {
            }
        }

        /// <summary>
        ///  ShowEncryptCallParametersToolTip UI Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowEncryptCallParametersToolTip
        {
            get
            {
                // The tooltip text appears only while the option is disabled, and an enabled
                // option gets "". The long-name and daytona tooltips below follow the same rule.
                if (!IsEncryptCallParametersEnable)
                    return bRule.XGSAllRadioExceptUnityTooltip();
                else
                    return "";
            }
        }

        /// <summary>
        ///  ShowLongNameToolTip UI Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowLongNameToolTip
        {
            get
            {
                if (!IsLongNameEnable)
                    return bRule.UnityTooltip();
                else
                    return "";
            }
        }

        /// <summary>
        ///  ShowDaytonaToolTip UI Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowDaytonaToolTip
        {
            get
            {
                if (!IsDaytonaType)
                    return bRule.DaytonaTooltip();
                else
                    return "";
            }
        }

        /// <summary>
        /// EncryptionType string property
        /// </summary>
        public string SelectedEncryptedType
        {
            get
            {
                return _currentP25GroupModel.SelectedEncryptionType;
            }
            set
            {
                // Finds the entry with a matching Name and sends it through the
                // SelectedEncryptionType setter, so the parent check and key revalidation apply. A
                // name with no match changes nothing but still triggers the notification.
                foreach (P25GroupSetEncryptionType e in EncryptionTypes)
                {
                    if (e.Name == value)
                        SelectedEncryptionType = e;
                }
                NotifyOfPropertyChange("SelectedEncryptionType");
            }
        }

        /// <summary>
        /// EncryptionTypes list for P25Group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25GroupSetEncryptionType> EncryptionTypes
        {
            get
            {
                return _encryptionTypes;
            }
            set
            {
                _encryptionTypes = value;
                RaisePropertyChanged("EncryptionTypes");
            }
        }

        /// <summary>
        /// selected Encryption Type
        /// </summary>
        public P25GroupSetEncryptionType SelectedEncryptionType
        {
            get
            {
                // The model stores the type by name. The getter returns the matching entry, or the
                // first entry ("Use System") when the stored name is null or unknown; a stored
                // "AES" returns the third entry.
                foreach (P25GroupSetEncryptionType e in _encryptionTypes)
                {
                    if (e.Name == _currentP25GroupModel.SelectedEncryptionType)
                    {
                        return e;
                    }
                }
                return _encryptionTypes[0];
            }
            set
            {
                bool isEncrypted = true;
                // The parent-set check compares names, and a null value is passed on as null.
                if (SetModelProp(_currentP25GroupModel.SelectedEncryptionType, value == null ? null : value.Name))
                {
                    // Only a name found in EncryptionTypes is written to the model. A null or
                    // unknown value leaves the stored name unchanged, while validation and
                    // notifications below still run.
                    if (value != null)
                    {
                        foreach (P25GroupSetEncryptionType e in EncryptionTypes)
                        {
                            if (e.Name == value.Name)
                                _currentP25GroupModel.SelectedEncryptionType = e.Name;
                        }
                    }
                    ValidateEncryptType();
                    if (FireRaisePropertyChange)
                    {                        
                        RaisePropertyChanged("SelectedEncryptionType");
                    }
                    else
                        NotifyOfPropertyChange("SelectedEncryptionType");

                    NotifyOfPropertyChange("SelectedEncryptionTypeName");

                    // While the group is encrypted, KeyNumber is assigned to itself so its
                    // notification fires again after the type change.
                    if ((IsEncrypted == isEncrypted) && SelectedEncryptionType != null)
                    {
                        KeyNumber = KeyNumber;
                    }
                }
               
            }
        }
        
        /// <summary>
        /// Comparison-only display of the stored type name: a null name reads as "", and writes are
        /// ignored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Encrypted Type", 8, false, "", "", false)]
        public string SelectedEncryptionTypeName
        {
            get
            {
                if (_currentP25GroupModel.SelectedEncryptionType != null)
                {
                    return _currentP25GroupModel.SelectedEncryptionType;
                }
                else
                {
                    return "";
                }
            }
            set
            {

            }
        }

        /// <summary>
        /// ShowMandownToolTip UI Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMandownToolTip
        {
            get
            {
                // Returns the man-down tooltip when UnSupportedRadioType is false, and "" when it
                // is true.
                if (!UnSupportedRadioType)
                    return bRule.XLPortableRadioTooltip();
                else
                    return "";
            }
        }

        /// <summary>
        /// Get/Set EnableMandown Property
        /// </summary>
        public bool EnableMandown
        {
            get
            {
                return this._currentP25GroupModel.EnableMandown;
            }
            set
            {
                if (SetModelProp(this._currentP25GroupModel.EnableMandown, value))
                {
                    this._currentP25GroupModel.EnableMandown = value;
                    RaisePropertyChanged("EnableMandown");
                }
            }
        }

        /// <summary>
        /// Is P25 Group Page Global
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPageGlobal
        {
            get
            {
                // Reports false when there is no personality model, instead of reading
                // IsGlobalPage.
                if (CurrentPersonalityModel != null)
                    return CurrentPersonalityModel.IsGlobalPage;
                else
                    return false;
            }
        }

        /// <summary>
        /// Is Radio XL Portable
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UnSupportedRadioType
        {
            get
            {
                // True exactly when CommonFunctionalities.IsXLPortable accepts the active radio
                // ID.
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);                    
            }
        }
        
        /// <summary>
        /// Is Enable Mandown Global Option
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMandownOptEnable
        {
            get
            {
                // True only when the personality has a MANDOWN_OPTIONS entry whose
                // MandownOptionsModel has Global set.
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.MANDOWN_OPTIONS) && ((CurrentPersonalityModel.OptionsList[ViewModelEnum.MANDOWN_OPTIONS]) as MandownOptionsModel).Global)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Exposes the backing model read-only. In this class only the constructors assign it.
        /// </summary>
        public P25GroupModel CurrentP25GroupModel
        {
            get
            {
                return _currentP25GroupModel;
            }
        }

        /// <summary>
        /// DisposeViewModel calls this before it unsubscribes events. It only defers to the base
        /// implementation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get
            {
                return _baseSetsViewmodel; 
            }
            set
            {
                _baseSetsViewmodel = value;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Raises IsGroupIdPresent to check whether the Group Id is valid
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        private bool RaiseForGroupId(int groupId)
        {
            const string METHOD_NAME = "RaiseForGroupId(int value)";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // The ID travels as a decimal string in the event args. The result is whatever Valid
            // holds after every IsGroupIdPresent subscriber has run.
            ValidateSubGroupOfMGEventArgs validateEventArgs = new ValidateSubGroupOfMGEventArgs(Convert.ToString(groupId));
            OnIsGroupIdPresent(this, validateEventArgs);
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            return validateEventArgs.Valid;
        }


        /// <summary>
        /// Call all the controls initialization methods
        /// </summary>
        private void InitControlValues()
        {
            const string METHOD_NAME = "InitControlValues()";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // Builds the four encryption choices in a fixed order, all enabled.
            // SelectedEncryptionType falls back to index 0, so "Use System" has to stay first.
            _encryptionTypes = new ObservableCollection<P25GroupSetEncryptionType>();
            // EncType1 = Use System;EncType2 = DES;EncType3 = AES;EncType4 = ARC4
            P25GroupSetEncryptionType EncType1 = new P25GroupSetEncryptionType();
            EncType1.Name = "Use System";
            EncType1.IsEnable = true;
            _encryptionTypes.Add(EncType1);

            P25GroupSetEncryptionType EncType2 = new P25GroupSetEncryptionType();
            EncType2.Name = "DES";
            EncType2.IsEnable = true;
            _encryptionTypes.Add(EncType2);

            P25GroupSetEncryptionType EncType3 = new P25GroupSetEncryptionType();
            EncType3.Name = "AES";
            EncType3.IsEnable = true;
            _encryptionTypes.Add(EncType3);

            P25GroupSetEncryptionType EncType4 = new P25GroupSetEncryptionType();
            EncType4.Name = "ARC4";
            EncType4.IsEnable = true;
            _encryptionTypes.Add(EncType4);
            _selEncryptionType = _encryptionTypes[0];

            // Add Lighting values list
            _intelligentLightings = new List<string>();
            // The list created just above is replaced at once by the common lighting list.
            _intelligentLightings = CommonFunctionalities.GetIntelligentLighting();

            // Add ChannelStrapping values list
            _channelStrappingList = new ObservableCollection<RPM2_Utilities.ChannelStrapping>();
            // Enable Scan Initial Value
            _isEnableScan = true;
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

        /// <summary>
        /// Checks with the parent group set whether the string property may change
        /// </summary>
        private bool SetModelProp(string field, string value)
        {
            // Every SetModelProp overload follows this rule. When ParentObject is set, it must be
            // a P25GroupSet, and its IsGlobalSetModified decides; false makes the caller skip its
            // write and notifications. With no ParentObject, every change is allowed. The
            // overloads differ only in the type compared.
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the bool property may change
        /// </summary>
        private bool SetModelProp(bool field, bool value)
        {
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the int property may change
        /// </summary>
        private bool SetModelProp(int field, int value)
        {
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the voice annunciation may change
        /// </summary>
        private bool SetModelProp(VoiceDataProgramInfo field, VoiceDataProgramInfo value)
        {
            // Used by SelectedVA only when FireRaisePropertyChange is true.
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the channel strapping may change
        /// </summary>
        private bool SetModelProp(RPM2_Utilities.ChannelStrapping field, RPM2_Utilities.ChannelStrapping value)
        {
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the trunk set may change
        /// </summary>
        private bool SetModelProp(TrunkSetModel field, TrunkSetModel value)
        {
            // Used by the TrunkedFrequencySet setter once the value has been converted to a
            // TrunkSetModel.
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }

        /// <summary>
        /// Checks with the parent group set whether the trunk channel may change
        /// </summary>
        private bool SetModelProp(TrunkChannelModel field, TrunkChannelModel value)
        {
            if (ParentObject != null && !((P25GroupSet)ParentObject).IsGlobalSetModified(field, value))
                return false;
            return true;
        }
        #endregion Private Methods

        #region Interface Support Methods

        /// <summary>
        /// Maps model property names to the view-model properties that display their errors: Name
        /// errors appear on ChannelName, and trunk set and channel errors on their display-name
        /// properties. The base entries are set up first.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["Name"] = new List<string>();
            _dataErrors["Name"].Add("ChannelName");
            _dataErrors["TrunkedFrequencySet"] = new List<string>();
            _dataErrors["TrunkedFrequencySet"].Add("TrunkedFrequencySetName");
            _dataErrors["TrunkedFrequencyChannel"] = new List<string>();
            _dataErrors["TrunkedFrequencyChannel"].Add("TrunkedFrequencyChannelName");
        }

        #endregion Interface Support Methods

        /// <summary>
        /// Encryption on/off and its type decide which key numbers are valid, so the model's key
        /// number check runs again.
        /// </summary>
        private void ValidateEncryptType()
        {
            // Called from the IsEncrypted setter, the SelectedEncryptionType setter and the
            // trunked-system validation handler.
            this.CurrentP25GroupModel.ValidateKeyNumber();
        }

        #region Event Handlers    
        /// <summary>
        /// Revalidates the Group Id and encryption type on P25 trunked system validation
        /// </summary>
        /// <param name="FileChangeMode"></param>
#pragma warning disable 108
        public virtual void Handle(GroupIDValidationOnP25TrnkSys FileChangeMode)
#pragma warning restore 108
        {
            // The flag brackets this work so setters reached meanwhile use NotifyOfPropertyChange.
            // Notifying EnableGroupIdInfo lets bindings read it again, which reruns the duplicate
            // check, and then the key number is revalidated.
            _validationflag = true;
            NotifyOfPropertyChange("EnableGroupIdInfo");
            ValidateEncryptType();
            _validationflag = false;
        }


        public void SubscribeEvents()
        {
            const string METHOD_NAME = "SubscribeEvents()";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
          // The set's handler is attached only when the holder's object is not null and its
          // ToString contains "P25GroupSet". Without it, IsGroupIdPresent has no subscriber from
          // here.
          object obj =   _nameHolder.@object;
          if(obj != null)
          {
              if (obj.ToString().Contains("P25GroupSet"))
              {
                  IsGroupIdPresent += ((P25GroupSet)_nameHolder.@object).IsGroupIdPresent;
              }
          }          
            // Error count changes are routed to CheckInComplete. Subscribing to the aggregator
            // activates the three IHandle methods of this class.
            IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

        public void UnSubscribeEvents()
        {
            const string METHOD_NAME = "UnSubscribeEvents()";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // Detaches the set's handler whenever a holder exists, casting its object to
            // P25GroupSet. It then removes the error-count handler and the aggregator
            // subscription.
            if ((_nameHolder != null))
            {
                IsGroupIdPresent -= ((P25GroupSet)_nameHolder.@object).IsGroupIdPresent;
            }            
            IsErrorCountChanged -= ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

        /// <summary>
        /// Initialize Error Panels fields
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            const string METHOD_NAME = "SetDefaultErrorFields()";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // Error panel entries name the owning set as parent (name, guid and object from the
            // holder) and this group as child. The holder's object also supplies IsGlobelSet. The
            // text fields start empty with a default additional string, and RadioType is "All"
            // only on the global page.
            _errorPanelFields.Element = "P25 Group";
            if (_nameHolder != null)
            {
                _errorPanelFields.Name = _nameHolder._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
                IsGlobelSet = ((ErrorModelBase)(_nameHolder.@object)).IsGlobelSet;
            }
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.AdditionalErrorString = " for Group 0000";
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.IsGlobalPage)
                _errorPanelFields.RadioType = "All";
            else
                _errorPanelFields.RadioType = "";
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

      /// <summary>
      /// VAC File Modified Handler
      /// </summary>
      /// <param name="FileChangeMode"></param>
#pragma warning disable 108
        public virtual void Handle(VACFileChangeMode FileChangeMode)
#pragma warning restore 108
        {
            const string METHOD_NAME = "Handle(VACFileChangeMode FileChangeMode)";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
            // IsVAOptEnable depends on the voice annunciation file path, so it is re-notified on
            // every file change.
            NotifyOfPropertyChange("IsVAOptEnable");
            if (SelectedVA != null)
            {
                // The selection is remembered by Index before the list is replaced. In
                // ModifiedorNew mode, the model's choice is moved to the entry in the new list
                // with the same Index, so a selection at index 3 becomes the new index-3 entry. In
                // other modes the model keeps its object, and SelectedVA resolves it by Index
                // against the new list, giving null if no entry matches.
                int  SelectedIndex = SelectedVA.Index;
                ObservableCollection<VoiceDataProgramInfo> updatedVAList = VoiceAnnunciationUtility.AudioFiles;
                // Clearing SelectedVAName has an effect only while an import is in progress,
                // because that setter ignores writes otherwise.
                SelectedVAName = "";

                if (FileChangeMode == VACFileChangeMode.ModifiedorNew)
                {
                    foreach (var item in updatedVAList)
                    {
                        if (item.Index == SelectedIndex)
                        {
                            CurrentP25GroupModel.SelectedVA = item;
                            break;
                        }
                    }
                }
                VACollections = updatedVAList;
                NotifyOfPropertyChange("SelectedVA");
            }
            else
            {
                VACollections = VoiceAnnunciationUtility.AudioFiles;
            }
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }
#pragma warning disable 108
        public virtual void Handle(NameHolder message)
#pragma warning restore 108
        {
            const string METHOD_NAME = "Handle(NameHolder^ nameHolder)";
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);

            // Only a message equal to the current holder is accepted. It replaces the stored
            // holder, and its current name goes to the error panel.
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;

            }
            Logger.TraceExitMethod(Logger.ScreenType.VM, "P25Group", METHOD_NAME);
        }

        /// <summary>
        /// Rechecks completeness when the error count changes
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Reference to EventArgs</param>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Any change in the error count re-evaluates completeness through CheckInComplete.
            CheckInComplete();
        }
        #endregion Event Handlers

        #region Destructor Helper methods        
        /// <summary>
        /// Invokes the IsGroupIdPresent event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="validate">Reference to ValidateSubGroupOfMGEventArgs</param>
        protected virtual void OnIsGroupIdPresent(Object sender, ValidateSubGroupOfMGEventArgs validate)
        {
            // The event is raised only when it has subscribers. Otherwise the args keep their
            // constructed state.
            if (IsGroupIdPresent != null)
                IsGroupIdPresent(sender, validate);
        }

        /// <summary>
        ///  This Method Dispose the Objects.
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // When disposing, the view model is deactivated and unsubscribed, and base disposal
            // runs in the finally block so it happens even if that step throws. When not
            // disposing, only base disposal runs.
            if (disposing)
            {
                try
                {
                    DisposeViewModel();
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
        #endregion Destructor Helper methods

        #region "Trunk Properties"

        /// <summary>
        /// EnableTrunkedFrequencySetToolTip Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableTrunkedFrequencySetToolTip
        {
            get
            {
                return Translate.Translate("EnableTrunkedFrequencySetToolTip").ToString();
            }
        }

        /// <summary>
        /// IsConventionalFallBackByChannelEnable Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsConventionalFallBackByChannelEnable
        {
            get
            {
                // Fallback by channel is enabled on the global page or for any IsXLType radio.
                if ((CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                    return true;
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// ConventionalFallBackByChannelTooltip Property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ConventionalFallBackByChannelTooltip
        {
            get
            {
                return bRule.XL185RadioTooltip();
            }
        }

        /// <summary>
        /// IsConventionalFallBackByChannel Property
        /// </summary>
        [DefaultValue(false)]
        public bool IsConventionalFallBackByChannel
        {
            get
            {
                return CurrentP25GroupModel.IsConventionalFallBackByChannel;
            }
            set
            {
                if (SetModelProp(CurrentP25GroupModel.IsConventionalFallBackByChannel, value))
                {
                    CurrentP25GroupModel.IsConventionalFallBackByChannel = value;
                    RaisePropertyChanged("IsConventionalFallBackByChannel");
                    // The trunk set and channel are notified along with the flag, so views read
                    // both again.
                    NotifyOfPropertyChange("TrunkedFrequencySet");
                    NotifyOfPropertyChange("TrunkedFrequencyChannel");
                }
            }
        }

        /// <summary>
        /// TrunkedFrequencySet Gets/Sets property
        /// </summary>
        public ObservableCollection<TrunkSetModel> TrunkedFrequencySetDataList
        {
            get
            {
                // Builds a new collection from the personality's trunk sets on every read.
                return new ObservableCollection<TrunkSetModel>(CurrentPersonalityModel.GetSets<TrunkSetModel>());
            }
        }
        
        /// <summary>
        /// TrunkedFrequencySet Gets/Sets property
        /// </summary>
#pragma warning disable 1591
        public object TrunkedFrequencySet
#pragma warning restore 1591
        {
            get
            {
                return CurrentP25GroupModel.TrunkedFrequencySet;
            }
            set
            {
                // Writes are ignored when there is no model or when the model's IsNotifyTrunkSet
                // is false.
                if (CurrentP25GroupModel == null || !CurrentP25GroupModel.IsNotifyTrunkSet)
                    return;
                TrunkSetModel trunkSetModel = null;
                if (value != null)
                {
                    // A BaseSetViewModel is turned into a TrunkSetModel through
                    // BaseSetsViewModel.AddGlobalSet with the current personality. Any other
                    // non-null value must already be a TrunkSetModel.
                    if (value is BaseSetViewModel)
                    {
                        trunkSetModel = (TrunkSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, value as BaseSetViewModel);
                    }
                    else
                    {
                        trunkSetModel = (TrunkSetModel)value;
                    }
                }

                if (SetModelProp(CurrentP25GroupModel.TrunkedFrequencySet, trunkSetModel))
                {
                    // The channel is cleared when the new set is null, or when an existing set is
                    // replaced by one with a different name: "A" to "B" clears it, "A" to "A"
                    // keeps it, and no set to "B" keeps it. This check has to run before the new
                    // set is stored, because it reads the old one.
                    if (CurrentP25GroupModel.TrunkedFrequencySet != null && ((trunkSetModel == null) || (CurrentP25GroupModel.TrunkedFrequencySet.Name != trunkSetModel.Name)) || 
                        trunkSetModel == null)
                    {  
                        CurrentP25GroupModel.TrunkedFrequencyChannel = null;
                    }

                    CurrentP25GroupModel.TrunkedFrequencySet = trunkSetModel;

                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("TrunkedFrequencySet");
                    }
                    else
                    {
                        RaisePropertyChanged("TrunkedFrequencySet");
                    }

                    // Scope, channel list and both display names depend on the selected set, so
                    // they are re-notified for the new one.
                    NotifyOfPropertyChange("TrunkSetScope");
                    NotifyOfPropertyChange("TrunkedFrequencyChannelDataList");
                    NotifyOfPropertyChange("TrunkedFrequencyChannel");
                    NotifyOfPropertyChange("TrunkedFrequencySetName");
                    NotifyOfPropertyChange("TrunkedFrequencyChannelName");
                }
            }
        }

        /// <summary>
        /// SelectedTrunkedFrequencySetName property
        /// </summary>
        [CompareProperty("Trunked Frequency Set", 35, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string TrunkedFrequencySetName
        {
            get
            {
                return TrunkedFrequencySet != null ? ((TrunkSetModel)TrunkedFrequencySet).Name : string.Empty;
            }
            set
            {                
                // Acts only during import. A non-empty name is matched against the personality's
                // trunk sets, and the first match goes through the TrunkedFrequencySet setter with
                // its guards. An empty value clears the set, and an unknown name leaves it
                // unchanged.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        foreach (TrunkSetModel trunkSet in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                        {
                            if (trunkSet.Name == value)
                            {
                                TrunkedFrequencySet = trunkSet;                                
                                break;
                            }
                        }
                    }
                    else
                        TrunkedFrequencySet = null;
                }
            }
        }
                        
        /// <summary>
        /// TrunkedFrequencyChannel Gets/Sets property
        /// </summary>
        public ObservableCollection<TrunkChannelModel> TrunkedFrequencyChannelDataList
        {
            get
            {
                // Lists the channels of the selected set, or returns null when no set is selected.
                return CurrentP25GroupModel.TrunkedFrequencySet != null ? new ObservableCollection<TrunkChannelModel>(CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>(TrunkedFrequencySet as SetModel)) : null;
            }
        }

        /// <summary>
        /// TrunkedFrequencyChannel Gets/Sets property
        /// </summary>
#pragma warning disable 1591
        public object TrunkedFrequencyChannel
#pragma warning restore 1591
        {
            get
            {
                return CurrentP25GroupModel.TrunkedFrequencyChannel;
            }
            set
            {
                // Writes are ignored while IsNotifyTrunkChannel is true, or when there is no
                // model, or when IsNotifyTrunkSet is false. A non-null value must be a
                // TrunkChannelModel.
                if (IsNotifyTrunkChannel ||CurrentP25GroupModel == null || !CurrentP25GroupModel.IsNotifyTrunkSet)
                    return;

                TrunkChannelModel trunkChannelModel = null;
                if (value != null)
                {
                    trunkChannelModel = (TrunkChannelModel)value;
                }

                if (SetModelProp(CurrentP25GroupModel.TrunkedFrequencyChannel, trunkChannelModel))
                {
                    CurrentP25GroupModel.TrunkedFrequencyChannel = trunkChannelModel;

                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("TrunkedFrequencyChannel");
                    }
                    else
                    {
                        RaisePropertyChanged("TrunkedFrequencyChannel");
                    }

                    NotifyOfPropertyChange("TrunkedFrequencyChannelName");
                }
            }
        }
        /// <summary>
        /// SelectedTrunkedFrequencyChannelName property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Trunked Frequency Channel", 36, false, "", "", false)]
        public string TrunkedFrequencyChannelName
        {
            get
            {
                // Display form is "Order TxFreq RxFreq" from the selected channel, so order "3"
                // with frequencies "851.0125" and "806.0125" gives "3 851.0125 806.0125". It is ""
                // with no channel.
                return TrunkedFrequencyChannel != null ? (((TrunkChannelModel)TrunkedFrequencyChannel).Order + " " + ((TrunkChannelModel)TrunkedFrequencyChannel).TxFreq + " " + ((TrunkChannelModel)TrunkedFrequencyChannel).RxFreq) : string.Empty;
            }
            set
            {
                // Acts only during import. The text before the first space is compared with each
                // channel's Order in the selected set, so "3 851.0125 806.0125" picks the channel
                // whose Order is "3". An empty value clears the channel.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        foreach (TrunkChannelModel trunkChannel in CurrentPersonalityModel.GetChannelsOrGroups<TrunkChannelModel>(TrunkedFrequencySet as SetModel))
                        {
                            if (trunkChannel.Order == value.Split(' ')[0])
                            {
                                TrunkedFrequencyChannel = trunkChannel;
                                break;
                            }
                        }
                    }
                    else
                    {
                        TrunkedFrequencyChannel = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets GlobalTrunkSetsForDisplayProp 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> GlobalTrunkSetsForDisplay
        {
            get
            {
                // Returns the shared list held by the GlobalSetsPersonality instance, not a copy.
                return GlobalSetsPersonality.Instance.GlobalTrunkSetsForDisplay;
            }
        }

        /// <summary>
        /// Read-only property that returns flag indicating if the Trunk Set is Local or Global
        /// </summary>
        public bool TrunkSetScope
        {
            get
            {
                // Returns the Scope of the selected trunk set, or false when no set is selected.
                return TrunkedFrequencySet != null ? (TrunkedFrequencySet as TrunkSetModel).Scope : false;
            }
        }

        /// <summary>
        /// Set by other code to make the TrunkedFrequencyChannel setter ignore writes. It is stored
        /// without notification.
        /// </summary>
        public bool IsNotifyTrunkChannel
        {
            get
            {
                return _isNotifyTrunkChannel;
            }
            set
            {
                _isNotifyTrunkChannel = value;
            }
        }
        #endregion

        #region Hazard 
        /// <summary>
        /// Hazard mode is stored in the model only after the parent-set check passes.
        /// </summary>
        public bool EnableHazardMode
        {
            get
            {
                return _currentP25GroupModel.HazardMode;
            }
            set
            {
                if (SetModelProp(_currentP25GroupModel.HazardMode, value))
                {
                    _currentP25GroupModel.HazardMode = value;
                    RaisePropertyChanged("EnableHazardMode");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsHazardModeOptEnable
        {
            get
            {
                HazardModeOptionsModel hazardOptionModel = CurrentPersonalityModel.GetOption<HazardModeOptionsModel>(ViewModelEnum.HAZARD_MODE_OPTIONS);
                // Enabled when the personality has a hazard mode option with HazardModeEnable set,
                // or on the global page.
                if ((hazardOptionModel != null && hazardOptionModel.HazardModeEnable) || (CurrentPersonalityModel != null) && CurrentPersonalityModel.IsGlobalPage)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowHazardModeToolTip
        {
            get
            {
                // Always returns the XL portable tooltip, whatever the active radio.
                return bRule.XLPortableRadioTooltip();
            }
        }
        #endregion
    }

    #endregion P25Group VM

}
