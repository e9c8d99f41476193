using AACComponent;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Threading;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using System.Windows;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Receives two event types through the event aggregator that its constructors subscribe it to.
    /// It implements IDisposable so that Dispose can release the aggregator subscription, the
    /// static license handler and the synopsis together.
    /// </summary>
    public class PersonalityViewModel : IHandle<SystemDeleteEventAggregator>, IHandle<GroupIDValidationOnP25TrnkSys>, IPersonalityViewModel, IDisposable
    {


        #region Public Members
        /// <summary>
        /// Only the constructor with arguments assigns this field, and it uses a base
        /// SynchronizationContext created on the spot, not one captured from the calling thread;
        /// the parameterless constructor leaves it null.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public SynchronizationContext syncThread;

        /// <summary>
        /// The first constructor supplies this; the parameterless constructor takes the one held by
        /// YAMLPersSerializer._currentPersViewModel.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ErrorsPanelViewModel _errPanelVM1;

        /// <summary>
        /// Obtained the same two ways as _errPanelVM1.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public HandleErrorsPanelList _errHandle;

        /// <summary>
        /// Both constructors subscribe this instance to it and Destory unsubscribes it. The
        /// OpenInProgress setter also reaches into it when it is an RPMEventAggregator, so in the
        /// parameterless constructor it must be assigned before OpenInProgress is set, which the
        /// statement order there ensures.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public IRPMEventAggregator _eventAggregator;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ImportViewModel import;

        /// <summary>
        /// This public field is separate from _version. The constructors set _version, which
        /// PerVerison exposes, and leave this field alone.
        /// </summary>
        public double version;

        public bool IsPreferredSystemTabChanged = false;

        #endregion

        #region Personality Member Variable

        #region Zones

        /// <summary>
        /// ZonesViewModelObj wraps this field. ValidatePersonality accepts a null value here, but
        /// it needs the systems and sets view models to be present.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ZonesGridViewModel zones;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ZonesDetailedGridViewModel zonesDetailedGridViewModel;
        #endregion

        #region CustomScanGridViewModel

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public CustomScanGridViewModel customScan;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public CustomScanChannelDetailedGridViewModel customScanChannelDetailedGridViewModel;
        #endregion

        #region SystemsViewModel

        /// <summary>
        /// CreateOptions creates this when it is still null. PrepareUniqueFrequencyCollection,
        /// ValidatePersonality and CheckForSetRefToUnEditableSystem all read its system lists, and
        /// SystemsViewModelObj exposes it.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public SystemsViewModel sytemsMainView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConvSystemsViewModel convSystemsView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public BeOnSystemsGridViewModel beOnSystemsView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public BeOnSystemDetailViewModel beOnSystemDetailViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public MCPTTSystemDetailViewModel mCPTTSystemDetailViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConvSystemDetailViewModel convSystemDetailViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25ConvSystemDetailViewModel p25ConvSystemDetailViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public TrunkSystemDetailsViewModel trunkSystemDetailsViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25TrunkSystemDetailsViewModel p25TrunkSystemDetailsViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public TrunkSystemExtDetailsViewModel trunkSystemExtDetailsViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25ConvSystemsGridViewModel p25ConvSystemsGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25TrunkSystemsGridViewModel p25TrunkSystemsGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSIPSystemsGridViewModel edacsIPystemsGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSSystemsGridViewModel pEDACSSystemsGridViewModel;
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSSystemDetailViewModel pEDACSSystemDetailViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSIPSystemDetailViewModel edacsIPystemsDetailViewModel;
        #endregion

        #region Sets

        /// <summary>
        /// Unlike the grid and detail view models around it, this field has no
        /// YamlSerializeMethod.Never mark. CreateOptions creates it if it is absent and subscribes
        /// it to the event aggregator on every call.
        /// </summary>
        public BaseList BaseListItems;



        /// <summary>
        /// RefereshAAC walks the set collections held here to set each set's IsEditable flag, and
        /// ValidatePersonality walks them to revert names. CreateOptions creates this object if it
        /// is absent, subscribes it to the aggregator and gives it a new PropVsRadioCollection.
        /// </summary>
        public BaseSetsViewModel baseSetViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public TrunkSetsGridViewModel tFSetsGridView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public TrunkFrequencyDetailedPageViewModel tfsDetailedPage;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConvFrequencyDetailedPageViewModel cfsDetailedPage;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25ConvFrequencyDetailedPageViewModel P25CfsDetailedPage;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ConventionalSetsGridViewModel cfsIndexGridView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25ConvSetsGridViewModel p25CfsIndexGridView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25GroupSetGridViewModel p25GroupSetGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public P25GroupSetDetailedPageViewModel p25GroupSetDetailedPageViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public DefaultChannelIDENSetGridViewModel DefaultChannelIDENSetGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public DefaultChannelIDENSetDetailedViewModel DefaultChannelIDENSetDetailedPageViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public PhoneCallSetGridViewModel pPCSIndexGridView;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public PhoneCallSetDetailedPageViewModel pPCSDetailedPageViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public IndividualCallSetGridViewModel individualCallSetGridViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public IndividualCallSetDetailedPageViewModel individualCallSetDetailedPageViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSGroupSetGridViewModel eDACSGroupSetGridViewModel;
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EDACSGroupSetDetailedPageViewModel eDACSGroupSetDetailedPageViewModel;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EdacsIpGroupSetGridViewModel edacsIpGroupSetGridViewModel;
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public EdacsIpGroupSetDetailedPageViewModel edacsIpGroupSetDetailedPageViewModel;
        #endregion

        #region Options
        /// <summary>
        /// From here on, the option view models are tagged with CompareNodeItem under the OPTIONS
        /// node. Most of them carry no YamlSerializeMethod.Never mark, so the YAML serializer can
        /// see them. CreateOptions creates only some of them; this class does not create the
        /// others.
        /// </summary>
        [CompareNodeItem("OPTIONS", false, "Site List", 4)]
        public SiteListOptionsGridViewModel siteList;

        public SiteListOptionsDetailedPageViewModel sites;

        public UserAliasListGridViewModel userAliasList;

        public UserAliasListDetailedPageViewModel alias;

        [CompareNodeItem("OPTIONS", false, "Emergency Check-In Timer Options", 4)]
        public EmergencyCheckInTimerOptionsViewModel emerCheckInTimerOption;

        [CompareNodeItem("OPTIONS", false, "GPS Settings", 4)]
        public GPSSettingsViewModel gpssettings;

        [CompareNodeItem("OPTIONS", false, "Clock Settings", 4)]
        public ClockSettingsViewModel clocksettings;

        [CompareNodeItem("OPTIONS", false, "Battery Settings", 4)]
        public BatterySettingsViewModel batterySettings;

        [CompareNodeItem("OPTIONS", false, "Network Configuration", 4)]
        public NetworkConfigurationViewModel networkConfiguration;

        [CompareNodeItem("OPTIONS", false, "Programmable Status Icons", 4)]
        public ProgrammableStatusIconsOptionsViewModel programmableStatusIcons;

        [CompareNodeItem("OPTIONS", false, "P25 WAN List", 4)]
        public P25NetworksViewModel p25Networks;

        public P25WanListGridViewModel p25WanListGridViewModel;

        [CompareNodeItem("OPTIONS", false, "Encrypted Data Configuration", 4)]
        public EDataConfigurationsViewModel eDataConfigOpts;

        [CompareNodeItem("OPTIONS", false, "DTMF", 4)]
        public DTMFOptionsViewModel dtmfOpts;

        [CompareNodeItem("OPTIONS", false, "General", 4)]
        public OptionsGeneralOptionsViewModel optGeneralOpts;

        [CompareNodeItem("OPTIONS", false, "Timer", 4)]
        public TimerOptionsViewModel timerOpts;

        [CompareNodeItem("OPTIONS", false, "Accessory Device", 4)]
        public AccessoryDeviceOptionsViewModel accessoryOpts;

        [CompareNodeItem("OPTIONS", false, "Mandown", 4)]
        public MandownOptionsViewModel mandownopts;

        [CompareNodeItem("OPTIONS", false, "Alert", 4)]
        public AlertOptionsViewModel alertOpts;

        [CompareNodeItem("OPTIONS", false, "Audio Settings", 4)]
        public AudioSettingsViewModel audioSettingsOpt;

        [CompareNodeItem("OPTIONS", false, "Bluetooth Settings", 4)]
        public BluetoothSettingsViewModel bluetoothSettingsOpts;

        [CompareNodeItem("OPTIONS", false, "Data", 4)]
        public DataOptionsViewModel dataOpts;

        [CompareNodeItem("OPTIONS", false, "Desktop Options", 4)]
        public DesktopOptionsViewModel desktopOpts;

        [CompareNodeItem("OPTIONS", false, "Scan", 4)]
        public ScanOptionsViewModel scanOpts;

        [CompareNodeItem("OPTIONS", false, "Supervisory", 4)]
        public SupervisoryOptionsViewModel supervisoryOpts;

        [CompareNodeItem("OPTIONS", false, "Signaling", 4)]
        public SignalingOptionsViewModel signalingOpts;

        [CompareNodeItem("OPTIONS", false, "Siren And Lights", 4)]
        public SirenAndLightsOptionsViewModel sirenAndLightsOpts;

        [CompareNodeItem("OPTIONS", false, "Display Settings", 4)]
        public DisplaySettingsOptionsViewModel displaySettingsOpts;

        [CompareNodeItem("OPTIONS", false, "Status/Message", 4)]
        public StatusMessageOptionsViewModel statusmessageOpts;

        [CompareNodeItem("OPTIONS", false, "Stealth Mode Options", 4)]
        public StealthModeOptionsViewModel stealthModeOpts;

        [CompareNodeItem("OPTIONS", false, "P25 OTAR / Keystores", 4)]
        public P25OTAROptionsViewModel p25OtarOpts;

        [CompareNodeItem("OPTIONS", false, "P25 Vehicular Repeater", 4)]
        public P25VROptionsViewModel p25vrOpts;

        [CompareNodeItem("OPTIONS", false, "Portable Radio Options", 4)]
        public PortableRadioOptionsViewModel portableRadioOpts;

        [CompareNodeItem("OPTIONS", false, "External Speaker", 4)]
        public ExternalSpeakerOptionsViewModel externalspeakeroptions;

        [CompareNodeItem("OPTIONS", false, "External IO Options", 4)]
        public ExternalIOOptionsViewModel externaliooptions;

        [CompareNodeItem("OPTIONS", false, "Power Up", 4)]
        public PowerUpOptionsViewModel powerUpOpts;

        [CompareNodeItem("OPTIONS", false, "Security Policy", 4)]
        public SecurityPolicyViewModel secPolicy;

        [CompareNodeItem("OPTIONS", false, "ProScan", 4)]
        public ProScanOptionsViewModel pProScanOpts;

        [CompareNodeItem("OPTIONS", false, "Programmable Options", 4)]
        public ProgrammableOptionsViewModel pProgOpts;

        [CompareNodeItem("OPTIONS", false, "Programmable Phone Call", 4)]
        public ProgrammablePhoneCallOptionsViewModel pProgPhCallOpts;

        [CompareNodeItem("OPTIONS", false, "XLP - Programmable Menu", 4)]
        public CustomProgrammableMenuViewModel customProgMenuOption;

        [CompareNodeItem("OPTIONS", false, "Portable Radio Knob", 4)]
        public PortableRadioKnobOptionsViewModel pProgRadioKnobOpts;

        [CompareNodeItem("OPTIONS", false, "Programmable Individual Call", 4)]
        public ProgrammableIndividualCallOptionsViewModel pProgIndividualCallOpts;

        [CompareNodeItem("OPTIONS", false, "Network Options", 4)]
        public NetworkOptionsViewModel networkOptions;

        [CompareNodeItem("OPTIONS", false, "Programmable Switches", 4)]
        public ProgrammableSwitchesViewModel programmableSwitchesOpts;

        public ChannelProgrammableSwitch channelswitch;

        public VolumeProgrammableSwitch volumeswitch;

        [CompareNodeItem("OPTIONS", false, "Diagnostic", 4)]
        public DiagnosticOptionsViewModel pDiagnosticOpts;

        [CompareNodeItem("OPTIONS", false, "Digital Voice", 4)]
        public DigitalVoiceOptionsViewModel pDigitalVoiceOpts;

        [CompareNodeItem("OPTIONS", false, "Analog Vehicular Repeater/Ignition Options", 4)]
        public AnalogVehicularOptionsViewModel pAnalogVehicularOpts;

        [CompareNodeItem("OPTIONS", false, "System Scan", 4)]
        public SystemScanOptionsViewModel systemScanOpts;

        [CompareNodeItem("OPTIONS", true, "Tone Encode", 4)]
        public ToneEncodeViewModel toneEncode;

        [CompareNodeItem("OPTIONS", false, "Radio TextLink Messages", 4)]
        public RadioTextLinkMessagesViewModel radioTextLinkMessages;

        [CompareNodeItem("OPTIONS", false, "Conventional Emergency/Home", 4)]
        public ConvEmerHomeChanOptionsViewModel convEmerHomeChanOptionOpts;

        [CompareNodeItem("OPTIONS", false, "XL-Radio", 4)]
        public XL200PortableOptionsViewModel XL200PortableOptions;

        [CompareNodeItem("OPTIONS", false, "Unity XG-100 Mobile Options", 4)]
        public UnityXG100MobileOptionsViewModel UnityXG100MobileOptions;

        [CompareNodeItem("OPTIONS", false, "Wireless LAN Configuration", 4)]
        public WLANConfigOptionsViewModel wlanConfigOpts;

        [CompareNodeItem("OPTIONS", false, "Router Configuration", 4)]
        public RouterConfigOptionsViewModel routerConfigOpts;

        public APNConfigurationViewModel apnConfigOpts;

        [CompareNodeItem("OPTIONS", false, "Agency Data - EDACS", 4)]
        public AgencyDataOptionsViewModel agencyDataOpts;

        [CompareNodeItem("OPTIONS", false, "Agency Data - EDACS IP", 4)]
        public AgencyDataOptionsIPViewModel agencyDataOptsIP;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public WritePersonalityViewModel writePersonality;

        [CompareNodeItem("OPTIONS", false, "Key Names List", 4)]
        public KeyNamesListOptionsViewModel keyNameListOpts;

        [CompareNodeItem("OPTIONS", false, "Keypad", 4)]
        public KeypadOptionsViewModel keypadOpts;

        [CompareNodeItem("OPTIONS", false, "MACRO Keys", 4)]
        public MACROKeysViewModel macrokeysopts;

        [CompareNodeItem("OPTIONS", true, "Portable Radio KeyPads", 4)]
        public PortableRadioKeyPadsViewModel portableRadioKeyPads;

        [CompareNodeItem("OPTIONS", false, "Voice Annunciation", 4)]
        public VoiceAnnunciationViewModel voiceAnnunciation;

        [CompareNodeItem("OPTIONS", false, "VR Mobile Options", 4)]
        public VRMobileOptionsViewModel vrMobileOpts;

        [CompareNodeItem("OPTIONS", false, "Hazard Mode Options", 4)]
        public HazardModeOptionsViewModel hazardModeOpts;

        [CompareNodeItem("OPTIONS", false, "Self Check Mode Options", 4)]
        public SelfCheckOptionsViewModel SelfcheckOpts;

        [CompareNodeItem("OPTIONS", false, "Incident Command Options", 4)]
        public IncidentCommandOptionsViewModel IncidentCommandOpts;

        [CompareNodeItem("OPTIONS", false, "Event Logging", 4)]
        public EventLoggingViewModel EventLoggingOpts;

        [CompareNodeItem("OPTIONS", false, "Video Settings", 4)]
        public VideoSettingsViewModel VideoSettingsOpts;

        [CompareNodeItem("OPTIONS", false, "Zone/Group Keys", 4)]
        public ZoneGroupKeysOptionsViewModel ZoneGroupKeysOpts;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public OverrideViewModel overrideWritePersonality;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public ImportCSVoverride csvoverrideWritePersonality;

        /// <summary>
        /// Keyed by string and kept out of YAML output, like the two override view models above it.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Dictionary<string, ImportCSVoverride> overrideCSVwithESNList;

        [CompareNodeItem("OPTIONS", false, "Programmable Button", 4)]
        public EclipseProgrammableButtonViewModel EclipseProgrammableButtonOpts;

        [CompareNodeItem("OPTIONS", false, "Mobile Programmable Button", 4)]
        public EclipseProgrammableMobileButtonViewModel EclipseProgrammableMobButtonOpts;

        [CompareNodeItem("OPTIONS", false, "System/Group Keys", 4)]
        public SystemGroupKeysViewModel systemGroupKeysOpts;

        [CompareNodeItem("OPTIONS", true, "Control Unit Keypad Options", 4)]
        public ControlUnitKeypadOptionsViewModel ControlUnitKeypadOpts;

        [CompareNodeItem("OPTIONS", false, "XG - Programmable Menus", 4)]
        public ProgrammableMenusOptionsViewModel programmableMenusOpts;
        #endregion

        #endregion

        #region Private Members Variables

        /// <summary>
        /// The constructor with arguments never leaves this null, because it creates an empty
        /// synopsis when none is passed. The parameterless constructor takes whatever the previous
        /// serializer model holds, which may be null. Destory disposes the synopsis through
        /// IDisposable.
        /// </summary>
        private PersonalitySynopsisViewModel _perSynopsis;

        private bool isPersonalityPanelOpening = false;

        /// <summary>
        /// The first constructor sets this to false, and only the IsRPM1persOpen property reads or
        /// changes it afterwards.
        /// </summary>
        private bool _isRPM1persOpen = false;

        private string _name;
        private NameHolder _tempnameHolder;
        private NameHolder _p25tempnameHolder;
        private NameHolder _customScannameHolder;
        private NameHolder _encodeTypenameHolder;
        /// <summary>
        /// The Type99Decode property exposes this field, and the comparison tag sits on that
        /// property rather than on the field.
        /// </summary>
        private Type99DecodeViewModel type99Decode;

        private bool _personalitylockout;
        private bool _allowoverrides;
        private bool _openInProgress;
        private string _esn;
        private string _locktolicense;
        /// <summary>
        /// Both constructors start this at -1, so a model that never receives a license type
        /// reports -1 rather than 0.
        /// </summary>
        private int _licenseType;
        private string _licenseProgId;
        private string _licenseId;
        private string _licenseName;
        private bool _isReadFromRadio;
        private bool _isConvertFromRadio;
        private bool _isOpenPersinProgress;
        private bool _toValidate;
        /// <summary>
        /// Both constructors start this at 10; only the PhoneCallsReserved property reads or writes
        /// it afterwards.
        /// </summary>
        private int _phonecallReserved;
        /// <summary>
        /// The first constructor starts this at 10 and the parameterless one at 0, so a model built
        /// through the serializer reports 0 through ICallsReserved until something sets it.
        /// </summary>
        private int _icallReserved;
        private Zone _tempZone;
        /// <summary>
        /// Backs PerVerison; the parameterless constructor copies it from the previous serializer
        /// model.
        /// </summary>
        private double _version;
        private bool _requiredVersionCheck;

        private bool _pcOpenInProgress;


        /// <summary>
        /// Maps each tracked frequency to the number of channel or band-hunt entries that use it.
        /// Example: two channels with Tx 851.0125 give {851.0125: 2}; removing one leaves 1, and
        /// removing the other deletes the key.
        /// </summary>
        private Dictionary<double, int> _uniqueFrequencyCollection;
        /// <summary>
        /// Runs alongside _uniqueFrequencyCollection and holds, for each frequency, the sender
        /// strings that added it, such as ",Trunk Set,TS1,3,Rx Frequency". An entry is deleted only
        /// when its count in the other dictionary falls to zero.
        /// </summary>
        private Dictionary<double, System.Collections.Generic.List<string>> _uniqueObjectCollection;
        /// <summary>
        /// Both constructors create this empty; only the FreqBands property reads or replaces it.
        /// </summary>
        private List<FrequencyRange> _freqBands;
        /// <summary>
        /// Any change to the frequency index sets this to true, and the methods here never clear
        /// it; callers clear it through IsFrequencyChanged.
        /// </summary>
        private bool _isFreqChanged;




        #endregion

        #region Constructor

        /// <summary>
        /// Builds a model from explicit services. Before it stores the synopsis, it hooks the model
        /// to the static AACUtility license event and to the aggregator, then makes it
        /// PersonalityDistributor's current model.
        /// </summary>
        public PersonalityViewModel(PersonalitySynopsisViewModel persynopsis, ErrorsPanelViewModel errPanelVM, HandleErrorsPanelList errHandle, IRPMEventAggregator eventAggregator)
        {
            _licenseType = -1;
            _errPanelVM1 = errPanelVM;
            _errHandle = errHandle;
            _eventAggregator = eventAggregator;
            syncThread = new SynchronizationContext();
            _uniqueFrequencyCollection = new Dictionary<double, int>();
            _uniqueObjectCollection = new Dictionary<double, System.Collections.Generic.List<string>>();
            _freqBands = new List<FrequencyRange>();
            _isFreqChanged = false;
            _phonecallReserved = 10;
            _icallReserved = 10;
            _isRPM1persOpen = false;
            // AACUtility.Instance is static, so this handler keeps the instance reachable and
            // keeps it being called on every license change until Destory removes the handler.
            AACUtility.Instance.LicensesChanged += AACLicensesChanged;
            // Subscribes the two Handle methods; Destory reverses this.
            _eventAggregator.Subscribe(this);

            // CreateOptions reads PersonalityDistributor._currentPersViewModel, so each newly
            // built model takes over that slot from the previous one.
            PersonalityDistributor._currentPersViewModel = this;
            // A null synopsis is replaced by an empty one, so _perSynopsis is never null after
            // this constructor runs.
            if (persynopsis != null)
            {
                _perSynopsis = persynopsis;
            }
            else
            {
                _perSynopsis = new PersonalitySynopsisViewModel();
            }
        }

        /// <summary>
        /// Takes its services and open-state flags from YAMLPersSerializer._currentPersViewModel,
        /// which must already hold a model or the first read throws NullReferenceException. It then
        /// installs itself there, so the next parameterless construction copies from this one.
        /// Unlike the other constructor, it creates no SynchronizationContext and hooks the license
        /// event only when the model is not being built for personality comparison.
        /// </summary>
        public PersonalityViewModel()
        {
            PersonalitySynopsisViewModel persynop;
            _licenseType = -1;
            _errPanelVM1 = YAMLPersSerializer._currentPersViewModel._errPanelVM1;
            _errHandle = YAMLPersSerializer._currentPersViewModel._errHandle;
            _eventAggregator = YAMLPersSerializer._currentPersViewModel._eventAggregator;
            _uniqueFrequencyCollection = new Dictionary<double, int>();
            _uniqueObjectCollection = new Dictionary<double, System.Collections.Generic.List<string>>();
            _freqBands = new List<FrequencyRange>();
            _isFreqChanged = false;

            // Takes over the previous model's synopsis and name instead of creating a new
            // synopsis; the synopsis may be null, hence the check below.
            persynop = YAMLPersSerializer._currentPersViewModel.perSynop;
            _name = YAMLPersSerializer._currentPersViewModel.Name;
            _perSynopsis = persynop; 
            if (_perSynopsis != null)
            {
                _perSynopsis.WindowManager = YAMLPersSerializer._currentPersViewModel.perSynop.WindowManager;
            }
            // Assigned through the property rather than the field, so the aggregator's
            // SuppressRaisingEvents follows the copied open state. This relies on _eventAggregator
            // having been set a few lines above.
            OpenInProgress = YAMLPersSerializer._currentPersViewModel.OpenInProgress;
            if (this != null)
            {
                _requiredVersionCheck = YAMLPersSerializer._currentPersViewModel.RequiredVersionCheck;
            }
            _pcOpenInProgress = YAMLPersSerializer._currentPersViewModel.PCOpenInProgress;
            _version = YAMLPersSerializer._currentPersViewModel.PerVerison;
            // From this line on, YAMLPersSerializer._currentPersViewModel is this instance, so the
            // previous model's values can no longer be read through it; every copy above must come
            // first.
            YAMLPersSerializer._currentPersViewModel = this;
            _phonecallReserved = 10;
            _icallReserved = 0;

            PersonalityDistributor._currentPersViewModel = this;
            _eventAggregator.Subscribe(this);
            // The static license event is hooked only when the model is not built for personality
            // comparison; Destory applies the same test when it unhooks.
            if (PersonalityDistributor.IsFromPersComp == false)
            {
                AACUtility.Instance.LicensesChanged += AACLicensesChanged;
            }
        }

        /// <summary>
        /// Undoes the constructors' hooks and disposes the synopsis; it is reached only through
        /// Dispose(true).
        /// </summary>
        private void Destory()
        {
            if (PersonalityDistributor.IsFromPersComp == false)
            {
                AACUtility.Instance.LicensesChanged -= AACLicensesChanged;
            }
            _eventAggregator.Unsubscribe(this);

            // The cast requires the synopsis to implement IDisposable; otherwise an
            // InvalidCastException is thrown after the unsubscriptions above have already run.
            if (_perSynopsis != null)
                ((IDisposable)_perSynopsis).Dispose();
        }

        /// <summary>
        /// Lets callers replace the synopsis; Destory disposes whichever one is held when it runs.
        /// </summary>
        public PersonalitySynopsisViewModel perSynop
        {
            get
            {
                return _perSynopsis;
            }
            set
            {
                _perSynopsis = value;
            }
        }

        #endregion

        #region Handle Methods

        /// <summary>
        /// Despite its parameter name, this method handles group-ID validation events. Editability
        /// is recomputed only when the event reports a set or WAN change, because those are the
        /// inputs CheckForSetRefToUnEditableSystem reads.
        /// </summary>
        public virtual void Handle(GroupIDValidationOnP25TrnkSys systemDeleteEvent)
        {
            if (systemDeleteEvent.IsSetorWanChanged)
            {
                RefereshAAC();
            }
        }

        /// <summary>
        /// Recomputes set editability only when the deleted system is a P25 trunk system, the only
        /// system type CheckForSetRefToUnEditableSystem examines. The event's System must be a
        /// BaseSystem or the cast throws.
        /// </summary>
        public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
        {
            if (((BaseSystem)systemDeleteEvent.System).Type == SystemType.P25TRKSYS)
            {
                RefereshAAC();
            }
        }

        #endregion


        #region Validation
        /// <summary>
        /// Asks every system, set and zone to revert its name if it is in error, then returns true;
        /// any exception is logged and rethrown rather than turned into false. It expects
        /// sytemsMainView and baseSetViewModel to exist, as CreateOptions creates them, while zones
        /// may be null.
        /// </summary>
        public bool ValidatePersonality()
        {
            try
            {
                // Each entry is cast to BaseSystem, and each set below to BaseSetViewModel; an
                // entry of any other type throws and is logged by the catch.
                foreach (var system in this.sytemsMainView.SystemsList)
                {
                    ((BaseSystem)system).RevertNameIfError();
                }
                foreach (var set in this.baseSetViewModel.SetCollection)
                {
                    ((BaseSetViewModel)set).RevertNameIfError();
                }
                if (this.zones != null)
                {
                    foreach (Zone z in this.zones.ZonesList)
                    {
                        z.RevertNameIfError();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Logs the method name, message and stack trace through the shared Logger, then
                // rethrows with a bare throw so callers see the original stack trace. Every catch
                // block in this class follows this pattern.
                object[] args = new object[3];
                args[0] = "ValidatePersonality()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Rebuilds the frequency index by walking every system and the sets it references. For
        /// each referenced set it increments NoOfSystemRef and subscribes each channel's
        /// FrequencyChanged to the set's handler. It then records the channel's frequencies with a
        /// sender string naming the set kind, set name, channel and field. A set shared by two
        /// systems is walked twice, so its frequencies count twice and its NoOfSystemRef rises by
        /// 2.
        /// </summary>
        public void PrepareUniqueFrequencyCollection()
        {
            try
            {

                // Both dictionaries are replaced, not cleared, so a reference obtained earlier
                // through UniqueFrequencyCollection keeps the old data. _isFreqChanged is not
                // reset here.
                _uniqueFrequencyCollection = new Dictionary<double, int>();
                _uniqueObjectCollection = new Dictionary<double, System.Collections.Generic.List<string>>();
                // A null or empty systems list leaves both dictionaries empty; sytemsMainView
                // itself must not be null.
                if (sytemsMainView.SystemsList != null && sytemsMainView.SystemsList.Count > 0)
                {

                    foreach (BaseSystem bsystem in sytemsMainView.SystemsList)
                    {
                        // Each branch casts to the concrete system class that matches its
                        // SystemType; systems of any other type add nothing to the index.
                        if (bsystem.Type == SystemType.CONVENTIONAL)
                        {
                            ConvSystem convSys = (ConvSystem)bsystem;
                            if (convSys.ConvSet != null)
                            {
                                // NoOfSystemRef counts how many systems reference the set. This
                                // method only increments it, so calling the method again raises
                                // the count again.
                                convSys.ConvSet.NoOfSystemRef++;

                                if (convSys.ConvSet.ConvChannels != null && convSys.ConvSet.ConvChannels.Count > 0)
                                {
                                    foreach (ConvChannelViewModel ch in convSys.ConvSet.ConvChannels)
                                    {
                                        // Each run adds one more subscription of the set's handler
                                        // to the channel's event; this method removes none.
                                        ch.FrequencyChanged += convSys.ConvSet.FrequencyChanged;
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.TxFreq), "," + "Conventional Set" + "," + convSys.ConvSet.Name + "," + ch.ChannelName + "," + "Tx Frequency");
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.RxFreq), "," + "Conventional Set" + "," + convSys.ConvSet.Name + "," + ch.ChannelName + "," + "Rx Frequency");
                                    }
                                }

                            }

                        }
                        else if (bsystem.Type == SystemType.P25CONVSYS)
                        {
                            P25ConvSystem p25convSys = (P25ConvSystem)bsystem;
                            if (p25convSys.P25ConvSet != null)
                            {
                                P25ConvSetViewModel p25convSet = (P25ConvSetViewModel)p25convSys.P25ConvSet;
                                p25convSet.NoOfSystemRef++;

                                if (p25convSet.P25ConvChannels != null && p25convSet.P25ConvChannels.Count > 0)
                                {
                                    foreach (P25ConvChannelViewModel ch in p25convSet.P25ConvChannels)
                                    {
                                        ch.FrequencyChanged += p25convSet.FrequencyChanged;
                                        // Works like the conventional branch, but the label is
                                        // P25Conventional Set, so entries from the two set kinds
                                        // stay distinct in the sender lists.
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.TxFreq), "," + "P25Conventional Set" + "," + p25convSet.Name + "," + ch.ChannelName + "," + "Tx Frequency");
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.RxFreq), "," + "P25Conventional Set" + "," + p25convSet.Name + "," + ch.ChannelName + "," + "Rx Frequency");
                                    }
                                }

                            }

                        }
                        else if (bsystem.Type == SystemType.HybridTrunk)
                        {
                            // Hybrid trunk systems are cast to EDACSIPSystem, and the sender
                            // string identifies trunk channels by Order rather than by a name.
                            EDACSIPSystem cpsys = (EDACSIPSystem)bsystem;
                            if (cpsys.TrunkSet != null)
                            {
                                TrunkSetViewModel cpTrunkSet = (TrunkSetViewModel)cpsys.TrunkSet;
                                cpTrunkSet.NoOfSystemRef++;

                                if (cpTrunkSet.TrunkChannels != null && cpTrunkSet.TrunkChannels.Count > 0)
                                {
                                    foreach (TrunkChannelViewModel ch in cpTrunkSet.TrunkChannels)
                                    {
                                        ch.FrequencyChanged += cpTrunkSet.FrequencyChanged;
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.TxFreq), "," + "Trunk Set" + "," + cpTrunkSet.Name + "," + ch.Order + "," + "Tx Frequency");
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.RxFreq), "," + "Trunk Set" + "," + cpTrunkSet.Name + "," + ch.Order + "," + "Rx Frequency");
                                    }
                                }

                            }

                        }
                        else if (bsystem.Type == SystemType.P25TRKSYS)
                        {
                            P25TrunkSystem p25sys = (P25TrunkSystem)bsystem;
                            // Band-hunt limits are tracked only when RoamingEnhancedCC is on.
                            // double.TryParse uses the current culture and yields 0 when it fails,
                            // and AddToUniqueFrequencyCollection skips 0, so an empty or
                            // unparsable limit adds nothing.
                            if (p25sys.RoamingEnhancedCC)
                            {
                                double start, end;
                                start = end = 0;
                                double.TryParse(p25sys.BandHuntStartFreq, out start);
                                double.TryParse(p25sys.BandHuntEndFreq, out end);

                                // Sender example: ",P25TRUNK System,Sys1,Band Hunt,Start".
                                AddToUniqueFrequencyCollection(start, "," + "P25TRUNK System" + "," + p25sys.Name + "," + "Band Hunt" + "," + "Start");
                                AddToUniqueFrequencyCollection(end, "," + "P25TRUNK System" + "," + p25sys.Name + "," + "Band Hunt" + "," + "End");
                            }
                            if (p25sys.TrunkSet != null)
                            {
                                TrunkSetViewModel p25TrunkSet = (TrunkSetViewModel)p25sys.TrunkSet;
                                p25TrunkSet.NoOfSystemRef++;

                                if (p25TrunkSet.TrunkChannels != null && p25TrunkSet.TrunkChannels.Count > 0)
                                {
                                    foreach (TrunkChannelViewModel ch in p25TrunkSet.TrunkChannels)
                                    {
                                        ch.FrequencyChanged += p25TrunkSet.FrequencyChanged;
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.TxFreq), "," + "Trunk Set" + "," + p25TrunkSet.Name + "," + ch.Order + "," + "Tx Frequency");
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.RxFreq), "," + "Trunk Set" + "," + p25TrunkSet.Name + "," + ch.Order + "," + "Rx Frequency");
                                    }
                                }

                            }


                            // The IDEN set adds one entry per element, its BaseFrequency, labeled
                            // by Order.
                            if (p25sys.IDenSet != null)
                            {
                                IdenSetViewModel idenSet = (IdenSetViewModel)p25sys.IDenSet;
                                idenSet.NoOfSystemRef++;

                                if (idenSet.IdenChannels != null && idenSet.IdenChannels.Count > 0)
                                {
                                    foreach (IdenElementViewModel ch in idenSet.IdenChannels)
                                    {
                                        ch.FrequencyChanged += idenSet.FrequencyChanged;
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.BaseFrequency), "," + "Iden Set" + "," + idenSet.Name + "," + ch.Order + "," + "Base Frequency");

                                    }
                                }

                            }

                        }
                        else if (bsystem.Type == SystemType.TRUNKED)
                        {
                            // TRUNKED systems are cast to EDACSSystem and handled like the hybrid
                            // branch.
                            EDACSSystem edacsys = (EDACSSystem)bsystem;
                            if (edacsys.TrunkSet != null)
                            {
                                TrunkSetViewModel edacsTrunkSet = (TrunkSetViewModel)edacsys.TrunkSet;
                                edacsTrunkSet.NoOfSystemRef++;

                                if (edacsTrunkSet.TrunkChannels != null && edacsTrunkSet.TrunkChannels.Count > 0)
                                {
                                    foreach (TrunkChannelViewModel ch in edacsTrunkSet.TrunkChannels)
                                    {
                                        ch.FrequencyChanged += edacsTrunkSet.FrequencyChanged;
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.TxFreq), "," + "Trunk Set" + "," + edacsTrunkSet.Name + "," + ch.Order + "," + "Tx Frequency");
                                        AddToUniqueFrequencyCollection(Convert.ToDouble(ch.RxFreq), "," + "Trunk Set" + "," + edacsTrunkSet.Name + "," + ch.Order + "," + "Rx Frequency");
                                    }
                                }

                            }

                        }
                    }

                }

            }
            catch (Exception e)
            {
                object[] args = new object[3];
                args[0] = "PrepareUniqueFrequencyCollection()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }

        /// <summary>
        /// Fills in the view models a personality needs, creating each only when its field is null,
        /// so objects that are already present are kept. Each new object is built from the same
        /// model and window manager.
        /// </summary>
        public void CreateOptions(RPM2_Model.PersonalityModel persmodel, IDockAwareWindowManagers windowManager)
        {
            if (scanOpts == null)
                scanOpts = new ScanOptionsViewModel(persmodel, null, windowManager);

            if (timerOpts == null)
                timerOpts = new TimerOptionsViewModel(persmodel, null, windowManager);

            if (supervisoryOpts == null)
                supervisoryOpts = new SupervisoryOptionsViewModel(persmodel, null, windowManager);

            if (statusmessageOpts == null)
                statusmessageOpts = new StatusMessageOptionsViewModel(persmodel, null, windowManager);

            if (externalspeakeroptions == null)
                externalspeakeroptions = new ExternalSpeakerOptionsViewModel(persmodel, null, windowManager);

            if (p25OtarOpts == null)
                p25OtarOpts = new P25OTAROptionsViewModel(persmodel, null, windowManager);

            if (customScan == null)
                customScan = new CustomScanGridViewModel(persmodel, null, windowManager);

            if (BaseListItems == null)
                BaseListItems = new BaseList(persmodel, windowManager);
            // Subscribed on every call, whether the object was just created or already existed.
            _eventAggregator.Subscribe(BaseListItems);

            if (baseSetViewModel == null)
                baseSetViewModel = new BaseSetsViewModel(persmodel, windowManager);
            _eventAggregator.Subscribe(baseSetViewModel);
            // Replaced with a new, empty collection on every call, even when baseSetViewModel
            // already existed and held one.
            baseSetViewModel._propertyVsRadioColl = new PropVsRadioCollection();

            // Needs baseSetViewModel, so it must come after the block above; the detail page
            // receives that object as its BaseSet.
            if (p25GroupSetDetailedPageViewModel == null)
                p25GroupSetDetailedPageViewModel = new P25GroupSetDetailedPageViewModel(persmodel, windowManager) { BaseSet = baseSetViewModel };

            // Both constructors set PersonalityDistributor._currentPersViewModel, so it is
            // non-null here once any model has been built. When it refers to this instance, the
            // assignment changes nothing.
            PersonalityDistributor._currentPersViewModel._perSynopsis = _perSynopsis; //keep us synced as we have 2 almost identiacle copies

            // Created last; nothing earlier in this method reads it.
            if (sytemsMainView == null)
                sytemsMainView = new SystemsViewModel(persmodel, windowManager);

        }

        #region Frequency Collection

        /// <summary>
        /// Moves one sender from oldValue to newValue, removing first. Example: with {851.0: 2},
        /// changing a channel from 851.0 to 852.0 leaves {851.0: 1, 852.0: 1}. If oldValue equals
        /// newValue and the count is 1, the entry is deleted and then recreated, ending where it
        /// started.
        /// </summary>
        public void UpdateUniqueFrequencyCollection(double oldValue, double newValue, string sender)
        {
            RemoveFrmUniqueFrequencyCollection(oldValue, sender);
            AddToUniqueFrequencyCollection(newValue, sender);
        }

        /// <summary>
        /// Decrements the count for oldValue and removes one occurrence of sender from its list.
        /// When the count reaches 0, the key and its list are deleted and _isFreqChanged is set. A
        /// value that was never added is not a key, so the call does nothing; this includes 0 or a
        /// negative, which AddToUniqueFrequencyCollection ignores.
        /// </summary>
        public void RemoveFrmUniqueFrequencyCollection(double oldValue, string sender)
        {
            try
            {
                if (_uniqueFrequencyCollection.ContainsKey(oldValue))
                {
                    _uniqueFrequencyCollection[oldValue] = _uniqueFrequencyCollection[oldValue] - 1;
                    UpdateUniqueObject(false, sender, oldValue, true);
                    if (_uniqueFrequencyCollection[oldValue] == 0)
                    {
                        _uniqueFrequencyCollection.Remove(oldValue);
                        // With addnewFreq false, UpdateUniqueObject drops the whole list for this
                        // frequency, so both dictionaries keep the same keys.
                        UpdateUniqueObject(false, sender, oldValue, false);
                        _isFreqChanged = true;
                    }
                }
            }
            catch (Exception e)
            {
                object[] args = new object[3];
                args[0] = "RemoveFrmUniqueFrequencyCollection()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }

        /// <summary>
        /// Counts one more use of newValue and records sender against it. Values of 0 or below are
        /// ignored, and so is NaN because it fails the comparison, so unset frequencies never enter
        /// the index. Example: adding 851.0 twice gives a count of 2 and two sender strings.
        /// Exceptions from UpdateUniqueObject are logged there and then reach the caller.
        /// </summary>
        public void AddToUniqueFrequencyCollection(double newValue, string sender)
        {
            if (newValue > 0)
            {
                if (_uniqueFrequencyCollection.ContainsKey(newValue))
                {
                    _uniqueFrequencyCollection[newValue] = _uniqueFrequencyCollection[newValue] + 1;
                    UpdateUniqueObject(true, sender, newValue, true);
                }
                else
                {
                    // A first use starts the count at 1; in the normal case UpdateUniqueObject
                    // then creates a one-item sender list for the new frequency.
                    _uniqueFrequencyCollection.Add(newValue, 1);
                    UpdateUniqueObject(true, sender, newValue, true);
                    _isFreqChanged = true;
                }
            }
        }

        /// <summary>
        /// Keeps _uniqueObjectCollection matched to the counts. With addnewFreq true, it adds
        /// sender when addobj is true and removes its first occurrence when addobj is false; with
        /// addnewFreq false, it deletes the whole entry for value. When value has no entry yet, a
        /// new one-item list holding sender is created. The dictionary and any null list are
        /// created on demand.
        /// </summary>
        public void UpdateUniqueObject(bool addobj, string sender, double value, bool addnewFreq)
        {
            try
            {
                if (_uniqueObjectCollection == null)
                    _uniqueObjectCollection = new Dictionary<double, System.Collections.Generic.List<string>>();

                if (_uniqueObjectCollection.ContainsKey(value))
                {
                    if (addnewFreq)
                    {
                        if (_uniqueObjectCollection[value] == null)
                            _uniqueObjectCollection[value] = new System.Collections.Generic.List<string>();

                        if (addobj)
                            _uniqueObjectCollection[value].Add(sender);
                        else
                            _uniqueObjectCollection[value].Remove(sender);
                    }
                    else
                        _uniqueObjectCollection.Remove(value);
                }
                else
                {
                    System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
                    lst.Add(sender);
                    _uniqueObjectCollection.Add(value, lst);
                }
                // Set after every branch, so even a removal that leaves the frequency present
                // marks the index as changed.
                _isFreqChanged = true;
            }

            catch (Exception e)
            {
                object[] args = new object[3];
                args[0] = "UpdateUniqueObject()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Reports whether freq, in MHz, lies inside either of the two inclusive Hz ranges of the
        /// native structure; each bound is divided by 1e6 before comparing. Example: loFreqHz
        /// 136000000 and hiFreqHz 174000000 cover 136 to 174 MHz, so 150.5 gives true. A second
        /// range left at 0 Hz can match only a freq of exactly 0. fr must point to a valid
        /// CRadioFreqRange, and the caller needs an unsafe context.
        /// </summary>
        public unsafe bool IsFreqInRange(CRadioFreqRange* fr, double freq)
        {
            if (((fr->hiFreqHz / 1e6) >= freq && (fr->loFreqHz / 1e6) <= freq) ||
               (((fr->hiFreqHz2) / 1e6) >= freq && ((fr->loFreqHz2) / 1e6) <= freq))
            {
                return true;
            }
            return false;
        }

        #endregion



        #region Win Services Property

        /// <summary>
        /// Reads and writes sytemsMainView directly; the only thing added is the SYSTEMS comparison
        /// tag.
        /// </summary>
        [CompareNodeItem("SYSTEMS", true, "", 2, "Name", true)]
        public SystemsViewModel SystemsViewModelObj
        {
            get
            {
                return sytemsMainView;
            }
            set
            {
                sytemsMainView = value;
            }
        }

        [CompareNodeItem("ZONES", true, "", 1, "Name")]
        public ZonesGridViewModel ZonesViewModelObj
        {
            get
            {
                return zones;
            }
            set
            {
                zones = value;
            }
        }

        [CompareNodeItem("OPTIONS", false, "Custom Scan", 4)]
        public CustomScanGridViewModel CustomScanViewModelObj
        {
            get
            {
                return customScan;
            }
            set
            {
                customScan = value;
            }
        }

        [CompareNodeItem("OPTIONS", false, "Type 99 Decode", 4)]
        public Type99DecodeViewModel Type99Decode
        {
            get
            {
                return type99Decode;
            }
            set
            {
                type99Decode = value;
            }
        }

        /// <summary>
        /// Read-only and kept out of YAML, while the baseSetViewModel field it wraps carries no
        /// Never mark.
        /// </summary>
        [CompareNodeItem("SETS", true, "", 3, "Name")]
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public BaseSetsViewModel BasesetViewObj
        {
            get
            {
                return baseSetViewModel;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public BaseList BaseListObj
        {
            get
            {
                return BaseListItems;
            }
        }

        /// <summary>
        /// The two reserved counts are plain field wrappers with no range check; their starting
        /// values come from the constructors.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public int PhoneCallsReserved
        {
            get
            {
                return _phonecallReserved;
            }
            set
            {
                _phonecallReserved = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public int ICallsReserved
        {
            get
            {
                return _icallReserved;
            }
            set
            {
                _icallReserved = value;
            }
        }

        /// <summary>
        /// The four NameHolder properties are plain holders with no logic, and nothing in this
        /// class assigns them.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public NameHolder TempNameHolder
        {
            get
            {
                return _tempnameHolder;
            }
            set
            {
                _tempnameHolder = value;
            }
        }


        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public NameHolder P25WanTempNameHolder
        {
            get
            {
                return _p25tempnameHolder;
            }
            set
            {
                _p25tempnameHolder = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public NameHolder CustomScanNameHolder
        {
            get
            {
                return _customScannameHolder;
            }
            set
            {
                _customScannameHolder = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public NameHolder EncodeTypeNameHolder
        {
            get
            {
                return _encodeTypenameHolder;
            }
            set
            {
                _encodeTypenameHolder = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Zone TempZone
        {
            get
            {
                return _tempZone;
            }
            set
            {
                _tempZone = value;
            }
        }
        /// <summary>
        /// Kept out of YAML output; the parameterless constructor fills the field from the previous
        /// serializer model instead.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Unlike most properties around them, the lock-out, override, ESN and license properties
        /// carry no Never mark.
        /// </summary>
        public bool PersonalityLockOut
        {
            get
            {
                return _personalitylockout;
            }
            set
            {
                _personalitylockout = value;
            }
        }

        public bool AllowOverrides
        {
            get
            {
                return _allowoverrides;
            }
            set
            {
                _allowoverrides = value;
            }
        }

        public string LockToLicense
        {
            get
            {
                return _locktolicense;
            }
            set
            {
                _locktolicense = value;
            }
        }

        public string ESN
        {
            get
            {
                return _esn;
            }
            set
            {
                _esn = value;
            }
        }

        public int LicenseType
        {
            get
            {
                return _licenseType;
            }
            set
            {
                _licenseType = value;
            }
        }

        public string LicenseProgId
        {
            get
            {
                return _licenseProgId;
            }
            set
            {
                _licenseProgId = value;
            }
        }

        public string LicenseId
        {
            get
            {
                return _licenseId;
            }
            set
            {
                _licenseId = value;
            }
        }

        public string LicenseName
        {
            get
            {
                return _licenseName;
            }
            set
            {
                _licenseName = value;
            }
        }

        /// <summary>
        /// Setting this also sets SuppressRaisingEvents on the aggregator when it is the concrete
        /// RPMEventAggregator, so events stay suppressed until this is set back to false. With any
        /// other IRPMEventAggregator, only the field changes.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool OpenInProgress
        {
            get { return _openInProgress; }
            set
            {
                _openInProgress = value;
                RPMEventAggregator _eventaggregator = _eventAggregator as RPMEventAggregator;
                if (_eventaggregator != null)
                {
                    _eventaggregator.SuppressRaisingEvents = value;
                }
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public double PerVerison
        {
            get { return _version; }
            set { _version = value; }
        }
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsReadFromRadio
        {
            get { return _isReadFromRadio; }
            set
            {
                _isReadFromRadio = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsConvertFromRadio
        {
            get { return _isConvertFromRadio; }
            set
            {
                _isConvertFromRadio = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool ToValidate
        {
            get { return _toValidate; }
            set
            {
                _toValidate = value;
            }
        }

        /// <summary>
        /// Replacing this dictionary leaves _uniqueObjectCollection unchanged, so the counts and
        /// the sender lists can then describe different frequencies.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public Dictionary<double, int> UniqueFrequencyCollection
        {
            get { return _uniqueFrequencyCollection; }
            set
            {
                _uniqueFrequencyCollection = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public System.Collections.Generic.List<FrequencyRange> FreqBands
        {
            get { return _freqBands; }
            set
            {
                _freqBands = value;
            }
        }

        /// <summary>
        /// The frequency methods only ever set the flag to true; this setter is how callers reset
        /// it after acting on a change.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsFrequencyChanged
        {
            get { return _isFreqChanged; }
            set
            {
                _isFreqChanged = value;
            }
        }


        /// <summary>
        /// Returns true when set is referenced by a P25 trunk system whose WAN lacks a privilege
        /// needed to edit that kind of set, or when AACUtility reports conventional-only mode for a
        /// referenced set. A reference is either the same object by Equals or, while an import
        /// runs, a set whose Name equals this set's _nameHolder._currentName. The walk stops at the
        /// first system with no P25Wan, or with an incomplete WAN outside conventional-only mode,
        /// and returns false without checking later systems.
        /// </summary>
        public bool CheckForSetRefToUnEditableSystem(object set)
        {
            Exception exp = null;
            try
            {
                if (set != null)
                {
                    if (this.sytemsMainView != null)
                    {

                        foreach (P25TrunkSystem sys in this.sytemsMainView.P25TrunkSystemsList)
                        {
                            string wacn, sysid;
                            if (sys.P25Wan == null)
                                return false;
                            if (sys.P25Wan.InComplete == true && !AACUtility.Instance.IsConventionalOnly())
                            {
                                return false;
                            }
                            wacn = sys.P25Wan.Wacn;
                            sysid = sys.P25Wan.SystemId;
                            // set must be a BaseSetViewModel or this cast throws
                            // InvalidCastException, which the catch logs and rethrows. Set kinds
                            // with an empty case move on to the next system.
                            switch (((BaseSetViewModel)set).Type)
                            {
                                case SetType.TRUNK:
                                    // A system without a trunk set ends the search with false
                                    // unless an import is running, in which case that system is
                                    // skipped.
                                    if (sys.TrunkSet == null && (ImportViewModel.ImportInitiated == false))
                                    {
                                        return false;
                                    }
                                    if (sys.TrunkSet != null)
                                    {
                                        if ((sys.TrunkSet.Equals(set) || (ImportViewModel.ImportInitiated && ((TrunkSetViewModel)sys.TrunkSet).Name == ((TrunkSetViewModel)set)._nameHolder._currentName)))
                                        {
                                            // OutboundCheckEnabled and ConvFreqSet must both be
                                            // granted for the WAN's WACN and system ID, and
                                            // conventional-only mode must be off. Example:
                                            // OutboundCheckEnabled granted but ConvFreqSet denied
                                            // gives true, so the set becomes uneditable.
                                            if (!(AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.OutboundCheckEnabled) && AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.ConvFreqSet)) || AACUtility.Instance.IsConventionalOnly())
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    break;
                                case SetType.CONV:
                                    break;
                                case SetType.Digital:
                                    break;
                                // The P25CONV case checks the system's PCallSet, and casts both
                                // sets to PhoneCallSet when it compares names during an import.
                                case SetType.P25CONV:
                                    if (sys.PCallSet == null && (ImportViewModel.ImportInitiated != true))
                                    {
                                        return false;
                                    }
                                    if (sys.PCallSet != null)
                                    {
                                        if ((sys.PCallSet.Equals(set) || (ImportViewModel.ImportInitiated && ((PhoneCallSet)sys.PCallSet).Name == ((PhoneCallSet)set)._nameHolder._currentName)))
                                        {
                                            // The set becomes uneditable if any of
                                            // OutboundCheckEnabled, OutgoingPhoneCall or
                                            // IncomingPhoneCall is denied, or if conventional-only
                                            // mode is on.
                                            if (!AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid,P25NetworkPrivilege.OutboundCheckEnabled) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn,sysid, P25NetworkPrivilege.OutgoingPhoneCall) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn,sysid,P25NetworkPrivilege.IncomingPhoneCall) || AACUtility.Instance.IsConventionalOnly())
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    break;
                                // The P25Trunk case checks the system's ICallSet as an
                                // IndividualCallSet, against the same three privileges as the
                                // P25CONV case.
                                case SetType.P25Trunk:
                                    if (sys.ICallSet == null && (ImportViewModel.ImportInitiated != true))
                                    {
                                        return false;
                                    }
                                    if (sys.ICallSet != null)
                                    {
                                        if ((sys.ICallSet.Equals(set) || (ImportViewModel.ImportInitiated && ((IndividualCallSet)sys.ICallSet).Name == ((IndividualCallSet)set)._nameHolder._currentName)))
                                        {
                                            if (!AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.OutboundCheckEnabled) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.OutgoingPhoneCall) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.IncomingPhoneCall) || AACUtility.Instance.IsConventionalOnly())
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    break;
                                case SetType.EGROUP:
                                    break;
                                case SetType.Conventional2:
                                    break;
                                case SetType.P25GROUP:
                                    if (sys.GroupSet == null && (ImportViewModel.ImportInitiated != true))
                                    {
                                        return false;
                                    }
                                    if (sys.GroupSet != null)
                                    {
                                        if (sys.GroupSet.Equals(set) || (ImportViewModel.ImportInitiated && sys.GroupSet.Name == ((P25GroupSet)set)._nameHolder._currentName))
                                        {
                                            // Group sets need both OutboundCheckEnabled and
                                            // P25Groups.
                                            if (!AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.OutboundCheckEnabled) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn,sysid, P25NetworkPrivilege.P25Groups) || AACUtility.Instance.IsConventionalOnly())
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    break;
                                case SetType.P25XRefreq:
                                    break;
                                case SetType.HybridTrunk:
                                    break;
                                case SetType.EAGROUP:
                                    break;
                                case SetType.IDEN:
                                    if (sys.IDenSet == null && (ImportViewModel.ImportInitiated != true))
                                    {
                                        return false;
                                    }
                                    if (sys.IDenSet != null)
                                    {
                                        if ((sys.IDenSet.Equals(set) || (ImportViewModel.ImportInitiated && ((IdenSetViewModel)sys.IDenSet).Name == ((IdenSetViewModel)set)._nameHolder._currentName)))
                                        {
                                            // IDEN sets need both OutboundCheckEnabled and
                                            // IdenFreqSet.
                                            if (!AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.OutboundCheckEnabled) || !AACUtility.Instance.CheckP25NetworkPrivilege(wacn, sysid, P25NetworkPrivilege.IdenFreqSet) || AACUtility.Instance.IsConventionalOnly())
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        // Reached when no P25 trunk system matched, including when that list is
                        // empty.
                        return false;
                    }
                }
                // A null set or a missing sytemsMainView also yields false, which leaves the set
                // editable.
                return false;
            }
            catch (Exception e)
            {
                exp = e;
                object[] args = new object[3];
                args[0] = "CheckForSetRefToUnEditableSystem()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsRPM1persOpen
        {
            get { return _isRPM1persOpen; }
            set { _isRPM1persOpen = value; }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsOpenPersinProgress
        {
            get { return _isOpenPersinProgress; }
            set
            {
                _isOpenPersinProgress = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsPersonalityPanelOpening
        {
            get { return isPersonalityPanelOpening; }
            set
            {
                isPersonalityPanelOpening = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool RequiredVersionCheck
        {
            get { return _requiredVersionCheck; }
            set
            {
                if (this != null)
                {
                    _requiredVersionCheck = value;
                }
            }
        }

        #endregion

        #region AAC
        /// <summary>
        /// The parameterless constructor copies this from the previous serializer model; unlike
        /// OpenInProgress, setting it has no side effects.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool PCOpenInProgress
        {
            get { return _pcOpenInProgress; }
            set
            {
                _pcOpenInProgress = value;
            }
        }

        /// <summary>
        /// Handles AACUtility's static LicensesChanged event. It recomputes set editability first;
        /// then, only if AACUtility reports the personality as editable, it publishes a new
        /// AACLicensesViewModel on the aggregator. Exceptions are logged and rethrown to whoever
        /// raised the event.
        /// </summary>
        private void AACLicensesChanged(object sender, EventArgs e)
        {
            try
            {
                RefereshAAC();
                if (AACUtility.Instance.IsPersEditable)
                {
                    AACLicensesViewModel displayDialog = new AACLicensesViewModel();
                    _eventAggregator.Publish(displayDialog);
                }
            }
            catch (Exception ex)
            {
                object[] args = new object[3];
                args[0] = "AACLicensesChanged()";
                args[1] = ex.Message;
                args[2] = ex.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }


        /// <summary>
        /// Sets IsEditable on every trunk, P25 group, IDEN, individual-call and phone-call set to
        /// the opposite of CheckForSetRefToUnEditableSystem. Example: a trunk set used by a P25
        /// trunk system whose WAN lacks ConvFreqSet gets true from the check, so its IsEditable
        /// becomes false. Other set collections are left unchanged, and nothing happens while
        /// baseSetViewModel is null.
        /// </summary>
        private void RefereshAAC()
        {
            try
            {
                if (baseSetViewModel != null)
                {

                    if (baseSetViewModel.TrunkSets != null)
                    {
                        foreach (TrunkSetViewModel ch in baseSetViewModel.TrunkSets)
                        {
                            // enable holds the check's result, so true here means the set must
                            // become read-only.
                            bool enable = CheckForSetRefToUnEditableSystem(ch);

                            ch.IsEditable = enable ? false : true;
                        }
                    }



                    if (baseSetViewModel.P25GroupSets != null)
                    {
                        foreach (P25GroupSet ch in baseSetViewModel.P25GroupSets)
                        {
                            bool enable = CheckForSetRefToUnEditableSystem(ch);

                            ch.IsEditable = enable ? false : true;
                        }
                    }



                    if (baseSetViewModel.IdenSets != null)
                    {
                        foreach (IdenSetViewModel ch in baseSetViewModel.IdenSets)
                        {
                            bool enable = CheckForSetRefToUnEditableSystem(ch);

                            ch.IsEditable = enable ? false : true;
                        }
                    }

                    if (baseSetViewModel.IndividualCallSets != null)
                    {
                        foreach (IndividualCallSet ch in baseSetViewModel.IndividualCallSets)
                        {
                            bool enable = CheckForSetRefToUnEditableSystem(ch);

                            ch.IsEditable = enable ? false : true;
                        }
                    }

                    if (baseSetViewModel.PhoneCallSets != null)
                    {
                        foreach (PhoneCallSet ch in baseSetViewModel.PhoneCallSets)
                        {
                            bool enable = CheckForSetRefToUnEditableSystem(ch);

                            ch.IsEditable = enable ? false : true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                object[] args = new object[3];
                args[0] = "RefereshAAC()";
                args[1] = e.Message;
                args[2] = e.StackTrace;
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel, "PersonalityViewModel", args);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Nothing is released when disposing is false, because Destory works on other managed
        /// objects: the aggregator, AACUtility and the synopsis.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Destory();
            }
        }

        /// <summary>
        /// Runs the disposing path, then tells the garbage collector that this object needs no
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
