/*
 * Exposes the power-up options of a radio personality to a WPF screen by wrapping a
 * PowerUpOptionModel and keeping two parallel selections in step: view-model objects (system
 * wrappers, channel and group view models, Zone) on the view side, and the matching model objects
 * stored in the option model. Setters identify incoming objects by comparing runtime type name
 * strings and map each accepted wrapper to its model. Event aggregator handlers react to changes
 * in systems, channels, groups, zones and knobs. They either re-assign a selection to itself,
 * which runs its setter's mapping and notifications again, or clear it when the item has left its
 * list. The Default, SysGrp and ZoneGrp setters clear the other two flags when one is turned on.
 * Radio ID checks decide which fields are supported and how the stored contrast value is scaled,
 * and _validationflag is raised around initialization and self-assignments so setters use
 * NotifyOfPropertyChange instead of RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using BaseSystem = RPM2_ViewModel.BaseSystem;
using ZonesKnob = RPM2_ViewModel.ZonesKnob;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Implements one IHandle interface per message type, so once subscribed to the Caliburn.Micro
    /// event aggregator each published message of those types reaches the matching Handle overload
    /// below. DeActivate removes the subscription when the instance is disposed. All persisted
    /// values live in CurrentPowerUpOptionsModel; the fields here hold only view-side selections,
    /// lists and display state.
    /// </summary>
    [DefaultMember("Item")]
    public class PowerUpOptionsViewModel : ErrorModelBase, IHandle<Zone>,
                                                         IHandle<ZonesKnob>,
                                                         IHandle<EventConvEmerOptions>,
                                                         IHandle<ConvSystem>,
                                                         IHandle<P25ConvSystem>,
                                                         IHandle<P25TrunkSystem>,
                                                         IHandle<P25ConvFreqSetEvent>,
                                                         IHandle<ConvFreqSetEvent>,
                                                         IHandle<P25GrpSetEvent>,
                                                         IHandle<P25Group>,
                                                         IHandle<P25ConvChannelViewModel>,
                                                         IHandle<ConvChannelViewModel>,
                                                         IHandle<ESKAfterHiddingSystem>,
                                                         IHandle<EventSetChangedInSystem>,
                                                         IHandle<EDACSIPSystem>,
                                                         IHandle<EDACSSystem>,
                                                         IHandle<BeOnSystem>,
        IHandle<ChannelProgrammableSwitch>
    {
        /// <summary>
        /// While true, the selection and contrast setters raise NotifyOfPropertyChange instead of
        /// RaisePropertyChanged. Every place that sets it to true sets it back to false after one
        /// or a few self-assignments; if it were left true, later user edits would also take the
        /// NotifyOfPropertyChange path.
        /// </summary>
        public bool _validationflag;
        /// <summary>
        /// Backs IsSystemChannelEnable. The system setters set it to false for BeOn and MCPTT
        /// selections and to true for the five system types that have channel or group lists, and
        /// also for a null selection.
        /// </summary>
        private bool _sysChannelEnable;
        /// <summary>
        /// Holds the view-model wrapper of the chosen system (ConvSystem, P25ConvSystem and so on),
        /// while the option model stores that wrapper's SystemModel. ChannelGroupList reads the
        /// wrapper, so this must be set for the channel list to fill.
        /// </summary>
        private object _selectedSystem;
        /// <summary>
        /// View-side channel or group object; the option model keeps the corresponding
        /// ChildDataElementModel in its SelectedChannelGroup.
        /// </summary>
        private object _selectedChannelGroup;
        /// <summary>
        /// Holds either null or an object whose runtime type is exactly Zone, because the
        /// SelectedZone setter returns before storing any other type. The (Zone) casts in the
        /// handlers rely on this.
        /// </summary>
        private object _selectedZone;
        /// <summary>
        /// View-side channel or group chosen within the selected zone; the model side is
        /// CurrentPowerUpOptionsModel.SelectedZoneChannelGroup, which the setters do not clear when
        /// this is set to null.
        /// </summary>
        private object _selectedZoneChannelGroup;
        /// <summary>
        /// Filled once with 1 to 16 by InitializeDefaultValues and returned as the same instance by
        /// SquelchLevelList.
        /// </summary>
        private List<int> _squelchLevelList;
        /// <summary>
        /// Filled with 1 to 8 in InitializeDefaultValues, then cut down to 1 to 4 by
        /// CalculateNormalContrastValue for the radio IDs whose contrast step is 20.
        /// </summary>
        private ObservableCollection<ushort> _normalContrastList;
        private bool _externalAlarm3;
        private string _sysChannelToolTip;
        /// <summary>
        /// The option object holding every persisted power-up setting. Its stored selections are
        /// SystemModel, ChildDataElementModel and ZoneModel objects, never the view-model wrappers.
        /// It is fixed by the constructors and is never reassigned.
        /// </summary>
        private PowerUpOptionModel _currentPowerUpOptionsModel;
        /// <summary>
        /// Cached copy of the model's GetShowZoneSysWarning, refreshed by InitializeDefaultValues
        /// and ShowHideZoneSysWarning and read by DisplayZoneSysWarning.
        /// </summary>
        private bool _showZoneSysWarning;

        #region Constructor

        /// <summary>
        /// Attaches to the PowerUpOptionModel already held by the personality, fills the squelch
        /// and contrast lists, and enables the system channel box only when a stored system exists
        /// that is not a BeOn or MCPTT model. If any step throws, base.Dispose(true) runs before
        /// the exception is rethrown, so the base class's disposal is not skipped for an instance
        /// that never finished construction.
        /// </summary>
        public PowerUpOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                // Must come first: InitializeDefaultValues and the checks below read
                // CurrentPowerUpOptionsModel, which returns this field.
                _currentPowerUpOptionsModel = model.GetOption<PowerUpOptionModel>(ViewModelEnum.PowerUpMenu);
                // The list must exist before InitializeDefaultValues appends 1 to 8 to it and
                // CalculateNormalContrastValue trims it.
                _normalContrastList = new ObservableCollection<ushort>();

                // Raised so the NormalContrastSelected assignment made inside
                // CalculateNormalContrastValue during construction uses NotifyOfPropertyChange.
                _validationflag = true;
                InitializeDefaultValues();
                _validationflag = false;

                // Default tooltip text; the system setters switch it to the SystemNoChannels text
                // when a BeOn or MCPTT system is selected.
                SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
                // With no stored system the channel box keeps the field default of false; the
                // SysGrp setter enables it later if the system start mode is chosen.
                if (CurrentPowerUpOptionsModel.SelectedSystem == null)
                {
                    return;
                }

                // The comparison is against the exact full type name, so a stored BeOn or MCPTT
                // model leaves the channel box disabled because those systems expose no channel
                // list here.
                if (CurrentPowerUpOptionsModel.SelectedSystem.GetType().ToString() == "RPM2_Model.BeOnSystemModel")
                {
                    return;
                }

                if (CurrentPowerUpOptionsModel.SelectedSystem.GetType().ToString() == "RPM2_Model.MCPTTSystemModel")
                {
                    return;
                }

                // Any other stored system model, for example a ConvSystemModel, gets an enabled
                // channel box.
                IsSystemChannelEnable = true;

            }
            catch
            {
                base.Dispose(true);
                // A bare throw rethrows the original exception with its stack trace intact after
                // the base cleanup.
                throw;
            }
        }

        /// <summary>
        /// Builds a new PowerUpOptionModel through CurrentPersonalityModel.CreateOption instead of
        /// reading the stored one, clears the new model's personality reference, and makes it the
        /// base class's CurrentElement. Unlike the other constructor it never enables the system
        /// channel box, so IsSystemChannelEnable starts false. It relies on CurrentPersonalityModel
        /// being available from the base class before this body runs.
        /// </summary>
        public PowerUpOptionsViewModel()
        {
            try
            {
                _currentPowerUpOptionsModel = CurrentPersonalityModel.CreateOption<PowerUpOptionModel>(ViewModelEnum.PowerUpMenu);
                // The new option model is left without a link back to a personality; only this
                // view model references it.
                _currentPowerUpOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentPowerUpOptionsModel;
                _normalContrastList = new ObservableCollection<ushort>();

                // Same initialization sequence as the other constructor, under the flag so the
                // contrast setter uses NotifyOfPropertyChange.
                _validationflag = true;
                InitializeDefaultValues();
                _validationflag = false;

                SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
            }
            catch
            {
                // Runs the base class's disposal before the failure propagates, mirroring the
                // other constructor.
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        #region Deactivate

        /// <summary>
        /// Removes this instance from the event aggregator so none of the Handle methods run after
        /// disposal. Dispose(true) calls it inside a try whose finally still disposes the base.
        /// </summary>
        private void DeActivate()
        {
            _eventAggregator.Unsubscribe(this);
        }

        #endregion

        /// <summary>
        /// A programmable switch change can affect the zone/system warning, so the warning is
        /// recomputed from the model and DisplayZoneSysWarning is re-notified.
        /// </summary>
        public virtual void Handle(ChannelProgrammableSwitch swtch)
        {
            ShowHideZoneSysWarning();
        }

        /// <summary>
        /// SystemList drops hidden systems but keeps the selected one, so after a system is hidden
        /// both lists and the selection are re-announced so the view re-reads them.
        /// </summary>
        public virtual void Handle(ESKAfterHiddingSystem modEvent)
        {
            NotifyOfPropertyChange("SelectedSystem");
            NotifyOfPropertyChange("SystemList");
            NotifyOfPropertyChange("SystemListData");
            ValidateSelectedSystem();
            ValidateSelectedChannelGroup();
        }

        /// <summary>
        /// Reacts only when the changed group is the selected one, compared by reference. The
        /// selection is cleared if the group is no longer in ChannelGroupList or its ChannelName is
        /// null or empty. For example, if the selected P25 group's name is set to an empty string,
        /// the power-up channel selection goes to null.
        /// </summary>
        public virtual void Handle(P25GrpSetEvent modEvent)
        {
            if (modEvent.P25Grp == SelectedChannelGroup)
            {
                // Setting null runs the setter's null path, which also clears the model's stored
                // channel when it is missing from ChannelGroupListData.
                if (!ChannelGroupList.Contains(SelectedChannelGroup) || String.IsNullOrEmpty(modEvent.P25Grp.ChannelName))
                {
                    SelectedChannelGroup = null;
                }
            }
        }

        /// <summary>
        /// Any frequency-set message for the selected conventional channel clears the view-side
        /// selection; the model side is cleared too only when that channel is absent from
        /// ChannelGroupListData.
        /// </summary>
        public virtual void Handle(ConvFreqSetEvent modEvent)
        {
            if (modEvent.ConvChannel == SelectedChannelGroup)
            {
                SelectedChannelGroup = null;
            }
        }

        /// <summary>
        /// Same rule as for conventional channels, applied to the selected P25 conventional
        /// channel.
        /// </summary>
        public virtual void Handle(P25ConvFreqSetEvent modEvent)
        {
            if (modEvent.P25ConvChannel == SelectedChannelGroup)
            {
                SelectedChannelGroup = null;
            }
        }

        /// <summary>
        /// When the changed group is the current zone channel selection, the zone and zone channel
        /// setters are re-run under _validationflag. SelectedZone's setter assigns null to
        /// SelectedZoneChannelGroup, so the second line re-assigns that null. The view-side zone
        /// channel ends up null while the model's stored zone channel, written only for non-null
        /// values, is kept.
        /// </summary>
        public virtual void Handle(P25Group grp)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(P25Group^ sys)");
            if (SelectedZoneChannelGroup != null && SelectedZoneChannelGroup.Equals(grp))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                SelectedZoneChannelGroup = SelectedZoneChannelGroup;
                _validationflag = false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(P25Group^ sys)");

        }

        /// <summary>
        /// Same refresh as Handle(P25Group), triggered when the changed P25 conventional channel is
        /// the current zone channel selection.
        /// </summary>
        public virtual void Handle(P25ConvChannelViewModel chan)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(P25ConvChannelViewModel^ sys)");
            if (SelectedZoneChannelGroup != null && SelectedZoneChannelGroup.Equals(chan))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                SelectedZoneChannelGroup = SelectedZoneChannelGroup;
                _validationflag = false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(P25ConvChannelViewModel^ sys)");

        }

        /// <summary>
        /// Same refresh as Handle(P25Group), triggered when the changed conventional channel is the
        /// current zone channel selection.
        /// </summary>
        public virtual void Handle(ConvChannelViewModel chan)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(ConvChannelViewModel^ sys)");
            if (SelectedZoneChannelGroup != null && SelectedZoneChannelGroup.Equals(chan))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                SelectedZoneChannelGroup = SelectedZoneChannelGroup;
                _validationflag = false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.UI, "PowerUpOptionsViewModel", "Handle(ConvChannelViewModel^ sys)");

        }

        /// <summary>
        /// Only acts when the message concerns the selected zone and the personality view model's
        /// zones container exists. If the zone is still in ZonesList, a self-assignment re-maps it
        /// to its CurrentZoneModel and re-raises notifications. If it was removed, the view-side
        /// selection becomes null. With a null zones container nothing changes.
        /// </summary>
        public virtual void Handle(Zone zone)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(Zone^ zone)");
            Logger.Info(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(Zone^ zone)", "To Handle Zone Collection Manipulation");

            if (SelectedZone != null && SelectedZone.Equals(zone) && PersonalityDistributor._currentPersViewModel.zones != null
                && PersonalityDistributor._currentPersViewModel.zones.ZonesList.Contains(zone))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                _validationflag = false;
            }
            else if (SelectedZone != null && SelectedZone.Equals(zone) && PersonalityDistributor._currentPersViewModel.zones != null
                && !PersonalityDistributor._currentPersViewModel.zones.ZonesList.Contains(zone))
            {
                // The null path of SelectedZone clears the view-side zone and zone channel but
                // leaves CurrentPowerUpOptionsModel.SelectedZone unchanged, since the setter
                // writes the model only for non-null values.
                SelectedZone = null;
            }

            Logger.TraceExitMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(Zone^ zone)");
        }

        /// <summary>
        /// Three cases. If the knob belongs to the selected zone, the zone and zone channel are
        /// refreshed. If it does not belong to the zone but its channel is the current zone channel
        /// selection, the zone is refreshed and the channel is kept only when another knob of the
        /// zone still carries it. Any other knob message with a zone selected refreshes just the
        /// zone.
        /// </summary>
        public virtual void Handle(ZonesKnob zonesKnob)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(ZonesKnob^ zonesKnob)");
            Logger.Info(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(ZonesKnob^ zonesKnob)", "To Handle Zone Knob Collection and Error Manipulation");

            bool isconvchannel = false;

            // The (Zone) casts are valid because SelectedZone only ever stores an exact Zone or
            // null.
            if (SelectedZone != null && ((Zone)SelectedZone).KnobCollections != null && ((Zone)SelectedZone).KnobCollections.Contains(zonesKnob))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                SelectedZoneChannelGroup = SelectedZoneChannelGroup;
                _validationflag = false;
            }
            else if (SelectedZone != null && ((Zone)SelectedZone).KnobCollections != null && !((Zone)SelectedZone).KnobCollections.Contains(zonesKnob)
                && SelectedZoneChannelGroup != null && SelectedZoneChannelGroup.Equals(zonesKnob.SelectedChannel))
            {
                _validationflag = true;
                SelectedZone = SelectedZone;
                _validationflag = false;

                // Scans the remaining knobs of the zone against the model-side zone channel, which
                // the SelectedZone self-assignment above left untouched. Knobs with no channel are
                // skipped. For example, knobs carrying channels a and b with stored channel b set
                // the flag to true, and it stays true for the rest of the loop.
                foreach (ZonesKnob zoneKnb in ((Zone)SelectedZone).KnobCollections)
                {
                    if (zoneKnb.SelectedChannel != null)
                    {
                        isconvchannel = isconvchannel || zoneKnb.SelectedChannel == CurrentPowerUpOptionsModel.SelectedZoneChannelGroup ? true : false;
                    }
                }

                if (!isconvchannel)
                {
                    // No remaining knob carries the stored channel. Assigning null clears only the
                    // view-side selection and re-raises its notifications; the setter does not
                    // write null into the model.
                    SelectedZoneChannelGroup = null;
                }
            }
            else if (SelectedZone != null)
            {
                // Any other knob change with a zone selected still re-runs the zone setter, which
                // also sets the view-side zone channel to null.
                _validationflag = true;
                SelectedZone = SelectedZone;
                _validationflag = false;
            }

            Logger.TraceExitMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", CurrentPersonalityModel.Name, "Handle(ZonesKnob^ zonesKnob)");
        }

        /// <summary>
        /// Skipped entirely while the personality view model reports that an open is in progress.
        /// In global-operation mode the channel selection is only re-run with its current value.
        /// Otherwise it is cleared when it has left ChannelGroupList. The model's zone channel is
        /// then cleared if it no longer appears among the selected zone model's knob channels. The
        /// exit trace is written only when the body runs.
        /// </summary>
        public virtual void Handle(EventSetChangedInSystem sys)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "Handle(EventSetChangedInSystem^ sys)");

            if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation)
                {
                    SelectedChannelGroup = SelectedChannelGroup;
                }
                else if (SelectedChannelGroup != null && !ChannelGroupList.Contains(SelectedChannelGroup))
                {
                    SelectedChannelGroup = null;
                }

                // ZoneChannelGroupList is built from SelectedZoneData.KnobList, so this compares
                // model objects with model objects. The Data setter's null path writes null
                // directly into the option model.
                if (SelectedZoneChannelGroupData != null && !ZoneChannelGroupList.Contains(SelectedZoneChannelGroupData))
                {
                    SelectedZoneChannelGroupData = null;
                }

                NotifyOfPropertyChange("ChannelGroupList");
                NotifyOfPropertyChange("ChannelGroupListData");
                Logger.TraceExitMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "Handle(EventSetChangedInSystem^ sys)");
            }
        }

        /// <summary>
        /// Every EDACS system message, whichever system it concerns, re-runs the system and channel
        /// setters with their current values under _validationflag. This refreshes the enable
        /// state, the tooltip and the stored model references from the wrappers, and re-raises
        /// notifications through NotifyOfPropertyChange.
        /// </summary>
        public virtual void Handle(EDACSSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            SelectedChannelGroup = SelectedChannelGroup;
            _validationflag = false;
        }

        /// <summary>
        /// Same self-assignment refresh of system and channel as for EDACS systems.
        /// </summary>
        public virtual void Handle(EDACSIPSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            SelectedChannelGroup = SelectedChannelGroup;
            _validationflag = false;
        }

        /// <summary>
        /// Only the system is refreshed, because a BeOn selection has no channel list here and the
        /// setter disables the channel box for it.
        /// </summary>
        public virtual void Handle(BeOnSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            _validationflag = false;
        }

        /// <summary>
        /// Same self-assignment refresh of system and channel as the other system handlers.
        /// </summary>
        public virtual void Handle(P25TrunkSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            SelectedChannelGroup = SelectedChannelGroup;
            _validationflag = false;
        }

        /// <summary>
        /// Same self-assignment refresh of system and channel as the other system handlers.
        /// </summary>
        public virtual void Handle(P25ConvSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            SelectedChannelGroup = SelectedChannelGroup;
            _validationflag = false;
        }

        /// <summary>
        /// Same self-assignment refresh of system and channel as the other system handlers.
        /// </summary>
        public virtual void Handle(ConvSystem sys)
        {
            _validationflag = true;
            SelectedSystem = SelectedSystem;
            SelectedChannelGroup = SelectedChannelGroup;
            _validationflag = false;
        }

        /// <summary>
        /// For system messages, the selection is cleared only when the model's stored system is
        /// missing from the personality's SystemsList. The null setter path then also clears the
        /// stored system, since it is absent from the list. Non-system messages just re-run the
        /// channel setter with its current value.
        /// </summary>
        public virtual void Handle(EventConvEmerOptions message)
        {
            if (message.IsSystem == true)
            {
                if (!CurrentPersonalityModel.SystemsList.Contains(CurrentPowerUpOptionsModel.SelectedSystem))
                {
                    SelectedSystem = null;
                }
            }
            else
            {
                SelectedChannelGroup = SelectedChannelGroup;
            }
        }

        #region Overriden Methods
        /// <summary>
        /// Fills the error panel descriptor with this screen's fixed element name and its Guid,
        /// with an empty child guid and no child object, so errors reported for this screen are
        /// tied to the screen as a whole.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Power Up Options";
            _errorPanelFields.Name = "Power Up Options";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Clears the view-side system selection and re-announces both system lists. The model's
        /// stored system survives the null unless it is no longer in the personality's SystemsList.
        /// </summary>
        public virtual void EditData()
        {
            SelectedSystem = null;

            NotifyOfPropertyChange("SystemList");
            NotifyOfPropertyChange("SystemListData");
        }

        /// <summary>
        /// On disposing, unsubscribes from the event aggregator first. The finally makes sure
        /// base.Dispose(true) still runs if the unsubscribe throws. The finalizer path, with
        /// disposing false, skips the aggregator and calls only the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DeActivate();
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
        /// Adds nothing to the base deactivation; the aggregator subscription is removed in
        /// Dispose, not here.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Turning Default on writes false to SysGrp and ZoneGrp directly on the model, so at most
        /// one start mode is on after any of the three setters turns its own flag on. Turning it
        /// off clears nothing, so all three can end up false. Example: with SysGrp true, setting
        /// Default to true leaves Default true and both other flags false. All four selection
        /// notifications and the warning are then refreshed.
        /// </summary>
        public bool Default
        {
            get { return CurrentPowerUpOptionsModel.Default; }

            set
            {
                if (value)
                {
                    CurrentPowerUpOptionsModel.SysGrp = false;
                    CurrentPowerUpOptionsModel.ZoneGrp = false;
                }

                CurrentPowerUpOptionsModel.Default = value;
                this.ValidateSelectedSystem();
                this.ValidateSelectedChannelGroup();
                this.ValidateSelectedZone();
                this.ValidateSelectedZoneChannelGroup();
                ShowHideZoneSysWarning();
                RaisePropertyChanged("Default");
            }
        }

        /// <summary>
        /// Same mutual exclusion as Default. In addition, when no system is stored yet, the channel
        /// box is enabled so a system and channel can be picked for this start mode.
        /// </summary>
        public bool SysGrp
        {
            get { return CurrentPowerUpOptionsModel.SysGrp; }

            set
            {
                if (value)
                {
                    CurrentPowerUpOptionsModel.Default = false;
                    CurrentPowerUpOptionsModel.ZoneGrp = false;

                    if (CurrentPowerUpOptionsModel.SelectedSystem == null)
                    {
                        IsSystemChannelEnable = true;
                    }
                }

                CurrentPowerUpOptionsModel.SysGrp = value;
                this.ValidateSelectedSystem();
                this.ValidateSelectedChannelGroup();
                this.ValidateSelectedZone();
                this.ValidateSelectedZoneChannelGroup();
                ShowHideZoneSysWarning();
                RaisePropertyChanged("SysGrp");
            }
        }

        /// <summary>
        /// Excluded from YAML serialization by its attribute, like the other display-only
        /// properties marked the same way; it only drives the view's enabled state.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemChannelEnable
        {
            get { return _sysChannelEnable; }

            set
            {
                _sysChannelEnable = value;
                NotifyOfPropertyChange("IsSystemChannelEnable");
            }
        }

        /// <summary>
        /// Rebuilt on every read from the systems main view, so the view sees changes only after a
        /// SystemList notification. Mix systems are skipped. Hidden systems are skipped unless one
        /// is the current selection, compared by reference. Example: systems A (hidden, selected),
        /// B (Mix) and C give the list [A, C]. A null systems view gives an empty list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemList
        {
            get
            {
                ObservableCollection<object> tempList = new ObservableCollection<object>();

                if (PersonalityDistributor._currentPersViewModel.sytemsMainView != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList.Count > 0)
                    {
                        foreach (BaseSystem system in PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList)
                        {
                            if (system.Type != SystemType.Mix)
                            {
                                if (!system.IsHidden || SelectedSystem == system)
                                {
                                    tempList.Add(system);
                                }
                            }
                        }
                    }
                    return tempList;
                }
                return tempList;
            }
        }

        /// <summary>
        /// Applies the same Mix and hidden filter to the personality model's SystemsList, returning
        /// an empty collection when that list is null or empty.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<SystemModel> SystemListData
        {
            get
            {
                ObservableCollection<SystemModel> tempList = new ObservableCollection<SystemModel>();
                if (CurrentPersonalityModel.SystemsList != null)
                {
                    if (CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                        {
                            if (system.Type != ModelSystemType.Mix)
                            {
                                if (!system.IsHidden || SelectedSystem == system)
                                {
                                    tempList.Add(system);
                                }
                            }
                        }
                    }
                    return tempList;
                }
                return tempList;
            }
        }

        /// <summary>
        /// Accepts null or one of seven wrapper types, identified by exact full type name. A BeOn
        /// or MCPTT wrapper disables the channel box and shows the SystemNoChannels tooltip; the
        /// five channel-capable wrappers enable it; any other type returns with nothing changed.
        /// The wrapper's model object is then stored in the option model and all dependent channel
        /// properties are re-announced.
        /// </summary>
        public object SelectedSystem
        {
            get { return _selectedSystem; }

            set
            {
                if (value != null)
                {
                    // The checks use GetType().ToString() rather than type tests, so a subclass,
                    // or a wrapper after a rename or namespace move, falls through to the ignore
                    // branch without error.
                    if ((value.GetType().ToString() == "RPM2_ViewModel.BeOnSystem") || (value.GetType().ToString() == "RPM2_ViewModel.MCPTTSystem"))
                    {
                        IsSystemChannelEnable = false;
                        SystemChannelToolTip = Translate.Translate("SystemNoChannels").ToString();
                    }
                    else if ((value.GetType().ToString() == "RPM2_ViewModel.ConvSystem") || (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem") || (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                        || (value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem") || (value.GetType().ToString() == "RPM2_ViewModel.EDACSIPSystem"))
                    {
                        IsSystemChannelEnable = true;
                        SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    IsSystemChannelEnable = true;
                    SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
                }

                // Each accepted wrapper is stored as its underlying system model; the option model
                // never receives the wrapper itself.
                if (value != null)
                {
                    if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as ConvSystem).CurrentConvSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as P25ConvSystem).CurrentP25ConvSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as EDACSSystem).CurrentEDACSSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSIPSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as EDACSIPSystem).CurrentEDACSIPSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.BeOnSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as BeOnSystem).CurrentBeOnSystemModel;
                    }
                    else if (value.GetType().ToString() == "RPM2_ViewModel.MCPTTSystem")
                    {
                        CurrentPowerUpOptionsModel.SelectedSystem = (value as MCPTTSystem).CurrentMCPTTSystemModel;
                    }
                }

                // A null value clears the stored system only when that system is no longer in the
                // personality.
                if (value == null && CurrentPowerUpOptionsModel.SelectedSystem != null && !CurrentPersonalityModel.SystemsList.Contains(CurrentPowerUpOptionsModel.SelectedSystem))
                {
                    CurrentPowerUpOptionsModel.SelectedSystem = null;
                }
                // The view-side field is updated after the model mapping; for an ignored type the
                // method has already returned and both sides are unchanged.
                _selectedSystem = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedSystem");
                }
                else
                {
                    RaisePropertyChanged("SelectedSystem");
                }
                // The channel list and selection depend on the chosen system, so they are
                // re-announced after the system changes.
                ValidateSelectedSystem();
                NotifyOfPropertyChange("ChannelGroupList");
                NotifyOfPropertyChange("SelectedChannelGroup");
            }
        }

        /// <summary>
        /// Model-side counterpart of SelectedSystem, applying the same type gate to model type
        /// names. When the value differs from the stored system, the new system is stored first and
        /// then the channel selection is nulled. Example: switching from a conventional system
        /// holding channel c to a P25 trunk system stores the trunk system, then
        /// SelectedChannelGroup's null path finds c missing from ChannelGroupListData, which now
        /// lists the trunk groups, and clears it.
        /// </summary>
        public SystemModel SelectedSystemData
        {
            get { return CurrentPowerUpOptionsModel.SelectedSystem; }

            set
            {
                if (value != null)
                {
                    if ((value.GetType().ToString() == "RPM2_Model.BeOnSystemModel") || (value.GetType().ToString() == "RPM2_Model.MCPTTSystemModel"))
                    {
                        IsSystemChannelEnable = false;
                        SystemChannelToolTip = Translate.Translate("SystemNoChannels").ToString();
                    }
                    else if ((value.GetType().ToString() == "RPM2_Model.ConvSystemModel") || (value.GetType().ToString() == "RPM2_Model.P25ConvSystemModel") || (value.GetType().ToString() == "RPM2_Model.P25TrunkSystemModel")
                        || (value.GetType().ToString() == "RPM2_Model.EDACSSystemModel") || (value.GetType().ToString() == "RPM2_Model.EDACSIPSystemModel"))
                    {
                        IsSystemChannelEnable = true;
                        SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    IsSystemChannelEnable = true;
                    SystemChannelToolTip = Translate.Translate("ChanGrpListInfoMsg").ToString();
                }

                // The order matters: the new system must be stored before SelectedChannelGroup is
                // nulled, because ChannelGroupListData reads the stored system when deciding
                // whether to drop the model's channel.
                if (CurrentPowerUpOptionsModel.SelectedSystem != value)
                {
                    CurrentPowerUpOptionsModel.SelectedSystem = value;
                    SelectedChannelGroup = null;
                }
                CurrentPowerUpOptionsModel.SelectedSystem = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedSystemData");
                }
                else
                {
                    RaisePropertyChanged("SelectedSystemData");
                }
                ValidateSelectedSystem();
                NotifyOfPropertyChange("ChannelGroupList");
                NotifyOfPropertyChange("ChannelGroupListData");
                NotifyOfPropertyChange("SelectedChannelGroup");
            }
        }

        /// <summary>
        /// Lists the channel or group view models of the selected wrapper, as a fresh collection on
        /// each read. It is empty when no model system is stored or no BaseSystem wrapper is
        /// selected. The cast in each branch follows the wrapper's Type value, so the Type value
        /// and the wrapper class must agree or the cast throws InvalidCastException. Types without
        /// a branch, such as BeOn, yield an empty list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelGroupList
        {
            get
            {
                ObservableCollection<object> tempChannelGroupList = new ObservableCollection<object>();
                if (SelectedSystemData != null)
                {
                    // The view-model wrapper of the selected system supplies the channel view
                    // models. Nothing is listed while no wrapper is selected.
                    BaseSystem system = SelectedSystem as BaseSystem;

                    if (system == null)
                    {
                        return tempChannelGroupList;
                    }

                    // Conventional systems contribute the channels of their ConvSet, if a set is
                    // attached.
                    if (system.Type == SystemType.CONVENTIONAL)
                    {
                        ConvSystem convSys = (ConvSystem)system;

                        if (convSys.ConvSet != null)
                        {
                            foreach (object convObj in convSys.ConvSet.ConvChannels)
                            {
                                tempChannelGroupList.Add(convObj);
                            }
                        }
                    }
                    else if (system.Type == SystemType.P25CONVSYS)
                    {
                        // The P25 conventional set is reached through a cast to
                        // P25ConvSetViewModel to read its channel collection.
                        P25ConvSystem p25convSys = (P25ConvSystem)system;

                        if (p25convSys.P25ConvSet != null)
                        {
                            foreach (object p25ConvObj in ((P25ConvSetViewModel)p25convSys.P25ConvSet).P25ConvChannels)
                            {
                                tempChannelGroupList.Add(p25ConvObj);
                            }
                        }
                    }
                    else if (system.Type == SystemType.P25TRKSYS)
                    {
                        // P25 trunked systems contribute the groups of their group set.
                        P25TrunkSystem p25TrunkSys = (P25TrunkSystem)system;
                        if (p25TrunkSys.GroupSet != null)
                        {
                            foreach (object p25TrunkObj in p25TrunkSys.GroupSet.P25Groups)
                            {
                                tempChannelGroupList.Add(p25TrunkObj);
                            }
                        }
                    }
                    else if (system.Type == SystemType.TRUNKED)
                    {
                        // The TRUNKED type maps to EDACSSystem here, and its group set is cast to
                        // EDACSGroupSet to reach the groups.
                        EDACSSystem edacssys = (EDACSSystem)system;
                        if (edacssys.GroupSet != null)
                        {
                            foreach (object edObj in ((EDACSGroupSet)edacssys.GroupSet).EDACSGroups)
                            {
                                tempChannelGroupList.Add(edObj);
                            }
                        }
                    }
                    else if (system.Type == SystemType.EASYS)
                    {
                        // The EASYS type maps to EDACSIPSystem, whose group set supplies the IP
                        // groups.
                        EDACSIPSystem edacsipsys = (EDACSIPSystem)system;
                        if (edacsipsys.GroupSet != null)
                        {
                            foreach (object edIpObj in edacsipsys.GroupSet.EdacsIpGroups)
                            {
                                tempChannelGroupList.Add(edIpObj);
                            }
                        }
                    }

                    return tempChannelGroupList;
                }
                return tempChannelGroupList;

            }
        }

        /// <summary>
        /// Model-side version of ChannelGroupList, built from the stored SystemModel. Every
        /// supported system type exposes its entries as ListOfChannelOrGroup, so each branch
        /// differs only in the cast. The SelectedChannelGroup setter uses this list to decide
        /// whether a null selection should also clear the model's channel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelGroupListData
        {
            get
            {
                ObservableCollection<object> tempChannelGroupList = new ObservableCollection<object>();
                if (SelectedSystemData != null)
                {
                    SystemModel system = SelectedSystemData;

                    // The casts assume the model's Type value matches its class, as in the
                    // view-side list.
                    if (system.Type == ModelSystemType.CONVENTIONAL)
                    {
                        ConvSystemModel convSys = (ConvSystemModel)system;
                        if (convSys.ConvSet != null)
                        {
                            foreach (ChildDataElementModel convObj in convSys.ConvSet.ListOfChannelOrGroup)
                            {
                                tempChannelGroupList.Add(convObj);
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.P25CONVSYS)
                    {
                        P25ConvSystemModel p25convSys = (P25ConvSystemModel)system;
                        if (p25convSys.P25ConvSet != null)
                        {
                            foreach (ChildDataElementModel p25ConvObj in p25convSys.P25ConvSet.ListOfChannelOrGroup)
                            {
                                tempChannelGroupList.Add(p25ConvObj);
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.P25TRKSYS)
                    {
                        P25TrunkSystemModel p25TrunkSys = (P25TrunkSystemModel)system;
                        if (p25TrunkSys.GroupSet != null)
                        {
                            foreach (ChildDataElementModel p25TrunkObj in p25TrunkSys.GroupSet.ListOfChannelOrGroup)
                            {
                                tempChannelGroupList.Add(p25TrunkObj);
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.TRUNKED)
                    {
                        EDACSSystemModel edacssys = (EDACSSystemModel)system;
                        if (edacssys.GroupSet != null)
                        {
                            foreach (ChildDataElementModel edObj in edacssys.GroupSet.ListOfChannelOrGroup)
                            {
                                tempChannelGroupList.Add(edObj);
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.EASYS)
                    {
                        EDACSIPSystemModel edacsipsys = (EDACSIPSystemModel)system;
                        if (edacsipsys.GroupSet != null)
                        {
                            foreach (ChildDataElementModel edIpObj in edacsipsys.GroupSet.ListOfChannelOrGroup)
                            {
                                tempChannelGroupList.Add(edIpObj);
                            }
                        }
                    }

                    return tempChannelGroupList;
                }
                return tempChannelGroupList;
            }
        }

        public object SelectedChannelGroup
        {
            get { return _selectedChannelGroup; }

            set
            {
                // Only the listed channel and group view-model types are accepted, and any other
                // value is silently dropped. A null value clears the view-side selection, and also
                // the model's stored channel when it is not in the selected system's list.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel"
                    || value.GetType().ToString() == "RPM2_ViewModel.P25Group" || value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup" || value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
                {
                    if (value == null && CurrentPowerUpOptionsModel.SelectedChannelGroup != null && !ChannelGroupListData.Contains(CurrentPowerUpOptionsModel.SelectedChannelGroup))
                    {
                        CurrentPowerUpOptionsModel.SelectedChannelGroup = null;
                    }
                    // The view-side value is stored before mapping, so observers see the new
                    // object even when it is null.
                    _selectedChannelGroup = value;

                    // Maps the accepted wrapper to its model object. Example: a P25Group is stored
                    // as its CurrentP25GroupModel. No check is made that the value belongs to
                    // ChannelGroupList.
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
                        {
                            CurrentPowerUpOptionsModel.SelectedChannelGroup = (value as ConvChannelViewModel).CurrentConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
                        {
                            CurrentPowerUpOptionsModel.SelectedChannelGroup = (value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                        {
                            CurrentPowerUpOptionsModel.SelectedChannelGroup = (value as P25Group).CurrentP25GroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup")
                        {
                            CurrentPowerUpOptionsModel.SelectedChannelGroup = (value as EDACSGroup).CurrentEdacsGroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
                        {
                            CurrentPowerUpOptionsModel.SelectedChannelGroup = (value as EdacsIpGroup).CurrentEdacsIPGroupModel;
                        }
                    }

                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedChannelGroup");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedChannelGroup");
                    }
                }
            }
        }

        /// <summary>
        /// Read-only model-side channel or group; UpdateDataErrorDictionary pairs it with
        /// SelectedChannelGroup.
        /// </summary>
        public ChildDataElementModel SelectedChannelGroupData
        {
            get { return CurrentPowerUpOptionsModel.SelectedChannelGroup; }
        }

        /// <summary>
        /// Third of the mutually exclusive start modes. Turning it on clears Default and SysGrp on
        /// the model, then re-announces every selection and recomputes the zone/system warning.
        /// </summary>
        public bool ZoneGrp
        {
            get { return CurrentPowerUpOptionsModel.ZoneGrp; }

            set
            {
                if (value)
                {
                    CurrentPowerUpOptionsModel.Default = false;
                    CurrentPowerUpOptionsModel.SysGrp = false;
                }

                CurrentPowerUpOptionsModel.ZoneGrp = value;
                this.ValidateSelectedSystem();
                this.ValidateSelectedChannelGroup();
                this.ValidateSelectedZone();
                this.ValidateSelectedZoneChannelGroup();
                ShowHideZoneSysWarning();
                RaisePropertyChanged("ZoneGrp");
            }
        }

        /// <summary>
        /// Copies the personality model's ZoneModel list into a fresh collection on each read, so
        /// the view updates only after a ZoneList notification. A null or empty source gives an
        /// empty list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ZoneModel> ZoneList
        {
            get
            {
                ObservableCollection<ZoneModel> tempList = new ObservableCollection<ZoneModel>();
                if (CurrentPersonalityModel.ZonesList != null && CurrentPersonalityModel.ZonesList.Count > 0)
                {
                    foreach (ZoneModel zon in CurrentPersonalityModel.ZonesList)
                    {
                        tempList.Add(zon);
                    }
                }
                return tempList;
            }
        }

        /// <summary>
        /// A ZoneModel value is written straight to the option model and the setter then returns,
        /// because it is not a Zone, so neither the view-side zone nor any notification changes.
        /// Other non-Zone types are ignored. A Zone is stored and mapped to its CurrentZoneModel.
        /// Null clears only the view side. Every path that continues also sets the view-side zone
        /// channel to null, including self-assignments in the handlers.
        /// </summary>
        public object SelectedZone
        {
            get { return _selectedZone; }

            set
            {
                if (value != null)
                {
                    if (value.GetType().ToString() == "RPM2_Model.ZoneModel")
                    {
                        CurrentPowerUpOptionsModel.SelectedZone = (value as ZoneModel);
                    }
                    if (value.GetType().ToString() != "RPM2_ViewModel.Zone")
                    {
                        return;
                    }
                }
                _selectedZone = value;
                if (value != null)
                {
                    if (value.GetType().ToString() == "RPM2_ViewModel.Zone")
                    {
                        CurrentPowerUpOptionsModel.SelectedZone = (value as Zone).CurrentZoneModel;
                    }
                }
                // Runs for every accepted value, so even re-assigning the same zone resets the
                // view-side zone channel; the model's zone channel is not touched by this null.
                SelectedZoneChannelGroup = null;
                ValidateSelectedZone();
                if (_validationflag)
                {
                    NotifyOfPropertyChange("SelectedZone");
                }
                else
                {
                    RaisePropertyChanged("SelectedZone");
                }
                NotifyOfPropertyChange("ZoneChannelGroupList");
                NotifyOfPropertyChange("SelectedZoneChannelGroup");
            }
        }

        /// <summary>
        /// Model-side zone selection. Null or a ZoneModel is accepted; other types are ignored.
        /// When the zone actually changes, the model's zone channel is cleared through
        /// SelectedZoneChannelGroupData, so a channel from the old zone does not remain stored.
        /// Re-assigning the same zone keeps the channel.
        /// </summary>
        public ZoneModel SelectedZoneData
        {
            get { return CurrentPowerUpOptionsModel.SelectedZone; }

            set
            {
                if (value == null || value.GetType().ToString() == "RPM2_Model.ZoneModel")
                {
                    if (CurrentPowerUpOptionsModel.SelectedZone != value)
                    {
                        CurrentPowerUpOptionsModel.SelectedZone = value;
                        SelectedZoneChannelGroupData = null;
                    }

                    CurrentPowerUpOptionsModel.SelectedZone = value;
                    ValidateSelectedZone();
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedZoneData");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedZoneData");
                    }
                    NotifyOfPropertyChange("ZoneChannelGroupList");
                    NotifyOfPropertyChange("SelectedZoneChannelGroup");
                }
            }
        }

        /// <summary>
        /// Lists the channel of every knob in the selected zone model, in knob order, as a fresh
        /// collection. A knob with no channel contributes a null entry, and two knobs on the same
        /// channel give two entries. It is empty when no zone model is stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> ZoneChannelGroupList
        {
            get
            {
                ObservableCollection<ChildDataElementModel> tempZoneChannelGroupList = new ObservableCollection<ChildDataElementModel>();
                if (SelectedZoneData != null)
                {
                    ZoneModel zoneData = SelectedZoneData;
                    if (zoneData != null)
                    {
                        foreach (ZoneKnobModel knob in zoneData.KnobList)
                        {
                            tempZoneChannelGroupList.Add(knob.SelectedChannel);
                        }
                    }

                    return tempZoneChannelGroupList;
                }
                return tempZoneChannelGroupList;
            }
        }

        /// <summary>
        /// Accepts the same five view-model types as SelectedChannelGroup and maps them to their
        /// models, without a membership check. It also accepts a ChildDataElementModel, which is
        /// written to the option model directly while the view-side value and notifications stay
        /// unchanged. Any other type is ignored. Null clears only the view side.
        /// </summary>
        public object SelectedZoneChannelGroup
        {
            get { return _selectedZoneChannelGroup; }

            set
            {
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel"
                    || value.GetType().ToString() == "RPM2_ViewModel.P25Group" || value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup" || value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
                {
                    _selectedZoneChannelGroup = value;
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
                        {
                            CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = (value as ConvChannelViewModel).CurrentConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
                        {
                            CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = (value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                        {
                            CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = (value as P25Group).CurrentP25GroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup")
                        {
                            CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = (value as EDACSGroup).CurrentEdacsGroupModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
                        {
                            CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = (value as EdacsIpGroup).CurrentEdacsIPGroupModel;
                        }
                    }
                    ValidateSelectedZoneChannelGroup();
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedZoneChannelGroup");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedZoneChannelGroup");
                    }
                }
                else if (value is ChildDataElementModel)
                {
                    CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = value as ChildDataElementModel;
                }
            }
        }

        /// <summary>
        /// Model-side zone channel. Null or one of five model type names is accepted and written
        /// straight to the option model; any other type is ignored. It performs no check that the
        /// channel belongs to the zone.
        /// </summary>
        public ChildDataElementModel SelectedZoneChannelGroupData
        {
            get { return CurrentPowerUpOptionsModel.SelectedZoneChannelGroup; }

            set
            {
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel"
                    || value.GetType().ToString() == "RPM2_Model.P25GroupModel" || value.GetType().ToString() == "RPM2_Model.EdacsGroupModel" || value.GetType().ToString() == "RPM2_Model.EdacsIpGroupModel")
                {
                    CurrentPowerUpOptionsModel.SelectedZoneChannelGroup = value;
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("SelectedZoneChannelGroupData");
                    }
                    else
                    {
                        RaisePropertyChanged("SelectedZoneChannelGroupData");
                    }
                }
            }
        }

        /// <summary>
        /// The PIN is stored exactly as given, with no format or length check here.
        /// ValidatePowerUpPin only re-raises the PowerUpPin notification.
        /// </summary>
        public string PowerUpPin
        {
            get { return CurrentPowerUpOptionsModel.PowerUpPin; }
            set
            {
                CurrentPowerUpOptionsModel.PowerUpPin = value;
                ValidatePowerUpPin();
                RaisePropertyChanged("PowerUpPin");
            }
        }

        /// <summary>
        /// Stores the minimum length, then re-assigns PowerUpPin to itself so the PIN setter and
        /// its notifications run again against the new length setting.
        /// </summary>
        public string MinPinLength
        {
            get { return CurrentPowerUpOptionsModel.MinPinLength; }
            set
            {
                CurrentPowerUpOptionsModel.MinPinLength = value;
                ValidateMinPinLength();
                RaisePropertyChanged("MinPinLength");
                PowerUpPin = PowerUpPin;
            }
        }

        public string MaxBadEntries
        {
            get { return CurrentPowerUpOptionsModel.MaxBadEntries; }

            set
            {
                CurrentPowerUpOptionsModel.MaxBadEntries = value;
                ValidateMaxBadEntries();
                RaisePropertyChanged("MaxBadEntries");
            }
        }

        /// <summary>
        /// After storing the flag, MaxBadEntries is re-run and EnableMaxBandEntries is announced,
        /// because that property is derived from this flag. Example: turning this off makes
        /// EnableMaxBandEntries false even on a radio that supports the PIN.
        /// </summary>
        public bool ZeroizeOnMaxBadEntries
        {
            get { return CurrentPowerUpOptionsModel.ZeroizeOnMaxBadEntries; }

            set
            {
                CurrentPowerUpOptionsModel.ZeroizeOnMaxBadEntries = value;
                RaisePropertyChanged("ZeroizeOnMaxBadEntries");
                MaxBadEntries = MaxBadEntries;
                RaisePropertyChanged("EnableMaxBandEntries");
            }
        }

        /// <summary>
        /// This and the plain boolean options that follow write straight to the model and raise
        /// only their own notification, with no validation or effect on other fields.
        /// </summary>
        public bool KeypadLock
        {
            get { return CurrentPowerUpOptionsModel.KeypadLock; }

            set
            {
                CurrentPowerUpOptionsModel.KeypadLock = value;
                RaisePropertyChanged("KeypadLock");
            }
        }

        public bool KeypadState
        {
            get { return CurrentPowerUpOptionsModel.KeypadState; }

            set
            {
                CurrentPowerUpOptionsModel.KeypadState = value;
                RaisePropertyChanged("KeypadState");
            }
        }

        public bool EDACSEDACSIPAutoLogin
        {
            get { return CurrentPowerUpOptionsModel.EDACSEDACSIPAutoLogin; }

            set
            {
                CurrentPowerUpOptionsModel.EDACSEDACSIPAutoLogin = value;
                RaisePropertyChanged("EDACSEDACSIPAutoLogin");
            }
        }

        public bool Scan
        {
            get { return CurrentPowerUpOptionsModel.Scan; }
            set
            {
                CurrentPowerUpOptionsModel.Scan = value;
                RaisePropertyChanged("Scan");
            }
        }

        public bool ScanState
        {
            get { return CurrentPowerUpOptionsModel.ScanState; }
            set
            {
                CurrentPowerUpOptionsModel.ScanState = value;
                RaisePropertyChanged("ScanState");
            }
        }

        public string SystemChannelToolTip
        {
            get { return _sysChannelToolTip; }

            set
            {
                _sysChannelToolTip = value;
                NotifyOfPropertyChange("SystemChannelToolTip");
            }
        }

        public bool AudibleTone
        {
            get { return CurrentPowerUpOptionsModel.AudibleTone; }

            set
            {
                CurrentPowerUpOptionsModel.AudibleTone = value;
                RaisePropertyChanged("AudibleTone");
            }
        }

        /// <summary>
        /// The getter writes an enter trace on every read and has no exit trace; the setter traces
        /// both enter and exit.
        /// </summary>
        public bool Squelch
        {
            get
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "Squelch::get()");
                return CurrentPowerUpOptionsModel.Squelch;
            }

            set
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "Squelch::set(bool value)");
                CurrentPowerUpOptionsModel.Squelch = value;
                RaisePropertyChanged("Squelch");
                Logger.TraceExitMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "Squelch::set(bool value)");

            }
        }

        /// <summary>
        /// Stored without a range check; the view offers 1 to 16 from SquelchLevelList, but the
        /// setter does not enforce that range.
        /// </summary>
        public int SelectedSquelchLevel
        {
            get
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "SelectedSquelchLevel::get()");
                return CurrentPowerUpOptionsModel.SelectedSquelchLevel;
            }

            set
            {
                Logger.TraceEnterMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "SelectedSquelchLevel::set(int value)");
                CurrentPowerUpOptionsModel.SelectedSquelchLevel = value;
                RaisePropertyChanged("SelectedSquelchLevel");
                Logger.TraceExitMethod(Logger.ScreenType.PowerUp, "PowerUpOptionsViewModel", "SelectedSquelchLevel::set(int value)");

            }
        }

        /// <summary>
        /// Returns the same list instance on every read; it is filled once during initialization
        /// and not exposed for change notification.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<int> SquelchLevelList
        {
            get
            {
                return _squelchLevelList;
            }
        }

        /// <summary>
        /// True only when the radio supports the power-up PIN and zeroize-on-max-bad-entries is on.
        /// Example: a radio for which IsPowerUpPINSupported is false gets false here regardless of
        /// the flag.
        /// </summary>
        public bool EnableMaxBandEntries
        {
            get { return (IsPowerUpPINSupported && ZeroizeOnMaxBadEntries) ? true : false; }
        }

        /// <summary>
        /// True for radio ID 126 or for any ID that CommonFunctionalities.IsXLType accepts.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126
                  || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) ? true : false;
            }
        }

        /// <summary>
        /// Delegates entirely to CommonFunctionalities.IsXLType for the active radio ID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDaytonaType
        {
            get
            {
                return (RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }


        public bool Contrast
        {
            get { return CurrentPowerUpOptionsModel.Contrast; }

            set
            {
                CurrentPowerUpOptionsModel.Contrast = value;
                RaisePropertyChanged("Contrast");
            }
        }

        /// <summary>
        /// The model stores a raw contrast value, and this property converts it to a list step. The
        /// listed radio IDs use a step of 20 and all others a step of 10. For example, a raw value
        /// of 60 reads as 3 on a listed ID and as 6 otherwise. The getter's integer division
        /// truncates, so a raw 70 on a listed ID also reads as 3.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ushort NormalContrastSelected
        {
            get
            {
                switch (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                {
                    case 88:
                    case 89:
                    case 101:
                    case 102:
                    case 104:
                    case 105:
                    case 106:
                    case 129:
                    case 130:
                    case 137:
                    case 144:
                    case 132:
                    case 133:
                    case 134:
                    case 149:
                    case 126:
                    case 146:
                    case 199:
                    case 265:
                    case 153:
                    case 151:
                    case 272:
                    case 273:
                    case 135:
                        return (ushort)(CurrentPowerUpOptionsModel.NormContrast / 20);

                    default:
                        return (ushort)(CurrentPowerUpOptionsModel.NormContrast / 10);
                }
            }

            // Multiplies the chosen step back to the raw value. Example: choosing 3 on a listed ID
            // stores 60. The compound multiplication on a ushort narrows implicitly; list values 1
            // to 8 give at most 160.
            set
            {
                switch (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                {
                    case 88:
                    case 89:
                    case 101:
                    case 102:
                    case 104:
                    case 105:
                    case 106:
                    case 129:
                    case 130:
                    case 137:
                    case 144:
                    case 132:
                    case 133:
                    case 134:
                    case 149:
                    case 126:
                    case 146:
                    case 199:
                    case 265:
                    case 153:
                    case 151:
                    case 272:
                    case 273:
                    case 135:
                        value *= 20;
                        break;

                    default:
                        value *= 10;
                        break;
                }

                CurrentPowerUpOptionsModel.NormContrast = value;
                // CalculateNormalContrastValue assigns this property during construction, which is
                // why the flag-dependent notification applies here too.
                if (_validationflag)
                {
                    NotifyOfPropertyChange("NormalContrastSelected");
                }
                else
                {
                    RaisePropertyChanged("NormalContrastSelected");
                }
            }
        }

        /// <summary>
        /// Raw, unscaled access to the stored contrast value, with no notification, so bound
        /// NormalContrastSelected views do not update when this is set.
        /// </summary>
        public ushort NormContrast
        {
            get { return (ushort)CurrentPowerUpOptionsModel.NormContrast; }

            set
            {
                CurrentPowerUpOptionsModel.NormContrast = value;
            }
        }

        /// <summary>
        /// Same instance for the object's lifetime; its contents are 1 to 4 or 1 to 8 depending on
        /// the radio ID, as set up by CalculateNormalContrastValue.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ushort> NormalContrastList
        {
            get { return _normalContrastList; }
        }

        /// <summary>
        /// After storing, the zone/system warning is recomputed, since the option model's warning
        /// evaluation is rerun whenever this flag changes.
        /// </summary>
        public bool IgnoreABSwitch
        {
            get { return CurrentPowerUpOptionsModel.IgnoreABSwitch; }

            set
            {
                CurrentPowerUpOptionsModel.IgnoreABSwitch = value;
                RaisePropertyChanged("IgnoreABSwitch");
                ShowHideZoneSysWarning();

            }
        }

        public bool ExternalAlarm
        {
            get { return CurrentPowerUpOptionsModel.ExternalAlarm; }

            set
            {
                CurrentPowerUpOptionsModel.ExternalAlarm = value;
                RaisePropertyChanged("ExternalAlarm");
            }
        }

        public bool ExternalAlarm2
        {
            get { return CurrentPowerUpOptionsModel.ExternalAlarm2; }

            set
            {
                CurrentPowerUpOptionsModel.ExternalAlarm2 = value;
                RaisePropertyChanged("ExternalAlarm2");
            }
        }

        public bool ExternalAlarm3
        {
            get { return CurrentPowerUpOptionsModel.ExternalAlarm3; }

            set
            {
                CurrentPowerUpOptionsModel.ExternalAlarm3 = value;
                RaisePropertyChanged("ExternalAlarm3");
            }
        }

        public bool ExternalAlarmRestart
        {
            get { return CurrentPowerUpOptionsModel.ExternalAlarmRestart; }

            set
            {
                CurrentPowerUpOptionsModel.ExternalAlarmRestart = value;
                RaisePropertyChanged("ExternalAlarmRestart");
            }
        }
        public bool PrivateMode
        {
            get { return CurrentPowerUpOptionsModel.PrivateMode; }

            set
            {
                CurrentPowerUpOptionsModel.PrivateMode = value;
                RaisePropertyChanged("PrivateMode");
            }
        }

        public bool SaveActivateProfile
        {
            get { return CurrentPowerUpOptionsModel.SaveActivateProfile; }

            set
            {
                CurrentPowerUpOptionsModel.SaveActivateProfile = value;
                RaisePropertyChanged("SaveActivateProfile");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMobileRadioType
        {
            // This method will check for the List of Mobile Radio's, If the Radio is Portable then will retun false
            // This is used to show/hide the 'Save and Acitvate Profile Feature' field in POWERUP options
            get
            {
                // True for exactly nine radio IDs; any other ID, including an unknown one, yields
                // false.
                return      (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 92
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 103
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 112
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 117
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 116
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 125
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 135
                          || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 136
                              ) ? true : false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupportForIgnoreABSwitch
        {
            get
            {
                // A switch over fifteen radio IDs. Any ID not listed leaves isFound false.
                int radType = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                bool isFound = false;
                switch (radType)
                {
                    case 124:
                    case 130:
                    case 144:
                    case 115:
                    case 119:
                    case 128:
                    case 123:
                    case 129:
                    case 137:
                    case 114:
                    case 118:
                    case 127:
                    case 146:
                    case 199:
                    case 265:
                    isFound = true;
                        break;
                }
                return isFound;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupportForExternalAlarm
        {
            // This method will check for the List of Supported Radios
            get
            {
                // This exclusion is checked before the list, so it wins even if the same ID also
                // appears among the IDs listed below.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NexusRated25P))
                {
                    return false;
                }
                return (   CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 88
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 89
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 101
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 102
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 104
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 105
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 106
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 129
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 130
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 137
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 144
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 132
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 133
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 134
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 149
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131) ? true : false;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupportForExternalAlarm3
        {
            // This method will check for the List of Supported Radios
            // Possible UNSupported Radio's 
            // 1) Nexus Rated 25 P (153)
            get
            {
                // True for every radio except the ID obtained from Radios.NexusRated25P.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NexusRated25P)) ? false : true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupportForPrivateMode
        {
            // This method will check for the List of PrivateMode Supported Radios
            get
            {
                // True only when the active radio ID is one of the IDs listed.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131) ? true : false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPowerUpPINSupported
        {
            // This method will check for the List of Supported Radios
            get
            {
                // As in IsRadioSupportForExternalAlarm, the ID from Radios.NexusRated25P returns
                // false before the list is consulted.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NexusRated25P))
                {
                    return false;
                }
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 120
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 114
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 118
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 127
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 110
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 123
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 129
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 132
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 137
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 149
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 112
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 116
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 117
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 136
                            || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 136) ? true : false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool NoEDACSSupport
        {
            get
            {
                // True for exactly two radio IDs; every other radio reports EDACS support.
                return (   CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 149
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131
                       ) ? true : false;
            }
        }

        /// <summary>
        /// Built from translated entries joined by commas and line breaks on every read, so a
        /// change of language shows the next time the view reads it. The tooltip properties that
        /// follow are built the same way.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string XGSAllRadioTooltip
        {
            get
            {
                return    Translate.Translate("Enfor").ToString()
                        + "\n" + Translate.Translate("XG_15P").ToString()
                        + ", " + Translate.Translate("XG_25P").ToString()
                        + ", \n" + Translate.Translate("XG_75P").ToString()
                        + ", " + Translate.Translate("XG_75PE").ToString()
                        + ", \n" + Translate.Translate("XG_25M").ToString()
                        + ", " + Translate.Translate("XG_75M").ToString()
                        + ", \n" + Translate.Translate("ID_XG100M_CH100").ToString()
                        + ", \n" + Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ExternalAlarmTooltip
        {
            get
            {
                return    Translate.Translate("Enfor").ToString()
                        + "\n" + Translate.Translate("XG_25M").ToString()
                        + ", " + Translate.Translate("XG_75M").ToString()
                        + "," + Translate.Translate("ID_XL_185M_200M").ToString()
                        + ",\n" + Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ExternalAlarmTooltip3
        {
            get
            {
                return Translate.Translate("Enfor").ToString()
                       + "\n" + Translate.Translate("ID_XL_185M_200M").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PrivateModeTooltip
        {
            get
            {
                return    Translate.Translate("Enfor").ToString()
                        + "\n" + Translate.Translate("XG_15P").ToString()
                        + ", " + Translate.Translate("XG_25M").ToString()
                        + ", " + Translate.Translate("XG_75M").ToString()
                        + ",\n" + Translate.Translate("XG_25P").ToString()
                        + ", " + Translate.Translate("XG_75P").ToString()
                        + ", " + Translate.Translate("XG_75PE").ToString()
                        + ", \n" + Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PINEntryFieldsTooltip
        {
            get
            {
                return      Translate.Translate("Enfor").ToString()
                          + "\n" + Translate.Translate("ID_XL_RadioHideXL200M").ToString()
                          + ", \n" + Translate.Translate("XG_15P").ToString()
                          + ", \n" + Translate.Translate("ID_XG25_SYS").ToString()
                          + ", " + Translate.Translate("ID_XG75_SYS").ToString()
                          + ", \n" + Translate.Translate("XG_75M").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NoEDACSSupportRadioTooltip
        {
            get
            {
                return       Translate.Translate("Enfor").ToString()
                           + "\n" + Translate.Translate("XG_25M").ToString()
                           + ", " + Translate.Translate("XG_75M").ToString()
                           + ",\n" + Translate.Translate("XG_25P").ToString()
                           + ", " + Translate.Translate("XG_75P").ToString()
                           + ", " + Translate.Translate("XG_75PE").ToString()
                           + ", \n" + Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IgnoreABSwitchTooltip
        {
            get
            {
                return      Translate.Translate("Enfor").ToString()
                            + "\n" + Translate.Translate("ID_XL_RadioHideXL200M").ToString()
                            + ", \n" + Translate.Translate("XG_75P").ToString()
                            + ", " + Translate.Translate("XG_75PE").ToString().ToString();
            }
        }

        /// <summary>
        /// Read-only; the instance is chosen by the constructor and shared with the personality
        /// when the model-based constructor was used.
        /// </summary>
        public PowerUpOptionModel CurrentPowerUpOptionsModel
        {
            get { return _currentPowerUpOptionsModel; }
        }

        /// <summary>
        /// Returns the cached flag, which changes only in InitializeDefaultValues and
        /// ShowHideZoneSysWarning, so the view sees a new value only after one of those runs.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DisplayZoneSysWarning
        {
            get
            {
                return _showZoneSysWarning;
            }
        }

        public bool IsEnableSystemZone
        {
            get
            {
                // A missing programmable switches option is treated as allowing the system zone.
                RPM2_Model.ProgrammableSwitchesModel _swtch = CurrentPersonalityModel.GetOption<RPM2_Model.ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableSwitchs);
                if (_swtch != null)
                {
                    // Returns false only when the channel knob function equals the system-knob
                    // constant; any other value, or no switches model, gives true.
                    if (_swtch.ChannelKnobFunction == RPM2_Utilities.CommonFunctionalities.CHANKNOB_SYS_STR)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Like the other Validate helpers below, this performs no checks; it only raises change
        /// notifications so bindings re-read the view-side and model-side values.
        /// </summary>
        private void ValidateSelectedSystem()
        {
            NotifyOfPropertyChange("SelectedSystem");
            NotifyOfPropertyChange("SelectedSystemData");
        }

        private void ValidateSelectedChannelGroup()
        {
            NotifyOfPropertyChange("SelectedChannelGroup");
            NotifyOfPropertyChange("SelectedChannelGroupData");
        }

        private void ValidateSelectedZone()
        {
            NotifyOfPropertyChange("SelectedZone");
        }

        private void ValidateSelectedZoneChannelGroup()
        {
            NotifyOfPropertyChange("SelectedZoneChannelGroup");
        }

        private void ValidateMaxBadEntries()
        {
            NotifyOfPropertyChange("MaxBadEntries");
        }

        private void ValidatePowerUpPin()
        {
            NotifyOfPropertyChange("PowerUpPin");
        }

        private void ValidateMinPinLength()
        {
            NotifyOfPropertyChange("MinPinLength");
        }

        /// <summary>
        /// Turns the stored raw contrast into a list index, sizes the list for the radio, then
        /// writes the selection back through NormalContrastSelected. That assignment rewrites the
        /// raw value in scaled form. For example, a stored 7 on a listed ID becomes index 3, list
        /// value 4 and raw value 80. An index outside the list leaves the selection alone, and
        /// anything above the last list value is clamped to it.
        /// </summary>
        private void CalculateNormalContrastValue()
        {
            int radioId = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;

            int index;
            // Raw values below 10 are treated as 1-based step numbers rather than scaled values.
            if (CurrentPowerUpOptionsModel.NormContrast < 10)
            {
                switch (radioId)
                {
                    case 88:
                    case 89:
                    case 101:
                    case 102:
                    case 104:
                    case 105:
                    case 106:
                    case 129:
                    case 130:
                    case 137:
                    case 144:
                    case 132:
                    case 133:
                    case 134:
                    case 149:
                    case 126:
                    case 146:
                    case 199:
                    case 265:
                    case 153:
                    case 151:
                    case 272:
                    case 273:
                        // Raw values above 4 are halved with rounding half up. Example: 7 gives
                        // (int)(3.5 + 0.5) - 1 = 3, and 5 gives (int)(2.5 + 0.5) - 1 = 2. Values
                        // up to 4 map straight to value - 1.
                        if (CurrentPowerUpOptionsModel.NormContrast > 4)
                        {
                            index = (int)((CurrentPowerUpOptionsModel.NormContrast * .5) + .5) - 1;
                        }
                        else
                        {
                            index = CurrentPowerUpOptionsModel.NormContrast - 1;
                        }
                        break;

                    default:
                        index = CurrentPowerUpOptionsModel.NormContrast - 1;
                        break;
                }
            }
            else
            {
                // Raw values of 10 or more are divided by the radio's step. Example: 60 gives
                // index 2 on a listed ID and 5 otherwise.
                switch (radioId)
                {
                    case 88:
                    case 89:
                    case 101:
                    case 102:
                    case 104:
                    case 105:
                    case 106:
                    case 129:
                    case 130:
                    case 137:
                    case 144:
                    case 132:
                    case 133:
                    case 134:
                    case 149:
                    case 126:
                    case 146:
                    case 199:
                    case 265:
                    case 153:
                    case 151:
                    case 272:
                    case 273:
                    case 135:
                        index = (CurrentPowerUpOptionsModel.NormContrast / 20) - 1;
                        break;

                    default:
                        index = (CurrentPowerUpOptionsModel.NormContrast / 10) - 1;
                        break;
                }
            }

            switch (radioId)
            {
                case 88:
                case 89:
                case 101:
                case 102:
                case 104:
                case 105:
                case 106:
                case 129:
                case 130:
                case 137:
                case 144:
                case 132:
                case 133:
                case 134:
                case 149:
                case 126:
                case 146:
                case 199:
                case 265:
                case 153:
                case 151:
                case 272:
                case 273:
                case 135:
                    // The listed IDs offer four levels. Removing position 4 four times drops the
                    // values 5 to 8 from the freshly filled 1 to 8 list; a list already at four
                    // entries is left alone.
                    if (_normalContrastList.Count == 8)
                    {
                        _normalContrastList.RemoveAt(4);
                        _normalContrastList.RemoveAt(4);
                        _normalContrastList.RemoveAt(4);
                        _normalContrastList.RemoveAt(4);
                    }
                    break;

                default:
                    // Other radios offer eight levels, so a list already cut to four is extended
                    // back with 5 to 8; at eight entries nothing changes.
                    if (_normalContrastList.Count == 4)
                    {
                        for (ushort i = 5; i <= 8; i++)
                        {
                            _normalContrastList.Add(i);
                        }
                    }
                    break;
            }

            // A raw 0 gives index -1 and is skipped here, leaving the selection as the getter
            // reads it.
            if (((index >= 0) && (index < _normalContrastList.Count)))
            {
                NormalContrastSelected = _normalContrastList[index];
            }

            // Clamps values read from large raw numbers. Example: a raw 200 on a listed ID reads
            // as 10, which exceeds the last entry 4, so 4 is written and the stored raw becomes
            // 80.
            if (NormalContrastSelected > _normalContrastList[_normalContrastList.Count - 1])
            {
                NormalContrastSelected = _normalContrastList[_normalContrastList.Count - 1];
            }

            NotifyOfPropertyChange("NormalContrastSelected");
        }

        /// <summary>
        /// Called from both constructors with _validationflag raised, after _normalContrastList has
        /// been created. The squelch list is replaced, but the contrast values are appended, so the
        /// contrast list must be empty before this runs for it to end up as 1 to 8.
        /// </summary>
        private void InitializeDefaultValues()
        {
            _squelchLevelList = new List<int>();
            for (int i = 1; i <= 16; i++)
            {
                _squelchLevelList.Add(i);
            }

            for (ushort i = 1; i <= 8; i++)
            {
                _normalContrastList.Add(i);
            }
            CalculateNormalContrastValue();

            // Takes the model's current flag as is; ShowHideZoneSysWarning is the path that asks
            // the model to re-evaluate first.
            _showZoneSysWarning = CurrentPowerUpOptionsModel.GetShowZoneSysWarning;
        }

        /// <summary>
        /// True only when the selected zone has at least one knob with a system and every knob with
        /// a system has a BeOnSystem. Knobs with no system are skipped. Examples: knobs [BeOn,
        /// none, BeOn] give true; [BeOn, ConvSystem] give false at the first non-BeOn knob; no zone
        /// or no knobs give false.
        /// </summary>
        private bool isOnlyBeon()
        {
            bool _iszone = false;
            if (SelectedZone != null && ((Zone)SelectedZone).KnobCollections != null)
            {
                foreach (var knob in ((Zone)SelectedZone).KnobCollections)
                {
                    if (((ZonesKnob)(knob)).SelectedSystem != null)
                    {
                        if (((ZonesKnob)(knob)).SelectedSystem.GetType().ToString() == "RPM2_ViewModel.BeOnSystem")
                        {
                            _iszone = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return _iszone;
        }

        /// <summary>
        /// The model must re-evaluate before the flag is read, otherwise the cached value would
        /// still reflect the earlier state; the DisplayZoneSysWarning notification then makes the
        /// view re-read it.
        /// </summary>
        private void ShowHideZoneSysWarning()
        {
            { CurrentPowerUpOptionsModel.IsPowerupWarningNeeded(); }
            _showZoneSysWarning = CurrentPowerUpOptionsModel.GetShowZoneSysWarning;
            NotifyOfPropertyChange("DisplayZoneSysWarning");

        }

        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// Pairs each view-side selection name with the model-side property of the same selection,
        /// for example SelectedSystem with SelectedSystemData. Each key is given a new one-element
        /// list, so calling this again replaces the entries rather than adding duplicates.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            _dataErrors["SelectedSystem"] = new List<string>();
            _dataErrors["SelectedSystem"].Add("SelectedSystemData");

            _dataErrors["SelectedChannelGroup"] = new List<string>();
            _dataErrors["SelectedChannelGroup"].Add("SelectedChannelGroupData");

            _dataErrors["SelectedZone"] = new List<string>();
            _dataErrors["SelectedZone"].Add("SelectedZoneData");

            _dataErrors["SelectedZoneChannelGroup"] = new List<string>();
            _dataErrors["SelectedZoneChannelGroup"].Add("SelectedZoneChannelGroupData");
        }

        #endregion
    }
}
