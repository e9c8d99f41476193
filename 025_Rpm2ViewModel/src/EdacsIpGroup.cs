/*
 * View model for one EDACS IP group inside an EdacsIpGroupSet. It wraps an EdacsIpGroupModel,
 * exposes its fields as bindable properties, and keeps the group's error-panel and checklist
 * state. A group is built in one of three ways: as a copy of another group under a new NameHolder,
 * around an existing model, or with no arguments, in which case it asks the parent set's model for
 * a new channel through AddChannel. Most setters first ask the parent set through
 * IsGlobalSetModified and write to the model only when it agrees. Duplicate group IDs are found by
 * raising IsGroupIdPresent, which the parent set answers through the arguments' Valid flag.
 * Aggregator messages refresh the affected properties, and disposal undoes SubscribeEvents through
 * UnSubscribeEvents.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// View class for EDACS IP Group
    /// </summary>
    [DefaultMember("Item")]
    public class EdacsIpGroup : ErrorModelBase, IHandle<NameHolder>, IHandle<VACFileChangeMode>, IHandle<ScanOptionsViewModel>
    {
        #region Members


        //To support deep copy for YAML persistor
        [YamlSerialize]
        public bool _showMessage;
        [YamlSerialize]
        public bool _grpIDMsgFlag;
        /// <summary>
        /// Chooses which notification SelectedVoiceMode, SelectedVA and SelectedIntelligentLighting
        /// raise after a change: NotifyOfPropertyChange while true, the base RaisePropertyChanged
        /// while false. ScanListMember sets it true only around a single publish.
        /// </summary>
        [YamlSerialize]
        public bool _validationflag;  //Added for the VA Enable/Disable Error panel working while saving the personality after making necessary changes in VA screen

        //Added for Key Bank while saving the personality after making necessary changes in Edacs Group screen
        [YamlSerialize]
        public bool _refreshflag;
        #endregion

        #region Defaults

        /// <summary>
        /// Holds the parent set. SubscribeEvents casts its object to EdacsIpGroupSet and
        /// SetDefaultErrorFields casts it to ErrorModelBase, so those calls need an object that
        /// converts to both types.
        /// </summary>
        [YamlSerialize]
        public NameHolder _nameHolder;
        List<string> _intelligentLightings;
        string _selectedIntelligentLighting;

        bool _inComplete;
        string _Order;
        string _longName;
        string _groupName;
        string _groupId;
        bool _useGroupIdZero;
        List<string> _keyBank;
        List<string> _keyValues;
        List<string> _voiceMode;
        string _selectedKeyBank;
        string _selectedVoiceMode;
        /// <summary>
        /// Result of the last ValidateDuplicateGroupID run. EnableGroupIdInfo reads it right after
        /// recomputing it.
        /// </summary>
        bool _groupIdIsDuplicate;
        /// <summary>
        /// When true, ValidateDuplicateGroupID skips the parent lookup and reports no duplicate. In
        /// this class it only receives a value from the copy constructor.
        /// </summary>
        bool _groupIDHavErr;
        bool _isGroupsCountReached;
        string _enableGroupIdInfoTooltip;
        string _useGroupIdZeroError;
        /// <summary>
        /// The list that SelectedVA searches. The model keeps its own VoiceDataProgramInfo, and
        /// that entry's Index is matched against this list.
        /// </summary>
        ObservableCollection<VoiceAnnunciationUtilities.VoiceDataProgramInfo> _vACollections;
        VoiceAnnunciationUtilities.VoiceDataProgramInfo _selectedVA;
        bool _transmit;
        bool _receive;
        bool _calls;
        bool _scanListMember;
        bool _scan;
        bool _backlight;
        bool _alertTones;
        bool _isScanMemberEnableBasedonPrority;
        #endregion
        /// <summary>
        /// Builds a copy of copyGroup under a new parent holder. Lists such as _voiceMode, _keyBank
        /// and _intelligentLightings are assigned by reference, so the copy and the source share
        /// the same List instances. The event aggregator is taken from the current personality view
        /// model, which must therefore be set.
        /// </summary>
        public EdacsIpGroup(EdacsIpGroup copyGroup, NameHolder nameHolder) : base(copyGroup)
        {
            try
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _nameHolder = nameHolder;
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _groupName = "";
                _Order = copyGroup._Order;
                _groupName = copyGroup._groupName;
                _groupId = copyGroup._groupId;
                _useGroupIdZero = copyGroup._useGroupIdZero;
                _grpIDMsgFlag = copyGroup._grpIDMsgFlag;
                _showMessage = copyGroup._showMessage;
                _groupIDHavErr = copyGroup._groupIDHavErr;
                _groupIdIsDuplicate = copyGroup._groupIdIsDuplicate;
                _enableGroupIdInfoTooltip = copyGroup._enableGroupIdInfoTooltip;
                _selectedVA = copyGroup._selectedVA;
                _transmit = copyGroup._transmit;
                _receive = copyGroup._receive;
                _calls = copyGroup._calls;
                _scanListMember = copyGroup._scanListMember;
                _scan = copyGroup._scan;
                _inComplete = copyGroup._inComplete;
                _alertTones = copyGroup._alertTones;
                _backlight = copyGroup._backlight;
                _voiceMode = copyGroup._voiceMode;
                _keyBank = copyGroup._keyBank;
                _isGroupsCountReached = copyGroup._isGroupsCountReached;
                _selectedKeyBank = copyGroup._selectedKeyBank;
                _selectedVoiceMode = copyGroup._selectedVoiceMode;
                _intelligentLightings = copyGroup._intelligentLightings;
                _selectedIntelligentLighting = copyGroup._selectedIntelligentLighting;
                // SetDefaultErrorFields resets AdditionalErrorString to the group 0000 text, so
                // the source's string is copied back afterwards. Swapping these two lines would
                // lose the source's text.
                SetDefaultErrorFields();
                _errorPanelFields._additionalErrorString = copyGroup._errorPanelFields._additionalErrorString;

                // Carries errors over from the source group. It is given the source's parent guid
                // and own guid, then the new parent guid, this object's Guid, the new parent
                // object and this object.
                CopyErrorFromChild(copyGroup._nameHolder._guid, copyGroup._guid, nameHolder._guid, Guid, nameHolder.@object, this);
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                // In this class only this constructor subscribes. It must run after _nameHolder
                // and _eventAggregator are set, because SubscribeEvents uses both.
                SubscribeEvents();
            }
            catch
            {
                // On any failure the base disposal runs and the exception is rethrown unchanged.
                // base.Dispose is called directly, so this class's Dispose override and its
                // UnSubscribeEvents do not run.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Wraps an existing model: it stores the model, fills the key bank, voice mode and
        /// intelligent lighting lists, and takes the current audio file list. It does not set
        /// _nameHolder and does not subscribe to events.
        /// </summary>
        public EdacsIpGroup(RPM2_Model.EdacsIpGroupModel set)
            : base(set)
        {
            try
            {
                _currentEdacsIPGroupModel = set;
                InitControlValues();
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _groupName = "";
                _showMessage = false;
                _grpIDMsgFlag = true;
            }
            catch
            {
                // Same cleanup as the copy constructor: base disposal, then rethrow.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// EdacsIpGroup Constructor
        /// </summary>
        public EdacsIpGroup()
        {
            try
            {
                Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "EdacsIpGroup()" });
                // The parent set is found in one of two ways. A pending TempNameHolder on the
                // personality view model wins. Otherwise the synopsis view model's ObjectHolder is
                // used. If neither yields an EdacsIpGroupSet with a model, no model is created and
                // CurrentEdacsIPGroupModel stays null.
                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    NameHolder tempNameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                    _nameHolder = tempNameHolder;
                    EdacsIpGroupSet edacsGroupSet = tempNameHolder.@object as EdacsIpGroupSet;
                    if (edacsGroupSet != null && edacsGroupSet.CurrentIPEdacsGroupSetModel != null)
                    {
                        // AddChannel creates the new group model under the parent set's model. The
                        // new model's CurrentPersonalityModel is then cleared, and the model
                        // becomes CurrentElement, which InComplete reads.
                        RPM2_Model.EdacsIpGroupModel edacsGroupMdl = CurrentPersonalityModel.AddChannel<RPM2_Model.EdacsIpGroupModel>(edacsGroupSet.CurrentIPEdacsGroupSetModel, false);
                        _currentEdacsIPGroupModel = edacsGroupMdl;
                        edacsGroupMdl.CurrentPersonalityModel = null;
                        CurrentElement = this._currentEdacsIPGroupModel;
                    }
                }
                else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
                {
                    EdacsIpGroupSet edacsGroupSet = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as EdacsIpGroupSet;
                    if (edacsGroupSet != null && edacsGroupSet.CurrentIPEdacsGroupSetModel != null)
                    {
                        // Within this constructor only this branch sets Parent and ParentObject.
                        // This makes later setter changes go through the set's
                        // IsGlobalSetModified.
                        this.Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
                        this.ParentObject = edacsGroupSet;
                        EdacsIpGroupModel edacsGroupMdl =CurrentPersonalityModel.AddChannel<RPM2_Model.EdacsIpGroupModel>(edacsGroupSet.CurrentIPEdacsGroupSetModel, false);
                        _currentEdacsIPGroupModel = edacsGroupMdl;
                        edacsGroupMdl.CurrentPersonalityModel = null;
                        CurrentElement = this._currentEdacsIPGroupModel;
                    }
                }
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                // Runs whichever branch was taken, so the lists are filled even when no model
                // could be created.
                InitControlValues();
                Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "EdacsIpGroup()" });
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Releases the event subscriptions when the object is disposed
        /// </summary>
        private void ReleaseResources()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "~EdacsIpGroup()" });

            // In this class it is called only from Dispose(true).
            UnSubscribeEvents();

            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "~EdacsIpGroup()" });
        }
        #region Private methods

        /// <summary>
        /// Method to subscribe to bubbling up the validation events
        /// </summary>
        public void SubscribeEvents()
        {
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "SubscribeEvents()" });
            // Hooks the parent set's IsGroupIdPresent handler to this object's event, so
            // RaiseForGroupId gets its answer from the set. The cast throws if the holder's object
            // is not an EdacsIpGroupSet.
            IsGroupIdPresent+=((EdacsIpGroupSet)_nameHolder.@object).IsGroupIdPresent;

            IsErrorCountChanged += ErrCountChanged;

            // Registers this object for the three IHandle message types it implements.
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "SubscribeEvents()" });
        }

        /// <summary>
        /// Method to Unsubscribe the validation events
        /// </summary>
        public void UnSubscribeEvents()
        {
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "UnSubscribeEvents()" });
            // Both checks are needed because not every constructor in this class sets _nameHolder.
            if (_nameHolder != null && _nameHolder.@object != null)
            {
                // The cast is guarded by the object's string form, so a holder of another type is
                // skipped instead of throwing.
                if (_nameHolder.@object.ToString().Contains("EdacsIpGroupSet"))
                    IsGroupIdPresent-=((EdacsIpGroupSet)_nameHolder.@object).IsGroupIdPresent;
            }

            IsErrorCountChanged -= ErrCountChanged;

            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "UnSubscribeEvents()" });
        }

        /// <summary>
        /// method to refresh Group ID Info
        /// </summary>
        public void RefreshGroupIdInfo()
        {
            // The EnableGroupIdInfo getter reruns the duplicate check and sets the tooltip, so
            // raising it refreshes both.
            RaisePropertyChanged(nameof(EnableGroupIdInfo));
        }
        /// <summary>
        /// This method is bind the values to the error panel
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "SetDefaultErrorFields()" });
            // Fills the error panel fields that identify this group: the parent holder's name,
            // guid and object, this object as the child, and empty field, detail and control
            // names. IsGlobelSet is copied from the parent, which must be an ErrorModelBase.
            _errorPanelFields.Element = "EDACS IP Group";
            if (_nameHolder != null)
            {
                _errorPanelFields.Name = _nameHolder._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
                IsGlobelSet=((ErrorModelBase)_nameHolder.@object).IsGlobelSet;
            }
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.AdditionalErrorString = " for Group 0000";
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            // RadioType is "All" on the global page and empty elsewhere. _currentPersViewModel
            // must be non-null when this runs.
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
            {
                _errorPanelFields.RadioType = "All";
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "SetDefaultErrorFields()" });
        }

        #endregion
        /// <summary>
        /// IHandle override for Handle
        /// </summary>
        /// <param name="ScanOptions">ScanOptionsViewModel</param>
        public virtual void Handle(ScanOptionsViewModel ScanOptions)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.EdacsIPGroup, "EDACSGroup", new object[] { "Handle(ScanOptionsViewModel ScanOptions)" });
            // Scan options affect only IsMinimizeScanEnable, so that is the only property re-read.
            NotifyOfPropertyChange(nameof (IsMinimizeScanEnable));
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EDACSGroup", new object[] { "Handle(ScanOptionsViewModel ScanOptions)" });
        }
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "Handle()" });
            NotifyOfPropertyChange(nameof(IsVAOptEnable));
            if (SelectedVA != null)
            {
                // The index is read before the collection is replaced. SelectedVA resolves against
                // _vACollections, so its result can change once the list is swapped.
                int vaIndex = SelectedVA.Index;
                var tempVA = VoiceAnnunciationUtility.AudioFiles;
                // The SelectedVAName setter acts only while an import runs, so outside an import
                // this line changes nothing.
                SelectedVAName = "";
                // On Delete, the _selectedVA field is replaced only when an entry with the old
                // index is still in the new list. Other change modes leave the field as it is.
                if (FileChangeMode == VACFileChangeMode.Delete)
                {
                    foreach (var tmpSelectedVA in tempVA)
                    {
                        if (tmpSelectedVA.Index == vaIndex)
                        {
                            _selectedVA = tmpSelectedVA;//Assigne the VA only if found in the list
                            break;
                        }
                    }
                }
                // The collection is swapped first, so the getter resolves the selection in the
                // new list.
                VACollections = tempVA;
                NotifyOfPropertyChange(nameof(SelectedVA));
            }
            else
            {
                // With no selection, only the list is replaced.
                VACollections = VoiceAnnunciationUtility.AudioFiles;
            }
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "Handle()" });
        }
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "Handle()" });
            // Only a message for the holder this group already has, as judged by Equals, is taken.
            // The stored holder is then replaced by the message instance, and the error panel
            // shows its current name.
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "Handle()" });
        }
        /// <summary>
        /// Event raised to check whether a group id is already present
        /// </summary>
        [YamlSerialize]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsGroupIdPresent;
        /// <summary>
        /// Copying the delegate to a local before the null check means the invocation list cannot
        /// change between the check and the call.
        /// </summary>
        protected virtual void raise_IsGroupIdPresent(object value0, ValidateSubGroupOfMGEventArgs value1)
        {
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = this.IsGroupIdPresent;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets or Sets the Order
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Group Number", 8, false)]
        public string Order
        {
            get
            {
                // The model's order is formatted by ConvertToMaskedNumber, with 4 as its second
                // argument.
                return CommonFunctionalities.ConvertToMaskedNumber(CurrentEdacsIPGroupModel.Order, 4);
            }

            set
            {
                // Every setter asks the parent set first through IsGlobalSetModified and changes
                // nothing when it returns false; with no parent the change always goes through.
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.Order, value))
                {
                    if (value == null || value == "")
                    {
                        CurrentEdacsIPGroupModel.Order = "0";
                    }
                    CurrentEdacsIPGroupModel.Order = value;
                    NotifyOfPropertyChange(nameof(this.Order));
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Name
        /// </summary>
        public string ChannelName
        {
            get
            {
                return CurrentEdacsIPGroupModel.Name;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.ChannelName, value))
                {
                    // Names are stored upper-cased, and both null and empty become string.Empty.
                    // For example, "north" is stored as "NORTH".
                    if (!string.IsNullOrEmpty(value))
                    {
                        CurrentEdacsIPGroupModel.Name = value.ToUpper();
                    }
                    else
                    {
                        CurrentEdacsIPGroupModel.Name = string.Empty;
                    }

                    RaisePropertyChanged();

                    //Calling NotifyOfPropertyChange here is to update InComplete value.
                    NotifyOfPropertyChange(() => InComplete);

                    // A null aggregator only skips the publish. The model and the notifications
                    // are still updated.
                    if (_eventAggregator != null)
                    {
                        _eventAggregator.Publish(new EdacsIpGrpSetEvent(this));
                    }

                }
            }
        }

        /// <summary>
        /// Gets or Sets the LongName
        /// </summary>
        [YamlSerialize]
        public string LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                // LongName is kept only in this view model, not in the model, and it skips the
                // parent check. A null value is stored as is; anything else is upper-cased.
                if (value != null)
                {
                    value = value.ToUpper();
                }
                _longName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the GroupId
        /// </summary>
        public string GroupId
        {
            get
            {
                return CurrentEdacsIPGroupModel.GroupId;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.GroupId, value))
                {
                    // Changing the ID re-evaluates both step-button flags and EnableGroupIdInfo,
                    // whose getter reruns the duplicate check against the parent set.
                    CurrentEdacsIPGroupModel.GroupId = value;
                    RaisePropertyChanged(nameof(IsEnableIncrementGrpId));
                    RaisePropertyChanged(nameof(IsEnableDecrementGrpId));
                    RaisePropertyChanged();
                    NotifyOfPropertyChange(nameof(EnableGroupIdInfo));
                }
            }
        }

        /// <summary>
        /// Gets or sets the group name
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Group Name", 9, false)]
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.ChannelName, value))
                {
                    // A null, empty or whitespace-only name publishes EdacsIpGrpSetEvent and is
                    // stored as string.Empty. Any other name is upper-cased and trimmed, so "
                    // east 1 " becomes "EAST 1". The name lives in _groupName, not in the model.
                    if (value != "" && value != null && !string.IsNullOrWhiteSpace(value))
                    {
                        value = value.ToUpper();
                    }
                    else
                    {
                        _eventAggregator.Publish(new EdacsIpGrpSetEvent(this));
                    }
                    if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrEmpty(value))
                    {
                        _groupName = value.Trim();
                    }
                    else
                    {
                        _groupName = string.Empty;
                    }
                    RaisePropertyChanged();
                }
            }
        }

        public List<string> KeyBank
        {
            get
            {
                return _keyBank;
            }
            set
            {
                _keyBank = value;
                RaisePropertyChanged();
            }
        }
        [YamlSerialize]
        public List<string> KeyValues
        {
            get
            {
                return _keyValues;
            }
            set
            {
                _keyValues = value;
                RaisePropertyChanged();
            }

        }
        /// <summary>
        /// NotifyOfPropertyChange on Personality synopsis page 
        /// </summary>
        [YamlSerialize]
        public bool IsVAOptEnable
        {
            get
            {
                // Voice annunciation is never offered on the global set page. Elsewhere it needs
                // the VA option to exist and be enabled, and the audio file path to be neither
                // null nor empty.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                {
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
                    {
                        return false;
                    }
                }
                RPM2_Model.VoiceAnnunciationModel VoiceAnnunciationModel =     CurrentPersonalityModel.GetOption<RPM2_Model.VoiceAnnunciationModel>(RPM2_Utilities.ViewModelEnum.VAID);
                if (VoiceAnnunciationModel != null && VoiceAnnunciationModel.EnableVoiceAnnunciation && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                {                    
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true when scan data is minimized or on the global set page
        /// </summary>
        [YamlSerialize]
        public bool IsMinimizeScanEnable
        {
            get
            {
                // Always true on the global set page. Otherwise it is true only when the options
                // list holds a scan option whose MinimizeScanData is set.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                {
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
                    {
                        return true;
                    }
                }
                if (CurrentPersonalityModel.OptionsList.ContainsKey(ViewModelEnum.ScanID))
                {
                    ScanModel scanMdl = CurrentPersonalityModel.OptionsList[ViewModelEnum.ScanID] as ScanModel;
                    if (scanMdl.MinimizeScanData)
                        return true;
                }
                return false;
            }

        }

        public List<string> VoiceMode
        {
            get
            {
                return _voiceMode;
            }
            set
            {
                _voiceMode = value;
                RaisePropertyChanged();
            }
        }

        public string SelectedKeyBank
        {
            get
            {
                return CurrentEdacsIPGroupModel.SelectedKeyBank;
            }
            set
            {
                // After the parent check the value is written to the model, and this setter raises
                // no notification of its own. SelectedVoiceMode notifies for it when it resets the
                // bank.
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.SelectedKeyBank, value))
                {
                    if (CurrentEdacsIPGroupModel.SelectedKeyBank != null && CurrentEdacsIPGroupModel.SelectedKeyBank.ToString().Trim().ToUpper() != value.ToString().Trim().ToUpper())
                    {
                        CurrentEdacsIPGroupModel.SelectedKeyBank = value;
                    }
                    else
                    {
                        CurrentEdacsIPGroupModel.SelectedKeyBank = value;
                    }
                }
            }
        }




        /// <summary>
        /// Get or Set the SelectedVA
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Voice Annunciation", 11, false)]
        public string SelectedVAName
        {
            get
            {
                // Shown as the index and the name separated by a space, so index 3 named CHIME
                // gives "3 CHIME". The result is empty when nothing is selected.
                if (SelectedVA == null)
                    return "";
                else
                    return SelectedVA.Index + " " + SelectedVA.Name;
            }
            set
            {
                // The setter acts only during an import. It finds the first VA entry whose Name
                // equals the value and stores it in the model. With no match, or outside an
                // import, nothing changes.
                if (ImportViewModel.ImportInitiated)//for imports
                {
                    if (VACollections != null)
                    {
                        foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo vAInfo in VACollections)
                        {
                            if (vAInfo.Name == value)
                            {
                                CurrentEdacsIPGroupModel.SelectedVA = vAInfo;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Select Voice modes. possible values are (e.g., Analog, Key 1, Key 2 ).
        /// </summary>
        [DefaultValue("")]
        public string SelectedVoiceMode
        {
            get
            {
                return CurrentEdacsIPGroupModel.SelectedVoiceMode;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.SelectedVoiceMode, value))
                {
                    // Switching from a different mode to "Unencrypted" or "Analog" resets the key
                    // bank to KeyBank[0], which InitControlValues fills as "Disable". For example,
                    // going from "Key 3" to "Analog" sets the bank to "Disable".
                    if (CurrentEdacsIPGroupModel.SelectedVoiceMode != value && !(string.IsNullOrEmpty(value)))
                    {
                        if (value == "Unencrypted" || value == "Analog")
                        {
                            CurrentEdacsIPGroupModel.SelectedKeyBank = KeyBank[0];
                            NotifyOfPropertyChange(nameof(SelectedKeyBank));
                        }
                    }
                    // "Encrypted" is stored as _voiceMode[8], the ninth entry InitControlValues
                    // adds. A null or empty value stores _voiceMode[1]. Any other value is stored
                    // as given. _voiceMode must already be filled.
                    if (!(string.IsNullOrEmpty(value)) && value == "Encrypted")
                    {
                        CurrentEdacsIPGroupModel.SelectedVoiceMode = _voiceMode[8];
                    }
                    else if (!(string.IsNullOrEmpty(value)))
                    {
                        CurrentEdacsIPGroupModel.SelectedVoiceMode = value;
                    }
                    else
                    {
                        CurrentEdacsIPGroupModel.SelectedVoiceMode = _voiceMode[1];
                    }
                    if (_validationflag)
                        NotifyOfPropertyChange(nameof(SelectedVoiceMode));
                    else
                        RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sets and gets the flag for Checklist
        /// </summary>
        [YamlSerialize]
        public bool InComplete
        {
            get
            {
                // Reads the error state of CurrentElement, not the _inComplete field that
                // CheckInComplete keeps.
                return CurrentElement.HasError;
            }
        }
        /// <summary>
        /// Sets the Increment group id functionality
        /// </summary>
        [YamlSerialize]
        public bool IsEnableIncrementGrpId
        {
            get
            {
                // Incrementing is allowed only for a numeric ID below 65535. "100" gives true,
                // "65535" gives false, and an empty or non-numeric ID gives false.
                if (!string.IsNullOrEmpty(GroupId) && bRule.ValidateOnlyNumerics(GroupId))
                {
                if (Convert.ToDouble(GroupId) >= 65535)
                {
                    return false;
                    }
                else
                {
                    return true;
                }
              }
              else
              {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the Decrement group id functionality
        /// </summary>
        [YamlSerialize]
        public bool IsEnableDecrementGrpId
        {
            get
            {
                // Decrementing is blocked at 0 and 1, above 65535, and for empty or non-numeric
                // IDs. "2" gives true, "1" gives false and "70000" gives false.
                if (!string.IsNullOrEmpty(GroupId) && bRule.ValidateOnlyNumerics(GroupId))
                {
                    if (Convert.ToDouble(GroupId) == 1 || Convert.ToDouble(GroupId) == 0 || Convert.ToDouble(GroupId) > 65535)
                    {
                     return false;
                    }
                    else
                    {
                        return true;
                    }
               }
                else
                {
                return false;
                  }
            }
        }

        /// <summary>
        /// Returns radio type as XA type
        /// </summary>
        [YamlSerialize]
        public bool IsSupportedRadioType
        {
            get
            {
                // On the global set page this is always true. Elsewhere, including when no
                // synopsis view model exists, it is true only when the active radio ID is one of
                // the nine listed Radios values or IsXLType accepts it.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM == null || !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio)
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_51M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75P)
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75PE) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_51P)
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175M)
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P) && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                       
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }

            }
        }

        public void ValidateDuplicateGroupID()
        {
            // An ID already flagged in error is never reported as a duplicate. Otherwise the
            // model's ID goes through the local-culture conversion, is parsed as a double and
            // truncated to an int ("42" becomes 42), then offered to the parent set. A false Valid
            // marks it as a duplicate.
            if (_groupIDHavErr)
            {
                _groupIdIsDuplicate = false;
            }
            else
            {
                int modelGroupId = (int)Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(CurrentEdacsIPGroupModel.GroupId));
                if (!RaiseForGroupId(modelGroupId))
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
        /// Sets the UseGroupId functionality
        /// </summary>
        [YamlSerialize]
        public bool UseGroupIdZero
        {
            get
            {
                return _useGroupIdZero;
            }
            set
            {
                // Only a parent that is exactly EdacsIpGroupSet gets to approve the change through
                // IsGlobalSetModified; any other error object lets it through.
                if (!this._errorPanelFields.ErrObject.GetType().ToString().Equals("RPM2_ViewModel.EdacsIpGroupSet") || ((EdacsIpGroupSet)this._errorPanelFields.ErrObject).IsGlobalSetModified(_useGroupIdZero, value))
                {
                    _useGroupIdZero = value;
                    // Turning the flag on forces GroupId to "0". Turning it off writes GroupId
                    // back to itself so its setter raises the ID notifications again. Both writes
                    // go through GroupId's own parent check.
                    if (value)
                        GroupId = "0";
                    else
                        GroupId = GroupId; // for enable ui valuechange
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(EnableGroupIdInfo));
                }
            }
        }
        [YamlSerialize]
        public string UseGroupIdZeroError
        {
            get
            {
                return _useGroupIdZeroError;
            }
            set
            {
                _useGroupIdZeroError = value;
                NotifyOfPropertyChange(nameof(UseGroupIdZeroError));
            }
        }
        /// <summary>
        /// Sets the EnableGroupIdInfo on validation functionality
        /// </summary>
        [YamlSerialize]
        public bool EnableGroupIdInfo
        {
            get
            {
                // When the model's GroupId error equals the translated EdacsIpGrpIdMsg text, the
                // result is false and the duplicate check is not run.
                if (CurrentEdacsIPGroupModel.HasPropertyError("GroupId") == Translator.Translate.Translate("EdacsIpGrpIdMsg").ToString())
                {
                    return false;
                }
                // The getter has side effects: it reruns the duplicate check and, whenever it
                // returns true, sets EnableGroupIdInfoTooltip. Use-zero is checked first, so a
                // group that is both zero and a duplicate shows the UGrpId0Info text.
                ValidateDuplicateGroupID();
                if(_useGroupIdZero)
                {
                    EnableGroupIdInfoTooltip = Translator.Translate.Translate("UGrpId0Info").ToString();
                    return true;
                }
                else if(_groupIdIsDuplicate)
                {
                    EnableGroupIdInfoTooltip = Translator.Translate.Translate("GrpIDWarnMsg").ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Sets the EnableGroupIdInfo tool tip.
        /// </summary>
        [YamlSerialize]
        public string EnableGroupIdInfoTooltip
        {
            get
            {
                return _enableGroupIdInfoTooltip;
            }
            set
            {
                _enableGroupIdInfoTooltip = value;
                NotifyOfPropertyChange(nameof(EnableGroupIdInfoTooltip));
            }
        }
        /// <summary>
        /// controls for the retreiving tooltip "EnableVAToolTip"
        /// </summary>
        /// <returns>string: for tooltip</returns>
        [YamlSerialize]
        public string EnableVAToolTip
        {
            get
            {
                return Translator.Translate.Translate("EnableVAToolTip").ToString();
            }
        }
        /// <summary>
        /// Gets or Sets the VACollections
        /// </summary>
        public ObservableCollection<VoiceAnnunciationUtilities.VoiceDataProgramInfo> VACollections
        {
            get
            {
                return _vACollections;
            }
            set
            {
                _vACollections = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Sets or Gets the flag value for  checklist and notifiers whenever any error exist 
        /// </summary>
        public void CheckInComplete()
        {
            // Acts only when the stored flag disagrees with whether _errors holds any entry, so
            // repeated calls with an unchanged error state publish nothing. For example, a false
            // flag with two errors sets it true, publishes this object on the aggregator and
            // notifies InComplete.
            if ((_inComplete == true) != (_errors != null && _errors.Count > 0))
            {
                _inComplete = (_errors != null && _errors.Count > 0);
                _eventAggregator.Publish(this);
                RaisePropertyChanged(nameof(this.InComplete));
            }
        }

        public VoiceAnnunciationUtilities.VoiceDataProgramInfo SelectedVA
        {
            get
            {
                // Returns the entry of the current collection whose Index equals the model's
                // selection, not the model's own instance. If the collection is null, has no such
                // index, or the model has no selection, the result is null, though the model keeps
                // its value.
                if (_vACollections != null)
                {
                    foreach (VoiceAnnunciationUtilities.VoiceDataProgramInfo tempVAFile in _vACollections)
                    {
                        if ((CurrentEdacsIPGroupModel.SelectedVA != null) && (CurrentEdacsIPGroupModel.SelectedVA.Index == tempVAFile.Index))
                        {
                            return tempVAFile;
                        }
                    }
                }
                return null;
            }
            set
            {
                // While FireRaisePropertyChange is false the parent's IsGlobalSetModified check is skipped and the
                // value is always stored.
                if (!FireRaisePropertyChange || ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.SelectedVA, value))
                {
                    CurrentEdacsIPGroupModel.SelectedVA = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange(nameof(SelectedVA));
                        NotifyOfPropertyChange(nameof(SelectedVAName));
                    }
                    else
                    {
                        RaisePropertyChanged();
                        RaisePropertyChanged(nameof(SelectedVAName));
                    }
                }
            }
        }
        /// <summary>
        /// Transmit, Receive, Calls, Scan, Backlight and AlertTones all follow one pattern. The
        /// getter reads the model; the setter writes to the model after the parent check and then
        /// notifies.
        /// </summary>
        public bool Transmit
        {
            get
            {
                return CurrentEdacsIPGroupModel.Transmit;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.Transmit, value))
                {
                    CurrentEdacsIPGroupModel.Transmit = value;
                    RaisePropertyChanged();
                }
            }
        }
        public bool Receive
        {
            get
            {
                return CurrentEdacsIPGroupModel.Receive;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.Receive, value))
                {
                    CurrentEdacsIPGroupModel.Receive = value;
                    RaisePropertyChanged();
                }
            }
        }
        public bool Calls
        {
            get
            {
                return CurrentEdacsIPGroupModel.Calls;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.Calls, value))
                {
                    CurrentEdacsIPGroupModel.Calls = value;
                    RaisePropertyChanged();
                }
            }
        }
        public bool ScanListMember
        {
            get
            {
                return CurrentEdacsIPGroupModel.ScanListMember;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.ScanListMember, value))
                {
                    CurrentEdacsIPGroupModel.ScanListMember = value;
                    // Clearing scan list membership publishes EdacsIpGrpSetEvent with
                    // _validationflag raised for just that call. Setters of this object that run
                    // during the publish therefore use NotifyOfPropertyChange. The flag is cleared
                    // before this setter's own notification.
                    if (!value)
                    {
                        _validationflag = true;
                        _eventAggregator.Publish(new EdacsIpGrpSetEvent(this));
                        _validationflag = false;
                    }
                    RaisePropertyChanged();
                }
            }
        }
        public bool Scan
        {
            get
            {
                return CurrentEdacsIPGroupModel.Scan;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.Scan, value))
                {
                    CurrentEdacsIPGroupModel.Scan = value;
                    RaisePropertyChanged();
                }
            }
        }
        public bool Backlight
        {
            get
            {
                return CurrentEdacsIPGroupModel.BackLight;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.BackLight, value))
                {
                    CurrentEdacsIPGroupModel.BackLight = value;
                    RaisePropertyChanged();
                }
            }
        }
        /// <summary>
        /// Summary: Determines whether the Backlight control should be enabled for the active radio type.
        /// </summary>
        [YamlSerialize]
        public bool IsBacklightEnable
        {
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM == null || !PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    // Off the global set page, this is true only for the six listed Radios values.
                    // On the global page it is always true.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75PE) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175M) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG175P) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100M))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Gets and sets the tool tip.
        /// </summary>
        [YamlSerialize]
        public string BacklightTooltip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("XG_25P").ToString() + ", " +
                    Translator.Translate.Translate("XG_75P").ToString() + ", \n" +
                    Translator.Translate.Translate("XG_75PE").ToString();
            }
        }

        public bool AlertTones
        {
            get
            {
                return CurrentEdacsIPGroupModel.AlertTones;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.AlertTones, value))
                {
                    CurrentEdacsIPGroupModel.AlertTones = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true when the group is selected as Priority 1 or Priority 2 group
        /// </summary>
        [YamlSerialize]
        public bool IsScanMemberEnableBasedonPrority
        {
            get
            {
                // True when this group's model is the same instance as the parent set model's
                // Priority 1 or Priority 2 group; the parent model must be an
                // EdacsIpGroupSetModel. The getter does not read the field the setter stores, so
                // setting only makes bindings re-read the getter.
                EdacsIpGroupSetModel grpSetModel = CurrentEdacsIPGroupModel.ParentModel as EdacsIpGroupSetModel;
                if (grpSetModel.SelectedPriority1Group == CurrentEdacsIPGroupModel || grpSetModel.SelectedPriority2Group == CurrentEdacsIPGroupModel)
                    return true;
                return false;
            }
            set
            {
                _isScanMemberEnableBasedonPrority = value;
                NotifyOfPropertyChange(nameof(IsScanMemberEnableBasedonPrority));
            }
        }

        /// <summary>
        /// Check for group Scan Tab is in Global Page
        /// </summary>
        [YamlSerialize]
        public bool IsGlobalScan
        {
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Gets the list containing the "Intelligent Lighting" options.
        /// </summary>
        public List<string> IntelligentLightings
        {
            get
            {
                return _intelligentLightings;
            }
        }
        /// <summary>
        /// Gets or sets the selected option of the "Intelligent Lighting" control.
        /// </summary>
        public string SelectedIntelligentLighting
        {
            get
            {
                return CurrentEdacsIPGroupModel.SelectedIntelligentLighting;
            }
            set
            {
                if (ParentObject == null || ((EdacsIpGroupSet)ParentObject).IsGlobalSetModified(CurrentEdacsIPGroupModel.SelectedIntelligentLighting, value))
                {
                    CurrentEdacsIPGroupModel.SelectedIntelligentLighting = value;
                    if (_validationflag)
                        NotifyOfPropertyChange(nameof(SelectedIntelligentLighting));
                    else
                        RaisePropertyChanged();
                }
            }
        }
        /// <summary>
        /// Returns true if Radio type is XL Type.
        /// </summary>
        [YamlSerialize]
        public bool IsDaytonaType
        {
            get
            {
                // On the global set page this is always true. Elsewhere it defers to IsXLType for
                // the active radio ID.
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return true;
                }
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
               
            }
            // The setter ignores its value and only raises a change, so bindings re-read the
            // getter.
            set
            {
                NotifyOfPropertyChange(nameof(IsDaytonaType));
            }
        }
        /// <summary>
        /// Controls for the retreiving tooltip "Intelligent Lighting"
        /// </summary>
        /// <returns>string: for tooltip</returns>
        [YamlSerialize]
        public string IntelligentToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n" +
                    Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }
        /// <summary>
        /// Assign orginal values to subset controls
        /// </summary>
        public void InitControlValues()
        {
            
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "InitControlValues()" });
            // Key banks are "Disable" at index 0 and "1" to "8" at indexes 1 to 8.
            // SelectedVoiceMode relies on index 0 being the reset value.
            _keyBank = new List<string>();
            _keyBank.Add("Disable");
            _keyBank.Add("1");
            _keyBank.Add("2");
            _keyBank.Add("3");
            _keyBank.Add("4");
            _keyBank.Add("5");
            _keyBank.Add("6");
            _keyBank.Add("7");
            _keyBank.Add("8");

            // Nine voice modes, from "Analog" at index 0 to "Unencrypted" at index 8.
            // SelectedVoiceMode reads indexes 1 and 8 directly, so this order matters.
            _voiceMode = new List<string>();
            _voiceMode.Add("Analog");
            _voiceMode.Add("Key 1");
            _voiceMode.Add("Key 2");
            _voiceMode.Add("Key 3");
            _voiceMode.Add("Key 4");
            _voiceMode.Add("Key 5");
            _voiceMode.Add("Key 6");
            _voiceMode.Add("Key 7");
            _voiceMode.Add("Unencrypted");
            _intelligentLightings = new List<string>();
            // The lighting list comes from CommonFunctionalities, and its first entry becomes the
            // default, so the list must not be empty.
            List<string>intelligentLightings = CommonFunctionalities.GetIntelligentLighting();
            _intelligentLightings = intelligentLightings;
            _selectedIntelligentLighting = intelligentLightings[0];
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "InitControlValues()" });
        }
        #endregion

        #region Public fields and Properties
        /// <summary>
        /// Set by the model-based and parameterless constructors in this class. The model-backed
        /// properties all read through it, so it must be non-null before any of them is bound.
        /// </summary>
        RPM2_Model.EdacsIpGroupModel _currentEdacsIPGroupModel;
        /// <summary>
        /// EdacsIpGroupSetModel
        /// </summary>
        public RPM2_Model.EdacsIpGroupModel CurrentEdacsIPGroupModel
        {
            get
            {
                return _currentEdacsIPGroupModel;
            }
        }
        object _baseSetsViewmodel;
        [YamlSerialize]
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
        /// Method for validation of Group Id
        /// </summary>
        /// <param name="groupId">Group id</param>
        /// <returns></returns>
        private bool RaiseForGroupId(int groupId)
        {
            // Wraps the ID as a string in the event arguments and raises IsGroupIdPresent with
            // this object as sender. It returns whatever Valid the handlers leave, which
            // ValidateDuplicateGroupID reads as "not a duplicate" when true.
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "RaiseForGroupId()" });
            ValidateSubGroupOfMGEventArgs validateSubGroup = new ValidateSubGroupOfMGEventArgs(groupId.ToString());
            this.raise_IsGroupIdPresent(this, validateSubGroup);
            return validateSubGroup.Valid;
        }
        /// <summary>
        /// Event handler for ChangeInErrors.
        /// </summary>
        /// <param name="e">e is the arguments.</param>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Subscribed in SubscribeEvents, so every change in the error count re-checks the
            // checklist flag.
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "ErrCountChanged()" });
            CheckInComplete();
            Logger.TraceExitMethod(Logger.ScreenType.EdacsIPGroup, "EdacsIpGroup", new object[] { "ErrCountChanged()" });
        }
        internal override void UpdateDataErrorDictionary()
        {
            // Runs the base first, then replaces the "Name" entry with a list holding only
            // ChannelName. This mapping therefore overrides whatever the base set for that key.
            base.UpdateDataErrorDictionary();
            _dataErrors["Name"] = new List<string>();
            _dataErrors["Name"].Add(nameof(ChannelName));
        }
        /// <summary>
        /// Dispose objects
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing, subscriptions are released first and base disposal runs in finally,
            // so the base still disposes if unsubscribing throws. The false path skips
            // unsubscription and only disposes the base.
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                    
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
        #endregion
    }
}
