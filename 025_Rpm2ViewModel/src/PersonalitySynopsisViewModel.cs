using RPM2_ModelHelper;
using System;
using System.Globalization;
using System.Windows;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using Microsoft.VisualBasic;
using RPM2_ViewModel;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_RadioOperations;
using System.Yaml.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Threading;
using System.ComponentModel;


namespace RPM2_ViewModel
{
    /// <summary>
    /// View model is the actual working layer behind user interface which inherently handles the interaction between User interface and core layer.
    /// View model also exposes light weight properties to the User Interface like name of the window manager etc.
    /// </summary>
    [Export(typeof(PersonalitySynopsisViewModel))]
    public partial class PersonalitySynopsisViewModel : ViewModelBase, IShell, IHandle<SecurityKeyAddedEventAggregator>, IHandle<CalculatePersonalitySizeEA>, IHandle<OverrideViewModel>, IPersonalitySynopsis, IDisposable
    {
        #region Fields

        /// <summary>
        /// Initialize instance of HandleErrorsPanelList
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public HandleErrorsPanelList _errHandle;

        /// <summary>
        /// Initialize instance of ErrorsPanelViewModel
        /// </summary>
		[YamlSerialize(YamlSerializeMethod.Default)]
        public ErrorsPanelViewModel _errPanelVM1;

        /// <summary>
        /// Initialize instance of UpdateSystemErr
        /// </summary>
		[YamlSerialize(YamlSerializeMethod.Default)]        
		public event EventHandler UpdateSystemErr;

        /// <summary>
        /// Initialize instance of Loaded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public event EventHandler Loaded;


        /// <summary>
        /// Static, so every instance shares one handler list. LoadSecurityKeys raises it with a
        /// null sender when any system is hidden and with this instance otherwise, so handlers tell
        /// the two cases apart by the sender.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public static event RoutedEventHandler DisableSaveAndSaveAs;

        /// <summary>
        /// Initialize instance of PersonalityPanelSecurityKey
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public event EventHandler PersonalityPanelSecurityKey;

        public bool IsPreferredSystemTabChanged = false;
        /// <summary>
        /// Set true by InitPersonalitySynopsis and CopyPersonalitySynopsis, and set back to false
        /// whenever PersonalitySize or EnhancedPersonalitySize is assigned.
        /// </summary>
        public bool IsEdited;

        /// <summary>
        /// Initialize instance of PreviousRadioBandSplit
        /// </summary>
        public RadioBandSplitDefinitionViewModel PreviousRadioBandSplit;

        /// <summary>
        /// Initialize instance of Level4Name
        /// </summary>
        public string Level4Name;

        /// <summary>
        /// Chooses how EnableOverridesButton reports its change: NotifyOfPropertyChange when true,
        /// RaisePropertyChanged when false.
        /// </summary>
        public bool _validationflag = false;

        /// <summary>
        /// Used for every dialog and floating window opened here. After the parameterless
        /// constructor it stays null unless the current personality view model's synopsis supplies
        /// one.
        /// </summary>
        private IDockAwareWindowManagers _windowManager;

        /// <summary>
        /// Backing field for SetImportIsEnable. LoadSecurityKeys sets it false when any system is
        /// hidden and true otherwise.
        /// </summary>
        private bool _setImportIsEnable;
        private bool _isGlobalSetPage;

        /// <summary>
        /// Initialize instance of _selectedRadios
        /// </summary>
        private ObservableCollection<object> _selectedRadios;
       
        /// <summary>
        /// Initialize instance of _selectedRadiosBandSplits
        /// </summary>
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _selectedRadiosBandSplits;

        /// <summary>
        /// Initialize instance of _activeSelectedRadiosBandSplits
        /// </summary>
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _activeSelectedRadiosBandSplits;

        /// <summary>
        /// Initialize instance of _selectedRadioTypeBandSplitCollection
        /// </summary>
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _selectedRadioTypeBandSplitCollection;

        /// <summary>
        /// Initialize instance of ActiveSelectedRadiosBandSplits
        /// </summary>
         private IRadioBandSplitDefinitionViewModel _activeRadioTypeBandSplit;

        /// <summary>
        /// Initialize instance of _effectiveBandSplit
        /// </summary>
        private ObservableCollection<string> _effectiveBandSplit;

        /// <summary>
        /// Initialize instance of _effectiveBandSplitStr
        /// </summary>
        private string _effectiveBandSplitStr;

        /// <summary>
        /// Backing fields for the version and comparer strings; both setters raise change
        /// notification.
        /// </summary>
        private string _personalityVersion;
        private string _personalityComparer;
        /// <summary>
        /// Holds the active radio type. It is compared through ToString against band split
        /// RadioName values, so it is expected to be a radio name string.
        /// </summary>
        private object _selectedRadioModel;
        /// <summary>
        /// Carries the delete-confirmation checkbox state into each confirmation dialog and back
        /// out again, so a choice made once persists for later dialogs of this instance.
        /// </summary>
        private bool _deleteCheckFlag = false;
        /// <summary>
        /// Set true by InitPersonalitySynopsis; the IsPostBack property exposes it for
        /// serialization.
        /// </summary>
        private bool _isPostBack = false;
        /// <summary>
        /// Initialize instance of _disableBandSplitCount
        /// </summary>
        private int _disableBandSplitCount;
        /// <summary>
        /// Initialize instance of _noOfBandSplit
        /// </summary>
        private int _noOfBandSplit;
        /// <summary>
        /// Backing field for IsNpspacEnabledInOptions, whose setter publishes this whole view model
        /// on the aggregator.
        /// </summary>
        private bool _isNpspacEnabledInOptions = false;
        /// <summary>
        /// InitPersonalitySynopsis sets this to true; the property setter publishes this view model
        /// on every assignment.
        /// </summary>
        private bool m_IsNpspacEnabledInPreference = false;
        /// <summary>
        /// Backing field for IsSC5FilesEnabledInPreferences, whose setter publishes an SCFileEvent
        /// carrying the new value.
        /// </summary>
        private bool m_IsSC5FilesEnabledInPreferences = false;
        /// <summary>
        /// Plain flag behind IsRangeNew; assigning it raises no notification and no publish.
        /// </summary>
        private bool m_israngenew = false;
        /// <summary>
        /// Plain flag behind IsDeleteConfirmEnabledInPreference, without change notification.
        /// </summary>
        private bool m_IsDeleteConfirmEnabledInPreference = false;

        /// <summary>
        /// Initialize instance of _addedRadioBandSplitDefinition
        /// </summary>
        private AddedRadioBandSplitDefinitionsViewModel _addedRadioBandSplitDefinition;

        /// <summary>
        /// Initialize instance of _radioSelectedTime
        /// </summary>
		private string _radioSelectedTime;

		/// <summary>
		/// Author and description raise RaisePropertyChanged rather than NotifyOfPropertyChange
		/// when set.
		/// </summary>
		private string _author;
        private string _description;
        /// <summary>
        /// Filled from GetPersonalitySize by the size handler and by PersYnopLoaded. An empty
        /// string stands for "no size".
        /// </summary>
        private string _personalitySize;
        private string _enhancedpersonalitySize;
        /// <summary>
        /// Cache fields for lockout, license and ESN text. Their getters recompute them from the
        /// general options on every read, so values stored here do not survive a read.
        /// </summary>
        private string _personalityLockOut;
        private string _lockedToLicense;
        private string _eSN;
        /// <summary>
        /// Not used by IsESNHasError; that property asks the general options view model for its
        /// field error directly.
        /// </summary>
        private bool _isESNHasError;
        /// <summary>
        /// Lazily replaced by the translated "NA" text when empty on read.
        /// </summary>
        private string _fingerPrintLicense;
        private string _fingerPrintDateTime;
        /// <summary>
        /// Reset to 0 by InitPersonalitySynopsis and otherwise changed only through the
        /// UniqueFrequencies setter, not counted from the frequency dictionary here.
        /// </summary>
        private int _uniqueFrequencies;
        /// <summary>
        /// Cleared by InitPersonalitySynopsis; set from outside through IsSynLoaded.
        /// </summary>
        private bool _isSynLoaded;        
        private object _objectHolder = null;
        /// <summary>
        /// Keys are identified by their name and value pair. LoadSecurityKeys rebuilds the list,
        /// Handle(SecurityKeyAddedEventAggregator) adds and removes single keys, and
        /// RemoveSecurityKeysFromSystems removes keys that systems were using.
        /// </summary>
        private ObservableCollection<AACSecurityKey> _securityKeys;
        /// <summary>
        /// Dictionary to keep any security key Value As is used in more than One Key.
        /// </summary>
        private Dictionary<string, int> _duplicateSecurityKeys;
        #endregion

        #region FeatureSupport
        /// <summary>
        /// Feature-support flags. InitPersonalitySynopsis sets BeOn, MCPTT, EDACS and Opensky to
        /// true and increased-personality support to false; portable options keep the default
        /// false.
        /// </summary>
        private bool _isBeOnSupportedRadio;
        private bool _isMCPTTSupportedRadio;
        private bool _isIncreasedPersSupportedRadio;
        private bool _isEdacsSupportedRadio;
        private bool _isPortableRadioOptionsSupported;
        private bool _isOpenskySupportedRadio;
        #endregion

        #region MSCONV
        /// <summary>
        /// One-shot flag. When PersYnopLoaded finds it true, it clears it and shows the NPSPAC
        /// range message once.
        /// </summary>
        private bool _showNPSPACInfoMsg;
        #endregion
        #region FreqBands
        /// <summary>
        /// Per-type counts of sets and systems. Nothing here initializes them, so they stay null
        /// until a caller assigns them.
        /// </summary>
        private Dictionary<ModelSetType, int> _setCount;
        private Dictionary<ModelSystemType, int> _systemCount;
        /// <summary>
        /// Replaced with a fresh empty list each time InitPersonalitySynopsis runs.
        /// </summary>
        private List<FrequencyRange> _freqBands = new List<FrequencyRange>();
        /// <summary>
        /// Each key is a frequency value. Its count is how many sources currently use it, and the
        /// key is removed when the count falls to 0.
        /// </summary>
        private Dictionary<double, int> _uniqueFrequencyCollection = new Dictionary<double, int>(); // Contains FreqValue and Count
        private object _wanobjectHolder = null;
        /// <summary>
        /// Per frequency, one description string per source, shaped like ",Trunk Set,&lt;set
        /// name&gt;,&lt;order&gt;,Tx Frequency". A source that uses the same frequency for Tx and
        /// Rx appears twice.
        /// </summary>
        public Dictionary<double, List<string>> _uniqueObjectCollection = new Dictionary<double, List<string>>(); // Contains FreqValue and List of source
        /// <summary>
        /// Set by every change to the unique-frequency tracking. Only InitPersonalitySynopsis and
        /// the IsFrequencyChanged setter clear it.
        /// </summary>
        public bool _isFreqChanged;
        /// <summary>
        /// Backing field for EnableOverridesButton. InitPersonalitySynopsis writes it directly,
        /// which raises no notification.
        /// </summary>
        public bool _enableOverridesBtn;
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the injected collaborators before calling InitPersonalitySynopsis. Because they
        /// are not null by then, Init skips its fallback of borrowing them from the current
        /// personality view model.
        /// </summary>
        public PersonalitySynopsisViewModel(PersonalityModel personalityModel, IDockAwareWindowManagers windowManager, IRPMEventAggregator eventAggregator, HandleErrorsPanelList errHandle, ErrorsPanelViewModel errPanelVM)
            :
            base(personalityModel, windowManager)
        {
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
            _errHandle = errHandle;
            _errPanelVM1 = errPanelVM;
            // Lets the errors panel's radio-type selection drive SelectedRadioType through
            // OnRadioTypeChanged. CopyPersonalitySynopsis and the Init fallback attach the same
            // handler again, once per call.
            _errPanelVM1.RadioTypeChanged += new EventHandler(OnRadioTypeChanged);
            // Subscribing is what routes CalculatePersonalitySizeEA,
            // SecurityKeyAddedEventAggregator and OverrideViewModel messages to the Handle methods
            // below.
            _eventAggregator.Subscribe(this);
            // Also publishes the window manager through the static PersonalityDistributor field,
            // where other code can reach it.
            PersonalityDistributor._windowManager = windowManager;
            InitPersonalitySynopsis();
        }

        /// <summary>
        /// Starts with no collaborators, so InitPersonalitySynopsis copies the aggregator, error
        /// handler, error panel and, if it has one, the window manager from
        /// PersonalityDistributor._currentPersViewModel when that exists.
        /// </summary>
        public PersonalitySynopsisViewModel()
        {
            IsPreferredSystemTabChanged = false;
            InitPersonalitySynopsis();
        }
        #endregion

        #region Dispose

        private void StopTimer()
        {
        }

