/*
 * Edits the voice annunciation settings of a personality through a VoiceAnnunciationModel,
 * exposing its fields as bindable properties and keeping one VATogglingEvent wrapper per
 * VATogglingKeyEvents value in VATogglingEventsList. The constructors build that list from the
 * model's existing event models or from new ones made by AddCollections, then set volume limits
 * and enable or disable key events for the active radio type. A new VAC path, switching voice
 * annunciation, LoadVACData or a VACModifiedEvent all go through LoadAudioFilesInEvents. That
 * method refreshes the audio file list in VoiceAnnunciationUtility and re-selects each event's
 * audio by index or by name. While the VAC file is missing, it keeps the chosen file names in
 * _tfilename and _tkeyevent so they can be restored later; _flag marks that this snapshot is
 * pending.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciationUtilities;
#endregion

namespace RPM2_ViewModel
{
    /// <summary>
    /// Class which holds the properies of Voice Annunciation View.
    /// </summary>
    public class VoiceAnnunciationViewModel : ErrorModelBase, IHandle<VACModifiedEvent>
    {
        /// <summary>
        /// Used only by LoadVACData to show the update-or-clear dialog; assigned only at the end of
        /// the parameterized constructor.
        /// </summary>
        private IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// When true, the VATogglingEventsList setter notifies through NotifyOfPropertyChange
        /// instead of RaisePropertyChanged; it is set to true only around a list replacement and
        /// reset right after. VATogglingEvent has a field of the same name, which is a separate
        /// flag on each item.
        /// </summary>
        private bool _validationflag = false;
        private bool _enableVoiceAnnunciation = false;
        private bool _enableVerbosePlayback = false;
        private bool _powerOn = false;

        private string _VAQueueTimer;
        private string _priority1;
        private string _priority2;
        private string _priority3;
        private string _minimumVolume;
        private string _maximumVolume;
        private string _vacFilePath;
        /// <summary>
        /// Backing value of VACCRCKey; the parameterized constructor computes it from the loaded
        /// VAC path, and the default constructor sets it to an empty string.
        /// </summary>
        private string _vacCrcKey;

        private bool _pathHasError = false;
        /// <summary>
        /// Read by PathIsEmpty and PathError, always together with IsEnableVAAndUnity.
        /// </summary>
        private bool _pathIsEmpty = false;
        /// <summary>
        /// Set when LoadAudioFilesInEvents finds that the VAC path names a missing file and takes a
        /// snapshot of the selections. The next load with an existing file or an empty path takes
        /// the restore branch and clears the flag.
        /// </summary>
        private bool _flag = false;

        /// <summary>
        /// Used after a read from the radio or an RPM1 open: the first audio entry matched by index
        /// sets this flag, and from then on an entry whose name equals the saved name takes
        /// priority and ends the search.
        /// </summary>
        private bool _isAfterRead = false;

        /// <summary>
        /// Backing list for VATogglingEventsList, in VATogglingKeyEvents order whenever it is built
        /// from the enum.
        /// </summary>
        private ObservableCollection<VATogglingEvent> _vATogglingEventsList;

        /// <summary>
        /// Upper volume limits are 18 on XL-type radios and 40 on the others; IsNotMaxVolMax
        /// recomputes this value on every read.
        /// </summary>
        private int _maxAllowedVol;
        /// <summary>
        /// Lower-slider limits are 17 on XL-type radios and 39 on the others; IsNotMinVolMax
        /// recomputes this value on every read.
        /// </summary>
        private int _minAllowedVol;

        /// <summary>
        /// Parallel to _tkeyevent: entry i holds the FileName of the event at position i, or null
        /// when that event had no audio selected.
        /// </summary>
        private List<string> _tfilename;
        /// <summary>
        /// Key event text of each event at the time of the snapshot, so a restore only re-applies a
        /// file name when the event at the same position still has the same key event.
        /// </summary>
        private List<string> _tkeyevent;

        /// <summary>
        /// Model that every bound property reads and writes; exposed read-only through
        /// CurrentVoiceAnnunciationModel.
        /// </summary>
        private VoiceAnnunciationModel _currentVoiceAnnunciationModel;
        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="options">PersonalityModel Object</param>
        /// <param name="option">Instance of OptionsBase Class</param>
        public VoiceAnnunciationViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // On any exception the base is disposed before the exception is rethrown, so a partly
            // built view model does not keep its base resources.
            try
            {
                // The model must be fetched first, because every property below reads through
                // CurrentVoiceAnnunciationModel.
                _currentVoiceAnnunciationModel = options.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
                _vacCrcKey = VoiceAnnunciationUtility.GetCRCKey(CurrentVoiceAnnunciationModel.VACFilePath);
                // If the model already holds event models, wrappers are built in enum order and
                // matched by description. For example, if the model has models for only two
                // descriptions, those two are wrapped and every other enum value gets a new model
                // from AddCollections.
                if (CurrentVoiceAnnunciationModel.VATogglingEventsList.Count > 0)
                {
                    ObservableCollection<VATogglingEvent> _vATogglingEventsListTemp = new ObservableCollection<VATogglingEvent>();
                    foreach (VATogglingKeyEvents _toggle in ToneEncodeOption.EnumToList<VATogglingKeyEvents>())
                    {
                        bool found = false;
                        foreach (VATogglingEventModel _model in _currentVoiceAnnunciationModel.VATogglingEventsList)
                        {
                            // Compares the enum member's description text with the model's
                            // KeyEvents string; the first match wins, and the inner loop breaks.
                            if (_toggle.GetDescriptionFromEnumValue().Equals(_model.KeyEvents))
                            {
                                found = true;
                                // Gives the model the current audio file list before it is
                                // wrapped, so the wrapper starts with the available choices.
                                _model.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                                VATogglingEvent item = new VATogglingEvent(_model);
                                _vATogglingEventsListTemp.Add(item);
                                // Clears the item's own validation flag once the item is in the
                                // list.
                                item._validationflag = false;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // No stored model matches this enum value, so a new event model is
                            // created through AddCollections for the voice annunciation model and
                            // its event list.
                            VATogglingEventModel _vATogglingEventModel = CurrentPersonalityModel.
                                            AddCollections<VATogglingEventModel>(_currentVoiceAnnunciationModel, _currentVoiceAnnunciationModel.
                                            VATogglingEventsList) as VATogglingEventModel;
                            // Takes the first custom attribute of the enum field as its
                            // DescriptionAttribute; each VATogglingKeyEvents member must carry
                            // that attribute first, or attr is null and reading Description
                            // throws.
                            DescriptionAttribute attr = _toggle.GetType().
                                GetField(_toggle.ToString()).GetCustomAttributes(false)[0] as DescriptionAttribute;
                            // Object initializers run in the order written, so the item's
                            // _validationflag is already true while KeyEvents and AudioDataList
                            // are assigned; it is cleared after the item is added.
                            VATogglingEvent item = new VATogglingEvent(_vATogglingEventModel)
                            {
                                _validationflag = true,
                                KeyEvents = attr.Description,
                                AudioDataList = VoiceAnnunciationUtility.AudioFiles
                            };
                            _vATogglingEventsListTemp.Add(item);
                            item._validationflag = false;
                        }
                    }
                    // Raising _validationflag around the assignment makes the setter use
                    // NotifyOfPropertyChange for this replacement.
                    _validationflag = true;
                    VATogglingEventsList = _vATogglingEventsListTemp;
                    _validationflag = false;
                }
                else if (VATogglingEventsList == null || VATogglingEventsList.Count == 0)
                {
                    ObservableCollection<VATogglingEvent> _vATogglingEventsList = new ObservableCollection<VATogglingEvent>();
                    foreach (VATogglingKeyEvents _toggle in ToneEncodeOption.EnumToList<VATogglingKeyEvents>())
                    {
                        VATogglingEventModel _vATogglingEventModel = CurrentPersonalityModel.
                                            AddCollections<VATogglingEventModel>(_currentVoiceAnnunciationModel, _currentVoiceAnnunciationModel.
                                            VATogglingEventsList) as VATogglingEventModel;
                                    // Same attribute lookup as above: each enum member needs a
                                    // DescriptionAttribute as its first attribute.
                                    DescriptionAttribute attr = _toggle.GetType().GetField(_toggle.ToString()).GetCustomAttributes(false)[0] as DescriptionAttribute;
                        VATogglingEvent item = new VATogglingEvent(_vATogglingEventModel)
                        {
                            _validationflag = true,
                            KeyEvents = attr.Description,
                            AudioDataList = VoiceAnnunciationUtility.AudioFiles
                        };
                        _vATogglingEventsList.Add(item);
                        item._validationflag = false;
                    }
                    _validationflag = true;
                    VATogglingEventsList = _vATogglingEventsList;
                    _validationflag = false;
                }
                // Example: an XL-type radio ID gives 17 and 18 as limits; any other radio gives 39
                // and 40.
                _minAllowedVol = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? 17 : 39;
                _maxAllowedVol = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? 18 : 40;
                // Must run after the list is built, because it iterates VATogglingEventsList and
                // sets IsEnabled on each item.
                EnableDisableKeyEvents(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                // Stored only after the list work succeeds, so a failed construction never keeps
                // the manager.
                _windowManager = windowManager;
                // Refreshes the derived flags that depend on the loaded model values.
                NotifyOfPropertyChange("IsNotEnableVAOnly");
                NotifyOfPropertyChange("IsNotMinVolMin");
                NotifyOfPropertyChange("IsNotMaxVolMin");
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Constructor to resolve ambiguity
        /// </summary>
        public VoiceAnnunciationViewModel()
        {
            try
            {
                // Creates a new voice annunciation model for the current personality instead of
                // reading an existing one.
                _currentVoiceAnnunciationModel = CurrentPersonalityModel.CreateOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
                CurrentElement = _currentVoiceAnnunciationModel;
                // Subscribes to the current personality view model's aggregator only when one
                // exists; without it, no VACModifiedEvent reaches Handle.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    _eventAggregator.Subscribe(this);
                }
                _flag = false;
                _isAfterRead = false;
                _vacCrcKey = "";
                // Default volumes are 0 for the minimum and the full limit for the maximum, 18 on
                // XL-type radios and 40 otherwise.
                CurrentVoiceAnnunciationModel.MinimumVolume = "0";
                CurrentVoiceAnnunciationModel.MaximumVolume = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? "18" : "40";
                // Builds one wrapper per enum value; EnableDisableKeyEvents needs that list on the
                // next line.
                LoadVAEventList();
                EnableDisableKeyEvents(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                // Empties the model's own VATogglingEventsList after the wrappers were built; the
                // wrappers keep the models AddCollections returned.
                _currentVoiceAnnunciationModel.VATogglingEventsList.Clear();
            }
            catch(Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Unsubscribes from the event aggregator
        /// </summary>
        private void UnsubscribeEvents()
        {
            // Called from Dispose(true).
            _eventAggregator.Unsubscribe(this);
        }
        public virtual void SetDefaultErrorFields()
        {
            // Fills the error panel fields with fixed labels and this view model's Guid; no child
            // element is given.
            _errorPanelFields.Element = "Voice Annunciation Settings";
            _errorPanelFields.Name = "Voice Annunciation Settings";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        /// <summary>
        /// Handler for event triggered by CPS Reader,Wizard,RPM1 open and RPM2 load of an personality
        /// </summary>
        public virtual void Handle(VACModifiedEvent modEvent)
        {
            // Temporarily replaces PersonalityDistributor._currentPersViewModel with the
            // personality that owns this aggregator. LoadAudioFilesInEvents then reads that
            // personality's IsReadFromRadio and IsRPM1persOpen flags, and the saved value is put
            // back afterwards.
            PersonalityViewModel _currentPersViewModel = null;
            RPMEventAggregator _eventAggregatorTemp = null;
            Exception ex = null;
            try
            {
                _currentPersViewModel = PersonalityDistributor._currentPersViewModel;
                _eventAggregatorTemp = _eventAggregator as RPMEventAggregator;
                if (_eventAggregatorTemp != null && _eventAggregatorTemp.CurrentPersonalityViewModel != null)
                {
                    PersonalityDistributor._currentPersViewModel = _eventAggregatorTemp.CurrentPersonalityViewModel as PersonalityViewModel;
                }
                // Reloads only when the event reports a changed file and a personality view model
                // is set, always in Update mode with the current path.
                if (modEvent.IsFileModified && PersonalityDistributor._currentPersViewModel != null)
                {
                    LoadAudioFilesInEvents(VACFileChangeMode.Update, VACFilePath);
                }
                PersonalityDistributor._currentPersViewModel = _currentPersViewModel;
            }
            catch (Exception exception)
            {
                ex = exception;
                // Logs the failure with this screen type and method name, then rethrows.
                Logger.Error(Logger.ScreenType.VoiceAnnunciation, "VoiceAnnunciationViewModel", "Handle(VACModifiedEvent^ modEvent)", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #region Properties
        /// <summary>
        /// True for XL portables and for a fixed list of radio IDs; the other Is... flags combine
        /// it with the enable switch.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                return (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                    Convert.ToInt32(Radios.Enfor) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL100M) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75PE) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA25P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA15P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA25M) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XP75M) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P));
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedXLRadioType
        {
            get
            {
                return (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }
        /// <summary>
        /// True on a supported radio while voice annunciation is switched off.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNotEnableVAOnly
        {
            get
            {
                return IsSupportedRadioType && !EnableVoiceAnnunciation;
            }
        }
        /// <summary>
        /// True on a supported radio while voice annunciation is switched on; most path and volume
        /// flags require this.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableVAAndUnity
        {
            get
            {
                return IsSupportedRadioType && EnableVoiceAnnunciation;
            }
        }
        /// <summary>
        /// True while the maximum volume is below its limit. Example: on a non-XL radio "39" gives
        /// true and "40" gives false. A null or empty value gives false, and a non-numeric value
        /// makes Convert.ToInt32 throw FormatException.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNotMaxVolMax
        {
            get
            {
                bool belowLimit = false;
                _maxAllowedVol = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? 18 : 40;
                if (MaximumVolume != null && MaximumVolume != "")
                {
                    belowLimit = Convert.ToInt32(MaximumVolume) < _maxAllowedVol;
                }
                return (IsEnableVAAndUnity && IsEnableVolume && belowLimit);
            }
        }
        /// <summary>
        /// True while the maximum volume is above 0 and the volume controls are enabled; "0" or an
        /// empty value gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNotMaxVolMin
        {
            get
            {
                bool aboveZero = false;
                if (MaximumVolume != null && MaximumVolume != "")
                {
                    aboveZero = Convert.ToInt32(MaximumVolume) > 0;
                }
                return (IsEnableVAAndUnity && IsEnableVolume && aboveZero);
            }
        }
        /// <summary>
        /// True while the minimum volume is below 17 on XL-type radios or 39 on other radios.
        /// Example: on an XL-type radio "17" gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNotMinVolMax
        {
            get
            {
                bool belowLimit = false;
                _minAllowedVol = CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ? 17 : 39;
                if (MinimumVolume != null && MinimumVolume != "")
                {
                    belowLimit = Convert.ToInt32(MinimumVolume) < _minAllowedVol;
                }
                return (IsEnableVAAndUnity && IsEnableVolume && belowLimit);
            }
        }
        /// <summary>
        /// True while the minimum volume is above 0; the default "0" from the default constructor
        /// gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNotMinVolMin
        {
            get
            {
                bool aboveZero = false;
                if (MinimumVolume != null && MinimumVolume != "")
                {
                    aboveZero = Convert.ToInt32(MinimumVolume) > 0;
                }
                return (IsEnableVAAndUnity && IsEnableVolume && aboveZero);
            }
        }
        /// <summary>
        /// Gets or sets EnableVoiceAnnunciation
        /// </summary>
        public bool EnableVoiceAnnunciation
        {
            get { return CurrentVoiceAnnunciationModel.EnableVoiceAnnunciation; }
            set
            {
                // Writes to the model first, so the dependent flags notified below read the new
                // value.
                CurrentVoiceAnnunciationModel.EnableVoiceAnnunciation = value;
                RaisePropertyChanged("EnableVoiceAnnunciation");
                NotifyOfPropertyChange("IsNotEnableVAOnly");
                NotifyOfPropertyChange("IsEnableVAAndUnity");
                NotifyOfPropertyChange("IsSupportedXLRadioType");
                NotifyOfPropertyChange("IsNotMaxVolMax");
                NotifyOfPropertyChange("IsNotMinVolMax");
                NotifyOfPropertyChange("IsNotMinVolMin");
                NotifyOfPropertyChange("IsNotMaxVolMin");
                // Switching voice annunciation reloads the audio list with the current path in
                // Update mode, which also publishes the mode on the aggregator.
                LoadAudioFilesInEvents(VACFileChangeMode.Update, CurrentVoiceAnnunciationModel.VACFilePath);
                ValidateMaxMinVolume();
            }
        }
        /// <summary>
        /// Gets or sets EnableVerbosePlayback
        /// </summary>
        public bool EnableVerbosePlayback
        {
            get { return CurrentVoiceAnnunciationModel.EnableVerbosePlayback; }
            set
            {
                CurrentVoiceAnnunciationModel.EnableVerbosePlayback = value;
                RaisePropertyChanged("EnableVerbosePlayback");
            }
        }
        /// <summary>
        /// Gets or sets PowerOn
        /// </summary>
        public bool PowerOn
        {
            get { return CurrentVoiceAnnunciationModel.PowerOn; }
            set
            {
                CurrentVoiceAnnunciationModel.PowerOn = value;
                RaisePropertyChanged("PowerOn");
            }
        }
        /// <summary>
        /// Gets or sets VAQueueTimer
        /// </summary>
        public string VAQueueTimer
        {
            get { return CurrentVoiceAnnunciationModel.VAQueueTimer; }
            set
            {
                CurrentVoiceAnnunciationModel.VAQueueTimer = value;
                RaisePropertyChanged("VAQueueTimer");
            }
        }
        /// <summary>
        /// Gets or sets Priority1
        /// </summary>
        public string Priority1
        {
            get { return CurrentVoiceAnnunciationModel.Priority1; }
            set
            {
                CurrentVoiceAnnunciationModel.Priority1 = value;
                RaisePropertyChanged("Priority1");
            }
        }
        /// <summary>
        /// Gets or sets Priority2
        /// </summary>
        public string Priority2
        {
            get { return CurrentVoiceAnnunciationModel.Priority2; }
            set
            {
                CurrentVoiceAnnunciationModel.Priority2 = value;
                // Keeps Priority2 and Priority3 different. Example: with Priority2 "VA" and
                // Priority3 "RxAudio", setting Priority2 to "RxAudio" sets Priority3 to "VA". The
                // Priority3 setter then compares "VA" with "RxAudio", finds them different and
                // stops. A value other than "VA" that equals Priority3 turns Priority3 into "VA".
                if (value == Priority3)
                {
                    Priority3 = ((value == "VA") ? "RxAudio" : "VA");
                }
                RaisePropertyChanged("Priority2");
            }
        }
        /// <summary>
        /// Gets or sets Priority3
        /// </summary>
        public string Priority3
        {
            get { return CurrentVoiceAnnunciationModel.Priority3; }
            set
            {
                CurrentVoiceAnnunciationModel.Priority3 = value;
                // Mirror of the Priority2 rule; because the model is written before this check,
                // the nested Priority2 set sees the new Priority3 value and does not swap again.
                if (value == Priority2)
                {
                    Priority2 = ((value == "VA") ? "RxAudio" : "VA");
                }
                RaisePropertyChanged("Priority3");
            }
        }
        /// <summary>
        /// Gets PriorityList
        /// </summary>
        public List<string> PriorityList
        {
            get
            {
                // Returns a new list on each read, with the only two values the Priority2 and
                // Priority3 swap rule switches between.
                return new List<string>() { "VA", "RxAudio" };
            }
        }
        /// <summary>
        /// Gets Priority1List
        /// </summary>
        public List<string> Priority1List
        {
            get
            {
                return new List<string>() { "Alert Tones" };
            }
        }
        /// <summary>
        /// Gets or sets MinimumVolume
        /// </summary>
        public string MinimumVolume
        {
            get
            {

                return CurrentVoiceAnnunciationModel.MinimumVolume;
            }
            set
            {
                // A null or empty value keeps the previous value; no range check is made here,
                // only notifications.
                CurrentVoiceAnnunciationModel.MinimumVolume = value != null && value != "" ? value : CurrentVoiceAnnunciationModel.MinimumVolume;
                ValidateMaxMinVolume();
            }
        }
        /// <summary>
        /// Gets or sets MaximumVolume
        /// </summary>
        public string MaximumVolume
        {
            get
            {
                return CurrentVoiceAnnunciationModel.MaximumVolume;
            }
            set
            {
                // Same rule as MinimumVolume: null or empty input is ignored, and any other string
                // is stored unchecked.
                CurrentVoiceAnnunciationModel.MaximumVolume = value != null && value != "" ? value : CurrentVoiceAnnunciationModel.MaximumVolume;
                ValidateMaxMinVolume();
            }
        }
        /// <summary>
        /// Gets or sets VACFilePath
        /// </summary>
        public string VACFilePath
        {
            get
            {
                return CurrentVoiceAnnunciationModel.VACFilePath;
            }
            set
            {
                // Writes the path, then reloads in Update mode; LoadAudioFilesInEvents assigns the
                // same path to the model again.
                CurrentVoiceAnnunciationModel.VACFilePath = value;
                LoadAudioFilesInEvents(VACFileChangeMode.Update, value);
            }
        }
        /// <summary>
        /// Gets or sets VACCRCKey
        /// </summary>
        public string VACCRCKey
        {
            get
            {
                return _vacCrcKey;
            }
            // Plain storage with no change notification.
            set
            {
                _vacCrcKey = value;
            }
        }
        /// <summary>
        /// Gets PathHasError
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PathHasError
        {
            get
            {
                // A non-null result from HasPropertyError means the model reports an error on
                // VACFilePath; the flag is shown only while voice annunciation is enabled.
                return IsEnableVAAndUnity && CurrentVoiceAnnunciationModel.HasPropertyError("VACFilePath") != null;
            }
        }
        /// <summary>
        /// Gets PathIsEmpty
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PathIsEmpty
        {
            get
            {
                return IsEnableVAAndUnity && _pathIsEmpty;
            }
        }
        /// <summary>
        /// Gets PathError
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool PathError
        {
            get
            {
                // Combines the model's path error and _pathIsEmpty, both gated by
                // IsEnableVAAndUnity.
                return IsEnableVAAndUnity && ((CurrentVoiceAnnunciationModel.HasPropertyError("VACFilePath") != null) || _pathIsEmpty);
            }
        }
        /// <summary>
        /// Gets or sets VATogglingEventsList
        /// </summary>
        public ObservableCollection<VATogglingEvent> VATogglingEventsList
        {
            get
            {
                return _vATogglingEventsList;
            }
            set
            {
                _vATogglingEventsList = value;
                // The constructors and LoadAudioFilesInEvents set _validationflag to true around a
                // list replacement to choose NotifyOfPropertyChange; other assignments go through
                // RaisePropertyChanged.
                if (_validationflag)
                {
                    NotifyOfPropertyChange("VATogglingEventsList");
                }
                else
                {
                    RaisePropertyChanged("VATogglingEventsList");
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string DefaultPath
        {
            get
            {
                return CommonFunctionalities.DefaultVACPath;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableVolume
        {
            // Volume controls are disabled only for XG75PE; if the synopsis model is null, the
            // result stays true.
            get
            {
                bool isEnabled = true;
                if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    isEnabled = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE);
                }
                return isEnabled;
            }
        }
        /// <summary>
        /// Gets IsEnableVolumeTooltip
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IsEnableVolumeTooltip
        {
            get 
            { 
                // Joins the translated radio names with commas and line breaks into one string.
                return (Translate.Translate("Enfor")).ToString() + "\n" +
                        ((Translate.Translate("ID_XL_Radio")).ToString() + ", " + "\n" +
                        (Translate.Translate("XG_15P")).ToString() + ", " + "\n" +
                        (Translate.Translate("XG_25P")).ToString() + ", " +
                        (Translate.Translate("XG_75P")).ToString() + ", " + "\n" +
                        (Translate.Translate("XG_75PE")).ToString() + ", " +
                        (Translate.Translate("XG_25M")).ToString() + ", " + "\n" +
                        (Translate.Translate("XG_75M")).ToString() + ", " +
                        (Translate.Translate("ID_XG100M_CH721")).ToString());
            }

        }
        /// <summary>
        /// Gets current Voiceannunciation model
        /// </summary>
        public VoiceAnnunciationModel CurrentVoiceAnnunciationModel
        { get { return _currentVoiceAnnunciationModel; } }

        #endregion

        #region Overrides
        /// <summary>
        /// ViewModelDeactivate
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Deactivates each wrapper and bulk-unsubscribes the "VATogglingEvent" subscriptions
            // only if the list had at least one item, then runs the base deactivation.
            bool hasItems = false;
            foreach (VATogglingEvent viewModel in VATogglingEventsList)
            {
                viewModel.ViewModelDeactivate(true);
                hasItems = true;
            }
            if (hasItems)
            {
                _eventAggregator.BulkUnSubscribe("VATogglingEvent");
            }
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Unsubscribes from the event aggregator and releases the base resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing true, unsubscribing runs inside try and base disposal inside finally,
            // so base resources are released even if Unsubscribe throws.
            if (disposing)
            {
                try
                {
                    UnsubscribeEvents();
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

        /// <summary>
        /// Method to update the VAC Data to the VoiceAnnunciation Model
        /// </summary>
        public void LoadVACData(string _path)
        {
            try
            {
                // Update is the mode when no earlier path exists, the earlier path is empty, or
                // the same path is chosen again; in those cases no dialog is shown.
                VACFileChangeMode changemode = VACFileChangeMode.Update;
                if (VACFilePath != null && VACFilePath != "" && VACFilePath != _path)
                {
                    // Shown only when a different, non-empty path was already set, so the user
                    // chooses between clearing and updating the existing configuration.
                    UpdateClearConfirmViewModel confirmWin = new UpdateClearConfirmViewModel
                    {
                        ShowMessage = "Selecting a new Audio Config File alters the existing configuration.\nDo you want to clear the older configuration or update the\nexisting configuration with the new configuration?",
                        
                    };
                    Dictionary<string, object> options = new Dictionary<string, object>
                       {
                             {"ShowInTaskbar", false}
                      };
                            bool? dresult = _windowManager.ShowDialog(confirmWin, null, options);
                            // The mode comes from the dialog's Result, not from the returned bool.
                            changemode = confirmWin.Result;
                    // If ClearFile is chosen, the method returns without loading the new path.
                    if (confirmWin.Result == VACFileChangeMode.ClearFile)
                        return;
                }
                // Loads the chosen path with the selected mode.
                LoadAudioFilesInEvents(changemode, _path);
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.ScreenType.VoiceAnnunciation, "VoiceAnnunciationViewModel", "LoadVACData()", exception.Message, exception.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Increment Max volume
        /// </summary>
        public void IncrementMaxVol()
        {
            if (MaximumVolume != null && MaximumVolume != "")
            {
                // Adds 1 without an upper limit; the setter only raises notifications. A
                // non-numeric value throws FormatException.
                int i = Convert.ToInt32(MaximumVolume) + 1;
                MaximumVolume = i.ToString();
            }
        }
        /// <summary>
        /// Decrement Max volume
        /// </summary>
        public void DecrementMaxVol()
        {
            if (MaximumVolume != null && MaximumVolume != "")
            {
                // On XL-type radios a value above 18 drops straight to 18 instead of being lowered
                // by one. Example: 25 becomes 18, and 18 becomes 17.
                if (IsSupportedXLRadioType && Convert.ToInt32(MaximumVolume) > 18)
                {
                    MaximumVolume = "18";
                }
                else
                {
                    // No lower bound is applied here.
                    int i = Convert.ToInt32(MaximumVolume) - 1;
                    MaximumVolume = i.ToString();
                }
            }
        }
        /// <summary>
        /// Increment Min volume
        /// </summary>

        public void IncrementMinVol()
        {
            if (MinimumVolume != null && MinimumVolume != "")
            {
                // Adds 1 without an upper limit, the same way as IncrementMaxVol.
                int i = Convert.ToInt32(MinimumVolume) + 1;
                MinimumVolume = i.ToString();
            }
        }
        /// <summary>
        /// Decrement Min volume
        /// </summary>
        public void DecrementMinVol()
        {
            if (MinimumVolume != null && MinimumVolume != "")
            {
                // On XL-type radios a value above 17 drops straight to 17. Example: 30 becomes 17,
                // and 17 becomes 16.
                if (IsSupportedXLRadioType && Convert.ToInt32(MinimumVolume) > 17)
                {
                    MinimumVolume = "17";
                }
                else
                {
                    int i = Convert.ToInt32(MinimumVolume) - 1;
                    MinimumVolume = i.ToString();
                }
            }

        }
        #region Private Methods
        /// <summary>
        /// LoadVA events to model
        /// </summary>
        private void LoadVAEventList()
        {
            try
            {
                // Builds the list only when none exists, with one new model from AddCollections
                // and one wrapper per enum value.
                if (VATogglingEventsList == null || VATogglingEventsList.Count == 0)
                {
                    ObservableCollection<VATogglingEvent> _vATogglingEventsList = new ObservableCollection<VATogglingEvent>();
                    foreach (VATogglingKeyEvents _toggle in ToneEncodeOption.EnumToList<VATogglingKeyEvents>())
                    {
                        VATogglingEventModel _vATogglingEventModel = CurrentPersonalityModel.
                                            AddCollections<VATogglingEventModel>(_currentVoiceAnnunciationModel, _currentVoiceAnnunciationModel.VATogglingEventsList)
                                                    as VATogglingEventModel;
                                    // Each enum member needs a DescriptionAttribute as its first
                                    // attribute, or reading attr.Description throws.
                                    DescriptionAttribute attr = _toggle.GetType().GetField(_toggle.ToString()).GetCustomAttributes(false)[0] as DescriptionAttribute;
                        VATogglingEvent item = new VATogglingEvent(_vATogglingEventModel)
                        {
                                _validationflag = true,
                                KeyEvents = attr.Description,
                                AudioDataList = VoiceAnnunciationUtility.AudioFiles
                            };
                            _vATogglingEventsList.Add(item);
                            item._validationflag = false;
                        }
                        // Raised around the assignment so the setter notifies through
                        // NotifyOfPropertyChange.
                        _validationflag = true;
                        VATogglingEventsList = _vATogglingEventsList;
                        _validationflag = false;
                    }
                }
                catch (Exception exception)
                {
                    // Logs with this method's name, then rethrows.
                    Logger.Error(Logger.ScreenType.VoiceAnnunciation, "VoiceAnnunciationViewModel", "LoadVAEventList()", exception.Message, exception.StackTrace);
                    throw;
                }

            }
        /// <summary>
        /// Load audio files in the vatogglingevents
        /// </summary>
        private void LoadAudioFilesInEvents(VACFileChangeMode changeMode, string _path)
        {
            // The path is stored first so both File.Exists checks below test the new value.
            CurrentVoiceAnnunciationModel.VACFilePath = _path;

            // If the VAC file does not exist, FilePath is cleared in both the utility and the
            // model, so LoadAudioFiles runs with an empty FilePath.
            VoiceAnnunciationUtility.FilePath = CurrentVoiceAnnunciationModel.FilePath;
            if (!File.Exists(CurrentVoiceAnnunciationModel.VACFilePath))
            {
                VoiceAnnunciationUtility.FilePath = "";
                CurrentVoiceAnnunciationModel.FilePath = "";
            }
            // VoiceAnnunciationUtility.AudioFiles is read after this call and given to every event
            // as its list of choices.
            VoiceAnnunciationUtility.LoadAudioFiles();
            // There are three cases: a non-empty path to a missing file takes a snapshot; an
            // existing file or empty path with a pending snapshot (_flag) rebuilds and restores;
            // otherwise the current selections are matched again against the new list.
            if (!File.Exists(CurrentVoiceAnnunciationModel.VACFilePath) && CurrentVoiceAnnunciationModel.VACFilePath != string.Empty)
            {
                _flag = true;
                _tfilename = new List<string>();
                _tkeyevent = new List<string>();
                // Takes a snapshot by position. Example: with events A, B and C where only B has
                // file "beep", _tkeyevent is [A, B, C] and _tfilename is [null, "beep", null].
                foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                {
                    vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                    vaTogEvent.NotifyEnabledVA();
                    if (vaTogEvent.AudioData != null)
                    {
                        _tfilename.Add(vaTogEvent.FileName);
                        _tkeyevent.Add(vaTogEvent.KeyEvents);
                    }
                    else
                    {
                        _tkeyevent.Add(vaTogEvent.KeyEvents);
                        _tfilename.Add(null);
                    }
                }
            }
            else if (_flag)
            {
                _flag = false;
                // When the model holds event models, the wrappers are rebuilt directly from them
                // in model order, without matching against the enum.
                if (CurrentVoiceAnnunciationModel.VATogglingEventsList.Count > 0)
                {
                    ObservableCollection<VATogglingEvent> _vATogglingEventsListTemp = new ObservableCollection<VATogglingEvent>();
                    foreach (VATogglingEventModel _model in _currentVoiceAnnunciationModel.VATogglingEventsList)
                    {
                        VATogglingEvent item = new VATogglingEvent(_model);
                        _vATogglingEventsListTemp.Add(item);
                        item._validationflag = false;
                    }
                    _validationflag = true;
                    VATogglingEventsList = _vATogglingEventsListTemp;
                    _validationflag = false;
                    foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                    {
                        vaTogEvent.NotifyEnabledVA();                       
                        if (vaTogEvent.AudioData != null)
                        {
                            vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                            // The old selection's name and index are saved before it is cleared,
                            // so the search below can find the same entry in the new list.
                            string filename = vaTogEvent.AudioData.Name;
                            int index = vaTogEvent.AudioData.Index;
                            vaTogEvent.AudioData = null;
                            vaTogEvent.FileName = "";
                            // Only Update mode selects an entry again; any other mode leaves the
                            // event with no audio.
                            if (changeMode == VACFileChangeMode.Update)
                            {
                                foreach (var audioData in vaTogEvent.AudioDataList)
                                {
                                    if (PersonalityDistributor._currentPersViewModel != null)
                                    {
                                        // After a radio read or an RPM1 open, matching first goes
                                        // by index and then prefers names. Example: with a saved
                                        // name "B" at index 2 and a list [A at 1, B at 2], B
                                        // matches by index, _isAfterRead becomes true, and the
                                        // scan continues. Later a name match takes priority and
                                        // ends the scan.
                                        if (PersonalityDistributor._currentPersViewModel.IsReadFromRadio || PersonalityDistributor._currentPersViewModel.IsRPM1persOpen)
                                        {
                                            if (_isAfterRead && (audioData.Name == filename))
                                            {
                                                vaTogEvent.AudioData = audioData;
                                                break;
                                            }
                                            else if (audioData.Index == index)
                                            {
                                                _isAfterRead = true;
                                                vaTogEvent.AudioData = audioData;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // Without a read or RPM1 open, the first entry with
                                            // the same index is selected.
                                            if (audioData.Index == index)
                                            {
                                                vaTogEvent.AudioData = audioData;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no current personality view model, matching is by
                                        // index only.
                                        if (audioData.Index == index)
                                        {
                                            vaTogEvent.AudioData = audioData;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                        }
                    }
                }
                else
                {
                    // The model has no event models, so one new model and wrapper are built per
                    // enum value.
                    ObservableCollection<VATogglingEvent> _vATogglingEventsList = new ObservableCollection<VATogglingEvent>();
                    foreach (VATogglingKeyEvents _toggle in ToneEncodeOption.EnumToList<VATogglingKeyEvents>())
                    {
                        DescriptionAttribute attr = _toggle.GetType().GetField(_toggle.ToString()).GetCustomAttributes(false)[0] as DescriptionAttribute;
                        VATogglingEvent item = new VATogglingEvent(CurrentPersonalityModel.AddCollections<VATogglingEventModel>(_currentVoiceAnnunciationModel, _currentVoiceAnnunciationModel.VATogglingEventsList) as VATogglingEventModel);
                        item.KeyEvents = attr.Description;
                        item.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                        _vATogglingEventsList.Add(item);
                        item._validationflag = false;
                    }
                    // _validationflag is not raised here, so the setter notifies through
                    // RaisePropertyChanged.
                    VATogglingEventsList = _vATogglingEventsList;
                }
                // Restores the snapshot by position. This requires the snapshot to have an entry
                // for each event in the rebuilt list, and a file name is applied only when the key
                // event at that position is unchanged. Example: position 1 has key event B and
                // "beep", so B selects the audio entry named "beep"; if no entry has that name,
                // the selection becomes null.
                int i = 0;
                foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                {
                    vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                    vaTogEvent.NotifyEnabledVA();
                    if (changeMode == VACFileChangeMode.Update)
                    {
                        if ((vaTogEvent.KeyEvents == _tkeyevent[i]) && _tfilename[i] != null)
                        {
                            bool found = false;
                            foreach (var audioData in vaTogEvent.AudioDataList)
                            {
                                if (_tfilename[i] == audioData.Name)
                                {
                                    found = true;
                                    vaTogEvent.AudioData = audioData;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                vaTogEvent.AudioData = null;
                            }
                        }
                    // The counter advances only in Update mode, which is the only mode that reads
                    // the snapshot.
                    i++;
                    }
                }
            }
            else
            {
                // No snapshot is pending, so each event's current selection is matched again
                // against the reloaded list with the same index-and-name rules as the restore
                // branch.
                foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                {
                    vaTogEvent.NotifyEnabledVA();
                    if (vaTogEvent.AudioData != null)
                    {
                        vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                        String filename = vaTogEvent.AudioData.Name;
                        int index = vaTogEvent.AudioData.Index;
                        vaTogEvent.AudioData = null;
                        vaTogEvent.FileName = "";
                        if (changeMode == VACFileChangeMode.Update)
                        {
                            foreach (var audioData in vaTogEvent.AudioDataList)
                            {
                                if (PersonalityDistributor._currentPersViewModel != null)
                                {
                                    if (PersonalityDistributor._currentPersViewModel.IsReadFromRadio || PersonalityDistributor._currentPersViewModel.IsRPM1persOpen)
                                    {
                                        if (_isAfterRead && (audioData.Name == filename))
                                        {
                                            vaTogEvent.AudioData = audioData;
                                            break;
                                        }
                                        else if (audioData.Index == index)
                                        {
                                            _isAfterRead = true;
                                            vaTogEvent.AudioData = audioData;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (audioData.Index == index)
                                        {
                                            vaTogEvent.AudioData = audioData;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (audioData.Index == index)
                                    {
                                        vaTogEvent.AudioData = audioData;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        vaTogEvent.AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                    }
                }
            }
            // Enabling is applied again because the wrappers may have been replaced above.
            EnableDisableKeyEvents(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            RaisePropertyChanged("PathHasError");
            RaisePropertyChanged("PathIsEmpty");
            RaisePropertyChanged("PathError");
            // Publishes the change mode itself as an event on the aggregator.
            _eventAggregator.Publish(changeMode);
            NotifyOfPropertyChange("VACFilePath");
        }
        /// <summary>
        /// Validate max min volume values
        /// </summary>
        private void ValidateMaxMinVolume()
        {
            // Raises notifications only; no value is clamped or corrected.
            NotifyOfPropertyChange("IsNotMaxVolMax");
            NotifyOfPropertyChange("IsNotMaxVolMin");
            NotifyOfPropertyChange("IsNotMinVolMax");
            NotifyOfPropertyChange("IsNotMinVolMin");
            RaisePropertyChanged("MinimumVolume");
            RaisePropertyChanged("MaximumVolume");    
        }
        /// <summary>
        /// Enable/Disable keyevents
        /// </summary>
        private void EnableDisableKeyEvents(int RadioID)
        {
            try
            {
                // On XL-type radios and XG75PE every event is enabled except ECHO REDUCTION ON and
                // OFF. Because && binds tighter than ||, those two are still enabled on XL
                // portables. Example: on XG75PE "ECHO REDUCTION ON" is disabled, and on an XL
                // portable it is enabled.
                if (CommonFunctionalities.IsXLType(RadioID) || RadioID == Convert.ToInt32(Radios.XG75PE))
                {
                    foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                    {
                        if (vaTogEvent.KeyEvents != "ECHO REDUCTION ON"
                            && vaTogEvent.KeyEvents != "ECHO REDUCTION OFF" || CommonFunctionalities.IsXLPortable(RadioID))
                        {
                            vaTogEvent.IsEnabled = true;
                        }
                        else
                        {
                            vaTogEvent.IsEnabled = false;
                        }
                    }
                }
                else
                {
                    // On every other radio, MONITOR ON and OFF and TX DISABLED ON and OFF are
                    // disabled, and all other events are enabled.
                    foreach (VATogglingEvent vaTogEvent in VATogglingEventsList)
                    {
                        if ((vaTogEvent.KeyEvents != "MONITOR ON")
                            && (vaTogEvent.KeyEvents != "MONITOR OFF")
                            && (vaTogEvent.KeyEvents != "TX DISABLED ON")
                            && (vaTogEvent.KeyEvents != "TX DISABLED OFF"))
                        {
                            vaTogEvent.IsEnabled = true;
                        }
                        else
                        {
                            vaTogEvent.IsEnabled = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs with this method's name, then rethrows.
                Logger.Error(Logger.ScreenType.VoiceAnnunciation, "VoiceAnnunciationViewModel", "EnableDisableKeyEvents()", exception.Message, exception.StackTrace);
                throw;
            }
        }
        #endregion
    }
}
