// The EDACS group set: the same behaviour as EdacsIpGroupSet, over EdacsGroupSetModel and EDACSGroup.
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
    /// View model for one EDACS group set. Each EdacsGroupModel in the set model's
    /// ListOfChannelOrGroup is wrapped in an EDACSGroup, and the wrappers are held in a list kept
    /// in the same order as the model list. Through the event aggregator it handles name holder,
    /// group, group-set and group-set-aggregator messages. AddData and CompleteImport serve import.
    /// </summary>
    public class EDACSGroupSet : BaseSetViewModel, IHandle<NameHolder>, IHandle<EDACSGroup>, IHandle<EDACSGrpSetEvent>, IHandle<EDACSGroupSetEventAggregator>, ImportExport
    {
        #region Fields

        /// <summary>
        /// Wrapper list shown in the grid. ResetOrder rebuilds the model's ListOfChannelOrGroup
        /// from it, so this list decides the order the set model ends up with.
        /// </summary>
        private ObservableCollection<object> _edacsGroups;

        private EDACSGroup _selectedEDACSGroup;

        /// <summary>
        /// Multi-selection from the grid. RemoveGroups and DuplicateGroups work on it.
        /// CompleteImport replaces it with another set's group collection.
        /// </summary>
        private ObservableCollection<object> _selectedEDACSGroups;

        /// <summary>
        /// The four selected-group fields hold EDACSGroup wrappers. The matching *Data properties
        /// read and write EdacsGroupModel instances on the set model instead.
        /// </summary>
        private EDACSGroup _selectedEmergencyHomeGroup;

        private EDACSGroup _selectedPriority1Group;

        private EDACSGroup _selectedPriority2Group;

        private EDACSGroup _selectedPriorityTalkGroup;

        private string _emergencyHomeGroup;

        private string _priority1Group;

        private string _priority2Group;

        private string _priorityTalkGroup;

        /// <summary>
        /// Only a cache: the ItemsCount getter overwrites it with the model list's count on every
        /// read.
        /// </summary>
        private string _itemsCount;

        /// <summary>
        /// Last error state published by CheckInComplete and RaiseErrorsChangedChild. It is
        /// compared with the current error count so the set is published only when the state flips.
        /// </summary>
        private bool _inComplete;

        private bool _isEditable;

        private bool _isEnableMoveUpBtn;

        private bool _isEnableMoveDownBtn;

        private bool _isEnableCreateNewBtn;

        private bool _isEnableDuplicateBtn;

        private bool _isEnableDeleteBtn;

        /// <summary>
        /// Set model that every model-side read and write goes through. The getter-only
        /// CurrentEdacsGroupSetModel property exposes it, so it is only assigned in constructors.
        /// </summary>
        private EdacsGroupSetModel _currentEdacsGroupSetModel;

        private object _selectedEmergencyHomeGroupData;

        private object _selectedPriority1GroupData;

        private object _selectedPriority2GroupData;

        private object _selectedPriorityTalkGroupData;

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Wraps an existing set model. The set must be an EdacsGroupSetModel: the cast at the end
        /// leaves the field null otherwise, and members that read CurrentEdacsGroupSetModel would
        /// then throw NullReferenceException.
        /// </summary>
        public EDACSGroupSet(SetModel set)
            : base(set)
        {
            _itemsCount = "0";

            // The flag is raised around the assignment so that any notification from the setter
            // goes through NotifyOfPropertyChange rather than RaisePropertyChanged.
            _validationflag = true;

            SelectedEmergencyHomeGroup = null;

            _validationflag = false;

            _isEditable = true;

            DerivedSetName = "EDACS Group";

            Type = SetType.EGROUP;

            _edacsGroups = new ObservableCollection<object>();

            _selectedEDACSGroups = new ObservableCollection<object>();

            _currentEdacsGroupSetModel = set as EdacsGroupSetModel;

            EnableCreateNewButton = true;
        }

        /// <summary>
        /// Copy constructor. It clones every group in its source order and then re-points each
        /// selection to the clone at the same position as the source's selection.
        /// </summary>
        public EDACSGroupSet(EDACSGroupSet copyset, string name)
            : base(copyset, name)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "EDACSGroupSet(const EDACSGroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)" });

            SetDefaultErrorFields();

            // The name holder points back at this copy and is handed to every cloned group below.
            _nameHolder.@object = this;

            // The aggregator has to be assigned before SubscribeEvents further down, which
            // subscribes this set to it.
            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

            DerivedSetName = "EDACS Group";

            _itemsCount = copyset._itemsCount;

            _inComplete = copyset._inComplete;

            _isEditable = copyset._isEditable;

            _edacsGroups = new ObservableCollection<object>();

            foreach (EDACSGroup eg in copyset._edacsGroups)
            {
                // Clones are added in source order, so index i of the copy matches index i of the
                // source. The selection mapping below relies on this.
                EDACSGroup edacsgrp = new EDACSGroup(eg, _nameHolder);

                _edacsGroups.Add(edacsgrp);
            }

            _selectedEDACSGroups = new ObservableCollection<object>();

            if (copyset._selectedEDACSGroup != null)
                _selectedEDACSGroup = (EDACSGroup)_edacsGroups[copyset._edacsGroups.IndexOf(copyset._selectedEDACSGroup)];

            if (copyset._selectedEmergencyHomeGroup != null)
                _selectedEmergencyHomeGroup = (EDACSGroup)_edacsGroups[copyset._edacsGroups.IndexOf(copyset._selectedEmergencyHomeGroup)];

            if (copyset._selectedPriority1Group != null)
                _selectedPriority1Group = (EDACSGroup)_edacsGroups[copyset._edacsGroups.IndexOf(copyset._selectedPriority1Group)];

            if (copyset._selectedPriority2Group != null)
                _selectedPriority2Group = (EDACSGroup)_edacsGroups[copyset._edacsGroups.IndexOf(copyset._selectedPriority2Group)];

            if (copyset._selectedPriorityTalkGroup != null)
                _selectedPriorityTalkGroup = (EDACSGroup)_edacsGroups[copyset._edacsGroups.IndexOf(copyset._selectedPriorityTalkGroup)];

            _itemsCount = copyset._itemsCount;

            CopyErrorFromParent(copyset._guid, this);

            UpdateNameInErrorPanel(Name);
            // Hooks the error-count event, the wrapper list's CollectionChanged and the
            // aggregator. From here on, list changes refresh ItemsCount.
            SubscribeEvents();

            IsSetDuplicate = false;

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "EDACSGroupSet(const EDACSGroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)" });
        }

        /// <summary>
        /// Parameterless constructor. It asks the current personality model to add a new
        /// EdacsGroupSetModel and adopts it, then clears that model's CurrentPersonalityModel.
        /// Neither the aggregator nor any event subscription is set up here.
        /// </summary>
        public EDACSGroupSet()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "EDACSGroupSet()" });

            _edacsGroups = new ObservableCollection<object>();

            _selectedEDACSGroups = new ObservableCollection<object>();

            EdacsGroupSetModel tmpEGroupSetModel = (EdacsGroupSetModel)CurrentPersonalityModel.AddSet<EdacsGroupSetModel>("EDSG", false);
            _currentEdacsGroupSetModel = tmpEGroupSetModel;
            CurrentSetModel = tmpEGroupSetModel;
            _currentEdacsGroupSetModel.CurrentPersonalityModel = null;
            // CurrentSetModel and CurrentElement point at the same new model, so base-class
            // members that use either of them work on this set.
            CurrentElement = CurrentEdacsGroupSetModel;

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "EDACSGroupSet()" });
        }

        /// <summary>
        /// Called from Dispose(true). Unsubscribing first keeps collection and aggregator callbacks
        /// from reaching a set whose groups are being disposed. Items that are not IDisposable are
        /// skipped.
        /// </summary>
        private void ReleaseResources()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "~EDACSGroupSet()" });

            UnSubscribeEvents();
            foreach (object item in _edacsGroups)
            {
                IDisposable value = item as IDisposable;
                if (value != null)
                {
                    value.Dispose();
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "~EDACSGroupSet()" });
        }
        #endregion Constructors

        #region Functions
        /// <summary>
        /// Appends one default group. Nothing happens when IsGlobalSetModified returns false; in
        /// that case even the trace exit is skipped.
        /// </summary>
        public void AddGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "AddGroup()" });

            if (IsGlobalSetModified())
            {
                // Limit check against MaxEdacsGroup: 1250 for XG_100M and 1024 otherwise. At the
                // limit the else branch only sets the exceeded flag and message.
                if (_edacsGroups.Count < MaxEdacsGroup)
                {
                    // The model is created through the personality model under this set model
                    // first. The wrapper is then built around it and wired to the set.
                    EdacsGroupModel edacsGroupModel = CurrentPersonalityModel.AddChannel<EdacsGroupModel>(CurrentEdacsGroupSetModel);
                    edacsGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EDACSGroup mGroup = new EDACSGroup(edacsGroupModel);

                    mGroup.BaseSet = this.BaseSet;
                    mGroup.CurrentPersonalityModel = CurrentPersonalityModel;
                    mGroup.ParentObject = this;
                    // Each group asks its parent set, through this handler, whether its group id
                    // is already used by a sibling.
                    mGroup.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                    if (_edacsGroups.Count > 0)
                    {
                        // The order is the new 1-based position padded to four digits. Example:
                        // with 7 groups the new one gets "0008". An empty list gets "0001".
                        mGroup.Order = (_edacsGroups.Count + 1).ToString("0000");
                    }
                    else
                    {
                        mGroup.Order = "0001";
                    }
                    mGroup.ChannelName = string.Empty;
                    mGroup.GroupId = "0";
                    mGroup.Transmit = true;
                    mGroup.Receive = true;
                    mGroup.Calls = true;
                    mGroup.ScanListMember = true;
                    mGroup.Scan = false;
                    mGroup.AlertTones = true;
                    mGroup.BackLight = true;
                    // Adding raises CollectionChanged, which refreshes ItemsCount through
                    // SetsCollection_Changed when subscribed.
                    _edacsGroups.Add(mGroup);
                    Logger.Info(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "AddGroup()", "EDACSGroup option", mGroup.Order, "is added" });
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    // Going through the property also recomputes the move, delete and create
                    // buttons for the new last item.
                    SelectedEDACSGroup = mGroup;
                }
                else
                {
                    IsItemsCountExceeded = true;
                    ItemsCountExceededMsg = "Trying to exceed Group Limit (Maximum = " + MaxEdacsGroup + " Groups)";
                    Logger.Debug(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "AddGroup()", "EDACSGroup add is cancelled due to exceed the limit" });
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "AddGroup()" });
            }
        }

        /// <summary>
        /// Removes the single selected group from the model and from the wrapper list, tells
        /// subscribers, disposes it, then picks a neighbour as the new selection and renumbers.
        /// </summary>
        public void RemoveGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEDACSGroup != null && (_edacsGroups.Count > 0))
                {
                    // The position is taken before removal so a neighbour at the same place can be
                    // selected afterwards.
                    int index = _edacsGroups.IndexOf(SelectedEDACSGroup);
                    CurrentPersonalityModel.RemoveChannel<EdacsGroupModel>(CurrentEdacsGroupSetModel, SelectedEDACSGroup.CurrentEdacsGroupModel);
                    EDACSGroup selectedEDACSGroup = SelectedEDACSGroup;
                    _edacsGroups.Remove(selectedEDACSGroup);
                    Logger.Info(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroup()", "Edacs Ip group option ", selectedEDACSGroup.Order, "is removed" });
                    // The EDACSGrpSetEvent makes subscribed sets, including this one through
                    // Handle(EDACSGrpSetEvent), refresh their priority and emergency selections.
                    _eventAggregator.Publish(new EDACSGrpSetEvent(selectedEDACSGroup));
                    if (selectedEDACSGroup != null)
                    {
                        ((IDisposable)selectedEDACSGroup).Dispose();
                    }
                    if (index < 0)
                    {
                        index = 0;
                    }
                    else if (index == _edacsGroups.Count)
                    {
                        index = index - 1;
                    }

                    if (EDACSGroups.Count > 0)
                    {
                        EDACSGroup eg;
                        if (EDACSGroups.Count > index)
                        {
                            eg = EDACSGroups[index] as EDACSGroup;
                        }
                        else
                        {
                            eg = EDACSGroups[EDACSGroups.Count - 1] as EDACSGroup;
                        }
                        SelectedEDACSGroup = eg;
                    }

                    this.NotifyOfPropertyChange("IsGroupsCountReached");

                    // This later block sets the selection again and decides the final one: an
                    // index above zero that is still in range keeps that position, otherwise the
                    // first group is chosen, or null when the list is empty.
                    if (_edacsGroups.Count > index && index > 0)
                    {
                        SelectedEDACSGroup = _edacsGroups[index] as EDACSGroup;
                    }
                    else if (_edacsGroups.Count > 0)
                    {
                        SelectedEDACSGroup = _edacsGroups[0] as EDACSGroup;
                    }
                    else
                    {
                        SelectedEDACSGroup = null;
                    }
                    // Renumbers the remaining groups and rebuilds the model list in wrapper order.
                    ResetOrder();
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroup()" });
            }
        }

        /// <summary>
        /// Deletes every group in the multi-selection. Timing lines go to the log only when
        /// PersTimeLoggingEnable is set.
        /// </summary>
        public void RemoveGroups()
        {
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime dt = DateTime.Now;
                Logger.Log(RPMLogType.Info, "ECACSIP group delete start time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroups()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEDACSGroups != null && (SelectedEDACSGroups.Count > 0))
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Group(s)");
                    // Each group is removed from the model and from the wrapper list, announced
                    // and disposed one at a time. Renumbering waits until after the loop.
                    foreach (EDACSGroup eg in SelectedEDACSGroups)
                    {
                        CurrentPersonalityModel.RemoveChannel<EdacsGroupModel>(CurrentEdacsGroupSetModel, eg.CurrentEdacsGroupModel);
                        // The position comes from the single SelectedEDACSGroup, not from the
                        // group being removed. Afterwards the group now at that position, or the
                        // last group, becomes the selection.
                        int iIndex = _edacsGroups.IndexOf(SelectedEDACSGroup);
                        _edacsGroups.Remove(eg);
                        Logger.Info(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroups()", "EDACSGroup option", eg.Order, "is removed" });
                        _eventAggregator.Publish(new EDACSGrpSetEvent(eg));
                        if (eg != null)
                        {
                            ((IDisposable)eg).Dispose();
                        }
                        if (iIndex < 0)
                        {
                            iIndex = 0;
                        }
                        if (EDACSGroups != null && EDACSGroups.Count > 0)
                        {
                            EDACSGroup egroup;
                            if (EDACSGroups.Count > iIndex && EDACSGroups.Count > 0)
                            {
                                egroup = EDACSGroups[iIndex] as EDACSGroup;
                            }
                            else
                            {
                                egroup = EDACSGroups[EDACSGroups.Count - 1] as EDACSGroup;
                            }
                            // Written to the field directly, so the button states and the
                            // selection notification are not updated inside the loop.
                            _selectedEDACSGroup = egroup;
                        }
                    }
                    ProgressBar.StopProgressbar();
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    // One renumbering for the whole batch keeps the orders contiguous. Example:
                    // removing 0002 and 0004 from five groups leaves 0001, 0002, 0003.
                    ResetOrder();
                    SetExceededGroupError();
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ECACSIP group delete end time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RemoveGroups()" });
            }
        }

        /// <summary>
        /// Duplicates the single selected group and appends the copy at the end. SelectedEDACSGroup
        /// must be set, because its model is read without a null check.
        /// </summary>
        public void DuplicateGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroup()" });

            if (IsGlobalSetModified())
            {
                if (_edacsGroups.Count < MaxEdacsGroup && (_edacsGroups.Count + 1) <= MaxEdacsGroup)
                {
                    // ImportViewModel.ImportInitiated is passed on so the personality model can
                    // tell an import duplicate from a user duplicate.
                    EdacsGroupModel edacsGroupModel = CurrentPersonalityModel.DuplicateChannel<EdacsGroupModel>(CurrentEdacsGroupSetModel, SelectedEDACSGroup.CurrentEdacsGroupModel, ImportViewModel.ImportInitiated) as EdacsGroupModel;
                    // The duplicated model gets the personality's event aggregator and the shared
                    // voice annunciation utility before it is wrapped.
                    edacsGroupModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    edacsGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EDACSGroup eg = new EDACSGroup(edacsGroupModel);
                    eg.BaseSet = this.BaseSet;
                    eg.CurrentPersonalityModel = CurrentPersonalityModel;
                    eg.ParentObject = this;
                    eg.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                    if (_edacsGroups.Count > 0)
                    {
                        eg.Order = (_edacsGroups.Count + 1).ToString("0000");
                    }
                    else
                    {
                        eg.Order = "0001";
                    }
                    _edacsGroups.Add(eg);
                    Logger.Debug(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroup()", "Edacs Ip group option", eg.Order, "is created by duplicate" });
                    this.NotifyOfPropertyChange("IsGroupsCountReached");
                    // Selects the copy, which sits at the last position.
                    SelectedEDACSGroup = _edacsGroups[_edacsGroups.Count - 1] as EDACSGroup;
                    // Combos bound to EDACSGroupDataList read the model list and need this
                    // notification to show the new entry.
                    NotifyOfPropertyChange("EDACSGroupDataList");
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroup()" });

                }
                else
                {
                    RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.Debug(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroup()", "Exceed the limit: 1024" });
                    Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroup()" });
                }
            }
        }

        /// <summary>
        /// Duplicates every selected group, or none of them. Both checks run before any copy is
        /// made.
        /// </summary>
        public void DuplicateGroups(bool bImportOperation)
        {
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                DateTime dt = DateTime.Now;
                Logger.Log(RPMLogType.Info, "ECACSIP group duplicate start time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            EDACSGroup tempEventGroup = null;
            ChildDataElementModel editImportChannelsEventGroup = null;
            EdacsGroupModel edacsIPGroupModel = null;
            EDACSGroup edacsGroup = null;

            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEDACSGroups != null && (SelectedEDACSGroups.Count > 0))
                {
                    if (_edacsGroups.Count > MaxEdacsGroup)
                    {
                        RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()", "Exceed the limit: 1250" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });
                        return;
                    }
                    else if ((_edacsGroups.Count + SelectedEDACSGroups.Count) > MaxEdacsGroup)
                    {
                        RPMMessageBox.Show("Trying to exceed Group Limit (Maximum = " + MaxEdacsGroup + " Groups)", "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()", "Exceed the limit: 1250" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });
                        return;
                    }
                    try
                    {

                        // The import flag only chooses the progress text. Copying is the same in
                        // both cases.
                        if (bImportOperation == true)
                        {
                            RPM2_Utilities.ProgressBar.ShowProgressBar("Importing Selected Group(s)");
                        }
                        else
                        {
                            RPM2_Utilities.ProgressBar.ShowProgressBar("Duplicating Selected Group(s)");
                        }

                        // Each copy goes through the personality model, gets the aggregator and
                        // voice annunciation utility, and is appended with the next order number.
                        // The selection is not changed.
                        foreach (EDACSGroup elem in SelectedEDACSGroups)
                        {
                            tempEventGroup = elem;

                            editImportChannelsEventGroup = CurrentPersonalityModel.DuplicateChannel<EdacsGroupModel>(CurrentEdacsGroupSetModel, elem.CurrentEdacsGroupModel, ImportViewModel.ImportInitiated);
                            edacsIPGroupModel = editImportChannelsEventGroup as EdacsGroupModel;
                            edacsIPGroupModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                            edacsIPGroupModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                            edacsGroup = new EDACSGroup(edacsIPGroupModel);
                            edacsGroup.IsGroupIdPresent += new System.EventHandler<ValidateSubGroupOfMGEventArgs>(this.IsGroupIdPresent);
                            if (_edacsGroups.Count > 0)
                            {
                                // Orders follow the growing count. Example: 10 groups and 3
                                // selected give copies "0011", "0012" and "0013".
                                edacsGroup.Order = (_edacsGroups.Count + 1).ToString("0000");
                            }
                            else
                            {
                                edacsGroup.Order = "0001";
                            }
                            _edacsGroups.Add(edacsGroup);
                            this.NotifyOfPropertyChange("IsGroupsCountReached");
                            Logger.Info(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()", "Edacs Ip groups option", edacsGroup.Order, " is created by duplicate" });
                        }

                        RPM2_Utilities.ProgressBar.StopProgressbar();
                        NotifyOfPropertyChange("EDACSGroupDataList");

                    }
                    catch (Exception)
                    {
                        Logger.Error(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()", "throw Exception" });
                        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });
                        throw;
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Info, "ECACSIP group duplicate end time : ", dt.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });
            }
        }

        /// <summary>
        /// Entry point without arguments, for the user's duplicate action. It always passes false
        /// for the import flag.
        /// </summary>
        public void DuplicateGroups()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });

            DuplicateGroups(false);

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DuplicateGroups()" });
        }

        /// <summary>
        /// Moves the selected group one place up. The first group, at index 0, cannot move.
        /// </summary>
        public void MoveUpGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "MoveUpGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEDACSGroup != null)
                {
                    int iOldItemIndex = _edacsGroups.IndexOf(SelectedEDACSGroup);
                    if (iOldItemIndex > 0)
                    {
                        int iNewItemIndex = iOldItemIndex - 1;
                        // Both lists move by the same indices so that wrapper i and model i stay
                        // paired. ResetOrder then rebuilds the model list from the wrappers
                        // anyway.
                        _edacsGroups.Move(iOldItemIndex, iNewItemIndex);
                        CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Move(iOldItemIndex, iNewItemIndex);
                        // Renumbering after the move. Example: moving the group at index 3 up
                        // gives it order "0003", and its former neighbour becomes "0004".
                        ResetOrder();
                        ValidateGroupOptionButtons();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "MoveUpGroup()" });
            }
        }

        /// <summary>
        /// Moves the selected group one place down. The last group cannot move. The selection must
        /// be in the list, because an index of -1 would also pass this check.
        /// </summary>
        public void MoveDownGroup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "MoveDownGroup()" });

            if (IsGlobalSetModified())
            {
                if (SelectedEDACSGroup != null)
                {
                    int iOldItemIndex = _edacsGroups.IndexOf(SelectedEDACSGroup);
                    if (iOldItemIndex < (_edacsGroups.Count - 1))
                    {
                        int iNewItemIndex = iOldItemIndex + 1;
                        _edacsGroups.Move(iOldItemIndex, iNewItemIndex);
                        CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Move(iOldItemIndex, iNewItemIndex);
                        ResetOrder();
                        ValidateGroupOptionButtons();
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "MoveDownGroup()" });
            }

        }
        /// <summary>
        /// Raises the selected group's id by one, kept within 1..65535. Convert.ToInt32 turns a
        /// null id into 0 and throws FormatException on non-numeric text. Example: "65535" gives
        /// 65536, so the message is shown and the id is not changed.
        /// </summary>
        public void IncrementGrpId()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "IncrementGrpId()" });

            if (SelectedEDACSGroup != null)
            {
                int iGrpId = Convert.ToInt32(SelectedEDACSGroup.GroupId) + 1;
                if (iGrpId >= 1 && iGrpId <= 65535)
                {
                    SelectedEDACSGroup.GroupId = iGrpId.ToString();
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            // Raised even when no group is selected.
            RaisePropertyChanged("GroupId");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "IncrementGrpId()" });
        }
        /// <summary>
        /// Lowers the selected group's id by one within the same range. Example: "1" gives 0, so
        /// the message is shown and the id stays "1".
        /// </summary>
        public void DecrementGrpId()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DecrementGrpId()" });

            if (SelectedEDACSGroup != null)
            {
                int iGrpId = Convert.ToInt32(SelectedEDACSGroup.GroupId) - 1;
                if (iGrpId >= 1 && iGrpId <= 65535)
                {
                    SelectedEDACSGroup.GroupId = iGrpId.ToString();
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            RaisePropertyChanged("GroupId");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "DecrementGrpId()" });
        }

        /// <summary>
        /// Renumbers every wrapper by its position and rebuilds the model's ListOfChannelOrGroup in
        /// the same order. Example: three wrappers become "0001", "0002", "0003", and the model
        /// list holds their models in that order.
        /// </summary>
        public void ResetOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "ResetOrder()" });
            try
            {
                // The model list is cleared only when there are wrappers, so an empty wrapper list
                // leaves the model list as it is.
                if (_edacsGroups.Count > 0)
                {
                    CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Clear();
                }
                foreach (object iEDACSGroup in _edacsGroups)
                {
                    // The cast throws InvalidCastException if the list holds anything other than
                    // EDACSGroup. The catch below logs and rethrows it.
                    EDACSGroup egrp = (EDACSGroup)iEDACSGroup;
                    if (egrp != null)
                    {
                        // IndexOf returns the first match, so a wrapper that appeared twice would
                        // get the number of its first position both times.
                        int index = _edacsGroups.IndexOf(iEDACSGroup) + 1;
                        if (index > 0 || index < _edacsGroups.Count)
                        {
                            egrp.Order = index.ToString("0000");
                            egrp.ParentObject = this;
                            // Self-assignment raises the ItemsCount change. The getter reads the
                            // model list, which is part-way through being rebuilt at this point.
                            ItemsCount = ItemsCount;
                        }
                        CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Add(egrp.CurrentEdacsGroupModel);
                    }
                }

                NotifyOfPropertyChange("EDACSGroupDataList");
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "ResetOrder()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "ResetOrder()" });
                throw;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "ResetOrder()" });
        }

        /// <summary>
        /// Business rules for the global set page: the error panel's radio type is set before the
        /// rules run.
        /// </summary>
        public void RunGlobalSetBussinessRules()
        {
            _errorPanelFields.RadioType = RadioTypeForGS;
            RunBusinessRule();
        }

        /// <summary>
        /// Derives the enabled state of the list buttons from the selection's position. With 3
        /// groups: index 0 enables only move down, index 2 only move up, index 1 both. A single
        /// group enables neither. Create and duplicate follow IsGroupsCountReached, which is true
        /// while room is left.
        /// </summary>
        public void ValidateGroupOptionButtons()
        {
            int iSelectedIndex = _edacsGroups.IndexOf(_selectedEDACSGroup);
            if (iSelectedIndex >= 0)
            {
                EnableDeleteButton = true;
                if (iSelectedIndex == 0)
                {
                    if (_edacsGroups.Count > 1)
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
                else if ((iSelectedIndex > 0) && (iSelectedIndex == (_edacsGroups.Count - 1)))
                {
                    EnableMoveUpButton = true;
                    EnableMoveDownButton = false;
                }
                else
                {
                    if (_edacsGroups.Count == 1)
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
        /// Re-evaluates IsPriorityTalkEnable. Its getter reads the timer options and may clear the
        /// priority talk selection.
        /// </summary>
        public virtual void Handle(TimerOptionsViewModel timesOptionsVM)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle()" });
            NotifyOfPropertyChange("IsPriorityTalkEnable");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle()" });
        }

        /// <summary>
        /// Each Data selection is set to null and then back to its old value with the flag raised.
        /// The flag makes the setters run even for an equal value, so bound combos refresh after
        /// groups were removed. The model keeps the restored reference.
        /// </summary>
        public virtual void Handle(EDACSGrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(EDACSGrpSetEvent^ modEvent)" });
            _validationflag = true;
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
            NotifyOfPropertyChange("EDACSGroupDataList");
            NotifyOfPropertyChange("SelectedPriority1GroupData");
            NotifyOfPropertyChange("SelectedPriority2GroupData");
            NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
            NotifyOfPropertyChange("SelectedEmergencyHomeGroupData");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(EDACSGrpSetEvent^ modEvent)" });
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(EDACSGroup message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(EDACSGroup^ message)" });
            if (_edacsGroups.Contains(message))
            {
                ItemsCount = Convert.ToString(_edacsGroups.Count);
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(EDACSGroup^ message)" });
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(NameHolder^ nameHolder)" });

            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
            }

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "Handle(NameHolder^ nameHolder)" });
        }
        /// <summary>
        /// Writes back the Valid value of a ValidateSubGroupOfMGEventArgs built from the message's
        /// IsSubGroupOfMG. The result depends on that constructor.
        /// </summary>
        public virtual void Handle(EDACSGroupSetEventAggregator EDACSGroupSetEvtAgg)
        {
            ValidateSubGroupOfMGEventArgs ValidateFlg = new ValidateSubGroupOfMGEventArgs(EDACSGroupSetEvtAgg.IsSubGroupOfMG);
            EDACSGroupSetEvtAgg.IsSubGroupOfMG = ValidateFlg.Valid;
        }

        /// <summary>
        /// Resets the error panel entry to this set with no child, field or detail. The radio type
        /// is filled only on the global set page and is empty otherwise.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "SetDefaultErrorFields()" });

            _errorPanelFields.Element = "EDACS Group";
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

            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "SetDefaultErrorFields()" });
        }

        /// <summary>
        /// Import hook that adds one default group. It returns null when AddGroup added nothing
        /// (limit reached or IsGlobalSetModified false), otherwise the new last item. Example:
        /// count 10 becomes 11, so EDACSGroups[10] is returned.
        /// </summary>
        public virtual object AddData()
        {
            int countBefore = _edacsGroups.Count;
            AddGroup();
            ItemsCount = this.EDACSGroups.Count.ToString();
            return _edacsGroups.Count == countBefore ? null : this.EDACSGroups[_edacsGroups.Count - 1];
        }

        /// <summary>
        /// data must be a PersonalityViewModel. The first group set of that personality supplies
        /// the selection, its groups are duplicated into this set, then that set is disposed and
        /// the borrowed selection collection is emptied.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            SelectedEDACSGroups = ((PersonalityViewModel)data).eDACSGroupSetGridViewModel.EDACSGroupSets[0].EDACSGroups;
            DuplicateGroups();
            ItemsCount = this.EDACSGroups.Count.ToString();
            IDisposable importedSet = ((PersonalityViewModel)data).eDACSGroupSetGridViewModel.EDACSGroupSets[0];
            if (importedSet != null)
            {
                importedSet.Dispose();
            }
            SelectedEDACSGroups.Clear();
        }

        #region UtilitiesRegion
        /// <summary>
        /// Must be paired with UnSubscribeEvents. RunBusinessRule calls the two around its work.
        /// Removal with a new delegate works because delegates with the same target and method
        /// compare equal.
        /// </summary>
        public void SubscribeEvents()
        {
            IsErrorCountChanged += new System.EventHandler(this.ErrCountChanged);
            _edacsGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(this.SetsCollection_Changed);
            _eventAggregator.Subscribe(this);
        }
        public void UnSubscribeEvents()
        {
            IsErrorCountChanged -= new System.EventHandler(this.ErrCountChanged);
            // The child groups are not disposed here. RunBusinessRule calls this and then reuses
            // the same groups after SubscribeEvents; ReleaseResources disposes them.
            _edacsGroups.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.SetsCollection_Changed);
            _eventAggregator.Unsubscribe(this);
        }
        #endregion UtilitiesRegion

        /// <summary>
        /// Writes one summary row of six cells: name, translated set type, then the emergency home,
        /// priority 1, priority 2 and priority talk group names. An unset or blank name becomes a
        /// single space so the cell count stays at six.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            bool retVal = false;
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translate.Translate("EDACSIPgrpSet").ToString());
                // The selection objects must be EdacsGroupModel instances, since they are cast
                // without a type check. IsNullOrWhiteSpace already covers the empty case.
                if (SelectedEmergencyHomeGroupData != null && !string.IsNullOrEmpty(((EdacsGroupModel)SelectedEmergencyHomeGroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsGroupModel)SelectedEmergencyHomeGroupData).Name))
                {
                    pSetData.Add(((EdacsGroupModel)SelectedEmergencyHomeGroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriority1GroupData != null && !string.IsNullOrEmpty(((EdacsGroupModel)SelectedPriority1GroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsGroupModel)SelectedPriority1GroupData).Name))
                {
                    pSetData.Add(((EdacsGroupModel)SelectedPriority1GroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriority2GroupData != null && !string.IsNullOrEmpty(((EdacsGroupModel)SelectedPriority2GroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsGroupModel)SelectedPriority2GroupData).Name))
                {
                    pSetData.Add(((EdacsGroupModel)SelectedPriority2GroupData).Name);
                }
                else
                {
                    pSetData.Add(" ");
                }
                if (SelectedPriorityTalkGroupData != null && !string.IsNullOrEmpty(((EdacsGroupModel)SelectedPriorityTalkGroupData).Name) && !string.IsNullOrWhiteSpace(((EdacsGroupModel)SelectedPriorityTalkGroupData).Name))
                {
                    pSetData.Add(((EdacsGroupModel)SelectedPriorityTalkGroupData).Name);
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
        /// The channel-set row is the name followed by five empty cells, six in total.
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
        /// Fourteen headers. AddChannelData must add its fourteen values in this same order, so
        /// change both together.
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
        /// Writes one grid row for a group, matching the header order. A null channel or list
        /// returns false without writing. A non-null channel of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override bool AddChannelData(ViewModelBase pChannel, System.Collections.Generic.List<string> pChannelData)
        {
            bool retVal = false;

            EDACSGroup edacsGroup = (EDACSGroup)pChannel;

            if (edacsGroup != null && pChannelData != null)
            {
                pChannelData.Add(edacsGroup.ChannelName);
                pChannelData.Add(edacsGroup.GroupId);

                // A missing voice annunciation, or one with an empty name, gives an empty cell so
                // the columns stay aligned.
                if (edacsGroup.SelectedVA != null && !string.IsNullOrEmpty(edacsGroup.SelectedVA.Name))
                    pChannelData.Add(edacsGroup.SelectedVA.Name);
                else
                    pChannelData.Add("");

                pChannelData.Add(edacsGroup.SelectedVoiceMode);
                pChannelData.Add(edacsGroup.SelectedVGEKey);
                pChannelData.Add(edacsGroup.SelectedIntelligentLighting);
                // The seven flags follow as "TRUE"/"FALSE" text, in header order, from transmit to
                // backlight.
                if (edacsGroup.Transmit)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.Receive)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.Calls)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.ScanListMember)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.Scan)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.AlertTones)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (edacsGroup.BackLight)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }

                // The order string closes the row, under the channel index header.
                pChannelData.Add(Convert.ToString(edacsGroup.Order));

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Rebuilds all wrappers from the sender's model list after the model changed. The sender
        /// must be an EdacsGroupSetModel. The flag is raised so the Data setters below run even for
        /// equal values.
        /// </summary>
        public override void ModelPropertiesChanged(object sender, EventArgs e)
        {
            _validationflag = true;
            base.ModelPropertiesChanged(sender, e);
            EDACSGroups.Clear();
            EdacsGroupSetModel edacsIPGroupSetModel = sender as EdacsGroupSetModel;

            foreach (EdacsGroupModel elem in edacsIPGroupSetModel.ListOfChannelOrGroup)
            {
                // Each model is re-parented to this set's model and the personality before its
                // business rules run, so the rules see the right context.
                EDACSGroup edacsipgrp = new EDACSGroup(elem);
                edacsipgrp.ParentObject = this;
                EDACSGroups.Add(edacsipgrp);
                elem.ParentModel = CurrentEdacsGroupSetModel;
                elem.CurrentPersonalityModel = CurrentPersonalityModel;
                elem.RunBusinessRule();
            }
            NotifyOfPropertyChange("EdcasIpGroups");
            foreach (EDACSGroup elem in EDACSGroups)
            {
                elem.NotifyOfPropertyChange("");
                // Selecting each group in turn leaves the last rebuilt group selected and runs the
                // button check along the way.
                SelectedEDACSGroup = elem;
            }
            foreach (ChildDataElementModel element in edacsIPGroupSetModel.ListOfChannelOrGroup)
            {
                // Selections are re-pointed by Order to the sender's instances. Example: an
                // emergency home group with Order "0003" is replaced by the element whose Order is
                // "0003".
                if (SelectedEmergencyHomeGroupData != null && ((EdacsGroupModel)SelectedEmergencyHomeGroupData).Order.Equals(((EdacsGroupModel)element).Order))
                {
                    SelectedEmergencyHomeGroupData = element;
                }
                if (SelectedPriority1GroupData != null && ((EdacsGroupModel)SelectedPriority1GroupData).Order.Equals(((EdacsGroupModel)element).Order))
                {
                    SelectedPriority1GroupData = element;
                }
                if (SelectedPriority2GroupData != null && ((EdacsGroupModel)SelectedPriority2GroupData).Order.Equals(((EdacsGroupModel)element).Order))
                {
                    SelectedPriority2GroupData = element;
                }
                if (SelectedPriorityTalkGroupData != null && ((EdacsGroupModel)SelectedPriorityTalkGroupData).Order.Equals(((EdacsGroupModel)element).Order))
                {
                    SelectedPriorityTalkGroupData = element;
                }
            }
            // An empty property name asks bindings to refresh every property of this view model.
            NotifyOfPropertyChange("");
            _validationflag = false;
        }

        /// <summary>
        /// Rebuilds plain wrappers from the model list into the same collection instance and
        /// returns it. These wrappers get no parent, set or id-check handler.
        /// </summary>
        public override ObservableCollection<object> GetChannelsList()
        {
            EDACSGroups.Clear();

            foreach (EdacsGroupModel elem in CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
            {
                EDACSGroups.Add(new EDACSGroup(elem));
            }
            return EDACSGroups;
        }

        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            return SelectedEDACSGroups;
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion Functions

        #region Properties
        /// <summary>
        /// The setter recomputes the list buttons on each assignment. The validation flag picks
        /// NotifyOfPropertyChange over RaisePropertyChanged.
        /// </summary>
        public EDACSGroup SelectedEDACSGroup
        {
            get
            {
                return _selectedEDACSGroup;
            }
            set
            {
                _selectedEDACSGroup = value;
                ValidateGroupOptionButtons();
                if (_validationflag)
                    this.NotifyOfPropertyChange("SelectedEDACSGroup");
                else
                    this.RaisePropertyChanged("SelectedEDACSGroup");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Read from the current element's error state, not from the _inComplete field.
            get
            {
                return CurrentElement.HasError;
            }
        }

        public string ItemsCount
        {
            // Always recounts the model list and caches the result. The value given to the setter
            // is stored but the next read replaces it, so "ItemsCount = ItemsCount" is how callers
            // raise a refreshed count.
            get
            {
                string value = _currentEdacsGroupSetModel.ListOfChannelOrGroup.Count.ToString();
                _itemsCount = value;
                return value;
            }

            set
            {
                _itemsCount = value;
                this.RaisePropertyChanged("ItemsCount");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGroupsCountReached
        {
            // True while groups can still be added: under 1250 for XG_100M and under 1024
            // otherwise. A null collection counts as room. These limits must stay in step with
            // MaxEdacsGroup.
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_100M))
                {
                    if (this.EDACSGroups != null && this.EDACSGroups.Count >= 1250)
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
                    if (this.EDACSGroups != null && this.EDACSGroups.Count >= 1024)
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedEDACSGroups
        {
            get
            {
                return _selectedEDACSGroups;
            }
            set
            {
                _selectedEDACSGroups = value;
                this.RaisePropertyChanged("SelectedEDACSGroups");
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("EDACS IP Group Options", 8, false, "", "Order", true)]
        public ObservableCollection<object> EDACSGroups
        {
            get
            {
                return _edacsGroups;
            }
            // Replacing the collection renumbers it and rebuilds the model list from it. The set
            // is published only when a different instance was assigned and an aggregator exists.
            set
            {
                ObservableCollection<object> oldValue = _edacsGroups;
                _edacsGroups = value;
                ResetOrder();
                if (oldValue != _edacsGroups && _eventAggregator != null)
                {
                    _eventAggregator.Publish(this);
                }
                this.NotifyOfPropertyChange("EDACSGroups");
            }
        }

        /// <summary>
        /// Set when a change of the emergency home group was declined, so the view puts its combo
        /// back; the view clears it again.
        /// </summary>
        public bool IsEmerHomeGroupSelectionCanceled { get; set; }

        public EDACSGroup SelectedEmergencyHomeGroup
        {
            // Read from the set model, cast to EDACSGroup, not from the field.
            get
            {
                return (object)CurrentEdacsGroupSetModel.SelectedEmergencyHomeGroup as EDACSGroup;
            }
            set
            {
                // Acts only when the value differs from the field. Otherwise nothing is written or
                // raised.
                if (_selectedEmergencyHomeGroup != value)
                {
                    _selectedEmergencyHomeGroup = value;
                    if (value != null)
                    {
                        // The model is written before the checks below, so the model gets the
                        // value even when the field is then cleared.
                        CurrentEdacsGroupSetModel.SelectedEmergencyHomeGroup = value.CurrentEdacsGroupModel;

                        if (_edacsGroups != null && _edacsGroups.Count > 0)
                        {
                            // Only a group of this set with a non-empty ChannelName is kept in the
                            // field. With an empty list the check is skipped.
                            if ((!_edacsGroups.Contains(value)) || string.IsNullOrEmpty(_selectedEmergencyHomeGroup.ChannelName))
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

        public EDACSGroup SelectedPriority1Group
        {
            get
            {
                return _selectedPriority1Group;
            }
            // Keeps the scan-member flag in step: the old priority 1 group loses it unless it is
            // also priority 2, and the new one gains it. Example: if group A is both priority 1
            // and 2, replacing priority 1 leaves A's flag true.
            set
            {
                if (_selectedPriority1Group != value)
                {
                    EDACSGroup tmpEIPGroup = _selectedPriority1Group;
                    if (tmpEIPGroup != null && tmpEIPGroup != this._selectedPriority2Group)
                        tmpEIPGroup.IsScanMemberEnableBasedonPrority = false;

                    _selectedPriority1Group = value;
                    if (value != null)
                    {
                        CurrentEdacsGroupSetModel.SelectedPriority1Group = value.CurrentEdacsGroupModel;
                        if (_edacsGroups != null && _edacsGroups.Count > 0)
                        {
                            if ((!_edacsGroups.Contains(value)) || string.IsNullOrEmpty(_selectedPriority1Group.ChannelName))
                            {
                                _selectedPriority1Group = null;
                            }
                        }
                    }
                    EDACSGroup edg = this._selectedPriority1Group;
                    if (edg != null)
                        edg.IsScanMemberEnableBasedonPrority = true;
                    this.RaisePropertyChanged("SelectedPriority1Group");
                    this.NotifyOfPropertyChange("Priority1Group");
                }
            }
        }

        public EDACSGroup SelectedPriority2Group
        {
            get
            {
                return _selectedPriority2Group;
            }
            set
            {
                // Mirrors priority 1: the previous group keeps its flag only while it is still
                // priority 1.
                if (_selectedPriority2Group != value)
                {
                    EDACSGroup tmpEGroup = _selectedPriority2Group;
                    if (tmpEGroup != null)
                        if (_selectedPriority1Group != tmpEGroup)
                            tmpEGroup.IsScanMemberEnableBasedonPrority = false;
                    _selectedPriority2Group = value;
                    if (value != null)
                    {
                        CurrentEdacsGroupSetModel.SelectedPriority2Group = value.CurrentEdacsGroupModel;
                        if (_edacsGroups != null && _edacsGroups.Count > 0)
                        {
                            // Same membership and name rule as the other selections, read back
                            // through the property getter.
                            if ((!_edacsGroups.Contains(value)) || string.IsNullOrEmpty(SelectedPriority2Group.ChannelName))
                            {
                                _selectedPriority2Group = null;
                            }
                        }
                    }
                    EDACSGroup edg = this._selectedPriority2Group;
                    if (edg != null)
                        edg.IsScanMemberEnableBasedonPrority = true;
                    this.RaisePropertyChanged("SelectedPriority2Group");
                    this.NotifyOfPropertyChange("Priority2Group");
                }
            }
        }

        public EDACSGroup SelectedPriorityTalkGroup
        {
            get
            {
                return _selectedPriorityTalkGroup;
            }
            set
            {
                // Priority talk has no scan-member flag. It only writes the model and keeps groups
                // of this set that have a name.
                if (_selectedPriorityTalkGroup != value)
                {
                    _selectedPriorityTalkGroup = value;
                    if (value != null)
                    {
                        _currentEdacsGroupSetModel.SelectedPriorityTalkGroup = value.CurrentEdacsGroupModel;
                        if (_edacsGroups != null && _edacsGroups.Count > 0)
                        {
                            if ((!_edacsGroups.Contains(value)) || string.IsNullOrEmpty(_selectedPriorityTalkGroup.ChannelName))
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
        public object SelectedEmergencyHomeGroupData
        {
            get
            {
                return CurrentEdacsGroupSetModel.SelectedEmergencyHomeGroup;
            }

            // Writes the model's selection when the value changed, or always while the validation
            // flag is up. value must be an EdacsGroupModel or null, because of the cast.
            set
            {
                if (_validationflag || SelectedEmergencyHomeGroupData != value)
                {
                    CurrentEdacsGroupSetModel.SelectedEmergencyHomeGroup = (EdacsGroupModel)value;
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
                return CurrentEdacsGroupSetModel.SelectedPriority1Group;
            }

            set
            {
                // Besides storing the model, it tells the selected group to re-read its
                // priority-based scan-member state.
                if (_validationflag || SelectedPriority1GroupData != value)
                {
                    CurrentEdacsGroupSetModel.SelectedPriority1Group = (EdacsGroupModel)value;
                    if (this.SelectedEDACSGroup != null)
                        this.SelectedEDACSGroup.NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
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
                return CurrentEdacsGroupSetModel.SelectedPriority2Group;
            }

            set
            {
                if (_validationflag || SelectedPriority2GroupData != value)
                {
                    CurrentEdacsGroupSetModel.SelectedPriority2Group = (EdacsGroupModel)value;
                    if (this.SelectedEDACSGroup != null)
                        this.SelectedEDACSGroup.NotifyOfPropertyChange("IsScanMemberEnableBasedonPrority");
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
                return CurrentEdacsGroupSetModel.SelectedPriorityTalkGroup;
            }

            set
            {
                if (_validationflag || SelectedPriorityTalkGroupData != value)
                {
                    CurrentEdacsGroupSetModel.SelectedPriorityTalkGroup = (EdacsGroupModel)value;
                    if (_validationflag)
                        this.NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
                    else
                        this.RaisePropertyChanged("SelectedPriorityTalkGroupData");
                    this.NotifyOfPropertyChange("PriorityTalkGroup");
                }
            }
        }

        /// <summary>
        /// The model list, bound by the selection combos. Code that changes the list raises
        /// EDACSGroupDataList so the combos reload.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> EDACSGroupDataList
        {
            get
            {
                return CurrentEdacsGroupSetModel.ListOfChannelOrGroup;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency/Home Group", 3, false, "", "", false)]
        public string EmergencyHomeGroup
        {
            // During import it gives the bare name, used to match by name. Otherwise it gives
            // order and name. Example: Order "0003" and Name "Ops" give "0003 Ops". An empty
            // string means nothing is selected.
            get
            {
                if (SelectedEmergencyHomeGroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsGroupModel)SelectedEmergencyHomeGroupData).Name;
                    }
                    else
                    {
                        return (((EdacsGroupModel)SelectedEmergencyHomeGroupData).Order + " ") + ((EdacsGroupModel)SelectedEmergencyHomeGroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            set
            {
                // Only import writes are applied: the first model whose Name matches exactly,
                // case-sensitive, becomes the selection. Duplicate names resolve to the earliest
                // group, and an unknown name changes nothing.
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy 1 Group", 5, false, "", "", false)]
        public string Priority1Group
        {
            // Same text rules as EmergencyHomeGroup, applied to priority 1.
            get
            {
                if (SelectedPriority1GroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsGroupModel)SelectedPriority1GroupData).Name;
                    }
                    else
                    {
                        return (((EdacsGroupModel)SelectedPriority1GroupData).Order + " ") + ((EdacsGroupModel)SelectedPriority1GroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            // Import-only name lookup. The first exact match wins.
            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy 2 Group", 5, false, "", "", false)]
        public string Priority2Group
        {
            // Same text rules, applied to priority 2.
            get
            {
                if (SelectedPriority2GroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsGroupModel)SelectedPriority2GroupData).Name;
                    }
                    else
                    {
                        return (((EdacsGroupModel)SelectedPriority2GroupData).Order + " ") + ((EdacsGroupModel)SelectedPriority2GroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            // Import-only name lookup for priority 2.
            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Prioriy Talk Group", 4, true, "ChannelName", "", false)]
        public string PriorityTalkGroup
        {
            // Same text rules, applied to priority talk.
            get
            {
                if (SelectedPriorityTalkGroupData != null)
                {
                    if (ImportViewModel.ImportInitiated)
                    {
                        return ((EdacsGroupModel)SelectedPriorityTalkGroupData).Name;
                    }
                    else
                    {
                        return (((EdacsGroupModel)SelectedPriorityTalkGroupData).Order + " ") + ((EdacsGroupModel)SelectedPriorityTalkGroupData).Name;
                    }
                }
                else
                {
                    return "";
                }
            }

            // Import-only name lookup for priority talk.
            set
            {
                if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (EdacsGroupModel e in CurrentSetModel.ListOfChannelOrGroup)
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
            // Priority talk is allowed on the global set page, or when timer options exist, the
            // radio type is supported and the priority call timeout is within 1..255. Example: a
            // timeout of 0 disables it.
            get
            {
                TimerOptionsModel timerOptionsModel = CurrentPersonalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TIMEOPTIONSET_VIEWMODEL);

                int iPTt = 0;
                if (timerOptionsModel != null)
                {
                    iPTt = Convert.ToInt32(timerOptionsModel.PriorityCallTimeout);
                }

                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage) || (timerOptionsModel != null && IsSupportedRadioType && (iPTt >= 1 && iPTt <= 255)))
                {
                    return true;
                }
                else
                {
                    // Reading this getter has a side effect: when disabled it clears the priority
                    // talk selection. Any binding or tooltip that reads it can therefore clear it.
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
            // True on the global set page, for the listed radio ids, or for any radio id that
            // IsXLType accepts.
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
            get
            {
                // Reading IsPriorityTalkEnable here can clear the priority talk selection too. The
                // tooltip text is shown only while priority talk is disabled.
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
        /// Recomputes the error state from _errors, publishes the set only when the state flips,
        /// and always raises InComplete.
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
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
            args.Valid = true;
            if (_edacsGroups != null && _edacsGroups.Count > 0)
            {
                foreach (EDACSGroup edacsIpGrp in _edacsGroups)
                {
                    // The asking group is skipped by reference, so it never clashes with itself.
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
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
        }
        /// <summary>
        /// Every change to the wrapper list refreshes the count and the EDACSGroups binding.
        /// </summary>
        public void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)" });
            ItemsCount = Convert.ToString(_edacsGroups.Count);
            RaisePropertyChanged("EDACSGroups");
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)" });
        }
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
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MaxEdacsGroup
        {
            // Group limit: 1250 for XG_100M, 1024 otherwise. AddGroup, DuplicateGroup and
            // DuplicateGroups check against it.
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

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableMoveUpButton
        {
            get
            {
                return _isEnableMoveUpBtn;
            }
            // The button setters raise their change on every assignment, even when the value is
            // unchanged.
            set
            {
                _isEnableMoveUpBtn = value;
                this.NotifyOfPropertyChange("EnableMoveUpButton");
            }
        }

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

        public EdacsGroupSetModel CurrentEdacsGroupSetModel
        {
            get
            {
                return _currentEdacsGroupSetModel;
            }
        }

        public ObservableCollection<ChildDataElementModel> EdacsGroupSetModelList
        {
            get
            {
                return CurrentEdacsGroupSetModel.ListOfChannelOrGroup;
            }
            // Replaces the model's list. The wrapper list is not rebuilt here.
            set
            {
                CurrentEdacsGroupSetModel.ListOfChannelOrGroup = value;
            }
        }
        #endregion AdditionalProperties

        #region Events
        /// <summary>
        /// Raised by the base class when the error count changes. It re-evaluates the incomplete
        /// state.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }
        #endregion Events

        #region ValidationRegion
        /// <summary>
        /// Publishes the set only when the error state flips between none and some. Example: going
        /// from 0 to 1 error publishes, going from 1 to 2 does not. InComplete is raised every
        /// time.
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

        private void RunBusinessRule()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RunBusinessRule()" });

            // Events stay off while the groups are refreshed, so the collection and aggregator
            // handlers do not fire part-way through.
            UnSubscribeEvents();
            int index = 0;
            if (index < _edacsGroups.Count)
            {
                do
                {
                    // Each group is unhooked, given fresh error fields, re-checked and hooked
                    // again. Assigning Order to itself runs its setter again with the same value.
                    EDACSGroup edacsGroupModel = (EDACSGroup)_edacsGroups[index];
                    edacsGroupModel.UnSubscribeEvents();
                    edacsGroupModel.SetDefaultErrorFields();
                    edacsGroupModel.Order = edacsGroupModel.Order;
                    edacsGroupModel.CheckInComplete();
                    edacsGroupModel.SubscribeEvents();
                    index++;
                }
                while (index < _edacsGroups.Count);
            }
            // Events are restored before the self-assignments below, so their notifications reach
            // subscribers.
            SubscribeEvents();
            ItemsCount = ItemsCount;
            // Each setter acts only when the value read differs from its stored field, so these
            // lines re-apply a selection only where the two have drifted apart.
            SelectedPriorityTalkGroup = SelectedPriorityTalkGroup;
            SelectedEmergencyHomeGroup = SelectedEmergencyHomeGroup;
            SelectedPriority1Group = SelectedPriority1Group;
            SelectedPriority2Group = SelectedPriority2Group;
            RaisePropertyChanged("InComplete"); //Don't remove, if we remove, Error panel may not show the error unless user choose the grp UI from datagrid.
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "EDACSGroupSet", new object[] { "RunBusinessRule()" });
        }
        #endregion ValidationRegion

        #region ImplicitMethods

        /// <summary>
        /// When disposing, resources are released first. The finally block makes sure the base
        /// class is disposed even if releasing throws. The finalizer path disposes only the base.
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
