/*
 * Holds the editable list of portable radio knob positions for one personality and keeps it in
 * step with the stored options model. Construction wraps the model's knob records in
 * PortableRadioKnobOptionModel entries; it creates 32 new records when the model has none.
 * SystemGroupList and the SelectedSystemGroup selection are the shared state that every command
 * works on. Knob-added events fill the first empty position, and system-change events drop
 * channels that are no longer valid. Remove, clear and delete commands act on the current
 * selection. Other commands renumber Order to keep it 1-based and consecutive.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Immutable payload carrying a system, a channel and their display names; its values are set
    /// once in the constructor and exposed read-only, and the view model's Handle overload copies
    /// all four into an empty knob position.
    /// </summary>
    [YamlSerialize(0)]
    public class PortableRadioKnobAddedEventAggregator
    {
        public object System
        {
            get
            {
                return this._system;
            }
        }

        public object Channel
        {
            get
            {
                return this._channel;
            }
        }

        public string SystemName
        {
            get
            {
                return this._systemname;
            }
        }

        public string ChannelName
        {
            get
            {
                return this._channelname;
            }
        }

        public PortableRadioKnobAddedEventAggregator(object system, object channel, string systemname, string channelname)
        {
            this._system = system;
            this._channel = channel;
            this._systemname = systemname;
            this._channelname = channelname;
        }

        private object _system;

        private object _channel;

        private string _systemname;

        private string _channelname;
    }

    [DefaultMember("Item")]
    public class PortableRadioKnobOptionsViewModel : ErrorModelBase, IHandle<EventSetChangedInSystem>, IHandle<PortableRadioKnobAddedEventAggregator>
    {
        /// <summary>
        /// The add and remove accessors are Synchronized, so they lock on the instance and
        /// concurrent subscribers cannot lose each other's Delegate.Combine or Delegate.Remove
        /// result.
        /// </summary>
        [YamlSerialize(0)]
        public virtual event EventHandler HideEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._hideEvent = (EventHandler)Delegate.Combine(this._hideEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._hideEvent = (EventHandler)Delegate.Remove(this._hideEvent, value);
            }
        }

        [SpecialName]
        protected virtual void raise_HideEvent(object value0, EventArgs value1)
        {
            // The handler is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            EventHandler hideEvent = this._hideEvent;
            if (hideEvent != null)
            {
                hideEvent(value0, value1);
            }
        }

        public ObservableCollection<PortableRadioKnobOptionModel> SystemGroupList
        {
            get
            {
                return this._systemGroupList;
            }
            set
            {
                this._systemGroupList = value;
                this.RaisePropertyChanged("SystemGroupList");
            }
        }

        /// <summary>
        /// Fixed at 32, the same count used by the hard-coded loops in Handle, AddSystemGroup and
        /// GetSysGroupListFilled.
        /// </summary>
        public int MaxCount
        {
            get
            {
                return 32;
            }
        }

        [YamlSerialize(0)]
        public bool IsSystemGroupCountReached
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Returns true while the list is null or holds fewer than MaxCount entries, and
                // false once it holds 32 or more.
                if (this.SystemGroupList != null && this.SystemGroupList.Count >= this.MaxCount)
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(0)]
        public ObservableCollection<object> SelectedSystemGroup
        {
            get
            {
                return this._selectedsystemgroup;
            }
            set
            {
                this._selectedsystemgroup = value;
                this.RaisePropertyChanged("SelectedSystemGroup");
            }
        }

        [YamlSerialize(0)]
        public bool IsXGRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads the active radio ID from the global current personality view model, so
                // that must be non-null; true for any of the seven listed Radios values.
                return PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_XG100) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_XG100P) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_TMRXG100N) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_TMRXG100NP) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_XG75) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_XG75P) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_TMRXG75N);
            }
        }

        [YamlSerialize(0)]
        public bool IsXGMobileRadioType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Same lookup as IsXGRadioType, but true only for the two listed Radios values.
                return PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_AN_PRC1037) || PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_AN_PRC1038);
            }
        }

        public PortableRadioKnobOptionsModel CurrentProtableRadioOptionsModel
        {
            get
            {
                return this._currentPortableRadioKnobOptionsModel;
            }
        }

        /// <summary>
        /// The base constructor runs first; if any step below throws, the finally block disposes
        /// the base and the exception still propagates because nothing catches it.
        /// </summary>
        public PortableRadioKnobOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager) : base(model, option, windowManager)
        {
            bool constructed = false;
            try
            {
                this._dockAwareWindowManager = windowManager;
                this._systemGroupList = new ObservableCollection<PortableRadioKnobOptionModel>();
                this._selectedsystemgroup = new ObservableCollection<object>();
                // Subscribed before any item is added, so every later selection change raises the
                // IsSelectedKnobHidden notification.
                this._selectedsystemgroup.CollectionChanged += new NotifyCollectionChangedEventHandler(this.SelectedSystemGroup_Changed);
                this._currentPortableRadioKnobOptionsModel = model.CreateOption<PortableRadioKnobOptionsModel>(ViewModelEnum.PortableRadioKnobOptionsModel_ID);
                // Must follow CreateOption, because AddSystemGroup reads
                // CurrentProtableRadioOptionsModel to build or wrap the 32 positions.
                this.AddSystemGroup();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Unlike the other constructor, this one adds no positions and leaves SystemGroupList
        /// empty.
        /// </summary>
        public PortableRadioKnobOptionsViewModel()
        {
            bool constructed = false;
            try
            {
                this._currentPortableRadioKnobOptionsModel = base.CurrentPersonalityModel.CreateOption<PortableRadioKnobOptionsModel>(ViewModelEnum.PortableRadioKnobOptionsModel_ID);
                // The option model is detached from the personality right after creation and then
                // set as CurrentElement.
                this._currentPortableRadioKnobOptionsModel.CurrentPersonalityModel = null;
                this.CurrentElement = this._currentPortableRadioKnobOptionsModel;
                // _eventAggregator is assigned only when a current personality view model exists;
                // RemoveSystemGroup and ViewModelDeactivate call it.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                // The flag is true only while the two collections are created and is reset to
                // false before construction finishes.
                this._validationflag = true;
                this._systemGroupList = new ObservableCollection<PortableRadioKnobOptionModel>();
                this._selectedsystemgroup = new ObservableCollection<object>();
                this._validationflag = false;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            // Returns the live selection collection itself, so callers see and affect the same
            // instance the commands use.
            return this.SelectedSystemGroup;
        }

        /// <summary>
        /// Walks all 32 positions by index, so the list must hold at least 32 entries or this
        /// throws. The loop stops after the first match: only the first position where both system
        /// and channel are empty, either null or an empty name, receives the payload.
        /// </summary>
        public virtual void Handle(PortableRadioKnobAddedEventAggregator pProgRadioKnobAddEventAgg)
        {
            for (int i = 0; i < 32; i++)
            {
                // The null check sits inside the loop, so a null list makes all 32 iterations do
                // nothing and no exception is thrown.
                if (this._systemGroupList != null)
                {
                    if (this._systemGroupList[i].SelectedSystem == null || this._systemGroupList[i].SelectedSystemName == "")
                    {
                        if (this._systemGroupList[i].SelectedChannel == null || this._systemGroupList[i].SelectedChannelName == "")
                        {
                            this._systemGroupList[i].SelectedSystem = pProgRadioKnobAddEventAgg.System;
                            this._systemGroupList[i].SelectedChannel = pProgRadioKnobAddEventAgg.Channel;
                            this._systemGroupList[i].SelectedSystemName = pProgRadioKnobAddEventAgg.SystemName;
                            this._systemGroupList[i].SelectedChannelName = pProgRadioKnobAddEventAgg.ChannelName;
                            // Raised after the four assignments so bindings re-read the count
                            // state once the position is filled.
                            base.NotifyOfPropertyChange("IsSystemGroupCountReached");
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skipped entirely while a personality is being opened, so entries are not checked against
        /// partly loaded channel lists.
        /// </summary>
        public virtual void Handle(EventSetChangedInSystem sys)
        {
            if (!PersonalityDistributor._currentPersViewModel.IsOpenPersinProgress)
            {
                foreach (PortableRadioKnobOptionModel ProRKE in this.SystemGroupList)
                {
                    if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation)
                    {
                        // Assigning the current value back invokes the SelectedChannel setter
                        // again without changing the selection.
                        ProRKE.SelectedChannel = ProRKE.SelectedChannel;
                    }
                    else
                    {
                        // Outside global operation, a channel no longer present in that entry's
                        // ChannelList is cleared; a null channel is left as it is.
                        if (ProRKE.SelectedChannel != null && !ProRKE.ChannelList.Contains(ProRKE.SelectedChannel))
                        {
                            ProRKE.SelectedChannel = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the inherited error panel fields with fixed labels and this view model's Guid,
        /// with an empty ChildGuid and no child object, between trace enter and exit logs keyed by
        /// the current personality name.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
            this._errorPanelFields.Element = "Portable Radio Knob Options";
            this._errorPanelFields.Name = "Portable Radio Knob Options";
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.AdditionalErrorString = " for Portable Radio Knob Options Knob #";
            this._errorPanelFields.ErrChildObject = null;
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionModel", new object[]
            {
                PersonalityDistributor._currentPersViewModel.Name,
                "SetDefaultErrorFields()"
            });
        }

        public void SelectedSystemGroup_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Raises a change notification for IsSelectedKnobHidden so bindings re-read it after
            // any add, remove or reset of the selection.
            base.NotifyOfPropertyChange("IsSelectedKnobHidden");
        }

        public void AddSystemGroup()
        {
            try
            {
                // A model with no stored knobs gets 32 new records from AddCollections; otherwise
                // each existing record is wrapped as it is.
                if (CurrentProtableRadioOptionsModel.SystemGroupList.Count == 0)
                {
                    for (int i = 0; i < 32; i++)
                    {
                        PortableRadioKnobOptionModel portableRadioKnobOptionModel = new PortableRadioKnobOptionModel(base.CurrentPersonalityModel.AddCollections<PortableRadioKnobModel>(this.CurrentProtableRadioOptionsModel, this.CurrentProtableRadioOptionsModel.SystemGroupList) as PortableRadioKnobModel);
                        if (this._systemGroupList != null)
                        {
                            // Order is the 1-based position at the time of adding: with 4 entries
                            // already present, (4 + 1).ToString("000") is "005" and converts to 5.
                            portableRadioKnobOptionModel.Order = Convert.ToInt16((this.SystemGroupList.Count + 1).ToString("000"));
                            this._systemGroupList.Add(portableRadioKnobOptionModel);
                            base.NotifyOfPropertyChange("IsSystemGroupCountReached");
                        }
                    }
                    // Returns here so the creation branch never also runs the wrapping loop below.
                    return;
                }
                using (IEnumerator<ChildDataElementModel> enumerator = CurrentProtableRadioOptionsModel.SystemGroupList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PortableRadioKnobOptionModel portableRadioKnobOptionModel2 = new PortableRadioKnobOptionModel((PortableRadioKnobModel)enumerator.Current);
                        if (this._systemGroupList != null)
                        {
                            portableRadioKnobOptionModel2.Order = Convert.ToInt16((this.SystemGroupList.Count + 1).ToString("000"));
                            this._systemGroupList.Add(portableRadioKnobOptionModel2);
                            base.NotifyOfPropertyChange("IsSystemGroupCountReached");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the method name, message and stack trace, then rethrown unchanged.
                Logger.Error(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionsViewModel", new object[]
                {
                    "AddSystemGroup()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        public void RemoveSystemGroup()
        {
            try
            {
                // Nothing happens unless at least one entry is selected and the delete
                // confirmation dialog returns true.
                if (this._selectedsystemgroup != null && this._selectedsystemgroup.Count > 0 && PersonalityDistributor._currentPersViewModel.baseSetViewModel.DeleteConfirmationDialogHandleDelMsg())
                {
                    ProgressBar.ShowProgressBar("Selected System/Group(s)");
                    foreach (object obj in this._selectedsystemgroup)
                    {
                        PortableRadioKnobOptionModel PortableRKE = (PortableRadioKnobOptionModel)obj;
                        this._systemGroupList.Remove(PortableRKE);
                        // Each removed entry is published on the event aggregator before it is
                        // disposed, so subscribers receive it while it is still usable.
                        this._eventAggregator.Publish(PortableRKE);
                        PortableRadioKnobOptionModel portableRadioKnobOptionModel = PortableRKE;
                        if (portableRadioKnobOptionModel != null)
                        {
                            portableRadioKnobOptionModel.Dispose();
                        }
                    }
                    ProgressBar.StopProgressbar();
                    // After removal the list may hold fewer than 32 entries; the count state is
                    // re-raised and positions are renumbered.
                    this.RaisePropertyChanged("IsSystemGroupCountReached");
                    this.ResetOrder();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionsViewModel", new object[]
                {
                    "RemoveSystemGroup()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Sets each entry's Order to its current 1-based index. For example, after removing the
        /// second of three entries, the remaining two get 1 and 2. IndexOf scans the list for every
        /// entry.
        /// </summary>
        public void ResetOrder()
        {
            using (IEnumerator<PortableRadioKnobOptionModel> enumerator = this._systemGroupList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PortableRadioKnobOptionModel PortableRKE = enumerator.Current;
                    PortableRKE.Order = Convert.ToInt16((this._systemGroupList.IndexOf(PortableRKE) + 1).ToString("000"));
                }
            }
        }

        /// <summary>
        /// Clears the system and channel data of every entry but keeps all entries and their Order;
        /// the do-while body runs only after the Count &gt; 0 check.
        /// </summary>
        public void ClearAllSystemGroupParameters()
        {
            if (this.SystemGroupList != null)
            {
                if (0 < this.SystemGroupList.Count)
                {
                    int j = 0;
                    do
                    {
                        this.SystemGroupList[j].SelectedSystemData = null;
                        this.SystemGroupList[j].SelectedChannelData = null;
                        j++;
                    }
                    while (j < this.SystemGroupList.Count);
                }
                this.RaisePropertyChanged("IsSystemGroupCountReached");
            }
        }

        /// <summary>
        /// Clears the data of the selected entries only, without removing them or asking for
        /// confirmation, then renumbers.
        /// </summary>
        public void DeleteIndividualSystemGroup()
        {
            try
            {
                if (this._selectedsystemgroup != null && this._selectedsystemgroup.Count > 0)
                {
                    foreach (object obj in this._selectedsystemgroup)
                    {
                        PortableRadioKnobOptionModel PortableRKE = (PortableRadioKnobOptionModel)obj;
                        PortableRKE.SelectedSystemData = null;
                        PortableRKE.SelectedChannelData = null;
                    }
                    this.RaisePropertyChanged("IsSystemGroupCountReached");
                    this.ResetOrder();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionsViewModel", new object[]
                {
                    "DeleteIndividualSystemGroup()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Builds fresh wrappers from the stored model records rather than from SystemGroupList. It
        /// then fills every empty position, so the result needs at least 32 records. A position
        /// counts as empty when both SelectedSystem and SelectedChannel are null.
        /// </summary>
        public List<PortableRadioKnobOptionModel> GetSysGroupListFilled()
        {
            List<PortableRadioKnobOptionModel> SysGroupList;
            try
            {
                SysGroupList = new List<PortableRadioKnobOptionModel>();
                using (IEnumerator<ChildDataElementModel> enumerator = this.CurrentProtableRadioOptionsModel.SystemGroupList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PortableRadioKnobOptionModel portableRadioKnobOptionModel = new PortableRadioKnobOptionModel((PortableRadioKnobModel)enumerator.Current);
                        SysGroupList.Add(portableRadioKnobOptionModel);
                    }
                }
                for (int i = 0; i < 32; i++)
                {
                    // sourceIndex is reset on every pass and used only when the forward search
                    // below finds a non-empty position.
                    int sourceIndex = 0;
                    if (SysGroupList != null)
                    {
                        // Leading empty positions take the first non-empty entry found at or after
                        // them; the source entry keeps its own values.
                        if (SysGroupList[i].SelectedSystem == null && SysGroupList[i].SelectedChannel == null)
                        {
                            bool found = false;
                            for (int j = i; j < 32; j++)
                            {
                                if (SysGroupList[j].SelectedSystem != null || SysGroupList[j].SelectedChannel != null)
                                {
                                    sourceIndex = j;
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                SysGroupList[i].Validationflag = true;
                                SysGroupList[i].SelectedSystem = SysGroupList[sourceIndex].SelectedSystem;
                                SysGroupList[i].SelectedChannel = SysGroupList[sourceIndex].SelectedChannel;
                                SysGroupList[i].SelectedSystemData = SysGroupList[sourceIndex].SelectedSystemData;
                                SysGroupList[i].SelectedChannelData = SysGroupList[sourceIndex].SelectedChannelData;
                            }
                        }
                        // Each filled position is copied into the next position if that one is
                        // empty. For example, [A, empty, B, empty, …] becomes [A, A, B, B, …] and
                        // [empty, empty, C, …] becomes [C, C, C, …]. If every position is empty,
                        // nothing is copied.
                        if (SysGroupList[i].SelectedSystem != null || SysGroupList[i].SelectedChannel != null)
                        {
                            // Position 31 is the last index, so it has no next position to copy
                            // into.
                            if (i < 31)
                            {
                                int nextIndex = i + 1;
                                if (SysGroupList[nextIndex].SelectedSystem == null && SysGroupList[nextIndex].SelectedChannel == null)
                                {
                                    SysGroupList[nextIndex].Validationflag = true;
                                    SysGroupList[nextIndex].SelectedSystem = SysGroupList[i].SelectedSystem;
                                    SysGroupList[nextIndex].SelectedChannel = SysGroupList[i].SelectedChannel;
                                    SysGroupList[nextIndex].SelectedSystemData = SysGroupList[i].SelectedSystemData;
                                    SysGroupList[nextIndex].SelectedChannelData = SysGroupList[i].SelectedChannelData;
                                }
                            }
                        }
                    }
                    // Raised on each of the 32 passes, not once after the loop.
                    base.NotifyOfPropertyChange("IsSystemGroupCountReached");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "PortableRadioKnobOptionsViewModel", new object[]
                {
                    "GetSysGroupListFilled()",
                    ex.Message,
                    ex.StackTrace
                });
                throw;
            }
            return SysGroupList;
        }

        public override void ViewModelDeactivate()
        {
            bool hasEntries = false;
            // hasEntries records whether at least one entry exists. It guards the [0] access below on an
            // empty list.
            using (IEnumerator<PortableRadioKnobOptionModel> enumerator = this.SystemGroupList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Each entry is deactivated with true before the view model itself is
                    // deactivated.
                    enumerator.Current.ViewModelDeactivate(true);
                    hasEntries = true;
                }
            }
            if (hasEntries)
            {
                // Unsubscribes in bulk by the runtime type name of the first entry.
                this._eventAggregator.BulkUnSubscribe(this.SystemGroupList[0].GetType().Name);
            }
            // Base deactivation runs last, after all entries have been deactivated and
            // unsubscribed.
            base.ViewModelDeactivate();
        }

        private EventHandler _hideEvent;

        /// <summary>
        /// Backing list shown in the view; its positions are filled by Handle and
        /// GetSysGroupListFilled, and it is renumbered by ResetOrder.
        /// </summary>
        private ObservableCollection<PortableRadioKnobOptionModel> _systemGroupList;

        /// <summary>
        /// Holds the selected entries as objects; the commands cast each one to
        /// PortableRadioKnobOptionModel.
        /// </summary>
        private ObservableCollection<object> _selectedsystemgroup;

        private bool _validationflag;

        /// <summary>
        /// The stored options model whose SystemGroupList records back the wrappers in
        /// _systemGroupList.
        /// </summary>
        private PortableRadioKnobOptionsModel _currentPortableRadioKnobOptionsModel;
    }
}
