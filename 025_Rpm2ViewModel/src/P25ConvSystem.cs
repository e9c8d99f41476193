/*
 * Wraps a P25 conventional system model as a Caliburn view model. One constructor adopts an
 * existing model; the other creates a new "P25C" system in the current personality. Both reset the
 * text-link defaults and dispose the base if setup throws. Chosen sets, call sets and networks are
 * kept in line with their collections through change handlers and aggregator messages, and a
 * chosen set registers its channel frequencies in the personality-wide unique frequency
 * collection. RefreshAAC turns the chosen network's privileges into IsEditable and
 * IsP25WANEditable and reruns when licenses change, and AddSetData flattens the system into an
 * ordered list of strings.
 */
using Caliburn.Micro;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Yaml.Serialization;

using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [DefaultMemberAttribute("Item")]
    public partial class P25ConvSystem : BaseSystem, IHandle<P25ConvSetViewModel>, IHandle<IndividualCallSet>, IHandle<P25NetworkViewModel>, IHandle<BaseSystem>, IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region declarations

        #region Private Fields

        /// <summary>
        /// Four octet strings of the text-link host address, octet 0 first. The RadioTxtLinkIPAddr
        /// properties keep this array in step with the model, and SetTextlinkHostIpAddr packs it
        /// into _ipAddr.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string[] _radioTxtLinkIPAddr;
        /// <summary>
        /// While true, several setters notify through NotifyOfPropertyChange instead of
        /// RaisePropertyChanged, and both unique-frequency helpers do nothing. The handlers raise
        /// it around reassignments that only re-bind the current selection.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool _validationFlag;
        private bool _isUnitRegEnabled;
        /// <summary>
        /// Holds whatever was last assigned through P25ConvSet or P25ConvSetData. That is either a
        /// P25ConvSetViewModel or a set model, so check its type before using it.
        /// </summary>
        private object _p25ConvSet;
        /// <summary>
        /// Written only by the BaseSet setter. The model-based constructor subscribes to set
        /// collections only when this is already non-null.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private RadioBandSplitDefinitionViewModel _radioBandSplitDefinitionViewModel = null;
        /// <summary>
        /// Holds the IndividualCallSet view model from ICallSet, or the IndividualCallSetModel kept
        /// by ICallSetData.
        /// </summary>
        private object _iCallSet;
        private P25NetworkViewModel _p25Wan;
        private EDataConfiguration _eDataConfig;
        private ObservableCollection<P25NetworkViewModel> _p25WanList;
        private ObservableCollection<Object> _eDataConfigurationsCollection;
        /// <summary>
        /// Packed 32-bit form of the text-link address with the first octet in the high byte;
        /// rebuilt from scratch by SetTextlinkHostIpAddr.
        /// </summary>
        private UInt32 _ipAddr = 0;
        private string _mdcid;
        private string _mdciddec;
        private string _formatedMDCID;
        private String _unitID;
        private List<string> _talkArndIndList;
        private List<string> _emerBehaviourList;
        private List<string> _eskList;
        private List<string> _encryptionList;
        private string _selectedEsk;
        private string _selectedTalkArndInd;
        private string _selectedEncryption;
        private string _selectedEmerBehaviour;
        private string _fneLid;
        private string _fneLidDec;
        private string _formatedFNELID;
        private string _timer;
        private string _systemDefaultKey;
        private bool _emergencyDisplay;
        private bool _emergencyAudio;
        private bool _dtmf;
        private bool _cgSel;
        private bool _confirmedTX;
        private bool _unitRegistration;
        private bool _isEditable;
        private bool _isP25WANEditable;
        private bool _isUseSysSecKeyEnabled;
        private bool _standard;
        private bool _legacySys;
        private List<string> _manufactureIDList;
        private string _selectedManufactureID;
        private bool _allowmsgsend;
        private bool _allowStdP25MsgRcv;
        private bool _allowAthuMsgRcv;
        private string _radioTxtLink;
        private string _radioTxtLinkUDPPort;
        private bool _applyToAllP25Sys;
        private bool _isSysDefKeyEnabled;
        private bool _isAllowAthuEnabled;
        private bool _isEDataConfigEditable;
        private bool _isEDataConfigEnabled;
        private List<string> _lCDDisplayList;
        private string _selectedLCDDisplay;
        private bool _useSystemKey;
        private bool _useSecurityKey;
        private static uint MDCID_MIN = 1;
        private static uint MDCID_MAX = 0xEFFF;
        /// <summary>
        /// Default text-link UDP port, written as text by SetDefaultValues.
        /// </summary>
        private static int _UDPPortVal = 1027;
        private static int _IPAddrVal = 0;
        /// <summary>
        /// Maps each translated encryption label to a flag. The constructor adds all four labels
        /// with true.
        /// </summary>
        private ObservableDictionary<String, bool> _encryptionSourceList;
        /// <summary>
        /// The model behind nearly every property. It is set once by a constructor and exposed
        /// read-only through CurrentP25ConvSystemModel.
        /// </summary>
        private RPM2_Model.P25ConvSystemModel _currentP25ConvSystemModel;

        #endregion Private Fields

        #region constructor

        /// <summary>
        /// Adopts an existing system model, which must be a P25ConvSystemModel; otherwise the
        /// as-cast leaves _currentP25ConvSystemModel null. Passthrough becomes true only after the
        /// last step, so if any earlier step throws, the finally block disposes the base before the
        /// exception propagates.
        /// </summary>
        public P25ConvSystem(RPM2_Model.SystemModel system)
            : base(system)
        {
            bool Passthrough = false;

            try
            {
                _currentP25ConvSystemModel = system as RPM2_Model.P25ConvSystemModel;

                _isEditable = true;
                // Must run before anything reads the octet array, because the RadioTxtLinkIPAddr
                // getters index into it.
                SetDefaultValues();
                // Collection and license subscriptions are made only when a BaseSetsViewModel was
                // already assigned; FinalizingCode removes the license handler on dispose.
                if ((_baseSetsViewModel) != null)
                {
                    _baseSetsViewModel.P25ConvSets.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
                    _baseSetsViewModel.IndividualCallSets.CollectionChanged += new NotifyCollectionChangedEventHandler(IcallSetsCollection_Changed);
                    AACUtility.Instance.LicensesChanged += AACLicensesChanged;
                }

                // Keys come from Translator, so EncryptionSourceList is culture-dependent, unlike
                // the fixed English strings in EncryptionList that SelectedEncryption compares
                // against.
                _encryptionSourceList = new ObservableDictionary<String, bool>();

                this._encryptionSourceList.Add(Translator.Translate.Translate("PrivateVoiceOptsUnencrypted").ToString(), true);
                this._encryptionSourceList.Add(Translator.Translate.Translate("PrivateVoiceOptsDES").ToString(), true);
                this._encryptionSourceList.Add(Translator.Translate.Translate("PrivateVoiceOptsAES").ToString(), true);
                this._encryptionSourceList.Add(Translator.Translate.Translate("PrivateVoiceOptsARC4").ToString(), true);

                // Manufacturer-ID and LCD-display option lists are built the same way in both
                // constructors.
                _manufactureIDList = new List<string>();
                _manufactureIDList.Add(Translator.Translate.Translate("Standard").ToString());
                _manufactureIDList.Add(Translator.Translate.Translate("LegSys").ToString());

                _lCDDisplayList = new List<string>();
                _lCDDisplayList.Add(Translator.Translate.Translate("Grp").ToString());
                _lCDDisplayList.Add(Translator.Translate.Translate("ChannelHeader").ToString());

                // Start with the network selector unlocked, then let RefreshAAC lock controls if
                // the chosen network's privileges call for it.
                LockAACControls(true);
                RefreshAAC();

                NotifyOfPropertyChange("EncryptionSourceList");

                NotifyOfPropertyChange("P25WanData");
                NotifyOfPropertyChange("KeystoreList");

                // Set last, after every step that could throw, just before Passthrough.
                Type = SystemType.P25CONVSYS;

                Passthrough = true;
            }
            finally
            {
                if (!Passthrough)
                {
                    base.Dispose(true);
                }

            }

        }

        #endregion constructor
        /// <summary>
        /// Constructor for P25ConvSystem model
        /// </summary>
        public P25ConvSystem()
        {
            // Unlike the model-based constructor, this one makes no collection or license
            // subscriptions and does not build EncryptionSourceList. The same Passthrough pattern
            // disposes the base if creation throws.
            bool Passthrough = false;

            try
            {
                // Creates and registers a new P25 conventional system model in the current
                // personality under the name "P25C".
                RPM2_Model.P25ConvSystemModel newSystem = CurrentPersonalityModel.AddSystem<RPM2_Model.P25ConvSystemModel>("P25C", false) as RPM2_Model.P25ConvSystemModel;

                _currentP25ConvSystemModel = newSystem;

                newSystem.CurrentPersonalityModel = null;
                // The new model becomes both the base class's system model and its current
                // element, so base members work on it.
                CurrentSystemModel = _currentP25ConvSystemModel;
                CurrentElement = _currentP25ConvSystemModel;

                _manufactureIDList = new List<string>();
                _manufactureIDList.Add(Translator.Translate.Translate("Standard").ToString());
                _manufactureIDList.Add(Translator.Translate.Translate("LegSys").ToString());

                _lCDDisplayList = new List<string>();
                _lCDDisplayList.Add(Translator.Translate.Translate("Grp").ToString());
                _lCDDisplayList.Add(Translator.Translate.Translate("ChannelHeader").ToString());

                // Runs after the lists are built; it resets only view-model fields, not the model.
                SetDefaultValues();

                Passthrough = true;
            }
            finally
            {
                if (!Passthrough)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Detaches the two subscriptions this instance can hold: the handler on the static
        /// AACUtility license event and the event aggregator. While the license handler stays
        /// attached, the AACUtility singleton keeps this instance reachable.
        /// </summary>
        private void FinalizingCode()
        {
            AACUtility.Instance.LicensesChanged -= AACLicensesChanged;
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// When disposing, the subscriptions are removed first. The base dispose sits in finally,
        /// so it still runs if unsubscribing throws. The finalizer path only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    FinalizingCode();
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

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Setting the Default Error
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {

            // Fills the shared error-panel descriptor for this system. The element label is a
            // fixed English string, there is no child object, and IsHidden is reported as the
            // ESK-secured state.
            _errorPanelFields.Element = "P25 Conventional System";
            _errorPanelFields.Name = this.Name;
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ESKSecuredError = IsHidden;
        }

        /// <summary>
        /// Add data from the P25 Conv. System's properties to the " _setData" List
        /// </summary>
        /// <param name="pSetData"></param>
        public override bool AddSetData(List<string> pSetData)
        {
            // Appends one value per column in a fixed order and returns true. A null list appends
            // nothing and returns false. Booleans are written as "TRUE" or "FALSE". The column
            // count depends on the active radio, so whatever reads this list must apply the same
            // radio checks.
            bool Passthrough = false;

            if (pSetData != null)
            {
                pSetData.Add(this.Name);
                pSetData.Add(Translator.Translate.Translate("P25CS").ToString());
                pSetData.Add(this.P25ConvSetName);
                pSetData.Add(this.UnitID);
                // MDCID gets an upper-case 0x prefix; a model value of "1a" is written as "0x1A".
                pSetData.Add(string.Format("0x{0}", this.MDCID.ToUpper()));
                pSetData.Add(this.SelectedCustomScanName);
                pSetData.Add(this.EDataConfigName);
                pSetData.Add(this.SelectedManufactureID);
                pSetData.Add(this.SelectedLCDDisplay);

                // Without a VA selection an empty column is written, so later columns keep their
                // positions.
                if (this.SelectedVA != null)
                {
                    pSetData.Add(this.SelectedVA.Name);
                }
                else
                {
                    pSetData.Add("");
                }
                if (this.BackLightLED == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (this.AlertTone == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(this.MobileRadioOption1);
                // Each delay column is present only for XL-type radios. For other radios each
                // option is followed directly by the next option.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.MobileOption1Delay);
                }
                pSetData.Add(this.MobileRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.MobileOption2Delay);
                }
                pSetData.Add(this.PortableRadioOption1);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.PortableOption1Delay);
                }
                pSetData.Add(this.PortableRadioOption2);
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    pSetData.Add(this.PortableOption2Delay);
                }
                pSetData.Add(this.PowerLevel);
                pSetData.Add(this.ICallSetName);

                // A null or empty long name becomes "" so the column is still present.
                if (!String.IsNullOrEmpty(this.LongName))
                {
                    pSetData.Add(this.LongName);
                }
                else
                {
                    pSetData.Add("");
                }

                pSetData.Add(this.SelectedEsk);

                // Same formatting as MDCID; the default "FFFFFC" is written as "0xFFFFFC".
                pSetData.Add(string.Format("0x{0}", this.FNELID.ToUpper()));
                pSetData.Add(this.SelectedEmerBehaviour);
                pSetData.Add(this.SelectedTalkArndInd);

                if (EmergencyDisplay == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (EmergencyAudio == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (CGSel == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (this.DTMF == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (this.ConfirmedTX == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (this.XLPClientVRMode == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(this.RadioTxtLinkIPAddr0 + "." + this.RadioTxtLinkIPAddr1 + "." + this.RadioTxtLinkIPAddr2 + "." + this.RadioTxtLinkIPAddr3);
                pSetData.Add(this.RadioTxtLinkUDPPort);
                pSetData.Add(this.SelectedEncryption);
                pSetData.Add(this.SystemDefaultKey);

                if (this.UnitRegistration == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                pSetData.Add(this.Timer);

                pSetData.Add(this.P25WanName);

                if (this.Allowmsgsend == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (this.AllowStdP25MsgRcv == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                if (this.AllowAthuMsgRcv == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }

                // Radios other than ID_XL200M_Radio, BDMS and LNXCCGW export the ten portable band
                // limits; those three export mobile limits instead.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200M_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.BDMS) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.LNXCCGW))
                {
                    pSetData.Add(this.Portable_VHFLow);
                    pSetData.Add(this.Portable_VHFHigh);
                    pSetData.Add(this.Portable_UHFLow);
                    pSetData.Add(this.Portable_UHFHigh);
                    pSetData.Add(this.Portable_700Low);
                    pSetData.Add(this.Portable_700High);
                    pSetData.Add(this.Portable_800Low);
                    pSetData.Add(this.Portable_800High);
                    pSetData.Add(this.Portable_900Low);
                    pSetData.Add(this.Portable_900High);
                }
                else
                {
                    pSetData.Add(this.Mobile_VHFLow);
                    pSetData.Add(this.Mobile_VHFHigh);
                    pSetData.Add(this.Mobile_UHFLow);
                    pSetData.Add(this.Mobile_UHFHigh);
                    pSetData.Add(this.Mobile_700Low);
                    pSetData.Add(this.Mobile_700High);
                    pSetData.Add(this.Mobile_800Low);
                    pSetData.Add(this.Mobile_800High);
                    // Only ID_XL200M_Radio supplies its own 900 band mobile limits. BDMS and
                    // LNXCCGW get the fixed texts "2" and "30", so every radio yields ten band
                    // columns.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200M_Radio))
                    {
                        pSetData.Add(this.Mobile_900Low);
                        pSetData.Add(this.Mobile_900High);
                    }
                    else
                    {
                        pSetData.Add("2");
                        pSetData.Add("30");
                    }
                }
                if (UseSystemKey == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                if (UseSecurityKey == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                // The position is 1-based within SystemsList: the third system there yields "3". A
                // system not yet in the list falls back to its Order.
                int pos = 1;
                if (CurrentPersonalityModel.SystemsList.Contains(CurrentP25ConvSystemModel))
                {
                    foreach (DataElementModel p25Sys in CurrentPersonalityModel.SystemsList)
                    {
                        if (p25Sys.Equals(CurrentP25ConvSystemModel))
                        {
                            pSetData.Add(Convert.ToString(pos));
                            break;
                        }
                        pos++;
                    }
                }
                else
                {
                    pSetData.Add(Convert.ToString(Order));
                }

                // The keystore is written by name, as resolved from KeystoreIndex by the
                // SelectedKeystore getter; that read also refreshes the keystore field error.
                pSetData.Add(Convert.ToString(SelectedKeystore));
                if (this.DataInhibit == true)
                {
                    pSetData.Add("TRUE");
                }
                else
                {
                    pSetData.Add("FALSE");
                }
                pSetData.Add(RTTRetries);
                pSetData.Add(ERTTRetries);


                Passthrough = true;
            }

            return Passthrough;
        }

        /// <summary>
        /// Reverses AddSetInfoToUniqueFreqColl for a set. Each channel's Tx and Rx frequency is
        /// removed under the same description text used when adding, the global-set frequency
        /// handler is detached, and the set's reference count drops by one. Null, set models and
        /// anything else that is not a P25ConvSetViewModel are ignored, as is any call while
        /// _validationFlag is set.
        /// </summary>
        public void RemoveSetInfoFromUniqueFreqColl(object set)
        {
            P25ConvSetViewModel localP25Conv = set as P25ConvSetViewModel;

            if (localP25Conv != null && _validationFlag == false)
            {
                foreach (P25ConvChannelViewModel p25ConvChannel in localP25Conv.P25ConvChannels)
                {
                    // The description has the form ",P25Conventional Set,<set name>,<channel
                    // order>,Tx Frequency" and is built the same way on the add side.
                    PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(p25ConvChannel.TxFreq), ",P25Conventional Set," + localP25Conv.Name + "," + p25ConvChannel.Order + ",Tx Frequency");
                    PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(p25ConvChannel.RxFreq), ",P25Conventional Set," + localP25Conv.Name + "," + p25ConvChannel.Order + ",Rx Frequency");
                    if (localP25Conv.IsGlobelSet == true)
                    {
                        p25ConvChannel.FrequencyChanged -= localP25Conv.FrequencyChanged;
                    }
                }
                // The decrement comes after the loop, mirroring the increment that comes before
                // the loop in AddSetInfoToUniqueFreqColl.
                localP25Conv.NoOfSystemRef--;
            }
        }
        /// <summary>
        /// Counts one more system referencing the set, then registers every channel's Tx and Rx
        /// frequency in the personality's unique frequency collection. A set named "Fire" with a
        /// channel of order 2 registers its Tx frequency as ",P25Conventional Set,Fire,2,Tx
        /// Frequency". For global sets, each channel's FrequencyChanged is also routed to the set's
        /// handler. The P25ConvSet and P25ConvSetData setters call this paired with
        /// RemoveSetInfoFromUniqueFreqColl.
        /// </summary>
        public void AddSetInfoToUniqueFreqColl(object set)
        {
            P25ConvSetViewModel localP25Conv = set as P25ConvSetViewModel;

            if (localP25Conv != null && _validationFlag == false)
            {
                localP25Conv.NoOfSystemRef++;
                foreach (P25ConvChannelViewModel p25ConvChannel in localP25Conv.P25ConvChannels)
                {
                    PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(p25ConvChannel.TxFreq), ",P25Conventional Set," + localP25Conv.Name + "," + p25ConvChannel.Order + ",Tx Frequency");
                    PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(p25ConvChannel.RxFreq), ",P25Conventional Set," + localP25Conv.Name + "," + p25ConvChannel.Order + ",Rx Frequency");
                    if (localP25Conv.IsGlobelSet == true)
                    {
                        p25ConvChannel.FrequencyChanged += localP25Conv.FrequencyChanged;
                    }
                }
            }

        }

        /// <summary>
        /// Resets only view-model fields: four "0" octets in a new array, the default port 1027 as
        /// text, and no set selection. It raises no notification, and the model's stored address
        /// and port stay as they are.
        /// </summary>
        public void SetDefaultValues()
        {


            _radioTxtLinkIPAddr = new string[4];
            _radioTxtLinkIPAddr[0] = 0.ToString();
            _radioTxtLinkIPAddr[1] = 0.ToString();
            _radioTxtLinkIPAddr[2] = 0.ToString();
            _radioTxtLinkIPAddr[3] = 0.ToString();
            _radioTxtLinkUDPPort = _UDPPortVal.ToString();
            _p25ConvSet = null;
        }


        /// <summary>
        /// Packs the four octet strings into _ipAddr with the first octet highest.
        /// "192","168","1","10" gives 192&lt;&lt;24 + 168&lt;&lt;16 + 1&lt;&lt;8 + 10 = 3232235786.
        /// Each string is converted through the local culture and truncated to int, and the byte
        /// cast keeps only the low eight bits, so "300" contributes 44.
        /// </summary>
        public void SetTextlinkHostIpAddr()
        {
            int _radioTxtLink0;
            int _radioTxtLink1;
            int _radioTxtLink2;
            int _radioTxtLink3;
            // Zeroed first because each case adds its shifted octet to the running value; without
            // this, repeated calls would add up.
            _ipAddr = 0;
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        _radioTxtLink0 = (int)Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[0]));
                        _ipAddr = (UInt32)((byte)_radioTxtLink0 << 24) + _ipAddr;
                        break;
                    case 1:
                        _radioTxtLink1 = (int)Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[1]));
                        _ipAddr = (UInt32)((byte)_radioTxtLink1 << 16) + _ipAddr;
                        break;
                    case 2:
                        _radioTxtLink2 = (int)Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[2]));
                        _ipAddr = (UInt32)((byte)_radioTxtLink2 << 8) + _ipAddr;
                        break;
                    case 3:
                        _radioTxtLink3 = (int)Convert.ToDouble(Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[3]));
                        _ipAddr = (UInt32)((byte)_radioTxtLink3 << 0) + _ipAddr;
                        break;
                }
            }
        }
        /// <summary>
        /// The argument goes straight to IsP25WANEditable: true leaves the network selector
        /// editable, false locks it.
        /// </summary>
        public void LockAACControls(bool lockControl)
        {
            IsP25WANEditable = lockControl;
        }
        /// <summary>
        /// Turns the chosen network's privileges into edit rights. No network, or a network with
        /// errors, leaves everything editable. Otherwise: without TX both flags are locked. With
        /// EDIT or ROAM the system stays editable, but the network selector stays editable only
        /// with ROAM. With DELETE alone both are locked. TX without EDIT, ROAM or DELETE leaves
        /// both flags as they were.
        /// </summary>
        public void RefreshAAC()
        {
            if (P25WanData == null)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else if (P25WanData.HasError == true)
            {
                IsEditable = true;
                LockAACControls(true);
            }
            else
            {
                AACUtility aacUtility = AACUtility.Instance;
                // WACN and system ID are converted from their hex-base form before the privilege
                // lookups.
                String wacn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.WacnHexBase);
                String sid = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.SystemIDHexBase);

                if (!aacUtility.CheckP25NetworkPrivilege(wacn, sid, P25NetworkPrivilege.TX_P25_NETWORK))
                {
                    IsEditable = false;
                    LockAACControls(false);
                }
                else if (aacUtility.CheckP25NetworkPrivilege(wacn, sid, P25NetworkPrivilege.EDIT_P25_NETWORK) || aacUtility.CheckP25NetworkPrivilege(wacn, sid, P25NetworkPrivilege.ROAM_P25_NETWORK))
                {
                    IsEditable = true;
                    LockAACControls(true);
                    // Reached with EDIT, ROAM or both; TX plus EDIT without ROAM gives IsEditable
                    // true and IsP25WANEditable false.
                    if (!aacUtility.CheckP25NetworkPrivilege(wacn, sid, P25NetworkPrivilege.ROAM_P25_NETWORK))
                    {
                        IsP25WANEditable = false;
                    }
                }
                else if (aacUtility.CheckP25NetworkPrivilege(wacn, sid, P25NetworkPrivilege.DELETE_P25_NETWORK))
                {
                    IsEditable = false;
                    LockAACControls(false);
                    IsP25WANEditable = false;
                }
            }
        }
        /// <summary>
        /// Points the static PersonalityDistributor._currentPersViewModel at the personality of
        /// this view model's aggregator while RefreshAAC runs, then restores the previous value.
        /// _eventAggregator must be an RPMEventAggregator, because the as-cast is dereferenced
        /// directly.
        /// </summary>
        public void AACLicensesChanged(object sender, System.EventArgs e)
        {
            PersonalityViewModel perViewModel = PersonalityDistributor._currentPersViewModel;
            PersonalityDistributor._currentPersViewModel = (_eventAggregator as RPMEventAggregator).CurrentPersonalityViewModel as PersonalityViewModel;
            RefreshAAC();
            PersonalityDistributor._currentPersViewModel = perViewModel;
        }

        #endregion Public methods

    };


}
