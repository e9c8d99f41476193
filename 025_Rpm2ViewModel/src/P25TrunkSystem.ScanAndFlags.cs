/*
 * Exposes a trunk system's scan lists and P25 trunking options for data binding. Most option
 * values are stored directly on CurrentP25TrunkSystemModel, so the view model keeps no copy, and
 * that model must be set before any binding reads them. Each setter writes the model first and
 * then raises change notifications, and some setters also change or re-announce dependent
 * properties: VDOC, VR activation and roaming; TDMA, simulcast and the adaptive filter; modulation
 * and the TDMA lock. Several enable-state getters work out their result from the active radio ID
 * on every read. The _validationFlag field, set around internal writes, sends notifications
 * through NotifyOfPropertyChange instead of RaisePropertyChanged.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using RPM2_Model;
using RPM2_Utilities;
using System.Reflection;
using System.Xml.XPath;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.IO.Ports;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;
using System.Data.Linq;
using static RPM2_Utilities.Translator;
//Added for YAML Implementation
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class is used to provide all the Properties of P25TrunkSystem
    /// </summary>
    public partial class P25TrunkSystem : TrunkSystem, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<TrunkSetViewModel>, IHandle<P25GroupSet>, IHandle<IdenSetViewModel>, IHandle<IndividualCallSet>, IHandle<PhoneCallSet>, IHandle<P25NetworkViewModel>, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    , IHandle<VACFileChangeMode>, IHandle<P25NetworksEventAggregator>, IHandle<P25SystemAndWanChangedEventAggregator>, IHandle<EDataConfiguration>, IHandle<EDataConfigurationsViewModel>, IHandle<PreferredSysTableEvent>, IHandle<P25TrunkSystem>, IHandle<SystemScanOptPriorityScan>, IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// This class is used to provide all the public access to the private data of class P25TrunkSystem
        /// </summary>
        # region class P25TrunkSystem
        /// <summary>
        /// Getter Setter for System Not Being scanned
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        public ObservableCollection<object> SelectedSystemsNotBeingScanned
        {
            // Returns the _selectedSystemsNotBeingScanned collection as it is. Only replacing the
            // whole collection goes through the setter and its RaisePropertyChanged call. Items
            // added to or removed from the existing collection do not pass through here.
            get
            {
                return _selectedSystemsNotBeingScanned;
            }
            set
            {
                _selectedSystemsNotBeingScanned = value;
                RaisePropertyChanged("SelectedSystemsNotBeingScanned");
            }
        }

        /// <summary>
        /// Counts _systemsNotBeingScanned, which is a different field from the one
        /// SelectedSystemsNotBeingScanned returns. The property has no setter, so a bound view
        /// shows a new count only when a change notification for NotScannedCount is raised.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        public int NotScannedCount
        {
            get
            {
                return this._systemsNotBeingScanned.Count;
            }
        }

        /// <summary>
        /// A selected priority-scan system is counted on top of the SystemsScanned entries. For
        /// example, three entries in CurrentTrunkSystemModel.SystemsScanned plus a selected
        /// _selectedScanPrioritySystem gives 4, and with no priority system the result is 3.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        public int ScannedSystemsCount
        {
            get
            {
                if (_selectedScanPrioritySystem == null)
                {
                    return this.CurrentTrunkSystemModel.SystemsScanned.Count;
                }
                else
                {
                    return this.CurrentTrunkSystemModel.SystemsScanned.Count + 1;
                }
            }
        }
        /// <summary>
        /// Maps each system name to a bool. Assigning a new dictionary notifies through
        /// NotifyOfPropertyChange, but changes made to entries of the existing dictionary never
        /// reach this setter.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// SystemsScannedandProtected, The DICT stores all the systems name and Bool Prot value
        /// </summary>
        public ObservableDictionary<string, bool> SystemsScannedandProtected
        {
            get
            {
                return _systemsScannedandProtected;
            }
            set
            {
                _systemsScannedandProtected = value;
                this.NotifyOfPropertyChange("SystemsScannedandProtected");
            }
        }
        /// <summary>
        /// Works like SystemsScannedandProtected but is backed by its own field,
        /// _selectedsystemsScannedandProtected, so the two dictionaries are separate instances
        /// unless other code assigns the same one to both.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// SelectedSystemsScannedandProtected, to add rows to SelectedSystems Grid
        /// </summary>
        public ObservableDictionary<string, bool> SelectedSystemsScannedandProtected
        {
            get
            {
                return _selectedsystemsScannedandProtected;
            }
            set
            {
                _selectedsystemsScannedandProtected = value;
                this.NotifyOfPropertyChange("SelectedSystemsScannedandProtected");
            }
        }

        /// <summary>
        /// The setter raises no change notification, so a view already bound to this property keeps
        /// showing the old dictionary after a new one is assigned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// Enable the This Dict to set the Selected SystemName
        /// </summary>
        public ObservableDictionary<string, bool> EncryptionSourceList
        {
            get
            {
                return _encryptionSourceList;
            }
            set
            {
                _encryptionSourceList = value;
            }
        }

        /// <summary>
        /// DefaultValue on this and the later properties is System.ComponentModel metadata and does
        /// not initialise anything. The real value is read from and written to
        /// CurrentP25TrunkSystemModel.
        /// </summary>
        [DefaultValue(false)]
        public bool VidaProvisioningCapable
        {
            get { return CurrentP25TrunkSystemModel.VidaProvisioningCapable; }
            set
            {
                CurrentP25TrunkSystemModel.VidaProvisioningCapable = value;
                this.RaisePropertyChanged("VidaProvisioningCapable");
                // Password and UdpPort are re-announced after the flag changes so that views bound
                // to them re-read their values.
                this.NotifyOfPropertyChange("Password");
                this.NotifyOfPropertyChange("UdpPort");
            }
        }

        /// <summary>
        /// Property to store List of User Names.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assembly)]
        public List<string> AdvancedP25UserLoginList
        {
            get
            {
                return _advancedP25UserLoginList;
            }
            // Assigning a new list replaces the backing field without any notification.
            set { _advancedP25UserLoginList = value; }
        }

        /// <summary>
        /// Property for Selecting User Names.
        /// </summary>
        [DefaultValue("No Login")]
        public string SelectedAdvancedP25UserLogin
        {
            get { return CurrentP25TrunkSystemModel.SelectedAdvancedP25UserLogin; }
            set {
                CurrentP25TrunkSystemModel.SelectedAdvancedP25UserLogin = value;
                // The model is written first and then compared with _noLogin. Any value other than
                // _noLogin marks a login as required.
                if (CurrentP25TrunkSystemModel.SelectedAdvancedP25UserLogin == _noLogin)
                {
                    IsLoginRequired = false;
                }
                else
                {
                    IsLoginRequired = true;
                }
                // IsLoginRequired is set before this line, so its own notifications, including the
                // Password refresh, fire before the login selection is announced.
                RaisePropertyChanged("SelectedAdvancedP25UserLogin");
            }
        }

        public bool IsLoginRequired
        {
            get { return _isLoginRequired; }
            // Each assignment raises both IsLoginRequired and Password, so views bound to the
            // password refresh whenever the login requirement changes.
            set { _isLoginRequired = value;
            RaisePropertyChanged("IsLoginRequired");
                this.NotifyOfPropertyChange("Password");
            }
        }

        /// <summary>
        /// LoginSettings Property.
        /// </summary>
        [DefaultValue("")]
        public string Password
        {
            // The password is read from and written to the model as given, with no change made to
            // it here.
            get { return CurrentP25TrunkSystemModel.Password; }
            set
            {
                CurrentP25TrunkSystemModel.Password = value;
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// EmergencyThread Property.
        /// </summary>
        [DefaultValue(true)]
        public bool EmergencyDisplay
        {
            // Like the other flags below, this has no view-model field: the getter and setter go
            // straight through to CurrentP25TrunkSystemModel, and the notification name matches
            // the property name.
            get { return CurrentP25TrunkSystemModel.EmergencyDisplay; }
            set
            {
                CurrentP25TrunkSystemModel.EmergencyDisplay = value;
                RaisePropertyChanged("EmergencyDisplay");
            }
        }

        /// <summary>
        /// EmergencyThread Property.
        /// </summary>
        [DefaultValue(true)]
        public bool EmergencyAudio
        {
            // Independent of EmergencyDisplay: changing one flag neither changes nor re-announces
            // the other.
            get { return CurrentP25TrunkSystemModel.EmergencyAudio; }
            set
            {
                CurrentP25TrunkSystemModel.EmergencyAudio = value;
                RaisePropertyChanged("EmergencyAudio");

            }
        }

        /// <summary>
        /// EmergencyUserOnlyClr
        /// </summary>
        [DefaultValue(false)]
        public bool EmergencyUserOnlyClr
        {
            get { return CurrentP25TrunkSystemModel.EmergencyUserOnlyClr; }
            set
            {
                CurrentP25TrunkSystemModel.EmergencyUserOnlyClr = value;
                RaisePropertyChanged("EmergencyUserOnlyClr");
            }
        }

        /// <summary>
        /// SendEmergencyAlarm
        /// </summary>
        [DefaultValue(false)]
        public bool SendEmergencyAlarm
        {
            get { return CurrentP25TrunkSystemModel.SendEmergencyAlarm; }
            set
            {
                CurrentP25TrunkSystemModel.SendEmergencyAlarm = value;
                RaisePropertyChanged("SendEmergencyAlarm");
            }
        }

        /// <summary>
        /// CCTXRequest
        /// </summary>
        [DefaultValue(false)]
        public bool CCTXRequest
        {
            get { return CurrentP25TrunkSystemModel.CCTXRequest; }
            set
            {
                CurrentP25TrunkSystemModel.CCTXRequest = value;
                RaisePropertyChanged("CCTXRequest");
            }
        }

        /// <summary>
        /// VDOC Capable
        /// </summary>
        [DefaultValue(false)]
        public bool VDOCCapable
        {
            get { return CurrentP25TrunkSystemModel.VDOCCapable; }
            set
            {
                CurrentP25TrunkSystemModel.VDOCCapable = value;
                // The model value is checked after it is written. Turning VDOC off also clears
                // VRActivation through its setter, and turning it on leaves VRActivation as it
                // was.
                if (!CurrentP25TrunkSystemModel.VDOCCapable)
                {
                    this.VRActivation = false;
                }
                RaisePropertyChanged("VDOCCapable");
                // VRActivation is re-announced even when it did not change, so its bound control
                // refreshes together with this flag.
                this.NotifyOfPropertyChange("VRActivation");
            }
        }

        /// <summary>
        /// ConfirmedUnmuteDelay
        /// </summary>
        [DefaultValue(false)]
        public bool ConfirmedUnmuteDelay
        {
            get { return CurrentP25TrunkSystemModel.ConfirmedUnmuteDelay; }
            set
            {
                CurrentP25TrunkSystemModel.ConfirmedUnmuteDelay = value;
                RaisePropertyChanged("ConfirmedUnmuteDelay");
            }
        }

        /// <summary>
        /// DataInhibit
        /// </summary>
        [DefaultValue(false)]
        public bool DataInhibit
        {
            get { return CurrentP25TrunkSystemModel.DataInhibit; }
            set
            {
                // Stored on the model with no dependent properties and no extra side effects.
                CurrentP25TrunkSystemModel.DataInhibit = value;;
                RaisePropertyChanged("DataInhibit");
            }
        }

        /// <summary>
        /// TGDenied
        /// </summary>
        [DefaultValue(false)]
        public bool TGDenied
        {
            get { return CurrentP25TrunkSystemModel.TGDenied; }
            set
            {
                CurrentP25TrunkSystemModel.TGDenied = value;
                RaisePropertyChanged("TGDenied");
            }
        }

        /// <summary>
        /// SystemNameToggleWithSiteName
        /// </summary>
        [DefaultValue(false)]
        public bool SystemNameToggleWithSiteName
        {
            get { return CurrentP25TrunkSystemModel.SystemNameToggleWithSiteName; }
            set
            {
                CurrentP25TrunkSystemModel.SystemNameToggleWithSiteName = value;
                RaisePropertyChanged("SystemNameToggleWithSiteName");
            }
        }

        /// <summary>
        /// DefAllSysNever
        /// </summary>
        [DefaultValue(false)]
        public bool DefAllSysNever
        {
            get { return CurrentP25TrunkSystemModel.DefAllSysNever; }
            set
            {
                // Like the other plain flags, this goes straight to the model and raises only its
                // own name.
                CurrentP25TrunkSystemModel.DefAllSysNever = value;;
                RaisePropertyChanged("DefAllSysNever");
            }
        }

        /// <summary>
        /// TDMACapable Property.
        /// </summary>
        [DefaultValue(false)]
        public bool TDMACapable
        {
            get { return CurrentP25TrunkSystemModel.TDMACapable; }
            set
            {
                CurrentP25TrunkSystemModel.TDMACapable = value;
                RaisePropertyChanged("TDMACapable");
                // Raising IsAdaptiveFilterEnabled makes bound views re-run its getter, which may
                // clear AdaptiveFilter.
                RaisePropertyChanged("IsAdaptiveFilterEnabled");
                // SelectedControlChannelModulations is raised too, so bindings on the modulation
                // refresh after the TDMA flag changes.
                RaisePropertyChanged("SelectedControlChannelModulations");
            }
        }

        /// <summary>
        /// HVDTDMACapable Property.
        /// </summary>
        [DefaultValue(false)]
        public bool HVDTDMACapable
        {
            get { return CurrentP25TrunkSystemModel.HVDTDMACapable; }
            set
            {
                // _hVDTDMACapable is written alongside the model, but the getter returns only the
                // model value.
                _hVDTDMACapable = value;
                CurrentP25TrunkSystemModel.HVDTDMACapable = value;
                RaisePropertyChanged("HVDTDMACapable");
            }
        }

        /// <summary>
        /// VR Activation Property.
        /// </summary>
        [DefaultValue(false)]
        public bool VRActivation
        {
            get { return CurrentP25TrunkSystemModel.VRActivation; }
            set
            {
                CurrentP25TrunkSystemModel.VRActivation = value;
                // Turning VR activation on forces RoamingFixedProScan on. Turning it off leaves
                // RoamingFixedProScan unchanged, so the link only works in one direction.
                if (CurrentP25TrunkSystemModel.VRActivation)
                {
                    this.RoamingFixedProScan = true;
                }
                RaisePropertyChanged("VRActivation");
            }
        }

        /// <summary>
        /// Keyback Property.
        /// </summary>
        [DefaultValue(false)]
        public bool KeybackOnAnn
        {
            get { return CurrentP25TrunkSystemModel.KeybackOnAnn; }
            set
            {
                CurrentP25TrunkSystemModel.KeybackOnAnn = value;
                RaisePropertyChanged("KeybackOnAnn");

            }
        }

        /// <summary>
        /// Simlcast Property.
        /// </summary>
        [DefaultValue(false)]
        public bool LinearSimulcast
        {
            get { return CurrentP25TrunkSystemModel.LinearSimulcast; }
            set
            {
                CurrentP25TrunkSystemModel.LinearSimulcast = value;
                RaisePropertyChanged("LinearSimulcast");
                // Turning simulcast off with TDMACapable also false makes the
                // IsAdaptiveFilterEnabled getter force AdaptiveFilter false when the view re-reads
                // it.
                RaisePropertyChanged("IsAdaptiveFilterEnabled");
            }
        }

        /// <summary>
        /// TX Property.
        /// </summary>
        [DefaultValue(false)]
        public bool ConfirmedTX
        {
            get { return CurrentP25TrunkSystemModel.ConfirmedTX; }
            set
            {
                CurrentP25TrunkSystemModel.ConfirmedTX = value;
                RaisePropertyChanged("ConfirmedTX");

            }
        }

        /// <summary>
        /// AvoidFailsoft Property.
        /// </summary>
        [DefaultValue(false)]
        public bool VoidFailsoft
        {
            // The view-model name VoidFailsoft differs from the model member AvoidFailsoft. The
            // notification uses VoidFailsoft, the name bindings listen on.
            get { return CurrentP25TrunkSystemModel.AvoidFailsoft; }
            set
            {
                CurrentP25TrunkSystemModel.AvoidFailsoft = value;
                RaisePropertyChanged("VoidFailsoft");
            }
        }

        /// <summary>
        /// Stores / Displays the status if P25 System Scaneable Option is enabled or not, 
        /// </summary>
        [DefaultValue(false)]
        public bool RefreshProScanAdjacencyList
        {
            get { return CurrentP25TrunkSystemModel.RefreshProScanAdjacencyList; }
            set
            {
                CurrentP25TrunkSystemModel.RefreshProScanAdjacencyList = value;
                RaisePropertyChanged("RefreshProScanAdjacencyList");

            }
        }


         [DefaultValue(false)]
         public bool AdaptiveFilter
         {
             get
             {
                 return CurrentP25TrunkSystemModel.AdaptiveFilter;
             }
             set
             {
                 CurrentP25TrunkSystemModel.AdaptiveFilter = value;
                 // When _validationFlag is set, as IsAdaptiveFilterEnabled's getter does around
                 // its write, the change goes through NotifyOfPropertyChange instead of
                 // RaisePropertyChanged.
                 if (_validationFlag)
                     this.NotifyOfPropertyChange("AdaptiveFilter");
                 else
                     RaisePropertyChanged("AdaptiveFilter");
             }
         }
                


        /// <summary>
        /// Emergency Registration Property.
        /// </summary>
        [DefaultValue(false)]
        public bool EmergencyRegistration
        {
            get { return CurrentP25TrunkSystemModel.EmergencyRegistration; }
            set
            {
                CurrentP25TrunkSystemModel.EmergencyRegistration = value;
                RaisePropertyChanged("EmergencyRegistration");
            }
        }

        /// <summary>
        /// RadioUnitMonitor Registration Property.
        /// </summary>
        [DefaultValue(true)]
        public bool RadioUnitMonitor
        {
            get { return CurrentP25TrunkSystemModel.RadioUnitMonitor; }
            set
            {
                CurrentP25TrunkSystemModel.RadioUnitMonitor = value;
                RaisePropertyChanged("RadioUnitMonitor");
            }
        }


        /// <summary>
        /// InBand Alias Property.
        /// </summary>
        [DefaultValue(false)]
        public bool InBandAlias
        {
            get { return CurrentP25TrunkSystemModel.InBandAlias; }
            set
            {
                CurrentP25TrunkSystemModel.InBandAlias = value;
                RaisePropertyChanged("InBandAlias");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsAdaptiveFilterEnabled.
        /// </summary>
        public bool IsAdaptiveFilterEnabled
        {
            get
            {
                // Reading this property can change AdaptiveFilter. For example, with
                // LinearSimulcast false and TDMACapable false, the negated OR is true, so
                // AdaptiveFilter is forced false and false is returned. If either flag is true,
                // the filter is left alone and the result is true.
                if (!(CurrentP25TrunkSystemModel.LinearSimulcast || CurrentP25TrunkSystemModel.TDMACapable))
                {
                    // The flag is set around the write so the AdaptiveFilter setter takes its
                    // NotifyOfPropertyChange path. It is cleared again before returning, so later
                    // edits by the user take the RaisePropertyChanged path.
                    _validationFlag = true;
                    this.AdaptiveFilter = false;
                    _validationFlag = false;
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsTDMACapableEnabled.
        /// </summary>
        public bool IsTDMACapableEnabled
        {
            get
            {
                // The model value is compared with translated text, so the model holds the
                // displayed modulation label. The option is disabled only when the selection is
                // TDMA-only or both FDMA and TDMA and the active radio ID is an XL type. A radio
                // that is not XL with a TDMA selection still gets true.
                if ((CurrentP25TrunkSystemModel.SelectedControlChannelModulations == Translate.Translate("TDMAONLY").ToString() || CurrentP25TrunkSystemModel.SelectedControlChannelModulations == Translate.Translate("BOTHFDMAANDTDMA").ToString()) && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return false;
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsCheckGroup Radiobutton Property to Make decision b/w Group and TGWO
        /// </summary>
        public bool IsCheckGroup
        {
            get { return _isCheckGroup; }
            set
            {
                _isCheckGroup = value;
                // Setting true clears IsCheckChannel through its setter. That setter receives
                // false and so does not set IsCheckGroup back, which ends the recursion after one
                // step. Setting false leaves the other flag alone, so both can be false at once.
                if (value)
                    IsCheckChannel = false;
                RaisePropertyChanged("IsCheckGroup");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsCheckChannel Radiobutton Property to Make decision b/w Channel and TGWO
        /// </summary>
        public bool IsCheckChannel
        {
            get { return _isCheckChannel; }
            set
            {
                _isCheckChannel = value;
                // Mirrors IsCheckGroup: only a true value clears the other radio-button flag.
                if (value)
                    IsCheckGroup = false;
                RaisePropertyChanged("IsCheckChannel");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsLCDDisplayEnabled
        /// </summary>
        public bool IsLCDDisplayEnabled
        {
            get
            {
                // Each read works out the value again from the active radio ID and overwrites
                // _isLCDDisplayEnabled, so a value assigned through the setter is replaced on the
                // next read. Only the TranslatorXLP radio ID gives false.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.TranslatorXLP))
                {
                    _isLCDDisplayEnabled = false;
                }
                else
                {
                    _isLCDDisplayEnabled = true;
                }
                return _isLCDDisplayEnabled;
            }
            set
            {
                _isLCDDisplayEnabled = value;
                // Picks the notification method from _validationFlag in the same way as
                // AdaptiveFilter.
                if (_validationFlag)
                    this.NotifyOfPropertyChange("IsLCDDisplayEnabled");
                else
                    RaisePropertyChanged("IsLCDDisplayEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsPowerLevelEnabled property to handle the PowerLevel feature enable. These radios are using the Interrogation options only for this option.
        /// </summary>
        public bool IsPowerLevelEnabled
        {
            get
            {
                // Returns false for the two radio IDs in the comparison and true for every other
                // ID. No field is cached, so each read uses the current radio.
                return !((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 125) || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131));
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// LCDDisplayList property
        /// </summary>
        public List<string> LCDDisplayList
        {
            get
            {
                return _lCDDisplayList;
            }
            set
            {
                // Replaces the list without notifying, so bound views keep the old items until
                // another notification for LCDDisplayList is raised.
                _lCDDisplayList = value;
            }
        }

        /// <summary>
        /// SelectedLCDDisplay property
        /// </summary>
        [DefaultValue("Channel")]
        public string SelectedLCDDisplay
        {
            get
            {
                return CurrentP25TrunkSystemModel.SelectedLCDDisplay;
            }
            set
            {
                CurrentP25TrunkSystemModel.SelectedLCDDisplay = value;
                RaisePropertyChanged("SelectedLCDDisplay");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// ControlChannelModulationList
        /// </summary>
        public List<string> ControlChannelModulationList
        {
            get
            {
                return _controlChannelModulationList;
            }
            set
            {
                // Like LCDDisplayList, assigning a new list does not notify bindings.
                _controlChannelModulationList = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// SelectedControlChannelModulations
        /// </summary>
        public string SelectedControlChannelModulations
        {
            get
            {
                return CurrentP25TrunkSystemModel.SelectedControlChannelModulations;
            }
            set
            {
                CurrentP25TrunkSystemModel.SelectedControlChannelModulations = value;
                RaisePropertyChanged("SelectedControlChannelModulations");
                // IsTDMACapableEnabled depends on this text, so it is raised right after the model
                // is written. Its getter then reads the new selection.
                RaisePropertyChanged("IsTDMACapableEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsEditable property, Disable the Editable option for Gui
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                // These editability flags are plain stored values announced through
                // NotifyOfPropertyChange. Nothing in these getters works them out from other
                // state.
                this.NotifyOfPropertyChange("IsEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsTrunkSetEditable property, Disable the Editable option for Gui
        /// </summary>
        public bool IsTrunkSetEditable
        {
            get
            {
                return _isTrunkSetEditable;
            }
            set
            {
                _isTrunkSetEditable = value;
                this.NotifyOfPropertyChange("IsTrunkSetEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsIDENSetEditable property, Disable the Editable option for Gui
        /// </summary>
        public bool IsIDENSetEditable
        {
            get
            {
                return _isIdenSetEditable;
            }
            set
            {
                _isIdenSetEditable = value;
                this.NotifyOfPropertyChange("IsIDENSetEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsGroupSetEditable property, Disable the Editable option for Gui
        /// </summary>
        public bool IsGroupSetEditable
        {
            get
            {
                return _isGroupSetEditable;
            }
            set
            {
                _isGroupSetEditable = value;
                this.NotifyOfPropertyChange("IsGroupSetEditable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// IsConfirmedTXEnable
        /// </summary>
        public bool IsConfirmedTXEnable
        {
            get
            {
                // Like IsLCDDisplayEnabled, the getter works out the value again from the radio ID
                // on every read and overwrites the field. The TranslatorXLP and TranslatorP IDs
                // give false, and any other ID gives true.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.TranslatorXLP) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.TranslatorP))
                {
                    _isConfirmedTXEnable = true;
                }
                else
                {
                    _isConfirmedTXEnable = false;
                }
                return _isConfirmedTXEnable;
            }
            set
            {
                _isConfirmedTXEnable = value;
                // Uses _validationFlag to choose between NotifyOfPropertyChange and
                // RaisePropertyChanged, as the other enable-state setters do.
                if (_validationFlag)
                    this.NotifyOfPropertyChange("IsConfirmedTXEnable");
                else
                    RaisePropertyChanged("IsConfirmedTXEnable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assembly)]
        /// <summary>
        /// ShowConfirmedTXToolTip
        /// </summary>
        public string ShowConfirmedTXToolTip
        {
            get
            {
                // Builds a multi-line string from translated keys on each read, so a change of
                // language shows on the next read. The first key is a line on its own. After it,
                // the names follow two to a line, each followed by a comma, and the last name
                // stands alone. The leading empty string only starts the concatenation.
                return "" + Translate.Translate("Enfor").ToString() + "\n" + Translate.Translate("XG_15P").ToString() + ", " + Translate.Translate("XG_25P").ToString()
                    + ", \n" + Translate.Translate("XG_75P").ToString() + ", " + Translate.Translate("XG_75PE").ToString() + ", \n" + Translate.Translate("XG_25M").ToString()
                    + ", " + Translate.Translate("XG_75M").ToString() + ", \n" + Translate.Translate("ID_XL_Radio").ToString();
            }
        }

        #endregion class P25TrunkSystem   
    }
}
