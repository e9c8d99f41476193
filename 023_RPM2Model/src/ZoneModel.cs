/*
 * A zone groups a list of knobs with a long name, a voice announcement entry, a profile and an
 * optional conventional system and channel. The system and channel are kept both as objects and as
 * RefIDs, with -1 meaning none, and AssignReferenceOnID restores them in the order announcement,
 * system, channel. System validation accepts only CONVENTIONAL or P25CONVSYS systems found in the
 * personality and cascades into channel validation; both report an error when the selection is
 * left empty while any P25 group set is flagged IsConvEmerHomeSys, and changes re-run validation
 * on those flagged sets. Knobs call ValidateChildElementsForParent to refresh the KnobList error,
 * and aggregator messages re-map or clear the announcement.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    /// <summary>
    /// Handle is called with VACFileChangeMode messages from whichever aggregator
    /// ZoneEventAggregator last subscribed the zone to.
    /// </summary>
    public class ZoneModel : DataElementModel, Caliburn.Micro.IHandle<VACFileChangeMode>
    {
        #region Constructor
        public ZoneModel()
        {
            ElementName = "Zones";
            _selectedProfile = string.Empty;
            _useWhenOnTrunkSystem = false;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Created empty on first read, so it never returns null even after null is assigned. A
        /// ZoneKnobModel casts its ParentModel to ZoneModel and counts the erroring knobs in this
        /// list whenever its own errors change.
        /// </summary>
        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.None)]
        [CompareProperty("Knobs Collections", 4, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> KnobList
        {
            get
            {
                if (_knobList == null)
                {
                    _knobList = new ObservableCollection<ChildDataElementModel>();
                }
                return _knobList;
            }
            set
            {
                _knobList = value;
            }
        }

        private ObservableCollection<ChildDataElementModel> _knobList;

        /// <summary>
        /// Each assignment re-runs ValidateLongName, which reports nothing until
        /// CurrentPersonalityModel is set.
        /// </summary>
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.X25_X75X100)]
        [CompareProperty("Long Name", 2, false, "", "", false)]
        public string LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                _longName = value;
                ValidateLongName();
            }
        }

        private string _longName;

        ///<summary>
        /// parsing VA data after saving personality
        /// </summary>
        public VoiceDataProgramInfo SelectedVA
        {
            get
            {
                return _selectedVA;
            }
            set
            {
                _selectedVA = value;
            }
        }

        private VoiceDataProgramInfo _selectedVA;

        /// <summary>
        /// E.g. Index 4 and Name "Alert" give "4 Alert"; empty when no announcement is selected.
        /// </summary>
        [CompareProperty("Voice Annunciation", 3, false, "", "", false)]
        [YamlSerialize]
        public string SelectedVAName
        {
            get
            {
                return (SelectedVA != null) ? string.Concat(SelectedVA.Index, " ", SelectedVA.Name) : string.Empty;
            }
        }

        [CompareProperty("Ignore Channel Knob", 6, false, "", "", false)]
        public bool IgnoreChannelKnob
        {
            get
            {
                return _ignorechannelknob;
            }
            set
            {
                _ignorechannelknob = value;
            }
        }

        private bool _ignorechannelknob;

        /// <summary>
        /// Only stored here; SetDefaultValues resets it to false and no code in this class sets it
        /// to true.
        /// </summary>
        [YamlSerialize]
        public bool IsZonesCountExceeded
        {
            get
            {
                return _isZonesCountExceeded;
            }
            set
            {
                _isZonesCountExceeded = value;
            }
        }

        private bool _isZonesCountExceeded;

        [Field(FieldName = "Selected Profile", SupportedRadios = ErrorHandlingForRadios.X25M_X75XG100)]
        [CompareProperty("Selected Profile", 5, false, "", "", false)]
        public string SelectedProfile
        {
            get
            {
                return _selectedProfile;
            }
            set
            {
                _selectedProfile = value;
            }
        }

        private string _selectedProfile;

        [YamlSerialize]
        public IVoiceAnnunciationUtility VoiceAnnunciationUtility { get; set; }

        /// <summary>
        /// Unsubscribes from the previous aggregator before subscribing to the new one, so the zone
        /// does not keep receiving messages from both; assigning null only detaches.
        /// </summary>
        [YamlSerialize]
        public IRPMEventAggregator ZoneEventAggregator
        {
            get { return _zoneEventAggregator; }
            set
            {
                if (_zoneEventAggregator != null)
                {
                    _zoneEventAggregator.Unsubscribe(this);
                }

                _zoneEventAggregator = value;
                if (_zoneEventAggregator != null)
                {
                    _zoneEventAggregator.Subscribe(this);
                }
            }
        }

        private IRPMEventAggregator _zoneEventAggregator;


        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.ALL)]
        [CompareProperty("Conventional - System", 6, true, "Name", "", false)]
        [YamlSerialize]
        public SystemModel SelectedSystemItem
        {
            get { return _selectedSystemItem; }
            set
            {
                // The RefID is synced before validation, and validation may then null the system
                // (and so the channel) when it is not conventional, setting the RefID to -1; only
                // afterwards are the flagged P25 group sets re-checked against the outcome.
                RegisterEvent(value, _selectedSystemItem, ValidateSelectedSystem);
                _selectedSystemItem = value;
                AssignRefIdOnSelectedSystem();
                ValidateSelectedSystem();
                ValidateP25GroupSetConvHome();
            }
        }

        private SystemModel _selectedSystemItem;

        /// <summary>
        /// -1 means no system. Only positive values are resolved against SystemsList, so setting 0
        /// or -1 leaves SelectedSystemItem unchanged.
        /// </summary>
        public int SelectedSystemRef
        {
            get
            {
                return _selectedSystemRef;
            }
            set
            {
                _selectedSystemRef = value;
                AssignSelectedSystemOnRefID();
            }
        }

        private int _selectedSystemRef;

        [Field(FieldName = "Channel", SupportedRadios = ErrorHandlingForRadios.ALL)]
        [YamlSerialize]
        public ChildDataElementModel SelectedChannelItem
        {
            get { return _selectedChannelItem; }
            set
            {
                _selectedChannelItem = value;
                AssignRefIdOnSelectedChannel();
                // Channel validation is skipped when no system is chosen or when the system's
                // runtime type name is exactly "RPM2_ViewModel.BeOnSystem", compared as a string;
                // the flagged P25 group sets are re-checked either way.
                if (SelectedSystemItem != null && (SelectedSystemItem.GetType().ToString() != "RPM2_ViewModel.BeOnSystem"))
                {
                    ValidateSelectedChannel();
                }
                ValidateP25GroupSetConvHome();
            }
        }

        private ChildDataElementModel _selectedChannelItem;

        /// <summary>
        /// As with SelectedSystemRef, only positive values are resolved, and only within the
        /// currently selected system's set.
        /// </summary>
        public int SelectedChannelGroupRef
        {
            get
            {
                return _selectedChannelRef;
            }
            set
            {
                _selectedChannelRef = value;
                AssignSelectedChannelOnRefID();
            }
        }

        private int _selectedChannelRef;

        [CompareProperty("UseWhenOnTrunkSystem", 7, false, "", "", false)]
        [Field(FieldName = "UseWhenOnTrunkSystem", SupportedRadios = ErrorHandlingForRadios.ALL)]
        public bool UseWhenOnTrunkSystem
        {
            get { return _useWhenOnTrunkSystem; }
            set
            {
                _useWhenOnTrunkSystem = value;
            }
        }

        private bool _useWhenOnTrunkSystem;
        #endregion Properties

        #region Methods

        /// <summary>
        /// Assign Ref ID on Selected system
        /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            // -1 marks no system here, while ZoneKnobModel writes 0 for the same case.
            _selectedSystemRef = (_selectedSystemItem == null) ? -1 : _selectedSystemItem.RefID;
        }

        /// <summary>
        /// Assign Ref ID on Selected channel
        /// </summary>
        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = (_selectedChannelItem == null) ? -1 : _selectedChannelItem.RefID;
        }

        /// <summary>
        /// Assign Selected System on RefID
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            // A ref not above 0 changes nothing, e.g. the -1 left by SetDefaultValues. A positive
            // ref with no match in SystemsList yields null, which validation then reports if a
            // flagged emergency home set exists.
            if (CurrentPersonalityModel != null && _selectedSystemRef > 0)
            {
                var selectedSystem = (from a in CurrentPersonalityModel.SystemsList where a.RefID == _selectedSystemRef select a).ToList();
                _selectedSystemItem = selectedSystem.Count() > 0 ? selectedSystem[0] as SystemModel : null;
                RegisterEvent(_selectedSystemItem, null, ValidateSelectedSystem);
                ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// Assign Selected Channel on RefID
        /// </summary>
        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_selectedChannelRef > 0)
                {
                    // If the system is unresolved or has no set, the channel field is kept, but
                    // both validations still run against it.
                    if (_selectedSystemItem != null && _selectedSystemItem.SystemsSet != null)
                    {
                        var selectedChannel = (from a in _selectedSystemItem.SystemsSet.ListOfChannelOrGroup where a.RefID == _selectedChannelRef select a).ToList();
                        _selectedChannelItem = selectedChannel.Count() > 0 ? selectedChannel[0] : null;
                        RegisterEvent(_selectedChannelItem, null, ValidateSelectedChannel);
                    }
                    ValidateSelectedChannel();
                    ValidateP25GroupSetConvHome();
                }
            }
        }

        /// <summary>
        /// To validate whether the system is selected properly
        /// </summary>
        public void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedSystemItem");
                bool isSetError = false;
                string propertyName = string.Empty;
                string message = string.Empty;
                string ctrlName = string.Empty;
                ErrorHandlingForRadios errorSupportedList = ErrorHandlingForRadios.ALL;
                if (_selectedSystemItem != null)
                {
                    // A system that left SystemsList, or of any type other than CONVENTIONAL or
                    // P25CONVSYS (e.g. a P25TRKSYS system), is dropped; its channel is then
                    // cleared through the setter, so the channel RefID also becomes -1.
                    if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystemItem) || 
                        (_selectedSystemItem.Type != ModelSystemType.CONVENTIONAL && _selectedSystemItem.Type != ModelSystemType.P25CONVSYS))
                    {
                        RegisterEvent(null, _selectedSystemItem, ValidateSelectedSystem);
                        _selectedSystemItem = null;
                        _selectedSystemRef = -1;
                        SelectedChannelItem = null;
                    }
                }
                else
                {
                    // With no system a channel cannot be resolved, so any leftover channel is
                    // cleared.
                    if (_selectedChannelItem != null)
                    {
                        SelectedChannelItem = null;
                    }
                }

                // Additional required validation for conventional system
                bool isP25ConvEmerHomeChannelAvailable = false;
                if (CurrentPersonalityModel.GetSets<P25GroupSetModel>() != null)
                {
                    isP25ConvEmerHomeChannelAvailable = CurrentPersonalityModel.GetSets<P25GroupSetModel>().Any(a => a.IsConvEmerHomeSys);
                }

                // If system is not configured in Zone, it is set to all systems. In this case channel must be set for Emer home channel to be valid. As there is no way to verify whether it is a emergency home channel without selecting both the system and the channel.
                if (_selectedSystemItem == null && isP25ConvEmerHomeChannelAvailable)
                {
                    isSetError = true;
                    propertyName = "SelectedSystemItem";
                    ctrlName = "cmboSystemHeader";
                    message = string.Format(Translate.Translate("UseconvEmerSystem").ToString());
                }

                if (isSetError)
                {
                    if (propertyName != string.Empty)
                    {
                        SetDataError(propertyName, message, ctrlName, errorSupportedList, false);
                    }
                }
                ValidateSelectedChannel();
            }
        }

        /// <summary>
        /// Re-runs ValidateIsConvEmerHomeSys on every P25 group set flagged IsConvEmerHomeSys, so
        /// those sets re-check themselves after this zone's system or channel changes.
        /// </summary>
        public void ValidateP25GroupSetConvHome()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.GetSets<P25GroupSetModel>().Where(a => a.IsConvEmerHomeSys).ToList().ForEach(a =>
                {
                    a.ValidateIsConvEmerHomeSys();
                });
            }
        }

        /// <summary>
        /// To validate whether the channel is selected properly
        /// </summary>
        public void ValidateSelectedChannel()
        {
            // Order: drop a channel not found in the system's set, then check the selection for a
            // visible system, then flag the case where both are empty. For a hidden system the
            // required-channel checks are skipped.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedChannelItem");
                ErrorHandlingForRadios errorSupportedList = ErrorHandlingForRadios.ALL;
                if (_selectedChannelItem != null && _selectedSystemItem != null &&
                    _selectedSystemItem.SystemsSet != null && !_selectedSystemItem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannelItem))
                {
                    RegisterEvent(null, _selectedChannelItem, ValidateSelectedChannel);
                    _selectedChannelItem = null;
                }

                // Additional required validation for conventional system
                if (_selectedSystemItem != null && _selectedSystemItem.IsHidden == false)
                {
                    // A visible system needs a named channel from its own set: a system without a
                    // set, or a channel outside it, clears the channel and reports it as required;
                    // a channel that has an error of its own is reported with ChannelErrMsg; no
                    // channel or an unnamed one is reported as required.
                    if (_selectedChannelItem != null && !string.IsNullOrEmpty(_selectedChannelItem.Name))
                    {
                        if (_selectedSystemItem.SystemsSet == null)
                        {
                            _selectedChannelItem = null;
                            SetDataError("SelectedChannelItem", string.Format(Translate.Translate("EmerHomeChannelRequiredErrMsg").ToString()), "cmboChannelHeader", errorSupportedList, false);
                        }
                        else if (!_selectedSystemItem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannelItem))
                        {
                            _selectedChannelItem = null;
                            SetDataError("SelectedChannelItem", string.Format(Translate.Translate("EmerHomeChannelRequiredErrMsg").ToString()), "cmboChannelHeader", errorSupportedList, false);
                        }
                        else if (_selectedChannelItem.HasError)
                        {
                            SetDataError("SelectedChannelItem", string.Format(Translate.Translate("ChannelErrMsg").ToString()), "cmboChannelHeader", errorSupportedList, false);
                        }
                    }
                    else
                    {
                        SetDataError("SelectedChannelItem", string.Format(Translate.Translate("EmerHomeChannelRequiredErrMsg").ToString()), "cmboChannelHeader", errorSupportedList, false);
                    }
                }

                // Same flagged-set test as in ValidateSelectedSystem; GetSets returning null
                // counts as none flagged.
                bool isP25ConvEmerHomeChannelAvailable = false;
                if (CurrentPersonalityModel.GetSets<P25GroupSetModel>() != null)
                {
                    isP25ConvEmerHomeChannelAvailable = CurrentPersonalityModel.GetSets<P25GroupSetModel>().Any(a => a.IsConvEmerHomeSys);
                }

                // If both system and channel is not configured in zone, both systems and channels are assigned. At this case, emergency home channel is not selected, so error should ne displayed
                if (_selectedSystemItem == null && _selectedChannelItem == null && isP25ConvEmerHomeChannelAvailable)
                {
                    SetDataError("SelectedChannelItem", string.Format(Translate.Translate("UseconvEmerChannel").ToString()), "cmboChannelHeader", errorSupportedList, false);
                }
            }
        }

        /// <summary>
        /// Only zones found by name in ZonesList are checked: a zone with no knobs gets SetOneKnob,
        /// and one with any erroring knob gets KnobErr. Knobs call this when their own errors
        /// appear or clear. CurrentPersonalityModel is read without a null check, so it must be set
        /// before this runs.
        /// </summary>
        public override void ValidateChildElementsForParent()
        {
            RemoveError("KnobList");
            if (CurrentPersonalityModel.ZonesList.Where(a => a.Name == Name).Any())
            {
                if (KnobList.Count == 0)
                {
                    SetDataError("KnobList", Translate.Translate("SetOneKnob").ToString(), "ItemsCount");
                }
                else if (KnobList.Any(a => a.HasError))
                {
                    SetDataError("KnobList", Translate.Translate("KnobErr").ToString(), "ItemsCount");
                }
            }
        }

        /// <summary>
        /// Checks this zone's name against all zones in the personality, then refreshes the error
        /// details shown for it.
        /// </summary>
        public override void ValidateName<T>(T zone)
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.ValidateDataElementName(this, CurrentPersonalityModel.ZonesList.ToList(), 8);
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only long names raise no error. Otherwise both checks run and
        /// each can add an error under LongName: a name failing
        /// CommonFunctionalities.AtleastOneAlphaNumeric gets LongNameError, and one longer than
        /// CommonFunctionalities.LongNameLength gets the length message.
        /// </summary>
        private void ValidateLongName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LongName");
                if (_longName != null)
                {
                    if ((_longName.Length > 0 && !string.IsNullOrWhiteSpace(_longName)))
                    {
                        if (!CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                        {
                            SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName1");
                        }
                        if (_longName.Length > CommonFunctionalities.LongNameLength)
                        {
                            SetDataError("LongName", Translate.Translate("LongName").ToString(), "txtLongName1");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while no announcement is selected or no utility is set. On eVACFileChange
        /// the selection is re-pointed to the entry in IAudioFiles with the same Index, e.g. Index
        /// 4 stays Index 4 in the new file; if no entry matches, the old object is kept. On
        /// e437EnableStatusChange the selection is cleared.
        /// </summary>
        public void Handle(VACFileChangeMode FileChangeMode)
        {
            if (SelectedVA != null && VoiceAnnunciationUtility != null)
            {
                int index = SelectedVA.Index;
                ObservableCollection<VoiceDataProgramInfo> AudioFiles = VoiceAnnunciationUtility.IAudioFiles;
                if (FileChangeMode == VACFileChangeMode.eVACFileChange)
                {
                    foreach (VoiceDataProgramInfo SelectedVADataProgramInfo in AudioFiles)
                    {
                        if (SelectedVADataProgramInfo.Index == index)
                        {
                            SelectedVA = SelectedVADataProgramInfo;
                            break;
                        }
                    }
                }
                else if (FileChangeMode == VACFileChangeMode.e437EnableStatusChange)
                {
                    SelectedVA = null;
                }
            }
        }

        /// <summary>
        /// This function unregister the item to the event.
        /// </summary>
        internal override void UnRegisterAllEvents()
        {
            base.UnRegisterAllEvents();
            // The field keeps its value, so a later assignment to ZoneEventAggregator unsubscribes
            // once more before subscribing the new aggregator.
            if (_zoneEventAggregator != null)
            {
                _zoneEventAggregator.Unsubscribe(this);
            }
        }
        #endregion Methods

        #region Override Methods
        /// <summary>
        /// Announcement first, then system, then channel, because the channel lookup searches the
        /// resolved system's set.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            AssignVARef();
            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
        }

        /// <summary>
        /// Replaces SelectedVA with the entry of the same Index in the first toggling event's
        /// AudioDataList, tying the zone to the personality's own objects; if no entry matches, the
        /// selection becomes null. With no selection or an empty list nothing changes.
        /// </summary>
        public void AssignVARef()
        {
            if (CurrentPersonalityModel != null)
            {
                VoiceAnnunciationModel VA = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
                if (VA != null && SelectedVA != null && VA.VATogglingEventsList != null && VA.VATogglingEventsList.Count > 0
                    && (VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList != null
                    && (VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Count > 0)
                {
                    _selectedVA = ((VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Where(a => a.Index == _selectedVA.Index)).FirstOrDefault();
                }
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateLongName();
        }

        /// <summary>
        /// Resets fields directly, bypassing the setters so no validation runs, with -1 for both
        /// RefIDs. The aggregator, by contrast, is assigned through its property, so the zone
        /// subscribes to the personality's aggregator.
        /// </summary>
        public override void SetDefaultValues()
        {
            _selectedChannelRef = -1;
            _selectedSystemRef = -1;
            _selectedChannelItem = null;
            _selectedSystemItem = null;
            _isZonesCountExceeded = false;

            if (CurrentPersonalityModel != null)
            {
                ZoneEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
            }
        }
        #endregion
    }
}
