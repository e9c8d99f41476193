/*
 * Lets one zone be edited. A Zone wraps a ZoneModel, exposes its name, voice annunciation,
 * profile, system and channel choices to bindings, and keeps an observable list of ZonesKnob
 * wrappers in step with the model's KnobList. Knobs are added, duplicated or removed through the
 * personality model first and then mirrored in the collection, and ResetOrder rebuilds KnobList
 * and renumbers the knobs. MaxZoneKnobs sets the per-radio knob limit, which is checked again when
 * the radio type changes. The event aggregator comes from the static current personality view
 * model, so subscription calls must be paired, and Dispose unsubscribes.
 */
namespace RPM2_ViewModel
{
    using Caliburn.Micro;
    using Jalvelin.PersonalityComparer.ModelComparer;
    using RPM2_Model;
    using RPM2_Utilities;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Yaml.Serialization;
    using VoiceAnnunciationUtilities;

    /// <summary>
    /// Receives ZonesKnob and VACFileChangeMode messages through the event aggregator once
    /// subscribed, and its ZonesKnob handler is empty. The knob collection is typed as object, but
    /// the methods that walk it cast or convert each entry to ZonesKnob, so only ZonesKnob items
    /// may be placed in it.
    /// </summary>
    [DefaultMember("Item")]
    public class Zone : ErrorModelBase, IHandle<ZonesKnob>, IHandle<VACFileChangeMode>, ImportExport
    {
        /// <summary>
        /// Defines the IsNameUnique
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        /// <summary>
        /// Defines the _validationflag
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _validationflag;

        /// <summary>
        /// Defines the _order
        /// </summary>
        private int _order;

        /// <summary>
        /// Defines the _name
        /// </summary>
        private string _name;

        /// <summary>
        /// Defines the _noErrName
        /// </summary>
        private string _noErrName;

        /// <summary>
        /// Defines the _longName
        /// </summary>
        private string _longName;

        /// <summary>
        /// Defines the _itemsCount
        /// </summary>
        private string _itemsCount;

        /// <summary>
        /// Defines the _isKnobCountExceeded
        /// </summary>
        private bool _isKnobCountExceeded;

        /// <summary>
        /// Defines the _knobCollections
        /// </summary>
        private ObservableCollection<object> _knobCollections;

        /// <summary>
        /// Defines the _vACollections
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;

        /// <summary>
        /// Defines the _selectedKnobs
        /// </summary>
        private ObservableCollection<object> _selectedKnobs;

        /// <summary>
        /// Defines the _selectedKnob
        /// </summary>
        private ZonesKnob _selectedKnob;

        /// <summary>
        /// Defines the _selectedVA
        /// </summary>
        private VoiceDataProgramInfo _selectedVA;

        /// <summary>
        /// Defines the _currentZoneModel
        /// </summary>
        private ZoneModel _currentZoneModel;

        /// <summary>
        /// Defines the _inComplete
        /// </summary>
        private Boolean _inComplete;

        /// <summary>
        /// Defines the _itemsCountExceeded
        /// </summary>
        private bool _itemsCountExceeded;

        /// <summary>
        /// Defines the _itemsCountExceededMsg
        /// </summary>
        private string _itemsCountExceededMsg;

        /// <summary>
        /// Defines the _beonProfileList
        /// </summary>
        private ObservableCollection<string> _beonProfileList;

        /// <summary>
        /// Defines the _systemDataList
        /// </summary>
        private ObservableCollection<SystemModel> _systemDataList;

