/*
 * Turns a ZoneModel message from the event aggregator into a Zone, holds it in ZoneData with one
 * ZonesKnob per knob in the model's KnobList, and points the grid's add, delete, duplicate,
 * reorder and edit commands at that Zone. Closing is attached at construction and re-attached on
 * each activation; it reverts the zone name when the screen tries to deactivate.
 * ViewModelDeactivate first runs the base deactivation, then deactivates every knob on a
 * background task and bulk-unsubscribes them. The small classes after the view model are plain
 * message payloads whose fields are set only by their constructors, except the P25 system, which
 * also has a setter.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [Export(typeof (ZonesDetailedGridViewModel))]
    [System.Reflection.DefaultMember("Item")]
    public class ZonesDetailedGridViewModel : ErrorModelBase, IHandle<ViewScreenType>, IHandle<ZoneModel>
    {
        private Zone _zoneData;

        public ZonesDetailedGridViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
            : base(personality, windowManager)
        {
            // Closing removes itself when it first fires, so the Activated handler re-adds it;
            // removing it first keeps at most one subscription however often Activated fires.
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
        }

        public ZonesDetailedGridViewModel()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "ZonesDetailedGridViewModel(void)");
            // The aggregator is read from the current personality view model and kept in
            // _eventAggregator, which SetNameChanged and AsyncDeactivate later use; subscribing is
            // what routes ZoneModel and ViewScreenType messages to the Handle methods.
            var eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _eventAggregator = eventAggregator;
            eventAggregator.Subscribe(this);
            AttemptingDeactivation += Closing;
            Activated += (s, e) => { AttemptingDeactivation -= Closing; AttemptingDeactivation += Closing; };
            // ZoneData stays null until a ZoneModel arrives, so the commands, EditData,
            // AsyncDeactivate and Closing all need Handle(ZoneModel) to have run first.
            ZoneData = null;
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "ZonesDetailedGridViewModel(void)");
        }

        #region Public Methods

        /// <summary>
        /// Replaces ZoneData with a new Zone, then fills its KnobCollections in KnobList order; any
        /// exception is logged and rethrown, which can leave ZoneData holding a partly filled Zone.
        /// </summary>
        public virtual void Handle(ZoneModel zone)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "Handle(Zone^)");
                ZoneData = new Zone(zone);
                using (var knobEnumerator = zone.KnobList.GetEnumerator())
                {
                    while (knobEnumerator.MoveNext())
                    {
                        // The 'as' cast yields null for any item that is not a ZoneKnobModel, and
                        // that null goes straight to the ZonesKnob constructor.
                        var knob = new ZonesKnob(knobEnumerator.Current as ZoneKnobModel);
                        ZoneData.KnobCollections.Add(knob);
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "Handle(Zone^)");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Error, "ZonesDetailedGridViewModel", "Handle(ZoneModel^ message)", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Accepts ViewScreenType messages but only traces entry and exit.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "Handle(ViewScreenType)");
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "Handle(ViewScreenType)");
        }

        /// <summary>
        /// The base class reads the current Zone through this as the selected set, or gets null
        /// before any zone has loaded.
        /// </summary>
        public override ViewModelBase GetSelectedSet()
        {
            return ZoneData;
        }

        /// <summary>
        /// The returned object is the translated text for the "NoZoneKnobsSelected" key.
        /// </summary>
        public override object DispNoSetChnSelectedErrMsg()
        {
            return Translate.Translate("NoZoneKnobsSelected");
        }
        #region Commands
        /// <summary>
        /// Each command forwards straight to the matching Zone method, with trace calls around it.
        /// </summary>
        public void AddZones()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "AddZones()");
            ZoneData.AddZoneKnobs();
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "AddZones()");
        }

        public void DeleteZones()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "DeleteZones()");
            ZoneData.RemoveZoneKnobs();
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "DeleteZones()");
        }

        public void DuplicateZones()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "DuplicateZones()");
            ZoneData.DuplicateZoneKnobs();
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "DuplicateZones()");
        }

        public void ResetOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "ResetOrder()");
            ZoneData.ResetOrder();
            Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "ResetOrder()");
        }
        #endregion
        public void SetNameChanged()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "SetNameChanged()");
                // The breadcrumb update goes out only while this screen is active, so name edits
                // made while inactive publish nothing.
                if (IsActive)
                    _eventAggregator.Publish(LevelFourBreadCrumUpdate.Zonename);
                Logger.TraceExitMethod(Logger.ScreenType.Personality, "ZonesDetailedGridViewModel", "SetNameChanged()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Error, "ZonesDetailedGridViewModel", "SetNameChanged()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// For each selected knob, clearing SelectedSystem and raising a change for SystemList
        /// makes bound views read the system list again; a selected item that is not a ZonesKnob
        /// throws at the cast.
        /// </summary>
        public void EditData()
        {
            using (var enumerator = ZoneData.SelectedKnobs.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var knobData = (ZonesKnob)enumerator.Current;
                    knobData.SelectedSystem = null;
                    knobData.NotifyOfPropertyChange(() => knobData.SystemList);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool task; each knob is deactivated with true, and the bulk unsubscribe
        /// of "ZonesKnob" happens only when at least one knob was found, so an empty collection
        /// skips it.
        /// </summary>
        public string AsyncDeactivate()
        {
            var unSubscribe = false;
            using (var enumerator = ZoneData.KnobCollections.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var knob = (ZonesKnob)enumerator.Current;
                    knob.ViewModelDeactivate(true);
                    unSubscribe = true;
                }
            }
            if (unSubscribe)
                _eventAggregator.BulkUnSubscribe("ZonesKnob");

            // The null result is the value the continuation receives as its task result.
            return null;
        }

        /// <summary>
        /// Continuation target; it receives the finished task and does nothing with it.
        /// </summary>
        public void AsyncDeactivateEnd(Task<string> value)
        {
        }

        #endregion Public Methods

        #region Property

        /// <summary>
        /// Kept out of YAML serialization; the setter raises the change notification on every
        /// assignment, even when the same Zone is set again.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Zone ZoneData
        {
            get
            {
                return _zoneData;
            }
            set
            {
                _zoneData = value;
                NotifyOfPropertyChange(() => ZoneData);
            }
        }

        #endregion
        #region OverRides

        public override void ViewModelDeactivate()
        {
            // Base deactivation runs synchronously before the knob cleanup is queued, so it is
            // already done by the time AsyncDeactivate starts.
            base.ViewModelDeactivate();

            var cancel = CancellationToken.None;
            // TaskScheduler.FromCurrentSynchronizationContext throws when the calling thread has
            // no synchronization context; the continuation runs there only if AsyncDeactivate
            // completes without faulting or being cancelled.
            Task.Factory.StartNew<string>(AsyncDeactivate)
                .ContinueWith(AsyncDeactivateEnd, cancel, TaskContinuationOptions.OnlyOnRanToCompletion,
                    TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion OverRides

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Detaching before any other step makes the handler run once per activation; the
            // Activated handler attaches it again.
            AttemptingDeactivation -= Closing;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Deactivation, "ZonesDetailedGridViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
                // Reverts the zone name if it is in error; exceptions are logged and rethrown.
                ZoneData.RevertNameIfError();
                Logger.TraceExitMethod(Logger.ScreenType.Deactivation, "ZonesDetailedGridViewModel", "Closing(Object ^sender,DeactivationEventArgs ^closing )");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Error, "ZonesDetailedGridViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }

    /// <summary>
    /// Message wrapping a P25TrunkSystem; the property is excluded from YAML and, unlike the other
    /// payloads here, can be reassigned.
    /// </summary>
    public class P25TrunkSysChangedEventAggregator
    {
        private P25TrunkSystem _p25System;

        public P25TrunkSysChangedEventAggregator(P25TrunkSystem p25System)
        {
            _p25System = p25System;
        }

        #region Properties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25TrunkSystem P25System
        {
            get
            {
                return _p25System;
            }
            set
            {
                _p25System = value;
            }
        }
        #endregion Properties
    }

    public class CustomScanChannelEventAggregator
    {
        private object _customScan;
        private bool _toRemoveError;

        /// <summary>
        /// Carries a custom scan object with a flag; the single-argument constructor leaves
        /// ToRemoveError at its default of false.
        /// </summary>
        public CustomScanChannelEventAggregator(object customScancha, bool toRemoveError)
        {
            _customScan = customScancha;
            _toRemoveError = toRemoveError;
        }

        public CustomScanChannelEventAggregator(object customScancha)
        {
            _customScan = customScancha;
        }
        public object CustomScan
        {
            get
            {
                return _customScan;
            }
        }

        public bool ToRemoveError
        {
            get
            {
                return _toRemoveError;
            }
        }
    }

    public class CustomScanReferenceEventAggregator
    {
        private object _systemchannel;
        private object _oldsystemchannel;
        private bool _toRemoveError;

        /// <summary>
        /// This constructor leaves OldSystemchannel null, and the one below leaves ToRemoveError
        /// false, so readers can tell the two uses apart by which value is set.
        /// </summary>
        public CustomScanReferenceEventAggregator(object systemchannel, bool toRemoveError)
        {
            _systemchannel = systemchannel;
            _toRemoveError = toRemoveError;
        }

        public CustomScanReferenceEventAggregator(object systemchannel, object oldsystemchannel)
        {
            _systemchannel = systemchannel;
            _oldsystemchannel = oldsystemchannel;
        }
        public object Systemchannel
        {
            get
            {
                return _systemchannel;
            }
        }

        public object OldSystemchannel
        {
            get
            {
                return _oldsystemchannel;
            }
        }

        public bool ToRemoveError
        {
            get
            {
                return _toRemoveError;
            }
        }
    }

    /// <summary>
    /// Has no members, so only the type of the message carries meaning.
    /// </summary>
    public class ESKAfterHiddingSystem
    {
        public ESKAfterHiddingSystem()
        { 
        }
    }
}
