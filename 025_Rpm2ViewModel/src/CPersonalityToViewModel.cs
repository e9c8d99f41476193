/*
 * Converts radio personality data between a native CPersonality structure, reached through raw
 * pointers and Module1 calls, and the application's PersonalityViewModel and PersonalityModel. The
 * _convertPers flag picks the direction: when true, each converter reads native sets and options
 * into view-model objects; when false, it reads model options and sets, builds or reuses native
 * objects and stores them back into the personality. ConvertPersVMFromCpers fills the shared
 * fields first and then runs the block converters in a fixed order: sets, systems, zones, then
 * options. Each converter catches its own exceptions and passes them to ThrowErrorMessage with a
 * label naming the failing block.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class CPersonalityToViewModel : IDisposable
    {
        /// <summary>
        /// Starts true in the constructor.
        /// </summary>
        public bool IsConvertSucessfull;
        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        public bool isCalulatePerSize;
        private PersonalityViewModel _personalityViewModel;
        private PersonalityModel _personalityModel;
        /// <summary>
        /// Native personality shared by every converter. It is null until ConvertPersVMFromCpers
        /// assigns the caller's pointer, so no converter may run before that.
        /// </summary>
        private unsafe CPersonality* _cPersonality;
        /// <summary>
        /// Direction flag checked by every converter: true reads native data into view models,
        /// false writes model data into the native personality.
        /// </summary>
        private bool _convertPers;
        private bool _switchType;
        private int prgMobileBtnOldCount = 12;
        private int addiotionalprgMobileBtnCount = 14;
        /// <summary>
        /// Built by ConvertPersVMFromCpers for the mapped radio. ConvertOptions uses it to move
        /// XML-held settings for XL-type and some Unity radios.
        /// </summary>
        private XMLParser _xmlParser;
        private RPM2_Utilities.Radios _radioName;
        private string _ESN;
        List<string> _vidaProvPasswordLst = new List<string>();

        /// <summary>
        /// Leaves the native pointer null; a personality is supplied later through
        /// ConvertPersVMFromCpers.
        /// </summary>
        public unsafe CPersonalityToViewModel()
        {
            _cPersonality = null;
            isCalulatePerSize = false;
            IsConvertSucessfull = true;
        }

        //This function will convert from CPers struct into viewModel
        public unsafe void ConvertPersVMFromCpers(
            CPersonality* pPers,
            PersonalityViewModel personalityyViewModel,
            PersonalityModel personalityModel,
            Radios radioName,
            bool convertToXL200)
        {
            // Any exception escaping the conversion chain is logged with the method name, then
            // passed to ThrowErrorMessage.
            try
            {
                _cPersonality = pPers;
                //When converting from XL425 to XL200, we change the XL425 xlr type into XL200 xlr type.
                radioName = radioName == Radios.XL425_XLR ? Radios.XL200P_XLR : radioName;
                // The mapped name is stored, so every later radio check (IsXLType, IsXLMobile and
                // similar) sees XL200P_XLR rather than XL425_XLR.
                this._radioName = radioName;
                // A fresh parser is created per conversion for the mapped radio.
                _xmlParser = new XMLParser(radioName);
                _personalityViewModel = personalityyViewModel;
                _personalityModel = personalityModel;
                // Fixes the direction to native-to-view-model for every converter called below.
                _convertPers = true;
                LoadPersonalitySynopsys(convertToXL200);//call this function to load  stingbank xml for viewmodel conversion

                //translate and convert blocks
                ConvertP25WANOption();
                // Blocks run in this order: data config options, sets, the custom scan list step,
                // systems, zones and finally options.
                ConvertEDataConfigOptions();
                ConvertSets();
                // The custom scan list step is guarded by the direction flag and sits between sets
                // and systems.
                if (_convertPers)
                    ConvertCustomScanListOptionBeforeSystem();

                ConvertSystems(); //Convert systems
                ConvertZones();
                ConvertOptions();

                pPers = _cPersonality;
            }
            catch (Exception ex)
            {
                // Logged before ThrowErrorMessage, so the error is recorded whatever that call
                // does with it.
                string result = "AN Exception Occurred. " + ex.Message;
                Logger.Log(RPMLogType.Error, "ConvertPersVMFromCpers()", result);
                ThrowErrorMessage(ex, "Convert Cpers From PersonalityViewModel");
            }
        }

        /// <summary>
        /// Exposes the radio after the XL425_XLR to XL200P_XLR mapping.
        /// </summary>
        public RPM2_Utilities.Radios RadioName { get => _radioName; set => _radioName = value; }

        //After converted to viewmodel, we need to update the VM for ScanSystemList
        private void UpdateScannedSystem()
        {
            // Resolves the system and channel names held on each system view model into model
            // objects, using GetSystemFromNameForWrite or GetSystemFromName. A blank or whitespace
            // name always yields null, which clears any earlier link.
            try
            {
                foreach (P25TrunkSystem p25TrunkSystem in _personalityViewModel.sytemsMainView.P25TrunkSystemsList)
                {
                    // The lookup result is cast with "as", so a match of another model type is
                    // stored as null rather than throwing.
                    RPM2_Model.BeOnSystemModel beOnSystemModelData = string.IsNullOrWhiteSpace(p25TrunkSystem.SelectedBeOnSystemName) ? null :
                        GetSystemFromNameForWrite(p25TrunkSystem.SelectedBeOnSystemName.ToString()) as RPM2_Model.BeOnSystemModel;
                    p25TrunkSystem.BeOnSystemModelData = beOnSystemModelData;

                    RPM2_Model.SystemModel SystemModelData = string.IsNullOrWhiteSpace(p25TrunkSystem.SelectedConvPrioritySystemName) ? null :
                        GetSystemFromNameForWrite(p25TrunkSystem.SelectedConvPrioritySystemName.ToString()) as RPM2_Model.SystemModel;
                    p25TrunkSystem.ConvSystemModelData = SystemModelData;
                }

                foreach (EDACSSystem edacsSystem in _personalityViewModel.sytemsMainView.EDACSSystemsList)
                {
                    // The EDACS conventional priority system must resolve to a ConvConventional
                    // type (ConvSystemModel); any other result becomes null.
                    RPM2_Model.ConvSystemModel SystemModelData = string.IsNullOrWhiteSpace(edacsSystem.SelectedConvPrioritySystemName) ? null :
                        GetSystemFromNameForWrite(edacsSystem.SelectedConvPrioritySystemName.ToString()) as RPM2_Model.ConvSystemModel;
                    edacsSystem.SelectedConvPrioritySystemData = SystemModelData;

                    // If a channel object already exists, it is looked up again by that object's
                    // Name. Otherwise it is looked up by SelectedConvPriorityChannelName. Either
                    // way a blank channel name clears it, and with no resolved system the channel
                    // is left unchanged.
                    if (edacsSystem.SelectedConvPrioritySystemData != null && edacsSystem.SelectedConvPriorityChannelData != null)
                    {
                        RPM2_Model.ConvChannelModel Channel = string.IsNullOrWhiteSpace(edacsSystem.SelectedConvPriorityChannelName) ? null :
                            GetChannelFromName(edacsSystem.SelectedConvPrioritySystemData, edacsSystem.SelectedConvPriorityChannelData.Name.ToString()) as RPM2_Model.ConvChannelModel;
                        edacsSystem.SelectedConvPriorityChannelData = Channel;
                    }
                    else if (edacsSystem.SelectedConvPrioritySystemData != null && edacsSystem.SelectedConvPriorityChannelData == null)
                    {
                        RPM2_Model.ConvChannelModel Channel = string.IsNullOrWhiteSpace(edacsSystem.SelectedConvPriorityChannelName) ? null :
                            GetChannelFromName(edacsSystem.SelectedConvPrioritySystemData, edacsSystem.SelectedConvPriorityChannelName.ToString()) as RPM2_Model.ConvChannelModel;
                        edacsSystem.SelectedConvPriorityChannelData = Channel;
                    }

                    // The scan priority system is stored as an untyped object from
                    // GetSystemFromName, not the write lookup.
                    object SystemModel = string.IsNullOrWhiteSpace(edacsSystem.SelectedEdacsScanPrioritySystemName) ? null :
                      GetSystemFromName(edacsSystem.SelectedEdacsScanPrioritySystemName.ToString());
                    edacsSystem.SelectedEdacsScanPrioritySystem = SystemModel;
                }

                // EDACS IP systems keep untyped objects and resolve the priority channel only when
                // a system was found.
                foreach (EDACSIPSystem edacsSystem in _personalityViewModel.sytemsMainView.EDACSIPSystemsList)
                {
                    object SystemModel = string.IsNullOrWhiteSpace(edacsSystem.SelectedConvPrioritySystemName) ? null :
                        GetSystemFromName(edacsSystem.SelectedConvPrioritySystemName.ToString());
                    edacsSystem.SelectedConvPrioritySystem = SystemModel;

                    if (edacsSystem.SelectedConvPrioritySystem != null)
                    {
                        object Channel1 = string.IsNullOrWhiteSpace(edacsSystem.SelectedConvPriorityChannelName) ? null :
                           GetChannelFromName(edacsSystem.SelectedConvPrioritySystem, edacsSystem.SelectedConvPriorityChannelName.ToString());
                        edacsSystem.SelectedConvPriorityChannel = Channel1;
                    }

                    object scanPriorityModel = string.IsNullOrWhiteSpace(edacsSystem.SelectedEdacsIpScanPrioritySystemName) ? null :
                       GetSystemFromName(edacsSystem.SelectedEdacsIpScanPrioritySystemName.ToString());
                    edacsSystem.SelectedEdacsIpScanPrioritySystem = scanPriorityModel;
                }

                // BeOn systems resolve only their linked trunk system name.
                foreach (BeOnSystem beOnSystem in _personalityViewModel.sytemsMainView.BeOnSystemsList)
                {
                    object SystemModel = string.IsNullOrWhiteSpace(beOnSystem.SelectedTrunkSystemName) ? null :
                        GetSystemFromName(beOnSystem.SelectedTrunkSystemName.ToString());
                    beOnSystem.SelectedTrunkSystem = SystemModel;
                }

            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "Update Scanned System");
            }
        }

        private void ConvertSets()
        {
            // Holds the caught exception so it can be handed to ThrowErrorMessage under the "Sets"
            // label.
            Exception exception = null;
            try
            {
                // Create a blank BaseSetViewModel to hold the sets in cPersonality if one did not already exists.
                if ((_convertPers && _personalityViewModel.baseSetViewModel == null))
                {
                    // When reading, a set container is created only if none exists. It is
                    // subscribed to the view model's Caliburn.Micro event aggregator so it
                    // receives published events, and given an empty property-vs-radio collection.
                    _personalityViewModel.baseSetViewModel = new BaseSetsViewModel(_personalityModel, null);
                    _personalityViewModel._eventAggregator.Subscribe(_personalityViewModel.baseSetViewModel);
                    _personalityViewModel.baseSetViewModel._propertyVsRadioColl = new PropVsRadioCollection();

                    // Copies the synopsis onto the static current view model of
                    // PersonalityDistributor, so code reading from there sees the one loaded for
                    // this conversion.
                    PersonalityDistributor._currentPersViewModel.perSynop = _personalityViewModel.perSynop;
                }

                // Each set type is converted in turn. An exception escaping one of them skips the
                // remaining types and is reported as "Sets".
                ConvertConvFreqSets();
                ConvertICALLSets();
                ConvertPCALLSets();
                ConvertDefIDENSets();
                ConvertTrunkSets();
                ConvertP25GroupSets();
                ConvertP25ConvFreqSets();
                ConvertEDACSGroupSets();
                ConvertEDACSIPGroupSets();
            }
            catch (Exception ex)
            {
                exception = ex;
                ThrowErrorMessage(exception, "Sets");
            }
        }

        /// <summary>
        /// When reading, copies every native IDEN set that is not null into an IdenSetViewModel,
        /// skipping empty elements. When writing, builds a native set and elements from each
        /// DefaultChannelIdenSetModel and adds it to the personality. Frequencies are Hz natively
        /// and MHz in the view; bandwidth and spacing are Hz natively and kHz in the view; order is
        /// 0-based natively and 1-based in the view.
        /// </summary>
        private unsafe void ConvertDefIDENSets()
        {
            try
            {
                if (_convertPers)
                {
                    // The set count is fetched from the personality on each loop test.
                    for (int setIndex = 0; setIndex < Module1.PersonalityGetIdenDataSetCount(_cPersonality); setIndex++)
                    {
                        // Null set pointers are skipped without adding anything.
                        CIdenDataSet* cIdenDataSet = (CIdenDataSet*)Module1.PersonalityGetSet(_cPersonality, setIndex, SetType.IDEN);
                        if (cIdenDataSet != null)
                        {
                            IdenSetViewModel idenSetViewModel = new IdenSetViewModel();
                            ConvertBaseSet((CSet*)cIdenDataSet, idenSetViewModel);
                            idenSetViewModel.ItemsCount = idenSetViewModel.ItemsCount;
                            for (int i = 0; i < cIdenDataSet->ItemsCount; i++)
                            {
                                CDefaultIdenElem* defaultIdenElement = (CDefaultIdenElem*)Module1.SetGetElement((CSet*)cIdenDataSet, i);
                                // An element with base frequency 0, TX offset 0, BTOffset 5000 and
                                // modulation 0 is treated as an unused slot and left out of the
                                // view.
                                if (!(defaultIdenElement->BaseFrequency == 0 && defaultIdenElement->TxFrequencyOffset == 0 && defaultIdenElement->BTOffset == 5000 && defaultIdenElement->ModulationType == 0))
                                {
                                    // A stored Order of 0 falls back to the element's position.
                                    // For example, index 2 shows as "3", while a stored Order of 3
                                    // shows as "4". The write path subtracts 1 again.
                                    int nextOrderNum = 0;
                                    ushort previousOrder = defaultIdenElement->Order;
                                    var value = previousOrder <= 0 ? 0 : previousOrder;
                                    if (value == 0)
                                        nextOrderNum = i + 1;
                                    else
                                        nextOrderNum = value + 1;

                                    IdenElementViewModel idenElementModel = new IdenElementViewModel();
                                    // Hz to MHz: for example, 851012500 becomes 851.0125 before
                                    // formatting.
                                    idenElementModel.BaseFrequency = DoubleToString(defaultIdenElement->BaseFrequency / (double)1000000);
                                    idenElementModel.SetTxFreq(ConvertIDENFreqString(defaultIdenElement->TxFrequencyOffset));
                                    // Hz to kHz: for example, 12500 becomes 12.5.
                                    idenElementModel.BandWidth = DoubleToString((defaultIdenElement->BandWidth / (double)1000));
                                    var spacingString = DoubleToString((defaultIdenElement->BTOffset / (double)1000));
                                    // A whole 5 kHz spacing is shown as "5.0". Other spacings keep
                                    // the form DoubleToString gives.
                                    if (spacingString == "5")
                                        spacingString = "5.0";
                                    idenElementModel.SelectedChannelSpacing = spacingString;
                                    // The raw modulation byte indexes TypeList directly, so it
                                    // must lie within that list's range.
                                    idenElementModel.SelectedType = idenElementModel.TypeList[defaultIdenElement->ModulationType];
                                    idenElementModel.Order = IntToString(nextOrderNum);
                                    idenSetViewModel.IdenChannels.Add(idenElementModel);
                                }
                            }
                            // The set is added even if every element was skipped as unused.
                            _personalityViewModel.baseSetViewModel.AddSet(idenSetViewModel);
                        }
                    }
                }
                else if (_personalityModel.GetSets<DefaultChannelIdenSetModel>() != null)
                {
                    // Writing direction: each model set gets a native set from Module1.NewObject,
                    // initialised by Module1.qrg. The pointer stays null if allocation returns
                    // null.
                    foreach (var personalityDefChanIdenSet in _personalityModel.GetSets<DefaultChannelIdenSetModel>())
                    {
                        CIdenDataSet* allocatedIdenSet = (CIdenDataSet*)Module1.NewObject(44);
                        CIdenDataSet* pDefaultIdenSet = allocatedIdenSet != null ? Module1.qrg(allocatedIdenSet, false) : null;
                        IdenSetViewModel pDefaultIdenSetViewModel = new IdenSetViewModel(personalityDefChanIdenSet);//sets the view model values from personality
                        ConvertBaseSet((CSet*)pDefaultIdenSet, pDefaultIdenSetViewModel);//include all the parent set class fields i.e. id,identification number etc
                        foreach (ChildDataElementModel childElementModel in personalityDefChanIdenSet.ListOfChannelOrGroup)
                        {
                            IdenElementViewModel pDefaultIdenElementViewModel = new IdenElementViewModel(childElementModel as DefaultChannelIdenElementModel);
                            CDefaultIdenElem* allocatedIdenElement = (CDefaultIdenElem*)Module1.NewObject(24);
                            // Each element is allocated the same way and initialised by
                            // Module1.rhf.
                            CDefaultIdenElem* pDefaultIdenElement = allocatedIdenElement != null ? Module1.rhf(allocatedIdenElement) : null;
                            var order = Convert.ToInt16(pDefaultIdenElementViewModel.Order);
                            // MHz back to Hz: for example, 851.0125 becomes 851012500.
                            double baseFrequency = Convert.ToDouble(pDefaultIdenElementViewModel.BaseFrequency) * 1000000;
                            double txOffset = Convert.ToDouble(pDefaultIdenElementViewModel.TxOffset);
                            double bandWidth = Convert.ToDouble(pDefaultIdenElementViewModel.BandWidth);
                            bandWidth = bandWidth * 1000;
                            double spacing = Convert.ToDouble(pDefaultIdenElementViewModel.SelectedChannelSpacing);
                            spacing = spacing * 1000;
                            var modulationType = pDefaultIdenElementViewModel.TypeList.IndexOf(pDefaultIdenElementViewModel.SelectedType);
                            // Only "FDMA Full Rate" maps to modulation 0; every other selection is
                            // stored as 1.
                            modulationType = pDefaultIdenElementViewModel.SelectedType == "FDMA Full Rate" ? 0 : 1;

                            // Move the CPers IDEN element values from ViewModel to Model
                            pDefaultIdenElement->BaseFrequency = (uint)(baseFrequency);
                            // The TX offset is stored unscaled as a float, while the reading side
                            // formats it through ConvertIDENFreqString.
                            pDefaultIdenElement->TxFrequencyOffset = (float)(txOffset);
                            // The kHz values become Hz and are truncated through uint into ushort.
                            // For example, 12.5 becomes 12500.
                            pDefaultIdenElement->BandWidth = (ushort)(uint)(bandWidth);
                            pDefaultIdenElement->BTOffset = (ushort)(uint)(spacing);
                            pDefaultIdenElement->ModulationType = (sbyte)(modulationType);
                            // Back to the 0-based native order: for example, "1" is stored as 0.
                            pDefaultIdenElement->Order = (ushort)(order - 1);

                            Module1.SetAddElement((CSet*)pDefaultIdenSet, (CObject*)pDefaultIdenElement);//set the dataElements to Array
                        }
                        // Each converted model set is appended to the personality as an IDEN set.
                        Module1.rgv(_cPersonality, (CSet*)pDefaultIdenSet, SetType.IDEN); //Set the values to the personality
                    }
                }
            }
            catch (Exception Ex)
            {

                ThrowErrorMessage(Ex, "IDEN Set");
            }
        }

        private unsafe void ConvertOptions()
        {
            try
            {
                // When reading for XL types, U5350P or ID_XG100P_Radio, the parser first copies
                // XML-held settings from the native personality into the model, before the
                // individual option converters run.
                if (_convertPers)
                {
                    if (RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName) || _radioName == Radios.U5350P || _radioName == Radios.ID_XG100P_Radio)
                    {
                        _xmlParser.GetXMLFromPersonality(_cPersonality, _personalityModel);
                    }
                }
                ConvertAgencyData();
                ConvertAgencyDataIP();
                ConvertAnalogVehiculaOption();
                ConvertAudioSettingsOption();
                ConvertDataOption();
                ConvertDesktopOption();
                ConvertDiagnosticOption();
                ConvertDigitalVoiceOption();
                ConvertDTMFOption();
                // XL185P_XLR skips the key name list, and below it also skips Bluetooth, clock,
                // GPS, status icon, network configuration and programmable switch options.
                if (_radioName != Radios.XL185P_XLR)
                {
                    ConvertKeyNameListOption();
                }
                ConvertKeypadOption();
                ConvertMACROKeys();
                ConvertP25VROption();
                ConvertPortableRadioOption();
                ConvertProScanOption();
                ConvertRadioTextLinkOption();
                ConvertScanOption();
                ConvertSecurityPolicyOption();
                ConvertSignalingOption();
                ConvertSirenAndLightsOptions();
                ConvertStatusMessageOption();
                ConvertStealthModeOption();
                ConvertSystemScanOption();
                ConvertToneEncodeOption();
                ConvertType99DecodeOption();
                ConvertPortableRadioKnobOption();
                ConvertNetworkOptions();
                // External speaker and I/O options run here for radios that are not XL200M_VCH_CH.
                // For XL200M_VCH_CH radios they run further down, after the supervisory options,
                // so each radio converts them exactly once.
                if (!RPM2_Utilities.CommonFunctionalities.IsXL200M_VCH_CH(_radioName))
                {
                    ConvertExternalSpeakerOptions();
                    ConvertExternalIOOptions();
                }
                ConvertConvEmerHomeChanOption();
                ConvertCustomScanListOption();
                // Programmable individual call options apply only to non-XL radios.
                if (!RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName))
                    ConvertProgrammableIndividualCallOptions();
                ConvertProgPhoneCallOptions();
                ConvertControlUnitKeypadOptions();
                ConvertPortableRadioKeypadOptions();
                // Man-down and accessory device options are skipped for XL mobile radios.
                if (!RPM2_Utilities.CommonFunctionalities.IsXLMobile(_radioName))
                    ConvertMandownOption();
                ConvertSiteList();
                if (RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName))
                    ConvertUserAliasList();
                if (!RPM2_Utilities.CommonFunctionalities.IsXLMobile(_radioName))
                    ConvertAccessoryDeviceOption();
                ConvertAlertOption();
                ConvertGeneralOption();
                ConvertSupervisoryOption();
                if (RPM2_Utilities.CommonFunctionalities.IsXL200M_VCH_CH(_radioName))
                {
                    ConvertExternalSpeakerOptions();
                    ConvertExternalIOOptions();
                }
                if (_radioName != Radios.XL185P_XLR)
                {
                    ConvertBluetoothSettingsOption();
                    ConvertClockSettingsOption();
                }
                ConvertDisplaySettingsOption();
                if (_radioName != Radios.XL185P_XLR)
                {
                    ConvertGPSSettingsOption();
                }
                // XL radios get the XL200 portable and EmChkT options; among the others, only
                // U5350P gets the Unity XG100 mobile option.
                if (RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName))
                {
                    ConvertXL200PortableOption();
                    ConvertEmChkTOptions();
                }
                else
                {
                    if (_radioName == Radios.U5350P)
                    {
                        ConvertUnityXG100MobileOption();
                    }
                }

                if (_radioName != Radios.XL185P_XLR)
                {
                    ConvertProgrammableStatusIconOption();
                }
                // XL200M_VCH_CH radios use the mobile programmable button layout; all others use
                // the standard one.
                if (RPM2_Utilities.CommonFunctionalities.IsXL200M_VCH_CH(_radioName))
                    ConvertMobileEclipseProgButtonsOption();
                else
                    ConvertEclipseProgButtonsOption();
                ConvertSystemOptionButtons();
                ConvertPowerUpOption();
                if (_radioName != Radios.XL185P_XLR)
                {
                    ConvertNetworkConfigurationOption();
                }
                if (_radioName != Radios.XL185P_XLR && !RPM2_Utilities.CommonFunctionalities.IsXLMobile(_radioName))
                {
                    ConvertProgrammableSwitches();
                }
                ConvertVoiceAnnunciationOption();
                ConvertPreferences();
                ConvertCustomProgramMenus();
                // DNP3 routes are converted through a DataOptionsViewModel wrapped around a
                // freshly created DataOptions model. They are paired with the native data options
                // fetched from the personality.
                DataOptionsModel optionsBase = _personalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.DataOptions);
                if (optionsBase != null)
                {
                    DataOptionsViewModel dataOptionsViewModel = new DataOptionsViewModel(_personalityModel, optionsBase, null);
                    ConvertDNP3Routes(dataOptionsViewModel, (CDataOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.DataOptsRuntimeClass()));
                }
                ConvertP25OTAROption();
                // Hazard mode applies only to XL portables, and the next group only to XL types.
                if (RPM2_Utilities.CommonFunctionalities.IsXLPortable(_radioName))
                    ConvertHazardModeOptions();
                if (RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName))
                {
                    ConvertSelfcheckModeOptions();
                    ConvertIncidentCommandOptions();
                    ConvertEventLogging();
                    ConvertVideoSettings();
                }
                ConvertTimerOption();
                ConvertProgrammableMenusOption();
                if (RPM2_Utilities.CommonFunctionalities.IsXLMobile(_radioName))
                    ConvertVRMobileModeOptions();

                // Zone group key options apply only to XG-type radios.
                if (RPM2_Utilities.CommonFunctionalities.IsXGType(_radioName))
                    ConvertZoneGroupKeyOPtions();

                // When writing, the XML-held settings are pushed back into the native personality
                // after all other options. This happens only for XL types and U5350P.
                if (!_convertPers && (RPM2_Utilities.CommonFunctionalities.IsXLType(_radioName) || _radioName == Radios.U5350P))
                {
                    _xmlParser.SetXMLToPersonality(_cPersonality, _personalityModel);
                }

            }
            catch (Exception Ex)
            {

                ThrowErrorMessage(Ex, "Convert Options");
            }
        }

        /// <summary>
        /// This function convert Analog Vehiculare Repeater/Ignition ViewModel to cPers
        /// </summary>
        private unsafe void ConvertAnalogVehiculaOption()
        {
            // Moves ignition and analog vehicular repeater settings in whichever direction
            // _convertPers selects. Native byte flags map to view booleans pairwise:
            // PortableChannelMode to PortablePriority, EmergencyOnlyEnable to EmergencyTransmit,
            // CanChangeZone to NormalTransmit, CanPowerOffRadio to Siren, and CanChangeScanState
            // to ExternalAlarm.
            try
            {
                CIgnitionOpts* pIgnitionOpt = default(CIgnitionOpts*);
                if (_convertPers)
                {
                    pIgnitionOpt = (CIgnitionOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.IgnitionOptsRuntimeClass()); //Value_Of_AnalogRepeater;
                    // With no ignition option in the personality, the view model is left
                    // untouched.
                    if (pIgnitionOpt != null)
                    {
                        // An existing view model is updated in place; one is created only if
                        // absent.
                        if (_personalityViewModel.pAnalogVehicularOpts == null)
                        {
                            _personalityViewModel.pAnalogVehicularOpts = new AnalogVehicularOptionsViewModel();
                        }
                        //set the VRMethodList
                        var vrReaderValue = pIgnitionOpt->VoiceReaderMethod;
                        // The stored method byte indexes VRMethodList directly.
                        _personalityViewModel.pAnalogVehicularOpts.VRMethod = _personalityViewModel.pAnalogVehicularOpts.VRMethodList[vrReaderValue];
                        var remoteSpeakerValue = pIgnitionOpt->RepeaterVolume;
                        // Converts a 0–100 native percentage to the 0–40 view scale with a small
                        // offset before rounding. For example, 50 gives 0.5001 × 40 = 20.004,
                        // which rounds to 20.
                        double value = (remoteSpeakerValue / (double)100);
                        value = value + 0.0001;
                        value = value * 40;

                        // The offset lets 100 reach 40.004, so the result is clamped to 40.
                        if (value > 40)
                        {
                            value = 40;
                        }
                        var repeaterVol = RoundPositiveNumber(value);
                        _personalityViewModel.pAnalogVehicularOpts.RepeaterVolume = WORDToString((ushort)repeaterVol);//set the repeater volume
                        var portableChannelModeValue = pIgnitionOpt->PortableChannelMode;
                        // Any nonzero native byte reads as true.
                        _personalityViewModel.pAnalogVehicularOpts.PortablePriority = (portableChannelModeValue != 0);//set the portable priority
                        var emergencyTransmitValue = pIgnitionOpt->EmergencyOnlyEnable;
                        _personalityViewModel.pAnalogVehicularOpts.EmergencyTransmit = (emergencyTransmitValue != 0);//set the emergency transmit
                        var normalTransmitValue = pIgnitionOpt->CanChangeZone;
                        _personalityViewModel.pAnalogVehicularOpts.NormalTransmit = (normalTransmitValue != 0);//set the normal transmit
                        var sirenValue = pIgnitionOpt->CanPowerOffRadio;
                        _personalityViewModel.pAnalogVehicularOpts.Siren = (sirenValue != 0);//set the siren value
                        var externalAlarmValue = pIgnitionOpt->CanChangeScanState;
                        _personalityViewModel.pAnalogVehicularOpts.ExternalAlarm = (externalAlarmValue != 0);//set the external alaram value
                    }
                }
                else
                {
                    // Writing direction: nothing is written if the model has no analog vehicular
                    // option.
                    var pAnalogVehicularOpts = _personalityModel.GetOption<AnalogVehicularOptionsModel>(ViewModelEnum.AnalogVehicularOptions);//Get the analog Vehicular repeater annd ignationopt model
                    if (pAnalogVehicularOpts != null)
                    {
                        AnalogVehicularOptionsViewModel analogVehicRepOpts = new AnalogVehicularOptionsViewModel(_personalityModel, pAnalogVehicularOpts, null);//Model to viewmodel conversion
                        // An existing native ignition option is reused. Otherwise one is allocated
                        // and constructed, and the pointer stays null if allocation returns null.
                        pIgnitionOpt = (CIgnitionOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.IgnitionOptsRuntimeClass()); //Value_Of_AnalogRepeater
                        if (pIgnitionOpt == null)
                        {
                            CIgnitionOpts* allocatedIgnitionOpt = (CIgnitionOpts*)Module1.NewObject(20u);
                            pIgnitionOpt = allocatedIgnitionOpt != null ? Module1.ConstructIgnitionOpts(allocatedIgnitionOpt) : ((CIgnitionOpts*)null);//Create the ignition options
                        }

                        //set the VRMethodList
                        if (analogVehicRepOpts.VRMethod.ToLower() == "keypad only")
                        {
                            // The method text is matched case-insensitively to 0, 1 or 2. Any
                            // other text leaves the stored value as it was.
                            pIgnitionOpt->VoiceReaderMethod = 0;
                        }
                        else if (analogVehicRepOpts.VRMethod.ToLower() == "keypad and input 2")
                        {
                            pIgnitionOpt->VoiceReaderMethod = 1;
                        }
                        else if (analogVehicRepOpts.VRMethod.ToLower() == "input 2")
                        {
                            pIgnitionOpt->VoiceReaderMethod = 2;
                        }

                        // An empty volume leaves the stored value unchanged. Otherwise 0–40 scales
                        // back to a percentage: for example, 20 gives 0.5 × 100 = 50.
                        if (!string.IsNullOrEmpty(analogVehicRepOpts.RepeaterVolume))
                        {
                            var value = Convert.ToInt32(analogVehicRepOpts.RepeaterVolume) / (double)40;//Repeater volume for convert and send to cPers
                            value = value * 100;
                            var repeaterVol = RoundPositiveNumber(value);
                            // The rounded value passes through uint, and only its low 8 bits are
                            // kept.
                            byte remoteSpeaker = (byte)((uint)Convert.ToDouble(repeaterVol) & 0xFF);
                            pIgnitionOpt->RepeaterVolume = (remoteSpeaker);
                        }
                        // Each boolean is stored as 1 or 0.
                        byte portableChannelMode = (byte)(analogVehicRepOpts.PortablePriority ? 1 : 0);
                        pIgnitionOpt->PortableChannelMode = portableChannelMode;
                        byte emergencyTransmit = (byte)(analogVehicRepOpts.EmergencyTransmit ? 1 : 0);
                        pIgnitionOpt->EmergencyOnlyEnable = emergencyTransmit;
                        byte normalTransmit = (byte)(analogVehicRepOpts.NormalTransmit ? 1 : 0);
                        pIgnitionOpt->CanChangeZone = normalTransmit;
                        byte siren = (byte)(analogVehicRepOpts.Siren ? 1 : 0);
                        pIgnitionOpt->CanPowerOffRadio = siren;
                        byte externalAlarm = (byte)(analogVehicRepOpts.ExternalAlarm ? 1 : 0);
                        pIgnitionOpt->CanChangeScanState = externalAlarm;
                        // The option is stored whether it was reused or newly created.
                        Module1.PersonalitySetOption(_cPersonality, (CObject*)pIgnitionOpt);//Set the options to personality
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in either direction are reported under this label.
                ThrowErrorMessage(ex, "Analog Vehicular Repeater/Ignition Option");
            }
        }
    }
}
