/*
 * Holds one portable radio knob data model and exposes its selected system and selected channel to
 * bound views, turning the system and channel view models the view passes in into the model
 * objects the knob stores. Validationflag redirects the SelectedSystem, SelectedSystemData,
 * SelectedChannel and SelectedChannelData getters and setters to two temp fields, so values can be
 * assigned and announced without writing the knob model. The Handle overloads react to aggregator
 * messages about systems, channels, groups and sets. They either clear the selection once it no
 * longer exists, or re-assign the current selection so its setters run again and re-raise their
 * notifications. ChannelList builds the channel choices from the selected system's set, and
 * InComplete reports whether the error dictionary has entries. A new instance can wrap a given
 * model, copy another instance and share its model, or create a fresh model inside the current
 * personality.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using Microsoft.VisualBasic.CompilerServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Each IHandle&lt;T&gt; interface lets a Caliburn.Micro event aggregator deliver messages of
    /// type T to the matching Handle overload below. The messages are system or channel objects,
    /// modify events for a channel or group in a set, or delete events for systems, channels and
    /// sets. ErrorModelBase supplies the error dictionaries _errors and _dataErrors, the error
    /// panel fields, the event aggregator field, and the Dispose the constructors call when they
    /// fail.
    /// </summary>
    [DefaultMember("Item")]
    public class PortableRadioKnobOptionModel : ErrorModelBase, IHandle<ConvSystem>, IHandle<P25ConvSystem>,
        IHandle<P25TrunkSystem>, IHandle<ConvChannelViewModel>, IHandle<P25ConvChannelViewModel>, IHandle<P25Group>,
        IHandle<P25ConvFreqSetEvent>, IHandle<ConvFreqSetEvent>, IHandle<P25GrpSetEvent>,
        IHandle<SystemDeleteEventAggregator>, IHandle<ChannelDeleteEventAggregator>, IHandle<SetDeleteEventAggregator>,
        IHandle<EDACSSystem>, IHandle<EDACSGroup>, IHandle<EDACSGrpSetEvent>, IHandle<EdacsIpGrpSetEvent>, IHandle<EDACSIPSystem>, IHandle<EdacsIpGroup>, IHandle<BeOnSystem>
    {
        #region Constructors

        /// <summary>
        /// Public constructor to be used to wrap an existing Element.
        /// </summary>
        public PortableRadioKnobOptionModel(PortableRadioKnobModel portableRadioKnobModel)
              : base(portableRadioKnobModel)
        {
            // The model is stored before anything else. IsHidden and IsSystemChannelEnable are
            // then set through their setters, so both raise change notifications. This body reads
            // no PersonalityDistributor state, so the event aggregator and the base sets view
            // model are not assigned here.
            try
            {
                _currentPortableRadioKnobModel = portableRadioKnobModel;

                this.IsHidden = false;
                this.IsSystemChannelEnable = true;
            }
            catch
            {
                // On any failure the base part is disposed and the exception is rethrown with a
                // bare throw, so the caller sees the original exception and stack trace. The other
                // two constructors end the same way.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Public constructor to be used when a copy of an Element is made.
        /// </summary>
        public PortableRadioKnobOptionModel(PortableRadioKnobOptionModel copyGroup)
              : base(copyGroup)
        {
            // The constant is only a label passed to the enter and exit trace calls. The other
            // methods use the same pattern.
            const string Method = "PortableRadioKnobOptionModel(const PortableRadioKnobOptionModel^ copyGroup):" +
                                            "ErrorModelBase((ErrorModelBase^)copyGroup)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

                // The base sets and the event aggregator come from the current personality view
                // model, not from copyGroup. That view model must therefore exist. If it is null,
                // the NullReferenceException is caught, the base is disposed, and the exception is
                // rethrown.
                this._baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;

                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                // The channel list and the knob model are copied as references. The new instance
                // and copyGroup share one PortableRadioKnobModel, so selection changes made
                // through either of them write the same model.
                this._channelList = copyGroup._channelList;
                this._currentPortableRadioKnobModel = copyGroup._currentPortableRadioKnobModel;
                // The cached incomplete flag, order, names and the raw selection fields are copied
                // as they are. _inComplete is recomputed anyway on every read of InComplete.
                this._inComplete = copyGroup._inComplete;
                this._order = copyGroup._order;
                this._selectedChannel = copyGroup._selectedChannel;
                this._selectedChannelName = copyGroup._selectedChannelName;
                this._selectedSystem = copyGroup._selectedSystem;
                this._selectedSystemName = copyGroup._selectedSystemName;

                // _isHidden is copied through the field, so unlike the other constructors no
                // IsHidden change notification is raised.
                this._isHidden = copyGroup._isHidden;

                // SetDefaultErrorFields first resets the panel to this instance's labels and Guid.
                // Only after that is the source's additional error string copied over.
                // CopyErrorFromParent is then given copyGroup's guid and this instance.
                this.SetDefaultErrorFields();
                this._errorPanelFields._additionalErrorString = copyGroup._errorPanelFields._additionalErrorString;        
                CopyErrorFromParent(copyGroup._guid, this);

                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Public constructor to ge used to create an entire new Element
        /// Fields will be set to their default values.
        /// </summary>
        public PortableRadioKnobOptionModel()
        {
            try
            {
                PortableRadioKnobModel copyGroup;
                // CreateOption returns the options container for the portable radio knob view.
                // AddCollections receives that container and its SystemGroupList, and its result
                // is cast with as, so a result of any other type becomes null.
                PortableRadioKnobOptionsModel groupsList = CurrentPersonalityModel.CreateOption<PortableRadioKnobOptionsModel>(ViewModelEnum.PORTABLERADIOKNOB);

                // When no container comes back, no model is created and
                // _currentPortableRadioKnobModel stays null. Every member that reads
                // CurrentPortableRadioKnobModel needs it to be set.
                if (groupsList != null)
                {
                    copyGroup = CurrentPersonalityModel.AddCollections<PortableRadioKnobModel>(groupsList, groupsList.SystemGroupList) as PortableRadioKnobModel;

                    this._currentPortableRadioKnobModel = copyGroup;
                    // Right after the new model is added, its CurrentPersonalityModel is set to
                    // null. The model is then made CurrentElement.
                    this._currentPortableRadioKnobModel.CurrentPersonalityModel = null;

                    CurrentElement = this._currentPortableRadioKnobModel;
                }

                // The event aggregator is taken only when a current personality view model exists.
                // InComplete publishes through it, so it must be set before InComplete is read.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }

                this.IsHidden = false;
                this.IsSystemChannelEnable = true;


            }
            catch
            {
                base.Dispose(true);
                throw;
            } 
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Resets the error panel description to this element's fixed labels and its Guid. Because
        /// the method is virtual, a derived class can override it, and the copy constructor's call
        /// then runs the override. Both trace calls read
        /// PersonalityDistributor._currentPersViewModel.Name, so that view model must be set before
        /// this runs.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            const string Method = "SetDefaultErrorFields()";
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", PersonalityDistributor._currentPersViewModel.Name, Method);

                this._errorPanelFields.Element = "Portable Radio Knob Options";
                this._errorPanelFields.Name = "Portable Radio Knob Options";
                // ChildGuid is emptied and ErrChildObject is nulled, so no child object stays
                // linked to the panel after a reset.
                this._errorPanelFields.Guid = this.Guid;
                this._errorPanelFields.ChildGuid = "";
                this._errorPanelFields.AdditionalErrorString = " for System Group Knob #";
                this._errorPanelFields.ErrChildObject = null;
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", PersonalityDistributor._currentPersViewModel.Name, Method);
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Event handler for when a channel has been deleted
        /// </summary>
        /// <param name="channelDeleteEvent"></param>
        public virtual void Handle(ChannelDeleteEventAggregator channelDeleteEvent)
        {
            // SelectedChannel is typed as object, so == here compares references. Nothing happens
            // unless the deleted channel is the very object currently selected.
            if (SelectedChannel != null && SelectedChannel == channelDeleteEvent.Channel)
            {
                // The Type of the selected system chooses which family of sets is searched. The
                // cast assumes SelectedSystem is a BaseSystem. Any Type value without a case falls
                // through and keeps the channel.
                switch (((BaseSystem)SelectedSystem).Type)
                {
                    case SystemType.P25TRKSYS:
                        // The channel is cleared only when no set of the selected system's kind
                        // still contains it.
                        bool foundInP25Set = false;
                        // The loop does not stop at the first match; once the flag is true it
                        // stays true. Example: three P25 group sets where only the second holds
                        // the channel. The flag becomes true at the second set, the third set does
                        // not reset it, and the channel is kept.
                        foreach (P25GroupSet item in _baseSetsViewModel.P25GroupSets)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (item.P25Groups.Contains(SelectedChannel))
                            {
                                foundInP25Set = true;
                            }
                        }
                        if (!foundInP25Set)
                        {
                            this.SelectedChannel = null;
                        }
                        break;
                    // The remaining cases repeat the same search over different sets. TRUNKED uses
                    // the EDACS group sets, CONVENTIONAL the conventional frequency sets,
                    // P25CONVSYS the P25 conventional sets, and EASYS the EDACS-IP group sets.
                    case SystemType.TRUNKED:
                        bool foundInEDACSSet = false;
                        foreach (EDACSGroupSet item in _baseSetsViewModel.EDACSGroupSets)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (item.EDACSGroups.Contains(SelectedChannel))
                            {
                                foundInEDACSSet = true;
                            }
                        }
                        if (!foundInEDACSSet)
                        {
                            this.SelectedChannel = null;
                        }
                        break;
                    case SystemType.CONVENTIONAL:
                        bool foundInConvSet = false;
                        foreach (ConvSetViewModel item in _baseSetsViewModel.ConvFreqSetsList)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (item.ConvChannels.Contains(SelectedChannel))
                            {
                                foundInConvSet = true;
                            }
                        }
                        if (!foundInConvSet)
                        {
                            this.SelectedChannel = null;
                        }
                        break;
                    case SystemType.P25CONVSYS:
                        bool foundInP25ConvSet = false;
                        foreach (P25ConvSetViewModel item in _baseSetsViewModel.P25ConvSets)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (item.P25ConvChannels.Contains(SelectedChannel))
                            {
                                foundInP25ConvSet = true;
                            }
                        }
                        if (!foundInP25ConvSet)
                        {
                            this.SelectedChannel = null;
                        }
                        break;
                    case SystemType.EASYS:
                        bool foundInEdacsIpSet = false;
                        foreach (EdacsIpGroupSet item in _baseSetsViewModel.EdacsIpGroupSets)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (item.EdacsIpGroups.Contains(SelectedChannel))
                            {
                                foundInEdacsIpSet = true;
                            }
                        }
                        if (!foundInEdacsIpSet)
                        {
                            this.SelectedChannel = null;
                        }
                        break;
                }
                // ChannelList is announced whether or not the selection was cleared, so a bound
                // list reads the channels of the selected system again.
                RaisePropertyChanged("ChannelList");
            }
        }


        /// <summary>
        /// Event handler for when a set has been deleted
        /// </summary>
        /// <param name="deletedSetChannels"></param>
        public virtual void Handle(SetDeleteEventAggregator deletedSetChannels)
        {
            // When a channel is selected, each channel of the deleted set is compared with it by
            // reference. The selection is cleared at the first match.
            if ((SelectedChannel != null))
            {
                // if one of the set channels has been deleted
                if ((deletedSetChannels != null) && (deletedSetChannels.Channels != null) && (deletedSetChannels.Channels.Count > 0))
                {
                    foreach (object chnl in deletedSetChannels.Channels)
                    {
                        if (chnl == SelectedChannel)
                        {
                            this.SelectedChannel = null;

                            // make sure to break out of the loops after it has been found
                            break;
                        }
                    }
                }
            }
            else
            {

                // The name setter only writes _selectedChannelName and raises a notification. The
                // getter never reads that field, and it returns a single space while the model has
                // no channel.
                this.SelectedChannelName = null;
            }
        }

        /// <summary>
        /// Event handler for when a system has been deleted
        /// </summary>
        public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
        {
            const string Method = "Handle(SystemDeleteEventAggregator^ systemDeleteEvent)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                // The deleted system is cast to BaseSystem and compared with the selection by
                // reference. The selection is cleared only when it is that system and SystemList
                // no longer contains it.
                if (SelectedSystem != null)
                {
                    BaseSystem delSys = (BaseSystem)systemDeleteEvent.System;
                    if (((BaseSystem)SelectedSystem == delSys) && (!(this.SystemList.Contains(_selectedSystem))))
                    {
                        // if sys does not exist in collection anymore
                        // and selectedsys is one of the deleted sys
                        SelectedSystem = null;
                        RaisePropertyChanged("SelectedSystem");
                        SelectedChannel = SelectedChannel;
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        public virtual void Handle(EdacsIpGrpSetEvent modEvent)
        {
            const string Method = "Handle(EdacsIpGrpSetEvent^ modEvent)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                // Runs when an EDACS-IP group in a set is modified. If that group is the selected
                // channel and either it has left ChannelList or its ChannelName is now null or
                // empty, both the channel and its name are cleared. Example: renaming the selected
                // group to an empty name clears the knob's channel even though the group is still
                // in the list.
                if (modEvent.EdacsIpGrp == SelectedChannel)
                {
                    if ((!(ChannelList.Contains(SelectedChannel))) || (String.IsNullOrEmpty(modEvent.EdacsIpGrp.ChannelName)))
                    {
                        this.SelectedChannel = null;
                        this.SelectedChannelName = null;
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same rule as the EDACS-IP handler above, applied to EDACS groups.
        /// </summary>
        public virtual void Handle(EDACSGrpSetEvent modEvent)
        {
            const string Method = "Handle(EDACSGrpSetEvent^ modEvent)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if (modEvent.EDACSGrp == SelectedChannel)
                {
                    if ((!(ChannelList.Contains(SelectedChannel))) || (String.IsNullOrEmpty(modEvent.EDACSGrp.ChannelName)))
                    {
                        this.SelectedChannel = null;
                        this.SelectedChannelName = null;
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same rule as the EDACS-IP handler, applied to P25 groups in a P25 group set.
        /// </summary>
        public virtual void Handle(P25GrpSetEvent modEvent)
        {
            const string Method = "Handle(P25GrpSetEvent^ modEvent)";

            try
            {

                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if (modEvent.P25Grp == SelectedChannel)
                {
                    if ((!(ChannelList.Contains(SelectedChannel))) || (String.IsNullOrEmpty(modEvent.P25Grp.ChannelName)))
                    {
                        this.SelectedChannel = null;
                        this.SelectedChannelName = null;
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Unlike the group handlers, this one clears the selection on any change to the selected
        /// conventional channel. It does not check ChannelList or the channel name first.
        /// </summary>
        public virtual void Handle(ConvFreqSetEvent modEvent)
        {
            const string Method = "Handle(ConvFreqSetEvent^ modEvent)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

                // if the selected channel in the combobox is equals to the Conv
                // channel that is being modified changed the selected channel to null
                // that will remove the channel name from the combobox.
                // This is so we don't have two channels with the same name in the combobox
                if (modEvent.ConvChannel == SelectedChannel)
                {
                    this.SelectedChannel = null;
                    this.SelectedChannelName = null;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same rule as the conventional handler above, applied to P25 conventional channels.
        /// </summary>
        public virtual void Handle(P25ConvFreqSetEvent modEvent)
        {
            const string Method = "Handle(P25ConvFreqSetEvent^ modEvent)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

                // if the selected channel in the combobox is equals to the Conv
                // channel that is being modified changed the selected channel to null
                // that will remove the channel name from the combobox.
                // This is so we don't have two channels with the same name in the combobox
                if (modEvent.P25ConvChannel == SelectedChannel)
                {
                    this.SelectedChannel = null;
                    this.SelectedChannelName = null;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Receives an EDACS-IP group from the aggregator. If it Equals the selected channel, the
        /// system and channel are each assigned to themselves, which runs their setters again. The
        /// system setter finds the model already holds that value, so nothing is written. It still
        /// raises the notifications for SelectedSystemName, SelectedSystem, ChannelList,
        /// SelectedChannel and InComplete, and sets IsSystemChannelEnable again.
        /// </summary>
        public virtual void Handle(EdacsIpGroup set)
        {
            const string Method = "Handle(EdacsIpGroup^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if (( this.SelectedChannel != null) && this.SelectedChannel.Equals(set))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same self-assignment refresh as Handle(EdacsIpGroup), triggered when the received EDACS
        /// group equals the selected channel.
        /// </summary>
        public virtual void Handle(EDACSGroup set)
        {
            const string Method = "Handle(EDACSGroup^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if ((this.SelectedChannel != null) && this.SelectedChannel.Equals(set))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same self-assignment refresh as Handle(EdacsIpGroup), triggered when the received P25
        /// group equals the selected channel.
        /// </summary>
        public virtual void Handle(P25Group set)
        {
            const string Method = "Handle(P25Group^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if (this.SelectedChannel != null && this.SelectedChannel.Equals(set))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same self-assignment refresh as Handle(EdacsIpGroup), triggered when the received P25
        /// conventional channel equals the selected channel.
        /// </summary>
        public virtual void Handle(P25ConvChannelViewModel set)
        {
            const string Method = "Handle(P25ConvChannelViewModel^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if ((this.SelectedChannel != null) && this.SelectedChannel.Equals(set))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }

        }

        /// <summary>
        /// Same refresh for conventional channels. In addition, ChannelList is announced after the
        /// check whether or not the channel matched, so bound lists re-read the channels whenever
        /// any conventional channel is received.
        /// </summary>
        public virtual void Handle(ConvChannelViewModel set)
        {
            const string Method = "Handle(ConvChannelViewModel^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if ((this.SelectedChannel != null) && this.SelectedChannel.Equals(set))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
                RaisePropertyChanged("ChannelList");
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same refresh as the channel handlers, but the match is tested on the selected system
        /// rather than the selected channel.
        /// </summary>
        public virtual void Handle(EDACSIPSystem edacsIPSys)
        {
            const string Method = "Handle(EDACSIPSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(edacsIPSys))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same system-keyed refresh as Handle(EDACSIPSystem), applied to EDACS systems.
        /// </summary>
        public virtual void Handle(EDACSSystem edacsSys)
        {
            const string Method = "Handle(EDACSSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(edacsSys))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }
        /// <summary>
        /// Validationflag is set before the comparison, so SelectedSystem is read from
        /// _selectedSystemDataTemp rather than from the model. The re-assignment then writes only
        /// the temp field and announces through NotifyOfPropertyChange. Unlike the other system
        /// handlers, this one does not re-assign the channel.
        /// </summary>
        public virtual void Handle(BeOnSystem BeonSys)
        {
            const string Method = "Handle(BeOnSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                this.Validationflag = true;
                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(BeonSys))
                {
                    this.SelectedSystem = this.SelectedSystem;
                }
                this.Validationflag = false;

            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Same system-keyed refresh without the flag. The setter sees the model already holds the
        /// system, so it only re-raises notifications and keeps the channel.
        /// </summary>
        public virtual void Handle(P25TrunkSystem P25TrkSys)
        {
            const string Method = "Handle(P25TrunkSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(P25TrkSys))
                {
                    
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                    
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// As in Handle(BeOnSystem), the flag is raised before the comparison. Both the match and
        /// the re-assignments therefore use the temp fields instead of the knob model.
        /// </summary>
        public virtual void Handle(P25ConvSystem P25ConSys)
        {
            const string Method = "Handle(P25ConvSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
                this.Validationflag = true;
                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(P25ConSys))
                {
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;

                }
                this.Validationflag = false;
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Here the flag is raised only after the comparison. The match is tested against the
        /// model's system, while the re-assignments read and write the temp fields.
        /// </summary>
        public virtual void Handle(ConvSystem ConSys)
        {
            const string Method = "Handle(ConvSystem^ sys)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);

                if ((this.SelectedSystem != null) && this.SelectedSystem.Equals(ConSys))
                {
                    this.Validationflag = true;
                    this.SelectedSystem = this.SelectedSystem;
                    this.SelectedChannel = this.SelectedChannel;
                    this.Validationflag = false;
                }

            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.Channels, "PortableRadioKnobOptionModel", Method);
            }
        }

        #endregion Events

        #region Properties
        /// <summary>
        /// Get the full list of systems sorted by name
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemList
        {
            // Builds a new collection on every read, so each caller gets its own snapshot and
            // later Contains checks run against current data. Hidden systems are left out, except
            // the one currently selected. Example: systems A (shown), B (hidden) and C (hidden and
            // selected) give [A, C].
            get
            {
                ObservableCollection<object> systemList = new ObservableCollection<object>();

                // A null or empty SystemsList gives an empty collection, never null. Each item is
                // cast to SystemModel, so the list must hold only SystemModel objects.
                if ((CurrentPersonalityModel.SystemsList != null) && (CurrentPersonalityModel.SystemsList.Count > 0))
                {
                    foreach (SystemModel item in CurrentPersonalityModel.SystemsList)
                    {
                        if(( item.IsHidden == false) || (this.SelectedSystemData == item))
                            systemList.Add(item);
                    }
                }
                return systemList;
            }
        }

        /// <summary>
        /// Untyped system selection for the view. The getter returns a SystemModel: the knob
        /// model's system, or the temp one while Validationflag is set. The setter also accepts the
        /// system view models and unwraps each one to the model it wraps.
        /// </summary>
        public object SelectedSystem
        {
            get
            {
                if (this.Validationflag == true)
                {
                    return _selectedSystemDataTemp;
                }
                else
                {
                        return CurrentPortableRadioKnobModel.SelectedSystem; 
                }
                    
            }

            set
            {
                // If system is BeOn, OpenSky or MCPTT then we want to disable channel selection or else enable it
                string type =string.Empty;
                if (value != null)
                {
                     // Types are matched by the exact runtime type name from GetType().ToString(),
                     // so a derived class does not match. The five channel-bearing kinds, as view
                     // model or model, enable channel selection. Any other non-null type returns
                     // at once, with nothing stored and no notification.
                     type = value.GetType().ToString();
                     if (type == "RPM2_ViewModel.BeOnSystem"
                     || type == "RPM2_ViewModel.OpenSkySystem" || type == "RPM2_ViewModel.MCPTTSystem"
                     || type == "RPM2_Model.BeOnSystemModel" || type == "RPM2_Model.MCPTTSystemModel"
                     || type == "RPM2_Model.OpenSkySystemModel")
                    {
                        this.IsSystemChannelEnable = false;
                    }
                    else
                    {
                        if (type== "RPM2_ViewModel.ConvSystem"
                            || type == "RPM2_ViewModel.P25ConvSystem"
                            || type == "RPM2_ViewModel.P25TrunkSystem"
                            || type == "RPM2_ViewModel.EDACSSystem"
                            || type == "RPM2_ViewModel.EDACSIPSystem"
                            || type == "RPM2_Model.ConvSystemModel"
                            || type == "RPM2_Model.P25ConvSystemModel"
                            || type == "RPM2_Model.P25TrunkSystemModel"
                            || type == "RPM2_Model.EDACSSystemModel"
                            || type == "RPM2_Model.EDACSIPSystemModel")
                        {
                            IsSystemChannelEnable = true;
                        }
                        else
                            return;
                    }
                }
                else
                    this.IsSystemChannelEnable = true;

                // Clearing the system also drops the cached channel list. The ChannelList getter
                // recomputes only while a system is selected, so without this the old list would
                // remain.
                if (value == null)
                {
                    ChannelList = null;
                }
                // While Validationflag is set, the value goes only to _selectedSystemDataTemp. The
                // value is cast to SystemModel, so passing a system view model here throws
                // InvalidCastException.
                if (Validationflag == true)
                {
                    this._selectedSystemDataTemp = (SystemModel)value;
                    
                }
                else if (CurrentPortableRadioKnobModel.SelectedSystem != value)
                {
                    // Clear out the Selected Channel
                    if (value != null)
                    {
                        // Each of the five view-model kinds is unwrapped to the model it holds,
                        // and a value that is already a SystemModel is stored as given. Example: a
                        // ConvSystem view model stores its CurrentConvSystemModel in the knob
                        // model.
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = ((ConvSystem)value).CurrentConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = ((P25ConvSystem)value).CurrentP25ConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = ((P25TrunkSystem)value).CurrentP25TrunkSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem")
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = ((EDACSSystem)value).CurrentEDACSSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSIPSystem")
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = ((EDACSIPSystem)value).CurrentEDACSIPSystemModel;
                        }
                        else if (value is SystemModel)
                        {
                            CurrentPortableRadioKnobModel.SelectedSystem = (SystemModel)value;
                        }
                    }
                    else
                    {
                        CurrentPortableRadioKnobModel.SelectedSystem = null;
                    }
                    // The channel is cleared only when the value differs from the stored system.
                    // Re-assigning the same model keeps the channel, which the Handle refresh
                    // methods rely on.
                    this.SelectedChannel = null;
                }

                // The notifications run after the store. Under the flag SelectedSystem is
                // announced with NotifyOfPropertyChange, otherwise with RaisePropertyChanged. A
                // binding that re-reads InComplete also publishes this object on the aggregator.
                NotifyOfPropertyChange(() => this.SelectedSystemName);

                if (Validationflag == true)
                {
                    NotifyOfPropertyChange(() => this.SelectedSystem);
                }
                else
                    RaisePropertyChanged("SelectedSystem");

                NotifyOfPropertyChange(() => this.ChannelList);
                NotifyOfPropertyChange(() => this.SelectedChannel);
                NotifyOfPropertyChange(() => this.InComplete);
            }
        }

        /// <summary>
        /// Model-typed form of SelectedSystem. SystemList reads it to keep a hidden selected system
        /// listed. Its getter uses the same temp-or-model choice as SelectedSystem.
        /// </summary>
        public SystemModel SelectedSystemData
        {
            get
            {
                if (Validationflag == true)
                {
                    return _selectedSystemDataTemp;
                }
                else return CurrentPortableRadioKnobModel.SelectedSystem;
            }

            set
            {
                // If system is BeOn, MCPTT or OpenSky then we want to disable channel selection or else enable it
                string type = string.Empty;
                if (value != null)
                {
                    // Only the model type names are checked, since the value is already a
                    // SystemModel. BeOn, MCPTT and OpenSky models disable channel selection, the
                    // five channel-bearing models enable it, and any other type returns without
                    // storing or notifying.
                    type = value.GetType().ToString();
                    if (type == "RPM2_Model.BeOnSystemModel" || type == "RPM2_Model.MCPTTSystemModel"
                        || type=="RPM2_Model.OpenSkySystemModel" )
                    {
                        this.IsSystemChannelEnable = false;
                    }
                    else
                    {
                        if (type == "RPM2_Model.ConvSystemModel"
                            || type == "RPM2_Model.P25ConvSystemModel"
                            || type == "RPM2_Model.P25TrunkSystemModel"
                            || type == "RPM2_Model.EDACSSystemModel"
                            || type == "RPM2_Model.EDACSIPSystemModel")
                        {
                            IsSystemChannelEnable = true;
                        }
                        else
                            return;
                    }
                }
                else
                    this.IsSystemChannelEnable = true;

                if (value == null)
                {
                    ChannelList = null;
                }
                if (Validationflag == true)
                {
                    // Under the flag only the temp system changes. Otherwise a different model
                    // replaces the stored one and clears SelectedChannelData, in the same way
                    // SelectedSystem clears SelectedChannel.
                    this._selectedSystemDataTemp = value;
                }
                else if (CurrentPortableRadioKnobModel.SelectedSystem != value)
                {
                    CurrentPortableRadioKnobModel.SelectedSystem = value;
                    // Clear out the Selected Channel
                    this.SelectedChannelData = null;

                }

                // Same notification sequence as SelectedSystem, but it announces
                // SelectedSystemData and SelectedChannelData instead of SelectedSystem and
                // SelectedChannel.
                NotifyOfPropertyChange(() => this.SelectedSystemName);

                if (Validationflag == true)
                {
                    NotifyOfPropertyChange(() => this.SelectedSystemData);
                }
                else
                    RaisePropertyChanged("SelectedSystemData");

                NotifyOfPropertyChange(() => this.ChannelList);
                NotifyOfPropertyChange(() => this.SelectedChannelData);
                NotifyOfPropertyChange(() => this.InComplete);
            }
        }

        /// <summary>
        /// System types Akin To DataElementModel ChannelList collection
        /// Returns channel lists for the selected system selected in SystemList property
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelList
        {
            // Each read with a system selected rebuilds the list from that system's set and caches
            // it in _channelList, replacing the earlier collection. Items added to a returned
            // collection are therefore not kept. With no system selected, the last cached value is
            // returned, which is null after a system is cleared.
            get
            {
                if (SelectedSystem != null)
                {
                    _channelList = GetChannelsFromSystem(SelectedSystem);
                }
                return _channelList;
            }
            // A value set here is seen only while no system is selected, because otherwise the
            // getter overwrites it. The system setters use this to store null.
            set
            {
                _channelList = value;
                NotifyOfPropertyChange(() => this.ChannelList);
            }
        }


        /// <summary>
        /// Untyped channel selection for the view. The getter returns the stored model object, or
        /// the temp one while Validationflag is set. The setter takes the five channel and group
        /// view-model kinds and stores the model each one wraps.
        /// </summary>
        public object SelectedChannel
        {
            get
            {
                if (Validationflag == true)
                {
                    return _selectedChannelDataTemp;
                }
                else return _currentPortableRadioKnobModel.SelectedChannel;
            }
            set
            {
                // A null value clears the stored channel, then the notifications below run.
                if (value != null)
                {
                    // The exact runtime type name decides the branch, and any other non-null value
                    // returns without storing or notifying. Example: a P25Group view model stores
                    // its CurrentP25GroupModel in the knob model, or in _selectedChannelDataTemp
                    // while the flag is set.
                    if ((value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel") ||
                        (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel") ||
                        (value.GetType().ToString() == "RPM2_ViewModel.P25Group") ||
                       (value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup") ||
                        (value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup"))
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
                        {
                            if (Validationflag == true)
                            {
                                this._selectedChannelDataTemp = ((RPM2_ViewModel.ConvChannelViewModel)value).CurrentConvChannelModel;
                            }
                            else
                                CurrentPortableRadioKnobModel.SelectedChannel = ((RPM2_ViewModel.ConvChannelViewModel)value).CurrentConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
                        {
                            if (Validationflag == true)
                            {
                                this._selectedChannelDataTemp = ((RPM2_ViewModel.P25ConvChannelViewModel)value).CurrentP25ConvChannelModel;
                            }
                            else
                                CurrentPortableRadioKnobModel.SelectedChannel = ((RPM2_ViewModel.P25ConvChannelViewModel)value).CurrentP25ConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                        {
                            if (Validationflag == true)
                            {
                                this._selectedChannelDataTemp = ((RPM2_ViewModel.P25Group)value).CurrentP25GroupModel;
                            }
                            else
                                CurrentPortableRadioKnobModel.SelectedChannel = ((RPM2_ViewModel.P25Group)value).CurrentP25GroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup")
                        {
                            if (Validationflag == true)
                            {
                                this._selectedChannelDataTemp = ((RPM2_ViewModel.EDACSGroup)value).CurrentEdacsGroupModel;
                            }
                            else
                                CurrentPortableRadioKnobModel.SelectedChannel = ((RPM2_ViewModel.EDACSGroup)value).CurrentEdacsGroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
                        {
                            if (Validationflag == true)
                            {
                                this._selectedChannelDataTemp = ((RPM2_ViewModel.EdacsIpGroup)value).CurrentEdacsIPGroupModel;
                            }
                            else
                                CurrentPortableRadioKnobModel.SelectedChannel = ((RPM2_ViewModel.EdacsIpGroup)value).CurrentEdacsIPGroupModel;
                        }
                    }
                    else
                        return;
                }
                else
                {
                    if (Validationflag == true)
                    {
                        this._selectedChannelDataTemp = null;
                    }
                    else
                        CurrentPortableRadioKnobModel.SelectedChannel = null;
                }

                // The setter does not compare the value with the stored channel, so every accepted
                // call stores it and notifies. SelectedChannel is announced with
                // NotifyOfPropertyChange under the flag, otherwise with RaisePropertyChanged.
                if (Validationflag == true)
                {
                    NotifyOfPropertyChange(() => this.SelectedChannel);
                }
                else
                    RaisePropertyChanged("SelectedChannel");

                NotifyOfPropertyChange(() => this.InComplete);
                NotifyOfPropertyChange(() => this.SelectedChannelName);
            }
        }

        /// <summary>
        /// Model-level form of SelectedChannel; as there, a null value clears the model's channel.
        /// </summary>
        public ChildDataElementModel SelectedChannelData
        {
            get
            {
                if (Validationflag == true)
                {
                    return _selectedChannelDataTemp;
                }
                else return _currentPortableRadioKnobModel.SelectedChannel;
            }
            set
            {
                // Only the listed model types are accepted, by exact type name. No unwrapping is
                // needed because the value is already the model object. Any other non-null type
                // returns with nothing stored or notified.
                if (value != null)
                {
                    if ((value.GetType().ToString() == "RPM2_Model.ConvChannelModel") ||
                        (value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel") ||
                        (value.GetType().ToString() == "RPM2_Model.P25GroupModel") ||
                       (value.GetType().ToString() == "RPM2_Model.EdacsGroupModel") ||
                        (value.GetType().ToString() == "RPM2_Model.EdacsGroupModel") ||
                        (value.GetType().ToString() == "RPM2_Model.EdacsIpGroupModel"))
                    {
                        if (Validationflag == true)
                        {
                            this._selectedChannelDataTemp = value;
                        }
                        else
                            CurrentPortableRadioKnobModel.SelectedChannel = value;
                    }
                    else
                        return;
                }
                else
                {
                    if (Validationflag == true)
                    {
                        this._selectedChannelDataTemp = value;
                    }
                    else
                        CurrentPortableRadioKnobModel.SelectedChannel = value;
                }
                // The same announcement pattern as SelectedChannel follows, using the
                // SelectedChannelData name.
                if (Validationflag == true)
                {
                    NotifyOfPropertyChange(() => this.SelectedChannelData);
                }
                else
                    RaisePropertyChanged("SelectedChannelData");

                NotifyOfPropertyChange(() => this.InComplete);
                NotifyOfPropertyChange(() => this.SelectedChannelName);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string SelectedSystemName
        {
            // Returns an empty string when the model has no system, and otherwise the Name of
            // SelectedSystem cast to SystemModel. The setter only stores _selectedSystemName,
            // which this getter does not read.
            get
            {
                if (CurrentPortableRadioKnobModel.SelectedSystem == null)
                {
                    return "";
                }
                else
                    return ((SystemModel)SelectedSystem).Name;
            }
            set
            {
                _selectedSystemName = value;
                NotifyOfPropertyChange(() => this.SelectedSystemName);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string SelectedChannelName
        {
            get
            {
                // A single space, not an empty string, stands for no channel. It is also returned
                // when a channel is stored but no system is selected. Otherwise the text is the
                // channel's Order and Name joined by a space; for example, Order 3 and Name
                // "Dispatch" give "3 Dispatch".
                if (CurrentPortableRadioKnobModel.SelectedChannel == null)
                {
                    return " ";
                }
                else
                    if (SelectedSystem != null)
                    {
                        return CurrentPortableRadioKnobModel.SelectedChannel.Order + " " + CurrentPortableRadioKnobModel.SelectedChannel.Name;
                    }
                    else
                        return " ";
            }
            set
            {
                _selectedChannelName = value;
                NotifyOfPropertyChange(() => this.SelectedChannelName);
            }
        }

        /// <summary>
        /// Keeps the number in _order and writes its decimal string to the knob model, so 4 is
        /// stored as "4". The getter returns _order only and does not read the value back from the
        /// model.
        /// </summary>
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
                _currentPortableRadioKnobModel.Order = value.ToString();
                NotifyOfPropertyChange(() => this.Order);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Each read first publishes this view model on the event aggregator, then recomputes
            // _inComplete from _errors. The result is true when the dictionary has at least one
            // entry, and false when it is null or empty. Example: with two errors it returns true,
            // and after both are removed the next read returns false.
            get
            {
                this._eventAggregator.Publish(this);

                Dictionary<string, string> inCompleteErrors = _errors;
                if (null != inCompleteErrors && _errors.Count > 0)
                {
                    this._inComplete = true;
                }
                else
                {
                    this._inComplete = false;
                }
                return this._inComplete;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool ISSupportedRadioType
        {
            // The radio ID of the active radio type and band split is read through perSynop and
            // compared with Radios values converted to int. The XL family is recognised by
            // CommonFunctionalities.IsXLType instead of a single value. A match on any one of
            // these returns false.
            get
            {
                // All radio types except MPT/HPD/XL/MPM/SCAT can have portable radio knob setting.
                if (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.Mpt) &&
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.HPD) &&
                    CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID) == false &&
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.MPM) &&
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.SCAT))
                {
                    return true;
                }
                else
                    return false;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsSystemChannelEnable
        {
            // Set by the SelectedSystem and SelectedSystemData setters: false for BeOn, OpenSky
            // and MCPTT systems, and true for the channel-bearing kinds and for null. Every write
            // raises a notification, even when the value is unchanged.
            get
            {
                return _sysChannelEnable;
            }
            set
            {
                _sysChannelEnable = value;
                NotifyOfPropertyChange(() => IsSystemChannelEnable);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsHidden
        {
            // Every write raises a notification. The copy constructor bypasses the setter by
            // writing _isHidden directly.
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
                NotifyOfPropertyChange(() => IsHidden);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool Validationflag
        {
            // Switches the four selection properties between the knob model and the temp fields
            // _selectedSystemDataTemp and _selectedChannelDataTemp. Setting it raises no
            // notification. The BeOn, P25 conventional and conventional system handlers set it to
            // true, assign, and set it back to false.
            get
            {
                return _validationflagValue;
            }
            set
            {
                _validationflagValue = value;
            }
        }

        public PortableRadioKnobModel CurrentPortableRadioKnobModel
        {
            // Read-only access to the wrapped knob model. The selection setters and the name
            // getters go through it, so it must be non-null before any of them run.
            get
            {
                return _currentPortableRadioKnobModel;
            }
        }

        #endregion Properties


        #region Caliburn.Micro overrides and cleanup
        public override void ViewModelDeactivate()
        {
            // Adds nothing to the base deactivation.
            base.ViewModelDeactivate();
        }
        #endregion
        #region Helper Methods and Event Handlers


        /// <summary>
        /// Applies the same test as the InComplete getter but in the other order. It sets
        /// _inComplete from _errors, then publishes this object, then raises InComplete, whose
        /// getter publishes again when a binding re-reads it.
        /// </summary>
        private void CheckInComplete()
        {
            Dictionary<string, string> inCompleteErrors = _errors;
            if (null != inCompleteErrors && _errors.Count > 0)
            {
                this._inComplete = true;
            }
            else
            {
                this._inComplete = false;
            }
            _eventAggregator.Publish(this);
            NotifyOfPropertyChange(() => this.InComplete);
            return;
        }

        /// <summary>
        /// Copies the channels or groups of the system's SystemsSet into a new collection, in set
        /// order. A null system, or a system without a set, gives an empty collection and never
        /// null. The argument is cast to SystemModel; ChannelList passes the SelectedSystem
        /// getter's result, which is a SystemModel or null.
        /// </summary>
        private ObservableCollection<object> GetChannelsFromSystem(object objSys)
        {
            ObservableCollection<object> tmpChannelList = new ObservableCollection<object>();

            if (objSys == null)
            {
                return tmpChannelList;
            }

            SystemModel typeCastedSystem = (SystemModel)objSys;
            if (typeCastedSystem.SystemsSet != null)
            {
                foreach (var item in typeCastedSystem.SystemsSet.ListOfChannelOrGroup)
                {
                    tmpChannelList.Add(item);
                }
            }

            return tmpChannelList;
        }

        /// <summary>
        /// Handles collection chnage event of P25 conventional system list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void P25ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "P25ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^ e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
                // Acts only while a P25 conventional system is selected. When SystemList no longer
                // contains the stored selection, the system is cleared. The setter then also nulls
                // the channel, so the self-assignment of SelectedChannel passes null and announces
                // it.
                if (SelectedSystem != null)
                {
                    if (((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS)
                    {
 
                                if (!SystemList.Contains(_selectedSystem))  // if sys does not exist in collection anymore
                                {
                                    SelectedSystem = null;
                                    RaisePropertyChanged("SelectedSystem");
                                    SelectedChannel = SelectedChannel;
                                }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Handles collection chnage event of Conventional system list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e">event arg that has the operation type of collection, we can find deleted/added items</param>
        private void ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Same check as the P25 conventional system list handler, for a selected system of
                // Type CONVENTIONAL.
                if (SelectedSystem != null)
                {
                    if (((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL)
                    {
                        // if sys does not exist in collection anymore
                        // and selectedsys is one of the deleted sys
                        if (!SystemList.Contains(_selectedSystem))
                        {
                            SelectedSystem = null;
                            RaisePropertyChanged("SelectedSystem");
                            SelectedChannel = SelectedChannel;
                        }
                    }
                }

            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }

        }

        /// <summary>
        /// Handles collection chnage event of P25 system list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void P25TrunkSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "P25TrunkSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
                // Same check as the P25 conventional system list handler, for a selected system of
                // Type P25TRKSYS.
                if (SelectedSystem != null)
                {
                    if (((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS)
                    {
    
                                if (!SystemList.Contains(_selectedSystem))  // if sys does not exist in collection anymore
                                {
                                    SelectedSystem = null;
                                    RaisePropertyChanged("SelectedSystem");
                                    SelectedChannel = SelectedChannel;
                                }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Handles collection chnage event of EDACS system list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void EDACSSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "EDACSSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
                // Same check as the P25 conventional system list handler, for a selected system of
                // Type TRUNKED.
                if (SelectedSystem != null)
                {
                    if (((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED)
                    {
  
                                if (!SystemList.Contains(_selectedSystem))  // if sys does not exist in collection anymore
                                {
                                    SelectedSystem = null;
                                    RaisePropertyChanged("SelectedSystem");
                                    SelectedChannel = SelectedChannel;
                                }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Handles collection chnage event of EDACS-IP system list
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void EdacsIpSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "EdacsIpSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
                // Same check as the P25 conventional system list handler, for a selected system of
                // Type EASYS.
                if (SelectedSystem != null)
                {
                    if (((BaseSystem)SelectedSystem).Type == SystemType.EASYS)
                    {
                                if (!SystemList.Contains(_selectedSystem))  // if sys does not exist in collection anymore
                                {
                                    SelectedSystem = null;
                                    RaisePropertyChanged("SelectedSystem");
                                    SelectedChannel = SelectedChannel;
                                }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Handles collection chnage event of the group set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void GroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "GroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Check if Current Channel/Group still exists
                if (_selectedChannel != null)
                {
                    // SelectedSystem is cast without a null check, so a system must be selected
                    // whenever _selectedChannel is non-null. Only a P25 trunked selection is
                    // examined, against the P25 group sets.
                    if (((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS)
                    {
                        foreach (var item in _baseSetsViewModel.P25GroupSets)
                        {
                            // Check other Sets to see if Group exists elsewhere
                            if (!item.P25Groups.Contains(_selectedChannel))
                            {
                                this.SelectedChannel = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        /// <summary>
        /// Handles collection chnage event of EDACS Group Set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void EDACSGroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "EDACSGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Check if Current Channel/Group still exists
                if (_selectedChannel != null)
                {
                    // Same guard as the P25 group set handler, for an EDACS (TRUNKED) selection
                    // examined against the EDACS group sets.
                    if (((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED)
                    {
                        foreach (EDACSGroupSet item in _baseSetsViewModel.EDACSGroupSets)
                        {
                            // Check other Sets to see if Group exists elsewhere
                            if (!item.EDACSGroups.Contains(_selectedChannel))
                            {
                                this.SelectedChannel = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }

        }

        /// <summary>
        /// Handles collection chnage event of EDACS-IP Group Set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void EdacsIpGroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "EdacsIpGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Check if Current Channel/Group still exists
                if (_selectedChannel != null)
                {
                    // Same guard as the P25 group set handler, for an EDACS-IP (EASYS) selection
                    // examined against the EDACS-IP group sets.
                    if (((BaseSystem)SelectedSystem).Type == SystemType.EASYS)
                    {
                        foreach (var item in _baseSetsViewModel.EdacsIpGroupSets)
                        {
                            // Check other Sets to see if Group exists elsewhere
                            if (!item.EdacsIpGroups.Contains(_selectedChannel))
                            {
                                this.SelectedChannel = null;
                            }
                        }
                    }
                }

            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }

        }

        /// <summary>
        /// Handles collection chnage event of the ConvChannel Set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void ConvChannelCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Check if Current Channel/Group still exists
                if (_selectedChannel != null)
                {
                    // Same guard as the P25 group set handler, for a conventional selection
                    // examined against the conventional frequency sets.
                    if (((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL)
                    {
                        foreach (ConvSetViewModel item in _baseSetsViewModel.ConvFreqSetsList)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (!item.ConvChannels.Contains(_selectedChannel))
                            {
                                this.SelectedChannel = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }

        }

        /// <summary>
        /// Handles collection chnage event of the P25 ConvChannel Set
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void P25ConvChannelCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            const string Method = "P25ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);

                // Check if Current Channel/Group still exists
                if (_selectedChannel != null)
                {
                    // Same guard as the P25 group set handler, for a P25 conventional selection.
                    // Each set is cast to P25ConvSetViewModel before its channels are searched.
                    if (((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS)
                    {
                        foreach (var item in _baseSetsViewModel.P25ConvSets)
                        {
                            // Check other Sets to see if Channel exists elsewhere
                            if (!((P25ConvSetViewModel)item).P25ConvChannels.Contains(_selectedChannel))
                            {
                                this.SelectedChannel = null;
                            }
                        }
                    }
                }
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }

        private void ErrCountChanged(System.Object sender, EventArgs e)
        {
            const string Method = "ErrCountChanged(Object^ Sender, EventArgs^ e)";

            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
                // Passes an error-count change on to CheckInComplete, so InComplete is recomputed,
                // published and announced. The return inside the try still runs the finally, so
                // the exit trace is written.
                CheckInComplete();
                return;
            }
            finally
            {
                Logger.TraceExitMethod(Logger.ScreenType.General, "PortableRadioKnobOptionModel", Method);
            }
        }   //ErrCountChanged

        internal override void UpdateDataErrorDictionary()
        {
            // Each key gets a fresh list. Calling this again therefore replaces the entries for
            // SelectedSystem and SelectedChannel instead of adding duplicate names.
            this._dataErrors["SelectedSystem"] = new List<string>();
            this._dataErrors["SelectedSystem"].Add("SelectedSystemData");
            this._dataErrors["SelectedSystem"].Add("SelectedSystemName");
            this._dataErrors["SelectedChannel"] = new List<string>();
            this._dataErrors["SelectedChannel"].Add("SelectedChannelData");
            this._dataErrors["SelectedChannel"].Add("SelectedChannelName");
       }
        #endregion

        #region Fields

        /// <summary>
        /// Backing field for Validationflag. It is false by default, so the selection properties
        /// use the knob model until a caller raises the flag.
        /// </summary>
        private Boolean _validationflagValue;

        public Boolean _validationflag;

        /// <summary>
        /// Backing field for IsSystemChannelEnable. It starts false, but every constructor sets the
        /// property to true.
        /// </summary>
        private bool _sysChannelEnable;

        private string _itemsCount;

        /// <summary>
        /// Cached result of the last InComplete read or CheckInComplete call.
        /// </summary>
        private bool _inComplete;

        private bool _isHidden;

        /// <summary>
        /// Only the copy constructor assigns this field, and the set collection handlers read it.
        /// The selection properties read and write the knob model instead.
        /// </summary>
        private object _selectedChannel;

        /// <summary>
        /// Only the copy constructor assigns this field, and the system delete and system list
        /// checks read it. SelectedSystem itself uses the knob model.
        /// </summary>
        private object _selectedSystem;

        /// <summary>
        /// Written by the SelectedSystemName setter and the copy constructor. The getter builds its
        /// text from the model instead.
        /// </summary>
        private string _selectedSystemName;

        /// <summary>
        /// Written by the SelectedChannelName setter and the copy constructor. The getter builds
        /// its text from the model instead.
        /// </summary>
        private string _selectedChannelName;


        /// <summary>
        /// Cache that the ChannelList getter rebuilds each time it is read while a system is
        /// selected.
        /// </summary>
        private ObservableCollection<object> _channelList;

        /// <summary>
        /// Backing value for Order. The knob model holds the same number as a string.
        /// </summary>
        private int _order;

        /// <summary>
        /// Assigned only by the copy constructor. The channel delete handler and the set collection
        /// handlers search its set lists.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;

        //the portableradioknobmoel that been hold by this viewmodel
        private PortableRadioKnobModel _currentPortableRadioKnobModel;

        //the selected channel by user need to be stored in here before commit to datamodel portableradioknobmodel
        private ChildDataElementModel _selectedChannelDataTemp;

        //the selected system by user need to be stored in here before commit to datamodel portableradioknobmodel
        private SystemModel _selectedSystemDataTemp;
        #endregion
    }

}