        /// <summary>
        /// Initializes a new instance of the <see cref="Zone"/> class.
        /// </summary>
        /// <param name="copy">The copy<see cref="Zone"/></param>
        /// <param name="setname">The setname<see cref="string"/></param>
        public Zone(Zone copy, string setname)
            : base(copy)
        {
            // If any step of the copy throws, base.Dispose(true) runs before the exception is
            // rethrown. That call goes straight to the base implementation, so this class's own
            // knob and subscription cleanup does not run here.
            try
            {
                Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Zone(const Zone^ copy,String^ setname):ErrorModelBase((ErrorModelBase^)copy)");
                // The aggregator is read from the static current personality view model, so one
                // must be loaded before a copy is made.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                // The copy keeps the same ZoneModel object as its source, so model-backed
                // properties such as Name and LongName read and write the source's model. setname
                // is kept only in _name, for the error panel.
                _currentZoneModel = copy._currentZoneModel;
                _order = copy._order;
                _name = setname;
                _inComplete = copy._inComplete;
                _longName = copy._longName;
                _selectedVA = copy._selectedVA;
                // Needs _name assigned just above, because the error panel fields take their name
                // from it.
                SetDefaultErrorFields();
                _knobCollections = new ObservableCollection<object>();
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                // Each source knob gets a new ZonesKnob built from it, added through
                // AddToListFromOtherThread. Before each one, the detailed grid view model is
                // created if missing and pointed at this zone.
                foreach (ZonesKnob knob in copy._knobCollections)
                {
                    if (PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel == null)
                    {
                        PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel = new ZonesDetailedGridViewModel();
                    }
                    PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData = this;
                    ZonesKnob knobsclone = new ZonesKnob(knob);
                    RPM2_Utilities.CommonFunctionalities.AddToListFromOtherThread<object>(_knobCollections, knobsclone);

                }
                _selectedKnobs = new ObservableCollection<object>();
                // The count here comes from the source's collection, but the ItemsCount getter
                // recomputes it from the model's KnobList on every read.
                int countKnobs = copy._knobCollections.Count;
                _itemsCount = countKnobs.ToString();
                // Passes the source's guid to CopyErrorFromParent, then updates the error panel
                // with this.Name, which reads the shared model rather than setname.
                CopyErrorFromParent(copy._guid, this);
                this.UpdateNameInErrorPanel(this.Name);
                _eventAggregator.Subscribe(this);
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Subscribed Zone()");
                // Attached after the clone loop. From here on, each change to the knob collection
                // refreshes ItemsCount and, while a personality is being opened, rebuilds the
                // model's KnobList through ResetOrder. Dispose detaches it.
                _knobCollections.CollectionChanged += Channels_Changed;
                Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Zone(const Zone^ copy,String^ setname):ErrorModelBase((ErrorModelBase^)copy)");

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Zone"/> class.
        /// </summary>
        /// <param name="zone">The zone<see cref="ZoneModel"/></param>
        public Zone(ZoneModel zone)
            : base(zone)
        {
            // Same failure rule as the copy constructor: only the base part is disposed before the
            // exception is rethrown.
            try
            {
                // Wraps an existing model without creating any knob wrappers, so the collection
                // starts empty even when zone.KnobList has entries. GetChannelsList can fill it
                // from KnobList.
                _currentZoneModel = zone;
                _knobCollections = new ObservableCollection<object>();
                _selectedKnobs = new ObservableCollection<object>();
                // Runs against the model's KnobList, so a model that already holds more knobs than
                // MaxZoneKnobs sets IsKnobCountExceeded at once.
                SetExceededKnobError();
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                _itemsCountExceeded = false;
                _itemsCountExceededMsg = string.Empty;
            }
            catch 
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Creates a brand-new zone by calling AddZone with "ZONE" and false on the personality
        /// model. It then clears that model's CurrentPersonalityModel reference and registers this
        /// object as the personality view model's TempZone.
        /// </summary>
        public Zone()
        {
            try
            {
                Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, "Zone", new object[] { "Zone()" });
                ZoneModel newZone = CurrentPersonalityModel.AddZone<ZoneModel>("ZONE",false);
                _currentZoneModel = newZone;
                newZone.CurrentPersonalityModel=null;
                // The new model also becomes CurrentElement, which the InComplete getter reads for
                // HasError.
                CurrentElement = _currentZoneModel;
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
               
                // TempZone lives on the shared personality view model, so each parameterless Zone
                // replaces whatever earlier one was stored there.
                PersonalityDistributor._currentPersViewModel.TempZone = this;

                Logger.Info(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Subscribed Zone()");
                _knobCollections = new ObservableCollection<object>();
                _selectedKnobs = new ObservableCollection<object>();
                // Starts at "0" because the knob collection has just been created.
                _itemsCount = Convert.ToString(_knobCollections.Count);
                _beonProfileList = new ObservableCollection<string>();
                SetExceededKnobError();
                _vACollections = VoiceAnnunciationUtility.AudioFiles;
                if (PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel == null)
                {
                    PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel = new ZonesDetailedGridViewModel();
                }
                // The grid view model is created whenever it is missing, but it is bound to this
                // zone only while a personality is being opened.
                if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    PersonalityDistributor._currentPersViewModel.zonesDetailedGridViewModel.ZoneData = this;
                }
                Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, "Zone", new object[] { "Zone()" });
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Disposes the zone knobs and unsubscribes from events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Knob and subscription cleanup runs only for an explicit dispose. The base call
                // in finally runs in every case, even when a knob's Dispose throws.
                if (disposing)
                {
                    Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "~Zone(void)");
                    // Each knob that implements IDisposable is disposed; the collection itself is
                    // left as it is.
                    foreach (ZonesKnob zonesKnob in _knobCollections)
                    {
                        var item = zonesKnob as IDisposable;
                        if (item != null)
                            item.Dispose();
                    }
                    // Undoes the aggregator subscription made in the copy constructor or in
                    // SubscribeEvents, then detaches Channels_Changed. The handlers added by
                    // SubscribeEvents are removed only by UnSubscribeEvents.
                    _eventAggregator.Unsubscribe(this);
                    _knobCollections.CollectionChanged -= Channels_Changed;
                    Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "~Zone(void)");
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The Handle
        /// </summary>
        /// <param name="FileChangeMode">The FileChangeMode<see cref="VACFileChangeMode"/></param>
        public virtual void Handle(VACFileChangeMode FileChangeMode)
        {
            // Runs when the voice annunciation file set changes. IsVAOptEnable is announced first
            // because it depends on the file path.
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Handle(VACFileChangeMode)");
            RaisePropertyChanged("IsVAOptEnable");

            // When a voice is selected, its Index is remembered before the list is swapped,
            // because SelectedVA is matched by Index against the current list.
            if (SelectedVA != null)
            {
                int oldSelIndx = SelectedVA.Index;
                VACollections = VoiceAnnunciationUtility.AudioFiles;
                // Goes through the SelectedVAName setter, which acts only while an import is
                // running.
                SelectedVAName = "";
                // For Update, the model is pointed at the entry of the new list with the same
                // Index: an old selection with Index 4 picks the new entry whose Index is 4. Other
                // modes leave the model's stored voice, and the getter then returns a voice only
                // if the new list has one with that Index.
                if (FileChangeMode == VACFileChangeMode.Update)
                {
                    Logger.Debug(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "Handle(VACFileChangeMode)", "VACFileChangeMode::Update" });
                    foreach (VoiceDataProgramInfo voice in VACollections)
                    {
                        if (voice.Index == oldSelIndx)
                        {
                            SelectedVA = voice;
                            break;
                        }
                    }
                }
            }
            else
            {
                // With nothing selected, only the list itself is replaced.
                VACollections = VoiceAnnunciationUtility.AudioFiles;
            }
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "Handle(VACFileChangeMode)");
        }

        /// <summary>
        /// The raise_IsNameUnique
        /// </summary>
        /// <param name="value0">The value0<see cref="object"/></param>
        /// <param name="value1">The value1<see cref="ValidStringEventArgs"/></param>
        [SpecialName]
        protected virtual void raise_IsNameUnique(object value0, ValidStringEventArgs value1)
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot lead to a call on null.
            var handler = IsNameUnique;
            if (handler != null)
                handler(value0, value1);
        }