        /// <summary>
        /// Dispose implemented over base class
        /// </summary>
        public sealed override void Dispose()
        {
            // The override is sealed, so subclasses extend cleanup through Dispose(bool) instead.
            // Finalization is suppressed after the managed cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose implemented over base class
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.StopTimer();
            }
        }
        #endregion
        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Copy Error list and windowmanager from existing personalitysynopsis object
        /// Call InitPersonalitySynopsis() to initialize all required variables
        /// </summary>
        /// <param name="copySynopsis">PersonalitySynopsisViewModel objects with errorlist and windowmanager</param>
        public void CopyPersonalitySynopsis(PersonalitySynopsisViewModel copySynopsis)
        {
            // Shares the other instance's aggregator, window manager, error handler and errors
            // panel, so both synopses report into the same panel.
            _eventAggregator = copySynopsis._eventAggregator;
            _windowManager = copySynopsis._windowManager;
            _errHandle = copySynopsis._errHandle;
            _errPanelVM1 = copySynopsis._errPanelVM1;
            _errPanelVM1.RadioTypeChanged += new EventHandler(OnRadioTypeChanged);
            // AddedRadioBandSplitDefinition must already exist here; InitPersonalitySynopsis, run
            // by either constructor, creates it.
            AddedRadioBandSplitDefinition.eventAggregator = _eventAggregator;
            _eventAggregator.Subscribe(this);
            IsEdited = true;
            // The base class call loads the other synopsis's personality model into this instance
            // after the collaborators are in place.
            AssignCurrentPersonalityForSynopsis(copySynopsis.CurrentPersonalityModel);
        }

        /// <summary>
        /// Init all required threads and variables for PersonalitySynopsisViewModel Class
        /// </summary>
        public void InitPersonalitySynopsis()
        {
            Exception ex = null;
            int radioID = 0;

            _selectedRadios = new ObservableCollection<object>();

            // Keeps the RadioID of the previous active band split across a re-init. A new active
            // object is built from SelectedRadioType, and RadioID 0 is treated as "none" and not
            // carried over. For example, a previous RadioID of 7 ends up on the new object.
            IRadioBandSplitDefinitionViewModel tempactivebandsplit = _activeRadioTypeBandSplit;
            if (tempactivebandsplit != null)
            {
                radioID = tempactivebandsplit.RadioID;
            }
            // Assigns the field directly, bypassing the ActiveRadioTypeBandSplit setter, so
            // neither its XLPortable check nor its update of CommonFunctionalities.RadioID runs
            // here.
            _activeRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel(SelectedRadioType);
            if (radioID != 0)
            {
                _activeRadioTypeBandSplit.RadioID = radioID;
            }

            _activeSelectedRadiosBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            _effectiveBandSplit = new ObservableCollection<string>();
            // Security keys and frequency tracking start empty; LoadSecurityKeys and
            // PrepareUniqueFrequencyCollection fill them later.
            _securityKeys = new ObservableCollection<AACSecurityKey>();
            _uniqueFrequencyCollection = new Dictionary<double, int>();
            _uniqueObjectCollection = new Dictionary<double, List<string>>();
            _isFreqChanged = false;
            _freqBands = new List<FrequencyRange>();
            IsEdited = true;
            _uniqueFrequencies = 0;
            IsPostBack = true;
            m_IsNpspacEnabledInPreference = true;
            IsSynLoaded = false;
            _deleteCheckFlag = false;
            _showNPSPACInfoMsg = false;
            _isEdacsSupportedRadio = true;
            _isBeOnSupportedRadio = true;
            _isMCPTTSupportedRadio = true;
            _isIncreasedPersSupportedRadio = false;
            _isOpenskySupportedRadio = true;
            #region SIL
            // Fallback for the parameterless constructor. It runs only when all three
            // collaborators are missing and a current personality view model exists. The window
            // manager is taken only if that view model's synopsis has one.
            if (_windowManager == null && _errHandle == null && _errPanelVM1 == null && PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
                _errHandle = PersonalityDistributor._currentPersViewModel._errHandle;
                _errPanelVM1 = PersonalityDistributor._currentPersViewModel._errPanelVM1;
                _errPanelVM1.RadioTypeChanged += new EventHandler(OnRadioTypeChanged);
                if (PersonalityDistributor._currentPersViewModel.perSynop != null &&
                    PersonalityDistributor._currentPersViewModel.perSynop.WindowManager != null)
                {
                    _windowManager = PersonalityDistributor._currentPersViewModel.perSynop.WindowManager;
                }
            }
            #endregion


            // Created only on the first run. Later runs keep the same object and refill its
            // AddedRadioBandSplitCollection below, so references held elsewhere stay valid.
            if (_addedRadioBandSplitDefinition == null)
            {
                _addedRadioBandSplitDefinition = new AddedRadioBandSplitDefinitionsViewModel(_eventAggregator);
            }
            // Assigning an empty collection goes through the setter's empty branch, which stores
            // it as is and raises the notifications.
            if (SelectedRadiosBandSplits == null)
            {
                SelectedRadiosBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            }

            // _selectedRadios was replaced with a new empty collection at the start of this
            // method, so the else branch is the one taken. It rebuilds radio names from the
            // current band splits.
            if (SelectedRadios == null)
            {
                SelectedRadios = new ObservableCollection<object>();
            }
            else
            {
                if (SelectedRadios != null)
                {
                    SelectedRadios.Clear();

                    foreach (RadioBandSplitDefinitionViewModel radiobandsplit in SelectedRadiosBandSplits)
                    {
                        // Several band splits can carry the same radio name, so each name is added
                        // only once.
                        if (!SelectedRadios.Contains(radiobandsplit.RadioName.ToString()))
                            SelectedRadios.Add(radiobandsplit.RadioName.ToString());
                    }
                }

                // ActiveSelectedRadiosBandSplits and AddedRadioBandSplitCollection are refilled in
                // SelectedRadiosBandSplits order, so all three lists hold the same items.
                ActiveSelectedRadiosBandSplits.Clear();
                AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Clear();

                foreach (IRadioBandSplitDefinitionViewModel radioBandSplit in SelectedRadiosBandSplits)
                {
                    ActiveSelectedRadiosBandSplits.Add(radioBandSplit as RadioBandSplitDefinitionViewModel);
                    AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Add(radioBandSplit as RadioBandSplitDefinitionViewModel);
                }
            }
            // The overrides button starts enabled only when the personality already holds an
            // override that has been entered. OverridePersonality is expected to be an
            // OverrideViewModel here.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.OverridePersonality != null && (CurrentPersonalityModel.OverridePersonality as OverrideViewModel).IsEnteredOverride)
            {
                _enableOverridesBtn = true;
            }
            else
            {
                _enableOverridesBtn = false;
            }

            // Verifies validation method. if validation fails on any tab, error image should be enabled for the corresponding Tab
            try
            {
                // Rebuilds the errors panel's radio list on the UI thread. The error handler's
                // selection is then forced to "All", overriding the active radio type that the
                // rebuild may have selected.
                UpdateSelectedRadioTypesToErrPanel();
                if (_errHandle != null)
                {
                    _errHandle.SelectedRadioType = "All";
                }
            }
            catch (Exception exception)
            {
                ex = exception;
                throw ex;
            }
        }
        #endregion

        #region Band Split Calculations
        /// <summary>
        /// Band split of rigid or portable radios mixed with other radios. How those radios
        /// narrowed the band is not known here, so the plain overlap of all radios is used.
        /// </summary>
        private void CalculateEffectiveBandSplitwUnity(double lowestTXLow, double highestTXHigh, ObservableCollection<RadioBandSplitDefinitionViewModel> portable, ObservableCollection<RadioBandSplitDefinitionViewModel> rigid)
        {
            // Values are in Hz. Dividing by 1e8 tests for below 100 MHz, which earns a leading "0"
            // so ranges line up as three-digit MHz. For example, 30,000,000 and 50,000,000 Hz give
            // "030.00000 - 50.00000".
            EffectiveBandSplit.Add(((int)(lowestTXLow / 1e8) == 0 ? "0" : "") + lowestTXLow / 1e6 + ".00000" + " - " + (highestTXHigh / 1e6) + ".00000");
            // The overlap is stored as a RadioFrequency in whole Hz, with the same low and high
            // used for both Tx and Rx.
            AddedRadioBandSplitDefinition.EffectiveBandSplit = new RadioFrequency((uint)lowestTXLow, (uint)highestTXHigh, (uint)lowestTXLow, (uint)highestTXHigh);
        }

