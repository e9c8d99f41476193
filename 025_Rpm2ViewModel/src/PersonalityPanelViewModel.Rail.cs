/*
 * Each page screen is built on first request and then cached, mostly in fields of the personality
 * view model, so reopening a page reuses the same screen and its state. All system grids share one
 * SystemsScreen parent, and all set screens share one SetsScreen. Rail entries go through Show,
 * sections through ShowSection and item pages through ShowDetail. These differ in how they set the
 * third level name and in which event they raise: Level2Changed, Level1Changed or Level3Changed.
 * Handle looks a message up in RailPages, a dictionary built once per panel, so a message runs the
 * same method the view calls. Every entry except pers1LevelClick reads Pvm without a null check,
 * so the personality view model must be set first.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The rail of the personality tab: each section (zones, systems, sets, lists, options) and each
    /// rail entry, named as the view names them, creates its screen on first use, makes it the
    /// active item and tells the view the levels shown. The same pages open when a screen of this
    /// personality publishes the entry's ViewModelEnum on the personality's aggregator. Each entry
    /// reports the ViewModelEnum that the view's Level2Changed handler selects that entry for.
    /// </summary>
    public partial class PersonalityPanelViewModel
    {
        /// <summary>
        /// Holds the enum's zero value until a page or pers1LevelClick first sets it.
        /// </summary>
        private ViewModelEnum _activeScreenType;
        /// <summary>
        /// Starts empty rather than null, so a binding to Level2DisplayName shows nothing before
        /// any page opens.
        /// </summary>
        private string _level2DisplayName = string.Empty;
        /// <summary>
        /// Starts empty; ShowSection and pers1LevelClick also reset it to empty.
        /// </summary>
        private string _level3DisplayName = string.Empty;
        /// <summary>
        /// The MCPTT systems grid is cached on this panel, not on the personality view model like
        /// the other grids. Another panel over the same personality therefore builds its own grid.
        /// </summary>
        private MCPTTSystemsGridViewModel _mcpttSystems;
        /// <summary>
        /// Stays null until RailPages is first read, which happens on the first Handle call that
        /// gets past the refresh check.
        /// </summary>
        private Dictionary<ViewModelEnum, Action> _railPages;

        /// <summary>Raised with the section's ViewModelEnum as sender.</summary>
        public event EventHandler<EventArgs> Level1Changed;
        /// <summary>Raised with the rail entry's ViewModelEnum as sender.</summary>
        public event EventHandler<EventArgs> Level2Changed;
        /// <summary>
        /// Raised only by ShowDetail, with the grid's ViewModelEnum as sender, not the detail
        /// page's own message. Handlers must unbox the sender to read it.
        /// </summary>
        public event EventHandler<EventArgs> Level3Changed;

        /// <summary>
        /// Read on each access, so the rail always works on whatever personality model the panel
        /// holds at that moment.
        /// </summary>
        private PersonalityModel Model => _currentPersonalityModel;
        /// <summary>
        /// Every rail entry except pers1LevelClick dereferences this value directly, so
        /// _personalityViewModel must be non-null before any of them runs.
        /// </summary>
        private PersonalityViewModel Pvm => _personalityViewModel;
        /// <summary>
        /// Created once and stored on Pvm.sytemsMainView. The Systems section shows this screen,
        /// and every systems grid receives it as its parent, so they all share one instance.
        /// </summary>
        private SystemsViewModel SystemsScreen => Pvm.sytemsMainView ?? (Pvm.sytemsMainView = new SystemsViewModel(Model, _windowManager));
        /// <summary>
        /// Created once and stored on Pvm.baseSetViewModel. Each set grid and set detail page gets
        /// this screen through its BaseSet initializer, which runs after the screen's constructor,
        /// so a constructor cannot see BaseSet.
        /// </summary>
        private BaseSetsViewModel SetsScreen => Pvm.baseSetViewModel ?? (Pvm.baseSetViewModel = new BaseSetsViewModel(Model, _windowManager));

        /// <summary>For screens whose only constructor reads the current personality from PersonalityDistributor.</summary>
        private T Make<T>() where T : new()
        {
            // Both static fields must be written before new T() runs, and they stay set
            // afterwards. Later readers of PersonalityDistributor see this panel's personality
            // until other code overwrites them. Make runs only when the cached screen is null, so
            // reopening a page writes nothing.
            PersonalityDistributor._currentPersViewModel = Pvm;
            PersonalityDistributor._currentPersModel = Model;
            // The new() constraint requires T to have a public parameterless constructor; screens
            // with other constructors are built directly instead.
            return new T();
        }

        /// <summary>
        /// The getter reads the _personalityName field, while the setter goes through the
        /// PersonalityName property and then notifies under this property's name, so bindings to
        /// Level1DisplayName refresh.
        /// </summary>
        public string Level1DisplayName
        {
            get { return _personalityName; }
            // Raises a change notification for Level1DisplayName after PersonalityName has been
            // assigned.
            set { PersonalityName = value; NotifyOfPropertyChange(() => Level1DisplayName); }
        }

        /// <summary>
        /// Set by every Show, ShowDetail and ShowSection call to the section name, for example
        /// "Systems" or "Options".
        /// </summary>
        public string Level2DisplayName
        {
            get { return _level2DisplayName; }
            set { _level2DisplayName = value; NotifyOfPropertyChange(() => Level2DisplayName); }
        }

        /// <summary>
        /// Set to the rail entry name by Show and ShowDetail, and cleared by ShowSection and
        /// pers1LevelClick. The zone detail page also sets it to an empty string.
        /// </summary>
        public string Level3DisplayName
        {
            get { return _level3DisplayName; }
            set { _level3DisplayName = value; NotifyOfPropertyChange(() => Level3DisplayName); }
        }

        /// <summary>
        /// Holds the ViewModelEnum the view uses to mark the selected entry. A detail page stores
        /// its grid's enum here, not the message that opened it.
        /// </summary>
        public ViewModelEnum ActiveScreenType
        {
            get { return _activeScreenType; }
            set { _activeScreenType = value; NotifyOfPropertyChange(() => ActiveScreenType); }
        }

        /// <summary>Back to the personality itself: its synopsis.</summary>
        public void pers1LevelClick()
        {
            // If the synopsis screen does not exist yet, the active item stays as it was, but the
            // lines below still report PersonalitySynopsis and clear both levels.
            if (Pvm?.perSynop != null) ActivateItem(Pvm.perSynop);
            // Unlike the other navigation paths, no Level event is raised here, so the view learns
            // of the change only through property notifications.
            ActiveScreenType = ViewModelEnum.PersonalitySynopsis;
            Level2DisplayName = string.Empty;
            Level3DisplayName = string.Empty;
        }

        /// <summary>
        /// level2 is the section name and level3 the entry name, for example "Options" and "Timer
        /// Options".
        /// </summary>
        private void Show(object screen, ViewModelEnum railItem, string level2, string level3)
        {
            // The screen is activated before any state changes, so when the event fires,
            // ActiveItem, ActiveScreenType and both names already match the new page.
            ActivateItem(screen);
            ActiveScreenType = railItem;
            Level2DisplayName = level2;
            Level3DisplayName = level3;
            // Does nothing when there are no subscribers. The sender is the boxed railItem, so
            // handlers of Level2Changed receive the enum, not this panel.
            Level2Changed?.Invoke(railItem, EventArgs.Empty);
        }

        /// <summary>
        /// The page of one item, opened from its grid's hyperlink: the grid has already put the
        /// item's name in the synopsis (Level4Name) and publishes the item for the page next.
        /// </summary>
        private void ShowDetail(object screen, ViewModelEnum railItem, string level2, string level3)
        {
            // Takes the same steps as Show, but the railItem passed in is the grid's enum, so the
            // rail keeps its grid entry marked while the item page is shown.
            ActivateItem(screen);
            ActiveScreenType = railItem;
            Level2DisplayName = level2;
            Level3DisplayName = level3;
            // Raises Level3Changed rather than Level2Changed, so the view can tell an item page
            // from its grid.
            Level3Changed?.Invoke(railItem, EventArgs.Empty);
        }

        /// <summary>
        /// A section has no third level, so Level3DisplayName is cleared.
        /// </summary>
        private void ShowSection(object screen, ViewModelEnum section, string level2)
        {
            ActivateItem(screen);
            ActiveScreenType = section;
            Level2DisplayName = level2;
            Level3DisplayName = string.Empty;
            // Raised last with the section enum, after the screen and names are in place.
            Level1Changed?.Invoke(section, EventArgs.Empty);
        }

        /// <summary>
        /// Caches the zones grid on Pvm.zones. RailPages maps Zone, ZoneItem and ZoneBlankItem
        /// here.
        /// </summary>
        public void Zone() { ShowSection(Pvm.zones ?? (Pvm.zones = new ZonesGridViewModel(Model, _windowManager)), ViewModelEnum.Zone, "Zones"); }
        /// <summary>
        /// Reports ConvNonConv, which RailPages does not contain, so publishing ConvNonConv opens
        /// nothing. A published SystemsView runs this method instead.
        /// </summary>
        public void Systems() { ShowSection(SystemsScreen, ViewModelEnum.ConvNonConv, "Systems"); }
        /// <summary>
        /// Reports BaseSet, which RailPages does not contain, so Handle ignores a published
        /// BaseSet.
        /// </summary>
        public void Set() { ShowSection(SetsScreen, ViewModelEnum.BaseSet, "Sets"); }
        /// <summary>
        /// Reports P25WideAreaNetwork, which RailPages maps to P25WANList. Publishing
        /// P25WideAreaNetwork therefore opens the P25 WAN list page, not this Lists section.
        /// </summary>
        public void tbLists() { ShowSection(Pvm.BaseListItems ?? (Pvm.BaseListItems = new BaseList(Model, _windowManager)), ViewModelEnum.P25WideAreaNetwork, "Lists"); }

        /// <summary>
        /// Reports Agency. RailPages sends both Agency and AgencySystem here, and the BEONSYSDETAIL
        /// detail page reports Agency too, so that page keeps this entry marked.
        /// </summary>
        public void l16() { Show(Pvm.beOnSystemsView ?? (Pvm.beOnSystemsView = new BeOnSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.Agency, "Systems", "BeON"); }
        /// <summary>
        /// Reports ConvRadioSystems. The detail page opened by the message Systems reports the same
        /// enum.
        /// </summary>
        public void l12() { Show(Pvm.convSystemsView ?? (Pvm.convSystemsView = new ConvSystemsViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.ConvRadioSystems, "Systems", "Conventional"); }
        /// <summary>
        /// Reports EDACSRadioSystems; the detail page opened by GoToSystemView reports the same
        /// value.
        /// </summary>
        public void l11() { Show(Pvm.pEDACSSystemsGridViewModel ?? (Pvm.pEDACSSystemsGridViewModel = new EDACSSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.EDACSRadioSystems, "Systems", "EDACS"); }
        /// <summary>
        /// Reports EDACSIPRadioSystems; the detail page opened by ControlsTree_SiteList reports the
        /// same value.
        /// </summary>
        public void l14() { Show(Pvm.edacsIPystemsGridViewModel ?? (Pvm.edacsIPystemsGridViewModel = new EDACSIPSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.EDACSIPRadioSystems, "Systems", "EDACSIP"); }
        /// <summary>
        /// Reports UnityRadioSystems. RailPages also maps UnityIPSiteConnect here, and the detail
        /// page opened by SYSTEM_NAME_EDIT reports UnityRadioSystems.
        /// </summary>
        public void l17() { Show(_mcpttSystems ?? (_mcpttSystems = new MCPTTSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.UnityRadioSystems, "Systems", "MCPTT"); }
        /// <summary>
        /// Reports MCPTTRadioSystems, and RailPages maps that enum back to this method. The detail
        /// page opened by P25ConvSytemsMainSummaryView reports MCPTTRadioSystems as well.
        /// </summary>
        public void l13() { Show(Pvm.p25ConvSystemsGridViewModel ?? (Pvm.p25ConvSystemsGridViewModel = new P25ConvSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.MCPTTRadioSystems, "Systems", "P25 Conventional"); }
        /// <summary>
        /// Reports P25TrunkedSystems; the detail page opened by P25TrunkSystemSVS reports the same
        /// value.
        /// </summary>
        public void l15() { Show(Pvm.p25TrunkSystemsGridViewModel ?? (Pvm.p25TrunkSystemsGridViewModel = new P25TrunkSystemsGridViewModel(Model, SystemsScreen, _windowManager)), ViewModelEnum.P25TrunkedSystems, "Systems", "P25 Trunked"); }

        /// <summary>
        /// BaseSet is assigned only when the grid is first built; a cached grid keeps the
        /// SetsScreen it got then. Also reached by StaticConventionalSetsGridViewModel.
        /// </summary>
        public void l1() { Show(Pvm.cfsIndexGridView ?? (Pvm.cfsIndexGridView = new ConventionalSetsGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.ConvFreqSets, "Sets", "Conventional Frequency"); }
        /// <summary>
        /// Reports DefaultChanIDEN, the same enum its detail page reports when
        /// Enum_IdenSetListViewModel opens it.
        /// </summary>
        public void l2() { Show(Pvm.DefaultChannelIDENSetGridViewModel ?? (Pvm.DefaultChannelIDENSetGridViewModel = new DefaultChannelIDENSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.DefaultChanIDEN, "Sets", "Default Channel IDEN"); }
        /// <summary>
        /// Reports EDACSIndividualAlias; the detail page for Enum_EDACSGroupSetListViewModel
        /// reports the same value.
        /// </summary>
        public void l3() { Show(Pvm.eDACSGroupSetGridViewModel ?? (Pvm.eDACSGroupSetGridViewModel = new EDACSGroupSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.EDACSIndividualAlias, "Sets", "EDACS Group"); }
        /// <summary>
        /// Reports EDACS_IPGroupAlias. EdacsIpGroupSetListView also opens this grid, and two
        /// messages open its shared detail page.
        /// </summary>
        public void l4() { Show(Pvm.edacsIpGroupSetGridViewModel ?? (Pvm.edacsIpGroupSetGridViewModel = new EdacsIpGroupSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.EDACS_IPGroupAlias, "Sets", "EDACS IP Group"); }
        /// <summary>
        /// Reports TrunkFreq. Enum_IndiviualCallSetListViewModel and OPEN_ICALL_SET_PAGE both open
        /// the one cached detail page, which reports TrunkFreq.
        /// </summary>
        public void l5() { Show(Pvm.individualCallSetGridViewModel ?? (Pvm.individualCallSetGridViewModel = new IndividualCallSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkFreq, "Sets", "ICALL/Alias"); }
        /// <summary>
        /// Reports IndividualAlias; the detail page for Enum_P25GroupSetListViewModel reports the
        /// same value.
        /// </summary>
        public void l6() { Show(Pvm.p25GroupSetGridViewModel ?? (Pvm.p25GroupSetGridViewModel = new P25GroupSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.IndividualAlias, "Sets", "P25 Group"); }
        /// <summary>
        /// Reports P25GroupAlias; the detail page for Enum_P25ConvSetListViewModel reports the same
        /// value.
        /// </summary>
        public void l7() { Show(Pvm.p25CfsIndexGridView ?? (Pvm.p25CfsIndexGridView = new P25ConvSetsGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.P25GroupAlias, "Sets", "P25 Conventional Frequency"); }
        /// <summary>
        /// Reports P25ConventionalFrequency. Enum_PhoneCallSetListViewModel and PhoneCallSetDetails
        /// share one cached detail page.
        /// </summary>
        public void l8() { Show(Pvm.pPCSIndexGridView ?? (Pvm.pPCSIndexGridView = new PhoneCallSetGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.P25ConventionalFrequency, "Sets", "Phone Call"); }
        /// <summary>
        /// Reports TrunkedFreqSets. Enum_THoppingSetListViewModel and TrunkFrequencyDetailedEnum
        /// share the cached Pvm.tfsDetailedPage.
        /// </summary>
        public void l9() { Show(Pvm.tFSetsGridView ?? (Pvm.tFSetsGridView = new TrunkSetsGridViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkedFreqSets, "Sets", "Trunked Frequency"); }

        /// <summary>
        /// Reports ConventionalSites. RailPages reaches this method from several messages, among
        /// them IPSiteConnect, BaseP25WAN, P25WideAreaNetwork and both EB_PAGE_P25WAN entries.
        /// </summary>
        public void P25WANList() { Show(Pvm.p25WanListGridViewModel ?? (Pvm.p25WanListGridViewModel = new P25WanListGridViewModel(Model, _windowManager)), ViewModelEnum.ConventionalSites, "Lists", "P25 Wide Area Network"); }
        /// <summary>
        /// Also reached by SiteList, SiteListsSelect and both EB_PAGE_SITE_LIST entries. Its detail
        /// page reports SiteListOptions.
        /// </summary>
        public void SiteListOptions() { Show(Pvm.siteList ?? (Pvm.siteList = new SiteListOptionsGridViewModel(Model, _windowManager)), ViewModelEnum.SiteListOptions, "Lists", "Site Lists"); }
        /// <summary>
        /// Reports UserAliasSite. RailPages also routes AgencyAlias, UserAliasList, USERALIASLIST,
        /// UserAliasList_Grid and both EB_PAGE_USER_ALIAS entries here.
        /// </summary>
        public void UserAliasList() { Show(Pvm.userAliasList ?? (Pvm.userAliasList = new UserAliasListGridViewModel(Model, _windowManager)), ViewModelEnum.UserAliasSite, "Lists", "User Alias Lists"); }

        /// <summary>
        /// Option screens are built with the model, a null second argument and the window manager,
        /// once per personality view model. Each reports its own enum, and RailPages maps that enum
        /// back to the same method, so AccessoryDeviceOpts reopens this cached screen.
        /// </summary>
        public void lOptAccessoryDeviceOpts() { Show(Pvm.accessoryOpts ?? (Pvm.accessoryOpts = new AccessoryDeviceOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.AccessoryDeviceOpts, "Options", "Accessory Device Options"); }
        /// <summary>
        /// Reports EDACSAgencyDataOptns; the IP variant below is cached separately, in
        /// agencyDataOptsIP.
        /// </summary>
        public void lOptAgencyDataOpts() { Show(Pvm.agencyDataOpts ?? (Pvm.agencyDataOpts = new AgencyDataOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.EDACSAgencyDataOptns, "Options", "Agency Data Options"); }
        public void lOptAgencyDataIPOpts() { Show(Pvm.agencyDataOptsIP ?? (Pvm.agencyDataOptsIP = new AgencyDataOptionsIPViewModel(Model, null, _windowManager)), ViewModelEnum.EDACSAgencyIPDOptns, "Options", "Agency Data IP Options"); }
        /// <summary>
        /// Reports AlertTones, not an enum named after the method; publishing AlertTones opens this
        /// page.
        /// </summary>
        public void lOptAltOpts() { Show(Pvm.alertOpts ?? (Pvm.alertOpts = new AlertOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.AlertTones, "Options", "Alert Options"); }
        public void lOptAnalogVehicularOpts() { Show(Pvm.pAnalogVehicularOpts ?? (Pvm.pAnalogVehicularOpts = new AnalogVehicularOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.AnalogVehicularOpts, "Options", "Analog Vehicular Options"); }
        public void lOptAudioSettings() { Show(Pvm.audioSettingsOpt ?? (Pvm.audioSettingsOpt = new AudioSettingsViewModel(Model, null, _windowManager)), ViewModelEnum.AudioSettingsOpts, "Options", "Audio Settings"); }
        public void BluetoothSettings() { Show(Pvm.bluetoothSettingsOpts ?? (Pvm.bluetoothSettingsOpts = new BluetoothSettingsViewModel(Model, null, _windowManager)), ViewModelEnum.BluetoothOpts, "Options", "Bluetooth Settings"); }
        public void ClockSettings() { Show(Pvm.clocksettings ?? (Pvm.clocksettings = new ClockSettingsViewModel(Model, null, _windowManager)), ViewModelEnum.ClockingOpts, "Options", "Clock Settings"); }
        public void ControlUnitKeypadOptions() { Show(Pvm.ControlUnitKeypadOpts ?? (Pvm.ControlUnitKeypadOpts = new ControlUnitKeypadOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ControlUnitKeypad, "Options", "Control Unit Keypad Options"); }
        public void ConvEmerHomeChanOptions() { Show(Pvm.convEmerHomeChanOptionOpts ?? (Pvm.convEmerHomeChanOptionOpts = new ConvEmerHomeChanOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ConvEmerHomeChanOptions, "Options", "Conventional Emergency Home Channel Options"); }
        /// <summary>
        /// Caches the grid in Pvm.customScan. Its channel detail page, opened by
        /// CurrCustomScanDetailedView, reports CustomScanOpts under "Options".
        /// </summary>
        public void CustomScanOptions() { Show(Pvm.customScan ?? (Pvm.customScan = new CustomScanGridViewModel(Model, null, _windowManager)), ViewModelEnum.CustomScanOpts, "Options", "Custom Scan"); }
        public void DataOptions() { Show(Pvm.dataOpts ?? (Pvm.dataOpts = new DataOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.DataOpts, "Options", "Data Options"); }
        public void DesktopOptions() { Show(Pvm.desktopOpts ?? (Pvm.desktopOpts = new DesktopOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.DesktopOptns, "Options", "Desktop Options"); }
        public void Diagnostic() { Show(Pvm.pDiagnosticOpts ?? (Pvm.pDiagnosticOpts = new DiagnosticOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.Diagnostic, "Options", "Diagnostic Options"); }
        /// <summary>
        /// Built through Make, so PersonalityDistributor points at this personality before the
        /// constructor runs. Once Pvm.pDigitalVoiceOpts is set, later calls skip Make.
        /// </summary>
        public void DigitalVoice() { Show(Pvm.pDigitalVoiceOpts ?? (Pvm.pDigitalVoiceOpts = Make<DigitalVoiceOptionsViewModel>()), ViewModelEnum.DigitalVoice, "Options", "Digital Voice Options"); }
        public void DisplaySettingsOptions() { Show(Pvm.displaySettingsOpts ?? (Pvm.displaySettingsOpts = new DisplaySettingsOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.DisplaySettingsOptnsOptions, "Options", "Display Settings Options"); }
        public void lblDTMFOptions() { Show(Pvm.dtmfOpts ?? (Pvm.dtmfOpts = new DTMFOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.DTMFOpts, "Options", "DTMF Options"); }
        public void EmergencyCheckInTimer() { Show(Pvm.emerCheckInTimerOption ?? (Pvm.emerCheckInTimerOption = new EmergencyCheckInTimerOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.EmergencyCheckInTimer, "Options", "Emergency Check-In Timer"); }
        /// <summary>
        /// Built through Make, like DigitalVoice; the cached screen lives in Pvm.eDataConfigOpts.
        /// </summary>
        public void lstEDataConfigs() { Show(Pvm.eDataConfigOpts ?? (Pvm.eDataConfigOpts = Make<EDataConfigurationsViewModel>()), ViewModelEnum.EDataConfigs, "Options", "Encrypted Data Configurations"); }
        public void lblEventLoggingOpts() { Show(Pvm.EventLoggingOpts ?? (Pvm.EventLoggingOpts = new EventLoggingViewModel(Model, null, _windowManager)), ViewModelEnum.EventLogOptions, "Options", "Event Logging Options"); }
        /// <summary>
        /// Reports ExternalIOOptnsOpts; the screen is cached in Pvm.externaliooptions.
        /// </summary>
        public void lstExtIOOpt() { Show(Pvm.externaliooptions ?? (Pvm.externaliooptions = new ExternalIOOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ExternalIOOptnsOpts, "Options", "External IO Options"); }
        public void lstExtSpeakerOpt() { Show(Pvm.externalspeakeroptions ?? (Pvm.externalspeakeroptions = new ExternalSpeakerOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ExternalSpeakerOptnsOpts, "Options", "External Speaker Options"); }
        public void lOptGOpts() { Show(Pvm.optGeneralOpts ?? (Pvm.optGeneralOpts = new OptionsGeneralOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.GeneralOpts, "Options", "General Options"); }
        public void lblGPSSettings() { Show(Pvm.gpssettings ?? (Pvm.gpssettings = new GPSSettingsViewModel(Model, null, _windowManager)), ViewModelEnum.GPSOpts, "Options", "GPS Settings"); }
        public void lblHazardModeOpts() { Show(Pvm.hazardModeOpts ?? (Pvm.hazardModeOpts = new HazardModeOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.HazardModeOptions, "Options", "Hazard Mode Options"); }
        public void lblIncidentCommandOpts() { Show(Pvm.IncidentCommandOpts ?? (Pvm.IncidentCommandOpts = new IncidentCommandOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.IncidentCommandOptions, "Options", "Incident Command Options"); }
        public void KeyNamesListOptions() { Show(Pvm.keyNameListOpts ?? (Pvm.keyNameListOpts = new KeyNamesListOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.KeyNames, "Options", "Key Names List Options"); }
        public void KeypadOptions() { Show(Pvm.keypadOpts ?? (Pvm.keypadOpts = new KeypadOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.KeypadOpts, "Options", "Keypad Options"); }
        /// <summary>
        /// Reports MacroKeysOpts; RailPages also maps MACROKs here.
        /// </summary>
        public void MACROKeysOptions() { Show(Pvm.macrokeysopts ?? (Pvm.macrokeysopts = new MACROKeysViewModel(Model, null, _windowManager)), ViewModelEnum.MacroKeysOpts, "Options", "MACRO Keys Options"); }
        public void MandownOptions() { Show(Pvm.mandownopts ?? (Pvm.mandownopts = new MandownOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ManDownOpts, "Options", "Mandown Options"); }
        /// <summary>
        /// Cached in EclipseProgrammableMobButtonOpts, separate from the screen of
        /// lblEclipseProgBtnOptions, so the two pages keep independent state.
        /// </summary>
        public void MobileProgBtnOptions() { Show(Pvm.EclipseProgrammableMobButtonOpts ?? (Pvm.EclipseProgrammableMobButtonOpts = new EclipseProgrammableMobileButtonViewModel(Model, null, _windowManager)), ViewModelEnum.MobileProgButtonOptns, "Options", "Mobile Programmable Button Options"); }
        public void NetworkConfiguration() { Show(Pvm.networkConfiguration ?? (Pvm.networkConfiguration = new NetworkConfigurationViewModel(Model, null, _windowManager)), ViewModelEnum.NetWorkCfgOpts, "Options", "Network Configuration"); }
        public void NetworkOptions() { Show(Pvm.networkOptions ?? (Pvm.networkOptions = new NetworkOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.NetworkOptions, "Options", "Network Options"); }
        /// <summary>
        /// Built through Make, so it reads the personality from PersonalityDistributor.
        /// </summary>
        public void P25OTAROptions() { Show(Pvm.p25OtarOpts ?? (Pvm.p25OtarOpts = Make<P25OTAROptionsViewModel>()), ViewModelEnum.P25OTAROpts, "Options", "P25 OTAR Options"); }
        /// <summary>
        /// Reports P25VROpts; RailPages also maps the separate P25VROptions value here.
        /// </summary>
        public void P25VROptions() { Show(Pvm.p25vrOpts ?? (Pvm.p25vrOpts = new P25VROptionsViewModel(Model, null, _windowManager)), ViewModelEnum.P25VROpts, "Options", "P25 VR Options"); }
        public void PortableRadioKeyPads() { Show(Pvm.portableRadioKeyPads ?? (Pvm.portableRadioKeyPads = new PortableRadioKeyPadsViewModel(Model, null, _windowManager)), ViewModelEnum.PRRadioKeypadOpts, "Options", "Portable Radio Keypads"); }
        public void PortableRadioOptions() { Show(Pvm.portableRadioOpts ?? (Pvm.portableRadioOpts = new PortableRadioOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PortableRadioOptions, "Options", "Portable Radio Options"); }
        public void PortableRadioKnobOptions() { Show(Pvm.pProgRadioKnobOpts ?? (Pvm.pProgRadioKnobOpts = new PortableRadioKnobOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PRKnobOpts, "Options", "Portable Radio Knob Options"); }
        public void PowerUpOptions() { Show(Pvm.powerUpOpts ?? (Pvm.powerUpOpts = new PowerUpOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PowerUpOpts, "Options", "Power Up Options"); }
        public void lblEclipseProgBtnOptions() { Show(Pvm.EclipseProgrammableButtonOpts ?? (Pvm.EclipseProgrammableButtonOpts = new EclipseProgrammableButtonViewModel(Model, null, _windowManager)), ViewModelEnum.EclipseProgrammableButtonOptions, "Options", "Programmable Button Options"); }
        public void CustomProgrammableMenuOption() { Show(Pvm.customProgMenuOption ?? (Pvm.customProgMenuOption = new CustomProgrammableMenuViewModel(Model, null, _windowManager)), ViewModelEnum.CustomPMenuOpts, "Options", "Custom Programmable Menu"); }
        /// <summary>
        /// Built through Make; reports ProgrammableOpts.
        /// </summary>
        public void ProgrammableOptions() { Show(Pvm.pProgOpts ?? (Pvm.pProgOpts = Make<ProgrammableOptionsViewModel>()), ViewModelEnum.ProgrammableOpts, "Options", "Programmable Options"); }
        public void lblProgrammableStatusIcons() { Show(Pvm.programmableStatusIcons ?? (Pvm.programmableStatusIcons = new ProgrammableStatusIconsOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ProgrammableStatusIconOpts, "Options", "Programmable Status Icons"); }
        public void ProgrammablePhoneCallOptions() { Show(Pvm.pProgPhCallOpts ?? (Pvm.pProgPhCallOpts = new ProgrammablePhoneCallOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PPhoneCallOptns, "Options", "Programmable Phone Call Options"); }
        public void ProgrammableSwitchesOptions() { Show(Pvm.programmableSwitchesOpts ?? (Pvm.programmableSwitchesOpts = new ProgrammableSwitchesViewModel(Model, null, _windowManager)), ViewModelEnum.PSwitchesOpts, "Options", "Programmable Switches Options"); }
        public void ProgrammableIndividualCallOptions() { Show(Pvm.pProgIndividualCallOpts ?? (Pvm.pProgIndividualCallOpts = new ProgrammableIndividualCallOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PIndividualCallOptns, "Options", "Programmable Individual Call Options"); }
        public void ProgrammableMenusOptions() { Show(Pvm.programmableMenusOpts ?? (Pvm.programmableMenusOpts = new ProgrammableMenusOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.PMenusOpts, "Options", "Programmable Menus Options"); }
        public void ProScan() { Show(Pvm.pProScanOpts ?? (Pvm.pProScanOpts = new ProScanOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.Proscan, "Options", "ProScan"); }
        public void RadioTextLinkMessages() { Show(Pvm.radioTextLinkMessages ?? (Pvm.radioTextLinkMessages = new RadioTextLinkMessagesViewModel(Model, null, _windowManager)), ViewModelEnum.RadioTextLinkMessage, "Options", "Radio Text Link Messages"); }
        public void RouterConfigOption() { Show(Pvm.routerConfigOpts ?? (Pvm.routerConfigOpts = new RouterConfigOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.RouterOpts, "Options", "Router Configuration Options"); }
        public void ScanOptions() { Show(Pvm.scanOpts ?? (Pvm.scanOpts = new ScanOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ScanOpts, "Options", "Scan Options"); }
        public void SecurityPolicy() { Show(Pvm.secPolicy ?? (Pvm.secPolicy = new SecurityPolicyViewModel(Model, null, _windowManager)), ViewModelEnum.SecurityPolicy, "Options", "Security Policy"); }
        public void lblSelfCheckOpts() { Show(Pvm.SelfcheckOpts ?? (Pvm.SelfcheckOpts = new SelfCheckOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.SelfCheckOptions, "Options", "Self Check Options"); }
        /// <summary>
        /// Built through Make; reports SignallingOpts.
        /// </summary>
        public void SignalingOptions() { Show(Pvm.signalingOpts ?? (Pvm.signalingOpts = Make<SignalingOptionsViewModel>()), ViewModelEnum.SignallingOpts, "Options", "Signaling Options"); }
        public void SirenAndLightsOptions() { Show(Pvm.sirenAndLightsOpts ?? (Pvm.sirenAndLightsOpts = new SirenAndLightsOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.SirenLightsOpts, "Options", "Siren and Lights Options"); }
        public void StatusMessageOptions() { Show(Pvm.statusmessageOpts ?? (Pvm.statusmessageOpts = new StatusMessageOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.StatusMessage, "Options", "Status Message Options"); }
        public void StealthModeOptions() { Show(Pvm.stealthModeOpts ?? (Pvm.stealthModeOpts = new StealthModeOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.StealthModeOptions, "Options", "Stealth Mode Options"); }
        public void SupervisoryOptions() { Show(Pvm.supervisoryOpts ?? (Pvm.supervisoryOpts = new SupervisoryOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.SupervisoryOptions, "Options", "Supervisory Options"); }
        public void SystemScanOptions() { Show(Pvm.systemScanOpts ?? (Pvm.systemScanOpts = new SystemScanOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.SystemScanOpts, "Options", "System Scan Options"); }
        public void lOptSystemGroupKeysOpts() { Show(Pvm.systemGroupKeysOpts ?? (Pvm.systemGroupKeysOpts = new SystemGroupKeysViewModel(Model, null, _windowManager)), ViewModelEnum.SystemGroupKeysOpts, "Options", "System Group Keys Options"); }
        public void TimerOptions() { Show(Pvm.timerOpts ?? (Pvm.timerOpts = new TimerOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.TimerOpts, "Options", "Timer Options"); }
        public void ToneEncode() { Show(Pvm.toneEncode ?? (Pvm.toneEncode = new ToneEncodeViewModel(Model, null, _windowManager)), ViewModelEnum.ToneEncode, "Options", "Tone Encode"); }
        public void VoiceAnnunciation() { Show(Pvm.voiceAnnunciation ?? (Pvm.voiceAnnunciation = new VoiceAnnunciationViewModel(Model, null, _windowManager)), ViewModelEnum.VoiceAnnunciationProfileSetting, "Options", "Voice Annunciation"); }
        public void VRMobileOptions() { Show(Pvm.vrMobileOpts ?? (Pvm.vrMobileOpts = new VRMobileOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.VRMobileOptions, "Options", "VR Mobile Options"); }
        /// <summary>
        /// Built through Make; reports WLANConfigOpts.
        /// </summary>
        public void WLANConfigOption() { Show(Pvm.wlanConfigOpts ?? (Pvm.wlanConfigOpts = Make<WLANConfigOptionsViewModel>()), ViewModelEnum.WLANConfigOpts, "Options", "WLAN Configuration Options"); }
        public void XL200PortableOptions() { Show(Pvm.XL200PortableOptions ?? (Pvm.XL200PortableOptions = new XL200PortableOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.XL200PortableOptions, "Options", "XL200 Portable Options"); }
        /// <summary>
        /// Reports UnityXG100MobileOptns and caches the screen in Pvm.UnityXG100MobileOptions.
        /// </summary>
        public void UnityXG100MobileOptions() { Show(Pvm.UnityXG100MobileOptions ?? (Pvm.UnityXG100MobileOptions = new UnityXG100MobileOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.UnityXG100MobileOptns, "Options", "Unity XG-100 Mobile Options"); }
        public void zoneGroupOption() { Show(Pvm.ZoneGroupKeysOpts ?? (Pvm.ZoneGroupKeysOpts = new ZoneGroupKeysOptionsViewModel(Model, null, _windowManager)), ViewModelEnum.ZoneGroupKeysOptions, "Options", "Zone Group Options"); }
        /// <summary>
        /// Reports Type99Decode; RailPages also maps T99DecodeVM_Selected here.
        /// </summary>
        public void Type99Decode() { Show(Pvm.Type99Decode ?? (Pvm.Type99Decode = new Type99DecodeViewModel(Model, null, _windowManager)), ViewModelEnum.Type99Decode, "Options", "Type 99 Decode"); }

        /// <summary>Pages asked for by ViewModelEnum on this personality's aggregator, and the shell's override refresh.</summary>
        public virtual void Handle(ViewModelEnum message)
        {
            // These two messages only refresh the screen shown and return before the lookup, so
            // they never open a page.
            if (message == ViewModelEnum.RefreshOverride || message == ViewModelEnum.RevFilesDropDownChanged)
            {
                NotifyPropertyForActiveScreen();
                return;
            }
            Action page;
            // An enum with no entry does nothing, with no exception. The first lookup builds
            // RailPages.
            if (RailPages.TryGetValue(message, out page)) page();
        }

        /// <summary>Refreshes every binding of the screen shown.</summary>
        public void NotifyPropertyForActiveScreen()
        {
            (ActiveItem as PropertyChangedBase)?.Refresh();
        }

        /// <summary>
        /// Built once on first read. Its delegates are bound to this panel, and Pvm and Model are
        /// read each time one runs, so the current personality is used. Indexer initializers
        /// overwrite a repeated key instead of throwing. Several keys share one cached detail
        /// screen. For example, Enum_ConvSetListViewModel and ConventionalSetEditViewModel both
        /// open Pvm.cfsDetailedPage, and whichever arrives first creates it. Personality,
        /// PERSONALITY_VIEW and PersonalitySynopsis all lead to pers1LevelClick.
        /// </summary>
        private Dictionary<ViewModelEnum, Action> RailPages => _railPages ?? (_railPages = new Dictionary<ViewModelEnum, Action>
            {
                [ViewModelEnum.AccessoryDeviceOpts] = lOptAccessoryDeviceOpts,
                [ViewModelEnum.EDACSAgencyDataOptns] = lOptAgencyDataOpts,
                [ViewModelEnum.EDACSAgencyIPDOptns] = lOptAgencyDataIPOpts,
                [ViewModelEnum.AlertTones] = lOptAltOpts,
                [ViewModelEnum.AnalogVehicularOpts] = lOptAnalogVehicularOpts,
                [ViewModelEnum.AudioSettingsOpts] = lOptAudioSettings,
                [ViewModelEnum.BluetoothOpts] = BluetoothSettings,
                [ViewModelEnum.ClockingOpts] = ClockSettings,
                [ViewModelEnum.ControlUnitKeypad] = ControlUnitKeypadOptions,
                [ViewModelEnum.ConvEmerHomeChanOptions] = ConvEmerHomeChanOptions,
                [ViewModelEnum.CustomScanOpts] = CustomScanOptions,
                [ViewModelEnum.DataOpts] = DataOptions,
                [ViewModelEnum.DesktopOptns] = DesktopOptions,
                [ViewModelEnum.Diagnostic] = Diagnostic,
                [ViewModelEnum.DigitalVoice] = DigitalVoice,
                [ViewModelEnum.DisplaySettingsOptnsOptions] = DisplaySettingsOptions,
                [ViewModelEnum.DTMFOpts] = lblDTMFOptions,
                [ViewModelEnum.EmergencyCheckInTimer] = EmergencyCheckInTimer,
                [ViewModelEnum.EDataConfigs] = lstEDataConfigs,
                [ViewModelEnum.EventLogOptions] = lblEventLoggingOpts,
                [ViewModelEnum.ExternalIOOptnsOpts] = lstExtIOOpt,
                [ViewModelEnum.ExternalSpeakerOptnsOpts] = lstExtSpeakerOpt,
                [ViewModelEnum.GeneralOpts] = lOptGOpts,
                [ViewModelEnum.GPSOpts] = lblGPSSettings,
                [ViewModelEnum.HazardModeOptions] = lblHazardModeOpts,
                [ViewModelEnum.IncidentCommandOptions] = lblIncidentCommandOpts,
                [ViewModelEnum.KeyNames] = KeyNamesListOptions,
                [ViewModelEnum.KeypadOpts] = KeypadOptions,
                [ViewModelEnum.MacroKeysOpts] = MACROKeysOptions,
                [ViewModelEnum.ManDownOpts] = MandownOptions,
                [ViewModelEnum.MobileProgButtonOptns] = MobileProgBtnOptions,
                [ViewModelEnum.NetWorkCfgOpts] = NetworkConfiguration,
                [ViewModelEnum.NetworkOptions] = NetworkOptions,
                [ViewModelEnum.P25OTAROpts] = P25OTAROptions,
                [ViewModelEnum.P25VROpts] = P25VROptions,
                [ViewModelEnum.PRRadioKeypadOpts] = PortableRadioKeyPads,
                [ViewModelEnum.PortableRadioOptions] = PortableRadioOptions,
                [ViewModelEnum.PRKnobOpts] = PortableRadioKnobOptions,
                [ViewModelEnum.PowerUpOpts] = PowerUpOptions,
                [ViewModelEnum.EclipseProgrammableButtonOptions] = lblEclipseProgBtnOptions,
                [ViewModelEnum.CustomPMenuOpts] = CustomProgrammableMenuOption,
                [ViewModelEnum.ProgrammableOpts] = ProgrammableOptions,
                [ViewModelEnum.ProgrammableStatusIconOpts] = lblProgrammableStatusIcons,
                [ViewModelEnum.PPhoneCallOptns] = ProgrammablePhoneCallOptions,
                [ViewModelEnum.PSwitchesOpts] = ProgrammableSwitchesOptions,
                [ViewModelEnum.PIndividualCallOptns] = ProgrammableIndividualCallOptions,
                [ViewModelEnum.PMenusOpts] = ProgrammableMenusOptions,
                [ViewModelEnum.Proscan] = ProScan,
                [ViewModelEnum.RadioTextLinkMessage] = RadioTextLinkMessages,
                [ViewModelEnum.RouterOpts] = RouterConfigOption,
                [ViewModelEnum.ScanOpts] = ScanOptions,
                [ViewModelEnum.SecurityPolicy] = SecurityPolicy,
                [ViewModelEnum.SelfCheckOptions] = lblSelfCheckOpts,
                [ViewModelEnum.SignallingOpts] = SignalingOptions,
                [ViewModelEnum.SirenLightsOpts] = SirenAndLightsOptions,
                [ViewModelEnum.StatusMessage] = StatusMessageOptions,
                [ViewModelEnum.StealthModeOptions] = StealthModeOptions,
                [ViewModelEnum.SupervisoryOptions] = SupervisoryOptions,
                [ViewModelEnum.SystemScanOpts] = SystemScanOptions,
                [ViewModelEnum.SystemGroupKeysOpts] = lOptSystemGroupKeysOpts,
                [ViewModelEnum.TimerOpts] = TimerOptions,
                [ViewModelEnum.ToneEncode] = ToneEncode,
                [ViewModelEnum.VoiceAnnunciationProfileSetting] = VoiceAnnunciation,
                [ViewModelEnum.VRMobileOptions] = VRMobileOptions,
                [ViewModelEnum.WLANConfigOpts] = WLANConfigOption,
                [ViewModelEnum.XL200PortableOptions] = XL200PortableOptions,
                [ViewModelEnum.UnityXG100MobileOptns] = UnityXG100MobileOptions,
                [ViewModelEnum.ZoneGroupKeysOptions] = zoneGroupOption,
                [ViewModelEnum.Type99Decode] = Type99Decode,
                [ViewModelEnum.Agency] = l16,
                [ViewModelEnum.ConvRadioSystems] = l12,
                [ViewModelEnum.EDACSRadioSystems] = l11,
                [ViewModelEnum.EDACSIPRadioSystems] = l14,
                [ViewModelEnum.UnityRadioSystems] = l17,
                [ViewModelEnum.MCPTTRadioSystems] = l13,
                [ViewModelEnum.P25TrunkedSystems] = l15,
                [ViewModelEnum.ConvFreqSets] = l1,
                [ViewModelEnum.DefaultChanIDEN] = l2,
                [ViewModelEnum.EDACSIndividualAlias] = l3,
                [ViewModelEnum.EDACS_IPGroupAlias] = l4,
                [ViewModelEnum.TrunkFreq] = l5,
                [ViewModelEnum.IndividualAlias] = l6,
                [ViewModelEnum.P25GroupAlias] = l7,
                [ViewModelEnum.P25ConventionalFrequency] = l8,
                [ViewModelEnum.TrunkedFreqSets] = l9,
                [ViewModelEnum.ConventionalSites] = P25WANList,
                [ViewModelEnum.SiteListOptions] = SiteListOptions,
                [ViewModelEnum.UserAliasSite] = UserAliasList,
                [ViewModelEnum.EB_PAGE_SITE_LIST_BASE] = SiteListOptions,
                [ViewModelEnum.EB_PAGE_SITE_LIST_PAGE_1] = SiteListOptions,
                [ViewModelEnum.EB_PAGE_USER_ALIAS_LIST_BASE] = UserAliasList,
                [ViewModelEnum.EB_PAGE_USER_ALIAS_LIST_PAGE_1] = UserAliasList,
                [ViewModelEnum.EB_PAGE_P25WAN_LIST_BASE] = P25WANList,
                [ViewModelEnum.EB_PAGE_P25WAN_LIST_PAGE_1] = P25WANList,
                [ViewModelEnum.IPSiteConnect] = P25WANList,
                [ViewModelEnum.AgencySystem] = l16,
                [ViewModelEnum.UnityIPSiteConnect] = l17,
                [ViewModelEnum.AgencyAlias] = UserAliasList,
                [ViewModelEnum.Zone] = Zone,
                [ViewModelEnum.SystemsView] = Systems,
                [ViewModelEnum.Personality] = pers1LevelClick,
                [ViewModelEnum.BEONSYSDETAIL] = () => ShowDetail(Pvm.beOnSystemDetailViewModel ?? (Pvm.beOnSystemDetailViewModel = new BeOnSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.Agency, "Systems", "BeON"),
                [ViewModelEnum.Systems] = () => ShowDetail(Pvm.convSystemDetailViewModel ?? (Pvm.convSystemDetailViewModel = new ConvSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.ConvRadioSystems, "Systems", "Conventional"),
                [ViewModelEnum.GoToSystemView] = () => ShowDetail(Pvm.pEDACSSystemDetailViewModel ?? (Pvm.pEDACSSystemDetailViewModel = new EDACSSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.EDACSRadioSystems, "Systems", "EDACS"),
                [ViewModelEnum.ControlsTree_SiteList] = () => ShowDetail(Pvm.edacsIPystemsDetailViewModel ?? (Pvm.edacsIPystemsDetailViewModel = new EDACSIPSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.EDACSIPRadioSystems, "Systems", "EDACSIP"),
                [ViewModelEnum.SYSTEM_NAME_EDIT] = () => ShowDetail(Pvm.mCPTTSystemDetailViewModel ?? (Pvm.mCPTTSystemDetailViewModel = new MCPTTSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.UnityRadioSystems, "Systems", "MCPTT"),
                [ViewModelEnum.P25ConvSytemsMainSummaryView] = () => ShowDetail(Pvm.p25ConvSystemDetailViewModel ?? (Pvm.p25ConvSystemDetailViewModel = new P25ConvSystemDetailViewModel(Model, _windowManager)), ViewModelEnum.MCPTTRadioSystems, "Systems", "P25 Conventional"),
                [ViewModelEnum.P25TrunkSystemSVS] = () => ShowDetail(Pvm.p25TrunkSystemDetailsViewModel ?? (Pvm.p25TrunkSystemDetailsViewModel = new P25TrunkSystemDetailsViewModel(Model, _windowManager)), ViewModelEnum.P25TrunkedSystems, "Systems", "P25 Trunked"),
                [ViewModelEnum.Enum_ConvSetListViewModel] = () => ShowDetail(Pvm.cfsDetailedPage ?? (Pvm.cfsDetailedPage = new ConvFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.ConvFreqSets, "Sets", "Conventional Frequency"),
                [ViewModelEnum.ConventionalSetEditViewModel] = () => ShowDetail(Pvm.cfsDetailedPage ?? (Pvm.cfsDetailedPage = new ConvFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.ConvFreqSets, "Sets", "Conventional Frequency"),
                [ViewModelEnum.Enum_IdenSetListViewModel] = () => ShowDetail(Pvm.DefaultChannelIDENSetDetailedPageViewModel ?? (Pvm.DefaultChannelIDENSetDetailedPageViewModel = new DefaultChannelIDENSetDetailedViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.DefaultChanIDEN, "Sets", "Default Channel IDEN"),
                [ViewModelEnum.Enum_EDACSGroupSetListViewModel] = () => ShowDetail(Pvm.eDACSGroupSetDetailedPageViewModel ?? (Pvm.eDACSGroupSetDetailedPageViewModel = new EDACSGroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.EDACSIndividualAlias, "Sets", "EDACS Group"),
                [ViewModelEnum.Enum_EDACSIPGroupSetListViewModel] = () => ShowDetail(Pvm.edacsIpGroupSetDetailedPageViewModel ?? (Pvm.edacsIpGroupSetDetailedPageViewModel = new EdacsIpGroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.EDACS_IPGroupAlias, "Sets", "EDACS IP Group"),
                [ViewModelEnum.EdacsIpGroupSetDetailedView] = () => ShowDetail(Pvm.edacsIpGroupSetDetailedPageViewModel ?? (Pvm.edacsIpGroupSetDetailedPageViewModel = new EdacsIpGroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.EDACS_IPGroupAlias, "Sets", "EDACS IP Group"),
                [ViewModelEnum.Enum_IndiviualCallSetListViewModel] = () => ShowDetail(Pvm.individualCallSetDetailedPageViewModel ?? (Pvm.individualCallSetDetailedPageViewModel = new IndividualCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkFreq, "Sets", "ICALL/Alias"),
                [ViewModelEnum.OPEN_ICALL_SET_PAGE] = () => ShowDetail(Pvm.individualCallSetDetailedPageViewModel ?? (Pvm.individualCallSetDetailedPageViewModel = new IndividualCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkFreq, "Sets", "ICALL/Alias"),
                [ViewModelEnum.Enum_P25GroupSetListViewModel] = () => ShowDetail(Pvm.p25GroupSetDetailedPageViewModel ?? (Pvm.p25GroupSetDetailedPageViewModel = new P25GroupSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.IndividualAlias, "Sets", "P25 Group"),
                [ViewModelEnum.Enum_P25ConvSetListViewModel] = () => ShowDetail(Pvm.P25CfsDetailedPage ?? (Pvm.P25CfsDetailedPage = new P25ConvFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.P25GroupAlias, "Sets", "P25 Conventional Frequency"),
                [ViewModelEnum.Enum_PhoneCallSetListViewModel] = () => ShowDetail(Pvm.pPCSDetailedPageViewModel ?? (Pvm.pPCSDetailedPageViewModel = new PhoneCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.P25ConventionalFrequency, "Sets", "Phone Call"),
                [ViewModelEnum.PhoneCallSetDetails] = () => ShowDetail(Pvm.pPCSDetailedPageViewModel ?? (Pvm.pPCSDetailedPageViewModel = new PhoneCallSetDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.P25ConventionalFrequency, "Sets", "Phone Call"),
                [ViewModelEnum.Enum_THoppingSetListViewModel] = () => ShowDetail(Pvm.tfsDetailedPage ?? (Pvm.tfsDetailedPage = new TrunkFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkedFreqSets, "Sets", "Trunked Frequency"),
                [ViewModelEnum.TrunkFrequencyDetailedEnum] = () => ShowDetail(Pvm.tfsDetailedPage ?? (Pvm.tfsDetailedPage = new TrunkFrequencyDetailedPageViewModel(Model, _windowManager) { BaseSet = SetsScreen }), ViewModelEnum.TrunkedFreqSets, "Sets", "Trunked Frequency"),
                [ViewModelEnum.ZoneDetailsItem] = () => ShowDetail(Pvm.zonesDetailedGridViewModel ?? (Pvm.zonesDetailedGridViewModel = new ZonesDetailedGridViewModel(Model, _windowManager)), ViewModelEnum.Zone, "Zones", ""),
                [ViewModelEnum.SiteListOptionsDetailedPageView] = () => ShowDetail(Pvm.sites ?? (Pvm.sites = new SiteListOptionsDetailedPageViewModel(Model, _windowManager)), ViewModelEnum.SiteListOptions, "Lists", "Site Lists"),
                [ViewModelEnum.OperationHyperLinkHandling] = () => ShowDetail(Pvm.alias ?? (Pvm.alias = new UserAliasListDetailedPageViewModel(Model, _windowManager)), ViewModelEnum.UserAliasSite, "Lists", "User Alias Lists"),
                [ViewModelEnum.CurrCustomScanDetailedView] = () => ShowDetail(Pvm.customScanChannelDetailedGridViewModel ?? (Pvm.customScanChannelDetailedGridViewModel = new CustomScanChannelDetailedGridViewModel(Model, null, _windowManager)), ViewModelEnum.CustomScanOpts, "Options", "Custom Scan"),
                [ViewModelEnum.StaticConventionalSetsGridViewModel] = l1,
                [ViewModelEnum.EdacsIpGroupSetListView] = l4,
                [ViewModelEnum.ZoneItem] = Zone,
                [ViewModelEnum.ZoneBlankItem] = Zone,
                [ViewModelEnum.UserAliasList_Grid] = UserAliasList,
                [ViewModelEnum.USERALIASLIST] = UserAliasList,
                [ViewModelEnum.UserAliasList] = UserAliasList,
                [ViewModelEnum.SiteListsSelect] = SiteListOptions,
                [ViewModelEnum.SiteList] = SiteListOptions,
                [ViewModelEnum.BaseP25WAN] = P25WANList,
                [ViewModelEnum.P25WideAreaNetwork] = P25WANList,
                [ViewModelEnum.MACROKs] = MACROKeysOptions,
                [ViewModelEnum.P25VROptions] = P25VROptions,
                [ViewModelEnum.T99DecodeVM_Selected] = Type99Decode,
                [ViewModelEnum.PERSONALITY_VIEW] = pers1LevelClick,
                [ViewModelEnum.PersonalitySynopsis] = pers1LevelClick,
            });
    }
}