        /// <summary>
        /// The RaiseIsNameUnique
        /// </summary>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool RaiseIsNameUnique(string name)
        {
            // Handlers decide uniqueness by setting Valid on the shared args. With no handler the
            // result is the args' initial Valid value, and with several handlers the last one to
            // write Valid decides.
            bool returnvalue = false;

            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "RaiseIsNameUnique(String^ name)");
            var args = new ValidStringEventArgs(name);
            raise_IsNameUnique(this, args);
            returnvalue = args.Valid;
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), "RaiseIsNameUnique(String^ name)");

            return returnvalue;
        }

        /// <summary>
        /// The Handle
        /// </summary>
        /// <param name="knob">The knob<see cref="ZonesKnob"/></param>
        public virtual void Handle(ZonesKnob knob)
        {
        }

        /// <summary>
        /// The Handle
        /// </summary>
        /// <param name="message">The message<see cref="AddedRadioBandSplitDefinitionsViewModel"/></param>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // A radio type change can change MaxZoneKnobs, the XL flags and the count display, so
            // each dependent property is announced again and the exceeded flag is recomputed. For
            // example, a zone with 60 knobs moved to a radio matched by IsZoneCntSupportedRadio
            // goes over its limit of 48.
            base.Handle(message);
            NotifyOfPropertyChange("ItemsCount");
            NotifyOfPropertyChange("IsXLType");
            NotifyOfPropertyChange("ShowXLTypeToolTip");
            SetExceededKnobError();
        }

        /// <summary>
        /// Sets the Name
        /// </summary>
        [CompareProperty("Name", 1, false, "", "", false)]
        public string Name
        {
            // Reads straight from the model, so a setname given to the copy constructor never
            // shows here.
            get
            {
                return CurrentZoneModel.Name;
            }
            set
            {
                // Any earlier data error on Name is dropped before the new value is applied.
                this.RemoveDataError("Name");
                if (value != null)
                {
                    // Names are upper-cased, trimmed and cut to 8 characters. For example, "  zone
                    // alpha " becomes "ZONE ALPHA" and then "ZONE ALP".
                    value = value.ToUpper().Trim();
                    if (value.Length > 8)
                    {
                        value = value.Substring(0, 8);
                    }
                }
                // An empty or null entry keeps the current model name, so this setter cannot
                // rename a zone to blank.
                if (value == "" || value == null)
                {
                    value = CurrentZoneModel.Name;
                }

                // _noErrName keeps the last error-free name while the model reports a Name error.
                // It is captured before the write if the old name had no error, and cleared after
                // the write if the new name has none either. RevertNameIfError relies on it.
                if (CurrentZoneModel.HasPropertyError("Name") == null)
                {
                    _noErrName = CurrentZoneModel.Name;
                }
                if (value != null)
                {
                    CurrentZoneModel.Name = value;
                }
                if (CurrentZoneModel.HasPropertyError("Name") == null)
                {
                    _noErrName = null;
                }

                // InComplete is announced again because a rename can add or clear a Name error.
                this.RaisePropertyChanged("Name");
                this.RaisePropertyChanged("InComplete");
            }
        }

        /// <summary>
        /// Gets the InComplete
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean InComplete => CurrentElement.HasError;

        /// <summary>
        /// Gets the IsSelectedKnobHidden
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSelectedKnobHidden
        {
            // True when any selected knob's system is a hidden BaseSystem, and false with no
            // selection. Every selected item must be a ZonesKnob for the cast in the loop.
            get
            {
                if (SelectedKnobs != null)
                {
                    foreach (ZonesKnob knob in SelectedKnobs)
                    {
                        if (knob.SelectedSystem != null && (knob.SelectedSystem as BaseSystem).IsHidden)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the LongName
        /// </summary>
        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return CurrentZoneModel.LongName;
            }
            // Upper-cased only: unlike Name, the value is neither trimmed nor shortened, and null
            // is passed to the model as it is.
            set
            {
                if ((value != null))
                {
                    value = value.ToUpper();
                }
                
                CurrentZoneModel.LongName = value;
                RaisePropertyChanged("LongName");
            }
        }

        /// <summary>
        /// Gets or sets the ItemsCount
        /// </summary>
        public string ItemsCount
        {
            // The count always comes from the model's KnobList, and the string is cached in
            // _itemsCount. A value given to the setter is therefore overwritten on the next read.
            get
            {
                var CollectionCount = CurrentZoneModel.KnobList.Count;
                string count = (CollectionCount).ToString();
                _itemsCount = count;
                return count;
            }
            // Assigning ItemsCount is how the code refreshes the knob-limit flag and the count
            // display. ResetOrder even assigns ItemsCount to itself for that reason.
            set
            {
                _itemsCount = value;
                SetExceededKnobError();
                NotifyOfPropertyChange("ItemsCount");
            }
        }

        /// <summary>
        /// Gets or sets the Order
        /// </summary>
        public int Order
        {
            // The position is 1-based in the personality's ZonesList: the third zone gives 3, and
            // a model missing from the list gives IndexOf's -1 plus 1, which is 0.
            get
            {
                if (CurrentZoneModel != null)
                {
                    return CurrentPersonalityModel.ZonesList.IndexOf(CurrentZoneModel) + 1;
                }
                return CurrentPersonalityModel.ZonesList.Count;
            }
            set
            {
                _order = value;
                RaisePropertyChanged("Order");
            }
        }

        /// <summary>
        /// Gets or sets the IgnoreChannelKnob
        /// </summary>
        public bool IgnoreChannelKnob
        {
            get
            {
                return CurrentZoneModel.IgnoreChannelKnob;
            }
            set
            {
                CurrentZoneModel.IgnoreChannelKnob = value;
                RaisePropertyChanged("IgnoreChannelKnob");
            }
        }

        /// <summary>
        /// Gets the IsUnityPortableType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            // True for the portable radio or any XL type.
            get
            {
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.PORTABLE_RADIO || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Gets the IsSupportedRadioType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            // Covers every radio matched by IsZoneCntSupportedRadio, plus XL types and
            // ONESERIESDESK.
            get
            {
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.PORTABLE_RADIO
                    || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ONESERIESDESK
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_SMARTNET
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF_150W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF_25W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_25W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_40W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX6000
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_15W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_45W;
            }
        }

        /// <summary>
        /// Only XL types, ONESERIESDESK and REMOTE_MOUNT_UHF_40W allow long names. IsLongNameEnable
        /// and ShowLongNameToolTip both follow this property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLongnameSupportedRadio
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ONESERIESDESK
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_40W;
            }
        }

        /// <summary>
        /// Gets the KnobCollections
        /// </summary>
        public ObservableCollection<object> KnobCollections
        {
            // Exposes the live collection, so a caller that adds or removes items fires
            // Channels_Changed or SetsCollection_Changed whenever those are attached.
            get
            {
                return _knobCollections;
            }
        }

        /// <summary>
        /// Gets or sets the VACollections
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get
            {
                return this._vACollections;
            }
            set
            {
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedVA
        /// </summary>
        public VoiceDataProgramInfo SelectedVA
        {
            // Looks up the model's stored voice by Index in the current list and returns the
            // list's own entry, so a reloaded list still yields an item the screen can select.
            // Returns null when nothing is stored or no entry matches.
            get
            {
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo voice in _vACollections)
                    {
                        if (CurrentZoneModel.SelectedVA != null && CurrentZoneModel.SelectedVA.Index == voice.Index)
                        {
                            return voice;
                        }
                    }
                }
                return null;
            }
            // SelectedVAName is announced as well, since its text is built from the selected
            // voice.
            set
            {
                CurrentZoneModel.SelectedVA = value;
                RaisePropertyChanged("SelectedVA");
                RaisePropertyChanged("SelectedVAName");
            }
        }

        /// <summary>
        /// Gets the EnableVAToolTip
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EnableVAToolTip
        {
            get
            {
                return Translator.Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /// <summary>
        /// Gets the MaxZoneKnobs
        /// </summary>
        public int MaxZoneKnobs
        {
            // IsZoneCntSupportedRadio is checked first and gives a limit of 48; every other radio
            // gets 1250, XL type or not.
            get
            {
                if (IsZoneCntSupportedRadio == true)
                {
                    return 48;
                }
                else if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true)
                {
                    return 1250;
                }
                else
                {
                    return 1250;
                }
            }
        }

        /// <summary>
        /// Gets the IsVAOptEnable
        /// </summary>
        public bool IsVAOptEnable
        {
            // Needs both the voice annunciation option switched on and a non-empty file path. A
            // personality without that option model gives false.
            get
            {
                VoiceAnnunciationModel voiceModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VOICEANNUNCIATION);
                if (voiceModel != null)
                {
                    if (voiceModel.EnableVoiceAnnunciation == true && VoiceAnnunciationUtility.FilePath != "" && VoiceAnnunciationUtility.FilePath != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the IsLongNameEnable
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLongNameEnable
        {
            get
            {
                return IsLongnameSupportedRadio;
            }
        }

        /// <summary>
        /// Gets the ShowLongNameToolTip
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowLongNameToolTip
        {
            // Empty when long names are allowed; otherwise the text from bRule.UnityTooltip.
            get
            {
                if (!IsLongNameEnable)
                {
                    return bRule.UnityTooltip();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedKnobs
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedKnobs
        {
            get
            {
                return _selectedKnobs;
            }
            set
            {
                _selectedKnobs = value;
                RaisePropertyChanged("SelectedKnobs");
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsZoneKnobsCountReached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsZoneKnobsCountReached
        {
            // Returns true while the collection holds fewer knobs than MaxZoneKnobs, and also when
            // there is no collection; from the limit on it returns false. With a limit of 48, 47
            // knobs give true and 48 give false.
            get
            {
                if (KnobCollections != null)
                {
                    if (KnobCollections.Count >= MaxZoneKnobs)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedVAName
        /// </summary>
        [DefaultValue("")]
        public string SelectedVAName
        {
            // Shown as the Index, a space, then the Name, so Index 3 and name ALERT give "3
            // ALERT". It is empty when no voice is stored or the current list has none with that
            // Index.
            get
            {
                if (CurrentZoneModel.SelectedVA != null)
                {
                    if (VACollections != null && VACollections.Contains(SelectedVA))
                    {
                        return CurrentZoneModel.SelectedVA.Index + " " + CurrentZoneModel.SelectedVA.Name;
                    }
                    else
                    {
                        //Reset to default
                        return "";
                    }
                }
                return "";
            }
            // Acts only during an import, matching on the plain voice name rather than the "Index
            // Name" text the getter returns. Sets at any other time are ignored.
            set
            {
                if (ImportViewModel.ImportInitiated && VACollections != null)
                {
                    foreach (VoiceDataProgramInfo voice in VACollections)
                    {
                        if (voice.Name == value)
                        {
                            SelectedVA = voice;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The SubscribeEvents
        /// </summary>
        public void SubscribeEvents()
        {
            // Adds handlers with +=, so calling this twice without UnSubscribeEvents in between
            // makes ErrCountChanged and SetsCollection_Changed run twice per event.
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SubscribeEvents()" });
            this.IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
            _knobCollections.CollectionChanged += SetsCollection_Changed;
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SubscribeEvents()" });
        }

        /// <summary>
        /// The UnSubscribeEvents
        /// </summary>
        public void UnSubscribeEvents()
        {
            // Removes the two handlers and the aggregator subscription that SubscribeEvents added.
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "UnSubscribeEvents()" });
            this.IsErrorCountChanged -= ErrCountChanged;
            _knobCollections.CollectionChanged -= SetsCollection_Changed;
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "UnSubscribeEvents()" });
        }

        /// <summary>
        /// The ErrCountChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="args">The args<see cref="EventArgs"/></param>
        public void ErrCountChanged(object sender, EventArgs args)
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ErrCountChanged(Object^, EventArgs^)" });
            // A change in the error count can switch the zone between complete and incomplete.
            CheckInComplete();
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ErrCountChanged(Object^, EventArgs^)" });
        }

        /// <summary>
        /// The CheckInComplete
        /// </summary>
        public void CheckInComplete()
        {
            // _inComplete only remembers the last published state, so the zone is published once
            // per switch between no errors and some errors. Going from 0 to 2 errors publishes;
            // going from 2 to 3 does not. The InComplete getter itself reads
            // CurrentElement.HasError.
            if (_inComplete != ((_errors != null) && (_errors.Count > 0)))
            {
                _inComplete = (_errors != null) && (_errors.Count > 0);
                //Publish that the form is completed
                this.RaisePropertyChanged("InComplete");
                this._eventAggregator.Publish(this);
            }
        }

        /// <summary>
        /// Restores the last error-free name kept by the Name setter, and does nothing when no such
        /// name is held. The assignment goes back through the setter, which checks the error again
        /// and clears _noErrName if the name passes.
        /// </summary>
        public void RevertNameIfError()
        {
            if (_noErrName != null && Name != _noErrName)
            {
                Name = _noErrName;
            }
        }

        /// <summary>
        /// The AddZoneKnobs
        /// </summary>
        public void AddZoneKnobs()
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "AddZoneKnobs()" });

            var ZoneKnobsCount = _knobCollections.Count;
            Logger.Debug(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "AddZoneKnobs()", "_knobCollections->Count ", ZoneKnobsCount.ToString() });

            // The limit is skipped during an import. A refused knob only sets the
            // IsItemsCountExceeded field and a message chosen by radio type; the XL check runs
            // second, so its text is used if both checks match.
            if (!ImportViewModel.ImportInitiated && ZoneKnobsCount >= MaxZoneKnobs)
            {
                _itemsCountExceeded = true;
                if (IsZoneCntSupportedRadio == true)
                {
                    _itemsCountExceededMsg = Translator.Translate.Translate("TryToEcdKnobLmt").ToString();
                }
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true)
                {
                    _itemsCountExceededMsg = Translator.Translate.Translate("TryToEcdKnobLmtdaytona").ToString();
                }
               
                Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ResetOrder()" });
                return;
            }
            else
            {
                // The knob model is created in the personality model only once the limit check
                // has passed, so a refused knob adds no model that the collection lacks.
                ZonesKnob ZonesKnob = new ZonesKnob(CurrentPersonalityModel.AddKnob<ZoneKnobModel>(CurrentZoneModel));
                // The number is formatted with three digits and parsed back, so it equals the new
                // position: with 4 knobs, the new one gets Order 5.
                ZonesKnob.Order = Convert.ToInt16((_knobCollections.Count + 1).ToString("000"));
                _knobCollections.Add(ZonesKnob);
                NotifyOfPropertyChange("IsZoneKnobsCountReached");
                int countKnobs = _knobCollections.Count;
                // Writing ItemsCount runs SetExceededKnobError again and refreshes the count
                // display.
                ItemsCount = countKnobs.ToString();
                Logger.Info(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "AddZoneKnobs()", "Zone Knobs added" });
                Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "AddZoneKnobs()" });
            }
        }

        /// <summary>
        /// The RemoveZoneKnobs
        /// </summary>
        public void RemoveZoneKnobs()
        {
            // Timing lines are written only when personality time logging is switched on.
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                DateTime startTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "Zone knob delete start time : ", startTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "RemoveZoneKnobs()" });
            // Does nothing without a selection. Each selected knob is removed from the personality
            // model and from the collection, published on the aggregator, then disposed.
            if (_selectedKnobs != null && _selectedKnobs.Count > 0)
            {
                ProgressBar.ShowProgressBar("Deleting Selected Zone Knob(s)");
                foreach (ZonesKnob knob in _selectedKnobs)
                {
                    // RemoveKnob receives both the zone model and the knob's own model.
                    CurrentPersonalityModel.RemoveKnob<ZoneKnobModel>(CurrentZoneModel, knob.CurrentZoneKnobModel);
                    _knobCollections.Remove(knob);
                    // Publishing the removed knob lets other aggregator subscribers react; this
                    // object's own Handle(ZonesKnob) does nothing.
                    _eventAggregator.Publish(knob);
                    var item = knob as IDisposable ;
                    if (item != null)
                        item.Dispose();
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "RemoveZoneKnobs()", "Zone Knobs removed" });
                }
                ProgressBar.StopProgressbar();
                int countKnobs = _knobCollections.Count;
                ItemsCount = countKnobs.ToString();
                SetExceededKnobError();
                RaisePropertyChanged("IsZoneKnobsCountReached");
                // Renumbers the remaining knobs from 1 and rebuilds KnobList in collection order.
                // Removing knobs 2 and 4 of 5 leaves Orders 1, 2 and 3.
                ResetOrder();
            }
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "RemoveZoneKnobs()" });
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                DateTime endTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "Zone knob delete end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The DuplicateZoneKnobs
        /// </summary>
        /// <param name="bImportOperation">The bImportOperation<see cref="bool"/></param>
        public void DuplicateZoneKnobs(bool bImportOperation)
        {
            ZonesKnob zoneNewKnob = null;
            ZoneKnobModel newKnob = null;
            Exception exception = null;
            DateTime endTime;
            // Timing is logged only outside an import.
            if (CommonFunctionalities.PersTimeLoggingEnable == true && (!ImportViewModel.ImportInitiated))
            {
                DateTime startTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "Zone knob duplicate start time : ", startTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture)); //Time log                    
            }

            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "DuplicateZoneKnobs()" });

            if (_selectedKnobs != null && _selectedKnobs.Count > 0)
            {
                // Refuses when the zone is already at the limit or the selection would push it
                // past: 45 of 48 knobs with 4 selected makes 49 and is refused. Unlike in
                // AddZoneKnobs, this check also applies to imports. For radios matched by
                // IsZoneCntSupportedRadio or IsXLType, a message box is shown and nothing is
                // duplicated.
                if (_knobCollections.Count >= MaxZoneKnobs || (_selectedKnobs.Count + _knobCollections.Count) > MaxZoneKnobs)
                {
                    if (IsZoneCntSupportedRadio == true)
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdKnobLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ResetOrder()" });
                        return;
                    }
                    else if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == true)
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdKnobLmtdaytona").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ResetOrder()" });
                        return;
                    }
                }
                try
                {
                    // Only the progress text differs between import and duplication here;
                    // bImportOperation is also passed on to DuplicateKnob.
                    if (bImportOperation == true)
                    {
                        ProgressBar.ShowProgressBar("Importing Selected Zone Knob(s)");
                    }
                    else
                    {
                        ProgressBar.ShowProgressBar("Duplicating Selected Zone Knob(s)");
                    }

                    // Each duplicate is made by the personality model, wrapped, and appended with
                    // Order set to its new position. ItemsCount and IsZoneKnobsCountReached are
                    // refreshed after every knob.
                    foreach (ZonesKnob zoneknob in _selectedKnobs)
                    {
                        newKnob = CurrentPersonalityModel.DuplicateKnob<ZoneKnobModel>(CurrentZoneModel, zoneknob.CurrentZoneKnobModel, bImportOperation) as ZoneKnobModel;
                        zoneNewKnob = new ZonesKnob(newKnob);
                        zoneNewKnob.Order = Convert.ToInt16((_knobCollections.Count + 1).ToString("000"));
                        _knobCollections.Add(zoneNewKnob);
                        int countKnobs = _knobCollections.Count;
                        ItemsCount = countKnobs.ToString();
                        NotifyOfPropertyChange("IsZoneKnobsCountReached");
                    }

                    ProgressBar.StopProgressbar();
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "DuplicateZoneKnobs()", "Duplicate zone is created" });
                }
                catch (System.Exception exe)
                {
                    // The exception is logged and then rethrown unchanged.
                    exception = exe;
                    Logger.Error(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "DuplicateZoneKnobs()", "Exception Message", exception.ToString() });
                    throw;
                }
            }
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "DuplicateZoneKnobs()" });
            if (CommonFunctionalities.PersTimeLoggingEnable == true && (!ImportViewModel.ImportInitiated))
            {
                endTime = DateTime.Now;
                Logger.Log(RPMLogType.TimeLog, "Zone knob duplicate end time : ", endTime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture)); //Time log     
            }
        }

        /// <summary>
        /// The DuplicateZoneKnobs
        /// </summary>
        public void DuplicateZoneKnobs()
        {
            // Duplicates the selection as an ordinary edit rather than an import.
            DuplicateZoneKnobs(false);
        }

        /// <summary>
        /// The ResetOrder
        /// </summary>
        public void ResetOrder()
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ResetOrder()" });
            // KnobList is cleared and refilled from the collection, so the model's knob order
            // follows the screen's order. Every item must be a ZonesKnob.
            CurrentZoneModel.KnobList.Clear();
            foreach (object item in _knobCollections)
            {
                ZonesKnob knob = item as ZonesKnob;
                CurrentZoneModel.KnobList.Add(knob.CurrentZoneKnobModel);

                // IndexOf gives the 0-based position, so each Order comes out 1-based.
                knob.Order = Convert.ToInt16((_knobCollections.IndexOf(item) + 1).ToString("000"));
            }
            // The self-assignment runs the setter's side effects: SetExceededKnobError and the
            // count notification.
            ItemsCount = ItemsCount;
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "ResetOrder()" });
        }

        /// <summary>
        /// The SetsCollection_Changed
        /// </summary>
        /// <param name="Sender">The Sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/></param>
        public void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SetsCollection_Changed(Object^, NotifyCollectionChangedEventArgs^)" });
            // Attached by SubscribeEvents; it only refreshes the count.
            ItemsCount = (Convert.ToString(_knobCollections.Count));
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SetsCollection_Changed(Object^, NotifyCollectionChangedEventArgs^)" });
        }

        /// <summary>
        /// The Channels_Changed
        /// </summary>
        /// <param name="Sender">The Sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/></param>
        public void Channels_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "Channels_Changed(Object^, NotifyCollectionChangedEventArgs^)" });
            // During an open, the model's KnobList is rebuilt from the collection after every
            // change. At other times only the count is refreshed.
            if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
            {
                ResetOrder();
            }
            ItemsCount = Convert.ToString(_knobCollections.Count);
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "Channels_Changed(Object^, NotifyCollectionChangedEventArgs^)" });
        }

        /// <summary>
        /// The SelectedKnobs_Changed
        /// </summary>
        /// <param name="Sender">The Sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/></param>
        public void SelectedKnobs_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the selection can change whether a hidden system is among the selected
            // knobs.
            NotifyOfPropertyChange("IsSelectedKnobHidden");
        }

        /// <summary>
        /// Gets a value indicating whether IsZoneCntSupportedRadio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsZoneCntSupportedRadio
        {
            get
            {
                // These radio IDs get the limit of 48 in MaxZoneKnobs and the TryToEcdKnobLmt
                // message when a knob is refused.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.PORTABLE_RADIO
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_SMARTNET
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF_150W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_VHF_25W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_25W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_40W
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX6000
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_15W
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.REMOTE_MOUNT_UHF_45W;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsKnobCountExceeded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKnobCountExceeded
        {
            get
            {
                return _isKnobCountExceeded;
            }
            set
            {
                _isKnobCountExceeded = value;
                NotifyOfPropertyChange("IsKnobCountExceeded");
            }
        }

        /// <summary>
        /// Gets the MsgKnobCountExceeded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string MsgKnobCountExceeded
        {
            get
            {
                return Translator.Translate.Translate("InfoMsgTryToEcdKnobLmt").ToString();
            }
        }

        /// <summary>
        /// The SetExceededKnobError
        /// </summary>
        public void SetExceededKnobError()
        {
            // Uses strictly greater, while AddZoneKnobs refuses at equal, so the flag is set only
            // when the model already holds more knobs than allowed. That can happen after an
            // import, which skips the add check, or after a switch to a radio with a lower limit.
            // With a limit of 48, 49 knobs set the flag and 48 do not.
            bool isExceeded = Convert.ToInt32(CurrentZoneModel.KnobList.Count) > MaxZoneKnobs;
            IsKnobCountExceeded = isExceeded;
            NotifyOfPropertyChange("MsgKnobCountExceeded");
        }

        /// <summary>
        /// Gets the CurrentZoneModel
        /// </summary>
        public ZoneModel CurrentZoneModel
        {
            get
            {
                return _currentZoneModel;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsZonesCountExceeded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsZonesCountExceeded
        {
            get
            {
                return _currentZoneModel.IsZonesCountExceeded;
            }
            set
            {
                _currentZoneModel.IsZonesCountExceeded = value;
                NotifyOfPropertyChange("IsZonesCountExceeded");
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsItemsCountExceeded
        /// </summary>
        public bool IsItemsCountExceeded
        {
            // Set by AddZoneKnobs when it refuses a knob; the ZoneModel constructor starts it at
            // false.
            get
            {
                return _itemsCountExceeded;
            }
        }

        /// <summary>
        /// Gets the ItemsCountExceededMsg
        /// </summary>
        public string ItemsCountExceededMsg
        {
            get
            {
                return _itemsCountExceededMsg;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsXLPortable
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLPortable
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Gets the BeonProfileList
        /// </summary>
        public ObservableCollection<string> BeonProfileList
        {
            get
            {
                // Built on first use and again whenever it is empty: an empty entry, "Never", then
                // "1" to "16", 18 entries in all.
                if (_beonProfileList == null || _beonProfileList.Count == 0)
                {
                    _beonProfileList = new ObservableCollection<string>();
                    _beonProfileList.Add(string.Empty);
                    _beonProfileList.Add("Never");
                    for (int i = 1; i < 17; i++)
                    {
                        _beonProfileList.Add(System.Convert.ToString(i));
                    }
                }
                return _beonProfileList;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedProfile
        /// </summary>
        public string SelectedProfile
        {
            get
            {
                return CurrentZoneModel.SelectedProfile;
            }
            set
            {
                CurrentZoneModel.SelectedProfile = value;
                RaisePropertyChanged("SelectedProfile");
            }
        }

        /// <summary>
        /// Gets the ShowXLPortableTooltip
        /// </summary>
        public string ShowXLPortableTooltip
        {
            get
            {
                // Two translated texts joined by a line break.
                return Translator.Translate.Translate("Enfor").ToString() + "\n" + Translator.Translate.Translate("ID_XL_RadioHideXL200M").ToString();
            }
        }

        /// <summary>
        /// Gets the SystemDataList
        /// </summary>
        public ObservableCollection<SystemModel> SystemDataList
        {
            get
            {
                // A new collection is built on every read and holds only CONVENTIONAL and
                // P25TRKSYS systems. Hidden systems are left out unless currently selected, so an
                // existing choice still appears. The result is empty rather than null when the
                // personality has no system list.
                _systemDataList = new ObservableCollection<SystemModel>();
                if (CurrentPersonalityModel.SystemsList != null)
                {
                    if (CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                        foreach (SystemModel sysModel in CurrentPersonalityModel.SystemsList)
                        {
                            if (sysModel.Type == ModelSystemType.CONVENTIONAL || sysModel.Type == ModelSystemType.P25TRKSYS)
                            {
                                if ((sysModel.IsHidden == false) || (SelectedSystemData == sysModel))
                                {
                                    _systemDataList.Add(sysModel);
                                }
                            }
                        }
                    }
                    return _systemDataList;
                }
                return _systemDataList;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedSystemData
        /// </summary>
        public SystemModel SelectedSystemData
        {
            get
            {
                return _currentZoneModel.SelectedSystemItem;
            }
            set
            {
                // Picking a different system clears the channel, since the channel list comes from
                // the selected system's set. The dependent properties are announced even when the
                // value did not change.
                if (_currentZoneModel.SelectedSystemItem != value)
                {
                    _currentZoneModel.SelectedSystemItem = value;
                    _currentZoneModel.SelectedChannelItem = null;
                }
                RaisePropertyChanged("SelectedSystemData");
                NotifyOfPropertyChange("ChannelDataList");
                NotifyOfPropertyChange("SelectedChannelData");
                NotifyOfPropertyChange("SelectedSystemName");
                NotifyOfPropertyChange("SelectedChannelName");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedSystemName
        /// </summary>
        public string SelectedSystemName
        {
            get
            {
                if (_currentZoneModel.SelectedSystemItem != null)
                {
                    return _currentZoneModel.SelectedSystemItem.Name;
                }
                return string.Empty;
            }
            set
            {
                // Acts only during an import. The name is matched against every system in the
                // personality, not only those SystemDataList shows; the first match wins, and no
                // match leaves the selection as it was.
                if (ImportViewModel.ImportInitiated && SystemDataList != null)
                {
                    foreach (SystemModel model in CurrentPersonalityModel.SystemsList)
                    {
                        if (model.Name == value)
                        {
                            SelectedSystemData = model;
                            break;
                        }
                    }
                }
                NotifyOfPropertyChange("SelectedSystemName");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedChannelName
        /// </summary>
        public string SelectedChannelName
        {
            get
            {
                // Shown as the Order, a space, then the Name, so Order 7 and name DISP give "7
                // DISP". It is empty when there is no channel or its name is empty.
                if (_currentZoneModel.SelectedChannelItem != null && !string.IsNullOrEmpty(_currentZoneModel.SelectedChannelItem.Name))
                {
                    return _currentZoneModel.SelectedChannelItem.Order + " " + _currentZoneModel.SelectedChannelItem.Name;
                }
                return string.Empty;
            }
            set
            {
                // Acts only during an import, and only with a selected system that has a set. The
                // text after the first space is compared first, then the whole value, so "7 DISP"
                // selects the channel named DISP. A value without a space leaves the stripped text
                // empty and is compared whole. The first child that matches either way wins.
                if (ImportViewModel.ImportInitiated)
                {

                    if (ChannelDataList != null && SelectedSystemData != null)
                    {
                        SetModel setModel = SelectedSystemData.SystemsSet;
                        if (setModel != null)
                        {
                            foreach (ChildDataElementModel childModel in setModel.ListOfChannelOrGroup)
                            {
                                string channelName = "";
                                if (value.Contains(" "))
                                {
                                    channelName = value.Substring(value.IndexOf(' ') + 1);
                                }
                                if (childModel.Name == channelName)
                                {
                                    SelectedChannelData = childModel;
                                    break;
                                }
                                else if (childModel.Name == value)
                                {
                                    SelectedChannelData = childModel;
                                    break;
                                }
                            }
                        }
                    }
                }
                NotifyOfPropertyChange("SelectedChannelName");
            }
        }

        /// <summary>
        /// Gets the ChannelDataList
        /// </summary>
        public ObservableCollection<ChildDataElementModel> ChannelDataList
        {
            get
            {
                // Null when no system is chosen or the system has no set. Otherwise it is a new
                // collection over the set's channels and groups, built on each read.
                if (_currentZoneModel.SelectedSystemItem == null)
                {
                    return null;
                }

                SetModel setModel = _currentZoneModel.SelectedSystemItem.SystemsSet;
                if (setModel == null)
                {
                    return null;
                }
                return new ObservableCollection<ChildDataElementModel>(setModel.ListOfChannelOrGroup);
            }
        }

        /// <summary>
        /// Gets or sets the SelectedChannelData
        /// </summary>
        public ChildDataElementModel SelectedChannelData
        {
            get
            {
                return _currentZoneModel.SelectedChannelItem;
            }
            set
            {
                // The shared IsSystemRefered flag is held true only while the model's
                // SelectedChannelItem is being written.
                CommonFunctionalities.IsSystemRefered = true;
                _currentZoneModel.SelectedChannelItem = value;
                CommonFunctionalities.IsSystemRefered = false;
                NotifyOfPropertyChange("SelectedChannelData");
                NotifyOfPropertyChange("SelectedSystemData");
                NotifyOfPropertyChange("SelectedChannelName");

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether UseWhenOnTrunkSystem
        /// </summary>
        public bool UseWhenOnTrunkSystem
        {
            get
            {
                return _currentZoneModel.UseWhenOnTrunkSystem;
            }
            set
            {
                _currentZoneModel.UseWhenOnTrunkSystem = value;
                RaisePropertyChanged("UseWhenOnTrunkSystem");
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsXLType
        /// </summary>
        public bool IsXLType
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Gets the ShowXLTypeToolTip
        /// </summary>
        public string ShowXLTypeToolTip
        {
            get
            {
                return Translator.Translate.Translate("Enfor").ToString() + "\n" + Translator.Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        /// <summary>
        /// The UpdateDataErrorDictionary
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Maps model property names to the properties shown here. An error on the model's
            // KnobList appears on ItemsCount, and errors on the system or channel items appear on
            // both the object and the name properties.
            _dataErrors["KnobList"] = new List<string>();
            _dataErrors["KnobList"].Add("ItemsCount");
            _dataErrors["SelectedSystemItem"] = new List<string>();
            _dataErrors["SelectedSystemItem"].Add("SelectedSystemData");
            _dataErrors["SelectedSystemItem"].Add("SelectedSystemName");
            _dataErrors["SelectedChannelItem"] = new List<string>();
            _dataErrors["SelectedChannelItem"].Add("SelectedChannelData");
            _dataErrors["SelectedChannelItem"].Add("SelectedChannelName");
        }

        /// <summary>
        /// The SetDefaultErrorFields
        /// </summary>
        private void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SetDefaultErrorFields()" });
            // Error panel entries for this zone use the element "Zones", _name and this object's
            // Guid, with no child set.
            this._errorPanelFields.Element = "Zones";
            this._errorPanelFields.Name = _name;
            this._errorPanelFields.Guid = Guid;
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
            Logger.Debug(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SetDefaultErrorFields()", _name, Guid });
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Zones, nameof(Zone), new object[] { "SetDefaultErrorFields()" });
        }

        /// <summary>
        /// The RaiseErrorsChangedChild
        /// </summary>
        /// <param name="propname">The propname<see cref="string"/></param>
        private void RaiseErrorsChangedChild(string propname)
        {
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Appends nine values in a fixed order: name, the translated "Zones" label, long name or a
        /// single space, voice name or empty, profile, IgnoreChannelKnob as TRUE or FALSE, system
        /// name, channel name, and UseWhenOnTrunkSystem as lower-case true or false. A null list
        /// returns false and adds nothing.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            bool returnValue = false;
            if (pSetData != null)
            {
                pSetData.Add(this.Name);
                pSetData.Add(Translator.Translate.Translate("Zones").ToString());
                if (string.IsNullOrEmpty(LongName))
                {
                    pSetData.Add(" ");
                }
                else
                {
                    pSetData.Add(this.LongName);
                }
                if (this.SelectedVA != null && !string.IsNullOrEmpty(this.SelectedVA.Name))
                {
                    pSetData.Add(this.SelectedVA.Name);
                }
                else
                {
                    pSetData.Add("");
                }
                pSetData.Add(this.SelectedProfile);
                pSetData.Add((this.IgnoreChannelKnob == true) ? true.ToString().ToUpper() : false.ToString().ToUpper());
                pSetData.Add(this.SelectedSystemName);
                pSetData.Add(this.SelectedChannelName);
                var useWhenOnTrunkSystem = UseWhenOnTrunkSystem ? "true" : "false";
                pSetData.Add(useWhenOnTrunkSystem);
                returnValue = true;
            }
            return returnValue;
        }
        /// <summary>
        /// Appends the name followed by eight empty strings, nine values in all, the same count
        /// that AddSetData writes.
        /// </summary>
        public override bool AddChannelSetData(List<string> pChannelSetData)
        {
            bool returnValue = false;
            if (pChannelSetData != null)
            {
                pChannelSetData.Add(this.Name);

                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Two headers, one for each value that AddChannelData writes per knob.
        /// </summary>
        public override bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            bool returnValue = false;
            if (pChannelHeader != null)
            {

                pChannelHeader.Add(Translator.Translate.Translate("SystemHeader").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("ChanGroup").ToString());

                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// pChn must be a ZonesKnob or null: any other type makes the cast throw, and null returns
        /// false.
        /// </summary>
        public override bool AddChannelData(ViewModelBase pChn, List<string> pChannelData)
        {
            bool returnValue = false;
            ZonesKnob channel = (ZonesKnob)pChn;
            if (channel != null && pChannelData != null)
            {
                pChannelData.Add(channel.SelectedSystemName);
                pChannelData.Add(channel.SelectedChannelNameOnly);
                returnValue = true;
            }
            return returnValue;

        }

        /// <summary>
        /// Clears the collection and wraps each model in KnobList in a new ZonesKnob, so the screen
        /// list matches the model's order.
        /// </summary>
        public override ObservableCollection<object> GetChannelsList()
        {
            KnobCollections.Clear();
            foreach (ZoneKnobModel knobModel in CurrentZoneModel.KnobList)
            {
                KnobCollections.Add(new ZonesKnob(knobModel));
            }
            return KnobCollections;
        }

        /// <summary>
        /// Returns the live selection collection itself.
        /// </summary>
        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            return SelectedKnobs;
        }

        public virtual object AddData()
        {
            // The count taken before the call shows whether AddZoneKnobs added a knob.
            int countBefore = _knobCollections.Count;
            AddZoneKnobs();
            int countKnobs = _knobCollections.Count;
            ItemsCount = countKnobs.ToString();
            // Returns the knob just added, or null when AddZoneKnobs refused a new knob.
            return countKnobs == countBefore ? null : KnobCollections[_knobCollections.Count-1];
        }

        public virtual void CompleteImport(object data)
        {
            // data must be a PersonalityViewModel whose first zone is a Zone. Its knobs are
            // appended to this zone's selection, so any knobs already selected here are duplicated
            // as well.
            foreach (object tempKnob in ((Zone)((PersonalityViewModel)data).zones.ZonesList[0]).KnobCollections)
            {
                SelectedKnobs.Add(tempKnob);
            }
            // Duplicates as an import, which is still bound by the knob limit in
            // DuplicateZoneKnobs. The source zone is then disposed and the selection cleared.
            DuplicateZoneKnobs(true);
            int countKnobs = _knobCollections.Count;
            ItemsCount = countKnobs.ToString();
            var item = (Zone)((PersonalityViewModel)data).zones.ZonesList[0] as IDisposable;
            if (item != null)
                item.Dispose();
            SelectedKnobs.Clear();

        }
    }
}