        /// <summary>
        /// Calculate the BandSplit by iterating through list of RadioSet and prepares collection of BandSplits.
        /// if bPublish - Publishes BandSplit value on event aggregator
        /// else updatesEffectiveBandSplit _activeRadioTypeBandSplit properties
        /// </summary>
        /// <param name="bPublish"></param>
        public void CalculateEffectiveBandSplit(bool bPublish)
        {
            double currentTXLow;
            double currentTXHigh;
            double currentRXHigh;
            double currentRXLow;
            double lowestTXLow = 0.0;
            double highestTXHigh = 0.0;
            ObservableCollection<RadioBandSplitDefinitionViewModel> m_listOfPortableRadioBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            ObservableCollection<RadioBandSplitDefinitionViewModel> m_listOfRigidRadioBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            bool isAutomaticXLMixed = false;
            double minRXLow;
            // With two or more band splits the effective split is their overlap: the highest of
            // the low ends and the lowest of the high ends.
            if (SelectedRadiosBandSplits.Count > 1)
            {
                currentTXHigh = 0.0;
                currentTXLow = 0.0;
                int bandsplitindex = 0;

                foreach (RadioBandSplitDefinitionViewModel item in SelectedRadiosBandSplits)
                {
                    // Sorts each band split by RadioID, or by the "XG-100 Portable" name, into the
                    // rigid or portable list. Any other radio marks the selection as mixed, which
                    // later selects the Unity formatter.
                    if (item.RadioID == Convert.ToInt32(Radios.XG_75P) || item.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) || item.RadioID == Convert.ToInt32(Radios.XLPortable))
                    {
                        m_listOfRigidRadioBandSplits.Add(item);
                    }
                    else if (item.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) || item.RadioID == Convert.ToInt32(Radios.XLA_200P) || item.RadioID == Convert.ToInt32(Radios.XG_100P_BLUE)
                        || item.RadioName == "XG-100 Portable")
                    {
                        m_listOfPortableRadioBandSplits.Add(item);
                    }
                    else
                    {
                        isAutomaticXLMixed = true;
                    }
                    // Only the first RadioFrequency of each band split is considered. Its strings
                    // are converted through the local culture to decimal and then to double, in
                    // Hz.
                    currentTXLow = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].TxLow)));
                    currentTXHigh = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].TxHigh)));
                    currentRXLow = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].RxLow)));
                    currentRXHigh = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].RxHigh)));

                    // First widens each radio's own range to cover both its Tx and Rx limits: low
                    // becomes min(TxLow, RxLow) and high becomes max(TxHigh, RxHigh).
                    if (currentTXLow > currentRXLow)
                    {
                        currentTXLow = currentRXLow;
                    }
                    if (currentTXHigh < currentRXHigh)
                    {
                        currentTXHigh = currentRXHigh;
                    }

                    // The first radio seeds the range, and each later one can only narrow it. For
                    // example, 136–174 MHz and 150–200 MHz leave 150–174 MHz.
                    if (bandsplitindex == 0)
                    {
                        lowestTXLow = currentTXLow;
                        highestTXHigh = currentTXHigh;
                    }
                    else
                    {
                        if (lowestTXLow < currentTXLow)
                        {
                            lowestTXLow = currentTXLow;
                        }
                        if (highestTXHigh > currentTXHigh)
                        {
                            highestTXHigh = currentTXHigh;
                        }
                    }
                    bandsplitindex = bandsplitindex + 1;
                }
                // Cleared in place rather than replaced, so the collection object shared with
                // ActiveRadioTypeBandSplit stays the same.
                EffectiveBandSplit.Clear();

                if (m_listOfRigidRadioBandSplits.Count > 0 || m_listOfPortableRadioBandSplits.Count > 0)
                {
                    // A rigid or portable radio mixed with any other radio uses the Unity helper.
                    // A selection of only rigid or portable radios takes the inline path below,
                    // which yields the same text and RadioFrequency.
                    if (isAutomaticXLMixed)
                    {
                        CalculateEffectiveBandSplitwUnity(lowestTXLow, highestTXHigh, m_listOfPortableRadioBandSplits, m_listOfRigidRadioBandSplits);
                    }
                    else
                    {
                        EffectiveBandSplit.Clear();
                        // Despite its name, minRXLow holds the overlap's low end in MHz; it is
                        // used only to build the display text.
                        minRXLow = lowestTXLow / 1e6; //Personality display issue : Need to convert to MHz
                        // Below 100 MHz gets a leading "0"; for example, 30 MHz shows as
                        // "030.00000".
                        if ((int)(minRXLow / 100) == 0)
                        {
                            EffectiveBandSplit.Add("0" + minRXLow + ".00000" + " - " + (highestTXHigh / 1e6) + ".00000");
                        }
                        else
                        {
                            EffectiveBandSplit.Add(minRXLow + ".00000" + " - " + (highestTXHigh / 1e6) + ".00000");
                        }

                        AddedRadioBandSplitDefinition.EffectiveBandSplit = new RadioFrequency(
                            (uint)lowestTXLow, (uint)highestTXHigh, (uint)lowestTXLow, (uint)highestTXHigh);
                    }
                }
                else
                {
                    // No rigid or portable radio in the selection: the overlap is formatted the
                    // same way.
                    EffectiveBandSplit.Clear();
                    minRXLow = lowestTXLow / 1e6; //Personality display issue : Need to convert to MHz
                    if ((int)(minRXLow / 100) == 0)
                    {
                        EffectiveBandSplit.Add("0" + minRXLow + ".00000" + " - " + (highestTXHigh / 1e6) + ".00000");
                    }
                    else
                    {
                        EffectiveBandSplit.Add(minRXLow + ".00000" + " - " + (highestTXHigh / 1e6) + ".00000");
                    }

                    AddedRadioBandSplitDefinition.EffectiveBandSplit = new RadioFrequency(
                        (uint)lowestTXLow, (uint)highestTXHigh, (uint)lowestTXLow, (uint)highestTXHigh);
                }
            }
            else if (SelectedRadiosBandSplits.Count == 1)
            {
                // A single band split needs no overlap: its own widened Tx/Rx range is the
                // effective split.
                foreach (RadioBandSplitDefinitionViewModel item in SelectedRadiosBandSplits)
                {
                    EffectiveBandSplit.Clear();

                    currentTXLow = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].TxLow)));
                    currentTXHigh = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].TxHigh)));
                    currentRXLow = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].RxLow)));
                    currentRXHigh = Convert.ToDouble(Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(item.RadioFrequencyList[0].RxHigh)));

                    if (currentTXLow > currentRXLow)
                    {
                        currentTXLow = currentRXLow;
                    }
                    if (currentTXHigh < currentRXHigh)
                    {
                        currentTXHigh = currentRXHigh;
                    }
                    // Here lowestTXLow holds MHz for the text, while the RadioFrequency below is
                    // built from currentTXLow in Hz.
                    lowestTXLow = currentTXLow / 1e6;
                    if ((int)(lowestTXLow / 100) == 0)
                    {
                        EffectiveBandSplit.Add("0" + lowestTXLow + ".00000" + " - " + (currentTXHigh / 1e6) + ".00000");
                    }
                    else
                    {
                        EffectiveBandSplit.Add(lowestTXLow + ".00000" + " - " + (currentTXHigh / 1e6) + ".00000");
                    }
                    highestTXHigh = currentTXHigh;
                    AddedRadioBandSplitDefinition.EffectiveBandSplit = new RadioFrequency(
                              (uint)currentTXLow, (uint)highestTXHigh, (uint)currentTXLow, (uint)highestTXHigh);
                }
            }
            else
            {
                // With no band splits the text becomes "N/A". AddedRadioBandSplitDefinition keeps
                // whatever effective split it held before.
                EffectiveBandSplit.Clear();
                EffectiveBandSplit.Add("N/A");
            }

            if (bPublish)
            {
                // Self-assignment runs the property setter, which copies the collection to
                // ActiveRadioTypeBandSplit, publishes that object on the aggregator and raises
                // notifications.
                EffectiveBandSplit = EffectiveBandSplit;
            }
            else
            {
                // Non-publishing path: it does the same copy and notifications as the setter
                // without announcing the active band split on the aggregator.
                _effectiveBandSplit = EffectiveBandSplit;
                ActiveRadioTypeBandSplit.EffectiveBandSplit = EffectiveBandSplit;
                NotifyOfPropertyChange("EffectiveBandSplit");
                NotifyOfPropertyChange("EffectiveBandSplitStr"); //SAs are not getting released properly then import/export is Performed
            }
        }

        public void CalculateEffectiveBandSplit()
        {
            // The parameterless overload always publishes.
            CalculateEffectiveBandSplit(true);
        }

        public bool AddRadiosButtonClick()
        {
            bool result = true;
            // The effective split text before the dialog is compared afterwards to decide whether
            // the added-radio collection changed.
            string effectiveBndSplit = null;
            AddRadioTypesAndBandSplitsViewModel viewModel = null;
            RadioBandSplitDefinitionViewModel addedRadioBandsplit = null, oldIntSplit02 = null;
            ObservableCollection<object> items;
            string strOriginalBandSplit = null;
            string addedRadioName = null;
            Dictionary<string, object> options = null;
            try
            {
               if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Time, "Adding Radiotype start time : ", dt.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
                }
                // The dialog receives SelectedRadiosBandSplits itself. The code after it reads the
                // newly added radio as the last entry, so the dialog is expected to append to that
                // same collection.
                viewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, SelectedRadiosBandSplits);
                options = new Dictionary<string, object> { { "ShowInTaskbar", false } };
                viewModel.IsEnableAddRadioButton = true;
                DisablebandSplitCount = viewModel.DisablebandSplitCount;
                NoOfBandSplit = viewModel.NoOfBandSplit;
                effectiveBndSplit = EffectiveBandSplitStr;
                strOriginalBandSplit = string.Empty;
                // With an active radio type, the "radio02" entry in the dialog is disabled when
                // radios are already present and the active type's name contains "xg" or "mobile".
                // The dialog list is expected to contain a "radio02" entry.
                if (SelectedRadioType != null)
                {
                    strOriginalBandSplit = SelectedRadioType.ToString().ToLower();
                    foreach (RadioBandSplitDefinitionViewModel bandsplit in viewModel.RadiosBandSplitsList)
                    {
                        if (bandsplit.RadioName.ToLower().Equals("radio02"))
                        {
                            oldIntSplit02 = bandsplit;
                            break;
                        }
                    }
                    if (SelectedRadiosBandSplits.Count > 0 && !string.IsNullOrEmpty(strOriginalBandSplit) &&
                        (strOriginalBandSplit.Contains("xg") ||
                        strOriginalBandSplit.Contains("mobile")))
                    {
                        oldIntSplit02.IsEnabled = false;
                    }
                    else
                    {
                        oldIntSplit02.IsEnabled = true;
                    }
                }
                if ((bool)_windowManager.ShowDialog(viewModel, null, options))
                {
                    items = new ObservableCollection<object>();
                    result = true;
                    // Reads the entry the dialog appended, which is the last one.
                    int radioCount = SelectedRadiosBandSplits.Count;
                    if (radioCount > 0)
                    {
                        int lastIndex = radioCount - 1;
                        addedRadioName = string.Empty;
                        addedRadioBandsplit = SelectedRadiosBandSplits[lastIndex];
                        if (addedRadioBandsplit != null)
                        {
                            addedRadioName = addedRadioBandsplit.RadioName.ToLower();
                        }
                        // Adding "radio02" needs confirmation. On No it is removed again and the
                        // method returns false before any recalculation.
                        if (!string.IsNullOrEmpty(addedRadioName) && addedRadioName == "radio02")
                        {
                            if (RPM2_ViewModel.RPMMessageBox.Show(Translate.Translate("CnfrmRadio02Msg").ToString(), "Radio Personality Manager 2", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                SelectedRadiosBandSplits.RemoveAt(lastIndex);
                                return false;
                            }
                            // On Yes, when the previous active type was something else, every
                            // earlier entry is removed so "radio02" stands alone. For example,
                            // with 3 entries (lastIndex 2), two RemoveAt(0) calls leave only the
                            // former third entry.
                            if (!string.IsNullOrEmpty(strOriginalBandSplit) && !strOriginalBandSplit.Equals(addedRadioName))
                            {
                                for (int i = 0; i < lastIndex; i++)
                                {
                                    SelectedRadiosBandSplits.RemoveAt(0);
                                }
                            }
                        }
                    }
                    // Recalculates and publishes the effective split for the new radio set before
                    // the names and modes below are derived from it.
                    CalculateEffectiveBandSplit();
                    // Collects distinct radio names. The result stays true only if every band
                    // split has the active type's name.
                    foreach (RadioBandSplitDefinitionViewModel bandsplitDef in SelectedRadiosBandSplits)
                    {
                        if (!items.Contains(bandsplitDef.RadioName))
                            items.Add(bandsplitDef.RadioName);  //CheckIsEnabled
                        if (SelectedRadioType != null)
                        {
                            result = bandsplitDef.RadioName.Equals(SelectedRadioType.ToString()) && result;
                        }
                    }
                    // The result is also false when SelectedRadios was empty before this dialog.
                    // This check must come before SelectedRadios is replaced on the next line.
                    result = (SelectedRadios.Count != 0) && result;
                    SelectedRadios = items;
                    // When the check failed and exactly one radio name remains, that radio becomes
                    // the active type.
                    if (!result && SelectedRadios.Count == 1) //If user presses cancel on Radio bandspilt confirmation window then none of the radios should remain on the personality rail
                    {
                        SelectedRadioType = SelectedRadios[0];
                    }
                    // Compares the effective split text from before the dialog with the new one,
                    // so consumers of AddedRadioBandSplitDefinition know whether the band changed.
                    if (EffectiveBandSplitStr.Equals(effectiveBndSplit))
                    {
                        AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.AddedUnchanged;
                    }
                    else
                    {
                        AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.AddedChanged;
                    }
                    ObservableCollection<RadioBandSplitDefinitionViewModel> list = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                    foreach (IRadioBandSplitDefinitionViewModel radioBandSplit in SelectedRadiosBandSplits)
                    {
                        list.Add(radioBandSplit as RadioBandSplitDefinitionViewModel);
                    }
                    // Error UI updates and the error handler's SetsCollection_Changed handler are
                    // switched off while the band split collection is swapped. They are restored
                    // after revalidation, so swapping the collection does not show a "radio
                    // removed" error.
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                   _errHandle.ListOfErrors.CollectionChanged -= _errHandle.SetsCollection_Changed; /* RadiobandSplit add goes together with SKM & ESN errors, radio removed error is not supposed to be popped up */
                    AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection = list;
                    // Registers the radio chosen in the dialog with the errors panel's radio list.
                    AddSelectedRadioTypesToErrPanel(viewModel.SelectedRadiosBandSplit.RadioName);
                    // Marks the personality as edited, then rebuilds the rail errors for the new
                    // radio set.
                    _eventAggregator.Publish(PersonalityStatus.Edited);
					_errHandle.RevalidateRailError();
                     _errHandle.ListOfErrors.CollectionChanged += _errHandle.SetsCollection_Changed; /* RadiobandSplit add goes together with SKM & ESN errors, radio removed error is not supposed to be popped up */
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                    ProgressBar.StopProgressbar();
                    // Lockout text depends on the personality options and is refreshed for the new
                    // radio set.
                    NotifyOfPropertyChange("PersonalityLockOut");
                    return true;
                }
                result = false;
                return result;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // Runs on every exit path, including the early "radio02" return and exceptions, so
                // the end time is logged whenever the start time was.
                if (RPM2_Utilities.CommonFunctionalities.PersTimeLoggingEnable == true)
                {
                    DateTime dt = DateTime.Now;
                    Logger.Log(RPMLogType.Time, "Adding Radiotype end time : ", dt.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Opens the add-band-split dialog limited to the given radio IDs: matching entries are
        /// enabled and the last matching one becomes the selection, while all others are disabled.
        /// It returns whether the dialog was confirmed and does no recalculation itself.
        /// </summary>
        public bool AddRadioBandsplit(List<int> RadioIds)
        {
            bool result = true;
            string effectiveBndSplit = null;
            AddRadioTypesAndBandSplitsViewModel bandSplitViewModel;
            Dictionary<string, object> options = new Dictionary<string, object> { { "ShowInTaskbar", false } };
            bandSplitViewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, SelectedRadiosBandSplits);
            bandSplitViewModel.IsEnableAddRadioButton = true;
            DisablebandSplitCount = bandSplitViewModel.DisablebandSplitCount;
            NoOfBandSplit = bandSplitViewModel.NoOfBandSplit;

            // Every entry is visited, so IsEnabled is reset on each, not only on the listed IDs.
            for (int i = 0; i < bandSplitViewModel.RadiosBandSplitsList.Count; i++)
            {
                if (RadioIds.Contains(bandSplitViewModel.RadiosBandSplitsList[i].RadioID))
                {
                    bandSplitViewModel.SelectedRadiosBandSplit = bandSplitViewModel.RadiosBandSplitsList[i];
                    bandSplitViewModel.RadiosBandSplitsList[i].IsEnabled = true;
                }
                else
                {
                    bandSplitViewModel.RadiosBandSplitsList[i].IsEnabled = false;
                }
            }

            try
            {
                effectiveBndSplit = EffectiveBandSplitStr;
                if (_windowManager.ShowDialog(bandSplitViewModel, null, options) == true)
                {
                    return result;
                }
                result = false;
                return result;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Creates a view model for Add Radios Window and opens the window.
        /// return true or false based on ok
        /// </summary>
        /// <returns></returns>
        public bool OkRadiosButtonClick()
        {
            // Starts over: the current band splits are cleared in place, the dialog fills the same
            // collection, and the effective split, radio names, active type and added collection
            // are rebuilt from it on OK.
            bool result = true;
            AddRadioTypesAndBandSplitsViewModel viewModel = null;
            Dictionary<string, object> options = null;
            string effectiveBndSplit = null;
            ObservableCollection<object> items = null;
            bool radioFoundFlag;
            try
            {
                // Cleared in place so that the collection handed to the dialog, and seen by other
                // holders, is the one being refilled.
                SelectedRadiosBandSplits.Clear();
                viewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, SelectedRadiosBandSplits);
                viewModel.IsEnableAddRadioButton = false;
                viewModel.HasAlreadyRadiosAdded = true;
                if (ImportViewModel.ImportInitiated)
                {
                    viewModel.HasAlreadyRadiosAdded = false; // If personality was opened through import, then RadiosBandSplit should be empty and not continue with the selected radios. 
                }
                DisablebandSplitCount = viewModel.DisablebandSplitCount;
                NoOfBandSplit = viewModel.NoOfBandSplit;
                options = new Dictionary<string, object> { { "ShowInTaskbar", false } };
                effectiveBndSplit = EffectiveBandSplitStr;
                result = true;

                if (_windowManager.ShowDialog(viewModel, null, options) == true)
                {
                    // Recalculates and publishes the effective split from the dialog's choices
                    // first, because the CollectionMode comparison below reads its text.
                    CalculateEffectiveBandSplit();
                    items = new ObservableCollection<object>();
                    radioFoundFlag = true;
                    foreach (IRadioBandSplitDefinitionViewModel radioBandSplit in SelectedRadiosBandSplits)
                    {
                        if (!items.Contains(radioBandSplit.RadioName))
                            items.Add(radioBandSplit.RadioName);  //CheckIsEnabled
                        if (SelectedRadioType != null)
                        {
                            radioFoundFlag = radioBandSplit.RadioName.Equals(SelectedRadioType.ToString()) && radioFoundFlag;
                        }
                    }
                    radioFoundFlag = (SelectedRadios.Count != 0) && radioFoundFlag;

                    SelectedRadios = items;
                    // The first distinct radio name becomes the active type, which also updates
                    // ActiveRadioTypeBandSplit. This expects the dialog to have left at least one
                    // band split.
                    SelectedRadioType = SelectedRadios[0];
                    if (EffectiveBandSplitStr.Equals(effectiveBndSplit))
                    {
                        AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.AddedUnchanged;
                    }
                    else
                    {
                        AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.AddedChanged;
                    }
                    // The added-radio collection is refilled in the same order as
                    // SelectedRadiosBandSplits.
                    AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Clear();
                    foreach (IRadioBandSplitDefinitionViewModel radioBandSplit in SelectedRadiosBandSplits)
                    {
                        AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Add(radioBandSplit as RadioBandSplitDefinitionViewModel);
                    }
                    AddSelectedRadioTypesToErrPanel(viewModel.SelectedRadiosBandSplit.RadioName);
                    return result;
                }
                else
                {

                    result = false;
                    return result;
                }

            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Builds the dialog's view model only to read its band split counts for the current
        /// selection; no window is shown.
        /// </summary>
        public void GetAddedRadiosCount()
        {
            AddRadioTypesAndBandSplitsViewModel viewModel = null;

            try
            {
                viewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, SelectedRadiosBandSplits);
                DisablebandSplitCount = viewModel.DisablebandSplitCount;
                NoOfBandSplit = viewModel.NoOfBandSplit;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Opens the overrides window for the personality and returns whether the personality
        /// already had an OverrideViewModel. When none exists, a fresh one named after the
        /// personality is used for the window, and this method does not assign it to the
        /// personality.
        /// </summary>
        public bool OverridesButtonClick()
        {
            bool hadOverrideViewModel = true;
            PersonalityModel perModel = CurrentPersonalityModel;
            var ovv = perModel.OverridePersonality as OverrideViewModel;

            if (ovv == null)
            {
                ovv = new OverrideViewModel();
                hadOverrideViewModel = false;
            }
            if (string.IsNullOrEmpty(ovv.PersonalityName))
            {
                ovv.PersonalityName = perModel.Name;
            }
            DMFOverridesViewModel overridesViewModel = new DMFOverridesViewModel(ovv);
            // The button stays disabled while the floating window is open. The window's
            // EnableOverrides event turns it back on through OnOverridesViewWindowClose.
            overridesViewModel.EnableOverrides += OnOverridesViewWindowClose;
            EnableOverridesButton = false;
            _windowManager.ShowFloatingWindow(overridesViewModel, null, true);
            return hadOverrideViewModel;
        }


        /// <summary>
        /// Enable or Disable override button
        /// </summary>
        /// <returns>true/false</returns>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool EnableOverridesButton
        {
            get { return _enableOverridesBtn; }
            // Both branches report the same property; _validationflag only chooses which
            // notification method is used.
            set
            {
                 _enableOverridesBtn = value;
                if(_validationflag) 
                {
                    NotifyOfPropertyChange("EnableOverridesButton");
                }
                else
                {
                    RaisePropertyChanged("EnableOverridesButton");
                }
            }
        }
        #endregion
        #region HANDLERS

        /// <summary>
        /// The personality's size and enhanced size as the radio stores them, or null when size
        /// calculation is off. Both need the conversion to the radio's format, which is absent, so
        /// they are left empty.
        /// </summary>
        public List<string> GetPersonalitySize()
        {
            // Callers index [0] for size and [1] for enhanced size, so a non-null result always
            // has two entries.
            return CommonFunctionalities.CalculatePersonalitySize ? new List<string> { string.Empty, string.Empty } : null;
        }

        /// <summary>
        /// Runs when a CalculatePersonalitySizeEA message arrives. Both size setters also clear
        /// IsEdited, so the personality counts as unedited after a size refresh.
        /// </summary>
        public virtual void Handle(CalculatePersonalitySizeEA calculatePersonalitySize)
        {
            List<string> personalitysizeList = GetPersonalitySize();
            if (personalitysizeList != null)
            {
                PersonalitySize = personalitysizeList[0];
                EnhancedPersonalitySize = personalitysizeList[1];
            }
            else
            {
                PersonalitySize = string.Empty;
                EnhancedPersonalitySize = string.Empty;
            }
        }

        /// <summary>
        /// Keeps the security key list in step with one key change. The old name and value pair is
        /// dropped only when no system still references it, and the new pair is added unless an
        /// identical pair is already listed. Key values of 0 or less are ignored on both sides.
        /// </summary>
        public virtual void Handle(SecurityKeyAddedEventAggregator securityKey)
        {
            if (null != securityKey)
            {
                // For example, an event moving from ("K1", 5) to ("K2", 7) removes K1/5 only if no
                // system still uses K1 with value 5, then adds K2/7.
                if (!String.IsNullOrEmpty(securityKey.OldName) && securityKey.OldValue > 0 && !IsKeyReferedByAnySystem(securityKey.OldName, securityKey.OldValue))
                {
                    foreach (AACSecurityKey keys in _securityKeys)
                    {
                        if (keys.Name == securityKey.OldName && keys.Value == securityKey.OldValue)
                        {
                            _securityKeys.Remove(keys);
                            // Stops after the first match, which also avoids changing the
                            // collection while it is being enumerated.
                            break;
                        }
                    }

                }

                if (!String.IsNullOrEmpty(securityKey.Name) && securityKey.Value > 0)
                {
                    bool sameExists = false;
                    bool available = false;

                    foreach (AACSecurityKey key in _securityKeys)
                    {
                        if (key.Name == securityKey.Name && key.Value == securityKey.Value)
                        {
                            sameExists = true;
                            break;
                        }
                    }
                    if (!sameExists)
                    {
                        // New keys start with IsAvailable false, carry the dongle ID from the
                        // message, and have an empty fourth field.
                        _securityKeys.Add(new AACSecurityKey(securityKey.DongleID, securityKey.Name, securityKey.Value, String.Empty, available));
                    }
                }
            }
        }

        /// <summary>
        /// Event Handler for Ovverides
        /// </summary>
        /// <param name="ovrVM"></param>
        public virtual void Handle(OverrideViewModel ovrVM)
        {
            // Any non-null OverrideViewModel message enables the overrides button; a null one
            // disables it.
            if (ovrVM != null)
            {
                EnableOverridesButton = true;
            }
            else
            {
                EnableOverridesButton = false;
            }
        }
        #endregion

        /// <summary>
        /// The range pointer is in Hz and freq in MHz, hence the division by 1e6. Both ends are
        /// inclusive, and a match on either the Tx or the Rx range counts. For example, Tx
        /// 136e6–174e6 with freq 150 gives true. The caller must pass a valid pointer.
        /// </summary>
        public unsafe bool IsFreqInRange(CRadioFreqRange* fr, double freq)
        {
            return ((((fr->m_Tx_High) / 1e6 >= freq && (fr->m_Tx_Low) / 1e6 <= freq) ||
                 ((fr->m_Rx_High) / 1e6 >= freq && (fr->m_Rx_Low) / 1e6 <= freq)));
        }
        public void PrepareUniqueFrequencyCollection()
        {
            // Rebuilds both dictionaries from scratch. Each channel of a conventional, P25
            // conventional or trunked set adds its Tx and Rx frequencies with a description of
            // where they came from. Values of 0 or less are skipped by
            // AddToUniqueFrequencyCollection.
            _uniqueFrequencyCollection = new Dictionary<double, int>();
            _uniqueObjectCollection = new Dictionary<double, List<string>>();
            if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
            {
                foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                {
                    // Each branch casts the system to the model class that matches its Type, so
                    // the Type value and the runtime class are expected to agree.
                    if (system.Type == ModelSystemType.CONVENTIONAL)
                    {
                        ConvSystemModel convSystem = system as ConvSystemModel;
                        if (convSystem.ConvSet != null && convSystem.ConvSet.ListOfChannelOrGroup != null && convSystem.ConvSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (ConvChannelModel conv1 in convSystem.ConvSet.ListOfChannelOrGroup)
                            {
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.TxFreq), ",Conventional Set," + convSystem.ConvSet.Name + ',' + conv1.ChannelName + ",Tx Frequency");
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.RxFreq), ",Conventional Set," + convSystem.ConvSet.Name + ',' + conv1.ChannelName + ",Rx Frequency");
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.P25CONVSYS)
                    {
                        P25ConvSystemModel convSystem = system as P25ConvSystemModel;
                        if (convSystem.P25ConvSet != null && convSystem.P25ConvSet.ListOfChannelOrGroup != null && convSystem.P25ConvSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (P25ConvChannelModel conv1 in convSystem.P25ConvSet.ListOfChannelOrGroup)
                            {
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.TxFreq), ",P25Conventional Set," + convSystem.P25ConvSet.Name + ',' + conv1.ChannelName + ",Tx Frequency");
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.RxFreq), ",P25Conventional Set," + convSystem.P25ConvSet.Name + ',' + conv1.ChannelName + ",Rx Frequency");
                            }
                        }

                    }
                    else if (system.Type == ModelSystemType.TRUNKED)
                    {
                        EDACSSystemModel edacsSystem = system as EDACSSystemModel;
                        if (edacsSystem.TrunkSet != null && edacsSystem.TrunkSet.ListOfChannelOrGroup != null && edacsSystem.TrunkSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (TrunkChannelModel conv1 in edacsSystem.TrunkSet.ListOfChannelOrGroup)
                            {
                                // Trunk channels are described by their Order rather than a
                                // channel name.
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.TxFreq), ",Trunk Set," + edacsSystem.TrunkSet.Name + ',' + conv1.Order + ",Tx Frequency");
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.RxFreq), ",Trunk Set," + edacsSystem.TrunkSet.Name + ',' + conv1.Order + ",Rx Frequency");
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.EASYS)
                    {
                        EDACSIPSystemModel edacsipSystem = system as EDACSIPSystemModel;
                        if (edacsipSystem.TrunkSet != null && edacsipSystem.TrunkSet.ListOfChannelOrGroup != null && edacsipSystem.TrunkSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (TrunkChannelModel conv1 in edacsipSystem.TrunkSet.ListOfChannelOrGroup)
                            {
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.TxFreq), ",Trunk Set," + edacsipSystem.TrunkSet.Name + ',' + conv1.Order + ",Tx Frequency");
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.RxFreq), ",Trunk Set," + edacsipSystem.TrunkSet.Name + ',' + conv1.Order + ",Rx Frequency");
                            }
                        }
                    }
                    else if (system.Type == ModelSystemType.P25TRKSYS)
                    {
                        P25TrunkSystemModel trunkSystem = system as P25TrunkSystemModel;
						//Fix for Operations Area Enable Issue
                        if (trunkSystem.RoamingEnhancedCC)
                        {
                            // Band hunt limits are text. A value that fails to parse under the
                            // current culture stays 0 and is then skipped by the positive-value
                            // check.
                            double startFreq = 0;
                            double endFreq = 0;
                            double.TryParse(trunkSystem.BandHuntStartFreq, out startFreq);
                            double.TryParse(trunkSystem.BandHuntEndFreq, out endFreq);

                            AddToUniqueFrequencyCollection(startFreq, ",P25TRUNK System," + trunkSystem.Name + "," + "Band Hunt" + "," + "Start");
                            AddToUniqueFrequencyCollection(endFreq, ",P25TRUNK System," + trunkSystem.Name + "," + "Band Hunt" + "," + "End");
                        }

                        if (trunkSystem.TrunkSet != null && trunkSystem.TrunkSet.ListOfChannelOrGroup != null && trunkSystem.TrunkSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (TrunkChannelModel conv1 in trunkSystem.TrunkSet.ListOfChannelOrGroup)
                            {
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.TxFreq), ",Trunk Set," + trunkSystem.TrunkSet.Name + ',' + conv1.Order + ",Tx Frequency");
                                AddToUniqueFrequencyCollection(Convert.ToDouble(conv1.RxFreq), ",Trunk Set," + trunkSystem.TrunkSet.Name + ',' + conv1.Order + ",Rx Frequency");
                            }
                        }


                        // Iden set entries add their base frequency as a source.
                        if (trunkSystem.IdenSet != null && trunkSystem.IdenSet.ListOfChannelOrGroup != null && trunkSystem.IdenSet.ListOfChannelOrGroup.Count > 0)
                        {
                            foreach (DefaultChannelIdenElementModel item in trunkSystem.IdenSet.ListOfChannelOrGroup)
                            {
                                AddToUniqueFrequencyCollection(Convert.ToDouble(item.BaseFrequency), ",Iden Set," + trunkSystem.IdenSet.Name + ',' + item.Order + ",Base Frequency");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves one source from the old frequency to the new one. The sender string must match the
        /// one used when it was added, or the old source entry is not found in the list.
        /// </summary>
        public void UpdateUniqueFrequencyCollection(double oldValue, double newValue, string sender)
        {
            RemoveFrmUniqueFrequencyCollection(oldValue, sender);
            AddToUniqueFrequencyCollection(newValue, sender);
        }

        /// <summary>
        /// Decrements the usage count and removes this sender from the source list. When the count
        /// reaches 0, the frequency leaves both dictionaries. For example, 150.0 at count 2 drops
        /// to 1; a second removal drops it to 0 and deletes both entries. Unknown frequencies are
        /// ignored.
        /// </summary>
        public void RemoveFrmUniqueFrequencyCollection(double oldValue, string sender)
        {
            if (_uniqueFrequencyCollection.ContainsKey(oldValue))
            {
                _uniqueFrequencyCollection[oldValue] -= 1;
                UpdateUniqueObject(false, sender, oldValue, true);
                if (_uniqueFrequencyCollection[oldValue] == 0)
                {
                    _uniqueFrequencyCollection.Remove(oldValue);
                    UpdateUniqueObject(false, sender, oldValue, false);
                    IsFrequencyChanged = true;
                }
            }
        }

        /// <summary>
        /// Only positive frequencies are tracked. A known value gains one use and one source entry;
        /// a new value starts at count 1 and flags the frequency set as changed.
        /// </summary>
        public void AddToUniqueFrequencyCollection(double newValue, string sender)
        {
            if (newValue > 0)
            {
                if (_uniqueFrequencyCollection.ContainsKey(newValue))
                {
                    _uniqueFrequencyCollection[newValue] += 1;
                    UpdateUniqueObject(true, sender, newValue, true);
                }
                else
                {
                    _uniqueFrequencyCollection.Add(newValue, 1);
                    UpdateUniqueObject(true, sender, newValue, true);
                    IsFrequencyChanged = true;
                }
            }
        }

        /// <summary>
        /// With addnewFreq true, adds or removes the sender in that frequency's source list,
        /// creating the list if it is null; with false, drops the frequency's whole entry. A
        /// frequency with no entry always gets a new list holding the sender, which is how first
        /// uses are recorded.
        /// </summary>
        public void UpdateUniqueObject(bool addobj, string sender, double value, bool addnewFreq)
        {
            if (_uniqueObjectCollection == null)
                _uniqueObjectCollection = new Dictionary<double, List<string>>();
            if (_uniqueObjectCollection.ContainsKey(value))
            {
                if (addnewFreq)
                {
                    if (_uniqueObjectCollection[value] == null)
                        _uniqueObjectCollection[value] = new List<string>();
                    if (addobj)
                    {
                        _uniqueObjectCollection[value].Add(sender);
                    }
                    else
                    {
                        _uniqueObjectCollection[value].Remove(sender);
                    }
                }
                else
                {
                    _uniqueObjectCollection.Remove(value);
                }
            }
            else
            {
                List<string> lst = new List<string>();
                lst.Add(sender);
                _uniqueObjectCollection.Add(value, lst);
            }
            IsFrequencyChanged = true;
        }


        /// <summary>
        /// Get Added Radiotypes and bands
        /// </summary>
        /// <returns>list for radios and bands</returns>
        public ObservableCollection<RadioBandSplitDefinitionViewModel> GetRadiosWithBandsplit()
        {
            // Builds the add-radio view model over the current selection and returns its list of
            // all radio types with their band splits. The SelectedRadiosBandSplits setter uses
            // this list as the set of supported radios.
            var ViewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, this.SelectedRadiosBandSplits);
            return ViewModel.GetRadioTypesAndBandSplitsViewModel();
        }
        /// <summary>
        /// Get laste active radio from the list of radios
        /// </summary>
        /// <param name="radioname">radio name</param>
        /// <returns>select radio</returns>
        public int GetLastActiveRadioId(string radioname)
        {
            AddRadioTypesAndBandSplitsViewModel ViewModel = new AddRadioTypesAndBandSplitsViewModel(_eventAggregator, SelectedRadiosBandSplits);
            return ViewModel.GetRadioId(radioname);
        }
        /// <summary>
        /// Delegate method to update the selected radio types to error panel view
        /// </summary>
        public void UpdateSelectedRadioTypesToErrPanel()
        {
            try
            {
                // Runs the refresh synchronously on the UI dispatcher. If that throws, for example
                // when Application.Current is null, the refresh runs on the calling thread
                // instead, and a second failure is only written to the console.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(delegate
                        {
                            DelegateUpdateSelectedRadioTypesToErrPanel();
                        }
                      ));
            }
            catch (Exception)
            {
                try
                {
                    DelegateUpdateSelectedRadioTypesToErrPanel();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Delegate method to update radio name to error panel view
        /// </summary>
        /// <param name="radioname">radio name</param>
        public void DelegateUpdateRadioNameToErrHandle(string radioname)
        {
            // Adds the name only if it is missing and refreshes the error list only in that case,
            // so repeated calls for one radio cost nothing.
            if (!_errHandle.RadioTypes.Contains(radioname))
            {
                _errHandle.RadioTypes.Add(radioname);
                _errPanelVM1.RefereshErrorList();
            }
        }
        /// <summary>
        /// Removes errors with respect to given radio type.
        /// </summary>
        /// <param name="radioName">string parameter</param>
        public void RemoveErrorsForRadioType(string radioName) {
            // Removes the radio name from the panel's list and refreshes the list.
            _errHandle.RadioTypes.Remove(radioName);
            _errPanelVM1.RefereshErrorList();
        }


        /// <summary>
        /// Raise Event Loaded
        /// </summary>
        public void PersYnopLoaded()
        {
            // Raises Loaded with a null sender and arguments, then refreshes the size fields.
            raise_Loaded(null, null);
            List<string> personalitysizeList = GetPersonalitySize();
            if (personalitysizeList != null)
            {
                PersonalitySize = personalitysizeList[0];
                EnhancedPersonalitySize = personalitysizeList[1];
            }
            else
            {
                PersonalitySize = string.Empty;
                EnhancedPersonalitySize = string.Empty;
            }

            // The flag is cleared before the message box is shown, so the message appears only
            // once even if loading repeats.
            if (ShowNPSPACInfoMsg)
            {
                ShowNPSPACInfoMsg = false;
                RPM2_ViewModel.RPMMessageBox.Show("NPSPAC will be disabled for channels in Old Range (821-824 & 866-869). New NPSPAC Range is (806-809 & 851-854).");
            }
        }

        /// <summary>
        /// Delegate method to add selecetd radio type to error panel
        /// </summary>
        /// <param name="radioname">radio name</param>
        public void AddSelectedRadioTypesToErrPanel(string radioname)
        {
            try
            {
                // Same pattern as UpdateSelectedRadioTypesToErrPanel: a synchronous dispatcher
                // call with the radio name as argument, and a direct call as fallback.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                       new Action<string>(delegate(string rdStr)
                       {
                           DelegateUpdateRadioNameToErrHandle(rdStr);
                       }), radioname);
            }
            catch (Exception)
            {
                try
                {
                    DelegateUpdateRadioNameToErrHandle(radioname);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Exact string match against the full list of band split texts known to the add-radio view
        /// model.
        /// </summary>
        public bool IsBandsplitValid(string bandspl)
        {
            AddRadioTypesAndBandSplitsViewModel ViewModel = new AddRadioTypesAndBandSplitsViewModel();
            return ViewModel.AllBandSplit.Contains(bandspl);
        }

        #region Additional Radio Band Splits
        /// <summary>
        /// Popup update Radio band split modifications
        /// </summary>
        /// <param name="radioCollection">AddedRadioBandSplitDefinitionsViewModel</param>
        public void AddedRadioBandSplit(ObservableCollection<RadioBandSplitDefinitionViewModel> radioCollection)
        {
            // Suppresses error UI updates only while the collection is replaced; the flag is
            // restored right after.
            CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
            AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection = radioCollection;
            CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
        }
        #endregion
        public void NotifyPersonalityEdited()
        {
            // Tells aggregator subscribers that the personality has unsaved changes.
            _eventAggregator.Publish(PersonalityStatus.Edited);
        }
        #region YamlUsableProperties
        public IDockAwareWindowManagers GetWindowManager()
        {
            return this._windowManager;
        }
        /// <summary>
        /// Indicates whether Personality is Opening
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsOpenPersInProgress
        {
            // Reads and writes the static PersonalityModel.IsPersTimeLogging flag, so its value is
            // shared by every personality, not held per instance.
            get
            {
                PersonalityModel pm = CurrentPersonalityModel;
                return PersonalityModel.IsPersTimeLogging;
            }
            set
            {
                PersonalityModel pm = CurrentPersonalityModel;
                PersonalityModel.IsPersTimeLogging = value;
            }
        }

        /// <summary>
        /// Gets the Personalityname - Yaml
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string PersonalityName
        {
            get
            {
                // Reads straight from the current personality model.
                return CurrentPersonalityModel.PersonalityName;
            }
        }

        [DefaultValueAttribute(false)]
        public bool DeleteCheckFlag
        {
            get { return _deleteCheckFlag; }
            set { _deleteCheckFlag = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsGlobalSetPage
        {
            get
            {
                return _isGlobalSetPage;
            }
            set
            {
                _isGlobalSetPage = value;
                NotifyOfPropertyChange("IsGlobalSetPage");
            }
        }

        /// <summary>
        /// FreqBands
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public List<FrequencyRange> FreqBands
        {
            // The getter returns the live list, and neither accessor raises notification.
            get
            {
                return _freqBands;
            }
            set
            {
                _freqBands = value;
            }
        }


        /// <summary>
        /// Exposes the live frequency-count dictionary. Assigning it replaces the dictionary but
        /// leaves the source lists in _uniqueObjectCollection unchanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public Dictionary<double, int> UniqueFrequencyCollection
        {
            get
            {
                return _uniqueFrequencyCollection;
            }
            set
            {
                _uniqueFrequencyCollection = value;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsFrequencyChanged
        {
            // No notification is raised; readers poll this flag.
            get { return _isFreqChanged; }
            set
            {
                _isFreqChanged = value;
            }
        }
        /// <summary>
        /// Yaml property for Enable/Disable Import button in security panel
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool SetImportIsEnable
        {
            get { return _setImportIsEnable; }
            set { _setImportIsEnable = value; NotifyOfPropertyChange("SetImportIsEnable"); }
        }
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string PersonalityVersion
        {
            get { return _personalityVersion; }
            set { _personalityVersion = value;
            NotifyOfPropertyChange("PersonalityVersion");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Default)] 
        public string PersonalityComparer
        {
            get { return _personalityComparer; }
            set { _personalityComparer = value;
            NotifyOfPropertyChange("PersonalityComparer");
            }
        }
        public Dictionary<ModelSetType, int> SetCount
        {
            get { return _setCount; }
            set { _setCount = value; }
        }
        public Dictionary<ModelSystemType, int> SystemCount
        {
            get { return _systemCount; }
            set { _systemCount = value; }
        }
        /// <summary>
        /// Shows custom delete confirmation message window.
        /// </summary>
        /// <param name="showMsg"></param>
        /// <returns>MessageBoxResult</returns>
        public MessageBoxResult DeleteConfirmShow(string showMsg)
        {
            // The checkbox is seeded from _deleteCheckFlag and read back after the dialog closes,
            // so a choice persists into later confirmations; the return value is the button the
            // user pressed.
            DeleteConfirmWindowViewModel boxModel = new DeleteConfirmWindowViewModel();
            boxModel.ShowMessage = showMsg;
            boxModel.DeleteCheckboxVisibility = Visibility.Visible;
            IDockAwareWindowManagers dockAwareWindowManagers = GetWindowManager();
            Dictionary<string, object> options = new Dictionary<string, object> { { "ShowInTaskbar", false } };
            boxModel.DeleteCheckBox = _deleteCheckFlag;
            dockAwareWindowManagers.ShowDialog(boxModel, null, options);
            _deleteCheckFlag = boxModel.DeleteCheckBox;
            return boxModel.Result;
        }

        /// <summary>
        /// Shows a message box with the given messages.
        /// 
        /// </summary>
        /// <param name="showMsg"></param>
        /// <returns></returns>
        public MessageBoxResult RPMMessageBox(string showMsg)
        {

            // Same dialog with the checkbox hidden. This method shares its name with the
            // RPM2_ViewModel.RPMMessageBox class, which is why other calls in this class use the
            // fully qualified name.
            DeleteConfirmWindowViewModel boxModel = new DeleteConfirmWindowViewModel();
            boxModel.DisplayName = "Confirmation";
            boxModel.DeleteCheckboxVisibility = Visibility.Hidden;
            boxModel.ShowMessage = showMsg;
            IDockAwareWindowManagers dockAwareWindowManagers = GetWindowManager();
            Dictionary<string, object> options = new Dictionary<string, object> { { "ShowInTaskbar", false } };
            // The hidden checkbox still round-trips _deleteCheckFlag, leaving it as the dialog
            // returns it.
            boxModel.DeleteCheckBox = _deleteCheckFlag;
            dockAwareWindowManagers.ShowDialog(boxModel, null, options);
            _deleteCheckFlag = boxModel.DeleteCheckBox;
            return boxModel.Result;
        }
        /// <summary>
        /// Gets or sets the window manager
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]        
        public IDockAwareWindowManagers WindowManager
        {
            get
            {
                return _windowManager;
            }
            set
            {
                _windowManager = value;
                NotifyOfPropertyChange("WindowManager");
            }
        }
        /// <summary>
        /// SelectedRadioTypeBandSplitCollection
        /// </summary>        
        public ObservableCollection<RadioBandSplitDefinitionViewModel> SelectedRadioTypeBandSplitCollection
        {
            get
            {                
                return _selectedRadioTypeBandSplitCollection;
            }
            set
            {
                _selectedRadioTypeBandSplitCollection = value;
                NotifyOfPropertyChange("SelectedRadioTypeBandSplitCollection");
            }
        }
        /// <summary>
        /// SelectedRadiosBandSplitsForModel. This has to be a serializable property because, Actual property SelectedRadiosBandSplits will have a Collectionchanged Observable collection, which yaml is not able to serialize
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public virtual ObservableCollection<IRadioBandSplitDefinitionViewModel> SelectedRadiosBandSplitsForModel
        {
            get
            {
                // Returns a fresh copy on each read, so changes to the returned collection do not
                // reach SelectedRadiosBandSplits.
                ObservableCollection<IRadioBandSplitDefinitionViewModel> list = new ObservableCollection<IRadioBandSplitDefinitionViewModel>();
                if (null != SelectedRadiosBandSplits)
                {
                    foreach (RadioBandSplitDefinitionViewModel bandsplit in SelectedRadiosBandSplits)
                    {
                        list.Add(bandsplit);
                    }
                }
                return list;
            }

            set
            {
                // Assigning an empty collection takes the setter's plain-store branch. The items
                // added next go straight into that stored collection, so the setter's remapping,
                // filtering and default-radio steps do not run on deserialized data.
                SelectedRadiosBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                if (null != value)
                {
                    foreach (IRadioBandSplitDefinitionViewModel bandsplit in value)
                    {
                        // Entries that are not RadioBandSplitDefinitionViewModel become null
                        // through the as cast.
                        SelectedRadiosBandSplits.Add(bandsplit as RadioBandSplitDefinitionViewModel);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the SelectedRadiosBandSplits
        /// </summary>        
        public virtual ObservableCollection<RadioBandSplitDefinitionViewModel> SelectedRadiosBandSplits
        {
            get
            {
                return this._selectedRadiosBandSplits;
            }
            set
            {
                // Filters and remaps incoming band splits and stores a filtered copy, not the
                // collection passed in. A null or empty value is stored as is.
                bool unityCorInstalled = false;
                RadioBandSplitDefinitionViewModel automaticXlRadioObject = null;

                if (value != null && value.Count > 0)
                {
                    foreach (RadioBandSplitDefinitionViewModel rdBandsplit in value)
                    {
                        // The first XL200 or XLA_200P band split has each of its frequencies
                        // checked by ViewModelUtilities.ValidateXL200BandSplit. Its presence also
                        // keeps the XL Portable substitute below from being chosen.
                        if (rdBandsplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio, CultureInfo.CurrentCulture) || rdBandsplit.RadioID == Convert.ToInt32(Radios.XLA_200P, CultureInfo.CurrentCulture))
                        {
                            unityCorInstalled = true;
                            foreach (RadioFrequency frequency in rdBandsplit.RadioFrequencyList)
                            {
                                ViewModelUtilities.ValidateXL200BandSplit(frequency);
                            }
                            break;
                        }
                    }
                    ObservableCollection<RadioBandSplitDefinitionViewModel> bandSplits = GetRadiosWithBandsplit();
                    ObservableCollection<RadioBandSplitDefinitionViewModel> SelectedBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>(value);
                    #region remapping
                    // Remapping runs only for RPM2 or a console connection. Each band split whose
                    // RadioID is not among the supported radios is dropped with a message box, one
                    // per dropped radio.
                    if (CommonFunctionalities.IsRPM2() || ConnectionManager.IsConsole)
                    {
                        foreach (RadioBandSplitDefinitionViewModel rdBandsplit in value)
                        {
                            bool radioIsSupported = false;
                            for (int i = 0; i < bandSplits.Count; i++)
                            {
                                // XL185P IDs are rewritten to XLPortable on the incoming object
                                // itself before being compared with the supported list, so the
                                // caller's objects change too.
                                if (rdBandsplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))
                                {
                                    rdBandsplit.RadioID = Convert.ToInt32(Radios.XLPortable);
                                }
                                if (rdBandsplit.RadioID == bandSplits[i].RadioID)
                                {
                                    radioIsSupported = true;
                                    break;
                                }
                            }
                            if (!radioIsSupported)
                            {
                                // When a radio is dropped and no XL200-class radio is present, the
                                // supported XL Portable entry is picked by its translated name and
                                // appended once after the loop.
                                if (!unityCorInstalled)
                                {
                                    for (int i = 0; i < bandSplits.Count; i++)
                                    {
                                        if (bandSplits[i].RadioName == Translate.Translate("XLPortable").ToString())
                                        {
                                            automaticXlRadioObject = bandSplits[i];  // There should be only One xl we are retaining one 
                                        }
                                    }
                                }
                                RPM2_ViewModel.RPMMessageBox.Show(Translate.Translate("UnSupportRadioTypeMsg").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                                SelectedBandSplits.Remove(rdBandsplit);
                            }
                        }
                        if (automaticXlRadioObject != null)
                        {
                            SelectedBandSplits.Add(automaticXlRadioObject);
                        }
                    #endregion
                    }

                    // If nothing survives, the configured default radio is used. Its definition is
                    // added when one of its frequency entries has a TxLowDbl equal to the
                    // configured default band split.
                    if (SelectedBandSplits.Count == 0)
                    {
                        int supportedradioid = (int)CommonFunctionalities.DefaultRadio;
                        double supportedbandsplit = Convert.ToDouble(CommonFunctionalities.DefaultBandsplit);

                        for (int i = 0; i < bandSplits.Count; i++)
                        {
                            if (supportedradioid == bandSplits[i].RadioID)
                            {
                                RadioBandSplitDefinitionViewModel defaultbandsplitfofsupportedradio = bandSplits[i];
                                RadioFrequency defaultfreqfofsupportedradio = defaultbandsplitfofsupportedradio.RadioFrequencyList[0];
                                for (int j = 0; j < defaultbandsplitfofsupportedradio.RadioFrequencyList.Count; j++)
                                {
                                    if (supportedbandsplit == defaultbandsplitfofsupportedradio.RadioFrequencyList[j].TxLowDbl)
                                    {
                                        SelectedBandSplits.Add(defaultbandsplitfofsupportedradio);
                                    }
                                }
                                break;
                            }
                        }
                    }

                    // Radio names are only added to SelectedRadios, so names of radios that were
                    // dropped earlier stay there.
                    foreach (RadioBandSplitDefinitionViewModel bandsplit in SelectedBandSplits)
                    {
                        if (SelectedRadios != null && !SelectedRadios.Contains(bandsplit.RadioName))
                            SelectedRadios.Add(bandsplit.RadioName);
                    }
                    // Storing the filtered copy means a caller who keeps the collection it passed
                    // in does not see later changes made through this property.
                    this._selectedRadiosBandSplits = SelectedBandSplits;
                }
                else
                {
                    this._selectedRadiosBandSplits = value;
                }
                // SelectedRadios is notified too, because its contents may have grown above.
                NotifyOfPropertyChange("SelectedRadios");
                NotifyOfPropertyChange("SelectedRadiosBandSplits");
            }
        }
        /// <summary>
        /// Gets or sets the npspacNarrowBands
        /// </summary>
        [DefaultValueAttribute(false)]
        public bool IsNpspacEnabledInOptions
        {

            get { return _isNpspacEnabledInOptions; }
            set
            {
                // Publishes this whole view model so subscribers can read the NPSPAC options. The
                // aggregator is null-checked because the parameterless constructor may leave it
                // unset.
                _isNpspacEnabledInOptions = value;
                IRPMEventAggregator eventAggregator = _eventAggregator;
                if (eventAggregator != null)
                {
                    eventAggregator.Publish(this);
                }
            }
        }
        /// <summary>
        /// Get set for _isPostBack
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsPostBack
        {
            get { return _isPostBack; }
            set { _isPostBack = value; }
        }

        /// <summary>
        /// Gets or sets the selected radios
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public ObservableCollection<object> SelectedRadios
        {
            get
            {
                return _selectedRadios;
            }
            set
            {
                // Builds a copy of the input, so a null value throws from the ObservableCollection
                // constructor. Names containing "XL-200" are replaced by the translated XL
                // Portable name, which moves them to the end; for example, ["A", "XL-200"] becomes
                // ["A", <XL Portable name>].
                ObservableCollection<object> result = new ObservableCollection<object>(value);
                if (value != null && value.Count > 0)
                {

                    foreach (object selected in value)
                    {
                        if (selected.ToString().Contains("XL-200"))
                        {
                            result.Remove(selected);
                            result.Add(Translate.Translate("XLPortable").ToString());
                        }
                    }
                }
                _selectedRadios = result;
                NotifyOfPropertyChange("SelectedRadios");
                // SelectedRadioType and SupportedRadioItem are reported as changed along with the
                // list.
                NotifyOfPropertyChange("SelectedRadioType");
                NotifyOfPropertyChange("SupportedRadioItem");
            }
        }
        /// <summary>
        /// Gets or sets the DisablebandSplitCount
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public int DisablebandSplitCount
        {
            get
            {
                return this._disableBandSplitCount;
            }
            set
            {
                _disableBandSplitCount = value;
                NotifyOfPropertyChange("DisablebandSplitCount");
            }
        }

        /// <summary>
        /// Gets or sets the NoOfBandSplit
        /// </summary> 
        [YamlSerialize(YamlSerializeMethod.Default)]
        public int NoOfBandSplit
        {
            get
            {
                return this._noOfBandSplit;
            }
            set
            {
                _noOfBandSplit = value;
                NotifyOfPropertyChange("NoOfBandSplit");
            }
        }
        /// <summary>
        /// Gets or sets the SelectedRadioType
        /// </summary>        
        public virtual object SelectedRadioType
        {
            get
            {
                return _selectedRadioModel;
            }
            set
            {
                _selectedRadioModel = value;
                // The active band split becomes the selected radio's (its name, the RadioID of its
                // entry in SelectedRadiosBandSplits), so the radio's rules, the rail and Export read it.
                if (value != null && SelectedRadiosBandSplits != null)
                {
                    foreach (RadioBandSplitDefinitionViewModel radioBandSplit in SelectedRadiosBandSplits)
                    {
                        if (radioBandSplit.RadioName.Equals(value.ToString()))
                        {
                            // The new object goes through the ActiveRadioTypeBandSplit setter. It
                            // shares the current effective split collection, so later in-place
                            // updates reach it as well.
                            ActiveRadioTypeBandSplit = new RadioBandSplitDefinitionViewModel(value) { RadioID = radioBandSplit.RadioID, EffectiveBandSplit = _effectiveBandSplit };
                            break;
                        }
                    }
                }
                // When no band split has the chosen name, only the selection changes and
                // ActiveRadioTypeBandSplit keeps its previous value.
                NotifyOfPropertyChange("SelectedRadioType");
            }
        }

        /// <summary>
        /// Gets or sets the ActiveRadioTypeBandSplit
        /// </summary>
        public virtual IRadioBandSplitDefinitionViewModel ActiveRadioTypeBandSplit
        {
            get
            {
                return _activeRadioTypeBandSplit;
            }
            set
            {
                // An XLPortable band split is not stored as the active one, but
                // CommonFunctionalities.RadioID still takes its ID, so the global radio ID and the
                // active band split can then differ. A null value throws here.
                if (value.RadioID != Convert.ToInt32(Radios.XLPortable))
                {
                    _activeRadioTypeBandSplit = value;
                }
                CommonFunctionalities.RadioID = value.RadioID;
                NotifyOfPropertyChange("ActiveRadioTypeBandSplit");
                
            }
        }
        /// <summary>
        /// Gets or sets the EffectiveBandSplit
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public ObservableCollection<string> EffectiveBandSplit
        {
            get
            {
                return this._effectiveBandSplit;
            }
            set
            {
                // Pushes the collection to the active band split and publishes that band split on
                // the aggregator, so both an active band split and an aggregator must exist when
                // this is assigned.
                _effectiveBandSplit = value;
                ActiveRadioTypeBandSplit.EffectiveBandSplit = value;
                _eventAggregator.Publish(ActiveRadioTypeBandSplit);
                NotifyOfPropertyChange("EffectiveBandSplit");
                NotifyOfPropertyChange("EffectiveBandSplitStr");
            }
        }
        /// <summary>
        /// Gets or sets the EffectiveBandSplitStr
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string EffectiveBandSplitStr
        {
            get
            {
                // After CalculateEffectiveBandSplit the collection holds one entry, which is
                // returned; an empty collection reads as "N/A".
                if (_effectiveBandSplit.Count > 0)
                {
                    return EffectiveBandSplit[0];
                }
                else
                {
                    return "N/A";
                }
            }
        }
        /// <summary>
        /// Gets or sets the ActiveSelectedRadiosBandSplits
        /// </summary>        
        [YamlSerialize(YamlSerializeMethod.Default)]
        public ObservableCollection<RadioBandSplitDefinitionViewModel> ActiveSelectedRadiosBandSplits
        {
            get
            {
                return _activeSelectedRadiosBandSplits;
            }
            set
            {
                this._activeSelectedRadiosBandSplits = value;
                NotifyOfPropertyChange("ActiveSelectedRadiosBandSplits");
            }
        }

        /// <summary>
        /// Gets or sets the IsNpspacEnabledInPreference
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsNpspacEnabledInPreference
        {

            get { return m_IsNpspacEnabledInPreference; }
            set
            {
                m_IsNpspacEnabledInPreference = value;
                // Publishes this whole view model on every assignment, whether or not the value
                // changed.
                _eventAggregator.Publish(this);
            }
        }


        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsRangeNew
        {

            get { return m_israngenew; }
            set
            {
                m_israngenew = value;
            }
        }

        /// <summary>
        /// SC5 files are enanbled or not in preferences pane
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsSC5FilesEnabledInPreferences
        {
            get { return m_IsSC5FilesEnabledInPreferences; }
            set
            {
                // Subscribers receive the new value inside an SCFileEvent after the binding is
                // notified.
                m_IsSC5FilesEnabledInPreferences = value;
                NotifyOfPropertyChange("IsSC5FilesEnabledInPreferences");
                _eventAggregator.Publish(new SCFileEvent(value));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsDeleteConfirmEnabledInPreference
        {
            get { return m_IsDeleteConfirmEnabledInPreference; }
            set { m_IsDeleteConfirmEnabledInPreference = value; }
        }

        /// <summary>
        /// Gets or sets AddedRadioBandSplitDefinition
        /// </summary>
     
        public AddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinition
        {
            get { return _addedRadioBandSplitDefinition; }
            set { _addedRadioBandSplitDefinition = value; }
        }
        [YamlSerialize(YamlSerializeMethod.Default)]
        public virtual IAddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinitionForModel
        {
            // Same field as AddedRadioBandSplitDefinition, exposed through its interface for
            // serialization. An implementation of another class is stored as null by the as cast.
            get { return _addedRadioBandSplitDefinition; }
            set { _addedRadioBandSplitDefinition = value as AddedRadioBandSplitDefinitionsViewModel; }
        }

        /// <summary>
        /// Gets or sets the RadioSelectedTime
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string RadioSelectedTime
        {
            get
            {
                return _radioSelectedTime;
            }
            set
            {
                _radioSelectedTime = value;
                NotifyOfPropertyChange("RadioSelectedTime");
            }
        }
        /// <summary>
        /// Gets or sets the author. 
        /// </summary>
        public string Author
        {
            get { return _author; }
            set
            {
                _author = value;
                RaisePropertyChanged("Author");
            }
        }

        /// <summary>
        /// Gets or sets the description. 
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }


        /// <summary>
        /// Gets or sets the PersonalitySize
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string PersonalitySize
        {
            get
            {
                return _personalitySize;
            }
            set
            {
                _personalitySize = value;
                NotifyOfPropertyChange("PersonalitySize");
                // Assigning a size marks the synopsis as unedited.
                IsEdited = false;
            }
        }

        /// <summary>
        /// Gets or sets the EnhancedPersonalitySize
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string EnhancedPersonalitySize
        {
            get
            {
                return _enhancedpersonalitySize;
            }
            set
            {
                _enhancedpersonalitySize = value;
                NotifyOfPropertyChange("EnhancedPersonalitySize");
                IsEdited = false;
            }
        }


        /// <summary>
        /// Gets Personality LockOut
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string PersonalityLockOut
        {
            get
            {
                // Recomputed on every read from the general options: "YesOverridesAllowed" when
                // lockout and overrides are both on, "Yes" for lockout alone, and "No" otherwise
                // or when the options are missing.
                _personalityLockOut = Translate.Translate("No").ToString();
                GeneralOptionsModel genModel = CurrentPersonalityModel.GetOption<GeneralOptionsModel>(ViewModelEnum.View_OptionsGeneralOptions);

                if (CurrentPersonalityModel != null && genModel != null)
                {
                    if (genModel.PersonalityLockOut && genModel.AllowOverrides)
                    {
                        _personalityLockOut = Translate.Translate("YesOverridesAllowed").ToString();
                    }
                    else if (genModel.PersonalityLockOut)
                    {
                        _personalityLockOut = Translate.Translate("Yes").ToString();
                    }
                }
                return _personalityLockOut;
            }
        }


        /// <summary>
        /// Gets Locked To License
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string LockedToLicense
        {
            get
            {
                // Shows the license text only when lockout is on and a license is set; otherwise
                // "NA".
                _lockedToLicense = Translate.Translate("NA").ToString();
                GeneralOptionsModel genModel = CurrentPersonalityModel.GetOption<GeneralOptionsModel>(ViewModelEnum.View_OptionsGeneralOptions);
                if (CurrentPersonalityModel != null && genModel != null && genModel.PersonalityLockOut && !string.IsNullOrEmpty(genModel.LockToLicense))
                {
                    _lockedToLicense = genModel.LockToLicense;
                }
                return _lockedToLicense;
            }


        }
        /// <summary>
        /// Gets ESN
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string ESN
        {
            get
            {
                // ESN text when one is set. When lockout is on without an ESN it reads "None", and
                // otherwise "NA". For example, lockout on with an empty ESN gives "None".
                _eSN = Translate.Translate("NA").ToString();
                GeneralOptionsModel genModel = CurrentPersonalityModel.GetOption<GeneralOptionsModel>(ViewModelEnum.View_OptionsGeneralOptions);
                if (CurrentPersonalityModel != null && genModel != null && !string.IsNullOrEmpty(genModel.ESN))
                {
                    _eSN = genModel.ESN;
                }
                else if (CurrentPersonalityModel != null && genModel != null && genModel.PersonalityLockOut && string.IsNullOrEmpty(genModel.ESN))
                {
                    _eSN = Translate.Translate("None").ToString();
                }

                return _eSN;
            }
        }
        /// <summary>
        /// Gets a boolean value indicating wheteher ESN field is having error
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsESNHasError
        {
            get
            {
                // The answer comes from the general options view model of the current personality,
                // not from a field of this class; without that view model it is false.
                if (PersonalityDistributor._currentPersViewModel != null)
                { 
                var genOptsVM = PersonalityDistributor._currentPersViewModel.optGeneralOpts;
                if (genOptsVM != null && genOptsVM.HaveFieldDataError("ESN"))
                {
                    return true;
                }
                }
                return false;
            }
        }
        /// <summary>
        /// Gets or sets the FingerPrintLicense
        /// </summary>
        [DefaultValue("NA")]
        public string FingerPrintLicense
        {
            get
            {
                // The empty value is replaced by the translated "NA" text on read, and that text
                // then stays until the setter assigns something else.
                if (string.IsNullOrEmpty(_fingerPrintLicense))
                {
                    _fingerPrintLicense = Translate.Translate("NA").ToString();
                }
                return _fingerPrintLicense;
            }

            set
            {
                _fingerPrintLicense = value;
                RaisePropertyChanged("FingerPrintLicense");
            }
        }
        [DefaultValue("NA")]
        public string FingerPrintDateTime
        {
            get
            {
                // Same lazy "NA" default as FingerPrintLicense.
                if (string.IsNullOrEmpty(_fingerPrintDateTime))
                {
                    _fingerPrintDateTime = Translate.Translate("NA").ToString();
                }
                return _fingerPrintDateTime;
            }
            set
            {
                _fingerPrintDateTime = value;
                RaisePropertyChanged("FingerPrintDateTime");
            }
        }
        /// <summary>
        /// Gets or sets the UniqueFrequencies
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public int UniqueFrequencies
        {
            get
            {
                return _uniqueFrequencies;
            }
            set
            {
                _uniqueFrequencies = value;
                NotifyOfPropertyChange("UniqueFrequencies");
            }
        }
        /// <summary>
        /// Gets or sets the TrunkSystemGroups
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public int TrunkSystemGroups
        {
            // Counted fresh on every read by GetTrunkSystemGroups, which also logs each call.
            get { return GetTrunkSystemGroups(); }
        }
        /// <summary>
        /// Gets or sets the GroupNames
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public int GroupNames
        {
            // Counted fresh on every read by GetGroupNames.
            get { return GetGroupNames(); }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public PersonalityViewModel PersonalityViewModelObj { get { return PersonalityDistributor._currentPersViewModel; } }

        /// <summary>
        /// Gets the Error List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public HandleErrorsPanelList ErrorList
        {
            get { return _errHandle; }
            set { _errHandle = value; }
        }

        /// <summary>
        /// Gets or sets the IsSynLoaded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsSynLoaded
        {
            get
            {
                return _isSynLoaded;
            }
            set
            {
                _isSynLoaded = value;
            }
        }
        
        /// <summary>
        /// Gets SecurityKey List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public ObservableCollection<AACSecurityKey> SecurityKeys
        {
            get
            {
                // Read-only, but LoadSecurityKeys replaces the whole collection and then raises a
                // change for this property so bindings pick up the new object.
                return _securityKeys;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EDACS radio is supported or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsEdacsSupportedRadio
        {
            get
            {
                return _isEdacsSupportedRadio;
            }
            set
            {
                _isEdacsSupportedRadio = value;
                NotifyOfPropertyChange("IsEdacsSupportedRadio");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether any portable radio options are supported or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsPortableRadioOptionsSupported
        {
            get
            {
                return _isPortableRadioOptionsSupported;
            }
            set
            {
                _isPortableRadioOptionsSupported = value;
                NotifyOfPropertyChange("IsPortableRadioOptionsSupported");
            }
        }

        #region FeatureSupports
        /// <summary>
        /// Gets or sets a value indicating whether Beon cloud feature or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsBeOnSupportedRadio
        {
            get
            {
                return _isBeOnSupportedRadio;
            }
            set
            {
                _isBeOnSupportedRadio = value;
                NotifyOfPropertyChange("IsBeOnSupportedRadio");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsMCPTTSupportedRadio
        {
            get
            {
                return _isMCPTTSupportedRadio;
            }
            set
            {
                _isMCPTTSupportedRadio = value;
                NotifyOfPropertyChange("IsMCPTTSupportedRadio");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsIncreasedPersSupportedRadio
        {
            get
            {
                return _isIncreasedPersSupportedRadio;
            }
            set
            {
                _isIncreasedPersSupportedRadio = value;
                NotifyOfPropertyChange("IsIncreasedPersSupportedRadio");
            }
        }
        #endregion
        /// <summary>
        /// MSConv - Gets or sets the value of warning message InfoMsg
        /// </summary>
        /// When this property is set to TRUE, Popup will be shown.
        /// Setting to False, won't show anything.
        
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool ShowNPSPACInfoMsg
        {
            get
            {
                return _showNPSPACInfoMsg;
            }
            set
            {
                _showNPSPACInfoMsg = value;
                NotifyOfPropertyChange("ShowNPSPACInfoMsg");
            }
        }

        /// <summary>
        /// Gets or sets tooltip for disabled AddBandSplit button.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public string AddbuttonToolTip
        {
            get
            {              
                return bRule.DisabledAddbuttonToolTip();
            }
        }


        /// <summary>
        /// Gets or sets the IsOpenskySupportedRadio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Default)]
        public bool IsOpenskySupportedRadio
        {
            get
            {
                return _isOpenskySupportedRadio;
            }
            set
            {
                _isOpenskySupportedRadio = value;
                NotifyOfPropertyChange("IsOpenskySupportedRadio");
            }
        }

        /// <summary>
        /// used to send SelectedRadioType as serializeable to Functional View
        /// </summary>
        public PersonalityRailItems SupportedRadioItem
        {
            get
            {
                // Returns the shared PersonalityRailItems singleton after writing the active
                // radio's ID into it, so each read updates state that other readers also see.
                PersonalityRailItems railItem = PersonalityRailItems.Instance;
                if (this != null && ActiveRadioTypeBandSplit != null)
                {
                    railItem.SelectedRadioType = (Radios)ActiveRadioTypeBandSplit.RadioID;
                }
                return railItem;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public object ObjectHolder
        {
            get
            {
                // Plain holders for an arbitrary object; the setters only raise change
                // notification.
                return _objectHolder;            
            }
            set
            {
                _objectHolder = value;
                NotifyOfPropertyChange("ObjectHolder");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Default)]
        public object WANObjectHolder
        {
            get
            {
                return _wanobjectHolder;
            }
            set
            {
                _wanobjectHolder = value;
                NotifyOfPropertyChange("WANObjectHolder");
            }
        }
        #endregion
        #region Security Keys
        /// <summary>
        /// Removes the security key at the given index and clears it from the systems that use it
        /// </summary>
        /// <param name="index">Index of the security key</param>
        public void RemoveSecurityKeysFromSystems(int index)
        {
            // Negative indexes are ignored, and an index past the end throws. The key leaves the
            // list only when at least one system references it, and every system using its name
            // and value is reset to "None" with value 0. Removing the key again for later systems
            // has no further effect.
            if (index >= 0)
            {
                AACSecurityKey securityKey = _securityKeys[index];
                if (CurrentPersonalityModel.SystemsList.Count > 0)
                {
                    foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                    {
                        if (!string.IsNullOrEmpty(system.SelectedEsk) && system.SelectedEskValue > 0 && securityKey != null && system.SelectedEsk.Equals(securityKey.Name) && system.SelectedEskValue == securityKey.Value)
                        {
                            _securityKeys.Remove(securityKey);
                            system.SelectedEsk = "None";
                            system.SelectedEskValue = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the security key list from the keys selected in the systems
        /// </summary>
        public void LoadSecurityKeys()
        {
            // Rebuilds the list with one entry per distinct name and value pair selected in the
            // systems. A key's IsAvailable follows whether its system is hidden, and when several
            // systems share a key, the last one visited decides.
            _securityKeys = new ObservableCollection<AACSecurityKey>();
            bool hasHiddenSystem = false;
            if (CurrentPersonalityModel.SystemsList.Count > 0)
            {
                foreach (SystemModel system in CurrentPersonalityModel.SystemsList)
                {
                    bool isAvailable = true;
                    if (!system.IsHidden)
                    {
                        isAvailable = false;
                    }
                    else
                    {
                        hasHiddenSystem = true;
                    }
                    if (!string.IsNullOrEmpty(system.SelectedEsk) && system.SelectedEskValue > 0)
                    {
                        bool keyFound = false;
                        foreach (AACSecurityKey key in _securityKeys)
                        {
                            if (key.Name == system.SelectedEsk && key.Value == system.SelectedEskValue)
                            {
                                // For example, a visible system using K/5 adds it unavailable; a
                                // hidden system later using K/5 flips it to available.
                                key.IsAvailable = isAvailable;
                                keyFound = true;
                                break;
                            }
                        }
                        if (!keyFound)
                        {
                            _securityKeys.Add(new AACSecurityKey(String.Empty, system.SelectedEsk, (int)system.SelectedEskValue, String.Empty, isAvailable));
                        }
                    }
                }
            }
            // Any hidden system disables import and raises DisableSaveAndSaveAs with a null
            // sender. Otherwise import is enabled and the event carries this instance.
            if (hasHiddenSystem)
            {
                raise_DisableSaveAndSaveAs(null, null);
                SetImportIsEnable = false;
            }
            else
            {
                raise_DisableSaveAndSaveAs(this, null);
                SetImportIsEnable = true;
            }
            NotifyOfPropertyChange("SecurityKeys");
        }
        #endregion
        #region PRIVATE METHODS
        /// <summary>
        /// Used for updating radios to Error panel in main UI thread context
        /// </summary>
        private void DelegateUpdateSelectedRadioTypesToErrPanel()
        {
            List<string> list = new List<string>();
            // Each entry of SelectedRadios is cast to string, so a non-string entry would throw
            // here.
            foreach (string potentialstring in SelectedRadios)
            {
                list.Add(potentialstring);
            }
            var vsortedlist = CommonFunctionalities.SortObserverCollection(list);
            if (_errHandle != null)
            {
                // The panel's list is rebuilt as "All" followed by the sorted radio names. Its
                // selection becomes the active radio type, or "All" when none is set.
                _errHandle.RadioTypes.Clear();
                _errHandle.RadioTypes.Add("All");
                foreach (string radname in vsortedlist)
                {
                    _errHandle.RadioTypes.Add(radname);
                }
                if (SelectedRadioType != null)
                {
                    _errHandle.SelectedRadioType = (string)SelectedRadioType;
                }
                else
                {
                    _errHandle.SelectedRadioType = "All";
                }
            }

            if (_errPanelVM1 != null)
            {
                // Refreshes the panel's binding and error list only after its radio list is
                // complete.
                _errPanelVM1.NotifyOfPropertyChange("SelectedRadioType");
                _errPanelVM1.RefereshErrorList();
            }
            NotifyOfPropertyChange("SupportedRadioItem");
        }
        /// <summary>
        /// Used to get no Of Trunk System Groups 
        /// </summary>
        /// <returns>Count of No Of Trunk System Groups</returns>
        private int GetTrunkSystemGroups()
        {
            // Adds the group-set entry counts of all P25 trunk, EDACS and EDACS IP systems;
            // systems without a group set add nothing. For example, P25 systems with 3 and 4
            // groups plus an EDACS system with 2 give 9.
            Logger.Info(Logger.ScreenType.Synopsis, "PersonalitySynopsisViewModel", new[] { "GetTrunkSystemGroups", "is method started" });
            int iTrunkSystemGroups = 0;
            if (CurrentPersonalityModel != null)
            {
                if (this.CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count > 0)
                {
                    foreach (P25TrunkSystemModel item in this.CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                    {
                        if (item.GroupSet != null)
                        {
                            iTrunkSystemGroups = Convert.ToInt32(item.GroupSet.ListOfChannelOrGroup.Count) + iTrunkSystemGroups;
                        }
                    }
                }
                if (this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 0)
                {
                    foreach (EDACSSystemModel item in this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>())
                    {
                        if (item.GroupSet != null)
                        {
                            iTrunkSystemGroups = Convert.ToInt32(item.GroupSet.ListOfChannelOrGroup.Count) + iTrunkSystemGroups;
                        }
                    }
                }
                if (this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 0)
                {
                    foreach (EDACSIPSystemModel item in this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>())
                    {
                        if (item.GroupSet != null)
                        {
                            iTrunkSystemGroups = Convert.ToInt32(item.GroupSet.ListOfChannelOrGroup.Count) + iTrunkSystemGroups;
                        }
                    }
                }
            }
            Logger.Info(Logger.ScreenType.Synopsis, "PersonalitySynopsisViewModel", new[] { "GetTrunkSystemGroups", "is method ended" });
            return iTrunkSystemGroups;
        }
        /// <summary>
        /// Used to get no Of Group Names
        /// </summary>
        /// <returns>Count of No Of Group Names</returns>
        private int GetGroupNames()
        {
            // Adds the entry counts of every P25 group set in the personality.
            Logger.Info(Logger.ScreenType.Synopsis, "PersonalitySynopsisViewModel", new[] { "GetGroupNames", "is method started" });
            int iGroupNames = 0;
            if (this.CurrentPersonalityModel != null)
            {
                if (CurrentPersonalityModel.GetSets<P25GroupSetModel>().Count > 0)
                {
                    foreach (P25GroupSetModel item in this.CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                    {
                        iGroupNames = Convert.ToInt32(item.ListOfChannelOrGroup.Count) + iGroupNames;
                    }
                }
            }
            Logger.Info(Logger.ScreenType.Synopsis, "PersonalitySynopsisViewModel", new[] { "GetGroupNames", "is method ended" });
            return iGroupNames;
        }
        /// <summary>
        /// Used to check given Key Pair is reflected in SystemModels 
        /// </summary>
        /// <param name="securityKeyName">Name of the security key</param>
        /// <param name="securityKeyValue">Value of the key</param>
        /// <returns>True If name and value is used in any System, False otherwise</returns>
        private bool IsKeyReferedByAnySystem(string securityKeyName, int securityKeyValue)
        {
            // A system matches only when its selected key has the same name, the same value and a
            // value above 0.
            if (CurrentPersonalityModel.SystemsList.Count > 0)
            {
                foreach (SystemModel item in CurrentPersonalityModel.SystemsList)
                {
                    if (!String.IsNullOrEmpty(item.SelectedEsk) && item.SelectedEskValue > 0 && item.SelectedEsk.Equals(securityKeyName) && item.SelectedEskValue == securityKeyValue)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        protected void raise_UpdateSystemErr(object value0, EventArgs value1)
        {
            // Each raise method copies the delegate to a local before the null check, so a handler
            // unsubscribing between the check and the call cannot cause a null invocation.
            EventHandler handlers = UpdateSystemErr;
            if (null != handlers)
            {
                handlers(value0, value1);
            }
        }
        protected void raise_Loaded(object value0, EventArgs value1)
        {
            EventHandler handlers = Loaded;
            if (null != handlers)
            {
                handlers(value0, value1);
            }
        }
        protected void raise_PersonalityPanelSecurityKey(object value0, EventArgs value1)
        {
            EventHandler handlers = PersonalityPanelSecurityKey;
            if (null != handlers)
            {
                handlers(value0, value1);
            }
        }
        protected static void raise_DisableSaveAndSaveAs(object value0, RoutedEventArgs value1)
        {
            // Static like the event itself, so it reaches handlers registered through any
            // instance.
            RoutedEventHandler handlers = PersonalitySynopsisViewModel.DisableSaveAndSaveAs;
            if (null != handlers)
            {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Handles a change of the radio type selected in the errors panel and, after confirmation,
        /// switches the active radio type of the personality rail.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        public void OnRadioTypeChanged(object Sender, EventArgs e)
        {
            // Sender must be an ErrorsPanelViewModel. Only selections made on this synopsis's own
            // error handler are acted on, since the panel's event reaches every synopsis
            // subscribed to it.
            ErrorsPanelViewModel errpane = Sender as ErrorsPanelViewModel;
            if (errpane.HandleErrorsPanelListObj == _errHandle)
            {
                string newValue = errpane.HandleErrorsPanelListObj.SelectedRadioType;
                // Ignores "All", a null selection, and the case where no radio type is active yet.
                if (newValue != null && newValue != "All" && SelectedRadioType != null)
                {
                    string act = SelectedRadioType.ToString();
                    if (newValue != act)
                    {
                        // Switches only after the user confirms. On No, the panel is put back to
                        // its previous selection.
                        if (RPMMessageBox(string.Format("The active radio type in the personality rail will be switched from '{0}' to '{1}'. Do you wish to Continue?", act, newValue)) == MessageBoxResult.Yes)
                        {
                            foreach (object value in SelectedRadios)
                            {
                                if (value.Equals(newValue))
                                {
                                    // Setting SelectedRadioType also replaces
                                    // ActiveRadioTypeBandSplit. If the panel's selection no longer
                                    // matches the active type afterwards, the panel is reverted to
                                    // its previous value.
                                    SelectedRadioType = value;
                                    if (SelectedRadioType.ToString() != errpane.SelectedRadioType)
                                    {
                                        errpane.SelectedRadioType = errpane.oldValue;
                                    }
                                    break;
                                }
                            }
                            errpane.RefereshErrorList();
                        }
                        else
                        {
                            errpane.SelectedRadioType = errpane.oldValue;
                        }

                    }

                }
                // The error list is refreshed whatever the outcome, including when the selection
                // was ignored.
                errpane.RefereshErrorList();
            }
        }


        /// <summary>
        /// Handler for events fired on clicking Ok button on Overrides window
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        public void OnOverridesViewWindowClose(object Sender, EventArgs e)
        {
            // Raised by the overrides window through its EnableOverrides event; re-enables the
            // button that OverridesButtonClick disabled.
            EnableOverridesButton = true;
        }
        #region Export Personality

        /// <summary>
        /// Implement to export personality to CSV file
        /// </summary>
        public void PersExpClick()
        {
            // Passes this whole view model to the exporter, which reads the synopsis values from
            // it.
            new ExportToCSVFile().ExportPersonality(this);
        }
        #endregion
        #endregion
    }
}
