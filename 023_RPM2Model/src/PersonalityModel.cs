/*
 * Holds one radio personality as an in-memory tree: zones with their knobs, systems, sets with
 * their channels or groups, option models keyed by ViewModelEnum, and list models keyed by
 * ModelListType. Most additions, duplicates and removals go through CreateElementModel,
 * DuplicateElementModel and RemoveElementModel. These hand out RefIDs from one shared counter,
 * give names that are unique within the target collection, and clear an element's recorded errors
 * when it is removed. Assigning ZonesList, SystemsList, SetList, OptionsList or ListList
 * re-attaches every element to this model, calls AssignReferenceOnID and the business rules, and
 * raises the counter past every RefID seen. Validation errors are kept per element in ListOfError,
 * and the Raise methods route each add or remove to one of two event pairs depending on the
 * duplicating, deleting and isErrorUIUpdateNeeded flags. Messages from the personality event
 * aggregator become EFBChanged and RadioChanged events.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Yaml.Serialization;

namespace RPM2_Model
{
#pragma warning disable CS0618 
    /// <summary>
    /// Implementing Caliburn.Micro's IHandle lets the aggregator deliver
    /// IAddedRadioBandSplitDefinitionsViewModel messages to Handle, but only after the
    /// PersonalityEventAggregator setter has subscribed this instance.
    /// </summary>
    public class PersonalityModel : IPersonalityModel, IHandle<IAddedRadioBandSplitDefinitionsViewModel>
    {
        #region CommonDelegates

        #region IsPersOpenInprogress
        /// <summary>
        /// Static, so one value is shared by every PersonalityModel in the process rather than
        /// belonging to the personality being edited.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static bool IsPersOpenInprogress;

        public static bool IsPersTimeLogging = false;
        #endregion

        #endregion

        #region CommonVariables

        /// <summary>
        /// Static like the flags above, so setting it for one personality sets it for all of them.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static bool IsFromWrite = false;

        #endregion

        private string _persName;
        /// <summary>
        /// Top-level zones, each a ZoneModel that owns its knobs in KnobList; the ZonesList setter
        /// rebuilds this collection ordered by SerializedIndex.
        /// </summary>
        private ObservableCollection<DataElementModel> _zonesList;
        private ObservableCollection<DataElementModel> _systemsList;
        private ObservableCollection<DataElementModel> _setsList;
        /// <summary>
        /// At most one option model per ViewModelEnum key; CreateOption returns the existing entry
        /// instead of adding a second one, and GetOption returns null for keys not yet created.
        /// </summary>
        private Dictionary<ViewModelEnum, DataElementModel> _optionsList;
        /// <summary>
        /// At most one list model per ModelListType; entries added through CreateListElementModel
        /// or the ListList setter are also appended to _listsCollection, so the two stay in step.
        /// </summary>
        private Dictionary<ModelListType, DataElementModel> _listList;
        private bool _isGlobalPage = false;
        /// <summary>
        /// Passed to CommonFunctionalities.GetUniqueName as 8 minus the default name's length when
        /// naming new top-level or child elements; for example, a default name "Zone" passes 4.
        /// </summary>
        const int defaultNameLength = 8;
        /// <summary>
        /// Used the same way as defaultNameLength, but only when a duplicated list item or
        /// unlicensed network sits under a SITEALIAS list; for example, a default "Site" passes 12.
        /// </summary>
        const int defaultChildNameLength = 16;
        /// <summary>
        /// Privilege value handed to AACUtility.CheckP25NetworkPrivilegeModel in GetNetworks when
        /// deciding whether a P25 network entry is editable.
        /// </summary>
        const int p25wanPrivilege = 1;
        private IRPMEventAggregator _personalityEventAggregator;
        /// <summary>
        /// Stays null until ListOfError is first read, which creates it on demand.
        /// </summary>
        private Dictionary<IDataElementModel, List<ErrorPanelFields>> _listOfError = null;
        private bool _isEventAggNeeded = true;
        private bool _isEventAttached = false;
        /// <summary>
        /// When false, RaiseAddErrorDetails and RaiseRemoveError send errors to AddErrorToList and
        /// RemoveErrorFromList instead of ErrorAdded and ErrorRemoved.
        /// </summary>
        public bool isErrorUIUpdateNeeded = true;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler<ErrorPanelArgs> ErrorAdded;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler<ErrorPanelArgs> ErrorRemoved;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler<ErrorPanelArgs> RemoveErrorFromList;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler<ErrorPanelArgs> AddErrorToList;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler<ErrorPanelArgs> UpdateErrorList;
        public bool IsEventAttached { get { return _isEventAttached; } set { _isEventAttached = value; } }
        public bool IsEventAggNeeded { get { return _isEventAggNeeded; } set { _isEventAggNeeded = value; } }

        private bool _isOldPers;
        private ObservableCollection<object> _selectedSystems;
        private ObservableCollection<object> _selectedSets;
        private SystemsListModel _systemsModel;
        /// <summary>
        /// Highest RefID handed out or seen while loading collections. CreateRefID pre-increments
        /// it, so if loaded elements carry RefIDs 3, 7 and 5, the counter becomes 7 and the next
        /// new element gets 8.
        /// </summary>
        private int refID;
        /// <summary>
        /// Flat view of the option models; the OptionsList setter appends to it and the
        /// OptionsCollection getter replaces it with a copy sorted by ElementName.
        /// </summary>
        private ObservableCollection<OptionsBase> _optionsCollection;
        private ObservableCollection<ListBaseModel> _listsCollection;
        /// <summary>
        /// Maps each element to the errors currently recorded for it. Keys are element instances,
        /// so a duplicate gets its own entry only through CopyErrors or later validation.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<IDataElementModel, List<ErrorPanelFields>> ListOfError
        {
            // Creates the dictionary on first read, so callers never see null even after the
            // setter has been given null.
            get
            {
                if (_listOfError == null)
                {
                    _listOfError = new Dictionary<IDataElementModel, List<ErrorPanelFields>>();
                }
                return _listOfError;
            }
            set { _listOfError = value; }
        }

        /// <summary>
        /// True when any recorded error still points at an element, or a child element, whose
        /// HasError flag is set. Entries whose models have since cleared HasError do not count.
        /// </summary>
        public bool HasErrorForCurrentRadio()
        {
            return ListOfError.Any(a => a.Value.Any(b => (b.ErrObject as DataElementModel).HasError || (b.ErrChildObject != null && (b.ErrChildObject as DataElementModel).HasError)));
        }

        public bool RefreshActiveScreen = false;
        /// <summary>
        /// Set to true around RemoveError calls on delete paths so that RaiseRemoveError forwards
        /// the removal to RemoveErrorFromList even when nothing was removed from ListOfError.
        /// </summary>
        public bool isFromDelete = false;
        /// <summary>
        /// True while a set or list is being emptied one child at a time, so RemoveChannel and
        /// RemoveListItems skip revalidating the parent after each removal.
        /// </summary>
        public bool isFromDeleteSet = false;
        public bool _errorPannelIsPinned = false;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler EFBChanged;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler RadioChanged;

        public bool ErrorPannelIsPinned
        {
            get { return _errorPannelIsPinned; }
            set { _errorPannelIsPinned = value; }
        }

        /// <summary>
        /// Records the error under its sender, creating the sender's list on first use, then raises
        /// exactly one event. A sender that is not a DataElementModel becomes a null key, and the
        /// dictionary throws on it.
        /// </summary>
        internal void RaiseAddErrorDetails(object sender, ErrorPanelFields error)
        {
            DataElementModel model = sender as DataElementModel;
            ErrorPanelArgs args = new ErrorPanelArgs { ErrorsPanel = error };
            // The indexer is used instead of Add, so a sender already present keeps its list and
            // the new error is appended to it.
            if (!ListOfError.ContainsKey(model))
            {
                ListOfError[model] = new List<ErrorPanelFields>();
            }
            ListOfError[model].Add(error);
            // Errors raised during duplication go to AddErrorToList before the
            // isErrorUIUpdateNeeded check, so a duplicating element never triggers ErrorAdded even
            // when UI updates are wanted.
            if (model.IsDuplicating == true && AddErrorToList != null)
            {
                AddErrorToList(sender, args);
            }
            else if (isErrorUIUpdateNeeded == false && AddErrorToList != null)
            {
                AddErrorToList(sender, args);
            }
            else if (ErrorAdded != null)
            {
                ErrorAdded(sender, args);
            }
        }

        /// <summary>
        /// Passes the error, or null when none is given, straight to UpdateErrorList; nothing is
        /// recorded or removed in ListOfError.
        /// </summary>
        internal void RaiseUpdateErrorDetails(object sender, ErrorPanelFields error = null)
        {
            ErrorPanelArgs args = new ErrorPanelArgs { ErrorsPanel = error };
            if (UpdateErrorList != null)
            {
                UpdateErrorList(sender, args);
            }
        }

        /// <summary>
        /// Removes from the sender's list only the first recorded error whose Field matches, then
        /// chooses which removal event to raise. isRemoved records whether anything was actually
        /// taken out.
        /// </summary>
        internal void RaiseRemoveError(object sender, ErrorPanelFields error)
        {
            bool isRemoved = false;
            DataElementModel model = sender as DataElementModel;
            ErrorPanelArgs args = new ErrorPanelArgs();

            args.ErrorsPanel = error;

            if (ListOfError.ContainsKey(model))
            {
                // Matching is on Field alone, so two recorded errors for the same field are
                // cleared one per call.
                var item = ListOfError[model].Where(a => a.Field == error.Field);
                if (item != null && item.Count() > 0)
                {
                    isRemoved = ListOfError[model].Remove(item.First());
                }
            }

            // Deletion paths take this branch even when isRemoved is false, so the error list
            // hears about removals for errors never recorded here.
            if (RemoveErrorFromList != null && isFromDelete == true)
            {
                RemoveErrorFromList(sender, args);
            }
            else if ((RemoveErrorFromList != null && (isErrorUIUpdateNeeded == false)) & (isRemoved == true))
            {
                RemoveErrorFromList(sender, args);
            }
            else if (ErrorRemoved != null & (isRemoved == true))
            {
                ErrorRemoved(sender, args);
            }

            // This check runs on its own after the branches above. When
            // CommonFunctionalities.UIUpdateRequired is set and an error was removed, ErrorRemoved
            // is raised here as well, so a handler can receive it twice.
            if (ErrorRemoved != null & (isRemoved == true) & (CommonFunctionalities.UIUpdateRequired))
            {
                ErrorRemoved(sender, args);
            }
        }

        /// <summary>
        /// Builds empty collections and a SystemsListModel that is not placed in any list. Because
        /// refID starts at 0, that model takes RefID 1 and elements created later start at 2.
        /// </summary>
        public PersonalityModel()
        {
            _zonesList = new ObservableCollection<DataElementModel>();
            _systemsList = new ObservableCollection<DataElementModel>();
            _setsList = new ObservableCollection<DataElementModel>();
            _optionsList = new Dictionary<ViewModelEnum, DataElementModel>();
            _listList = new Dictionary<ModelListType, DataElementModel>();
            // CreateElementModel receives a null list, so no unique name is assigned and the model
            // is kept only in _systemsModel.
            _systemsModel = CreateElementModel<SystemsListModel>(null, this, "") as SystemsListModel;
            _systemsModel.ValidateSystem();
            _selectedSystems = new ObservableCollection<object>();
            _selectedSets = new ObservableCollection<object>();
            _optionsCollection = new ObservableCollection<OptionsBase>();
            _listsCollection = new ObservableCollection<ListBaseModel>();
        }

        /// <summary>
        /// Goes through the PersonalityEventAggregator setter, so the new model is subscribed for
        /// messages as soon as it is built.
        /// </summary>
        public PersonalityModel(IRPMEventAggregator eventAggregator)
            : this()
        {
            PersonalityEventAggregator = eventAggregator;
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystems
        {
            get { return _selectedSystems; }
            set { _selectedSystems = value; }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSets
        {
            get { return _selectedSets; }
            set { _selectedSets = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PersonalityName
        {
            get
            {
                return _persName;
            }

            set
            {
                _persName = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public IRPMEventAggregator PersonalityEventAggregator
        {
            get
            {
                return this._personalityEventAggregator;
            }
            // Unsubscribes from the previous aggregator before subscribing to the new one, so
            // replacing it never leaves this model receiving messages twice. Assigning null only
            // unsubscribes.
            set
            {
                if (this._personalityEventAggregator != null)
                {
                    this._personalityEventAggregator.Unsubscribe(this);
                }
                this._personalityEventAggregator = value;
                if (this._personalityEventAggregator != null)
                {
                    this._personalityEventAggregator.Subscribe(this);
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public IAACUtility AACUtility { get; set; }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IVoiceAnnunciationUtility VoiceAnnunciationUtility { get; set; }

        #region IPersonality

        #region SerializationProperties
        [CompareProperty("Name")]
        public string Name { get; set; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public IGlobalSetsPersonality GlobalSets { get; set; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsOldPers
        {
            get { return _isOldPers; }
            set { this._isOldPers = value; }
        }
        #endregion

        #region GlobalPage

        public bool IsGlobalPage
        {
            get { return _isGlobalPage; }
            set { _isGlobalPage = value; }
        }
        #endregion
        #region Zone

        [CompareNodeItem("ZONES", true, "", 1, "Name", false)]
        [CompareNodeItemData("", "")]
        public ObservableCollection<DataElementModel> ZonesList
        {
            get
            {
                return _zonesList;
            }
            // Rebinds loaded zones: each zone and its knobs get this model as owner, their
            // references are assigned, and rules run. The zone's aggregator and voice annunciation
            // utility are copied from this model, so assign those before this property.
            set
            {
                // value must not be null. Zones are re-sorted by SerializedIndex so their order
                // follows the stored index rather than the order they arrived in.
                _zonesList = new ObservableCollection<DataElementModel>(value.OrderBy(a => a.SerializedIndex));
                foreach (var item in _zonesList)
                {
                    ZoneModel zone = item as ZoneModel;
                    zone.CurrentPersonalityModel = this;
                    if (zone != null)
                    {
                        zone.ZoneEventAggregator = item.CurrentPersonalityModel.PersonalityEventAggregator;
                        zone.VoiceAnnunciationUtility = item.CurrentPersonalityModel.VoiceAnnunciationUtility;
                    }
                    // The zone resolves its references and runs its rules before its knobs are
                    // touched, so knob rules below already see a rebound parent.
                    zone.AssignReferenceOnID();
                    zone.RunBusinessRule();
                    // First pass: every knob gets its owner, its parent zone and its references,
                    // and raises the RefID counter, before any knob rule runs in the second pass.
                    foreach (var internalItem in zone.KnobList)
                    {
                        internalItem.CurrentPersonalityModel = this;
                        internalItem.ParentModel = zone;
                        internalItem.AssignReferenceOnID();
                        refID = refID > internalItem.RefID ? refID : internalItem.RefID;
                    }

                    // Rules run only once every knob of the zone is rebound, so a rule that looks
                    // at sibling knobs finds them attached.
                    foreach (var internalItem in zone.KnobList)
                    {
                        internalItem.RunBusinessRule();
                    }

                    item.ValidateChildElementsForParent();
                    refID = refID > item.RefID ? refID : item.RefID;
                }
                // Zones may refer to systems, so after loading zones each system's four option
                // models (portable and mobile, options 1 and 2) re-run AssignReferenceOnID against
                // the now-current zones.
                if (_systemsList != null)
                {
                    foreach (var item in _systemsList)
                    {
                        (item as SystemModel).PortOpt1.AssignReferenceOnID();
                        (item as SystemModel).PortOpt2.AssignReferenceOnID();
                        (item as SystemModel).MobOpt1.AssignReferenceOnID();
                        (item as SystemModel).MobOpt2.AssignReferenceOnID();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps elements whose runtime type can accept a T, not elements that are a T. Asking for
        /// a base class such as DataElementModel therefore matches no concrete zone, so callers
        /// should ask for the concrete type.
        /// </summary>
        public List<T> GetZones<T>()
        {
            return _zonesList.Where(a => a.GetType().IsAssignableFrom(typeof(T))).Cast<T>().ToList();
        }

        public ZoneModel AddZone<classType>(string zoneDefaultName = "") where classType : DataElementModel, new()
        {
            return AddZone<classType>(zoneDefaultName, true);
        }
        /// <summary>
        /// CreateElementModel adds the zone straight to _zonesList and names it uniquely from the
        /// default name. Passing runBusinessRule as false leaves both the rules and the child
        /// validation to the caller.
        /// </summary>
        public ZoneModel AddZone<classType>(string zoneDefaultName = "", bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var newZone = CreateElementModel<classType>(_zonesList, this, zoneDefaultName) as ZoneModel;
            if (runBusinessRule)
            {
                newZone.RunBusinessRule();
                newZone.ValidateChildElementsForParent();
            }
            return newZone;
        }

        /// <summary>
        /// The zone is cloned into _zonesList with a fresh RefID and a unique name, its KnobList is
        /// replaced with an empty collection, and each source knob is duplicated into it.
        /// IsDuplicating stays true on the zone until the end, so errors raised meanwhile go to
        /// AddErrorToList.
        /// </summary>
        public ZoneModel DuplicateZone<classType>(DataElementModel source, string zoneDefaultName = "", bool isImport = false) where classType : DataElementModel
        {
            var newZone = DuplicateElementModel<classType>(_zonesList, source, this, false, zoneDefaultName) as ZoneModel;
            var templateZone = source as ZoneModel;
            // Starting from an empty list means every knob in the new zone comes from
            // DuplicateKnob, with its own RefID and this zone as parent.
            newZone.KnobList = new ObservableCollection<ChildDataElementModel>();
            foreach (var childElement in templateZone.KnobList)
            {
                DuplicateKnob<ChildDataElementModel>(newZone, childElement, isImport);
            }

            // An import re-runs the rules to produce errors; an in-place duplicate copies the
            // source's recorded errors, so the copy shows the same problems without being
            // revalidated.
            if (isImport)
            {
                newZone.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, newZone);
            }
            newZone.ValidateChildElementsForParent();
            newZone.IsDuplicating = false;
            return newZone;
        }

        /// <summary>
        /// DuplicateElementModel adds the copy to a local snapshot of childElementList, not to
        /// childElementList itself, so the returned custom scan is not placed in that collection
        /// here. Its channels are duplicated into a fresh ChannelCollections.
        /// </summary>
        public OptionsBase DuplicateCustomScan<classType>(OptionsBase source, ObservableCollection<OptionsBase> childElementList, bool isImport = false, string ListDefaultName = "") where classType : DataElementModel, new()
        {
            ObservableCollection<DataElementModel> list = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var customScan = DuplicateElementModel<classType>(list, source, this, false, ListDefaultName) as CustomScanModel;
            var templateCustomScan = source as CustomScanModel;
            customScan.ChannelCollections = new ObservableCollection<ChildDataElementModel>();
            foreach (var childElement in templateCustomScan.ChannelCollections)
            {
                DuplicateOptionChildElement<ChildDataElementModel>(customScan, childElement, customScan.ChannelCollections, isImport);
            }
            if (isImport)
            {
                customScan.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, customScan);
            }
            customScan.ValidateChildElementsForParent();
            customScan.IsDuplicating = false;
            return customScan;
        }

        public bool RemoveZone<classType>(ZoneModel source) where classType : DataElementModel
        {
            return RemoveZone<classType>(source, false);
        }

        /// <summary>
        /// Knobs are removed one at a time from index 0 until KnobList is empty, so each knob's
        /// errors are cleared and its events unregistered before the zone itself is removed.
        /// </summary>
        public bool RemoveZone<classType>(ZoneModel source, bool isImport) where classType : DataElementModel
        {
            while (source.KnobList.Count > 0)
            {
                RemoveKnob<ChildDataElementModel>(source, source.KnobList[0], isImport);
            }
            return RemoveElementModel<classType>(_zonesList, source, isImport);
        }

        /// <summary>
        /// Every knob is cast to ZoneKnobModel by the foreach, so a knob of any other type stops
        /// the loop with an invalid cast.
        /// </summary>
        public void ValidateZones()
        {
            foreach (ZoneModel zone in ZonesList)
            {
                foreach (ZoneKnobModel knob in zone.KnobList)
                {
                    knob.ValidateSelectedSystem();
                }
            }
        }

        /// <summary>
        /// Does nothing when the custom scan option or its list has not been created. Each custom
        /// scan runs its rules first, then every channel checks the systems it refers to.
        /// </summary>
        public void ValidateCustomScanChannelList()
        {
            CustomScanOptionModel customScanOption = GetOption<CustomScanOptionModel>(ViewModelEnum.CustomScanOption);
            if (customScanOption != null && customScanOption.CustomScanList != null)
            {
                customScanOption.CustomScanList.Cast<CustomScanModel>().ToList().ForEach(x =>
                {
                    x.RunBusinessRule();
                    if (x.ChannelCollections != null && x.ChannelCollections.Count > 0)
                    {
                        x.ChannelCollections.Cast<CustomScanChannelModel>().ToList().ForEach(y =>
                        {
                            y.ValidateSystemsInChannel();
                        });
                    }

                });
            }
        }

        #region Knob

        /// <summary>
        /// Uses the same runtime-type test as GetZones, so ask for the concrete knob type.
        /// </summary>
        public List<T> GetKnob<T>(ZoneModel zone)
        {
            return zone.KnobList.Where(a => a.GetType().IsAssignableFrom(typeof(T))).Cast<T>().ToList();
        }

        public classType AddKnob<classType>(ZoneModel zone) where classType : DataElementModel, new()
        {
            return AddKnob<classType>(zone, true);
        }

        /// <summary>
        /// The snapshot only gives CreateElementModel something to add to; the knob reaches the
        /// zone through the explicit KnobList.Add. No default name is passed, so no unique name is
        /// generated here.
        /// </summary>
        public classType AddKnob<classType>(ZoneModel zone, bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var list = new ObservableCollection<DataElementModel>(zone.KnobList.Cast<DataElementModel>());
            var zoneKnob = CreateElementModel<classType>(list, this) as ChildDataElementModel;
            zoneKnob.ParentModel = zone;
            zone.KnobList.Add(zoneKnob);
            if (runBusinessRule)
            {
                zoneKnob.RunBusinessRule();
            }
            return zoneKnob as classType;
        }

        /// <summary>
        /// The knob is cloned with the zone's IsDuplicating passed as the parent flag, then
        /// explicitly marked as duplicating so that its errors go to AddErrorToList until the end.
        /// Its references are assigned only after it joins KnobList and gets its parent.
        /// </summary>
        public ChildDataElementModel DuplicateKnob<classType>(ZoneModel zone, ChildDataElementModel source, bool isImport = false) where classType : DataElementModel, new()
        {
            var list = new ObservableCollection<DataElementModel>(zone.KnobList.Cast<DataElementModel>());
            var zoneKnob = DuplicateElementModel<classType>(list, source, this, zone.IsDuplicating) as ChildDataElementModel;
            zoneKnob.IsDuplicating = true;
            zone.KnobList.Add(zoneKnob);
            zoneKnob.ParentModel = zone;
            zoneKnob.AssignReferenceOnID();
            if (isImport)
            {
                zoneKnob.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, zoneKnob);
            }
            zoneKnob.IsDuplicating = false;
            return zoneKnob;
        }

        public bool RemoveKnob<classType>(ZoneModel zone, ChildDataElementModel source) where classType : DataElementModel
        {
            return RemoveKnob<classType>(zone, source, false);
        }

        /// <summary>
        /// The real removal is KnobList.Remove; the snapshot, taken beforehand, lets
        /// RemoveElementModel do its error cleanup, revalidation and unregistering. The return
        /// value reflects only the removal from KnobList.
        /// </summary>
        public bool RemoveKnob<classType>(ZoneModel zone, ChildDataElementModel source, bool isImport) where classType : DataElementModel
        {
            var list = new ObservableCollection<DataElementModel>(zone.KnobList.Cast<DataElementModel>());
            bool isRemoved = zone.KnobList.Remove(source);
            RemoveElementModel<classType>(list, source, isImport);
            zone.ValidateChildElementsForParent();
            // Imports skip unregistering events, matching RemoveElementModel, which also leaves
            // events in place when isImport is true.
            if (!isImport)
            {
                source.AsyncUnRegisterEvents();
            }
            return isRemoved;
        }
        #endregion
        #endregion
        #region Keystore
        /// <summary>
        /// Creates the P25 keystore option on first read, so this never returns null unless the
        /// stored entry is of another type.
        /// </summary>
        public P25OTAROptionsModel Keystore
        {
            get
            {
                if (GetOption<P25OTAROptionsModel>(ViewModelEnum.P25KeystoreOption) == null)
                {
                    CreateOption<P25OTAROptionsModel>(ViewModelEnum.P25KeystoreOption);
                }
                return GetOption<P25OTAROptionsModel>(ViewModelEnum.P25KeystoreOption);
            }
        }
        #endregion
        #region System
        /// <summary>
        /// Recreates the systems list model if it was cleared; the constructor already builds one,
        /// so this normally returns that instance.
        /// </summary>
        public SystemsListModel SystemsModel
        {
            get
            {
                if (_systemsModel == null)
                {
                    _systemsModel = CreateElementModel<SystemsListModel>(null, this, "") as SystemsListModel;
                }
                return _systemsModel;
            }
        }


        [CompareNodeItem("SYSTEMS", true, "", 2, "Name", true)]
        [CompareNodeItemData("", "")]
        public ObservableCollection<DataElementModel> SystemsList
        {
            get
            {
                return _systemsList;
            }
            // Rebinds loaded systems in three passes: first every system gets this model as owner,
            // its aggregator and utility, and raises the RefID counter. Then every
            // non-conventional, non-EASYS system resolves references and runs rules. Finally
            // conventional and EASYS systems do the same, and the systems list is validated.
            set
            {
                _systemsList = new ObservableCollection<DataElementModel>(value.OrderBy(a => a.SerializedIndex));

                foreach (var item in _systemsList)
                {
                    item.CurrentPersonalityModel = this;
                    refID = refID > item.RefID ? refID : item.RefID;
                    SystemModel system = item as SystemModel;
                    if (system != null)
                    {
                        system.SystemEventAggregator = item.CurrentPersonalityModel.PersonalityEventAggregator;
                        system.VoiceAnnunciationUtility = item.CurrentPersonalityModel.VoiceAnnunciationUtility;
                    }
                }

                // Every item is cast to SystemModel here, so the collection must hold only
                // SystemModel instances. Conventional and EASYS systems are held back until the
                // next loop, after all other system types have run their rules.
                foreach (var item in _systemsList)
                {
                    if ((item as SystemModel).Type != ModelSystemType.CONVENTIONAL && (item as SystemModel).Type != ModelSystemType.EASYS)
                    {
                        item.AssignReferenceOnID();
                        item.RunBusinessRule();
                    }

                }
                foreach (var item in _systemsList)
                {
                    if ((item as SystemModel).Type == ModelSystemType.CONVENTIONAL || (item as SystemModel).Type == ModelSystemType.EASYS)
                    {
                        item.AssignReferenceOnID();
                        item.RunBusinessRule();
                    }
                }
                // Runs once every system is rebound, so the list-level check sees the complete set
                // of systems.
                _systemsModel.ValidateSystem();
            }
        }

        public List<T> GetSystems<T>()
        {
            return _systemsList.Where(a => a.GetType().IsAssignableFrom(typeof(T))).Cast<T>().ToList();
        }
        /// <summary>
        /// Counts systems of exactly this type; every entry must be a SystemModel for the cast to
        /// succeed.
        /// </summary>
        public int GetSystemCount(ModelSystemType type)
        {
            return _systemsList.Cast<SystemModel>().Count(a => a.Type == type);
        }

        /// <summary>
        /// Counts systems of every other type. For example, with two P25 trunk systems and one
        /// conventional system, asking about CONVENTIONAL returns 2.
        /// </summary>
        public int GetOtherSystemCount(ModelSystemType type)
        {
            int count = 0;
            // Distinct stops an enum value defined under two names from being counted twice.
            foreach (var sysType in (Enum.GetValues(typeof(ModelSystemType)).Cast<ModelSystemType>().Distinct()).Where(w => w != type).ToList())
            {
                count += _systemsList.Cast<SystemModel>().Count(a => a.Type == sysType);
            }
            return count;
        }

        public classType AddSystem<classType>(string systemDefaultName = "") where classType : DataElementModel, new()
        {
            return AddSystem<classType>(systemDefaultName, true);
        }
        /// <summary>
        /// The system is added to _systemsList and named uniquely from the default name; rules run
        /// unless runBusinessRule is false.
        /// </summary>
        public classType AddSystem<classType>(string systemDefaultName = "", bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var newSystem = CreateElementModel<classType>(_systemsList, this, systemDefaultName) as SystemModel;
            if (runBusinessRule)
            {
                newSystem.RunBusinessRule();
            }
            return newSystem as classType;
        }

        /// <summary>
        /// Clones the source into _systemsList with a fresh RefID and resolves its references. For
        /// system types other than MCPTT and BeOn, it then replaces the four portable and mobile
        /// option models with new ones built from the copied values.
        /// </summary>
        public classType DuplicateSystem<classType>(DataElementModel source, string systemDefaultName = "", bool isImport = false) where classType : DataElementModel
        {
            var newSystem = DuplicateElementModel<classType>(_systemsList, source, this, false, systemDefaultName) as SystemModel;
            newSystem.AssignReferenceOnID();
            // The option models are rebuilt from new instances rather than kept as cloned, so the
            // duplicate edits its own option objects. MCPTT and BeOn systems keep whatever Clone
            // produced.
            if (!(newSystem is MCPTTSystemModel) && !(newSystem is BeOnSystemModel))
            {
                // The cloned option is read first, then a fresh model is created with default
                // values named after the new system, and only the opcode, preset zone type, zone,
                // channel group, delay and extra data are carried over.
                var Opt1 = newSystem.PortOpt1;
                newSystem.PortOpt1 = CreateElementModel<EclipseProgrammableModel>(null, newSystem.CurrentPersonalityModel, newSystem.ElementName) as EclipseProgrammableModel;
                newSystem.PortOpt1.SetDefaultValuesForSystem(newSystem.ElementName, "Portable Radio Opt 1");
                newSystem.PortOpt1.SelectedOpcode = Opt1.SelectedOpcode;
                newSystem.PortOpt1.SelectedPresetSysZoneType = Opt1.SelectedPresetSysZoneType;
                newSystem.PortOpt1.SelectedSysZone = Opt1.SelectedSysZone;
                newSystem.PortOpt1.SelectedSysZoneChannelGroup = Opt1.SelectedSysZoneChannelGroup;
                newSystem.PortOpt1.Delay = Opt1.Delay;
                newSystem.PortOpt1.ExtraData = Opt1.ExtraData;
                newSystem.PortOpt1.CurrentPersonalityModel = newSystem.CurrentPersonalityModel;
                newSystem.PortOpt1.ParentModel = newSystem;
                newSystem.PortOpt1.RunBusinessRule();

                var Opt2 = newSystem.PortOpt2;
                newSystem.PortOpt2 = CreateElementModel<EclipseProgrammableModel>(null, newSystem.CurrentPersonalityModel, newSystem.ElementName) as EclipseProgrammableModel;
                newSystem.PortOpt2.SetDefaultValuesForSystem(newSystem.ElementName, "Portable Radio Opt 2");
                newSystem.PortOpt2.SelectedOpcode = Opt2.SelectedOpcode;
                newSystem.PortOpt2.SelectedPresetSysZoneType = Opt2.SelectedPresetSysZoneType;
                newSystem.PortOpt2.SelectedSysZone = Opt2.SelectedSysZone;
                newSystem.PortOpt2.SelectedSysZoneChannelGroup = Opt2.SelectedSysZoneChannelGroup;
                newSystem.PortOpt2.Delay = Opt2.Delay;
                newSystem.PortOpt2.ExtraData = Opt2.ExtraData;
                newSystem.PortOpt2.CurrentPersonalityModel = newSystem.CurrentPersonalityModel;
                newSystem.PortOpt2.ParentModel = newSystem;
                newSystem.PortOpt2.RunBusinessRule();

                var MobOpt1 = newSystem.MobOpt1;
                newSystem.MobOpt1 = CreateElementModel<EclipseProgrammableMobileModel>(null, newSystem.CurrentPersonalityModel, newSystem.ElementName) as EclipseProgrammableMobileModel;
                newSystem.MobOpt1.SetDefaultValuesForSystem(newSystem.ElementName, "Mobile Radio Opt 1");
                newSystem.MobOpt1.SelectedOpcode = MobOpt1.SelectedOpcode;
                newSystem.MobOpt1.SelectedPresetSysZoneType = MobOpt1.SelectedPresetSysZoneType;
                newSystem.MobOpt1.SelectedSysZone = MobOpt1.SelectedSysZone;
                newSystem.MobOpt1.SelectedSysZoneChannelGroup = MobOpt1.SelectedSysZoneChannelGroup;
                newSystem.MobOpt1.Delay = MobOpt1.Delay;
                newSystem.MobOpt1.ExtraData = MobOpt1.ExtraData;
                newSystem.MobOpt1.CurrentPersonalityModel = newSystem.CurrentPersonalityModel;
                newSystem.MobOpt1.ParentModel = newSystem;
                newSystem.MobOpt1.RunBusinessRule();

                var MobOpt2 = newSystem.MobOpt2;
                newSystem.MobOpt2 = CreateElementModel<EclipseProgrammableMobileModel>(null, newSystem.CurrentPersonalityModel, newSystem.ElementName) as EclipseProgrammableMobileModel;
                newSystem.MobOpt2.SetDefaultValuesForSystem(newSystem.ElementName, "Mobile Radio Opt 2");
                newSystem.MobOpt2.SelectedOpcode = MobOpt2.SelectedOpcode;
                newSystem.MobOpt2.SelectedPresetSysZoneType = MobOpt2.SelectedPresetSysZoneType;
                newSystem.MobOpt2.SelectedSysZone = MobOpt2.SelectedSysZone;
                newSystem.MobOpt2.SelectedSysZoneChannelGroup = MobOpt2.SelectedSysZoneChannelGroup;
                newSystem.MobOpt2.Delay = MobOpt2.Delay;
                newSystem.MobOpt2.ExtraData = MobOpt2.ExtraData;
                newSystem.MobOpt2.CurrentPersonalityModel = newSystem.CurrentPersonalityModel;
                newSystem.MobOpt2.ParentModel = newSystem;
                newSystem.MobOpt2.RunBusinessRule();
            }

            // An import re-runs the system's rules; an in-place duplicate copies the source's
            // recorded errors instead.
            if (isImport)
            {
                newSystem.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, newSystem);
            }
            newSystem.IsDuplicating = false;
            return newSystem as classType;
        }

        /// <summary>
        /// Fire-and-forget wrapper: it returns at the first await, so the caller cannot wait for
        /// the rule to finish.
        /// </summary>
        private static async void AsyncRunBusinessRule(DataElementModel element)
        {
            await AwaitRunBusinessRule(element);
        }

        /// <summary>
        /// Runs the element's rules on a thread-pool thread, so any rule work that touches UI-bound
        /// collections happens off the calling thread.
        /// </summary>
        public static async Task AwaitRunBusinessRule(DataElementModel element)
        {
            await Task.Run(() =>
            {
                element.RunBusinessRule();
            });
        }

        /// <summary>
        /// After removal the systems list model is validated again, so list-level checks reflect
        /// the reduced set of systems.
        /// </summary>
        public bool RemoveSystem<classType>(DataElementModel source, bool isImport) where classType : DataElementModel
        {
            var isRemoved = RemoveElementModel<classType>(_systemsList, source, isImport);
            _systemsModel.ValidateSystem();
            return isRemoved;
        }

        public bool RemoveSystem<classType>(DataElementModel source) where classType : DataElementModel
        {
            var isRemoved = RemoveElementModel<classType>(_systemsList, source);
            _systemsModel.ValidateSystem();
            return isRemoved;
        }

        /// <summary>
        /// Adds a new child to a system's collection through a snapshot for the RefID, then adds it
        /// to the real collection. No name is generated and no rules run here.
        /// </summary>
        public ChildDataElementModel AddCollections<classType>(SystemModel system, ObservableCollection<ChildDataElementModel> childElementList) where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = CreateElementModel<classType>(subList, this) as ChildDataElementModel;
            childElement.ParentModel = system;
            childElementList.Add(childElement);
            return childElement;
        }

        /// <summary>
        /// The child is removed from the real collection before the snapshot is taken, so the
        /// snapshot no longer holds it; RemoveElementModel is still called for its error cleanup
        /// and revalidation.
        /// </summary>
        public bool RemoveChildElement<classType>(ChildDataElementModel source, ObservableCollection<ChildDataElementModel> childElementList) where classType : DataElementModel
        {
            var isRemoved = childElementList.Remove(source);
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            RemoveElementModel<classType>(subList, source);
            return isRemoved;
        }

        /// <summary>
        /// Always copies the source's recorded errors; unlike the other duplicate methods there is
        /// no import path that re-runs rules.
        /// </summary>
        public ChildDataElementModel DuplicateChildElement<classType>(SystemModel system, ChildDataElementModel source, ObservableCollection<ChildDataElementModel> childElementList) where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = DuplicateElementModel<classType>(subList, source, this, system.IsDuplicating) as ChildDataElementModel;
            childElement.ParentModel = system;
            childElementList.Add(childElement);
            CopyErrors(source, childElement);
            childElement.IsDuplicating = false;
            return childElement;
        }

        /// <summary>
        /// Lists only these seven system types, in this order; system types not named here, such as
        /// MCPTT, are left out.
        /// </summary>
        public List<DataElementModel> GetOverAllSystems()
        {
            return GetSystems<EDACSSystemModel>().Cast<DataElementModel>().Concat(GetSystems<BeOnSystemModel>()).Concat(GetSystems<ConvSystemModel>()).Concat(GetSystems<P25ConvSystemModel>()).Concat(GetSystems<P25TrunkSystemModel>()).Concat(GetSystems<EDACSIPSystemModel>()).Concat(GetSystems<OpenSkySystemModel>()).ToList<DataElementModel>();
        }

        #endregion

        #region Set

        [CompareNodeItem("SETS", true, "", 3, "Name", false)]
        [CompareNodeItemData("", "")]
        public ObservableCollection<DataElementModel> SetList
        {
            get
            {
                return _setsList;
            }
            // Rebinds loaded sets: each set is re-owned, resolves references and runs rules, and
            // then its channels or groups are rebound in two passes. The set's own rules therefore
            // run before its children are re-attached.
            set
            {
                _setsList = new ObservableCollection<DataElementModel>(value.OrderBy(a => a.SerializedIndex));
                foreach (var set in _setsList)
                {
                    DataElementModel element = set;
                    SetModel scanList = element as SetModel;
                    scanList.CurrentPersonalityModel = this;
                    set.AssignReferenceOnID();
                    set.RunBusinessRule();
                    // First pass: each child gets its owner, its parent set and its references,
                    // raises the RefID counter, and, when it is a SetChildItemBase, receives this
                    // model's aggregator and voice annunciation utility.
                    foreach (var internalElement in scanList.ListOfChannelOrGroup)
                    {
                        internalElement.CurrentPersonalityModel = this;
                        internalElement.ParentModel = scanList;
                        internalElement.AssignReferenceOnID();
                        refID = refID > internalElement.RefID ? refID : internalElement.RefID;

                        SetChildItemBase item = internalElement as SetChildItemBase;
                        if (item != null)
                        {
                            item.SetEventAggregator = internalElement.CurrentPersonalityModel.PersonalityEventAggregator;
                            item.VoiceAnnunciationUtility = internalElement.CurrentPersonalityModel.VoiceAnnunciationUtility;
                        }
                    }

                    // Second pass: rules and ChangePropertyValues run only after every child of
                    // the set is rebound.
                    foreach (var internalElement in scanList.ListOfChannelOrGroup)
                    {
                        internalElement.RunBusinessRule();
                        internalElement.ChangePropertyValues();

                    }

                    set.ValidateChildElementsForParent();
                    // The set's type is recognised by the text its ToString returns. For
                    // individual-call sets, only the first child's unit ID is checked.
                    if (set.ToString() == "RPM2_Model.IndividualCallSetModel")
                    {
                        IndividualCallSetModel individual = set as IndividualCallSetModel;
                        if (individual != null && individual.ListOfChannelOrGroup.Count > 0)
                        {
                            (individual.ListOfChannelOrGroup[0] as IndividualCallModel).ValidateUnitIdForOpenPers();
                        }
                    }
                    // The set's own RefID is included last, after those of its children.
                    refID = refID > set.RefID ? refID : set.RefID;
                }
            }
        }
        public List<T> GetSets<T>()
        {
            return _setsList.Where(a => a.GetType().IsAssignableFrom(typeof(T))).Cast<T>().ToList();
        }

        /// <summary>
        /// Every set must be a SetModel for the cast to succeed; counts sets whose Type equals the
        /// given value.
        /// </summary>
        public int GetSetsCount(ModelSetType type)
        {
            return _setsList.Cast<SetModel>().Count(a => a.Type == type);
        }

        public SetModel AddSet<classType>(string systemDefaultName = "") where classType : DataElementModel, new()
        {
            return AddSet<classType>(systemDefaultName, true);
        }

        /// <summary>
        /// Adds the set to _setsList with a unique name and, unless told otherwise, runs its rules
        /// and child validation.
        /// </summary>
        public SetModel AddSet<classType>(string systemDefaultName = "", bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var scanList = CreateElementModel<classType>(_setsList, this, systemDefaultName) as SetModel;
            if (runBusinessRule)
            {
                scanList.RunBusinessRule();
                scanList.ValidateChildElementsForParent();
            }

            return scanList;
        }
        /// <summary>
        /// Clones the set into _setsList and duplicates each channel or group into a fresh list.
        /// Channel references are reassigned before the set's own references, so both point into
        /// the copy.
        /// </summary>
        public SetModel DuplicateSet<classType>(SetModel source, string systemDefaultName = "", bool isImport = false) where classType : DataElementModel
        {
            var scanList = DuplicateElementModel<classType>(_setsList, source, this, false, systemDefaultName) as SetModel;
            var template = source;
            scanList.ListOfChannelOrGroup = new ObservableCollection<ChildDataElementModel>();
            foreach (var channel in template.ListOfChannelOrGroup)
            {
                DuplicateChannel<ChildDataElementModel>(scanList, channel, isImport);
            }

            // Must follow the channel loop, since it works on the duplicated channels now in
            // ListOfChannelOrGroup.
            scanList.AssignDuplicateChannelReference();
            scanList.AssignReferenceOnID();

            if (isImport)
            {
                scanList.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, scanList);
            }

            // Child validation runs here only for an empty source set; otherwise it is left to the
            // duplicated channels.
            if (template.ListOfChannelOrGroup.Count == 0)
                scanList.ValidateChildElementsForParent();
            scanList.IsDuplicating = false;
            // Both dates are stamped with the current local time as short date, two spaces and
            // short time, in the current culture's format.
            scanList.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
            scanList.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

            return scanList;
        }

        public bool RemoveSet<classType>(SetModel source) where classType : DataElementModel
        {
            return RemoveSet<classType>(source, false);
        }
        /// <summary>
        /// Children are removed from index 0 until the set is empty. isFromDeleteSet is held true
        /// meanwhile so RemoveChannel does not revalidate a set that is being discarded; it is
        /// reset before the set itself is removed.
        /// </summary>
        public bool RemoveSet<classType>(SetModel source, bool isImport) where classType : DataElementModel
        {
            {
                while (source.ListOfChannelOrGroup.Count > 0)
                {
                    isFromDeleteSet = true;
                    RemoveChannel<ChildDataElementModel>(source, source.ListOfChannelOrGroup[0]);
                }
            }
            isFromDeleteSet = false;
            return RemoveElementModel<classType>(_setsList, source, isImport);
        }

        #region Validations
        /// <summary>
        /// Removes the first set with this exact name, or does nothing when none matches. Here
        /// isFromDeleteSet is not set, so the set is revalidated after every channel removal.
        /// </summary>
        public void RemoveSet<classType>(string setName) where classType : DataElementModel
        {
            SetModel set = null;
            if (_setsList.Count > 0)
            {
                set = _setsList.Where(a => a.Name == setName).FirstOrDefault() as SetModel;
            }
            if (set != null)
            {
                while (set.ListOfChannelOrGroup.Count > 0)
                {
                    RemoveChannel<ChildDataElementModel>(set, set.ListOfChannelOrGroup[0]);
                }
                RemoveElementModel<classType>(_setsList, set);
            }
        }
        #endregion
        #region Channel

        public List<T> GetChannelsOrGroups<T>(SetModel set)
        {
            return set.ListOfChannelOrGroup.Where(a => a.GetType().IsAssignableFrom(typeof(T))).Cast<T>().ToList();
        }

        public classType AddChannel<classType>(SetModel set) where classType : DataElementModel, new()
        {
            return AddChannel<classType>(set, true);
        }
        /// <summary>
        /// The channel reaches the set through ListOfChannelOrGroup.Add; the snapshot only serves
        /// CreateElementModel. No name is generated.
        /// </summary>
        public classType AddChannel<classType>(SetModel set, bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var list = new ObservableCollection<DataElementModel>(set.ListOfChannelOrGroup.Cast<DataElementModel>());
            var channel = CreateElementModel<classType>(list, this) as ChildDataElementModel;
            channel.ParentModel = set;
            set.ListOfChannelOrGroup.Add(channel);
            if (runBusinessRule)
            {
                channel.RunBusinessRule();
            }
            return channel as classType;
        }

        /// <summary>
        /// The copy is marked as duplicating from creation until the end, so errors raised while it
        /// is added are routed to AddErrorToList.
        /// </summary>
        public ChildDataElementModel DuplicateChannel<classType>(SetModel set, ChildDataElementModel source, bool isImport = false) where classType : DataElementModel, new()
        {
            var list = new ObservableCollection<DataElementModel>(set.ListOfChannelOrGroup.Cast<DataElementModel>());
            var channel = DuplicateElementModel<classType>(list, source, this, set.IsDuplicating) as ChildDataElementModel;
            channel.IsDuplicating = true;
            set.ListOfChannelOrGroup.Add(channel);
            channel.ParentModel = set;
            if (isImport)
            {
                channel.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, channel);
            }
            channel.IsDuplicating = false;
            return channel;
        }

        /// <summary>
        /// The snapshot is taken before removal, so RemoveElementModel finds the channel in it and
        /// clears its errors. The return value reflects the real removal from the set.
        /// </summary>
        public bool RemoveChannel<classType>(SetModel set, ChildDataElementModel source) where classType : DataElementModel
        {
            var list = new ObservableCollection<DataElementModel>(set.ListOfChannelOrGroup.Cast<DataElementModel>());
            bool isRemoved = set.ListOfChannelOrGroup.Remove(source);
            RemoveElementModel<classType>(list, source);
            // While a whole set is being emptied, per-channel validation is skipped to avoid
            // revalidating after each child.
            if (!isFromDeleteSet)
            {
                set.ValidateChildElementsForParent();
            }
            return isRemoved;
        }

        /// <summary>
        /// Removes every child from index 0, revalidating the set after each one unless
        /// isFromDeleteSet is already set by the caller.
        /// </summary>
        public void RemoveChannel<classType>(SetModel set) where classType : DataElementModel
        {
            while (set.ListOfChannelOrGroup.Count > 0)
            {
                RemoveChannel<ChildDataElementModel>(set, set.ListOfChannelOrGroup[0]);
            }
        }

        /// <summary>
        /// Clears recorded errors for a set and its children without removing anything. The set is
        /// found again in _setsList by name, so a set whose name is not there is ignored.
        /// </summary>
        public void RemoveElementModelErrors<classType>(SetModel set) where classType : DataElementModel
        {
            SetModel scanList = null;
            if (_setsList.Count > 0)
                scanList = _setsList.Where(a => a.Name == set.Name).FirstOrDefault() as SetModel;

            if (scanList != null)
            {
                for (int i = 0; i < scanList.ListOfChannelOrGroup.Count; i++)
                {
                    if (ListOfError.ContainsKey(scanList.ListOfChannelOrGroup[i]))
                    {
                        if (ListOfError[scanList.ListOfChannelOrGroup[i]].Count > 0)
                        {
                            // Property names are copied to a list first, so the loop runs over a
                            // fixed copy even if RemoveError edits the stored error list.
                            var childElements = ListOfError[scanList.ListOfChannelOrGroup[i]].Select(a => a.PropertyName).ToList();
                            foreach (string item in childElements)
                            {
                                isFromDelete = true;
                                scanList.ListOfChannelOrGroup[i].RemoveError(item);
                            }
                            isFromDelete = false;
                        }
                    }
                }
                // A set with no recorded errors only raises its changed notification, and in both
                // cases the set's child validation runs at the end.
                if (ListOfError.ContainsKey(scanList) && ListOfError[scanList].Count > 0)
                {
                    var elements = ListOfError[scanList].Select(a => a.PropertyName).ToList();
                    foreach (string item in elements)
                    {
                        isFromDelete = true;
                        scanList.RemoveError(item);
                    }
                    isFromDelete = false;
                }
                else
                {
                    scanList.RaiseElementChanged();
                }
                scanList.ValidateChildElementsForParent();
            }

        }

        /// <summary>
        /// Finds the list of the same name inside the P25 WAN, site alias or user alias collection,
        /// then clears errors on its items and on the list itself. Other list types are ignored.
        /// </summary>
        public void RemoveListModelErrors<classType>(ListChildModel list) where classType : DataElementModel
        {
            ListChildModel listForRemove = null;
            if (list.ListType == ModelListType.P25WAN)
            {
                P25WanListGridModel p25Wanlist = GetList<P25WanListGridModel>(ModelListType.P25WAN);
                if (p25Wanlist != null && p25Wanlist.ListCollection != null)
                {
                    listForRemove = p25Wanlist.ListCollection.Where(a => a.Name == list.Name).FirstOrDefault();
                }
            }
            else if (list.ListType == ModelListType.SITEALIAS)
            {
                SiteListGridModel sitelist = GetList<SiteListGridModel>(ModelListType.SITEALIAS);
                if (sitelist != null && sitelist.ListCollection != null)
                {
                    listForRemove = sitelist.ListCollection.Where(a => a.Name == list.Name).FirstOrDefault();
                }
            }
            else if (list.ListType == ModelListType.USERALIAS)
            {
                UserAliasListGridModel userlist = GetList<UserAliasListGridModel>(ModelListType.USERALIAS);
                if (userlist != null && userlist.ListCollection != null)
                {
                    listForRemove = userlist.ListCollection.Where(a => a.Name == list.Name).FirstOrDefault();
                }
            }
            if (listForRemove != null)
            {
                for (int i = 0; i < listForRemove.ListItem.Count; i++)
                {
                    if (ListOfError.ContainsKey(listForRemove.ListItem[i]))
                    {
                        if (ListOfError[listForRemove.ListItem[i]].Count > 0)
                        {
                            var childElements = ListOfError[listForRemove.ListItem[i]].Select(a => a.PropertyName).ToList();
                            foreach (string item in childElements)
                            {
                                isFromDelete = true;
                                listForRemove.ListItem[i].RemoveError(item);
                            }
                            isFromDelete = false;
                        }
                    }
                }
                if (ListOfError.ContainsKey(listForRemove) && ListOfError[listForRemove].Count > 0)
                {
                    var elements = ListOfError[listForRemove].Select(a => a.PropertyName).ToList();
                    foreach (string item in elements)
                    {
                        // The list's own errors are cleared only while its name is shorter than 8
                        // characters; otherwise they stay recorded.
                        if (listForRemove.Name.Length < 8)
                        {
                            isFromDelete = true;
                            listForRemove.RemoveError(item);
                        }
                    }
                    isFromDelete = false;
                }
                else
                {
                    listForRemove.RaiseElementChanged();
                }
            }

        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Creates a model, gives it an owner and, when one is given, a fresh RefID. Then it adds
        /// the model to elements if that is not null, names it uniquely from elementName, and
        /// applies default values last.
        /// </summary>
        public DataElementModel CreateElementModel<classType>(ObservableCollection<DataElementModel> elements, PersonalityModel personalityModel, string elementName = "") where classType : DataElementModel, new()
        {
            var model = new classType() as DataElementModel;
            model.CurrentPersonalityModel = personalityModel;
            // Without an owner the model gets no RefID and an error is logged naming the calling
            // method, taken from the stack.
            if (personalityModel != null)
            {
                model.RefID = this.CreateRefID();
            }
            else
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                Logger.Log(RPMLogType.Error, trace.GetFrame(1).GetMethod().Name, "personalitymodel object is NULL");
            }
            if (elements != null)
            {
                // The snapshot is taken before the new model is added, so uniqueness is checked
                // only against the elements already present.
                ObservableCollection<object> subList = new ObservableCollection<object>(elements.Cast<object>());
                elements.Add(model);
                if (!string.IsNullOrEmpty(elementName))
                {
                    model.Name = CommonFunctionalities.GetUniqueName(subList, elementName, defaultNameLength - elementName.Length);
                }
            }
            // Defaults are applied after the name and RefID are set, so default logic can already
            // use them.
            model.SetDefaultValues();
            return model;
        }
        /// <summary>
        /// Clones the source, assigns this owner and a fresh RefID, adds the copy to elements and,
        /// when a default name is given, renames it uniquely against the elements that were there
        /// before.
        /// </summary>
        private DataElementModel DuplicateElementModel<classType>(ObservableCollection<DataElementModel> elements, DataElementModel source, PersonalityModel personalityModel, bool isParentDuplicating, string elementDefaultName = "") where classType : DataElementModel
        {
            var duplicatedModel = source.Clone() as DataElementModel;
            // Top-level copies are always marked as duplicating; a child copy is marked only when
            // its parent is not already duplicating, since such a parent covers its children.
            if (!(duplicatedModel is ChildDataElementModel))
            {
                duplicatedModel.IsDuplicating = true;
            }
            else if (!isParentDuplicating)
            {
                duplicatedModel.IsDuplicating = true;
            }
            ObservableCollection<object> subList = new ObservableCollection<object>(elements.Cast<object>());
            duplicatedModel.CurrentPersonalityModel = personalityModel;
            duplicatedModel.RefID = this.CreateRefID();
            elements.Add(duplicatedModel);
            if (!string.IsNullOrEmpty(elementDefaultName))
            {
                duplicatedModel.Name = CommonFunctionalities.GetUniqueName(subList, elementDefaultName, defaultNameLength - elementDefaultName.Length);
            }
            return duplicatedModel;
        }

        /// <summary>
        /// Removes the element and then runs the cleanup around it: recorded errors are cleared
        /// through RemoveError with isFromDelete set, references and order are revalidated, events
        /// are unregistered unless importing, and stale error entries are dropped.
        /// </summary>
        private bool RemoveElementModel<classType>(ObservableCollection<DataElementModel> elements, DataElementModel source, bool isImport = false) where classType : DataElementModel
        {
            bool isRemoved = elements.Remove(source);
            if (ListOfError.ContainsKey(source) && ListOfError[source].Count > 0)
            {
                // Property names are copied first so the loop is not affected if RemoveError
                // changes the stored list.
                var objelements = ListOfError[source].Select(a => a.PropertyName).ToList();
                foreach (string item in objelements)
                {
                    isFromDelete = true;
                    string type = source.GetType().Name;
                    switch (type)
                    {
                        // Status message items clear errors through the overload that also passes
                        // their OverRideFieldName; all other types use the single-argument call.
                        case "StatusMessageItemModel":
                            source.RemoveError(item, "", false, (source as StatusMessageItemModel).OverRideFieldName);
                            break;
                        default:
                            source.RemoveError(item);
                            break;
                    }
                }
                isFromDelete = false;
            }
            else
            {
                source.RaiseElementChanged();
            }
            // Runs whether or not the element was found in elements, so reference and order checks
            // still happen for an element already taken out by the caller.
            source.ValidateSystemReference();
            source.ValidateOrder();
            if (!isImport)
            {
                source.AsyncUnRegisterEvents();
            }
            {
                // Also drops any error entry whose key has the same runtime type and RefID as the
                // removed element, including entries left under another instance of the same
                // element.
                var list = ListOfError.Where(a => a.Key.GetType() == source.GetType() && ((DataElementModel)a.Key).RefID == source.RefID).ToList();
                foreach (var item in list)
                {
                    ListOfError.Remove(item.Key);
                }
            }
            return isRemoved;
        }

        /// <summary>
        /// Pre-increment: with refID at 7 the next element gets 8, and refID holds 8 afterwards.
        /// </summary>
        private int CreateRefID()
        {
            return ++refID;
        }
        #region IOption

        #region SerializationProperties
        public Dictionary<ViewModelEnum, DataElementModel> OptionsList
        {
            get { return _optionsList; }
            // Takes the dictionary as given. Each option gets this owner, its references and its
            // rules, its OptionName and OptionType set from the key, and is appended to
            // _optionsCollection. refID is raised past its RefID and, for RadioTextLinkMessages,
            // past every canned, form and reply message.
            set
            {
                _optionsList = value;
                for (int count = 0; count < _optionsList.Count; count++)
                {
                    var keyValuePair = _optionsList.ElementAt(count);
                    keyValuePair.Value.CurrentPersonalityModel = this;
                    keyValuePair.Value.AssignReferenceOnID();
                    keyValuePair.Value.RunBusinessRule();
                    (keyValuePair.Value as OptionsBase).OptionName = keyValuePair.Key.ToString();
                    (keyValuePair.Value as OptionsBase).OptionType = keyValuePair.Key;
                    _optionsCollection.Add(keyValuePair.Value as OptionsBase);
                    // Messages of this option carry their own RefIDs, so they are included in the
                    // counter to keep new IDs from repeating theirs.
                    if ((keyValuePair.Value as OptionsBase).OptionName == "RadioTextLinkMessages")
                    {
                        RadioTextLinkMessagesModel radioTextLinkMsgPtr = (keyValuePair.Value as OptionsBase) as RadioTextLinkMessagesModel;

                        foreach (var msgRef in radioTextLinkMsgPtr.CannedMessages)
                        {
                            refID = refID > msgRef.RefID ? refID : (msgRef).RefID;
                        }

                        foreach (var msgRef in radioTextLinkMsgPtr.FormMessages)
                        {
                            refID = refID > msgRef.RefID ? refID : (msgRef).RefID;
                        }

                        foreach (var msgRef in radioTextLinkMsgPtr.ReplyMessages)
                        {
                            refID = refID > msgRef.RefID ? refID : (msgRef).RefID;
                        }
                    }

                    refID = refID > keyValuePair.Value.RefID ? refID : keyValuePair.Value.RefID;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareNodeItem("OPTIONS", true, "", 5, "ElementName", false)]
        [CompareNodeItemData("OPTIONS", "")]
        public ObservableCollection<OptionsBase> OptionsCollection
        {
            // Each read replaces the field with a new collection sorted by ElementName, so a
            // reference kept from an earlier read does not see later additions.
            get
            {
                _optionsCollection = new ObservableCollection<OptionsBase>(_optionsCollection.OrderBy(x => x.ElementName).ToList<OptionsBase>());
                return _optionsCollection;
            }
            set { _optionsCollection = value; }
        }
        #endregion
        private OptionsBase AddOption<classType>(ViewModelEnum optionType) where classType : OptionsBase, new()
        {
            return CreateOptionElementModel<classType>(optionType, this);
        }

        /// <summary>
        /// Returns the existing option for this key, or creates, registers and defaults a new one.
        /// The result is null if the stored option is not a classType.
        /// </summary>
        public classType CreateOption<classType>(ViewModelEnum optionType) where classType : OptionsBase, new()
        {
            if (_optionsList.ContainsKey(optionType))
            {
                return _optionsList[optionType] as classType;
            }
            return AddOption<classType>(optionType) as classType;
        }

        /// <summary>
        /// Never creates anything: a missing key or an option of another type both give null.
        /// </summary>
        public classType GetOption<classType>(ViewModelEnum optionType) where classType : OptionsBase, new()
        {
            if (_optionsList.ContainsKey(optionType))
            {
                return _optionsList[optionType] as classType;
            }
            return null;
        }

        private OptionsBase CreateOptionElementModel<classType>(ViewModelEnum optionType, PersonalityModel personalityModel) where classType : OptionsBase, new()
        {
            // A new instance is built even when the key exists, and is then replaced by the stored
            // one; only a missing key registers the new model with a name from the key and a fresh
            // RefID.
            OptionsBase model = new classType();
            if (_optionsList.ContainsKey(optionType))
            {
                model = _optionsList[optionType] as OptionsBase;
            }
            else
            {
                model.Name = optionType.ToString();
                model.CurrentPersonalityModel = personalityModel;
                model.OptionType = optionType;
                model.RefID = this.CreateRefID();
                _optionsList.Add(optionType, model);
                model.SetDefaultValues();
            }
            return model;
        }

        public ChildDataElementModel AddCollections<classType>(OptionsBase option, ObservableCollection<ChildDataElementModel> childElementList) where classType : DataElementModel, new()
        {
            return AddCollections<classType>(option, childElementList, true);
        }
        /// <summary>
        /// The new child is parented to the option and placed in the collection passed in; rules
        /// run unless runBusinessRule is false.
        /// </summary>
        public ChildDataElementModel AddCollections<classType>(OptionsBase option, ObservableCollection<ChildDataElementModel> childElementList, bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = CreateElementModel<classType>(subList, this) as ChildDataElementModel;
            childElement.ParentModel = option;
            childElementList.Add(childElement);
            if (runBusinessRule)
            {
                childElement.RunBusinessRule();
            }
            return childElement;
        }

        public OptionsBase AddCollections<classType>(OptionsBase option, ObservableCollection<OptionsBase> childElementList) where classType : DataElementModel, new()
        {
            return AddCollections<classType>(option, childElementList, true);
        }
        /// <summary>
        /// Unlike the child-element overload, no ParentModel is set on the new option entry.
        /// </summary>
        public OptionsBase AddCollections<classType>(OptionsBase option, ObservableCollection<OptionsBase> childElementList, bool runBusinessRule = true) where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = CreateElementModel<classType>(subList, this) as OptionsBase;
            childElementList.Add(childElement);
            if (runBusinessRule)
            {
                childElement.RunBusinessRule();
            }
            return childElement;
        }

        /// <summary>
        /// The source is removed before the snapshot is built, so RemoveElementModel only performs
        /// its error cleanup and revalidation.
        /// </summary>
        public bool RemoveOptionBase<classType>(OptionsBase option, OptionsBase source, ObservableCollection<OptionsBase> childElementList) where classType : DataElementModel
        {
            var isRemoved = childElementList.Remove(source);
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            RemoveElementModel<classType>(subList, source);
            return isRemoved;
        }

        /// <summary>
        /// Copies a child element into an option's collection; importing re-runs rules, otherwise
        /// the source's recorded errors are copied.
        /// </summary>
        public ChildDataElementModel DuplicateOptionChildElement<classType>(OptionsBase option, ChildDataElementModel source, ObservableCollection<ChildDataElementModel> childElementList, bool isImport = false) where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = DuplicateElementModel<classType>(subList, source, this, option.IsDuplicating) as ChildDataElementModel;
            childElement.ParentModel = option;
            childElementList.Add(childElement);
            if (isImport)
            {
                childElement.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, childElement);
            }
            childElement.IsDuplicating = false;
            return childElement;
        }

        /// <summary>
        /// Same as DuplicateOptionChildElement but also passes a default name, so the copy is
        /// renamed uniquely within the collection.
        /// </summary>
        public ChildDataElementModel DuplicateEdata<classType>(OptionsBase option, ChildDataElementModel source, ObservableCollection<ChildDataElementModel> childElementList, bool isImport = false, string systemDefaultName = "") where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = DuplicateElementModel<classType>(subList, source, this, option.IsDuplicating, systemDefaultName) as ChildDataElementModel;
            childElement.ParentModel = option;
            childElementList.Add(childElement);
            if (isImport)
            {
                childElement.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, childElement);
            }
            childElement.IsDuplicating = false;
            return childElement;
        }

        public OptionsBase DuplicateOption<classType>(OptionsBase option, OptionsBase source, ObservableCollection<OptionsBase> childElementList, bool isImport = false) where classType : DataElementModel, new()
        {
            return DuplicateOption<classType>(option, source, childElementList, isImport, "");
        }
        /// <summary>
        /// DuplicateChildElement copies the source option's own children into the new option before
        /// it joins the collection.
        /// </summary>
        public OptionsBase DuplicateOption<classType>(OptionsBase option, OptionsBase source, ObservableCollection<OptionsBase> childElementList, bool isImport = false, string ListDefaultName = "") where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            var childElement = DuplicateElementModel<classType>(subList, source, this, false, ListDefaultName) as OptionsBase;
            childElement.DuplicateChildElement(source, isImport);
            childElement.Clone();
            childElementList.Add(childElement);
            if (isImport)
            {
                childElement.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, childElement);
            }
            childElement.IsDuplicating = false;
            return childElement;
        }

        /// <summary>
        /// After removal the owning option validates its remaining children.
        /// </summary>
        public bool RemoveOptionChildElement<classType>(OptionsBase option, ChildDataElementModel source, ObservableCollection<ChildDataElementModel> childElementList) where classType : DataElementModel
        {
            var isRemoved = childElementList.Remove(source);
            var subList = new ObservableCollection<DataElementModel>(childElementList.Cast<DataElementModel>());
            RemoveElementModel<classType>(subList, source);
            option.ValidateChildElementsForParent();
            return isRemoved;
        }
        #endregion

        #region IList
        #region SerializationProperties
        public Dictionary<ModelListType, DataElementModel> ListList
        {
            get { return _listList; }
            // The lists are added back in key order, so they load and ruled in a fixed order
            // whatever the order in the file. ListsCollection is filled again with them.
            set
            {
                // The entries are copied into orderedList before _listList is cleared, so
                // assigning the dictionary's own instance still works.
                List<KeyValuePair<ModelListType, DataElementModel>> orderedList = new List<KeyValuePair<ModelListType, DataElementModel>>();
                orderedList.AddRange(value.OrderBy(a => a.Key).Select(item => item).ToList());
                _listList.Clear();
                _listsCollection.Clear();
                foreach (var item in orderedList)
                {
                    _listList.Add(item.Key, item.Value);
                }
                // Each list is re-owned, referenced and ruled, and then renamed and retyped from
                // its key. That overwrites whatever name or ListType it was stored with.
                foreach (KeyValuePair<ModelListType, DataElementModel> model in _listList)
                {
                    ListBaseModel listmodel = model.Value as ListBaseModel;
                    listmodel.CurrentPersonalityModel = this;
                    listmodel.AssignReferenceOnID();
                    listmodel.RunBusinessRule();
                    listmodel.Name = model.Key.ToString();
                    listmodel.ListType = model.Key;
                    _listsCollection.Add(listmodel);
                    // Every item and list inside the model raises refID, so IDs made afterwards
                    // are higher than any loaded one.
                    foreach (var set in listmodel.ListCollection)
                    {
                        foreach (var item in set.ListItem)
                        {
                            refID = refID > item.RefID ? refID : item.RefID;
                        }
                        refID = refID > set.RefID ? refID : set.RefID;
                    }
                    refID = refID > listmodel.RefID ? refID : listmodel.RefID;

                    // Child items are loaded only after the counter has been raised for this list.
                    listmodel.LoadChildItem();
                }
            }
        }

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        [CompareNodeItem("LISTS", true, "", 4, "ElementName", false)]
        [CompareNodeItemData("LISTS", "")]
        public ObservableCollection<ListBaseModel> ListsCollection
        {
            get { return _listsCollection; }
            set { _listsCollection = value; }
        }
        #endregion

        /// <summary>
        /// Returns null for a list type not yet created or stored as another type; this method
        /// never creates one.
        /// </summary>
        public classType GetList<classType>(ModelListType listType) where classType : ListBaseModel, new()
        {
            if (this != null && _listList.ContainsKey(listType))
            {
                return _listList[listType] as classType;
            }
            return null;
        }

        /// <summary>
        /// Returns the existing list for this type, or creates one through CreateListElementModel.
        /// </summary>
        public classType CreateList<classType>(ModelListType listType) where classType : ListBaseModel, new()
        {
            if (this != null)
            {
                if (_listList.ContainsKey(listType))
                {
                    return _listList[listType] as classType;
                }
                return CreateListElementModel<classType>(listType, this) as classType;
            }
            return null;
        }

        /// <summary>
        /// A new list is registered in both _listList and _listsCollection, named after its type,
        /// given a fresh RefID and then defaulted.
        /// </summary>
        private ListBaseModel CreateListElementModel<classType>(ModelListType listType, PersonalityModel personalityModel) where classType : ListBaseModel, new()
        {
            if (this != null)
            {
                ListBaseModel model = new classType();
                if (_listList.ContainsKey(listType))
                {
                    model = _listList[listType] as ListBaseModel;
                }
                else
                {
                    model.Name = listType.ToString();
                    model.CurrentPersonalityModel = personalityModel;
                    model.ListType = listType;
                    model.RefID = this.CreateRefID();
                    _listList.Add(listType, model);
                    _listsCollection.Add(model);
                    model.SetDefaultValues();
                }
                return model;
            }
            return null;
        }

        public ListChildModel AddList<classType>(ListBaseModel listBase) where classType : ListChildModel, new()
        {
            return AddList<classType>(listBase, true, "");
        }
        /// <summary>
        /// Creates a child list inside listBase, named uniquely against its current children, and
        /// parented to listBase.
        /// </summary>
        public ListChildModel AddList<classType>(ListBaseModel listBase, bool runBusinessRule = true, string ListDefaultName = "") where classType : ListChildModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(listBase.ListCollection.Cast<DataElementModel>());
            var list = CreateElementModel<classType>(subList, this, ListDefaultName) as ListChildModel;
            list.ParentModel = listBase;
            listBase.ListCollection.Add(list);
            if (runBusinessRule)
            {
                list.RunBusinessRule();
            }
            return list;
        }

        public classType AddListItem<classType>(ListChildModel list) where classType : ChildDataElementModel, new()
        {
            return AddListItem<classType>(list, true, "");
        }
        /// <summary>
        /// The new item is added to list.ListItem; with runBusinessRule, its rules and child
        /// validation run immediately.
        /// </summary>
        public classType AddListItem<classType>(ListChildModel list, bool runBusinessRule = true, string ListItemDefaultName = "") where classType : ChildDataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(list.ListItem.Cast<DataElementModel>());
            var childElement = CreateElementModel<classType>(subList, this, ListItemDefaultName) as classType;
            childElement.ParentModel = list;
            list.ListItem.Add(childElement);
            if (runBusinessRule)
            {
                childElement.RunBusinessRule();
                childElement.ValidateChildElementsForParent();
            }
            return childElement;
        }

        /// <summary>
        /// The list model for listType must already exist, since its ListCollection is read without
        /// a null check. The copy's items are duplicated into a fresh ListItem before it joins
        /// ListCollection.
        /// </summary>
        public ListChildModel DuplicateList<classType>(ModelListType listType, ListChildModel source, string listDefaultName = "", bool isImport = false) where classType : DataElementModel
        {
            var list = GetList<ListBaseModel>(listType);
            var subList = new ObservableCollection<DataElementModel>(list.ListCollection.Cast<DataElementModel>());
            var newList = DuplicateElementModel<classType>(subList, source, this, false, listDefaultName) as ListChildModel;
            var template = source;
            newList.ListItem = new ObservableCollection<ChildDataElementModel>();
            foreach (var childElement in template.ListItem)
            {
                DuplicateListItem<ChildDataElementModel>(newList, childElement, isImport);
            }

            if (isImport)
            {
                // _isImport is raised only around AssignReferenceOnID, then cleared before the
                // rules run.
                newList._isImport = true;
                newList.AssignReferenceOnID();
                newList._isImport = false;
                newList.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, newList);
            }

            // Added only after all items are duplicated, so the copy appears with its items in
            // place.
            list.ListCollection.Add(newList);
            if (list.ListCollection.Count == 0)
                newList.ValidateChildElementsForParent();
            newList.IsDuplicating = false;
            return newList;
        }

        public ChildDataElementModel DuplicateListItem<classType>(ListChildModel list, ChildDataElementModel source, bool isImport = false) where classType : DataElementModel, new()
        {
            return DuplicateListItem<classType>(list, source, isImport, "");
        }
        /// <summary>
        /// When a default name is given, DuplicateElementModel first names the copy within 8
        /// characters. Under a SITEALIAS list it is renamed within 16, checked against a snapshot
        /// that already holds the copy.
        /// </summary>
        public ChildDataElementModel DuplicateListItem<classType>(ListChildModel list, ChildDataElementModel source, bool isImport = false, string listChildDefaultName = "") where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(list.ListItem.Cast<DataElementModel>());
            var listItem = DuplicateElementModel<classType>(subList, source, this, list.IsDuplicating, listChildDefaultName) as ChildDataElementModel;
            listItem.IsDuplicating = true;
            if (!string.IsNullOrEmpty(listChildDefaultName))
            {
                ListBaseModel siteList = list.ParentModel as ListBaseModel;
                if (siteList != null && siteList.ListType == ModelListType.SITEALIAS)
                {
                    ObservableCollection<object> collectionList = new ObservableCollection<object>(subList.Cast<object>());
                    listItem.Name = CommonFunctionalities.GetUniqueName(collectionList, listChildDefaultName, defaultChildNameLength - listChildDefaultName.Length);
                }
            }
            list.ListItem.Add(listItem);
            listItem.ParentModel = list;
            if (isImport)
            {
                listItem.AssignReferenceOnID();
                listItem.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, listItem);
            }
            listItem.IsDuplicating = false;
            return listItem;
        }

        /// <summary>
        /// Items are removed from index 0 with isFromDeleteSet set, so the list is not revalidated
        /// per item. The snapshot is taken before the list is taken out of ListCollection, so
        /// RemoveElementModel still finds it.
        /// </summary>
        public bool RemoveList<classType>(ListBaseModel listBase, ListChildModel source) where classType : DataElementModel
        {
            while (source.ListItem.Count > 0)
            {
                isFromDeleteSet = true;
                RemoveListItems<ChildDataElementModel>(source, source.ListItem[0]);
            }
            isFromDeleteSet = false;
            var subList = new ObservableCollection<DataElementModel>(listBase.ListCollection.Cast<DataElementModel>());
            listBase.ListCollection.Remove(source);
            return RemoveElementModel<classType>(subList, source, false);
        }

        /// <summary>
        /// Per-item revalidation of the list is skipped while RemoveList is emptying it.
        /// </summary>
        public bool RemoveListItems<classType>(ListChildModel list, ChildDataElementModel source) where classType : DataElementModel
        {
            var subList = new ObservableCollection<DataElementModel>(list.ListItem.Cast<DataElementModel>());
            var isRemoved = list.ListItem.Remove(source);
            RemoveElementModel<classType>(subList, source);
            if (!isFromDeleteSet)
            {
                list.ValidateChildElementsForParent();
            }
            return isRemoved;
        }
        #region P25WAN



        /// <summary>
        /// Returns the live item collection of the first P25 WAN list, or null when there is no
        /// such list or it has no entries. Off the global page, it also refreshes each network's
        /// IsEditable.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> GetNetworks()
        {
            ListBaseModel list = GetList<ListBaseModel>(ModelListType.P25WAN);
            ObservableCollection<ChildDataElementModel> networklist = null;
            if (list != null)
            {
                if (list.ListCollection.Count > 0)
                {
                    networklist = list.ListCollection[0].ListItem;
                    if (!IsGlobalPage)
                    {
                        string wacnval, rfsiVal;
                        foreach (P25NetworkModel element in networklist)
                        {
                            wacnval = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(element.WacnHexBase);
                            rfsiVal = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(element.SystemIDHexBase);
                            if (element.CurrentPersonalityModel != null && element.CurrentPersonalityModel.AACUtility != null)
                            {
                                // Editable when a wildcard license exists, when the WACN or system
                                // ID converts to an empty string, or when the entry has an error.
                                // Otherwise the license check decides.
                                if (element.CurrentPersonalityModel.AACUtility.IsWildCardLicenseExist)
                                {
                                    element.IsEditable = true;
                                }
                                else if (string.IsNullOrEmpty(wacnval) || string.IsNullOrEmpty(rfsiVal) || element.HasError)
                                {
                                    element.IsEditable = true;
                                }
                                else
                                {
                                    // Entries whose owner or AAC utility is null skip this whole
                                    // check and keep their previous IsEditable.
                                    element.IsEditable = element.CurrentPersonalityModel.AACUtility.CheckP25NetworkPrivilegeModel(wacnval, rfsiVal, p25wanPrivilege);
                                }
                            }
                        }
                    }
                }
            }
            return networklist;
        }

        /// <summary>
        /// The first P25 WAN list must be a P25NetworksModel. Off the global page, every unlicensed
        /// network is marked editable without any license check.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> GetUnlicensedNetworks()
        {
            ListBaseModel list = GetList<ListBaseModel>(ModelListType.P25WAN);
            ObservableCollection<ChildDataElementModel> unlicensednetworklist = null;
            if (list != null)
            {
                if (list.ListCollection.Count > 0)
                {
                    unlicensednetworklist = (list.ListCollection[0] as P25NetworksModel).UnlicensedNetworks;
                    if (!IsGlobalPage)
                    {
                        foreach (var element in unlicensednetworklist)
                        {
                            (element as P25NetworkModel).IsEditable = true;
                        }
                    }
                }
            }
            return unlicensednetworklist;
        }

        /// <summary>
        /// Adds to the unlicensed collection in the same way AddListItem adds to ListItem.
        /// </summary>
        public classType AddUnLicensedNetwork<classType>(P25NetworksModel list, bool runBusinessRule = true, string ListItemDefaultName = "") where classType : ChildDataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(list.UnlicensedNetworks.Cast<DataElementModel>());
            var childElement = CreateElementModel<classType>(subList, this, ListItemDefaultName) as classType;
            childElement.ParentModel = list;
            list.UnlicensedNetworks.Add(childElement);
            if (runBusinessRule)
            {
                childElement.RunBusinessRule();
                childElement.ValidateChildElementsForParent();
            }
            return childElement;
        }

        /// <summary>
        /// Per-list validation is skipped while isFromDeleteSet is set.
        /// </summary>
        public bool RemoveUnlicensedNetwork<classType>(P25NetworksModel list, ChildDataElementModel source) where classType : DataElementModel
        {
            var subList = new ObservableCollection<DataElementModel>(list.UnlicensedNetworks.Cast<DataElementModel>());
            var isRemoved = list.UnlicensedNetworks.Remove(source);
            RemoveElementModel<classType>(subList, source);
            if (!isFromDeleteSet)
            {
                list.ValidateChildElementsForParent();
            }
            return isRemoved;
        }

        /// <summary>
        /// Mirrors DuplicateListItem for unlicensed networks, including the 16-character renaming
        /// under a SITEALIAS parent.
        /// </summary>
        public ChildDataElementModel DuplicateUnlicensedNetwork<classType>(P25NetworksModel list, ChildDataElementModel source, bool isImport = false, string listChildDefaultName = "") where classType : DataElementModel, new()
        {
            var subList = new ObservableCollection<DataElementModel>(list.UnlicensedNetworks.Cast<DataElementModel>());
            var listItem = DuplicateElementModel<classType>(subList, source, this, list.IsDuplicating, listChildDefaultName) as ChildDataElementModel;
            listItem.IsDuplicating = true;
            if (!string.IsNullOrEmpty(listChildDefaultName))
            {
                ListBaseModel siteList = list.ParentModel as ListBaseModel;
                if (siteList != null && siteList.ListType == ModelListType.SITEALIAS)
                {
                    ObservableCollection<object> collectionList = new ObservableCollection<object>(subList.Cast<object>());
                    listItem.Name = CommonFunctionalities.GetUniqueName(collectionList, listChildDefaultName, defaultChildNameLength - listChildDefaultName.Length);
                }
            }
            list.UnlicensedNetworks.Add(listItem);
            listItem.ParentModel = list;
            if (isImport)
            {
                listItem.AssignReferenceOnID();
                listItem.RunBusinessRule();
            }
            else
            {
                CopyErrors(source, listItem);
            }
            listItem.IsDuplicating = false;
            return listItem;
        }
        #endregion
        #endregion

        #region Synopsis

        public IPersonalitySynopsis PersonalitySynopsisModel
        {
            get { return _personalitySynopsisModel; }
            set { _personalitySynopsisModel = value; }
        }
        #endregion

        #region OverridePersonality

        public IOverridePersonality OverridePersonality
        {
            get { return _overridePersonality; }
            set { this._overridePersonality = value; }
        }

        public IOverrideCSVPersonality OverrideCSVPersonality
        {
            get { return _overrideCSVPersonality; }
            set { this._overrideCSVPersonality = value; }
        }

        private IPersonalitySynopsis _personalitySynopsisModel;
        private IOverridePersonality _overridePersonality;
        private IOverrideCSVPersonality _overrideCSVPersonality;
        /// <summary>
        /// Public fields, not properties, so plain assignment replaces them; nothing in this class
        /// fills them.
        /// </summary>
        public Dictionary<string, RPM2_Utilities.IOverridePersonality> OverridePersList;
        public Dictionary<string, RPM2_Utilities.IOverridePersonality> CsvWithESNList;

        #endregion



        /// <summary>
        /// Clears the model's Name error, clears it on other elements whose name is unique and
        /// differs from the model's, then re-checks the model for an empty, overlong or duplicate
        /// name. For example, with names CH1, CH2, CH1 and the first CH1 as model, CH2 is cleared
        /// and the model gets EntUniqNam.
        /// </summary>
        public void ValidateDataElementName(DataElementModel model, List<DataElementModel> listOfElement, int NameLength = 8)
        {
            model.RemoveError("Name");

            foreach (var item in listOfElement)
            {
                // Site list, user alias list and custom scan entries are cleared only when their
                // name is non-empty and within NameLength, so an overlong one keeps its error.
                if (listOfElement.Where(x => x.Name == item.Name).ToList().Count == 1 && item.Name != model.Name)
                {
                    if (item is SiteListModel || item is UserAliasListModel ||  item is CustomScanModel)
                    {
                        if (!string.IsNullOrEmpty(item.Name) && item.Name.Length <= NameLength)
                        {
                            item.RemoveError("Name");
                        }
                    }
                    else
                        item.RemoveError("Name");
                }
            }

            // An empty name gets a single message and the method returns early; the 16-character
            // message is used only when NameLength equals CommonFunctionalities.LongNameLength.
            if (String.IsNullOrEmpty(model.Name))
            {
                if ((NameLength == CommonFunctionalities.LongNameLength))
                {
                    model.SetDataError("Name", Translate.Translate("EntVUniqNamWith16Char").ToString(), "Name");
                }
                else
                {
                    model.SetDataError("Name", Translate.Translate("EntUniqNam").ToString(), "Name");
                }
                return;
            }
            else if (model.Name.Length > NameLength)
            {
                // A name longer than NameLength is flagged, but checking continues, so a long
                // duplicate name can also receive the uniqueness error.
                if ((NameLength == CommonFunctionalities.NameLength))
                {
                    model.SetDataError("Name", Translate.Translate("ChannelNameLength").ToString(), "Name");
                }
                else
                {
                    model.SetDataError("Name", Translate.Translate("LongName").ToString(), "Name");
                }
            }

            // Only names equal to the model's are grouped, so this is true when the list holds the
            // model's name at least twice, typically the model plus one other.
            if (listOfElement.Where(x => model.Name.Equals(x.Name)).GroupBy(x => x.Name).Any(g => g.Count() > 1))
            {
                model.SetDataError("Name", Translate.Translate("EntUniqNam").ToString(), "Name");
            }
        }

        /// <summary>
        /// Each named, owned item is told whether another item in the list shares its name.
        /// </summary>
        public void ValidateDataElementNameforListItem(DataElementModel model, List<ChildDataElementModel> listOfElement)
        {
            listOfElement.Where(c => c.Name != null && c.CurrentPersonalityModel != null).ToList().ForEach(a =>
            {
                a.RaiseErrorForName(listOfElement.Exists(b => a != b && a.Name == b.Name));
            });
        }

        #region IHandle

        /// <summary>
        /// Global and LOCK modes raise EFBChanged; Personality and LOCKPersonality modes raise
        /// RadioChanged; other modes raise nothing.
        /// </summary>
        public void Handle(IAddedRadioBandSplitDefinitionsViewModel message)
        {
            if (message.CollectionMode == AddedRadioCollectionType.Global || message.CollectionMode == AddedRadioCollectionType.LOCK)
            {
                if (EFBChanged != null)
                {
                    EFBChanged(this, new EventArgs());
                }
            }
            if (message.CollectionMode == AddedRadioCollectionType.Personality || message.CollectionMode == AddedRadioCollectionType.LOCKPersonality)
            {
                if (RadioChanged != null)
                {
                    RadioChanged(this, new EventArgs());
                }
            }
        }
        #endregion
        /// <summary>
        /// Copies every error recorded for source onto target through CopyDataError. When source
        /// has no entry, FirstOrDefault yields a pair with a null Value and nothing is copied.
        /// </summary>
        public void CopyErrors(DataElementModel source, DataElementModel target)
        {
            var sourceError = ListOfError.FirstOrDefault(a => a.Key == source);
            if (sourceError.Value != null)
            {
                foreach (var item in sourceError.Value)
                {
                    target.CopyDataError(item);
                }
            }
        }

        #region ENOS-399
        /// <summary>
        /// Re-resolves voice annunciation references on systems, set children and zones that have
        /// one selected. Then each toggling event's audio entry is pointed at the entry with the
        /// same Index in the first event's AudioDataList.
        /// </summary>
        public void UpdateVAFilesInPersonalityModel()
        {
            var systems = _systemsList.Where(a => (a as SystemModel).SelectedVA != null).ToList();
            systems.ForEach(b =>
            {
                (b as SystemModel).AssignVARef();
            });
            var sets = _setsList.Where(a => (a as SetModel).ListOfChannelOrGroup != null && (a as SetModel).ListOfChannelOrGroup.Count > 0).ToList();
            sets.ForEach(a =>
            {
                (a as SetModel).ListOfChannelOrGroup.Where(b => (b as SetChildItemBase).SelectedVA != null).ToList().ForEach(c =>
                {
                    (c as SetChildItemBase).AssignVARef();
                });
            });
            var zones = _zonesList.Where(a => (a as ZoneModel).SelectedVA != null).ToList();
            zones.ForEach(b =>
            {
                (b as ZoneModel).AssignVARef();
            });
            VoiceAnnunciationModel VA = GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationOption);
            if (VA != null)
            {
                foreach (VATogglingEventModel va in VA.VATogglingEventsList)
                {
                    // The lookup may find no matching Index, in which case the event's Audiodata
                    // becomes null.
                    if (va.Audiodata != null && VA.VATogglingEventsList.Count > 0 && (VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList != null && (VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Count > 0)
                    {
                        va.Audiodata = (VA.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Where(a => a.Index == va.Audiodata.Index).FirstOrDefault();
                    }
                }
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Links each preferred-system table of every P25 trunk system to the P25 WAN network whose
        /// system ID matches its NAC. It returns true if any table's link changed. GetNetworks also
        /// refreshes the networks' IsEditable as a side effect.
        /// </summary>
        public bool UpdatePreferredSystemWan()
        {
            bool isNetworkUpdated = false;
            var list = GetSystems<P25TrunkSystemModel>().Where(a => a.PreferredSysTableList != null && a.PreferredSysTableList.Count > 0).ToList();
            ObservableCollection<ChildDataElementModel> networkList = GetNetworks();
            foreach (P25TrunkSystemModel model in list)
            {
                foreach (PreferredSysTableModel table in model.PreferredSysTableList)
                {
                    // Tables with no NAC or with "0" are left unlinked, and nothing happens when
                    // there are no networks.
                    if (table.SystemNACHex != null && table.SystemNACHex != "0" && networkList != null && networkList.Count > 0)
                    {
                        foreach (P25NetworkModel network in networkList)
                        {
                            // The comparison ignores case, so NAC "1A2" links to a network with
                            // system ID "1a2"; the first match wins.
                            if (network.SystemIDHexBase.ToLower() == table.SystemNACHex.ToLower())
                            {
                                if (table.P25WAN != network)
                                {
                                    isNetworkUpdated = true;
                                }
                                table.P25WAN = network;
                                break;
                            }
                        }
                    }
                }
            }
            return isNetworkUpdated;
        }
        #endregion

        #region GetActivePageEvent

        public event EventHandler<RPM2_Utilities.NotifyToGetActivePageArgs> GetActivePageEvent;

        /// <summary>
        /// Asks subscribers to fill in the active screen through a shared args object, and returns
        /// null when nobody is subscribed or nobody sets it.
        /// </summary>
        public IViewModelBase GetActivePage()
        {
            var handler = new RPM2_Utilities.NotifyToGetActivePageArgs();
            if (this.GetActivePageEvent != null)
            {
                this.GetActivePageEvent(this, handler);
            }
            return handler.ActiveScreenViewModel;
        }
        #endregion
    }
#pragma warning restore CS0618 
}
