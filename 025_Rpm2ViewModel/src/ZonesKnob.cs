/*
 * Ties one knob of a zone to a radio system and to one channel or talk group of that system, and
 * keeps the on-screen selection in step with the ZoneKnobModel it wraps. The SelectedSystem and
 * SelectedChannel setters take view-model objects and copy the model each one wraps into the knob
 * model through SelectedSystemData and SelectedChannelData. The name properties read back from
 * that model and, while an import runs, turn names back into model elements. The instance
 * subscribes to the event aggregator for system, channel, set and delete messages. Delete and edit
 * messages clear a selection that points at a removed or renamed item, while item messages assign
 * the selection to itself again to refresh it. Error-count changes set InComplete and are
 * published on the aggregator, and Dispose drops the subscriptions.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;


using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Exported by type so the composition container can supply it. Each IHandle interface matches
    /// one Handle overload below, and every overload compares the incoming item with the current
    /// system or channel selection.
    /// </summary>
    [Export(typeof(ZonesKnob))]
    public class ZonesKnob : ErrorModelBase,
        IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<P25TrunkSystem>,
        IHandle<ConvChannelViewModel>, IHandle<P25ConvChannelViewModel>, IHandle<P25Group>,
        IHandle<P25ConvFreqSetEvent>, IHandle<ConvFreqSetEvent>, IHandle<P25GrpSetEvent>,
        IHandle<SystemDeleteEventAggregator>, IHandle<ChannelDeleteEventAggregator>, IHandle<SetDeleteEventAggregator>,
        IHandle<EDACSSystem>, IHandle<EDACSGroup>, IHandle<EDACSGrpSetEvent>, IHandle<EdacsIpGrpSetEvent>, IHandle<EDACSIPSystem>,
        IHandle<EdacsIpGroup>, IHandle<BeOnSystem>
    { 
        #region Protected & Public members
        /// <summary>
        /// While true, SelectedChannelData raises its SelectedChannel notice through
        /// NotifyOfPropertyChange instead of RaisePropertyChanged. Only some of the system handlers
        /// turn it on, around their self-assignments.
        /// </summary>
        public  bool _validationflag = false;
        // For Backing store
        ObservableCollection<Object> _importsystemList;
        bool _sysChannelEnable;
        string _itemsCount;
        bool _inComplete = false;
        int _maxItemsCount;
        int _order;
        NameHolder _nameHolder;

        ushort m_System;
        ushort m_Channel;
        #endregion Protected & Public Members

        #region Private Member
        /// <summary>
        /// The view-model object chosen as the channel or group. The model element behind it lives
        /// in CurrentZoneKnobModel.SelectedChannel.
        /// </summary>
        Object _selectedChannel;
        /// <summary>
        /// The view-model object chosen as the system. SelectedSystemData holds the matching
        /// SystemModel.
        /// </summary>
        Object _selectedSystem;
        string _selectedSystemName;
        string _selectedChannelName;
        /// <summary>
        /// Overwritten on every read of ChannelList. Between reads it holds only the last list that
        /// was built.
        /// </summary>
        ObservableCollection<Object> _channelList;
        ObservableCollection<Object> _systemList;
        /// <summary>
        /// Source of the per-kind set lists that the channel-delete handler searches. The copy
        /// constructor shares it, and the parameterless constructor takes it from the current
        /// personality view model.
        /// </summary>
        BaseSetsViewModel _baseSetsViewModel = null;
        /// <summary>
        /// The model behind this knob. Every ...Data property, Order and IsSystemChannelEnable read
        /// it, so it must be set before any of them is used.
        /// </summary>
        ZoneKnobModel _currentZoneKnobModel;
        #endregion Private Members

        /// <summary>
        /// Copy constructor. The new knob shares the source's knob model fields only through the
        /// selections it copies. It re-reads the error-panel defaults from the current zone, so the
        /// error entry points at the zone being edited now.
        /// </summary>
        public ZonesKnob(ZonesKnob copy)
            : base(copy)
        {
            // If any step fails, the base part is disposed before the exception is rethrown, so a
            // half-built knob does not stay registered.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "ZonesKnob(const ZonesKnob^ copyZone):ErrorModelBase((ErrorModelBase^)copyZone)");

                // Copy the ViewData here
                this.SetDefaultErrorFields();
                _baseSetsViewModel = copy._baseSetsViewModel;
                // The aggregator comes from the current personality view model, not from the
                // source, so the copy subscribes to whatever aggregator is active now.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _order = copy._order;
                // This is a new collection that holds the same channel objects as the source, so
                // changing either list leaves the other alone.
                if (copy._channelList != null)
                {
                    _channelList = new ObservableCollection<object>();
                    foreach (Object channel in copy._channelList)
                    {
                        _channelList.Add(channel);
                    }
                }
                // The backing fields are written directly, not through the setters, so nothing is
                // written into the knob model here.
                this._selectedSystem = copy._selectedSystem;
                this._selectedChannel = copy._selectedChannel;
                this._sysChannelEnable = copy._sysChannelEnable;

                this._errorPanelFields._additionalErrorString = copy._errorPanelFields._additionalErrorString;
                // Moves any errors recorded under the source's zone and knob ids over to this
                // knob's ids, so the error panel lists them against the copy.
                CopyErrorFromChild(copy._errorPanelFields._guid,copy._errorPanelFields._childGuid,
                    this._errorPanelFields._guid,this._errorPanelFields._childGuid,this._errorPanelFields.ErrObject,this);
                UpdateNameInErrorPanel(this._errorPanelFields._guid,this._errorPanelFields._name);

                // Subscription happens only in this constructor. Knobs built from a ZoneKnobModel
                // or with no arguments do not subscribe here.
                this.SubscribeEvents();
                this.RaisePropertyChanged("InComplete");
                this.RaisePropertyChanged("SelectedSystem");
                this.RaisePropertyChanged("SelectedChannel");
                Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "ZonesKnob(const ZonesKnob^ copyZone):ErrorModelBase((ErrorModelBase^)copyZone)");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }


        //constructor when given a ZoneKnobModel
        public ZonesKnob(ZoneKnobModel knob)
            : base(knob)
        {
            // Wraps an existing model without building a new one. Error fields, the sets view
            // model and the aggregator are not set up by this constructor.
            try
            {
                _currentZoneKnobModel = knob;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        // Constructor
        public ZonesKnob()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "ZonesKnob(void)");
                // Takes the shared sets view model from the personality that is currently open.
                _baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;

                // A new knob model is created only when the personality holds a temporary zone
                // that has a model. Otherwise _currentZoneKnobModel stays null.
                if (PersonalityDistributor._currentPersViewModel.TempZone != null)
                {
                    Zone z = PersonalityDistributor._currentPersViewModel.TempZone;
                    if (z != null)
                    {
                        if (z.CurrentZoneModel != null)
                        {
                            // Adds the new knob to the temporary zone's model. Clearing
                            // CurrentPersonalityModel on it afterwards leaves the knob linked to
                            // the zone but not to a personality.
                            ZoneKnobModel zoneKnob = CurrentPersonalityModel.AddKnob<ZoneKnobModel>(z.CurrentZoneModel, false);
                            _currentZoneKnobModel = zoneKnob;
                            _currentZoneKnobModel.CurrentPersonalityModel = null;
                            this.CurrentElement = _currentZoneKnobModel;
                        }
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "ZonesKnob(void)");
            }
            catch 
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The clean-up step that Dispose runs when disposing is true.
        /// </summary>
        private void DestroyKnob() 
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "~ZonesKnob(void)");
            UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "~ZonesKnob(void)");
        }

        #region Protected & Public Methods
        /// <summary>
        /// Makes sure the personality has a systems view before the knob starts taking messages,
        /// creating one with this knob's personality model and window manager if it is missing.
        /// </summary>
        public void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "SubscribeEvents()");
            if (PersonalityDistributor._currentPersViewModel.sytemsMainView == null)
            {
                PersonalityDistributor._currentPersViewModel.sytemsMainView = new SystemsViewModel(CurrentPersonalityModel, _dockAwareWindowManager);
            }
            _eventAggregator.Subscribe(this);
            // ErrCountChanged is attached here and detached in UnSubscribeEvents, so these two
            // calls must stay paired.
            this.IsErrorCountChanged += new EventHandler(ErrCountChanged);
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "SubscribeEvents()");
        }

        /// <summary>
        /// Detaches with a new delegate to the same instance method, which matches the handler
        /// attached in SubscribeEvents.
        /// </summary>
        public void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "UnSubscribeEvents()");
            this.IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "UnSubscribeEvents()");
        }
        #endregion Protected & Public Methods

        #region Handlers
        /// <summary>
        /// Runs only when the deleted channel is the selected one. The selected system's type
        /// chooses which set list of _baseSetsViewModel is searched.
        /// </summary>
        public virtual void Handle(ChannelDeleteEventAggregator channelDeleteEvent)
        {
            if ((this.SelectedChannel != null) && (this.SelectedChannel == channelDeleteEvent.Channel))
            {
                // The cast assumes the selected system is a BaseSystem. A channel can be selected
                // only after a system has been selected.
                BaseSystem s = (BaseSystem)this.SelectedSystem;
                if (s.Type == SystemType.CONVENTIONAL)
                {
                    // Any set in the list that lacks the selected channel clears the backing field
                    // and the model channel. The field is written directly because assigning null
                    // to SelectedChannel does not clear it.
                    foreach (ConvSetViewModel d1 in _baseSetsViewModel.ConvFreqSetsList)
                    {
                        if (!(d1.ConvChannels.Contains(_selectedChannel)))
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                        }
                    }
                }
                else if (s.Type == SystemType.P25CONVSYS)
                {
                    foreach (P25ConvSetViewModel d2 in _baseSetsViewModel.P25ConvSets)
                    {
                        if (!d2.P25ConvChannels.Contains(_selectedChannel))
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                        }
                    }
                }
                else if (s.Type == SystemType.P25TRKSYS)
                {
                    foreach (P25GroupSet d3 in _baseSetsViewModel.P25GroupSets)
                    {
                        if (!(d3.P25Groups.Contains(_selectedChannel)))
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                        }
                    }
                }
                else if (s.Type == SystemType.TRUNKED)
                {
                    foreach (EDACSGroupSet d4 in _baseSetsViewModel.EDACSGroupSets)
                    {
                        if (!(d4.EDACSGroups.Contains(_selectedChannel)))
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                        }
                    }
                }
                else if (s.Type == SystemType.AnalogSat || s.Type == SystemType.DigitalSat)
                {
                    foreach (EdacsIpGroupSet d5 in _baseSetsViewModel.EdacsIpGroupSets)
                    {
                        if (!(d5.EdacsIpGroups.Contains(_selectedChannel)))
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                        }
                    }
                }
                // The channel list for the same system is rebuilt from the model, so the combo box
                // drops the deleted entry.
                this.RaisePropertyChanged("ChannelList");
            }
        }

        /// <summary>
        /// A deleted set reports every channel it held. If the selected channel is among them, the
        /// backing field and the model channel are cleared. The loop stops at the first match.
        /// </summary>
        public virtual void Handle(SetDeleteEventAggregator deletedSetChannels)
        {
            if (this.SelectedChannel != null)
            {
                if (deletedSetChannels != null && deletedSetChannels.Channels != null && deletedSetChannels.Channels.Count > 0)
                {
                    foreach (Object c in deletedSetChannels.Channels)
                    {
                        if (c == this.SelectedChannel)
                        {
                            _selectedChannel = null;
                            this.SelectedChannelData = null;
                            break;
                        }
                    }
                }
            }
            else
            {
                // With no channel selected, the name is reset instead.
                this.SelectedChannelName = null;
            }
        }

        /// <summary>
        /// Runs only when the deleted system is the selected one and it is no longer in the rebuilt
        /// SystemList.
        /// </summary>
        public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
        {
            
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(SystemDeleteEventAggregator^ systemDeleteEvent)");
            if (this.SelectedSystem != null)
            {
                BaseSystem system = (BaseSystem)systemDeleteEvent.System;
                BaseSystem sys = (BaseSystem)this.SelectedSystem;
                if (sys == system)
                {
                    if (!(SystemList.Contains(_selectedSystem)))
                    {
                        // When TRUNKED or AnalogSat is not supported by the active radio, the
                        // selection is kept. Every other case clears the system and channel on
                        // both the view-model side and the model side.
                        if ((sys.Type == SystemType.TRUNKED || sys.Type == SystemType.AnalogSat) && !isSupportRadioAvailable())
                        {

                        }
                        else
                        {
                            // The backing fields are cleared first. Setting SelectedSystemData to
                            // null also clears the model channel, because that setter clears
                            // channel data whenever the system changes.
                            _selectedSystem = null;
                            _selectedChannel = null;
                            this.SelectedSystemData = null;
                            this.SelectedSystem = null;
                            RaisePropertyChanged("SelectedSystem");
                            RaisePropertyChanged("ChannelList");
                            // The channel went with the system above; setting it to itself only
                            // raises its change notices again.
                            this.SelectedChannel = this.SelectedChannel;
                        }
                    }
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(SystemDeleteEventAggregator^ systemDeleteEvent)");
        }

        /// <summary>
        /// An edited EDACS IP group that is the selected channel is dropped when it has left the
        /// current channel list or its name has become empty.
        /// </summary>
        public virtual void Handle(EdacsIpGrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGrpSetEvent^ modEvent)");
            if (modEvent.EdacsIpGrp == this.SelectedChannel)
            {
                if (!(this.ChannelList.Contains(this.SelectedChannel)) || (string.IsNullOrEmpty(modEvent.EdacsIpGrp.ChannelName)))
                {
                    this.SelectedChannel = null;
                    this.SelectedChannelName = null;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGrpSetEvent^ modEvent)");
        }


        /// <summary>
        /// The same check for EDACS groups. The group must still be in the rebuilt ChannelList and
        /// must still have a name.
        /// </summary>
        public virtual void Handle(EDACSGrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGrpSetEvent^ modEvent)");
            if (modEvent.EDACSGrp == this.SelectedChannel)
            {
                if (!(this.ChannelList.Contains(this.SelectedChannel)) || (string.IsNullOrEmpty(modEvent.EDACSGrp.ChannelName)))
                {
                    this.SelectedChannel = null;
                    this.SelectedChannelName = null;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGrpSetEvent^ modEvent)");
        }
        /// <summary>
        /// The same check for P25 talk groups.
        /// </summary>
        public virtual void Handle(P25GrpSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25GrpSetEvent^ modEvent)");
            if (modEvent.P25Grp == this.SelectedChannel)
            {
                if ((!(this.ChannelList.Contains(this.SelectedChannel))) || (string.IsNullOrEmpty(modEvent.P25Grp.ChannelName)))
                {
                    this.SelectedChannel = null;
                    this.SelectedChannelName = null;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25GrpSetEvent^ modEvent)");
        }

        /// <summary>
        /// Any edit to the selected conventional channel sends the null assignments, whatever was
        /// changed.
        /// </summary>
        public virtual void Handle(ConvFreqSetEvent modEvent)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvFreqSetEvent^ modEvent)");
            if (modEvent.ConvChannel == this.SelectedChannel)
            {
                this.SelectedChannel = null;
                this.SelectedChannelName = null;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvFreqSetEvent^ modEvent)");
        }

        /// <summary>
        /// The same for P25 conventional channels. It does not test list membership or the name.
        /// </summary>
        public virtual void Handle(P25ConvFreqSetEvent modEvent)
        {

            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvFreqSetEvent^ modEvent)");
            if (modEvent.P25ConvChannel == this.SelectedChannel)
            {
                this.SelectedChannel = null;
                this.SelectedChannelName = null;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvFreqSetEvent^ modEvent)");
        }

        /// <summary>
        /// When the edited item is the selected channel, the system and channel are assigned to
        /// themselves. This runs both setters again, which re-copy the current model elements into
        /// the knob model and raise the change notices again. The channel is kept because the
        /// system has not changed.
        /// </summary>
        public virtual void Handle(EdacsIpGroup set)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EdacsIpGroup^ sys)");
            if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EdacsIpGroup^ sys)");
        }

        public virtual void Handle(EDACSGroup set)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGroup^ sys)");
            if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSGroup^ sys)");
        }

        /// <summary>
        /// The same self-assignment refresh for a P25 talk group. SelectedChannel accepts P25Group
        /// by its full type name.
        /// </summary>
        public virtual void Handle(P25Group set)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25Group^ sys)");
            if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25Group^ sys)");
        }

        public virtual void Handle(P25ConvChannelViewModel set)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvChannelViewModel^ sys)");
            if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvChannelViewModel^ sys)");
        }



        /// <summary>
        /// Unlike the other item handlers, this one also raises a ChannelList notice for every
        /// conventional channel message, even when the channel is not the selected one.
        /// </summary>
        public virtual void Handle(ConvChannelViewModel set)
        {
        
              Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvChannelViewModel^ sys)");
            if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            RaisePropertyChanged("ChannelList");
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvChannelViewModel^ sys)");
        }

        /// <summary>
        /// When the changed system is the selected one, both selections are assigned to themselves.
        /// SelectedSystem then re-reads CurrentSystemModel into SelectedSystemData, and because the
        /// object is unchanged the channel is not cleared.
        /// </summary>
        public virtual void Handle(EDACSIPSystem edacsIPSys)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSIPSystem^ sys)");
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(edacsIPSys))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSIPSystem^ sys)");
        }

        public virtual void Handle(EDACSSystem edacsSys)
        {
           
             Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSSystem^ sys)");
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(edacsSys))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(EDACSSystem^ sys)");
        }



        /// <summary>
        /// Only the system is assigned again. The flag is set around the call so any channel notice
        /// raised meanwhile goes through NotifyOfPropertyChange.
        /// </summary>
        public virtual void Handle(BeOnSystem BeonSys)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(BeOnSystem^ sys)");
            _validationflag = true;
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(BeonSys))
            {
                this.SelectedSystem = this.SelectedSystem;
            }
            _validationflag = false;
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(BeOnSystem^ sys)");
        }

        public virtual void Handle(P25TrunkSystem P25TrkSys)
        {
           
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25TrunkSystem^ sys)");
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(P25TrkSys))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25TrunkSystem^ sys)");
        }

        /// <summary>
        /// Here the flag wraps the whole check. In the ConvSystem handler below, it is set only
        /// inside the matching branch.
        /// </summary>
        public virtual void Handle(P25ConvSystem P25ConSys)
        {
           
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvSystem^ sys)");
            _validationflag = true;
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(P25ConSys))
            {
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
            }
            _validationflag = false;
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(P25ConvSystem^ sys)");
        }

        public virtual void Handle(ConvSystem ConSys)
        {

            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvSystem^ sys)");
            if (this.SelectedSystem != null && this.SelectedSystem.Equals(ConSys))
            {
                _validationflag = true;
                this.SelectedSystem = this.SelectedSystem;
                this.SelectedChannel = this.SelectedChannel;
                _validationflag = false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "Handle(ConvSystem^ sys)");
        }

        #endregion Handlers

        #region Properties
        /// <summary>
        /// Never written to YAML because it is rebuilt from the personality on every read. Each
        /// read returns a new collection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> SystemList
        {
            get
            {
                ObservableCollection<Object> chnlList = new ObservableCollection<Object>();
                foreach (DataElementModel datamodel in CurrentPersonalityModel.SystemsList)
                {
                    Object objSys = datamodel;
                    SystemModel sysModel;
                    sysModel = (SystemModel)objSys;
                    // Skips the P25TrkDcrdQPSKGHz model type, BEONSYS and MCPTTSYS. TRUNKED and
                    // AnalogSat are also skipped when the active radio is one of the two checked
                    // by isSupportRadioAvailable.
                    if (sysModel.Type != ModelSystemType.P25TrkDcrdQPSKGHz)
                    {
                        Boolean IsEnable = false;
                        if (sysModel.Type == ModelSystemType.TRUNKED || sysModel.Type == ModelSystemType.AnalogSat)
                        {
                            if (!isSupportRadioAvailable())
                                IsEnable = true;                        
                        }
                        if (sysModel.Type != ModelSystemType.BEONSYS && sysModel.Type != ModelSystemType.MCPTTSYS)
                        {
                            // A hidden system stays in the list only while it is the one selected
                            // in the model, so the current choice can still be shown.
                            if ((!sysModel.IsHidden || SelectedSystemData == sysModel) && (!IsEnable))
                            {
                                chnlList.Add(objSys);
                            }
                        }
                    }
                }
                return chnlList;
            }
            set
            {
                _systemList = value;
                RaisePropertyChanged("SystemList");
            }
        }
        /// <summary>
        /// The view-model system selection. Setting it also sets SelectedSystemData from the
        /// object's CurrentSystemModel.
        /// </summary>
        public Object SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                if (value != null)
                {
                    // Types are matched by their full name string, so renaming or moving a system
                    // class changes which branch it takes.
                    string sysType = value.GetType().ToString();
                    if (sysType == "RPM2_ViewModel.BeOnSystem" ||
                        sysType == "RPM2_ViewModel.MCPTTSystem")
                    {
                        // BeOn and MCPTT systems are not accepted. The value becomes null, so the
                        // current selection and model are left as they were, and only the enable
                        // flag is set.
                        IsSystemChannelEnable = true;
                        value = null;
                    }
                    else if (sysType == "RPM2_ViewModel.ConvSystem" ||
                            sysType == "RPM2_ViewModel.P25ConvSystem" ||
                            sysType == "RPM2_ViewModel.P25TrunkSystem" ||
                            sysType == "RPM2_ViewModel.EDACSSystem" ||
                            sysType == "RPM2_ViewModel.EDACSIPSystem")
                    {
                        IsSystemChannelEnable = true;
                    }

                    // When the choice changes, the channel is reset. Assigning null to
                    // SelectedChannel only raises notices, so the real reset comes from the
                    // SelectedSystemData setter clearing the model channel.
                    if (_selectedSystem != value)
                    {
                        this.SelectedChannel = null;
                    }

                    if (value != null)
                    {
                        // The cast assumes every accepted value is a BaseSystem. A null value
                        // skips this block and only raises the notices below.
                        SelectedSystemData = ((BaseSystem)value).CurrentSystemModel;
                        _selectedSystem = value;
                    }
                }
                NotifyOfPropertyChange(() => SelectedSystem);
                NotifyOfPropertyChange(() => ChannelList);
                NotifyOfPropertyChange(() => SelectedChannel);
                NotifyOfPropertyChange(() => InComplete);
            }
        }

        /// <summary>
        /// Reads and writes the model's system. A value that is not a SystemModel is stored as
        /// null.
        /// </summary>
        public Object SelectedSystemData
        {
            get { return CurrentZoneKnobModel.SelectedSystem; }
            set
            {
                // A change of system first clears the model's channel, so the knob never holds a
                // channel from another system.
                if (CurrentZoneKnobModel.SelectedSystem != value)
                {
                    this.SelectedChannelData = null;
                }
                CurrentZoneKnobModel.SelectedSystem = value as SystemModel;
                RaisePropertyChanged("SelectedSystemData");
                NotifyOfPropertyChange(() => SelectedSystemName);
                NotifyOfPropertyChange(() => SelectedChannelData);
                NotifyOfPropertyChange(() => IsSystemChannelEnable);
                NotifyOfPropertyChange(() => InComplete);
            }
        }

        /// <summary>
        /// Never serialised. Each read rebuilds the list from the model system's set, or returns
        /// null when no system is chosen, so a value given to the setter lasts only until the next
        /// read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<Object> ChannelList
        {
            get
            {
                if (SelectedSystemData != null)
                    _channelList = GetChannelsFromSystem(SelectedSystemData);
                else
                {
                    _channelList = null;
                }

                return _channelList;
            }
            set
            {
                _channelList = value;
                RaisePropertyChanged("ChannelList");
            }
        }
        /// <summary>
        /// Only the five channel or group view-model types, matched by full type name, are stored.
        /// Any other value, null included, leaves the backing field and the model unchanged and
        /// only raises the notices.
        /// </summary>
        public Object SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                if (value != null && (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel"
                                        || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel"
                                        || value.GetType().ToString() == "RPM2_ViewModel.P25Group"
                                        || value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup"
                                        || value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup"))
                {
                    // The value is cast to ErrorModelBase to reach the model element it wraps.
                    // That element becomes the knob model's channel.
                    SelectedChannelData = ((ErrorModelBase)value).CurrentElement;
                    _selectedChannel = value;
                }
                RaisePropertyChanged("SelectedChannel");
                NotifyOfPropertyChange(() => InComplete);
                NotifyOfPropertyChange(() => SelectedChannelName);
            }
        }

        /// <summary>
        /// Reads and writes the model's channel. A non-null value that is not a
        /// ChildDataElementModel is stored as null.
        /// </summary>
        public Object SelectedChannelData
        {
            get { return CurrentZoneKnobModel.SelectedChannel; }
            set
            {
                if (value == null)
                {
                    CurrentZoneKnobModel.SelectedChannel = null;
                }
                else
                {
                    CurrentZoneKnobModel.SelectedChannel = value as ChildDataElementModel;
                }

                RaisePropertyChanged("SelectedChannelData");
                // _validationflag chooses which notifier reports SelectedChannel. Both paths
                // notify.
                if (this._validationflag)
                {
                    NotifyOfPropertyChange(() => SelectedChannel);
                }
                else
                {
                    RaisePropertyChanged("SelectedChannel");
                }
                NotifyOfPropertyChange(() => SelectedChannelName);
                NotifyOfPropertyChange(() => InComplete);
            }
        }

        [DefaultValue("")]
        public string SelectedSystemName
        {
            get
            {
                // Returns the model system's name, or an empty string when there is none.
                if (SelectedSystemData != null)
                {
                    DataElementModel SelSystem = (DataElementModel)SelectedSystemData;
                    if (SelSystem != null)
                        return SelSystem.Name;
                    else
                        return "";
                }
                else
                    return "";
            }
            set
            {
                // Names are turned back into systems only during an import. At other times the
                // value is just stored and reported, and the model is not touched.
                if (ImportViewModel.ImportInitiated)
                {
                    if (SystemList != null)
                    {
                        // The first system in the personality with an exactly equal name wins.
                        foreach (DataElementModel chnl in CurrentPersonalityModel.SystemsList)
                        {
                            if (chnl.Name == value)
                            {
                                SelectedSystemData = chnl;
                                break;
                            }
                        }
                    }
                }
                _selectedSystemName = value;

                NotifyOfPropertyChange(() => SelectedSystemName);
            }
        }

        [DefaultValue("")]
        public string SelectedChannelName
        {
            get
            {
                // The result is the channel's 1-based position in its parent set, padded to four
                // digits, then a space and the name. For example, the third entry named Alpha
                // gives "0003 Alpha". With no channel the result is a single space.
                if (SelectedChannelData != null)
                {
                    ChildDataElementModel chnl = SelectedChannelData as ChildDataElementModel;
                    if (chnl != null)
                    {
                        // The cast assumes the channel's parent is a SetModel. IndexOf returns -1
                        // when the channel is missing, which would show as 0000.
                        int i = (chnl.ParentModel as SetModel).ListOfChannelOrGroup.IndexOf(chnl) + 1;
                        return i.ToString("0000") + " " + chnl.Name;
                    }
                }
                return " ";
            }
            set
            {
                // Only during an import, and only once a system is chosen, is the name looked up
                // in that system's set.
                if (ImportViewModel.ImportInitiated)
                {
                    if (ChannelList != null && (SelectedSystemData != null))
                    {
                        SetModel selChannels = ((SystemModel)SelectedSystemData).SystemsSet;

                        string SelChannelName = "";

                        // Removes the index prefix from text such as "0003 Alpha", leaving
                        // "Alpha". Text without a space leaves SelChannelName empty.
                        if (value.Contains(" "))
                        {
                            SelChannelName = value.Substring(value.IndexOf(' ') + 1);
                        }

                        // For each entry, the stripped name is tried before the whole text, and
                        // the first match in set order is chosen. This lets both "0003 Alpha" and
                        // a bare "Alpha" resolve.
                        foreach (ChildDataElementModel chnl in selChannels.ListOfChannelOrGroup)
                        {
                            if (chnl.Name == SelChannelName)
                            {
                                SelectedChannelData = chnl;
                                break;
                            }
                            else if (chnl.Name == value)
                            {
                                SelectedChannelData = chnl;
                                break;
                            }
                        }                       
                    }
                }
                _selectedChannelName = value;

                NotifyOfPropertyChange(() => SelectedChannelName);
            }
        }

        /// <summary>
        /// The channel name without the index prefix. It is a single space unless both a system and
        /// a channel are chosen.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedChannelNameOnly
        {
            get
            {
                string name = " ";
                if (this.SelectedChannelData != null && this.SelectedSystemData != null)
                {
                    name = ((ChildDataElementModel)this.SelectedChannelData).Name;
                }
                return name;
            }
        }

        /// <summary>
        /// m_System and m_Channel are plain stored values, separate from the selection properties.
        /// Nothing in this class reads them except these accessors.
        /// </summary>
        public ushort GetSystem()
        {
            return m_System;
        }
        public void SetSystem(ushort SystemList)
        {
            m_System = SystemList;
        }
        public ushort GetChannel()
        {
            return m_Channel;
        }
        public void SetChannel(ushort ChannelList)
        {
            m_Channel = ChannelList;
        }

        /// <summary>
        /// Plain storage that is never serialised. This class does not use it otherwise.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ItemsCount
        {
            get { return _itemsCount; }
            set { _itemsCount = value; }
        }

        /// <summary>
        /// Sets the ZoneKnobNum based on the order
        /// </summary>
        [CompareProperty("KnobNum", 1, false, "", "", false)]
        public int Order
        {
            // The number comes from the knob's position in its parent zone's KnobList. For
            // example, the first knob gives 1. The cast assumes the parent model is a ZoneModel.
            get
            {
                return (CurrentZoneKnobModel.ParentModel as ZoneModel).KnobList.IndexOf(CurrentZoneKnobModel) + 1;
            }

            // The setter writes the number as text into the model. The getter still works it out
            // from list position, not from this value or _order.
            set
            {
                _order = value;
                CurrentZoneKnobModel.Order = value.ToString();
                RaisePropertyChanged("Order");
            }
        }
        [DefaultValue(false)]
        public bool IsSystemChannelEnable
        {
            // When the model has a system, the flag is worked out from its type: MCPTT and the six
            // listed types give true, and any other type gives false. With no system, the last
            // stored value is returned.
            get
            {
                if (CurrentZoneKnobModel.SelectedSystem != null)
                {
                    if (CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.MCPTTSYS)
                    {
                        _sysChannelEnable = true;
                    }
                    else if (CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.CONVENTIONAL || CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.P25CONVSYS
                        || CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.P25TRKSYS || CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.AnalogSat
                        || CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.DigitalSat || CurrentZoneKnobModel.SelectedSystem.Type == ModelSystemType.TRUNKED)
                    {
                        _sysChannelEnable = true;
                    }
                    else
                    {
                        _sysChannelEnable = false;
                    }
                }

                return _sysChannelEnable;
            }

            set
            {
                _sysChannelEnable = value;
                NotifyOfPropertyChange(() => IsSystemChannelEnable);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Read straight from the current element's error state, so CurrentElement must be set
            // before binding.
            get
            {
                return CurrentElement.HasError;
            }
        }
        #endregion Properties

        public void SetDefaultErrorFields()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "SetDefaultErrorFields()");

                // Zone knob model does not contain a unique value.  Using unique values from
                // the parent zone
                this._errorPanelFields.Element = "Zone Knob";

                // The zone currently shown in the detailed grid supplies the name, guid and error
                // object. When no zone is shown, those fields keep their earlier values.
                if (PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData != null)
                {
                    this._errorPanelFields.Name = PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData.Name;
                    this._errorPanelFields.Guid = PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData.Guid;
                    this._errorPanelFields.ErrObject = PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData;
                }

                // This knob's own guid and instance identify it as the child within the zone's
                // error entry.
                this._errorPanelFields.ChildGuid = this._guid;
                this._errorPanelFields.ErrChildObject = this;
                this._errorPanelFields.AdditionalErrorString = " for Knob 0000";
                this._errorPanelFields.Field = "";
                this._errorPanelFields.Detail = "";
                this._errorPanelFields.ControlName = "";
                this._errorPanelFields.RadioType = "";

                Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "SetDefaultErrorFields()");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ZoneKnobModel CurrentZoneKnobModel
        {
            get
            {
                return _currentZoneKnobModel;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        internal override void UpdateDataErrorDictionary()
        {
            // Links the SelectedSystem error key to SelectedSystemData and SelectedSystemName, and
            // the SelectedChannel key to SelectedChannelData and SelectedChannelName. Each list is
            // replaced, not added to, on every call.
            _dataErrors["SelectedSystem"] = new List<string>();
            _dataErrors["SelectedSystem"].Add("SelectedSystemData");
            _dataErrors["SelectedSystem"].Add("SelectedSystemName");

            _dataErrors["SelectedChannel"] = new List<string>();
            _dataErrors["SelectedChannel"].Add("SelectedChannelData");
            _dataErrors["SelectedChannel"].Add("SelectedChannelName");
        }

        #region Private Methods

        /// <summary>
        /// Check to see if the button in the title bar of the window should be enabled.
        /// inComplete = TRUE if the error dictionary in the parent array has a count greater than 0
        /// </summary>
        private void CheckInComplete()
        {
            // Publishes this knob on the aggregator only when the error state flips between none
            // and some. The InComplete notice is raised on every call.
            Boolean newVal = false;
            if (_errors != null && _errors.Count > 0)
                newVal = true;
            if (_inComplete != newVal)
            {
                _inComplete = (_errors != null && _errors.Count > 0);
                _eventAggregator.Publish(this);
            }
            this.NotifyOfPropertyChange(() => this.InComplete);
        }
        /// <summary>
        /// Handles changes made by the user to the dictionary containing the errors.
        /// Enables or disables the validation button based on whether or not that dictionary has errors.
        /// </summary>
        /// <param name="sender">Parent object which is Sending the event</param>
        /// <param name="e">A system EventArgs object</param>
        private void ErrCountChanged(Object sender, EventArgs e)
        {
            // Called through IsErrorCountChanged while the knob is subscribed.
            Logger.TraceEnterMethod(Logger.ScreenType.None, "ZonesKnob", "ErrCountChanged(Object^ Sender, EventArgs^ e)");
            CheckInComplete();
            Logger.TraceExitMethod(Logger.ScreenType.None, "ZonesKnob", "ErrCountChanged(Object^ Sender, EventArgs^ e)");
        }

        bool isSupportRadioAvailable()
        {
            // Returns true unless the active radio's id equals one of the two values built from
            // the Radios enum. For a true result the id must differ from both.
            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RadioAstroModel3e)
            && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RadioAstroModel3 + 7))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a new collection from the system model's set, in set order. A null system gives
        /// an empty collection, and any other type fails the cast.
        /// </summary>
        private ObservableCollection<Object> GetChannelsFromSystem(Object objSys)
        {
            ObservableCollection<Object> col = new ObservableCollection<Object>();
            // System was removed 
            if (objSys == null)
                return col;
            SystemModel sysModel = (SystemModel)objSys;
            foreach (ChildDataElementModel childModel in sysModel.SystemsSet.ListOfChannelOrGroup)
            {
                col.Add(childModel);
            }

            return col;
        }

        #endregion Private Methods

        /// <summary>
        /// Lets corrupted-state exceptions reach this method's handlers as well.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, the knob unsubscribes first. Base disposal still runs in the
            // finally block if that throws.
            if (disposing)
            {                
                try
                {
                    DestroyKnob();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finaliser path, only the base is disposed. Unsubscribing, which touches
                // other managed objects, is skipped.
                base.Dispose(false);
            }
        }

    }
}
