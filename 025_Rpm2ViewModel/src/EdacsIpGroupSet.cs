/*
 * Keeps an ordered, editable list of group view models for one group set and mirrors changes into
 * the set model's ListOfChannelOrGroup. AddGroup, RemoveGroup(s), DuplicateGroup(s) and the move
 * methods first pass IsGlobalSetModified, and growth also passes a per-radio limit; they then
 * change both the personality model and _edacsIpGroups, and the remove and move commands finish
 * with ResetOrder, which renumbers Order from list position and rebuilds the model list in the
 * same order. Four special selections (emergency home, priority 1, priority 2, priority talk) live
 * in slots on the set model and are read back as view-model objects, model objects and display
 * strings. The shared _validationflag makes the selection data setters write even an unchanged
 * value and switches their notifications to NotifyOfPropertyChange. Messages arrive through the
 * Caliburn.Micro event aggregator once SubscribeEvents has run, and Dispose unsubscribes and
 * disposes the disposable child groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using CommonFunctionalities = RPM2_Utilities.CommonFunctionalities;
using static RPM2_Utilities.Translator;
using Logger = RPM2_Utilities.Logger;
using ProgressBar = RPM2_Utilities.ProgressBar;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Acts as a Caliburn.Micro message handler for name holders, single groups, group removal
    /// events and the set-level aggregator message, and as an import/export participant through
    /// AddData and CompleteImport. Handlers fire only after SubscribeEvents registers the instance
    /// with _eventAggregator, and of the three constructors only the copy constructor calls it.
    /// </summary>
    [DefaultMember("Item")]
    public class EdacsIpGroupSet : BaseSetViewModel, IHandle<NameHolder>, IHandle<EdacsIpGroup>, IHandle<EdacsIpGrpSetEvent>, IHandle<EdacsIpGroupSetEventAggregator>, ImportExport
    {
        #region Fields

        /// <summary>
        /// Holds EdacsIpGroup instances typed as object, in display order. Position in this list is
        /// the source of each group's Order string and of the order of the set model's
        /// ListOfChannelOrGroup after ResetOrder, so code that moves items here must move the model
        /// list the same way or call ResetOrder. Casts such as the one in ResetOrder and
        /// RunBusinessRule throw InvalidCastException if anything else is added.
        /// </summary>
        private ObservableCollection<object> _edacsIpGroups;

        /// <summary>
        /// Single grid selection that drives ValidateGroupOptionButtons and is the target of
        /// RemoveGroup, DuplicateGroup, the move methods and the group id step methods.
        /// RemoveGroups writes this field directly, which skips the setter's button update and
        /// notification.
        /// </summary>
        private EdacsIpGroup _selectedEdacsIpGroup;

        /// <summary>
        /// Multi-row selection consumed by RemoveGroups and DuplicateGroups. CompleteImport
        /// replaces it with another set's group collection, so it is not always a subset of
        /// _edacsIpGroups.
        /// </summary>
        private ObservableCollection<object> _selectedEdacsIpGroups;

        /// <summary>
        /// View-model side of the four special selections. The setters write the group's model into
        /// the matching set-model slot, then reset this field to null when the group is not in a
        /// non-empty _edacsIpGroups or has an empty ChannelName.
        /// </summary>
        private EdacsIpGroup _selectedEmergencyHomeGroup;

        private EdacsIpGroup _selectedPriority1Group;

        private EdacsIpGroup _selectedPriority2Group;

        private EdacsIpGroup _selectedPriorityTalkGroup;

        private string _emergencyHomeGroup;

        private string _priority1Group;

        private string _priority2Group;

        private string _priorityTalkGroup;

        /// <summary>
        /// Cached text of the group count. The ItemsCount getter overwrites it with the model list
        /// count on every read, so a value stored through the setter lasts only until the next
        /// read.
        /// </summary>
        private string _itemsCount;

        /// <summary>
        /// Last error state seen by CheckInComplete and RaiseErrorsChangedChild; they compare
        /// against it so the set is published on the aggregator only when the state flips, not on
        /// every error change.
        /// </summary>
        private bool _inComplete;

        private bool _isEditable;

        /// <summary>
        /// Backing fields for the five toolbar button states, written by ValidateGroupOptionButtons
        /// and the constructors and exposed through the Enable...Button properties.
        /// </summary>
        private bool _isEnableMoveUpBtn;

        private bool _isEnableMoveDownBtn;

        private bool _isEnableCreateNewBtn;

        private bool _isEnableDuplicateBtn;

        private bool _isEnableDeleteBtn;

        /// <summary>
        /// Set model that owns ListOfChannelOrGroup and the four special selection slots. It is
        /// assigned by the SetModel and parameterless constructors and nowhere else, since
        /// CurrentIPEdacsGroupSetModel has no setter.
        /// </summary>
        private EdacsIpGroupSetModel _currentEdacsIPGroupSetModel;

        private object _selectedEmergencyHomeGroupData;

        private object _selectedPriority1GroupData;

        private object _selectedPriority2GroupData;

        private object _selectedPriorityTalkGroupData;

        #endregion Fields


        #region Constructors
        /// <summary>
        /// Wraps an existing set model without reading its groups: the list starts empty and is
        /// filled later by ModelPropertiesChanged or GetChannelsList. The set is expected to be an
        /// EdacsIpGroupSetModel; for any other type the as cast leaves _currentEdacsIPGroupSetModel
        /// null and later reads of ItemsCount or the selection data properties throw
        /// NullReferenceException. No events are subscribed here.
        /// </summary>
        public EdacsIpGroupSet(SetModel set)
            : base(set)
        {
            _itemsCount = "0";

            _validationflag = true;

            SelectedEmergencyHomeGroup = null;

            _validationflag = false;

            _isEditable = true;

            // DerivedSetName and Type identify this kind of set to BaseSetViewModel.
            DerivedSetName = "EDACSIP Group";

            Type = SetType.EAGROUP;

            _edacsIpGroups = new ObservableCollection<object>();

            _selectedEdacsIpGroups = new ObservableCollection<object>();

            _currentEdacsIPGroupSetModel = set as EdacsIpGroupSetModel;

            // An empty list always has room, so Create New starts enabled before any selection
            // exists.
            EnableCreateNewButton = true;
        }

        /// <summary>
        /// Builds an independent copy of copyset under a new name: each child group is copied with
        /// this set's name holder, and every selection is mapped by position rather than by
        /// reference, so the copy's selections point at its own children. Each selected group in
        /// copyset must be a member of copyset._edacsIpGroups, because IndexOf returns -1 otherwise
        /// and the indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        public EdacsIpGroupSet(EdacsIpGroupSet copyset, string name)
            : base(copyset, name)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "EdacsIpGroupSet(const EdacsIpGroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)" });

            SetDefaultErrorFields();

            // Points the shared name holder at this copy before the children are built, so every
            // copied group receives a holder whose object is the new set.
            _nameHolder.@object = this;

            // The aggregator comes from the current personality view model; SubscribeEvents below
            // needs it, and RemoveGroup and the error checks publish through it.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

            DerivedSetName = "EDACSIP Group";

            _itemsCount = copyset._itemsCount;

            _inComplete = copyset._inComplete;

            _isEditable = copyset._isEditable;

            _edacsIpGroups = new ObservableCollection<object>();

            // The loop casts each entry to EdacsIpGroup, so copyset must contain only groups.
            // Items are added before SubscribeEvents runs, so SetsCollection_Changed does not fire
            // here and ItemsCount is copied instead.
            foreach (EdacsIpGroup eg in copyset._edacsIpGroups)
            {
                EdacsIpGroup edacsgrp = new EdacsIpGroup(eg, _nameHolder);

                _edacsIpGroups.Add(edacsgrp);
            }

            _selectedEdacsIpGroups = new ObservableCollection<object>();

            // Example: copyset holds A, B, C with B selected; IndexOf gives 1 and the copy's
            // selection becomes the copy of B at index 1. The four special selections below use
            // the same mapping.
            if (copyset._selectedEdacsIpGroup != null)
                _selectedEdacsIpGroup = (EdacsIpGroup)_edacsIpGroups[copyset._edacsIpGroups.IndexOf(copyset._selectedEdacsIpGroup)];

            if (copyset._selectedEmergencyHomeGroup != null)
                _selectedEmergencyHomeGroup = (EdacsIpGroup)_edacsIpGroups[copyset._edacsIpGroups.IndexOf(copyset._selectedEmergencyHomeGroup)];

            if (copyset._selectedPriority1Group != null)
                _selectedPriority1Group = (EdacsIpGroup)_edacsIpGroups[copyset._edacsIpGroups.IndexOf(copyset._selectedPriority1Group)];

            if (copyset._selectedPriority2Group != null)
                _selectedPriority2Group = (EdacsIpGroup)_edacsIpGroups[copyset._edacsIpGroups.IndexOf(copyset._selectedPriority2Group)];

            if (copyset._selectedPriorityTalkGroup != null)
                _selectedPriorityTalkGroup = (EdacsIpGroup)_edacsIpGroups[copyset._edacsIpGroups.IndexOf(copyset._selectedPriorityTalkGroup)];


            _itemsCount = copyset._itemsCount;

            //errors
            CopyErrorFromParent(copyset._guid, this);

            // Error entries were copied under the parent's guid; this renames them in the error
            // panel to the copy's Name.
            UpdateNameInErrorPanel(Name);
            // Attaches the error-count, collection and aggregator hooks now that the list is
            // complete.
            SubscribeEvents();

            IsSetDuplicate = false;

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "EdacsIpGroupSet(const EdacsIpGroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)" });
        }

        /// <summary>
        /// Creates a brand-new set model inside the current personality through AddSet and wraps
        /// it. The new model's CurrentPersonalityModel is set to null right after creation, and
        /// CurrentSetModel, CurrentElement and _currentEdacsIPGroupSetModel all refer to that same
        /// model. Events are not subscribed here.
        /// </summary>
        public EdacsIpGroupSet()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "EdacsIpGroupSet()" });

            _edacsIpGroups = new ObservableCollection<object>();

            _selectedEdacsIpGroups = new ObservableCollection<object>();

            EdacsIpGroupSetModel tmpEIpGroupSetModel = (EdacsIpGroupSetModel)CurrentPersonalityModel.AddSet<EdacsIpGroupSetModel>("EIPGS", false);
            _currentEdacsIPGroupSetModel = tmpEIpGroupSetModel;
            CurrentSetModel = tmpEIpGroupSetModel;
            _currentEdacsIPGroupSetModel.CurrentPersonalityModel = null;
            CurrentElement = CurrentIPEdacsGroupSetModel;

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "EdacsIpGroupSet()" });
        }

        /// <summary>
        /// Teardown called from Dispose(true). Unsubscribing first stops the error-count,
        /// collection and aggregator callbacks from reaching this instance during and after
        /// disposal; then each child that implements IDisposable is disposed. The list itself is
        /// not cleared.
        /// </summary>
        private void ReleaseResources()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "~EdacsIpGroupSet()" });

            UnSubscribeEvents();
            foreach (object item in _edacsIpGroups)
            {
                IDisposable value = item as IDisposable;
                if (value != null)
                {
                    value.Dispose();
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "~EdacsIpGroupSet()" });
        }
        #endregion Constructors

        #region Functions
        /// <summary>
        /// Appends one blank group. The model is created in the personality first through
        /// AddChannel, then wrapped in a view model that gets its BaseSet, personality, parent and
        /// the IsGroupIdPresent duplicate-id check before defaults are set. When
        /// IsGlobalSetModified returns false nothing happens, not even the trace exit. At the limit
        /// no model is created and IsItemsCountExceeded plus a message are set for the view.
        /// </summary>
        public void AddGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "AddGroup()" });

            if (IsGlobalSetModified())
            {
                if (_edacsIpGroups.Count < MaxEdacsIpGroup)
                {
                    EdacsIpGroupModel edacsGroupModel = CurrentPersonalityModel.AddChannel<EdacsIpGroupModel>(CurrentIPEdacsGroupSetModel);
                    edacsGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EdacsIpGroup mGroup = new EdacsIpGroup(edacsGroupModel);

                    mGroup.BaseSet = this.BaseSet;
                    mGroup.CurrentPersonalityModel = CurrentPersonalityModel;
                    mGroup.ParentObject = this;
                    mGroup.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                    if (_edacsIpGroups.Count > 0)
                    {
                        // Order is the 1-based position the group is about to take, as four
                        // digits: with 4 groups the new one gets "0005". An empty list gets
                        // "0001", which is what the same formula would give.
                        mGroup.Order = (_edacsIpGroups.Count + 1).ToString("0000");
                    }
                    else
                    {
                        mGroup.Order = "0001";
                    }
                    mGroup.ChannelName = string.Empty;
                    // A group id of 0 is never reported as a duplicate by IsGroupIdPresent, so a
                    // fresh group does not conflict with existing ones.
                    mGroup.GroupId = "0";
                    mGroup.Transmit = true;
                    mGroup.Receive = true;
                    mGroup.Calls = true;
                    mGroup.ScanListMember = true;
                    mGroup.Scan = false;
                    mGroup.AlertTones = true;
                    mGroup.Backlight = true;
                    // InitControlValues runs after the flags are set; the key bank and voice mode
                    // are assigned after it, so these two values are the ones the new group ends
                    // up with even if InitControlValues writes them.
                    mGroup.InitControlValues();
                    mGroup.SelectedKeyBank = "Disable";
                    mGroup.SelectedVoiceMode = "Key 1";
                    _edacsIpGroups.Add(mGroup);
                    Logger.Info(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "AddGroup()", "EdacsIpGroup option", mGroup.Order, "is added" });
                    // IsGroupsCountReached is computed, so it has to be announced by name after
                    // the list grows. Assigning SelectedEdacsIpGroup goes through its setter,
                    // which re-evaluates the toolbar buttons for the new last row.
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    SelectedEdacsIpGroup = mGroup;
                }
                else
                {
                    // Example: on a radio other than XG_100M with 1024 groups, the message reads
                    // "Maximum = 1024" and the list is unchanged.
                    IsItemsCountExceeded = true;
                    ItemsCountExceededMsg = "Trying to exceed Group Limit (Maximum = " + MaxEdacsIpGroup + " Groups)";
                    Logger.Debug(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "AddGroup()", "EdacsIpGroup add is cancelled due to exceed the limit" });
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "AddGroup()" });
            }
        }

        /// <summary>
        /// Deletes the single selected group from the personality model and the list, publishes an
        /// EdacsIpGrpSetEvent for it, disposes it, selects a neighbour and renumbers with
        /// ResetOrder. Nothing is removed without a selection or when IsGlobalSetModified returns
        /// false.
        /// </summary>
        public void RemoveGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEdacsIpGroup != null && (_edacsIpGroups.Count > 0))
                {
                    // The position is taken before removal so a neighbour can be chosen
                    // afterwards.
                    int index = _edacsIpGroups.IndexOf(SelectedEdacsIpGroup);
                    CurrentPersonalityModel.RemoveChannel<EdacsIpGroupModel>(CurrentIPEdacsGroupSetModel, SelectedEdacsIpGroup.CurrentEdacsIPGroupModel);
                    EdacsIpGroup selectedEdacsIpGroup = SelectedEdacsIpGroup;
                    _edacsIpGroups.Remove(selectedEdacsIpGroup);
                    Logger.Info(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroup()", "Edacs Ip group option ", selectedEdacsIpGroup.Order, "is removed" });
                    // Publishing happens before Dispose, so subscribers, including this set's own
                    // Handle(EdacsIpGrpSetEvent), still see an intact group.
                    _eventAggregator.Publish(new EdacsIpGrpSetEvent(selectedEdacsIpGroup));
                    if (selectedEdacsIpGroup != null)
                    {
                        ((IDisposable)selectedEdacsIpGroup).Dispose();
                    }
                    // Example with A, B, C: removing C at index 2 leaves two items, index equals
                    // Count and becomes 1, so B is chosen. Removing A at index 0 keeps index 0, so
                    // B, now first, is chosen.
                    if (index < 0)
                    {
                        index = 0;
                    }
                    else if (index == _edacsIpGroups.Count)
                    {
                        index = index - 1;
                    }

                    if (EdacsIpGroups.Count > 0)
                    {
                        EdacsIpGroup eg;
                        if (EdacsIpGroups.Count > index)
                        {
                            eg = EdacsIpGroups[index] as EdacsIpGroup;
                        }
                        else
                        {
                            eg = EdacsIpGroups[EdacsIpGroups.Count - 1] as EdacsIpGroup;
                        }
                        SelectedEdacsIpGroup = eg;
                    }

                    this.NotifyOfPropertyChange("IsGroupsCountReached");

                    // This assignment decides the final selection and replaces the one made just
                    // above: the item now at index when index is above 0, else the first item,
                    // else null for an empty list.
                    if (_edacsIpGroups.Count > index && index > 0)
                    {
                        SelectedEdacsIpGroup = _edacsIpGroups[index] as EdacsIpGroup;
                    }
                    else if (_edacsIpGroups.Count > 0)
                    {
                        SelectedEdacsIpGroup = _edacsIpGroups[0] as EdacsIpGroup;
                    }
                    else
                    {
                        SelectedEdacsIpGroup = null;
                    }
                    // Renumbers the survivors from 1 and rebuilds the model list; removing "0002"
                    // from three groups leaves "0001" and "0002".
                    ResetOrder();
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroup()" });
            }
        }

        /// <summary>
        /// Deletes every group in SelectedEdacsIpGroups under one progress bar, publishing an
        /// EdacsIpGrpSetEvent for and disposing each one, then renumbers once with ResetOrder.
        /// SelectedEdacsIpGroups must be a different collection from _edacsIpGroups, since removing
        /// from the collection being enumerated throws InvalidOperationException.
        /// </summary>
        public void RemoveGroups()
        {
            // When PersTimeLoggingEnable is set, start and end times of the delete are logged with
            // millisecond precision in invariant culture.
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime dt = DateTime.Now;
                Logger.Log(RPMLogType.Info, "ECACSIP group delete start time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroups()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEdacsIpGroups != null && (SelectedEdacsIpGroups.Count > 0))
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Group(s)");
                    foreach (EdacsIpGroup eg in SelectedEdacsIpGroups)
                    {
                        CurrentPersonalityModel.RemoveChannel<EdacsIpGroupModel>(CurrentIPEdacsGroupSetModel, eg.CurrentEdacsIPGroupModel);
                        int iIndex = _edacsIpGroups.IndexOf(SelectedEdacsIpGroup);
                        _edacsIpGroups.Remove(eg);
                        Logger.Info(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroups()", "EdacsIpGroup option", eg.Order, "is removed" });
                        _eventAggregator.Publish(new EdacsIpGrpSetEvent(eg));
                        if (eg != null)
                        {
                            ((IDisposable)eg).Dispose();
                        }
                        if (iIndex < 0)
                        {
                            iIndex = 0;
                        }
                        if (EdacsIpGroups != null && EdacsIpGroups.Count > 0)
                        {
                            EdacsIpGroup egroup;
                            if (EdacsIpGroups.Count > iIndex && EdacsIpGroups.Count > 0)
                            {
                                egroup = EdacsIpGroups[iIndex] as EdacsIpGroup;
                            }
                            else
                            {
                                egroup = EdacsIpGroups[EdacsIpGroups.Count - 1] as EdacsIpGroup;
                            }
                            // The backing field is written instead of the property, so neither
                            // button validation nor a selection notification runs inside the loop.
                            _selectedEdacsIpGroup = egroup;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    // The count notification, ResetOrder and SetExceededGroupError run once after
                    // all removals rather than per item.
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    ResetOrder();
                    SetExceededGroupError();
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ECACSIP group delete end time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RemoveGroups()" });
            }
        }

        /// <summary>
        /// Adds a copy of the single selected group at the end of the list. A selection is
        /// required, because SelectedEdacsIpGroup is dereferenced without a null check. At the
        /// limit a message box is shown, unlike AddGroup, which sets IsItemsCountExceeded.
        /// </summary>
        public void DuplicateGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroup()" });

            if (IsGlobalSetModified())
            {
                if (_edacsIpGroups.Count < MaxEdacsIpGroup && (_edacsIpGroups.Count + 1) <= MaxEdacsIpGroup)
                {
                    // DuplicateChannel receives the import flag from ImportViewModel; its result
                    // is cast with as, so a result of another type surfaces as a
                    // NullReferenceException on the next line.
                    EdacsIpGroupModel edacsGroupModel = CurrentPersonalityModel.DuplicateChannel<EdacsIpGroupModel>(CurrentIPEdacsGroupSetModel, SelectedEdacsIpGroup.CurrentEdacsIPGroupModel, ImportViewModel.ImportInitiated) as EdacsIpGroupModel;
                    // The new model gets the personality's event aggregator and the shared voice
                    // annunciation utility before a view model wraps it.
                    edacsGroupModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    edacsGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EdacsIpGroup eg = new EdacsIpGroup(edacsGroupModel);
                    eg.BaseSet = this.BaseSet;
                    eg.CurrentPersonalityModel = CurrentPersonalityModel;
                    eg.ParentObject = this;
                    eg.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                    if (_edacsIpGroups.Count > 0)
                    {
                        eg.Order = (_edacsIpGroups.Count + 1).ToString("0000");
                    }
                    else
                    {
                        eg.Order = "0001";
                    }
                    _edacsIpGroups.Add(eg);
                    Logger.Debug(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroup()", "Edacs Ip group option", eg.Order, "is created by duplicate" });
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    // The duplicate is the last item, so it becomes the selection and the buttons
                    // are re-evaluated through the setter.
                    SelectedEdacsIpGroup = _edacsIpGroups[_edacsIpGroups.Count - 1] as EdacsIpGroup;
                    // EDACSIPGroupDataList exposes the model list, which grew through
                    // DuplicateChannel, so bindings on it are refreshed.
                    NotifyOfPropertyChange("EDACSIPGroupDataList");
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroup()" });

                }
                else
                {
                    RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsIpGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.Debug(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroup()", "Exceed the limit: 1024" });
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroup()" });
                }
            }
        }

        /// <summary>
        /// Duplicates every group in SelectedEdacsIpGroups at the end of the list. The whole batch
        /// must fit: with a limit of 1024, 1000 groups and 30 selected, 1030 exceeds the limit, a
        /// message is shown and nothing is copied. bImportOperation only changes the progress bar
        /// text. Each copy gets its Order from its position at the moment it is added, and
        /// ResetOrder is not called.
        /// </summary>
        public void DuplicateGroups(bool bImportOperation)
        {
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime dt = DateTime.Now;
                Logger.Log(RPMLogType.Info, "ECACSIP group duplicate start time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            EdacsIpGroup tempEventGroup = null;
            ChildDataElementModel editImportChannelsEventGroup = null;
            EdacsIpGroupModel edacsIPGroupModel = null;
            EdacsIpGroup edacsIpGroup = null;

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEdacsIpGroups != null && (SelectedEdacsIpGroups.Count > 0))
                {
                    // The first check catches a list already over the limit; the second catches a
                    // batch that would push it over.
                    if (_edacsIpGroups.Count > MaxEdacsIpGroup)
                    {
                        RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsIpGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()", "Exceed the limit: 1250" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });
                        return;
                    }
                    else if ((_edacsIpGroups.Count + SelectedEdacsIpGroups.Count) > MaxEdacsIpGroup)
                    {
                        RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsIpGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()", "Exceed the limit: 1250" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });
                        return;
                    }
                    try
                    {

                        if (bImportOperation == true)
                        {
                            RPM2_Utilities.ProgressBar.ShowProgressBar("Importing Selected Group(s)");
                        }
                        else
                        {
                            RPM2_Utilities.ProgressBar.ShowProgressBar("Duplicating Selected Group(s)");
                        }

                        // SelectedEdacsIpGroups must not be _edacsIpGroups itself, since adding to
                        // the collection being enumerated throws InvalidOperationException;
                        // CompleteImport passes another set's collection.
                        foreach (EdacsIpGroup elem in SelectedEdacsIpGroups)
                        {
                            tempEventGroup = elem;

                            editImportChannelsEventGroup = CurrentPersonalityModel.DuplicateChannel<EdacsIpGroupModel>(CurrentIPEdacsGroupSetModel, elem.CurrentEdacsIPGroupModel, ImportViewModel.ImportInitiated);
                            edacsIPGroupModel = editImportChannelsEventGroup as EdacsIpGroupModel;
                            edacsIPGroupModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                            edacsIPGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                            edacsIpGroup = new EdacsIpGroup(edacsIPGroupModel);
                            edacsIpGroup.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                            if (_edacsIpGroups.Count > 0)
                            {
                                // Example: with 5 groups, duplicating two yields Orders "0006" and
                                // "0007", because Count grows after each Add.
                                edacsIpGroup.Order = (_edacsIpGroups.Count + 1).ToString("0000");
                            }
                            else
                            {
                                edacsIpGroup.Order = "0001";
                            }
                            _edacsIpGroups.Add(edacsIpGroup);
                            this.NotifyOfPropertyChange("IsGroupsCountReached");
                            Logger.Info(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()", "Edacs Ip groups option", edacsIpGroup.Order, " is created by duplicate" });
                        }

                        RPM2_Utilities.ProgressBar.StopProgressbar();
                        NotifyOfPropertyChange("EDACSIPGroupDataList");

                    }
                    catch (Exception)
                    {
                        // Any failure is logged and rethrown with a bare throw, which keeps the
                        // original stack trace.
                        Logger.Error(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()", "throw Exception" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });
                        throw;
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ECACSIP group duplicate end time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });
            }
        }

        /// <summary>
        /// Entry point without the import flag; CompleteImport also uses it, so imports show the
        /// duplicating progress text.
        /// </summary>
        public void DuplicateGroups()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });

            DuplicateGroups(false);

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DuplicateGroups()" });
        }

        /// <summary>
        /// Moves the selected group one place up in both _edacsIpGroups and the model list at the
        /// same indices, which relies on ResetOrder having kept the two lists aligned. Example: the
        /// group at index 2 moves to 1, and after ResetOrder its Order changes from "0003" to
        /// "0002" while its neighbour's goes the other way. The first item does not move.
        /// </summary>
        public void MoveUpGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "MoveUpGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEdacsIpGroup != null)
                {
                    int iOldItemIndex = _edacsIpGroups.IndexOf(SelectedEdacsIpGroup);
                    if (iOldItemIndex > 0)
                    {
                        int iNewItemIndex = iOldItemIndex - 1;
                        _edacsIpGroups.Move(iOldItemIndex, iNewItemIndex);
                        CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Move(iOldItemIndex, iNewItemIndex);
                        ResetOrder();
                        ValidateGroupOptionButtons();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "MoveUpGroup()" });
            }
        }

        /// <summary>
        /// Mirror of MoveUpGroup; the last item, whose index equals Count - 1, does not move.
        /// </summary>
        public void MoveDownGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "MoveDownGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEdacsIpGroup != null)
                {
                    int iOldItemIndex = _edacsIpGroups.IndexOf(SelectedEdacsIpGroup);
                    if (iOldItemIndex < (_edacsIpGroups.Count - 1))
                    {
                        int iNewItemIndex = iOldItemIndex + 1;
                        _edacsIpGroups.Move(iOldItemIndex, iNewItemIndex);
                        CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Move(iOldItemIndex, iNewItemIndex);
                        ResetOrder();
                        ValidateGroupOptionButtons();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "MoveDownGroup()" });
            }

        }
        /// <summary>
        /// Adds one to the selected group's id, accepting results from 1 to 65535. Example: "41"
        /// becomes "42"; "65535" would become 65536, so a translated message is shown and the id
        /// stays. Convert.ToInt32 throws FormatException on non-numeric text and maps a null id to
        /// 0. Unlike the list commands there is no IsGlobalSetModified check, and the GroupId
        /// notification is raised even without a selection.
        /// </summary>
        public void IncrementGrpId()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "IncrementGrpId()" });

            if (SelectedEdacsIpGroup != null)
            {
                int iGrpId = Convert.ToInt32(SelectedEdacsIpGroup.GroupId) + 1;
                if (iGrpId >= 1 && iGrpId <= 65535)
                {
                    SelectedEdacsIpGroup.GroupId = iGrpId.ToString();
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            RaisePropertyChanged("GroupId");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "IncrementGrpId()" });
        }
        /// <summary>
        /// Subtracts one within the same 1 to 65535 window, so 1 is the floor: "1" would become 0,
        /// which is rejected with the message.
        /// </summary>
        public void DecrementGrpId()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DecrementGrpId()" });

            if (SelectedEdacsIpGroup != null)
            {
                int iGrpId = Convert.ToInt32(SelectedEdacsIpGroup.GroupId) - 1;
                if (iGrpId >= 1 && iGrpId <= 65535)
                {
                    SelectedEdacsIpGroup.GroupId = iGrpId.ToString();
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            RaisePropertyChanged("GroupId");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "DecrementGrpId()" });
        }

        /// <summary>
        /// Makes list position the single source of ordering. The model list is cleared and
        /// refilled from _edacsIpGroups in view order, and each group's Order is set to its 1-based
        /// position as four digits, so after a move or delete the model and the view agree again.
        /// When _edacsIpGroups is empty the model list is left untouched. Any failure is logged and
        /// rethrown.
        /// </summary>
        public void ResetOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "ResetOrder()" });
            try
            {
                if (_edacsIpGroups.Count > 0)
                {
                    CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Clear();
                }
                foreach (object iEdacsIpGroup in _edacsIpGroups)
                {
                    // The cast throws InvalidCastException for non-group items, which the catch
                    // logs and rethrows.
                    EdacsIpGroup egrp = (EdacsIpGroup)iEdacsIpGroup;
                    if (egrp != null)
                    {
                        int index = _edacsIpGroups.IndexOf(iEdacsIpGroup) + 1;
                        if (index > 0 || index < _edacsIpGroups.Count)
                        {
                            // Example: the third item gets index 3 and Order "0003".
                            egrp.Order = index.ToString("0000");
                            egrp.ParentObject = this;
                            egrp._grpIDMsgFlag = false;
                            egrp._grpIDMsgFlag = true;
                            // The self-assignment goes through the ItemsCount setter to raise its
                            // notification; the getter reads the model list count at that point of
                            // the rebuild.
                            ItemsCount = ItemsCount;
                        }
                        // Each group's model is appended in view order, so ListOfChannelOrGroup[i]
                        // ends up being the model of _edacsIpGroups[i].
                        CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Add(egrp.CurrentEdacsIPGroupModel);
                    }
                }

                // Bindings on EDACSIPGroupDataList are refreshed after the rebuild.
                NotifyOfPropertyChange("EDACSIPGroupDataList");
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "ResetOrder()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "ResetOrder()" });
                throw;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "ResetOrder()" });
        }

        /// <summary>
        /// Runs RunBusinessRule for the global set page, with the error descriptor's RadioType set
        /// to RadioTypeForGS before the rules run.
        /// </summary>
        public void RunGlobalSetBussinessRules()
        {
            _errorPanelFields.RadioType = RadioTypeForGS;
            RunBusinessRule();
        }

        /// <summary>
        /// Derives toolbar button states from the selection's position. Examples with five groups:
        /// index 0 enables down only, index 4 enables up only, index 2 enables both; a single group
        /// takes the index 0 branch and disables both. Create New and Duplicate follow
        /// IsGroupsCountReached, which is true while there is still room. With no selection Delete
        /// and Duplicate are disabled and the other three keep their previous state.
        /// </summary>
        public void ValidateGroupOptionButtons()
        {
            int iSelectedIndex = _edacsIpGroups.IndexOf(_selectedEdacsIpGroup);
            if (iSelectedIndex >= 0)
            {
                EnableDeleteButton = true;
                if (iSelectedIndex == 0)
                {
                    if (_edacsIpGroups.Count > 1)
                    {
                        EnableMoveUpButton = false;
                        EnableMoveDownButton = true;
                    }
                    else
                    {
                        EnableMoveUpButton = false;
                        EnableMoveDownButton = false;
                    }
                }
                else if ((iSelectedIndex > 0) && (iSelectedIndex == (_edacsIpGroups.Count - 1)))
                {
                    EnableMoveUpButton = true;
                    EnableMoveDownButton = false;
                }
                else
                {
                    if (_edacsIpGroups.Count == 1)
                    {
                        EnableMoveUpButton = false;
                        EnableMoveDownButton = false;
                    }
                    else
                    {
                        EnableMoveUpButton = true;
                        EnableMoveDownButton = true;
                    }
                }
                if (IsGroupsCountReached)
                {
                    EnableCreateNewButton = true;
                    EnableDuplicateButton = true;
                }
                else
                {
                    EnableCreateNewButton = false;
                    EnableDuplicateButton = false;
                }
            }
            else
            {
                EnableDeleteButton = false;
                EnableDuplicateButton = false;
            }
        }
        /// <summary>
        /// Re-announces IsPriorityTalkEnable after timer options change; reading that property may
        /// clear the priority talk selection when the timeout is out of range.
        /// </summary>
        public virtual void Handle(TimerOptionsViewModel timesOptionsVM)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle()" });
            NotifyOfPropertyChange("IsPriorityTalkEnable");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle()" });
        }

        /// <summary>
        /// Refreshes the four special selections after a group was removed; the event's payload is
        /// not inspected. With _validationflag raised each data setter accepts a value equal to the
        /// current one, so writing null and then the old value re-stores the slot and raises
        /// NotifyOfPropertyChange. The flag is lowered again before the explicit notifications
        /// below.
        /// </summary>
        public virtual void Handle(EdacsIpGrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(EdacsIpGrpSetEvent^ modEvent)" });
            _validationflag = true;
            // One temporary holds each slot's value in turn: priority 1, priority 2, priority
            // talk, then emergency home.
            object tempEmergencyHomeGrpData = SelectedPriority1GroupData;
            SelectedPriority1GroupData = null;
            SelectedPriority1GroupData = tempEmergencyHomeGrpData;
            tempEmergencyHomeGrpData = SelectedPriority2GroupData;
            SelectedPriority2GroupData = null;
            SelectedPriority2GroupData = tempEmergencyHomeGrpData;
            tempEmergencyHomeGrpData = SelectedPriorityTalkGroupData;
            SelectedPriorityTalkGroupData = null;
            SelectedPriorityTalkGroupData = tempEmergencyHomeGrpData;
            tempEmergencyHomeGrpData = SelectedEmergencyHomeGroupData;
            SelectedEmergencyHomeGroupData = null;
            SelectedEmergencyHomeGroupData = tempEmergencyHomeGrpData;
            _validationflag = false;
            NotifyOfPropertyChange("EDACSIPGroupDataList");
            NotifyOfPropertyChange("SelectedPriority1GroupData");
            NotifyOfPropertyChange("SelectedPriority2GroupData");
            NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
            NotifyOfPropertyChange("SelectedEmergencyHomeGroupData");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(EdacsIpGrpSetEvent^ modEvent)" });
        }

        /// <summary>
        /// Refreshes ItemsCount only when the announced group belongs to this set; messages about
        /// groups not in this list are ignored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(EdacsIpGroup message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(EdacsIpGroup^ message)" });
            if (_edacsIpGroups.Contains(message))
            {
                ItemsCount = Convert.ToString(_edacsIpGroups.Count);
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(EdacsIpGroup^ message)" });
        }

        /// <summary>
        /// Replaces the stored holder only when NameHolder.Equals reports it equal to the current
        /// one; other holders are ignored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(NameHolder^ nameHolder)" });

            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "Handle(NameHolder^ nameHolder)" });
        }
        /// <summary>
        /// Answers a set-level query in place: the message's IsSubGroupOfMG is replaced by the
        /// Valid value of a ValidateSubGroupOfMGEventArgs built from it. No group of this set is
        /// consulted.
        /// </summary>
        public virtual void Handle(EdacsIpGroupSetEventAggregator EdacsIpGroupSetEvtAgg)
        {
            ValidateSubGroupOfMGEventArgs ValidateFlg = new ValidateSubGroupOfMGEventArgs(EdacsIpGroupSetEvtAgg.IsSubGroupOfMG);
            EdacsIpGroupSetEvtAgg.IsSubGroupOfMG = ValidateFlg.Valid;
        }

        /// <summary>
        /// Resets the error descriptor to describe the set itself, with no child, field or control.
        /// RadioType is filled only while the global set page is shown and is empty otherwise.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "SetDefaultErrorFields()" });

            _errorPanelFields.Element = "EDACS IP Group";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
            {
                _errorPanelFields.RadioType = RadioTypeForGS;
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "SetDefaultErrorFields()" });
        }

        // Import/Export members
        public virtual object AddData()
        {
            // Creates one blank group for an importer to fill; the count snapshot lets the return
            // below tell a real addition from a refused one.
            int countBefore = _edacsIpGroups.Count;
            AddGroup();
            ItemsCount = this.EdacsIpGroups.Count.ToString();
            // The group just added is the last item. If AddGroup was refused because of the limit
            // or a global-set check, this returns null.
            return _edacsIpGroups.Count == countBefore ? null : this.EdacsIpGroups[_edacsIpGroups.Count - 1];
        }

        /// <summary>
        /// Copies the groups of the first set in data's group-set grid into this set and then
        /// disposes that source set. data must be a PersonalityViewModel with at least one entry in
        /// edacsIpGroupSetGridViewModel.EdacsIpGroupSets, or the cast or indexer throws. Copying
        /// goes through DuplicateGroups, so the batch limit applies: if the groups do not all fit
        /// none are copied, and the source set is still disposed.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            SelectedEdacsIpGroups = ((PersonalityViewModel)data).edacsIpGroupSetGridViewModel.EdacsIpGroupSets[0].EdacsIpGroups;
            DuplicateGroups();
            ItemsCount = this.EdacsIpGroups.Count.ToString();
            IDisposable importedSet = ((PersonalityViewModel)data).edacsIpGroupSetGridViewModel.EdacsIpGroupSets[0];
            if (importedSet != null)
            {
                importedSet.Dispose();
            }
            // SelectedEdacsIpGroups still refers to the source set's own EdacsIpGroups collection,
            // so this Clear empties that collection rather than a copy.
            SelectedEdacsIpGroups.Clear();
        }

        #region UtilitiesRegion
        /// <summary>
        /// Attaches the error-count handler, the collection handler and the aggregator
        /// subscription. Each += adds another delegate, so calling this twice without
        /// UnSubscribeEvents in between makes the handlers run twice per event.
        /// </summary>
        public void SubscribeEvents()
        {
            IsErrorCountChanged += new System.EventHandler(this.ErrCountChanged);
            _edacsIpGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(this.SetsCollection_Changed);
            _eventAggregator.Subscribe(this);
        }
        public void UnSubscribeEvents()
        {
            // Removing with a new delegate instance works because delegates with the same target
            // and method compare equal.
            IsErrorCountChanged -= new System.EventHandler(this.ErrCountChanged);
            // The child groups are not disposed here. RunBusinessRule calls this and then reuses
            // the same groups after SubscribeEvents; ReleaseResources disposes them.
            _edacsIpGroups.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.SetsCollection_Changed);
            _eventAggregator.Unsubscribe(this);
        }
        #endregion UtilitiesRegion

        /// <summary>
        /// Appends one summary row of six cells: set Name, the translated set label, then the names
        /// of the emergency home, priority 1, priority 2 and priority talk selections. A missing
        /// selection or a blank name becomes a single space. A null list adds nothing and returns
        /// false.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            bool retVal = false;
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translate.Translate("EDACSIPgrpSet").ToString());
                if (SelectedEmergencyHomeGroupData != null && !string.IsNullOrEmpty(((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Name))
                {
                    pSetData.Add(((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriority1GroupData != null && !string.IsNullOrEmpty(((EdacsIpGroupModel)SelectedPriority1GroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsIpGroupModel)SelectedPriority1GroupData).Name))
                {
                    pSetData.Add(((EdacsIpGroupModel)SelectedPriority1GroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriority2GroupData != null && !string.IsNullOrEmpty(((EdacsIpGroupModel)SelectedPriority2GroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsIpGroupModel)SelectedPriority2GroupData).Name))
                {
                    pSetData.Add(((EdacsIpGroupModel)SelectedPriority2GroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriorityTalkGroupData != null && !string.IsNullOrEmpty(((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Name))
                {
                    pSetData.Add(((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Appends a six-cell row with the set Name and five empty cells, the same width as the
        /// AddSetData row.
        /// </summary>
        public override bool AddChannelSetData(List<string> pChannelSetData)
        {
            bool retVal = false;

            if (pChannelSetData != null)
            {
                pChannelSetData.Add(Name);
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Appends 14 column headers whose order matches the 14 values written by AddChannelData;
        /// adding or moving a column means changing both methods together.
        /// </summary>
        public override bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            bool retVal = false;
            if (pChannelHeader != null)
            {
                pChannelHeader.Add(Translate.Translate("Gnam").ToString());
                pChannelHeader.Add(Translate.Translate("GrpId").ToString());
                pChannelHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
                pChannelHeader.Add(Translate.Translate("Edacs_Ip_Voice").ToString());
                pChannelHeader.Add(Translate.Translate("Edacs_Ip_Key").ToString());
                pChannelHeader.Add(Translate.Translate("IntelligentLightinggroup").ToString());
                pChannelHeader.Add(Translate.Translate("trans").ToString());
                pChannelHeader.Add(Translate.Translate("receive").ToString());
                pChannelHeader.Add(Translate.Translate("cals").ToString());
                pChannelHeader.Add(Translate.Translate("ScnLstMem").ToString());
                pChannelHeader.Add(Translate.Translate("ScanOptions").ToString());
                pChannelHeader.Add(Translate.Translate("AleTon").ToString());
                pChannelHeader.Add(Translate.Translate("BakLit").ToString());
                pChannelHeader.Add(Translate.Translate("ChannelIndex").ToString());
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Appends one 14-cell row for a group. A non-null pChannel of another type makes the cast
        /// throw InvalidCastException, while null returns false. The voice annunciation cell is
        /// empty when none is selected, flags become "TRUE" or "FALSE", and the last cell is the
        /// group's Order.
        /// </summary>
        public override bool AddChannelData(ViewModelBase pChannel, System.Collections.Generic.List<string> pChannelData)
        {
            bool retVal = false;

            EdacsIpGroup edacsIpGroup = (EdacsIpGroup)pChannel;

            if (edacsIpGroup != null && pChannelData != null)
            {
                pChannelData.Add(edacsIpGroup.ChannelName);
                pChannelData.Add(edacsIpGroup.GroupId);

                if (edacsIpGroup.SelectedVA != null && !string.IsNullOrEmpty(edacsIpGroup.SelectedVA.Name))
                    pChannelData.Add(edacsIpGroup.SelectedVA.Name);
                else
                    pChannelData.Add("");

                pChannelData.Add(edacsIpGroup.SelectedVoiceMode);
                pChannelData.Add(edacsIpGroup.SelectedKeyBank);
                pChannelData.Add(edacsIpGroup.SelectedIntelligentLighting);
                if (edacsIpGroup.Transmit)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.Receive)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.Calls)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.ScanListMember)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.Scan)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.AlertTones)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsIpGroup.Backlight)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }

                pChannelData.Add(Convert.ToString(edacsIpGroup.Order));

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Rebuilds the view list after the set model changed. sender must be the
        /// EdacsIpGroupSetModel; any other object makes the as cast yield null and the loop throw.
        /// Each model is wrapped, linked to this set and the personality and has its business rules
        /// run; then every group refreshes all bindings and, through repeated assignment, the last
        /// group ends up selected. _validationflag stays raised for the whole rebuild.
        /// </summary>
        public override void ModelPropertiesChanged(object sender, EventArgs e)
        {
            _validationflag = true;
            base.ModelPropertiesChanged(sender, e);
            // Clearing fires SetsCollection_Changed when subscribed, and each Add below fires it
            // again.
            EdacsIpGroups.Clear();
            EdacsIpGroupSetModel edacsIPGroupSetModel = sender as EdacsIpGroupSetModel;

            foreach (EdacsIpGroupModel elem in edacsIPGroupSetModel.ListOfChannelOrGroup)
            {
                EdacsIpGroup edacsipgrp = new EdacsIpGroup(elem);
                edacsipgrp.ParentObject = this;
                EdacsIpGroups.Add(edacsipgrp);
                elem.ParentModel = CurrentIPEdacsGroupSetModel;
                elem.CurrentPersonalityModel = CurrentPersonalityModel;
                elem.RunBusinessRule();
            }
            NotifyOfPropertyChange("EdcasIpGroups");
            foreach (EdacsIpGroup elem in EdacsIpGroups)
            {
                // An empty property name tells bindings that every property of the group changed.
                elem.NotifyOfPropertyChange("");
                SelectedEdacsIpGroup = elem;
            }
            // The special selections are re-pointed by Order, not by reference: a priority 1 model
            // with Order "0003" is replaced by the element of the current list whose Order is
            // "0003". A selection with no matching Order keeps its old model.
            foreach (ChildDataElementModel element in edacsIPGroupSetModel.ListOfChannelOrGroup)
            {
                if (SelectedEmergencyHomeGroupData != null && ((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Order.Equals(((EdacsIpGroupModel)element).Order))
                {
                    SelectedEmergencyHomeGroupData = element;
                }
                if (SelectedPriority1GroupData != null && ((EdacsIpGroupModel)SelectedPriority1GroupData).Order.Equals(((EdacsIpGroupModel)element).Order))
                {
                    SelectedPriority1GroupData = element;
                }
                if (SelectedPriority2GroupData != null && ((EdacsIpGroupModel)SelectedPriority2GroupData).Order.Equals(((EdacsIpGroupModel)element).Order))
                {
                    SelectedPriority2GroupData = element;
                }
                if (SelectedPriorityTalkGroupData != null && ((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Order.Equals(((EdacsIpGroupModel)element).Order))
                {
                    SelectedPriorityTalkGroupData = element;
                }
            }
            // An empty name refreshes every binding on this set.
            NotifyOfPropertyChange("");
            _validationflag = false;
        }

        /// <summary>
        /// Rebuilds _edacsIpGroups from the model list and returns that same live collection, not a
        /// copy. The wrappers get only the model; ParentObject and the IsGroupIdPresent handler are
        /// not set here, unlike in AddGroup.
        /// </summary>
        public override ObservableCollection<object> GetChannelsList()
        {
            EdacsIpGroups.Clear();

            foreach (EdacsIpGroupModel elem in CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
            {
                EdacsIpGroups.Add(new EdacsIpGroup(elem));
            }
            return EdacsIpGroups;
        }

        /// <summary>
        /// Returns the live multi-selection collection, so a caller that changes it changes the
        /// selection.
        /// </summary>
        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            return SelectedEdacsIpGroups;
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion Functions

        #region Properties
        /// <summary>
        /// Gets or sets the selected Edacs Ip Group.
        /// </summary>
        public EdacsIpGroup SelectedEdacsIpGroup
        {
            get
            {
                return _selectedEdacsIpGroup;
            }
            // There is no equality check: each assignment revalidates the buttons and raises a
            // notification, the NotifyOfPropertyChange kind while _validationflag is raised and
            // RaisePropertyChanged otherwise.
            set
            {
                _selectedEdacsIpGroup = value;
                ValidateGroupOptionButtons();
                if (_validationflag)
                    this.NotifyOfPropertyChange("SelectedEdacsIpGroup");
                else
                    this.RaisePropertyChanged("SelectedEdacsIpGroup");
            }
        }

        /// <summary>
        /// Reports the error state of CurrentElement directly; _inComplete is only the change
        /// detector behind CheckInComplete and RaiseErrorsChangedChild.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                return CurrentElement.HasError;
            }
        }

        /// <summary>
        /// Gets or sets the item count.
        /// </summary>
        public string ItemsCount
        {
            // The count is read from the model list, not from _edacsIpGroups, and written into the
            // cache on each read. Example: after ItemsCount = "99", the next read returns the
            // model list count again, so assigning the property mainly serves to raise its
            // notification.
            get
            {
                string value = _currentEdacsIPGroupSetModel.ListOfChannelOrGroup.Count.ToString();
                _itemsCount = value;
                return value;
            }

            set
            {
                _itemsCount = value;
                this.RaisePropertyChanged("ItemsCount");
            }
        }

        /// <summary>
        /// True while another group still fits: below 1250 groups on XG_100M, below 1024 on other
        /// radios, and a null list counts as room. Example: 1023 groups on another radio give true,
        /// 1024 give false. The limits are literals here and have to match MaxEdacsIpGroup.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGroupsCountReached
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_100M))
                {
                    if (this.EdacsIpGroups != null && this.EdacsIpGroups.Count >= 1250)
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
                    if (this.EdacsIpGroups != null && this.EdacsIpGroups.Count >= 1024)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected Edacs Ip Groups.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedEdacsIpGroups
        {
            get
            {
                return _selectedEdacsIpGroups;
            }
            // Stores the given collection itself; CompleteImport relies on this to point the
            // selection at another set's list.
            set
            {
                _selectedEdacsIpGroups = value;
                this.RaisePropertyChanged("SelectedEdacsIpGroups");
            }
        }

        /// <summary>
        /// Gets or sets the Edacs Ip Group.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("EDACS IP Group Options", 8, false, "", "Order", true)]
        public ObservableCollection<object> EdacsIpGroups
        {
            get
            {
                return _edacsIpGroups;
            }
            // Replacing the collection renumbers it and rebuilds the model list through
            // ResetOrder. The set is published on the aggregator only when a different collection
            // instance was assigned and an aggregator exists.
            set
            {
                ObservableCollection<object> oldValue = _edacsIpGroups;
                _edacsIpGroups = value;
                ResetOrder();
                if (oldValue != _edacsIpGroups && _eventAggregator != null)
                {
                    _eventAggregator.Publish(this);
                }
                this.NotifyOfPropertyChange("EdacsIpGroups");
            }
        }

        /// <summary>
        /// Gets or sets the selected Emergency Home Groups.
        /// </summary>
        public EdacsIpGroup SelectedEmergencyHomeGroup
        {
            get
            {
                return (object)CurrentIPEdacsGroupSetModel.SelectedEmergencyHomeGroup as EdacsIpGroup;
            }
            // Acts only on a changed value. The group's model is written into the set-model slot
            // before the membership check, so a group outside a non-empty list, or one with an
            // empty ChannelName, leaves the field null while the slot keeps its model. With an
            // empty list any group is accepted, and null clears the field without touching the
            // slot.
            set
            {
                if (_selectedEmergencyHomeGroup != value)
                {
                    _selectedEmergencyHomeGroup = value;
                    if (value != null)
                    {
                        CurrentIPEdacsGroupSetModel.SelectedEmergencyHomeGroup = value.CurrentEdacsIPGroupModel;

                        if (_edacsIpGroups != null && _edacsIpGroups.Count > 0)
                        {
                            if ((!_edacsIpGroups.Contains(value)) || string.IsNullOrEmpty(_selectedEmergencyHomeGroup.ChannelName))
                            {
                                _selectedEmergencyHomeGroup = null;
                            }
                        }
                    }
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedEmergencyHomeGroup");
                    else
                        this.RaisePropertyChanged("SelectedEmergencyHomeGroup");
                    this.NotifyOfPropertyChange("EmergencyHomeGroup");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected Priority 1 Groups.
        /// </summary>
        public EdacsIpGroup SelectedPriority1Group
        {
            get
            {
                return _selectedPriority1Group;
            }
            // Moves the scan-member flag with the selection: the old priority 1 group loses
            // IsScanMemberEnableBasedonPrority unless it is also priority 2, and the accepted new
            // group gains it. Example: A is both priority 1 and 2; switching priority 1 to B sets
            // B's flag and leaves A's, because A is still priority 2. Slot writing and rejection
            // work as in SelectedEmergencyHomeGroup.
            set
            {
                if (_selectedPriority1Group != value)
                {
                    EdacsIpGroup tmpEIPGroup = _selectedPriority1Group;
                    if (tmpEIPGroup != null && tmpEIPGroup != this._selectedPriority2Group)
                        tmpEIPGroup.IsScanMemberEnableBasedonPrority = false;

                    _selectedPriority1Group = value;
                    if (value != null)
                    {
                        CurrentIPEdacsGroupSetModel.SelectedPriority1Group = value.CurrentEdacsIPGroupModel;
                        if (_edacsIpGroups != null && _edacsIpGroups.Count > 0)
                        {
                            if ((!_edacsIpGroups.Contains(value)) || string.IsNullOrEmpty(_selectedPriority1Group.ChannelName))
                            {
                                _selectedPriority1Group = null;
                            }
                        }
                    }
                    EdacsIpGroup edg = this._selectedPriority1Group;
                    if (edg != null)
                        edg.IsScanMemberEnableBasedonPrority = true;
                    this.RaisePropertyChanged("SelectedPriority1Group");
                    this.NotifyOfPropertyChange("Priority1Group");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected Priority 2 Groups.
        /// </summary>
        public EdacsIpGroup SelectedPriority2Group
        {
            get
            {
                return _selectedPriority2Group;
            }
            // Same flag handover as SelectedPriority1Group, with priority 1 as the selection that
            // lets the old group keep its flag.
            set
            {
                if (_selectedPriority2Group != value)
                {
                    EdacsIpGroup tmpEGroup = _selectedPriority2Group;
                    if (tmpEGroup != null)
                        if (_selectedPriority1Group != tmpEGroup)
                            tmpEGroup.IsScanMemberEnableBasedonPrority = false;
                    _selectedPriority2Group = value;
                    if (value != null)
                    {
                        CurrentIPEdacsGroupSetModel.SelectedPriority2Group = value.CurrentEdacsIPGroupModel;
                        if (_edacsIpGroups != null && _edacsIpGroups.Count > 0)
                        {
                            if ((!_edacsIpGroups.Contains(value)) || string.IsNullOrEmpty(SelectedPriority2Group.ChannelName))
                            {
                                _selectedPriority2Group = null;
                            }
                        }
                    }
                    EdacsIpGroup edg = this._selectedPriority2Group;
                    if (edg != null)
                        edg.IsScanMemberEnableBasedonPrority = true;
                    this.RaisePropertyChanged("SelectedPriority2Group");
                    this.NotifyOfPropertyChange("Priority2Group");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected Priority Talk Group.
        /// </summary>
        public EdacsIpGroup SelectedPriorityTalkGroup
        {
            get
            {
                return _selectedPriorityTalkGroup;
            }
            // Same acceptance rules as the other selections, without a scan-member flag; the slot
            // is written through _currentEdacsIPGroupSetModel, the same object
            // CurrentIPEdacsGroupSetModel returns.
            set
            {
                if (_selectedPriorityTalkGroup != value)
                {
                    _selectedPriorityTalkGroup = value;
                    if (value != null)
                    {
                        _currentEdacsIPGroupSetModel.SelectedPriorityTalkGroup = value.CurrentEdacsIPGroupModel;
                        if (_edacsIpGroups != null && _edacsIpGroups.Count > 0)
                        {
                            if ((!_edacsIpGroups.Contains(value)) || string.IsNullOrEmpty(_selectedPriorityTalkGroup.ChannelName))
                            {
                                _selectedPriorityTalkGroup = null;
                            }
                        }
                    }
                    this.RaisePropertyChanged("SelectedPriorityTalkGroup");
                    this.NotifyOfPropertyChange("PriorityTalkGroup");
                }
            }
        }
        /// <summary>
        /// Model-level view of the emergency home slot, read and written directly on the set model.
        /// A value must be an EdacsIpGroupModel or null, or the cast throws InvalidCastException.
        /// While _validationflag is raised an equal value is still written and notified, and the
        /// display string EmergencyHomeGroup is re-announced with every write.
        /// </summary>
        public object SelectedEmergencyHomeGroupData
        {
            get
            {
                return CurrentIPEdacsGroupSetModel.SelectedEmergencyHomeGroup;
            }

            set
            {
                if (_validationflag || SelectedEmergencyHomeGroupData != value)
                {
                    CurrentIPEdacsGroupSetModel.SelectedEmergencyHomeGroup = (EdacsIpGroupModel)value;
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedEmergencyHomeGroupData");
                    else
                        this.RaisePropertyChanged("SelectedEmergencyHomeGroupData");
                    this.NotifyOfPropertyChange("EmergencyHomeGroup");
                }
            }
        }
        public object SelectedPriority1GroupData
        {
            get
            {
                return CurrentIPEdacsGroupSetModel.SelectedPriority1Group;
            }

            // Besides writing the slot, tells the currently selected group to re-announce
            // IsScanMemberEnableBasedonPrority, so its binding is refreshed after the priority 1
            // slot changes.
            set
            {
                if (_validationflag || SelectedPriority1GroupData != value)
                {
                    CurrentIPEdacsGroupSetModel.SelectedPriority1Group = (EdacsIpGroupModel)value;
                    if (this.SelectedEdacsIpGroup != null)
                        this.SelectedEdacsIpGroup.NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedPriority1GroupData");
                    else
                        this.RaisePropertyChanged("SelectedPriority1GroupData");
                    this.NotifyOfPropertyChange("Priority1Group");
                }
            }
        }

        public object SelectedPriority2GroupData
        {
            get
            {
                return CurrentIPEdacsGroupSetModel.SelectedPriority2Group;
            }

            // Same as SelectedPriority1GroupData for the priority 2 slot, including the
            // scan-member refresh of the selected group.
            set
            {
                if (_validationflag || SelectedPriority2GroupData != value)
                {
                    CurrentIPEdacsGroupSetModel.SelectedPriority2Group = (EdacsIpGroupModel)value;
                    if (this.SelectedEdacsIpGroup != null)
                        this.SelectedEdacsIpGroup.NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedPriority2GroupData");
                    else
                        this.RaisePropertyChanged("SelectedPriority2GroupData");
                    this.NotifyOfPropertyChange("Priority2Group");
                }
            }
        }

        public object SelectedPriorityTalkGroupData
        {
            get
            {
                return CurrentIPEdacsGroupSetModel.SelectedPriorityTalkGroup;
            }

            // Same pattern for the priority talk slot, without the scan-member refresh;
            // IsPriorityTalkEnable writes null here when priority talk is not available.
            set
            {
                if (_validationflag || SelectedPriorityTalkGroupData != value)
                {
                    CurrentIPEdacsGroupSetModel.SelectedPriorityTalkGroup = (EdacsIpGroupModel)value;
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
                    else
                        this.RaisePropertyChanged("SelectedPriorityTalkGroupData");
                    this.NotifyOfPropertyChange("PriorityTalkGroup");
                }
            }
        }

        ///<summary>
        /// Gets the ChildDataElementModel as a collection for Model comparison
        ///</summary>
        public ObservableCollection<ChildDataElementModel> EDACSIPGroupDataList
        {
            // Exposes the live model list, which ResetOrder keeps in the same order as
            // EdacsIpGroups; methods that change the list notify this name.
            get
            {
                return CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup;
            }
        }
        /// <summary>
        /// Gets or sets the Emergency Home Group.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency/Home Group", 3, false, "", "", false)]
        public string EmergencyHomeGroup
        {
            // Display text of the emergency home slot: during an import only the Name, matching
            // what the setter looks up; otherwise Order and Name, so Order "0003" and Name "North"
            // give "0003 North". Empty when nothing is selected.
            get
            {
                if (SelectedEmergencyHomeGroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Name;
                    }
                    else
                    {
                        return (((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Order + " ") + ((EdacsIpGroupModel)SelectedEmergencyHomeGroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            // Takes effect only during an import and with a non-empty value: the first model in
            // CurrentSetModel's list whose Name equals the value becomes the selection, so
            // duplicate names resolve to the earliest group. With no match, or outside an import,
            // the assignment is ignored.
            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsIpGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (e.Name == value)
                        {
                            SelectedEmergencyHomeGroupData = e;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Priority 1 Group.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy 1 Group", 5, false, "", "", false)]
        public string Priority1Group
        {
            // Same display and import lookup rules as EmergencyHomeGroup, applied to the priority
            // 1 slot.
            get
            {
                if (SelectedPriority1GroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsIpGroupModel)SelectedPriority1GroupData).Name;
                    }
                    else
                    {
                        return (((EdacsIpGroupModel)SelectedPriority1GroupData).Order + " ") + ((EdacsIpGroupModel)SelectedPriority1GroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsIpGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (e.Name == value)
                        {
                            SelectedPriority1GroupData = e;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Priority 2 Group.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy 2 Group", 5, false, "", "", false)]
        public string Priority2Group
        {
            // Same display and import lookup rules as EmergencyHomeGroup, applied to the priority
            // 2 slot.
            get
            {
                if (SelectedPriority2GroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsIpGroupModel)SelectedPriority2GroupData).Name;
                    }
                    else
                    {
                        return (((EdacsIpGroupModel)SelectedPriority2GroupData).Order + " ") + ((EdacsIpGroupModel)SelectedPriority2GroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsIpGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (e.Name == value)
                        {
                            SelectedPriority2GroupData = e;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Priority Talk Group.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy Talk Group", 4, true, "ChannelName", "", false)]
        public string PriorityTalkGroup
        {
            // Same display and import lookup rules as EmergencyHomeGroup, applied to the priority
            // talk slot.
            get
            {
                if (SelectedPriorityTalkGroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Name;
                    }
                    else
                    {
                        return (((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Order + " ") + ((EdacsIpGroupModel)SelectedPriorityTalkGroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsIpGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (e.Name == value)
                        {
                            SelectedPriorityTalkGroupData = e;
                            break;
                        }
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPriorityTalkEnable
        {
            // PriorityCallTimeout comes from the personality's timer options; without a timer
            // model the timeout stays 0 and only the global set page can enable priority talk.
            get
            {
                TimerOptionsModel timerOptionsModel = CurrentPersonalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TIMEOPTIONSET_VIEWMODEL);

                int iPTt = 0;
                if (timerOptionsModel != null)
                {
                    iPTt = Convert.ToInt32(timerOptionsModel.PriorityCallTimeout);
                }

                // Priority talk is available on the global set page, or on a supported radio when
                // PriorityCallTimeout is between 1 and 255. Otherwise this getter clears
                // the selected priority talk group as a side effect.
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage) || (timerOptionsModel != null && IsSupportedRadioType && (iPTt >= 1 && iPTt <= 255)))
                {
                    return true;
                }
                else
                {
                    // The flag forces the null write through the setter even when the slot is
                    // already null and routes its notifications through NotifyOfPropertyChange;
                    // any reader of this property, including Prioritytalkgroupradiotooltip, can
                    // trigger it.
                    _validationflag = true;
                    SelectedPriorityTalkGroupData = null;
                    _validationflag = false;
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            // True on the global set page; otherwise true only for the listed RadioID values or a
            // type that CommonFunctionalities.IsXLType accepts.
            get
            {
                if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
                {
                    return true;
                }
                else if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.E7150) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.E7200) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7100) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7200) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7010) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7050) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7060) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.U7030) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ETLWIDE) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ETLWIDE) ||
                        CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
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
        public string Prioritytalkgroupradiotooltip
        {
            // Tooltip text is returned only while priority talk is unavailable; reading it
            // evaluates IsPriorityTalkEnable and so may clear the priority talk slot.
            get
            {
                if (!IsPriorityTalkEnable)
                {
                    return bRule.XGSAllRadioExceptUnityCH721Tooltip();
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion Properties

        #region AdditionalProperties
        /// <summary>
        /// Gets or sets a value indicating whether this instance is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                this.NotifyOfPropertyChange("IsEditable");
            }
        }

        /// <summary>
        /// Publishes the set on the aggregator only when its error state flips, then raises the
        /// InComplete notification in every case. Example: errors going from 0 to 2 flip the state
        /// and publish; going from 2 to 3 only notifies. Same logic as CheckInComplete, but using
        /// RaisePropertyChanged.
        /// </summary>
        public void RaiseErrorsChangedChild(string propname)
        {
            if (_inComplete != (null != _errors && _errors.Count > 0))
            {
                _inComplete = null != _errors && _errors.Count > 0;
                this._eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }

        public void IsGroupIdPresent(object sender, ValidateSubGroupOfMGEventArgs args)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
            args.Valid = true;
            if (_edacsIpGroups != null && _edacsIpGroups.Count > 0)
            {
                foreach (EdacsIpGroup edacsIpGrp in _edacsIpGroups)
                {
                    if (edacsIpGrp != sender)
                    {
                        if (!string.IsNullOrEmpty(edacsIpGrp.GroupId) && !string.IsNullOrEmpty(args.GroupId))
                        {
                            int inGrpID = (int)Convert.ToDouble(edacsIpGrp.GroupId);
                            int inArg1GrpID = (int)Convert.ToDouble(args.GroupId);
                            if (inGrpID == inArg1GrpID && inArg1GrpID != 0 && !edacsIpGrp.UseGroupIdZero)
                            {
                                args.Valid = false;
                                break;
                            }
                        }
                    }
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
        }
        /// <summary>
        /// Runs on every add, remove, move and clear of _edacsIpGroups once SubscribeEvents has
        /// attached it, re-announcing the count and the list.
        /// </summary>
        public void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)" });
            ItemsCount = Convert.ToString(_edacsIpGroups.Count);
            RaisePropertyChanged("EdacsIpGroups");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)" });
        }
        /// <summary>
        /// True only for XG_100M; it selects the larger group limit in MaxEdacsIpGroup.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGroupCntSupportedRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_100M))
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
        /// Limit used by AddGroup and the duplicate commands and shown in their messages: 1250 on
        /// XG_100M, 1024 otherwise.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MaxEdacsIpGroup
        {
            get
            {
                int axGrp;
                if (!IsGroupCntSupportedRadio)
                {
                    axGrp = 1024;
                }
                else
                {
                    axGrp = 1250;
                }
                return axGrp;
            }
        }

        #region Enable/Disable Buttons

        /// <summary>
        /// Enable Move up button for col layout
        /// </summary>
        /// <value>
        /// <c>true</c> if Enable Move up button; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableMoveUpButton
        {
            get
            {
                return _isEnableMoveUpBtn;
            }
            // These button setters notify on every assignment, even when the value is unchanged.
            set
            {
                _isEnableMoveUpBtn = value;
                this.NotifyOfPropertyChange("EnableMoveUpButton");
            }
        }

        /// <summary>
        /// Enable Move down button for col layout
        /// </summary>
        /// <value>
        /// <c>true</c> if Enable Move down button; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableMoveDownButton
        {
            get
            {
                return _isEnableMoveDownBtn;
            }
            set
            {
                _isEnableMoveDownBtn = value;
                this.NotifyOfPropertyChange("EnableMoveDownButton");
            }
        }

        /// <summary>
        /// Enable New Create button for col layout
        /// </summary>
        /// <value>
        /// <c>true</c> if Enable New create button; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableCreateNewButton
        {
            get
            {
                return _isEnableCreateNewBtn;
            }
            set
            {
                _isEnableCreateNewBtn = value;
                this.NotifyOfPropertyChange("EnableCreateNewButton");
            }
        }

        /// <summary>
        /// Enable Duplicate button for col layout
        /// </summary>
        /// <value>
        /// <c>true</c> if Enable duplicate button; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableDuplicateButton
        {
            get
            {
                return _isEnableDuplicateBtn;
            }
            set
            {
                _isEnableDuplicateBtn = value;
                this.NotifyOfPropertyChange("EnableDuplicateButton");
            }
        }
        /// <summary>
        /// Enable Delete button for col layout
        /// </summary>
        /// <value>
        /// <c>true</c> if Enable Delete button; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableDeleteButton
        {
            get
            {
                return _isEnableDeleteBtn;
            }
            set
            {
                _isEnableDeleteBtn = value;
                this.NotifyOfPropertyChange("EnableDeleteButton");
            }
        }
        #endregion Enable/Disable Buttons
        #endregion AdditionalProperties

        #region AdditionalProperties

        /// <summary>
        /// Gets the current EDACS iP group set model.
        /// </summary>
        /// <value>The current EDACS iP group set model.</value>
        public EdacsIpGroupSetModel CurrentIPEdacsGroupSetModel
        {
            // Read-only; set by the SetModel and parameterless constructors.
            get
            {
                return _currentEdacsIPGroupSetModel;
            }
        }

        /// <summary>
        /// Gets or sets the Edacs IPGroup model  list.
        /// </summary>
        /// <value>The Edacs IPGroup model list.</value>
        public ObservableCollection<ChildDataElementModel> EdacsIPGroupSetModelList
        {
            get
            {
                return CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup;
            }
            // Replaces the model list without touching _edacsIpGroups; the two are realigned from
            // the view side by ResetOrder or from the model side by ModelPropertiesChanged.
            set
            {
                CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup = value;
            }
        }
        #endregion AdditionalProperties

        #region Events
        /// <summary>
        /// Handles a change of the error count.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Hooked to IsErrorCountChanged by SubscribeEvents.
            CheckInComplete();
        }
        #endregion Events


        #region ValidationRegion
        /// <summary>
        /// Same flip-then-publish logic as RaiseErrorsChangedChild, but notifying through
        /// NotifyOfPropertyChange.
        /// </summary>
        private void CheckInComplete()
        {
            if (_inComplete != (null != _errors && _errors.Count > 0))
            {
                _inComplete = null != _errors && _errors.Count > 0;
                this._eventAggregator.Publish(this);
            }
            this.NotifyOfPropertyChange("InComplete");
        }

        /// <summary>
        /// Re-validates every child and then the set. The set's hooks are detached for the
        /// duration, so child work does not trigger this set's error-count or collection handlers;
        /// each child is likewise unsubscribed, has its error fields reset, its Order re-assigned
        /// to rerun that setter and its completeness checked, and is then resubscribed. Afterwards
        /// the set's hooks return and ItemsCount and the four selections are re-assigned through
        /// their setters.
        /// </summary>
        private void RunBusinessRule()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RunBusinessRule()" });

            UnSubscribeEvents();
            int index = 0;
            // The guard makes the do-while run zero times for an empty list, as a plain while loop
            // would.
            if (index < _edacsIpGroups.Count)
            {
                do
                {
                    EdacsIpGroup edacsIpGroupModel = (EdacsIpGroup)_edacsIpGroups[index];
                    edacsIpGroupModel.UnSubscribeEvents();
                    edacsIpGroupModel.SetDefaultErrorFields();
                    edacsIpGroupModel.Order = edacsIpGroupModel.Order;
                    edacsIpGroupModel.CheckInComplete();
                    edacsIpGroupModel.SubscribeEvents();
                    index++;
                }
                while (index < _edacsIpGroups.Count);
            }
            SubscribeEvents();
            ItemsCount = ItemsCount;
            SelectedPriorityTalkGroup = SelectedPriorityTalkGroup;
            SelectedEmergencyHomeGroup = SelectedEmergencyHomeGroup;
            SelectedPriority1Group = SelectedPriority1Group;
            SelectedPriority2Group = SelectedPriority2Group;
            RaisePropertyChanged("InComplete"); //Don't remove, if we remove, Error panel may not show the error unless user choose the grp UI from datagrid.
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EdacsIpGroupSet", new object[] { "RunBusinessRule()" });
        }
        #endregion ValidationRegion

        #region ImplicitMethods

        /// <summary>
        /// Managed cleanup runs only when disposing is true, and the finally block makes
        /// base.Dispose run even if ReleaseResources throws. With disposing false only the base is
        /// called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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

        #endregion ImplicitMethods
    }
}
