/*
 * Wraps one EdacsGroupModel as a bindable group row inside an EDACS group set. Each editable
 * property writes to the model only after the owning EDACSGroupSet, through IsGlobalSetModified,
 * agrees that the change may be applied. A group is built in one of three ways: from a model, as a
 * copy of another group under a new NameHolder, or empty by adding a channel to the set found
 * through PersonalityDistributor. Group ID duplicate checks go out through the IsGroupIdPresent
 * event, which SubscribeEvents wires to the parent set, and come back through the event args'
 * Valid flag. Aggregator messages about name changes, voice annunciation files and scan options
 * refresh dependent bindings, and error-count changes update the incomplete state, which is
 * republished on the aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Error-tracking view model for a single EDACS group that handles three aggregator message
    /// types. It is marked at class level never to be YAML-serialized, and several members repeat
    /// that attribute.
    /// </summary>
    [DefaultMember("Item")]
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EDACSGroup : ErrorModelBase, IHandle<NameHolder>,
        IHandle<VACFileChangeMode>, IHandle<ScanOptionsViewModel>
    {
        /// <summary>
        /// Wraps an existing model. This constructor assigns no NameHolder and does not call
        /// SubscribeEvents, so IsGroupIdPresent has no handler from here until SubscribeEvents
        /// runs.
        /// </summary>
        public EDACSGroup(EdacsGroupModel set) : base(set)
        {
            try
            {
                // The model is assigned before InitControlValues, although that method fills only
                // the option lists and the lighting backing field.
                _currentEdacsGroupModel = set;
                // populate control values
                InitControlValues();
                // Holds the current audio file collection; Handle(VACFileChangeMode) replaces it
                // when the file set changes.
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
            }
            catch
            {
                // The base disposal runs before rethrowing because the caller never receives a
                // reference it could dispose itself.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Copy constructor that places a group under a new parent name holder. The model reference
        /// is shared with the source rather than cloned, so both view models edit the same
        /// EdacsGroupModel, and the option lists are shared the same way.
        /// </summary>
        public EDACSGroup(EDACSGroup copyGroup, NameHolder nameHolder) : base(copyGroup)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "EDACSGroup(const EDACSGroup^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)");
                // name holder
                _nameHolder = nameHolder;
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _currentEdacsGroupModel = copyGroup._currentEdacsGroupModel;
                _groupName = "";
                // Backing fields are copied one by one, but most properties read and write
                // CurrentEdacsGroupModel. The copies matter only where a field is read directly,
                // such as _groupId in ValidateGroupID and _inComplete in CheckInComplete.
                _Order = copyGroup._Order;
                _groupName = copyGroup._groupName;
                _groupId = copyGroup._groupId;
                _selectedVA = copyGroup._selectedVA;
                _isEncrypted = copyGroup._isEncrypted;
                _voiceMode = copyGroup._voiceMode;
                _selectedVoiceMode = copyGroup._selectedVoiceMode;
                _keyNumber = copyGroup._keyNumber;
                _vGEKeys = copyGroup._vGEKeys;
                _selectedVGEKey = copyGroup._selectedVGEKey;
                _transmit = copyGroup._transmit;
                _receive = copyGroup._receive;
                _calls = copyGroup._calls;
                _scanListMember = copyGroup._scanListMember;
                _scan = copyGroup._scan;
                _backLight = copyGroup._backLight;
                _alertTones = copyGroup._alertTones;
                _isGroupsCountReached = copyGroup._isGroupsCountReached;
                _groupIdIsDuplicate = copyGroup._groupIdIsDuplicate;
                _groupIDHavErr = copyGroup._groupIDHavErr;
                _enableGroupIdInfoTooltip = copyGroup._enableGroupIdInfoTooltip;
                _inComplete = copyGroup._inComplete;
                _intelligentLightings = copyGroup._intelligentLightings;
                _selectedIntelligentLighting = copyGroup._selectedIntelligentLighting;

                // Points the error panel at the new parent and at this object, then restores only
                // the source's additional error string on top of the defaults.
                SetDefaultErrorFields();
                _errorPanelFields._additionalErrorString = copyGroup._errorPanelFields._additionalErrorString;

                // Hands CopyErrorFromChild the source's parent guid and own guid, together with
                // the new parent guid, this group's Guid, the new parent object and this instance.
                CopyErrorFromChild(copyGroup._nameHolder._guid, copyGroup._guid, nameHolder._guid, Guid, nameHolder.@object, this);

                // Shows the new parent's current name in the error panel.
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                // The catch below calls base.Dispose directly, not this class's override, so
                // ReleaseResources would not run on failure. Subscribing as the last real step
                // keeps an earlier failure from leaving handlers attached.
                SubscribeEvents();

                Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "EDACSGroup(const EDACSGroup^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Parameterless constructor for new rows. It creates a fresh EdacsGroupModel under the
        /// owning set's model through AddChannel. It looks for that set first through the current
        /// personality view model's TempNameHolder and otherwise through the synopsis view model's
        /// ObjectHolder. If neither yields an EDACSGroupSet with a model, _currentEdacsGroupModel
        /// stays null.
        /// </summary>
        public EDACSGroup()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "EDACSGroup(void)");

                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    NameHolder nameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                    // This branch records the name holder but does not assign ParentObject; the
                    // other branch assigns Parent and ParentObject but no name holder.
                    _nameHolder = nameHolder;
                    EDACSGroupSet parentSet = nameHolder.@object as EDACSGroupSet;
                    if (parentSet != null && parentSet.CurrentEdacsGroupSetModel != null)
                    {
                        EdacsGroupModel currentChannel = CurrentPersonalityModel.AddChannel<EdacsGroupModel>(parentSet.CurrentEdacsGroupSetModel, false);
                        _currentEdacsGroupModel = currentChannel;
                        currentChannel.CurrentPersonalityModel = null;
                        CurrentElement = _currentEdacsGroupModel;
                    }
                }
                else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
                {
                    EDACSGroupSet parentModel = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as EDACSGroupSet;
                    if (parentModel != null && parentModel.CurrentEdacsGroupSetModel != null)
                    {
                        Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
                        ParentObject = parentModel;

                        EdacsGroupModel currentChannel = CurrentPersonalityModel.AddChannel<EdacsGroupModel>(parentModel.CurrentEdacsGroupSetModel, false);
                        _currentEdacsGroupModel = currentChannel;
                        currentChannel.CurrentPersonalityModel = null;
                        CurrentElement = _currentEdacsGroupModel;
                    }
                }
                // Runs whether or not a model was created, since it only builds option lists.
                InitControlValues();
                _vACollections = VoiceAnnunciationUtility.AudioFiles;

                Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "EDACSGroup(void)");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Called from Dispose on the explicit path; detaches everything SubscribeEvents attached.
        /// </summary>
        private void ReleaseResources()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "~EDACSGroup()");
            UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "~EDACSGroup()");
        }

        /// <summary>
        /// Raised by RaiseForGroupId. The handler attached in SubscribeEvents is the parent
        /// EDACSGroupSet's IsGroupIdPresent method, and it answers through the args' Valid flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsGroupIdPresent;

        /// <summary>
        /// Requires a non-null _nameHolder, because its object is read without a check.
        /// </summary>
        public void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "SubscribeEvents()");
            object currObject = _nameHolder.@object;
            // The parent is recognised by its ToString text before the cast. Only a name holder
            // whose object's ToString contains EDACSGroupSet gets the duplicate-ID handler; other
            // parents leave the event without one.
            if (currObject != null && currObject.ToString().Contains("EDACSGroupSet"))
            {
                IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(((EDACSGroupSet)_nameHolder.@object).IsGroupIdPresent);
            }
            // Error-count changes reported by the base class drive CheckInComplete through
            // ErrCountChanged.
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            // Registers this instance for the NameHolder, VACFileChangeMode and
            // ScanOptionsViewModel messages handled below.
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "SubscribeEvents()");
        }

        /// <summary>
        /// Mirror of SubscribeEvents, but it tolerates a null _nameHolder, so it can run while
        /// disposing a group that never received one.
        /// </summary>
        public void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "UnSubscribeEvents()");
            NameHolder nameHolder = _nameHolder;
            if (nameHolder != null)
            {
                object currObject = nameHolder.@object;
                if (currObject != null && currObject.ToString().Contains("EDACSGroupSet"))
                {
                    // Removing a newly created delegate works because delegate equality compares
                    // target object and method. This detaches the earlier handler as long as the
                    // name holder still points at the same set.
                    IsGroupIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(((EDACSGroupSet)_nameHolder.@object).IsGroupIdPresent);
                }
            }
            IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "UnSubscribeEvents()");
        }

        /// <summary>
        /// Makes bindings re-read EnableGroupIdInfo, whose getter reruns the duplicate check. This
        /// lets callers refresh this row's warning after IDs elsewhere change.
        /// </summary>
        public void RefreshGroupIdInfo()
        {
            RaisePropertyChanged("EnableGroupIdInfo");
        }

        /// <summary>
        /// Fills the error panel with this group's defaults: the element label, the parent's name,
        /// guid and object from the name holder, and this object as the child. The name holder's
        /// object must be an ErrorModelBase, because its IsGlobelSet flag is copied through a
        /// direct cast.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "SetDefaultErrorFields()");
            string errEle = "EDACS Group";
            _errorPanelFields.Element = errEle;

            NameHolder nh = _nameHolder;
            if (nh != null)
            {
                _errorPanelFields.Name = nh._currentName;
                _errorPanelFields.Guid = nh._guid;
                _errorPanelFields.ErrObject = nh.@object;
                IsGlobelSet = ((ErrorModelBase)nh.@object).IsGlobelSet;
            }
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            // Default additional text; the copy constructor overwrites it with the source's value
            // right after this call.
            _errorPanelFields.AdditionalErrorString = " for Group 0000";
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "All";
            _errorPanelFields.RadioType = "";
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "SetDefaultErrorFields()");
        }

        /// <summary>
        /// Any scan options message only refreshes IsMinimizeScanEnable; the message itself is not
        /// read.
        /// </summary>
        public virtual void Handle(ScanOptionsViewModel ScanOptions)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(ScanOptionsViewModel ScanOptions)");
            NotifyOfPropertyChange("IsMinimizeScanEnable");
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(ScanOptionsViewModel ScanOptions)");
        }

        /// <summary>
        /// Keeps the voice annunciation selection consistent when the file set changes. The
        /// selected preset's Index is captured, the collection is replaced, and SelectedVA is
        /// re-announced. The getter resolves the model's stored Index against the new collection,
        /// so an index that still exists rebinds to the new item. For example, with preset 3
        /// selected and a new file lacking index 3, SelectedVA becomes null and SelectedVAName
        /// becomes empty.
        /// </summary>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(VACFileChangeMode FileChangeMode)");
            NotifyOfPropertyChange("IsVAOptEnable");
            if (SelectedVA != null)
            {
                int selectedPresetIndex = SelectedVA.Index;
                ObservableCollection<VoiceDataProgramInfo> getVACollection = VoiceAnnunciationUtility.AudioFiles;
                // This has an effect only while an import is in progress, as the SelectedVAName
                // setter shows.
                SelectedVAName = "";
                // The matching item is stored in the _selectedVA field only when files are added;
                // other modes skip the search.
                if (FileChangeMode == VACFileChangeMode.eAddFileToTool)
                {
                    foreach (VoiceDataProgramInfo item in getVACollection)
                    {
                        if (item.Index == selectedPresetIndex)
                        {
                            _selectedVA = item;
                            break;
                        }
                    }
                }
                VACollections = getVACollection;
                NotifyOfPropertyChange("SelectedVA");
            }
            else
            {
                // With nothing selected, the collection is simply replaced.
                VACollections = VoiceAnnunciationUtility.AudioFiles;
            }
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(VACFileChangeMode FileChangeMode)");
        }

        /// <summary>
        /// Reacts to name-holder broadcasts. When the message equals the held name holder under
        /// NameHolder's Equals, the reference is replaced and the error panel takes the new current
        /// name. Messages for other holders are ignored.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(NameHolder^ nameHolder)");
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "Handle(NameHolder^ nameHolder)");
        }

        /// <summary>
        /// Raises event for Group Id
        /// </summary>
        /// <param name="value">int value to be validated</param>
        /// <returns>Valid or not</returns>
        private bool RaiseForGroupId(int value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "RaiseForGroupId(int value)");
            int groupId = value;
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(groupId.ToString());
            // The delegate is copied into a local before the null check, so an unsubscription
            // between the check and the call cannot lead to invoking null.
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = IsGroupIdPresent;
            if (handler != null)
            {
                handler(this, args);
            }
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "RaiseForGroupId(int value)");
            // With no handler attached, the result is whatever Valid the args were constructed
            // with. ValidateDuplicateGroupID reads a false result as a duplicate.
            return args.Valid;
        }

        /// <summary>
        /// Displays CurrentEdacsGroupModel.Order masked to four digits by ConvertToMaskedNumber.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Group Number", 6, false, "", "", false)]
        [DefaultValue("0001")]
        public string Order
        {
            get
            {
                return CommonFunctionalities.ConvertToMaskedNumber(CurrentEdacsGroupModel.Order, 4);
            }
            set
            {
                // This pattern is shared by the editable properties below. With no ParentObject
                // the change is always applied. Otherwise the parent EDACSGroupSet's
                // IsGlobalSetModified, given the old and new values, decides, and a false answer
                // leaves the model unchanged and raises no notification. A non-null ParentObject
                // must be an EDACSGroupSet, since it is cast directly.
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.Order, value))
                {
                    if (value == null || value == "")
                    {
                        CurrentEdacsGroupModel.Order = "0";
                    }
                    CurrentEdacsGroupModel.Order = value;
                    NotifyOfPropertyChange("Order");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : ChannelName
        * DESCRIPTION : Getter/setter method for Channel Name
        *********************************************************************************/
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Group Name", 7, false, "", "", false)]
        public string ChannelName
        {
            get
            {
                return CurrentEdacsGroupModel.Name;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.ChannelName, value))
                {
                    // Names are stored in upper case and null becomes empty, so an input of grp a
                    // is stored as GRP A.
                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.ToUpper();
                    }
                    if (value == null)
                    {
                        CurrentEdacsGroupModel.Name = "";
                    }
                    else
                    {
                        CurrentEdacsGroupModel.Name = value;
                    }
                    // InComplete is re-announced along with ChannelName because InComplete reads
                    // the model's HasError.
                    NotifyOfPropertyChange("InComplete");
                    RaisePropertyChanged("ChannelName");
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new EDACSGrpSetEvent(this));
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsEnableIncrementGrpId
        * DESCRIPTION : Getter method for GrpId Filed
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementGrpId
        {
            // Enabled while GroupId is numeric and below 2048: 2047 can be incremented, 2048
            // cannot. Empty or non-numeric IDs disable it.
            get
            {
                if (!string.IsNullOrEmpty(GroupId) && bRule.ValidateOnlyNumerics(GroupId))
                {
                    if (Convert.ToDouble(GroupId) >= 2048)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsEnableDecrementGrpId
        * DESCRIPTION : Getter method for GrpId Filed
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementGrpId
        {
            // Enabled for numeric IDs other than 0 and 1 and not above 2048. So 2 through 2048 can
            // be decremented, while 1, 0 and 2049 cannot. Empty or non-numeric IDs disable it.
            get
            {
                if (!string.IsNullOrEmpty(GroupId) && bRule.ValidateOnlyNumerics(GroupId))
                {
                    if (Convert.ToDouble(GroupId) != 1 && Convert.ToDouble(GroupId) != 0 && !(Convert.ToDouble(GroupId) > 2048))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : GroupId
        * DESCRIPTION : Getter/setter method for GrpId Filed
        *********************************************************************************/
        public string GroupId
        {
            get
            {
                return CurrentEdacsGroupModel.GroupId;
            }
            set
            {
                // The ID is stored as the raw string with no range check. Its limits show up
                // through the increment, decrement and EnableGroupIdInfo getters, which bindings
                // re-read after the notifications below.
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.GroupId, value))
                {
                    CurrentEdacsGroupModel.GroupId = value;
                    RaisePropertyChanged("IsEnableIncrementGrpId");
                    RaisePropertyChanged("IsEnableDecrementGrpId");
                    NotifyOfPropertyChange("EnableGroupIdInfo");
                    RaisePropertyChanged("GroupId");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsBacklightEnable
        * DESCRIPTION : Getter method for Backlight Enable
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBacklightEnable
        {
            // Disabled on the global set page; otherwise enabled only for the six radio IDs
            // compared below.
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return false;
                }
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxHHD7) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxHH) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxPh7) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxMC) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxx) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxMd)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : BacklightTooltip
        * DESCRIPTION : Getter method for Backlight Tooltip
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string BacklightTooltip
        {
            // Tooltip built from four translated strings joined with line breaks and commas.
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() +
                    "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + ", " + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString();
            }
        }

        /*********************************************************************************
        * TYPE : Public  Method
        * NAME : ValidateGroupID()
        * DESCRIPTION : Validate for GroupID control
        *********************************************************************************/
        public void ValidateGroupID()
        {
            // Clears the _groupIDHavErr flag and refreshes EnableGroupIdInfo. It reads the
            // _groupId backing field rather than the model's GroupId.
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "ValidateGroupID()");
            if (!string.IsNullOrEmpty(_groupId) && bRule.ValidateOnlyNumerics(_groupId))
            {
                Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_groupId));
            }
            _groupIDHavErr = false;
            NotifyOfPropertyChange("EnableGroupIdInfo");
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "ValidateGroupID()");
        }

        /*********************************************************************************
        * TYPE : Public  Method
        * NAME : ValidateDuplicateGroupID()
        * DESCRIPTION : Validate for GroupID duplicate values
        *********************************************************************************/
        public void ValidateDuplicateGroupID()
        {
            // Three cases all count as not duplicate: a GroupId error equal to the translated
            // GrpIdEDACSMsg text, an empty ID, or a non-numeric ID. So the duplicate warning is
            // never raised on top of those conditions.
            if (CurrentEdacsGroupModel.HasPropertyError("GroupId") == RPM2_Utilities.Translator.Translate.Translate("GrpIdEDACSMsg").ToString() ||
                string.IsNullOrEmpty(CurrentEdacsGroupModel.GroupId) || !bRule.ValidateOnlyNumerics(CurrentEdacsGroupModel.GroupId))
            {
                _groupIdIsDuplicate = false;
            }
            else
            {
                // The ID is converted through the local culture and truncated to int before the
                // parent set is asked; empty or non-numeric IDs are handled by the branch above.
                int value = (int)Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(CurrentEdacsGroupModel.GroupId));
                // The parent set's answer decides the flag: Valid false marks the ID as duplicate,
                // Valid true clears it.
                if (!RaiseForGroupId(value))
                {
                    _groupIdIsDuplicate = true;
                }
                else
                {
                    _groupIdIsDuplicate = false;
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : UseGroupIdZero
        * DESCRIPTION : Getter/setter method for UseGroupIdZero field
        *********************************************************************************/
        [DefaultValue(false)]
        public bool UseGroupIdZero
        {
            get
            {
                return _useGroupIdZero;
            }
            // The change is gated by CheckAndUpdateForGroupsValue, which consults the set held in
            // the error panel rather than ParentObject.
            set
            {
                if (CheckAndUpdateForGroupsValue(_useGroupIdZero, value))
                {
                    _useGroupIdZero = value;
                    // Turning the option on forces GroupId to 0, which also disables decrement.
                    // Turning it off reassigns GroupId to itself, so its setter reruns the gate
                    // and re-announces the ID-dependent properties.
                    if (value)
                        GroupId = "0";
                    else
                        GroupId = GroupId;

                    RaisePropertyChanged("UseGroupIdZero");
                    RaisePropertyChanged("EnableGroupIdInfo");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : EnableGroupIdInfo
        * DESCRIPTION : Getter method for EnableGroupIdInfo
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableGroupIdInfo
        {
            // This getter has side effects. Every read reruns ValidateDuplicateGroupID and, on a
            // duplicate, sets the translated warning tooltip. When no duplicate is found, the
            // tooltip keeps its previous text.
            get
            {
                ValidateDuplicateGroupID();
                if (_groupIdIsDuplicate)
                {
                    EnableGroupIdInfoTooltip = RPM2_Utilities.Translator.Translate.Translate("GrpIDWarnMsg").ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : EnableGroupIdInfoTooltip
        * DESCRIPTION : Getter/setter method for EnableGroupIdInfoTooltip
        *********************************************************************************/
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

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsEncrypted
        * DESCRIPTION : Getter/setter method for IsEncrypted field
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEncrypted
        {
            get
            {
                // Derived only from SelectedVoiceMode being Encrypted; the _isEncrypted field
                // written by the setter is not read here.
                return SelectedVoiceMode == "Encrypted" ? true : false;
            }
            set
            {
                _isEncrypted = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("IsEncrypted");
                }
                else
                {
                    RaisePropertyChanged("IsEncrypted");
                }
                // Self-assignment reruns the KeyNumber setter, including the parent-set gate and
                // its change notification.
                KeyNumber = KeyNumber;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : VoiceMode
        * DESCRIPTION : Getter/setter method for VoiceMode field
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> VoiceMode
        {
            // Mode choices built by InitControlValues: Analog, Unencrypted and Encrypted.
            get
            {
                return _voiceMode;
            }
            set
            {
                _voiceMode = value;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : SelectedVoiceMode
        * DESCRIPTION : Getter/setter method for SelectedVoiceMode field
        *********************************************************************************/
        [DefaultValue("")]
        public string SelectedVoiceMode
        {
            get
            {
                return CurrentEdacsGroupModel.SelectedVoiceMode;
            }
            set
            {
                bool status = true;
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.SelectedVoiceMode, value))
                {
                    CurrentEdacsGroupModel.SelectedVoiceMode = value;
                    // _validationflag selects NotifyOfPropertyChange instead of
                    // RaisePropertyChanged; within this class the flag is true only around the
                    // publish in ScanListMember.
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedVoiceMode");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedVoiceMode");
                    }
                    NotifyOfPropertyChange("IsEncrypted");
                    // After a change to Encrypted, KeyNumber is reassigned to itself so its setter
                    // reruns. Other modes leave KeyNumber untouched.
                    if (IsEncrypted == status && SelectedVoiceMode != null)
                    {
                        KeyNumber = KeyNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Key choices Key 1 through Key 7, built by InitControlValues; SelectedVGEKey keeps the
        /// chosen text in the model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> VGEKeys
        {
            get
            {
                return _vGEKeys;
            }
            set
            {
                _vGEKeys = value;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : SelectedVGEKey
        * DESCRIPTION : Getter/setter method for SelectedVGEKey field
        *********************************************************************************/
        [DefaultValue("")]
        public string SelectedVGEKey
        {
            get
            {
                return CurrentEdacsGroupModel.SelectedVGEKey;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.SelectedVGEKey, value))
                {
                    CurrentEdacsGroupModel.SelectedVGEKey = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedVGEKey");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedVGEKey");
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : KeyNumber
        * DESCRIPTION : Getter/setter method for KeyNumber
        *********************************************************************************/
        [DefaultValue(0)]
        public int KeyNumber
        {
            get
            {
                return CurrentEdacsGroupModel.KeyNumber;
            }
            // Stored as an int in the model with no range check here, behind the same parent-set
            // gate.
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.KeyNumber, value))
                {
                    CurrentEdacsGroupModel.KeyNumber = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("KeyNumber");
                    }
                    else
                    {
                        RaisePropertyChanged("KeyNumber");
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : Transmit
        * DESCRIPTION : Getter/setter method for Transmit
        *********************************************************************************/
        [DefaultValue(false)]
        public bool Transmit
        {
            get
            {
                return CurrentEdacsGroupModel.Transmit;
            }
            set
            {
                // The boolean flags from here through AlertTones follow the same gate and raise
                // only their own notification. ScanListMember adds one extra step.
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.Transmit, value))
                {
                    CurrentEdacsGroupModel.Transmit = value;
                    RaisePropertyChanged("Transmit");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : Receive
        * DESCRIPTION : Getter/setter method for Receive
        *********************************************************************************/
        [DefaultValue(false)]
        public bool Receive
        {
            get
            {
                return CurrentEdacsGroupModel.Receive;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.Receive, value))
                {
                    CurrentEdacsGroupModel.Receive = value;
                    RaisePropertyChanged("Receive");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : Calls
        * DESCRIPTION : Getter/setter method for Calls
        *********************************************************************************/
        [DefaultValue(false)]
        public bool Calls
        {
            get
            {
                return CurrentEdacsGroupModel.Calls;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.Calls, value))
                {
                    CurrentEdacsGroupModel.Calls = value;
                    RaisePropertyChanged("Calls");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : ScanListMember
        * DESCRIPTION : Getter/setter method for ScanListMember
        *********************************************************************************/
        [DefaultValue(false)]
        public bool ScanListMember
        {
            get
            {
                return CurrentEdacsGroupModel.ScanListMember;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.ScanListMember, value))
                {
                    CurrentEdacsGroupModel.ScanListMember = value;
                    // When minimize-scan is in effect and the group leaves the scan list, an
                    // EDACSGrpSetEvent is published with _validationflag set true. Setters on this
                    // group that handlers run during the publish therefore take the
                    // NotifyOfPropertyChange path, and the flag is cleared afterwards. Joining the
                    // scan list publishes nothing.
                    if (IsMinimizeScanEnable && value == false)
                    {
                        _validationflag = true;
                        _eventAggregator.Publish(new EDACSGrpSetEvent(this));
                        _validationflag = false;
                    }
                    RaisePropertyChanged("ScanListMember");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : Scan
        * DESCRIPTION : Getter/setter method for Scan
        *********************************************************************************/
        [DefaultValue(false)]
        public bool Scan
        {
            get
            {
                return CurrentEdacsGroupModel.Scan;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.Scan, value))
                {
                    CurrentEdacsGroupModel.Scan = value;
                    RaisePropertyChanged("Scan");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : BackLight
        * DESCRIPTION : Getter/setter method for BackLight
        *********************************************************************************/
        [DefaultValue(false)]
        public bool BackLight
        {
            get
            {
                return CurrentEdacsGroupModel.BackLight;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.BackLight, value))
                {
                    CurrentEdacsGroupModel.BackLight = value;
                    RaisePropertyChanged("BackLight");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : AlertTones
        * DESCRIPTION : Getter/setter method for AlertTones
        *********************************************************************************/
        [DefaultValue(false)]
        public bool AlertTones
        {
            get
            {
                return CurrentEdacsGroupModel.AlertTones;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.AlertTones, value))
                {
                    CurrentEdacsGroupModel.AlertTones = value;
                    RaisePropertyChanged("AlertTones");
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : InComplete
        * DESCRIPTION : Getter method for InComplete field
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Reads the model's HasError directly; CheckInComplete uses the _inComplete field
                // only to detect changes.
                return CurrentElement.HasError;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsSupportedRadioType
        * DESCRIPTION : Getter method for IsSupportedRadioType
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // False on the global set page. Otherwise true for the nine radio IDs compared
                // below, or for any radio that CommonFunctionalities.IsXLType accepts.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return false;
                }
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxMd) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxx5020M5) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxx7060) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxHHD7) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxHH) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxPh) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxPh7) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxxMC) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.eCapMaxx) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Publishes this group on the aggregator and re-announces InComplete only when the
        /// presence of errors differs from the remembered _inComplete flag. For example, with
        /// _inComplete false and two entries in _errors, the count maps to 1, the flag becomes
        /// true, and one publish happens. A later call with the same errors finds no difference and
        /// does nothing.
        /// </summary>
        public void CheckInComplete()
        {
            int errorCntBfr, errorCntAfr;

            // Error counts are reduced to 0 or 1 so they can be compared with the boolean flag.
            if (null != _errors && _errors.Count > 0)
            {
                errorCntBfr = 1;
            }
            else
            {
                errorCntBfr = 0;
            }

            if ((_inComplete ? 1 : 0) != errorCntBfr)
            {
                if (null != _errors && _errors.Count > 0)
                {
                    errorCntAfr = 1;
                }
                else
                {
                    errorCntAfr = 0;
                }

                _inComplete = errorCntAfr != 0;
                _eventAggregator.Publish(this);
                RaisePropertyChanged("InComplete");
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsVAOptEnable
        * DESCRIPTION : Getter method for IsVAOptEnable
        *********************************************************************************/
        public bool IsVAOptEnable
        {
            get
            {
                // False on the global set page. Otherwise true only when the voice annunciation
                // option exists and is enabled and the utility's FilePath is neither null nor
                // empty.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return false;
                }
                VoiceAnnunciationModel currentVAMdoel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.eVoiceAnnunciation);
                if (currentVAMdoel != null && currentVAMdoel.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsMinimizeScanEnable
        * DESCRIPTION : Getter method for Scan control
        *********************************************************************************/
        public bool IsMinimizeScanEnable
        {
            get
            {
                // The scan option is fetched before the page check, so CurrentPersonalityModel is
                // read in every case. The result is true on the global set page or when
                // MinimizeScanData is set.
                ScanModel scanModel = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.eScan);
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return true;
                }
                if (scanModel != null && scanModel.MinimizeScanData)
                {
                    return true;
                }
                return false;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : SelectedVA
        * DESCRIPTION : Getter/setter method for Selected VA Index value
        *********************************************************************************/
        public VoiceDataProgramInfo SelectedVA
        {
            get
            {
                // Resolves the selection by Index against the current collection, so the result is
                // an item of VACollections, not the object stored in the model. It is null when
                // there is no collection, no stored selection or no item with that Index.
                ObservableCollection<VoiceDataProgramInfo> vaCollectionList = _vACollections;
                if (vaCollectionList != null)
                {
                    foreach (VoiceDataProgramInfo current in vaCollectionList)
                    {
                        if (CurrentEdacsGroupModel.SelectedVA != null && CurrentEdacsGroupModel.SelectedVA.Index == current.Index)
                        {
                            return current;
                        }
                    }
                }
                return null;
            }
            set
            {
                // When FireRaisePropertyChange is false, the parent-set gate is skipped and the
                // value is always stored.
                if (!FireRaisePropertyChange || ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.SelectedVA, value))
                {
                    CurrentEdacsGroupModel.SelectedVA = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedVA");
                        NotifyOfPropertyChange("SelectedVAName");
                    }
                    else
                    {
                        // SelectedVAName is derived from SelectedVA, so both are announced
                        // together.
                        RaisePropertyChanged("SelectedVA");
                        RaisePropertyChanged("SelectedVAName");
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : SelectedVAName
        * DESCRIPTION : Getter/setter method for Selected VA Name
        *********************************************************************************/
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Voice Annunciation", 9, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVAName
        {
            get
            {
                if (SelectedVA != null)
                {
                    // Formats as index, a space, then name, so preset 5 named Alpha shows as 5
                    // Alpha. It is empty when no selection resolves.
                    return SelectedVA.Index + " " + SelectedVA.Name;
                }
                return "";
            }
            set
            {
                // Acts only while an import is in progress. It matches presets by Name, takes the
                // first match, and writes the model directly, bypassing the parent-set gate and
                // notifications. At other times assignments are ignored.
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo current in VACollections)
                    {
                        if (current.Name == value)
                        {
                            CurrentEdacsGroupModel.SelectedVA = current;
                            break;
                        }
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : EnableVAToolTip
        * DESCRIPTION : Getter method for Enable Voice Annunciation checkbox Tool Tip
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableVAToolTip
        {
            get
            {
                return RPM2_Utilities.Translator.Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : VACollections
        * DESCRIPTION : Getter/setter method for VA Presets
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get
            {
                return _vACollections;
            }
            set
            {
                // Replacing the collection does not by itself re-announce SelectedVA;
                // Handle(VACFileChangeMode) does that separately.
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsScanMemberEnableBasedonPrority
        * DESCRIPTION : Getter/setter method for IsScanMemberEnableBasedonPrority
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsScanMemberEnableBasedonPrority
        {
            get
            {
                // False on the global set page. Otherwise true when this model is the parent set
                // model's first or second priority group, compared by reference. ParentModel must
                // be an EdacsGroupSetModel, since the result of the as cast is used without a null
                // check.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return false;
                }
                EdacsGroupSetModel parentSetModel = CurrentEdacsGroupModel.ParentModel as EdacsGroupSetModel;
                return parentSetModel.SelectedPriority1Group == CurrentEdacsGroupModel || parentSetModel.SelectedPriority2Group == CurrentEdacsGroupModel ? true : false;
            }
            set
            {
                // The stored field is not read by the getter. Assigning any value raises the
                // notification, after which bindings read the computed getter.
                _isScanMemberEnableBasedonPrority = value;
                NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsGlobalScan
        * DESCRIPTION : Getter method for IsGlobalscan
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGlobalScan
        {
            get
            {
                // True only when PersonalityDistributor has a synopsis view model that reports the
                // global set page.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IntelligentLightings
        * DESCRIPTION : Getter method for IntelligentLightings field
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> IntelligentLightings
        {
            get
            {
                // Lighting choices from CommonFunctionalities.GetIntelligentLighting, set in
                // InitControlValues; there is no setter.
                return _intelligentLightings;
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : SelectedIntelligentLighting
        * DESCRIPTION : Getter/setter method for SelectedIntelligentLighting field
        *********************************************************************************/
        [DefaultValue("White")]
        public string SelectedIntelligentLighting
        {
            get
            {
                // Reads the model, not the _selectedIntelligentLighting field that
                // InitControlValues fills.
                return CurrentEdacsGroupModel.SelectedIntelligentLighting;
            }
            set
            {
                if (ParentObject == null || ((EDACSGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsGroupModel.SelectedIntelligentLighting, value))
                {
                    CurrentEdacsGroupModel.SelectedIntelligentLighting = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedIntelligentLighting");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedIntelligentLighting");
                    }
                }
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IsDaytonaType
        * DESCRIPTION : Getter/setter method for IsDaytonaType
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDaytonaType
        {
            get
            {
                // True on the global set page or when the active radio ID passes IsXLType. The
                // setter ignores its value and only raises the notification.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return true;
                }
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? true : false;
            }
            set
            {
                NotifyOfPropertyChange("IsDaytonaType");
            }
        }

        /*********************************************************************************
        * TYPE : Public Property
        * NAME : IntelligentToolTip
        * DESCRIPTION : Getter method for Intelligent control Tool Tip
        *********************************************************************************/
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IntelligentToolTip
        {
            get
            {
                // Two translated strings joined by a line break.
                return RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        /// <summary>
        /// Read-only; only the constructors assign it, and every persisted property reads and
        /// writes through it.
        /// </summary>
        public EdacsGroupModel CurrentEdacsGroupModel
        {
            get
            {
                return _currentEdacsGroupModel;
            }
        }

        /// <summary>
        /// Represents ViewModel back ref to baseset VM.
        /// </summary>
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

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Builds the option lists from scratch on each call, replacing any lists held before:
        /// three voice modes, seven VGE keys, and the supported intelligent lightings. The lighting
        /// list must be non-empty, because its first entry is read by index and an empty list would
        /// throw.
        /// </summary>
        private void InitControlValues()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "InitControlValues()");
            List<string> intelligentLightings = new List<string>();
            // The list named intelligentLightings here becomes the voice-mode list; the lighting
            // list itself is built further down.
            _voiceMode = intelligentLightings;
            intelligentLightings.Add("Analog");
            _voiceMode.Add("Unencrypted");
            _voiceMode.Add("Encrypted");

            List<string> vGEKeys = new List<string>();
            _vGEKeys = vGEKeys;
            vGEKeys.Add("Key 1");
            _vGEKeys.Add("Key 2");
            _vGEKeys.Add("Key 3");
            _vGEKeys.Add("Key 4");
            _vGEKeys.Add("Key 5");
            _vGEKeys.Add("Key 6");
            _vGEKeys.Add("Key 7");
            _intelligentLightings = new List<string>();
            List<string> supportedLightings = CommonFunctionalities.GetIntelligentLighting();
            _intelligentLightings = supportedLightings;
            // Only the backing field gets the first lighting. The SelectedIntelligentLighting
            // property reads the model, which this method does not change.
            _selectedIntelligentLighting = supportedLightings[0];
            Logger.TraceExitMethod(Logger.ScreenType.LOGCFG_SCREEN_TYPE_1, "EDACSGroup", "InitControlValues()");
        }

        /// <summary>
        /// Handler that SubscribeEvents attaches to IsErrorCountChanged.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Extends the base error mapping with a Name entry listing ChannelName, the view-model
        /// property that exposes the model's Name.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["Name"] = new List<string>();
            _dataErrors["Name"].Add("ChannelName");
        }

        /// <summary>
        /// On an explicit call, ReleaseResources runs first and the base disposal runs in finally,
        /// so it still happens if unsubscribing throws. The finalizer path only calls the base
        /// disposal and leaves event wiring alone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool explicitCall)
        {
            if (explicitCall)
            {
                try
                {
                    ReleaseResources();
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

        /// <summary>
        /// Gate used by UseGroupIdZero; field is the current value and value the requested one. The
        /// parent set is taken from the error panel's ErrObject, which SetDefaultErrorFields copies
        /// from the name holder, and is recognised by its ToString text. With no such set the
        /// change is allowed; otherwise IsGlobalSetModified decides.
        /// </summary>
        private bool CheckAndUpdateForGroupsValue(bool field, bool value)
        {
            EDACSGroupSet currEdacsGroupSetModel = null;
            ErrorPanelFields errorFields = _errorPanelFields;
            if (errorFields != null && errorFields.ErrObject != null && _errorPanelFields.ErrObject.ToString().Contains("EDACSGroupSet"))
            {
                currEdacsGroupSetModel = (EDACSGroupSet)_errorPanelFields.ErrObject;
            }
            if (currEdacsGroupSetModel != null && !currEdacsGroupSetModel.IsGlobalSetModified(field, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Public flag that switches several setters from RaisePropertyChanged to
        /// NotifyOfPropertyChange; within this class it is true only while ScanListMember
        /// publishes.
        /// </summary>
        public bool _validationflag;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        private List<string> _intelligentLightings;
        private string _selectedIntelligentLighting;
        /// <summary>
        /// Most of the fields below are copied by the copy constructor, while the matching
        /// properties read and write CurrentEdacsGroupModel instead.
        /// </summary>
        private string _Order;
        private string _groupName;
        private string _groupId;
        /// <summary>
        /// UseGroupIdZero is held here, not in the model, and the copy constructor does not copy
        /// it.
        /// </summary>
        private bool _useGroupIdZero;
        private bool _isEncrypted;
        private List<string> _voiceMode;
        private string _selectedVoiceMode;
        private List<string> _vGEKeys;
        private string _selectedVGEKey;
        private int _keyNumber;
        private bool _transmit;
        private bool _receive;
        private bool _calls;
        private bool _scanListMember;
        private bool _scan;
        private bool _backLight;
        private bool _alertTones;
        private bool _isGroupsCountReached;
        /// <summary>
        /// Written by ValidateDuplicateGroupID and read by the EnableGroupIdInfo getter.
        /// </summary>
        private bool _groupIdIsDuplicate;
        private bool _groupIDHavErr;
        private bool _isScanMemberEnableBasedonPrority;
        private string _enableGroupIdInfoTooltip;
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;
        private VoiceDataProgramInfo _selectedVA;
        /// <summary>
        /// Last error state seen by CheckInComplete, used only to detect transitions.
        /// </summary>
        private bool _inComplete;
        private EdacsGroupModel _currentEdacsGroupModel;

        /// <summary>
        /// Reference to base set view model.
        /// </summary>
        private object _baseSetsViewmodel;
    }
}
