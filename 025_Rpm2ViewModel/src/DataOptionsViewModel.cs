/*
 * Binds a data-options page to a DataOptionsModel. Nearly every property reads its value from the
 * model, caches it in a backing field, and raises change notifications so bound views and
 * dependent flags refresh. Radio-dependent flags compare the active band split's RadioID against
 * fixed lists to decide what a view shows, and tooltip properties join translated text. Several
 * getters and setters also set DisableIPServices, Parity and Baud, so the order in which
 * MDTDataEnable, PPPSlip, IsDI, IsDNP3 and IsSerialTunneling are read or set decides the final
 * serial and IP-service state. Separate sections keep a DNP3 route list and a serial-tunnel table,
 * each capped at 64, in step with the model's lists and renumber them after changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Yaml.Serialization;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Reflection;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using static RPM2_Utilities.Translator;


namespace RPM2_ViewModel
{
     
    /// <summary>
    /// Page view model for data options. It derives from ErrorModelBase, whose Dispose and
    /// _errorPanelFields it uses. Through the two Caliburn.Micro IHandle interfaces, the event
    /// aggregator delivers band-split and scan-option messages to the Handle methods below.
    /// </summary>
    [DefaultMember("Item")]
    public class DataOptionsViewModel : ErrorModelBase,  IHandle<ScanOptionsViewModel>, IHandle< AddedRadioBandSplitDefinitionsViewModel>
    {
        #region _Members
        /// <summary>
        /// Upper bound on DNP3 routes. MaxDNP3RoutesReached compares the cached route collection's
        /// count against it, so adding stops once 64 view models are held.
        /// </summary>
        private readonly int MAX_NUM_DNP3_ROUTES = 64;
        /// <summary>
        /// Upper bound on serial-tunnel rows. CanAddSTEntries allows an add while the view
        /// collection has fewer than 64 rows, so a table at 63 can take one more and a table at 64
        /// cannot.
        /// </summary>
        private readonly int MAX_NUM_SERIAL_TUNNEL_ENTRIES = 64;
        /// <summary>
        /// Most string and bool fields below are caches. Each property getter copies the model's
        /// current value into its field and each setter writes both, so a field holds whatever was
        /// last read or written through its property.
        /// </summary>
        private String _p25DataRetryTimer;
        string _protocol;
        string _inbandgps;
        string _holdOffTimer;
        string _baud;
        string _proFileUDP;
        string _radioTextLinkUDP;
        string _numberOfRetries;
        string _retryTimeout;
        string _transmitDataLockout;
        string _receiveDataLockout;
        string _accessPointName;
        string _radioIPAdd0;
        string _radioIPAdd1;
        string _radioIPAdd2;
        string _radioIPAdd3;
        string _tier2IPAdd0;
        string _tier2IPAdd1;
        string _tier2IPAdd2;
        string _tier2IPAdd3;
        string _serviceAdd0;
        string _serviceAdd1;
        string _serviceAdd2;
        string _serviceAdd3;
        string _mDTAdd0;
        string _mDTAdd1;
        string _mDTAdd2;
        string _mDTAdd3;
        string _gPSService;
        string _askResponseTimeout;
        string _maxFrameRepeates;
        string _maxFrameRetries;
        string _dataReponsetimeOut;
        string _uDPservices;
        string _tier2GPSUDPPort;
        bool _isvisibledi;
        bool _isvisiblegps;
        bool _cSSEnabled;
        bool _pTTReceiveData;
        bool _pTTTransmitData;
        bool _transmitOvrdRxGrpCall;
        bool _useStaticIPAddress;
        bool _mDTDataEnable;
        bool _stopBitsTwo;
        bool _stopBitsOne;
        bool _bitsPerCharEight;
        bool _bitsPerCharSeven;
        bool _gPSEnabled;
        bool _tier2Registration;
        bool _leaveDataChannelForSelectedGroupOnly;
        bool _isDCSEnable;
        bool _isBren;
        bool _isdataonly;
        bool _isenhanceddi;
        bool _isHostRadio;
        bool _isDI;
        bool _isDNP3;
        bool _dynamicDNP3;
        string _parity;
        /// <summary>
        /// View models wrapping the model's DNP3 routes. The collection is rebuilt from the model
        /// on every DNP3Routes read, and its count drives MaxDNP3RoutesReached and HasDNP3Routes.
        /// </summary>
        private ObservableCollection<DNP3RouteViewModel> _dnp3Routes;
        /// <summary>
        /// Routes the user has selected. The selection is cleared when MDT data or DNP3 is turned
        /// off, and after a delete.
        /// </summary>
        private ObservableCollection<DNP3RouteViewModel> _selectedRoutes;
        /// <summary>
        /// Per-instance group names with a random suffix, exposed to the view through
        /// DataInterfacesGroupName and DNP3RouteGroupName.
        /// </summary>
        private string _dataInterfacesGroupName;
        private string _dnp3RouteGroupName;
        /// <summary>
        /// Serial-tunnel rows shown in the view. ReorderSTTable keeps this collection in step with
        /// the model's STTableList.
        /// </summary>
        private ObservableCollection<STTableViewModel> _stTableEntries;
        private ObservableCollection<STTableViewModel> _selectedSTTableEntries;
        bool _powerupStarton;
        bool _pPPSlip;
        bool _noHeadDataonly;
        /// <summary>
        /// Set by the Protocol getter and setter. It is true only for the two SNDCP versions.
        /// </summary>
        bool _isProtocolEnable;
        bool _isparity;
        /// <summary>
        /// Held only in this view model, not in the model. PPPSlip, IsDNP3, IsSerialTunneling, IsDI
        /// and MDTDataEnable recompute it while being read or set, and it gates the service and MDT
        /// address checks.
        /// </summary>
        bool _disableipServices;
        bool _isxg15RadioSupported;
        /// <summary>
        /// True when IsUdpPortsUnique found two of the three UDP ports equal.
        /// </summary>
        bool _isPortsUnique;
        /// <summary>
        /// True when the radio IP address equals an enabled keystore's KMF address, as set by
        /// RadioKmfIpUnique.
        /// </summary>
        bool _isRadioKmfIpUnique;
        #endregion
        #region _Properties
        /// <summary>
        /// The backing model that every property reads and writes. It is internal so other types in
        /// the assembly can reach it; public access goes through the read-only
        /// CurrentDataOptionsModel.
        /// </summary>
        internal DataOptionsModel _currentDataOptionsModel;
        #endregion
        #region Constructor

        /// <summary>
        /// Wraps the personality's existing data-options model and builds the serial-tunnel and
        /// DNP3 route view-model collections from it.
        /// </summary>
        public DataOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // Set to true only after every step succeeds. If any step throws, the finally block
            // disposes the base part while the exception still propagates, so a half-built
            // instance does not hold base resources.
            bool constructed = false;
            try
            {
                // The lookup must return a model, because ReorderSTTable and the route loop below
                // read its lists straight away.
                _currentDataOptionsModel = options.GetOption<DataOptionsModel>(ViewModelEnum.DATA_OPTIONS);
                _isPortsUnique = false;
                _isRadioKmfIpUnique = false;
                
                // All four collections must exist before ReorderSTTable runs, since it clears and
                // fills _stTableEntries.
                this._selectedRoutes = new ObservableCollection<DNP3RouteViewModel>();
                _dnp3Routes = new ObservableCollection<DNP3RouteViewModel>();
                this._stTableEntries = new ObservableCollection<STTableViewModel> ();
                this._selectedSTTableEntries = new ObservableCollection<STTableViewModel>();
                
                // With a non-empty model table and an empty view collection the counts differ, so
                // this creates one STTableViewModel per model row, numbered 1, 2, 3 and so on. A
                // null or empty model table leaves the collection empty.
                this.ReorderSTTable();
                
                // A null route list is skipped, which leaves the route collection empty.
                if (this._currentDataOptionsModel.DNP3Routes != null)
                {
                    foreach (var item in this._currentDataOptionsModel.DNP3Routes)
                    {
                        this._dnp3Routes.Add(new DNP3RouteViewModel(item));
                    }
                }
                // Two draws from one Random give the two group names different suffixes, which
                // makes it unlikely that two open instances share a group name.
                Random generator = new Random();
                this._dataInterfacesGroupName = "dataInterfacesGroup" + generator.Next();
                this._dnp3RouteGroupName = "dnp3RoutesGroup" + generator.Next();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // Reached only when construction failed part way.
                    base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// Builds a detached instance around a freshly created model rather than one taken from a
        /// personality. It neither loads DNP3 routes nor calls ReorderSTTable, so both collections
        /// start empty.
        /// </summary>
        public DataOptionsViewModel()
        {
            bool constructed = false;
            try
            {
                // CreateOption makes a new model. Clearing its CurrentPersonalityModel keeps it
                // detached, and CurrentElement points the base class at it.
                _currentDataOptionsModel = CurrentPersonalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.DATA_OPTIONS);
                _currentDataOptionsModel.CurrentPersonalityModel = null;
                this.CurrentElement = _currentDataOptionsModel;
                this._selectedRoutes = new ObservableCollection<DNP3RouteViewModel>();
                this._dnp3Routes = new ObservableCollection<DNP3RouteViewModel>();
                this._stTableEntries = new ObservableCollection<STTableViewModel>();
                this._selectedSTTableEntries = new ObservableCollection<STTableViewModel>();
                
                Random generator = new Random();
                this._dataInterfacesGroupName = "dataInterfacesGroup" + generator.Next();
                this._dnp3RouteGroupName = "dnp3RoutesGroup" + generator.Next();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }

        }
        #endregion

        /// <summary>
        /// Removes this instance from the event aggregator so the Handle methods stop receiving
        /// messages. Dispose calls it.
        /// </summary>
        private void UnsubscribeEvents()
        {
            this._eventAggregator.Unsubscribe(this);
        }
        #region Event Handlers
        /// <summary>
        /// Fills the shared error-panel fields so that errors raised here are attributed to this
        /// page as a whole, with an empty child GUID and no child object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Data Options";
            _errorPanelFields.Name = "Data Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        /// <summary>
        /// A band-split change can change the active radio. The model's business rules are re-run,
        /// and every radio-dependent support and visibility flag is re-raised so views query them
        /// again against the new RadioID.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            if (this.CurrentDataOptionsModel != null)
            {
                this.CurrentDataOptionsModel.RunBusinessRule();
            }
            this.RaisePropertyChanged("IsDiSupported");
            this.RaisePropertyChanged("IsVisibleDi");
            this.RaisePropertyChanged("IsDNP3Supported");
            this.RaisePropertyChanged("IsVisibleDNP3");
            this.NotifyOfPropertyChange("IsSTSupported");
            this.NotifyOfPropertyChange("IsVisibleST");
            this.RaisePropertyChanged("IsxgadioSupportedforNoHeadData");
            this.RaisePropertyChanged("IsVidaProvisioningUdpPortEnable");// RPM2 - 3008
            this.RaisePropertyChanged("Isxg15RadioSupported");
            this.RaisePropertyChanged("IsUnityAndXLPortMobileType");
            this.RaisePropertyChanged("IsXLRadioType");
        }

        /// <summary>
        /// Re-validates a lockout only when the scan options carry a value that differs from this
        /// page's cached one. For example, if the cached transmit lockout is "0" and the message
        /// holds "5", TransmitDataLockout is re-raised so its bound validation runs again.
        /// </summary>
        public virtual void Handle(ScanOptionsViewModel message)
        {
            if (message.TxDataLockout != this._transmitDataLockout)
            {
                ValidateTransmitDataLockout();
            }
            if (message.RxDataLockout != this._receiveDataLockout)
            {
                ValidateReceiveDataLockout();
            }
        }
        #endregion

        #region Localization Members

        /// <summary>
        /// Fixed choices for Protocol, each of which the Protocol setter recognises and stores as
        /// its own value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ProtocolList
        {
            get
            {
                List<string> ProtocolList = new List<string>();
                ProtocolList.Add("SCEP");
                ProtocolList.Add("SNDCP v1.0");
                ProtocolList.Add("SNDCP v2.0");
                return ProtocolList;
            }
        }
        /// <summary>
        /// Fixed choices for InbandGps. The setter stores whichever string is selected without
        /// checking it against this list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> InbandGpsList
        {
            get
            {
                List<string> list = new List<string>();
                list.Add("DISABLED");
                list.Add("PTT");
                list.Add("EMERGENCY");
                return list;
            }
        }

        /// <summary>
        /// Builds the hold-off timer choices from 0.0 to 15.5 in steps of 0.5, which gives 32
        /// strings.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> HoldOffTimerList
        {
            get
            {

                List<string> holftimer = new List<string>();
                string str;
                float x = 0;
                do
                {
                    // Invariant culture keeps the decimal separator a period in any locale. Whole
                    // values format without a fraction, so 1 becomes "1" and then "1.0", while 1.5
                    // stays "1.5".
                    str = ((float)x).ToString(CultureInfo.InvariantCulture);
                    if (!str.Contains("."))
                        str += ".0";

                    holftimer.Add(str);
                    // Steps of 0.5 are exact in binary floating point, so repeated addition lands
                    // on 15.5 exactly and the last pass adds "15.5" before x reaches 16.
                    x = (float)x + 0.5F;
                } while (x <= 15.5F);
                return holftimer;
            }
        }

        /// <summary>
        /// Doubles from 600 while the value stays at or under 38400, giving 600, 1200, 2400, 4800,
        /// 9600, 19200 and 38400.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> BaudList
        {
            get
            {
                List<string> options = new List<string>();
                int x = 600;

                do
                {
                    options.Add(x.ToString());
                    // Shifting left by one doubles the rate.
                    x = x << 1;
                } while (x <= 38400);
                return options;
            }
        }

        /// <summary>
        /// Parity choices. The Parity property accepts any string, and the MDTDataEnable, PPPSlip
        /// and IsDI paths force it to None or Even.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> PardList
        {
            get
            {
                List<string> parities = new List<string>();
                parities.Add("None");
                parities.Add("Even");
                parities.Add("Odd");
                return parities;
            }
        }


        /// <summary>
        /// True when the active band split's RadioID equals one of the listed Radios values. Each
        /// similar property below keeps its own list, so supporting a new radio means editing each
        /// list on its own.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioSupported
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL5000_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_BACKSLLOT_XTL1500_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_DESKSET_XTL1500_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS1500_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS500_700)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_800)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_MTS2000_VHF)
                   || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL100M_VHF)) ? true : false;
            }
        }
        /// <summary>
        /// The same kind of RadioID test, run against this property's own list of Radios values.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isxg15RadioSupported
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_BACKSLLOT_XTL1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_MTS2000_VHF)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_800)) ? true : false;
            }
            set
            {
                this._isxg15RadioSupported = value;                
                this.RaisePropertyChanged("Isxg15RadioSupported");
            }
        }
        /// <summary>
        /// Like IsRadioSupported, but tested against a shorter list of Radios values.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isxg15ExceptRadioSupported
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL5000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_BACKSLLOT_XTL1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_DESKSET_XTL1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_800)) ? true : false);
            }
        }
        /// <summary>
        /// True for a single Radios value only.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsxgRadioSupported
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XG100M_VHF)) ? true : false;
            }
        }

        /// <summary>
        /// The same list as Isxg15ExceptRadioSupported, with one more Radios value added.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExcept100and15RadioSupported
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL5000_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_BACKSLLOT_XTL1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_DESKSET_XTL1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS1500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS500_700)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_800)
                     || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_MTS2000_VHF)) ? true : false;
            }
        }

        /// <summary>
        /// Builds the tooltip by joining translated labels with commas and line breaks. The line
        /// breaks decide where the tooltip text wraps.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P").ToString() +
                       ", " +
                       Translate.Translate("XG_25P").ToString() + ", \n" +
                       Translate.Translate("XG_75P").ToString() +
                       ", " +
                       Translate.Translate("XG_75PE").ToString() +
                       ", \n" +
                       Translate.Translate("XG_25M").ToString() +
                       ", " +
                       Translate.Translate("XG_75M").ToString() + ", " +
                       Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }
        /// <summary>
        /// This and the other single-key tooltips below each return one translated resource string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowToolTip
        {
            get
            {
                return Translate.Translate("ShowDIToolTip").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowDCSToolTip
        {
            get
            {
                return Translate.Translate("DCSToolTip").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowProtoclToolTip
        {
            get
            {
                return Translate.Translate("protocolToolTip").ToString();
            }
        }

        /// <summary>
        /// Same joining pattern as ShowXGRadioToolTip, using a different set and order of labels.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGBrenRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                     Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                     Translate.Translate("XG_25P").ToString() + ", \n" +
                       Translate.Translate("XG_75P").ToString() + ", " +
                       Translate.Translate("XG_75PE").ToString() + ", \n" +
                       Translate.Translate("XG_25M").ToString() + ", " +
                       Translate.Translate("XG_15P").ToString() + ", " +
                       Translate.Translate("XG_75M").ToString() + ", " +
                       Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMDTToolTip
        {
            get
            {
                return Translate.Translate("MDToolTip").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMDTToolTipDI
        {
            get
            {
                return Translate.Translate("MDToolTipDI").ToString();
            }
        }
        public string ShowMDTToolTipDNP3
        {
            get
            {
                return Translate.Translate("MDToolTipDNP3").ToString();
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowMDTToolTipPPI
        {
            get
            {
                return Translate.Translate("MDToolTipPPPSlip").ToString();
            }
        }
        /// <summary>
        /// The labels here are joined with a comma and no space, unlike the other tooltips.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowExceptUnityRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P").ToString() +
                       "," +
                       Translate.Translate("XG_25P").ToString() + ", \n" +
                       Translate.Translate("XG_75P").ToString() +
                       "," +
                       Translate.Translate("XG_75PE").ToString();
            }
        }

       
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowGpsandMDTDToolTip
        {
            get
            {
                return Translate.Translate("GpsandMDTDatalToolTip").ToString();
            }
        }
        /// <summary>
        /// The text comes from a bRule method rather than from translation keys used here.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowAllXGExceptXL200P
        {
            get
            {
                return bRule.AllXGandDaytonaExceptXG15Pandxl200ptooltip();
            }
        }

        /// <summary>
        /// True only when the radio is not the one IsUnity matches and MDT data is enabled. The
        /// MDTDataEnable setter re-raises this flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsParityEnabled
        {
            get
            {
                return (!IsUnity && MDTDataEnable) ? true : false;
            }
        }        
        /// <summary>
        /// The numeric text fields that follow share one pattern: the setter turns an empty string
        /// into "0" before storing, so clearing the box stores 0, while a null value passes through
        /// unchanged. Values are not range-checked here.
        /// </summary>
        [DefaultValue("3")]
        public string MaxFrameRetries
        {
            get
            {
                string _maxFrameRetries = this.CurrentDataOptionsModel.MaxFrameRetries;
                this._maxFrameRetries = _maxFrameRetries;
                return _maxFrameRetries;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._maxFrameRetries = str;
                this.CurrentDataOptionsModel.MaxFrameRetries = str;
                this.RaisePropertyChanged("MaxFrameRetries");
            }
        }
        /// <summary>
        /// The Tier 2 and radio IP octets treat both null and empty as "0". Each change also
        /// re-raises the matching HasErrors flag, which reads the cached octet fields that this
        /// setter updates.
        /// </summary>
        [DefaultValue("0")]
        public string Tier2IPAdd0
        {
            get
            {
                string tier2IPAdd0 = this.CurrentDataOptionsModel.Tier2IPAdd0;
                this._tier2IPAdd0 = tier2IPAdd0;
                return tier2IPAdd0;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._tier2IPAdd0 = value;
                this.CurrentDataOptionsModel.Tier2IPAdd0 = value;
                this.RaisePropertyChanged("Tier2IPAdd0");
                this.NotifyOfPropertyChange("Tier2IPAddrHasErrors");
            }
        }
        [DefaultValue("0")]
        public string Tier2IPAdd1
        {
            get
            {
                string tier2IPAdd1 = this.CurrentDataOptionsModel.Tier2IPAdd1;
                this._tier2IPAdd1 = tier2IPAdd1;
                return tier2IPAdd1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._tier2IPAdd1 = value;
                this.CurrentDataOptionsModel.Tier2IPAdd1 = value;
                this.RaisePropertyChanged("Tier2IPAdd1");
                this.NotifyOfPropertyChange("Tier2IPAddrHasErrors");
            }
        }
        [DefaultValue("0")]
        public string Tier2IPAdd2
        {
            get
            {
                string tier2IPAdd2 = this.CurrentDataOptionsModel.Tier2IPAdd2;
                this._tier2IPAdd2 = tier2IPAdd2;
                return tier2IPAdd2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._tier2IPAdd2 = value;
                this.CurrentDataOptionsModel.Tier2IPAdd2 = value;
                this.RaisePropertyChanged("Tier2IPAdd2");
                this.NotifyOfPropertyChange("Tier2IPAddrHasErrors");
            }
        }
        [DefaultValue("0")]
        public string Tier2IPAdd3
        {
            get
            {
                string tier2IPAdd3 = this.CurrentDataOptionsModel.Tier2IPAdd3;
                this._tier2IPAdd3 = tier2IPAdd3;
                return tier2IPAdd3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._tier2IPAdd3 = value;
                this.CurrentDataOptionsModel.Tier2IPAdd3 = value;
                this.RaisePropertyChanged("Tier2IPAdd3");
                this.NotifyOfPropertyChange("Tier2IPAddrHasErrors");
            }
        }

        /// <summary>
        /// Registration decides whether Tier2IPAddrHasErrors checks the Tier 2 octets at all, so
        /// that flag is re-raised whenever registration is toggled.
        /// </summary>
        [DefaultValue(false)]
        public bool Tier2Registration
        {
            get
            {
                bool tier2Registration = CurrentDataOptionsModel.Tier2Registration;
                _tier2Registration = tier2Registration;
                return tier2Registration;
            }
            set
            {
                this._tier2Registration = value;
                this.CurrentDataOptionsModel.Tier2Registration = value;
                this.RaisePropertyChanged("Tier2Registration");
                this.NotifyOfPropertyChange("Tier2IPAddrHasErrors");
            }
        }



        [DefaultValue("3")]
        public string MaxFrameRepeates
        {
            get
            {
                string _maxFrameRepeates = this.CurrentDataOptionsModel.MaxFrameRepeates;
                this._maxFrameRepeates = _maxFrameRepeates;
                return _maxFrameRepeates;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._maxFrameRepeates = str;
                this.CurrentDataOptionsModel.MaxFrameRepeates = str;
                this.RaisePropertyChanged("MaxFrameRepeates");
            }
        }


        [DefaultValue("1000")]
        public string AskResponseTimeout
        {
            get
            {
                string _askResponseTimeout = this.CurrentDataOptionsModel.AskResponseTimeout;
                this._askResponseTimeout = _askResponseTimeout;
                return _askResponseTimeout;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._askResponseTimeout = str;
                this.CurrentDataOptionsModel.AskResponseTimeout = str;
                this.RaisePropertyChanged("AskResponseTimeout");
            }
        }

        [DefaultValue("8000")]
        public string DataReponsetimeOut
        {
            get
            {
                string _dataReponsetimeOut = this.CurrentDataOptionsModel.DataReponsetimeOut;
                this._dataReponsetimeOut = _dataReponsetimeOut;
                return _dataReponsetimeOut;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._dataReponsetimeOut = str;
                this.CurrentDataOptionsModel.DataReponsetimeOut = str;
                this.RaisePropertyChanged("DataReponsetimeOut");
            }
        }


        /// <summary>
        /// Reading this also refreshes _protocol and _isProtocolEnable. IsProtocolSNDCP and
        /// IsProtocolEnable therefore depend on this getter or the setter having run.
        /// </summary>
        [DefaultValue("SCEP")]
        public string Protocol
        {
            get
            {
                string item = this.CurrentDataOptionsModel.SelectedProtocol;
                this._protocol = item;
                // Either SNDCP version enables the SNDCP-specific fields.
                if (_protocol == "SNDCP v2.0" || _protocol == "SNDCP v1.0" )
                {
                    this._isProtocolEnable = true;                    
                    NotifyOfPropertyChange("HoldOffTimer ");
                    NotifyOfPropertyChange("AccessPointName ");
                    NotifyOfPropertyChange("UseStaticIPAddress ");
                   
                }
                else
                {
                    this._isProtocolEnable = false;
                }
                return item;
            }
            // Normalises the input. "SCEP" is kept, "SNDCP v0.1" and "SNDCP v1.0" both store
            // "SNDCP v1.0", and any other value, including "SNDCP v2.0" or null, stores "SNDCP
            // v2.0".
            set
            {
                if (value == "SCEP")
                {
                    this._protocol = "SCEP";
                }
                else if(value == "SNDCP v0.1" || value== "SNDCP v1.0")
                {
                    this._protocol = "SNDCP v1.0";
                }
                else
                {
                    this._protocol = "SNDCP v2.0";
                }
               
                this.CurrentDataOptionsModel.SelectedProtocol = this._protocol;
                // The enable flag is decided from the incoming value, not the normalised one, so
                // it is true only when the value is exactly "SNDCP v1.0" or "SNDCP v2.0".
                if (value == "SNDCP v1.0" || value == "SNDCP v2.0") 
                {
                    this._isProtocolEnable = true;                         
                    RaisePropertyChanged("HoldOffTimer ");
                    RaisePropertyChanged("AccessPointName ");
                    RaisePropertyChanged("UseStaticIPAddress ");
                }
                else
                {
                    this._isProtocolEnable = false;
                }
                // IsProtocolSNDCP reads the _protocol set above, and IsProtocolSNDCPInfo is its
                // negation, so both are re-raised with the protocol.
                this.RaisePropertyChanged("Protocol");
                this.RaisePropertyChanged("IsProtocolEnable");
                this.NotifyOfPropertyChange("IsProtocolSNDCP");
                this.NotifyOfPropertyChange("IsProtocolSNDCPInfo");
            }
        }
        /// <summary>
        /// Same empty-to-zero rule as the other numeric fields.
        /// </summary>
        [DefaultValue("5")]
        public string GPSService
        {
            get
            {
                string _gPSService = this.CurrentDataOptionsModel.GPSService;
                this._gPSService = _gPSService;
                return _gPSService;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._gPSService = str;
                this.CurrentDataOptionsModel.GPSService = str;
                this.RaisePropertyChanged("GPSService");
            }
        }


        /// <summary>
        /// Stores the selected InbandGps string as given.
        /// </summary>
        [DefaultValue("DISABLED")]
        public string InbandGps
        {
            get
            {
                string item = this.CurrentDataOptionsModel.SelectedInbandGps;
                this._inbandgps = item;
                return item;
            }
            set
            {
                this._inbandgps = value;
                this.CurrentDataOptionsModel.SelectedInbandGps = this._inbandgps;
                this.RaisePropertyChanged("InbandGps");
            }
        }

        /// <summary>
        /// A plain pass-through to the model. It has no empty-to-zero step and is not part of the
        /// UDP duplicate check that the other three ports run.
        /// </summary>
        [DefaultValue("11808")]
        public string VidaProvisioningUdpPort
        {
            get
            {
                return this.CurrentDataOptionsModel.VidaProvisioningUdpPort;
            }
            set
            {
                this.CurrentDataOptionsModel.VidaProvisioningUdpPort = value;
                this.RaisePropertyChanged("VidaProvisioningUdpPort");
            }
        }
        /// <summary>
        /// Enabled only for radio IDs that CommonFunctionalities.IsXLType accepts.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVidaProvisioningUdpPortEnable
        {
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowVidaProvisioningUdpPortTooltip
        {
            get
            {
                return bRule.XL185RadioTooltip();
            }
        }


        /// <summary>
        /// Stores the string chosen from HoldOffTimerList without converting it.
        /// </summary>
        [DefaultValue("2.0")]
        public string HoldOffTimer
        {
            get
            {
                string _holdOffTimer = CurrentDataOptionsModel.HoldOffTimer;
                this._holdOffTimer = _holdOffTimer;
                return _holdOffTimer;
            }
            set
            {
                this._holdOffTimer = value;
                this.CurrentDataOptionsModel.HoldOffTimer = this._holdOffTimer;
                this.RaisePropertyChanged("HoldOffTimer");
            }
        }

        /// <summary>
        /// Other setters also force this value. Turning MDT data on and turning PPPSlip on both set
        /// 19200, and IsDI sets 9600 while DI is on.
        /// </summary>
        [DefaultValue("19200")]
        public string Baud
        {
            get
            {
                string _baud = this.CurrentDataOptionsModel.Baud;
                this._baud = _baud;
                return _baud;
            }
            set
            {
                this._baud = value;
                this.CurrentDataOptionsModel.Baud = this._baud;
                this.RaisePropertyChanged("Baud");
            }
        }

        /// <summary>
        /// After storing, this checks whether the model reports an error for this port. Only when
        /// it reports none are the three UDP ports compared; UdpPortsUnique then ends true if any
        /// two match, and false otherwise.
        /// </summary>
        [DefaultValue("1025")]
        public string ProFileUDP
        {
            get
            {
                string _proFileUDP = this.CurrentDataOptionsModel.ProFileUDP;
                this._proFileUDP = _proFileUDP;
                return _proFileUDP;
            }
            set
            {
                this._proFileUDP = value;
                this.CurrentDataOptionsModel.ProFileUDP = this._proFileUDP;
                // HasPropertyError returns the error text. Null or empty means no error and gives
                // 0, anything else gives 1, and the comparison with 0 turns that back into a bool.
                uint IsUdpHavingError = Convert.ToUInt32(string.IsNullOrEmpty(CurrentDataOptionsModel.HasPropertyError("ProFileUDP")) ? 0 : 1);
                // With 1025, 1027 and 6425 all different this sets false. Changing this port to
                // 1027, so it matches RadioTextLinkUDP, sets true.
                UdpPortsUnique = IsUdpPortsUnique(IsUdpHavingError != 0);
                this.RaisePropertyChanged("ProFileUDP");
            }
        }

        /// <summary>
        /// Same store-then-compare pattern as ProFileUDP, keyed on this port's own model error.
        /// </summary>
        [DefaultValue("1027")]
        public string RadioTextLinkUDP
        {
            get
            {
                string _radioTextLinkUDP = this.CurrentDataOptionsModel.RadioTextLinkUDP;
                this._radioTextLinkUDP = _radioTextLinkUDP;
                return _radioTextLinkUDP;
            }
            set
            {
                this._radioTextLinkUDP = value;
                this.CurrentDataOptionsModel.RadioTextLinkUDP = this._radioTextLinkUDP;
                uint IsUdpHavingError = Convert.ToUInt32(string.IsNullOrEmpty(CurrentDataOptionsModel.HasPropertyError("RadioTextLinkUDP")) ? 0 : 1);
                UdpPortsUnique = IsUdpPortsUnique(IsUdpHavingError != 0);
                this.RaisePropertyChanged("RadioTextLinkUDP");
            }
        }

     

        /// <summary>
        /// Same empty-to-zero rule as the other numeric fields.
        /// </summary>
        [DefaultValue("3")]
        public string NumberOfRetries
        {
            get
            {
                string _numberOfRetries = this.CurrentDataOptionsModel.NumberOfRetries;
                this._numberOfRetries = _numberOfRetries;
                return _numberOfRetries;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._numberOfRetries = str;
                this.CurrentDataOptionsModel.NumberOfRetries = str;
                this.RaisePropertyChanged("NumberOfRetries");
            }
        }

        [DefaultValue("15")]
        public string RetryTimeout
        {
            get
            {
                string _retryTimeout = this.CurrentDataOptionsModel.RetryTimeout;
                this._retryTimeout = _retryTimeout;
                return _retryTimeout;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._retryTimeout = str;
                this.CurrentDataOptionsModel.RetryTimeout = str;
                this.RaisePropertyChanged("RetryTimeout");
            }
        }

        /// <summary>
        /// After storing, ValidateTransmitDataLockout re-raises the property so bound validation
        /// runs. Handle(ScanOptionsViewModel) triggers the same check when the scan options change.
        /// </summary>
        [DefaultValue("0")]
        public string TransmitDataLockout
        {
            get
            {
                string _transmitDataLockout = this.CurrentDataOptionsModel.TransmitDataLockout;
                this._transmitDataLockout = _transmitDataLockout;
                return _transmitDataLockout;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._transmitDataLockout = str;
                this.CurrentDataOptionsModel.TransmitDataLockout = str;
                ValidateTransmitDataLockout();
                this.RaisePropertyChanged("TransmitDataLockout");
            }
        }

        /// <summary>
        /// Mirrors TransmitDataLockout for the receive side.
        /// </summary>
        [DefaultValue("0")]
        public string ReceiveDataLockout
        {
            get
            {
                string _receiveDataLockout = this.CurrentDataOptionsModel.ReceiveDataLockout;
                this._receiveDataLockout = _receiveDataLockout;
                return _receiveDataLockout;
            }
            set
            {
                string str = value;
                if (str == "")
                {
                    str = "0";
                }
                this._receiveDataLockout = str;
                this.CurrentDataOptionsModel.ReceiveDataLockout = str;
                ValidateReceiveDataLockout();
                this.RaisePropertyChanged("ReceiveDataLockout");
            }
        }

        /// <summary>
        /// Has no default attribute and no empty-to-zero step; the text is stored exactly as given.
        /// </summary>
        public string AccessPointName
        {
            get
            {
                string _accessPointName = this.CurrentDataOptionsModel.AccessPointName;
                this._accessPointName = _accessPointName;
                return _accessPointName;
            }
            set
            {
                this._accessPointName = value;
                this.CurrentDataOptionsModel.AccessPointName = value;
                this.RaisePropertyChanged("AccessPointName");
            }
        }



        [DefaultValue("0")]
        public string RadioIPAdd0
        {
            get
            {
                string _radioIPAdd0 = this.CurrentDataOptionsModel.RadioIPAdd0;
                this._radioIPAdd0 = _radioIPAdd0;
                return _radioIPAdd0;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._radioIPAdd0 = value;
                this.CurrentDataOptionsModel.RadioIPAdd0 = value;
                this.RaisePropertyChanged("RadioIPAdd0");
                this.NotifyOfPropertyChange("RadioIPAddrHasErrors");
            }
        }
        [DefaultValue("0")]
        public string RadioIPAdd1
        {
            get
            {
                string _radioIPAdd1 = this.CurrentDataOptionsModel.RadioIPAdd1;
                this._radioIPAdd1 = _radioIPAdd1;
                return _radioIPAdd1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._radioIPAdd1 = value;
                this.CurrentDataOptionsModel.RadioIPAdd1 = value;
                this.RaisePropertyChanged("RadioIPAdd1");
                this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

            }
        }
        [DefaultValue("0")]
        public string RadioIPAdd2
        {
            get
            {
                string _radioIPAdd2 = this.CurrentDataOptionsModel.RadioIPAdd2;
                this._radioIPAdd2 = _radioIPAdd2;
                return _radioIPAdd2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._radioIPAdd2 = value;
                this.CurrentDataOptionsModel.RadioIPAdd2 = value;
                this.RaisePropertyChanged("RadioIPAdd2");
                this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

            }
        }
        [DefaultValue("0")]
        public string RadioIPAdd3
        {
            get
            {
                string _radioIPAdd3 = this.CurrentDataOptionsModel.RadioIPAdd3;
                this._radioIPAdd3 = _radioIPAdd3;
                return _radioIPAdd3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                this._radioIPAdd3 = value;
                this.CurrentDataOptionsModel.RadioIPAdd3 = value;
                this.RaisePropertyChanged("RadioIPAdd3");
                this.NotifyOfPropertyChange("RadioIPAddrHasErrors");
            }
        }
        
        /// <summary>
        /// Unlike the radio and Tier 2 octets, the service and MDT octets are stored exactly as
        /// given. An emptied box stays empty, and IsOctetInvalid counts it as an error whenever
        /// those checks are active.
        /// </summary>
        [DefaultValue("192")]
        public string ServiceAdd0
        {
            get
            {
                string _serviceAdd0 = this.CurrentDataOptionsModel.ServiceAdd0;
                this._serviceAdd0 = _serviceAdd0;
                return _serviceAdd0;
            }
            set
            {
                this._serviceAdd0 = value;
                this.CurrentDataOptionsModel.ServiceAdd0 = value;
                this.RaisePropertyChanged("ServiceAdd0");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
            }
        }

        [DefaultValue("168")]
        public string ServiceAdd1
        {
            get
            {
                string _serviceAdd1 = this.CurrentDataOptionsModel.ServiceAdd1;
                this._serviceAdd1 = _serviceAdd1;
                return _serviceAdd1;
            }
            set
            {
                this._serviceAdd1 = value;
                this.CurrentDataOptionsModel.ServiceAdd1 = value;
                this.RaisePropertyChanged("ServiceAdd1");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
            }
        }

        [DefaultValue("0")]
        public string ServiceAdd2
        {
            get
            {
                string _serviceAdd2 = this.CurrentDataOptionsModel.ServiceAdd2;
                this._serviceAdd2 = _serviceAdd2;
                return _serviceAdd2;
            }
            set
            {
                this._serviceAdd2 = value;
                this.CurrentDataOptionsModel.ServiceAdd2 = value;
                this.RaisePropertyChanged("ServiceAdd2");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
            }
        }


        [DefaultValue("14")]
        public string ServiceAdd3
        {
            get
            {
                string _serviceAdd3 = this.CurrentDataOptionsModel.ServiceAdd3;
                this._serviceAdd3 = _serviceAdd3;
                return _serviceAdd3;
            }
            set
            {
                this._serviceAdd3 = value;
                this.CurrentDataOptionsModel.ServiceAdd3 = value;
                this.RaisePropertyChanged("ServiceAdd3");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
            }
        }
        [DefaultValue("192")]
        public string MDTAdd0
        {
            get
            {
                string _mDTAdd0 = this.CurrentDataOptionsModel.MDTAdd0;
                this._mDTAdd0 = _mDTAdd0;
                return _mDTAdd0;
            }
            set
            {
                this._mDTAdd0 = value;
                this.CurrentDataOptionsModel.MDTAdd0 = value;
                this.RaisePropertyChanged("MDTAdd0");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
            }
        }
        /// <summary>
        /// Same store-then-compare pattern as ProFileUDP, checking this port's own model error
        /// first.
        /// </summary>
        [DefaultValue("6425")]
        public string UDPservices
        {
            get
            {
                string _uDPservices = this.CurrentDataOptionsModel.UDPservices;
                this._uDPservices = _uDPservices;
                return _uDPservices;
            }
            set
            {
                this._uDPservices = value;
                this.CurrentDataOptionsModel.UDPservices = value;
                uint IsUdpHavingError = Convert.ToUInt32(string.IsNullOrEmpty(CurrentDataOptionsModel.HasPropertyError("UDPservices")) ? 0 : 1);
                UdpPortsUnique = IsUdpPortsUnique(IsUdpHavingError != 0);
                this.RaisePropertyChanged("UDPservices");
              
            }

        }
        [DefaultValue("168")]
        public string MDTAdd1
        {
            get
            {
                string _mDTAdd1 = this.CurrentDataOptionsModel.MDTAdd1;
                this._mDTAdd1 = _mDTAdd1;
                return _mDTAdd1;
            }
            set
            {
                this._mDTAdd1 = value;
                this.CurrentDataOptionsModel.MDTAdd1 = value;
                this.RaisePropertyChanged("MDTAdd1");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
            }
        }

        [DefaultValue("0")]
        public string MDTAdd2
        {
            get
            {
                string _mDTAdd2 = this.CurrentDataOptionsModel.MDTAdd2;
                this._mDTAdd2 = _mDTAdd2;
                return _mDTAdd2;
            }
            set
            {
                this._mDTAdd2 = value;
                this.CurrentDataOptionsModel.MDTAdd2 = value;
                this.RaisePropertyChanged("MDTAdd2");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
            }
        }


        [DefaultValue("15")]
        public string MDTAdd3
        {
            get
            {
                string _mDTAdd3 = this.CurrentDataOptionsModel.MDTAdd3;
                this._mDTAdd3 = _mDTAdd3;
                return _mDTAdd3;
            }
            set
            {
                this._mDTAdd3 = value;
                this.CurrentDataOptionsModel.MDTAdd3 = value;
                this.RaisePropertyChanged("MDTAdd3");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");

            }
        }
        /// <summary>
        /// Stores any string. MDTDataEnable, PPPSlip and IsDI overwrite it as side effects.
        /// </summary>
        [DefaultValue("None")]
        public string Parity
        {
            get
            {
                string item = this.CurrentDataOptionsModel.SelectedParity;
                this._parity = item;
                return item;
            }
            set
            {
                this._parity = value;
                this.CurrentDataOptionsModel.SelectedParity = this._parity;
                this.RaisePropertyChanged("Parity");
            }
        }
        /// <summary>
        /// Xg15 and some other Radio Tooltip message
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXG15RadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("XG_15P").ToString();
            }
        }
        /// <summary>
        /// All xg15 exceptional Radio Tooltip message
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowexceptXG15RadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                       Translate.Translate("XG_25P").ToString() + ", \n" +
                       Translate.Translate("XG_75P").ToString() + ", " +
                       Translate.Translate("XG_75PE").ToString() + ", \n" +
                       Translate.Translate("XG_25M").ToString() + ", " +
                       Translate.Translate("XG_75M").ToString();
            }
        }
        /// <summary>
        /// "Gps" Tooltip messages
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowGPSToolTip
        {
            get
            {
                return Translate.Translate("GpsToolTip").ToString();
            }
        }
        /// <summary>
        /// Xg  DI radio Tooltip messages
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGRadioDIToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                Translate.Translate("XG_25P").ToString() + ", " +
                       Translate.Translate("XG_75P").ToString() + ", \n" +
                       Translate.Translate("XG_75PE").ToString() + ", " +
                       Translate.Translate("XG_75M").ToString() + ", \n" +
                       Translate.Translate("XG_25M").ToString() + ", \n" +
                       Translate.Translate("ID_XG100M_CH721").ToString();
            }
        }
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGNoHeadcontrolRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                     Translate.Translate("XG_75M").ToString()+ ", \n" + Translate.Translate("ID_XL_200M").ToString();
            }
        }

        /// <summary>
        /// Not stored in the model. MDTDataEnable, PPPSlip, IsDI, IsDNP3 and IsSerialTunneling set
        /// it as they run, and it gates ServiceAddrHasErrors and MDTAddrHasErrors.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableIPServices
        {
            get
            {
                return _disableipServices;
            }
            set
            {
                _disableipServices = value;
                this.NotifyOfPropertyChange("DisableIPServices");
            }
        }
        [DefaultValue(false)]
        public bool CSSEnabled
        {
            get
            {
                bool cSSEnabled = this.CurrentDataOptionsModel.CSSEnabled;
                this._cSSEnabled = cSSEnabled;
                return cSSEnabled;
            }
            set
            {
                this._cSSEnabled = value;
                this.CurrentDataOptionsModel.CSSEnabled = value;
                this.RaisePropertyChanged("CSSEnabled");
            }
        }
        /// <summary>
        /// A view-only flag with no link to the model or to Parity.
        /// </summary>
        [DefaultValue(false)]
        public bool Isparity
        {
            get
            {
                return _isparity;
            }
            set
            {
                this._isparity = value;
                this.RaisePropertyChanged("Isparity");
            }
        }
        /// <summary>
        /// Plain model pass-throughs. The cached field is refreshed on each read.
        /// </summary>
        [DefaultValue(true)]
        public bool PTTReceiveData
        {
            get
            {
                bool pTTReceiveData = this.CurrentDataOptionsModel.PTTReceiveData;

                this._pTTReceiveData = pTTReceiveData;
                return pTTReceiveData;
            }
            set
            {
                this._pTTReceiveData = value;
                this.CurrentDataOptionsModel.PTTReceiveData = value;
                this.RaisePropertyChanged("PTTReceiveData");
            }
        }
        [DefaultValue(true)]
        public bool PTTTransmitData
        {
            get
            {
                bool pTTTransmitData = this.CurrentDataOptionsModel.PTTTransmitData;
                this._pTTTransmitData = pTTTransmitData;
                return pTTTransmitData;
            }
            set
            {
                this._pTTTransmitData = value;
                this.CurrentDataOptionsModel.PTTTransmitData = value;
                this.RaisePropertyChanged("PTTTransmitData");
            }
        }
        [DefaultValue(false)]
        public bool TransmitOvrdRxGrpCall
        {
            get
            {
                bool transmitOvrdRxGrpCall = this.CurrentDataOptionsModel.TransmitOvrdRxGrpCall;
                this._transmitOvrdRxGrpCall = transmitOvrdRxGrpCall;
                return transmitOvrdRxGrpCall;
            }
            set
            {
                this._transmitOvrdRxGrpCall = value;
                this.CurrentDataOptionsModel.TransmitOvrdRxGrpCall = value;
                this.RaisePropertyChanged("TransmitOvrdRxGrpCall");
            }
        }
        /// <summary>
        /// The Protocol path re-raises this property when an SNDCP version is chosen.
        /// </summary>
        [DefaultValue(false)]
        public bool UseStaticIPAddress
        {
            get
            {
                bool useStaticIPAddress = this.CurrentDataOptionsModel.UseStaticIPAddress;
                this._useStaticIPAddress = useStaticIPAddress;
                return useStaticIPAddress;
            }
            set
            {
                this._useStaticIPAddress = value;
                this.CurrentDataOptionsModel.UseStaticIPAddress = value;
                this.RaisePropertyChanged("UseStaticIPAddress");
            }
        }
        [DefaultValue(false)]
        public bool MDTDataEnable
        {
            get
            {
                bool mDTDataEnable = this.CurrentDataOptionsModel.MDTDataEnable;
                this._mDTDataEnable = mDTDataEnable;
                return mDTDataEnable;
            }
            set
            {
                this._mDTDataEnable = value;
                this.CurrentDataOptionsModel.MDTDataEnable = value;
                // Enabling MDT data settles DisableIPServices, Parity and Baud in a fixed order.
                // The PPPSlip and IsDI reads below run getters that set these values themselves,
                // and the later assignments win.
                if (value == true)
                {
                    bool pppSlip = this.PPPSlip;                 
                    // Reading IsDI runs its getter, which, when DI is on, sets DisableIPServices
                    // false, Parity Even and Baud 9600. This line then leaves DisableIPServices
                    // true when DI is off and false when it is on, and the next two lines replace
                    // any Even and 9600 with None and 19200.
                    DisableIPServices = !IsDI;
                    this.Parity = "None";
                    this.Baud = "19200";
                }
                else
                {
                    // Turning MDT data off re-enables IP services and drops any DNP3 route
                    // selection.
                    DisableIPServices = false;
                    this._selectedRoutes.Clear();
                }
                this.NotifyOfPropertyChange("MDTDataEnable");
                this.RaisePropertyChanged("IsMDTDataEnabled");
                this.RaisePropertyChanged("IsMDTDataEnabledInfo");
                this.RaisePropertyChanged("IsParityEnabled");
                this.RaisePropertyChanged("IsUnity");
                this.RaisePropertyChanged("DisableIPServices");

                // The octets and their HasErrors flags are re-raised because the service and MDT
                // address checks apply only while MDT data is enabled and IP services are
                // disabled.
                this.NotifyOfPropertyChange("RadioIPAdd0");
                this.NotifyOfPropertyChange("RadioIPAdd1");
                this.NotifyOfPropertyChange("RadioIPAdd2");
                this.NotifyOfPropertyChange("RadioIPAdd3");
                this.NotifyOfPropertyChange("RadioIPAddrHasErrors");
                this.NotifyOfPropertyChange("ServiceAdd0");
                this.NotifyOfPropertyChange("ServiceAdd1");
                this.NotifyOfPropertyChange("ServiceAdd2");
                this.NotifyOfPropertyChange("ServiceAdd3");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
                this.NotifyOfPropertyChange("MDTAdd0");
                this.NotifyOfPropertyChange("MDTAdd1");
                this.NotifyOfPropertyChange("MDTAdd2");
                this.NotifyOfPropertyChange("MDTAdd3");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
                this.NotifyOfPropertyChange("PPPSlip");

                // The IsDNP3 and IsSerialTunneling getters recompute DisableIPServices from
                // MDTDataEnable, so re-raising them lets views read those flags again under the
                // new MDT state.
                this.NotifyOfPropertyChange("IsDNP3");
                this.NotifyOfPropertyChange("IsSerialTunneling");
                this.NotifyOfPropertyChange("STTableTooltip");
            }
        }
        /// <summary>
        /// True when RadioID matches one of two Radios values or one of several literal IDs.
        /// IsDiSupported is the negation of this flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVisibleDi
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XG25M_VHF)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XG100M_VHF)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273) ? true : false;
            }
        }
        public bool IsDiSupported
        {
            get
            {
                return !IsVisibleDi;
            }
        }

        /// <summary>
        /// Its own RadioID list of Radios values, separate from IsRadioSupported.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVisibleGPS
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS3000_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_BACKSLLOT_XTL1500_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_DESKSET_XTL1500_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS1500_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_PORTABLE_XTS500_700)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XTL2500_800)
                  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL100M_VHF)) ? true : false;
            }
        }

        /// <summary>
        /// One and two stop bits are separate model booleans, and neither setter changes the other.
        /// The same holds for the seven- and eight-bit pair below.
        /// </summary>
        [DefaultValue(false)]
        public bool StopBitsTwo
        {
            get
            {
                bool stopBitsTwo = this.CurrentDataOptionsModel.StopBitsTwo;
                this._stopBitsTwo = stopBitsTwo;
                return stopBitsTwo;
            }
            set
            {
                this._stopBitsTwo = value;
                this.CurrentDataOptionsModel.StopBitsTwo = value;
                this.RaisePropertyChanged("StopBitsTwo");
            }
        }

        [DefaultValue(true)]
        public bool StopBitsOne
        {
            get
            {
                bool stopBitsOne = this.CurrentDataOptionsModel.StopBitsOne;
                this._stopBitsOne = stopBitsOne;
                return stopBitsOne;
            }
            set
            {
                this._stopBitsOne = value;
                this.CurrentDataOptionsModel.StopBitsOne = value;
                this.RaisePropertyChanged("StopBitsOne");
            }
        }

        [DefaultValue(true)]
        public bool BitsPerCharEight
        {
            get
            {
                bool bitsPerCharEight = this.CurrentDataOptionsModel.BitsPerCharEight;
                this._bitsPerCharEight = bitsPerCharEight;
                return bitsPerCharEight;
            }
            set
            {
                this._bitsPerCharEight = value;
                this.CurrentDataOptionsModel.BitsPerCharEight = value;
                this.RaisePropertyChanged("BitsPerCharEight");
            }
        }
        [DefaultValue(false)]
        public bool BitsPerCharSeven
        {
            get
            {
                bool bitsPerCharSeven = this.CurrentDataOptionsModel.BitsPerCharSeven;
                this._bitsPerCharSeven = bitsPerCharSeven;
                return bitsPerCharSeven;
            }
            set
            {
                this._bitsPerCharSeven = value;
                this.CurrentDataOptionsModel.BitsPerCharSeven = value;
                this.RaisePropertyChanged("BitsPerCharSeven");
            }
        }

       
        /// <summary>
        /// Plain model pass-through on read.
        /// </summary>
        [DefaultValue(false)]
        public bool GPSEnabled
        {
            get
            {
                bool gPSEnabled = this.CurrentDataOptionsModel.GPSEnabled;
                this._gPSEnabled = gPSEnabled;
                return gPSEnabled;
            }
            set
            {
                
                this._gPSEnabled = value;
                this.CurrentDataOptionsModel.GPSEnabled = value;
                // Pushes the model's current GPS UDP port back through the Tier2GPSUDPPort setter,
                // so bindings on the port see whatever value the model holds after the GPS change.
                this.Tier2GPSUDPPort = this.CurrentDataOptionsModel.Tier2GPSUDPPort;
                this.RaisePropertyChanged("GPSEnabled");
            }
        }
        /// <summary>
        /// The following flags are plain model pass-throughs with a refreshed cache field.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDCSEnable
        {
            get
            {
                bool isDCSEnable = this.CurrentDataOptionsModel.IsDCSEnable;
                this._isDCSEnable = isDCSEnable;
                return isDCSEnable;
            }
            set
            {
                this._isDCSEnable = value;
                this.CurrentDataOptionsModel.IsDCSEnable = value;
                this.RaisePropertyChanged("IsDCSEnable");
            }
        }
        [DefaultValue(false)]
        public bool IsBren
        {
            get
            {
                bool isBren = this.CurrentDataOptionsModel.IsBren;
                this._isBren = isBren;
                return isBren;
            }
            set
            {
                this._isBren = value;
                this.CurrentDataOptionsModel.IsBren = value;
                this.RaisePropertyChanged("IsBren");
            }
        }
        [DefaultValue(false)]
        public bool IsHostRadio
        {
            get
            {
                bool isHostRadio = this.CurrentDataOptionsModel.IsHostRadio;
                this._isHostRadio = isHostRadio;
                return isHostRadio;
            }
            set
            {
                this._isHostRadio = value;
                this.CurrentDataOptionsModel.IsHostRadio = value;
                this.RaisePropertyChanged("IsHostRadio");
            }
        }        
        [DefaultValue(false)]
        public bool IsEnhanceddi
        {
            get
            {
                bool isenhanceddi = this.CurrentDataOptionsModel.IsEnhanceddi;
                this._isenhanceddi = isenhanceddi;
                return isenhanceddi;
            }
            set
            {
                this._isenhanceddi = value;
                this.CurrentDataOptionsModel.IsEnhanceddi = value;
                this.RaisePropertyChanged("IsEnhanceddi");
            }
        }
        [DefaultValue(false)]
        public bool IsDataonly
        {
            get
            {
                bool isdataonly = this.CurrentDataOptionsModel.IsDataonly;
                this._isdataonly = isdataonly;
                return isdataonly;
            }
            set
            {
                this._isdataonly = value;
                this.CurrentDataOptionsModel.IsDataonly = value;
                this.RaisePropertyChanged("IsDataonly");
            }
        }

        [DefaultValue(false)]
        public bool IsDI
        {
            get
            {
                bool isDI = this.CurrentDataOptionsModel.IsDI;

                this._isDI = isDI;
                // This runs on every read, including binding refreshes. While DI is on, any read
                // resets DisableIPServices to false, Parity to Even and Baud to 9600, overwriting
                // other choices.
                if (isDI == true)
                {
                    DisableIPServices = false;
                    this.Parity = "Even";
                    this.Baud = "9600";
                }
                return this._isDI;
            }
            set
            {
                this._isDI = value;

                this.CurrentDataOptionsModel.IsDI = value;
                // Turning DI on forces the same three values. Turning it off leaves Parity, Baud
                // and DisableIPServices as they were.
                if (value == true)
                {
                    DisableIPServices = false;
                    this.Parity = "Even";
                    this.Baud = "9600";
                }
                
                // The service and MDT octets are re-raised because DisableIPServices, which gates
                // their checks, may have changed.
                this.NotifyOfPropertyChange("IsDI");
                this.RaisePropertyChanged("IsDI");
                this.RaisePropertyChanged("DisableIPServices");
                this.NotifyOfPropertyChange("ServiceAdd0");
                this.NotifyOfPropertyChange("ServiceAdd1");
                this.NotifyOfPropertyChange("ServiceAdd2");
                this.NotifyOfPropertyChange("ServiceAdd3");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
                this.NotifyOfPropertyChange("MDTAdd0");
                this.NotifyOfPropertyChange("MDTAdd1");
                this.NotifyOfPropertyChange("MDTAdd2");
                this.NotifyOfPropertyChange("MDTAdd3");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");

            }
        }

        [DefaultValue(true)]
        public bool PPPSlip
        {
            get
            {
                bool pPPSlip = this.CurrentDataOptionsModel.PPPSlip;
                this._pPPSlip = pPPSlip;
                // On each read, PPPSlip on with MDT data enabled sets DisableIPServices true, and
                // PPPSlip off sets it false. On with MDT data off leaves it unchanged.
                if (pPPSlip == true)
                {
                    if (MDTDataEnable)
                    {
                        DisableIPServices = true;
                    }
                }
                else
                {
                    DisableIPServices = false;
                }
                return this._pPPSlip;
            }
            set
            {
                this._pPPSlip = value;
                this.CurrentDataOptionsModel.PPPSlip = value;
                // Reads back through the getter, which applies the same DisableIPServices rule
                // once more after the model is updated.
                if (this.PPPSlip == true)
                {
                    if (MDTDataEnable)
                    {
                        DisableIPServices = true;
                    }
                }
                else
                {
                    DisableIPServices = false;
                }
                // Only turning PPPSlip on forces Parity None and Baud 19200; turning it off keeps
                // the current serial settings.
                if (value == true)
                {
                    this.Parity = "None";
                    this.Baud = "19200";
                }
                this.RaisePropertyChanged("PPPSlip");
                this.RaisePropertyChanged("DisableIPServices");
                this.NotifyOfPropertyChange("ServiceAdd0");
                this.NotifyOfPropertyChange("ServiceAdd1");
                this.NotifyOfPropertyChange("ServiceAdd2");
                this.NotifyOfPropertyChange("ServiceAdd3");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
                this.NotifyOfPropertyChange("MDTAdd0");
                this.NotifyOfPropertyChange("MDTAdd1");
                this.NotifyOfPropertyChange("MDTAdd2");
                this.NotifyOfPropertyChange("MDTAdd3");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
            }
        }

        [DefaultValue(false)]
        public bool IsDNP3
        {
            get
            {
                bool isDNP3 = this.CurrentDataOptionsModel.IsDNP3;
                this._isDNP3 = isDNP3;
                // Same DisableIPServices rule as PPPSlip, applied on every read.
                if (isDNP3 == true)
                {
                    if (MDTDataEnable)
                    {
                        DisableIPServices = true;
                    }
                }
                else
                {
                    DisableIPServices = false;
                }
                return this._isDNP3;
            }
            set
            {
                this._isDNP3 = value;
                this.CurrentDataOptionsModel.IsDNP3 = value;
                // Turning DNP3 off drops the route selection. The setter itself leaves
                // DisableIPServices to the getter, which recomputes it the next time IsDNP3 is
                // read.
                if (value == false)
                {
                    this._selectedRoutes.Clear();
                }
                this.RaisePropertyChanged("IsDNP3");
                this.RaisePropertyChanged("DisableIPServices");
                this.NotifyOfPropertyChange("ServiceAdd0");
                this.NotifyOfPropertyChange("ServiceAdd1");
                this.NotifyOfPropertyChange("ServiceAdd2");
                this.NotifyOfPropertyChange("ServiceAdd3");
                this.NotifyOfPropertyChange("ServiceAddrHasErrors");
                this.NotifyOfPropertyChange("MDTAdd0");
                this.NotifyOfPropertyChange("MDTAdd1");
                this.NotifyOfPropertyChange("MDTAdd2");
                this.NotifyOfPropertyChange("MDTAdd3");
                this.NotifyOfPropertyChange("MDTAddrHasErrors");
            }
        }

        [DefaultValue(false)]
        public bool IsSerialTunneling
        {
            get
            {
                // Not cached in a field. The getter and the setter apply the same
                // DisableIPServices rule as PPPSlip, based on MDTDataEnable.
                bool isSerialTunneling = this.CurrentDataOptionsModel.IsSerialTunneling;
                if (isSerialTunneling == true)
                {
                    if (MDTDataEnable)
                    {
                        DisableIPServices = true;
                    }
                }
                else
                {
                    DisableIPServices = false;
                }
                return isSerialTunneling;
            }
            set
            {
                this.CurrentDataOptionsModel.IsSerialTunneling = value;
                if (value == true)
                {
                    if (MDTDataEnable)
                    {
                        DisableIPServices = true;
                    }
                }
                else
                {
                    DisableIPServices = false;
                }
                // Re-raises every serial-tunnel setting and the table tooltip, whose text depends
                // on this flag.
                this.RaisePropertyChanged("IsSerialTunneling");
                this.NotifyOfPropertyChange("STMode");
                this.NotifyOfPropertyChange("STModeStatic");
                this.NotifyOfPropertyChange("STModeNiST");
                this.NotifyOfPropertyChange("STModeCiST");
                this.NotifyOfPropertyChange("STPacketSize");
                this.NotifyOfPropertyChange("STPacketTime");
                this.NotifyOfPropertyChange("STWaitTime");
                this.NotifyOfPropertyChange("STDiscTime");
                this.NotifyOfPropertyChange("STDestAddr0");
                this.NotifyOfPropertyChange("STDestAddr1");
                this.NotifyOfPropertyChange("STDestAddr2");
                this.NotifyOfPropertyChange("STDestAddr3");
                this.NotifyOfPropertyChange("STDestPort");
                this.NotifyOfPropertyChange("STSrcPort");
                this.NotifyOfPropertyChange("STNetPort");
                this.NotifyOfPropertyChange("STClientPort");
                this.NotifyOfPropertyChange("STTableTooltip");
            }
        }

        /// <summary>
        /// Stored in the model. Each change re-raises the three boolean views of the mode below,
        /// IsSTCiSTorNiSTMode and the table tooltip.
        /// </summary>
        [DefaultValue(SerialTunnelModeType.STATIC_SERIAL_TUNNELING)]
        public SerialTunnelModeType STMode
        {
            get
            {
                return this.CurrentDataOptionsModel.STMode;
            }
            set
            {
                this.CurrentDataOptionsModel.STMode = value;
                this.RaisePropertyChanged("STMode");
                this.NotifyOfPropertyChange("STModeStatic");
                this.NotifyOfPropertyChange("STModeNiST");
                this.NotifyOfPropertyChange("STModeCiST");
                this.NotifyOfPropertyChange("IsSTCiSTorNiSTMode");
                this.NotifyOfPropertyChange("STTableTooltip");
            }
        }

        /// <summary>
        /// A radio-button style view of STMode. Setting true selects this mode and setting false
        /// does nothing, because setting another mode is what deselects this one.
        /// </summary>
        public bool STModeStatic
        {
            get
            {
                return this.STMode == SerialTunnelModeType.STATIC_SERIAL_TUNNELING;
            }
            set
            {
                if (value)
                {
                    this.STMode = SerialTunnelModeType.STATIC_SERIAL_TUNNELING;
                }
            }
        }

        public bool STModeNiST
        {
            get
            {
                return this.STMode == SerialTunnelModeType.NONCONFIGURED_SERIAL_TUNNELING;
            }
            set
            {
                if (value)
                {
                    this.STMode = SerialTunnelModeType.NONCONFIGURED_SERIAL_TUNNELING;
                }
            }
        }

        public bool STModeCiST
        {
            get
            {
                return this.STMode == SerialTunnelModeType.CONFIGURED_SERIAL_TUNNELING;
            }
            set
            {
                if (value)
                {
                    this.STMode = SerialTunnelModeType.CONFIGURED_SERIAL_TUNNELING;
                }
            }
        }

        /// <summary>
        /// True for the configured and non-configured tunnel modes, and false for static.
        /// </summary>
        public bool IsSTCiSTorNiSTMode
        {
            get
            {
                return (this.STMode == SerialTunnelModeType.CONFIGURED_SERIAL_TUNNELING
                    || this.STMode == SerialTunnelModeType.NONCONFIGURED_SERIAL_TUNNELING) ? true : false;
            }
        }

        /// <summary>
        /// The serial-tunnel numeric and address settings below are plain pass-throughs to the
        /// model, with no range or empty checks here.
        /// </summary>
        [DefaultValue(0)]
        public uint STPacketSize
        {
            get
            {
                return this.CurrentDataOptionsModel.STPacketSize;
            }
            set
            {
                this.CurrentDataOptionsModel.STPacketSize = value;
                this.RaisePropertyChanged("STPacketSize");
            }
        }

        [DefaultValue(0)]
        public uint STPacketTime
        {
            get
            {
                return this.CurrentDataOptionsModel.STPacketTime;
            }
            set
            {
                this.CurrentDataOptionsModel.STPacketTime = value;
                this.RaisePropertyChanged("STPacketTime");
            }
        }

        [DefaultValue(0)]
        public uint STWaitTime
        {
            get
            {
                return this.CurrentDataOptionsModel.STWaitTime;
            }
            set
            {
                this.CurrentDataOptionsModel.STWaitTime = value;
                this.RaisePropertyChanged("STWaitTime");
            }
        }

        [DefaultValue(0)]
        public uint STDiscTime
        {
            get
            {
                return this.CurrentDataOptionsModel.STDiscTime;
            }
            set
            {
                this.CurrentDataOptionsModel.STDiscTime = value;
                this.RaisePropertyChanged("STDiscTime");
            }
        }

        [DefaultValue("0")]
        public string STDestAddr0
        {
            get
            {
                return this.CurrentDataOptionsModel.STDestAddr0;
            }
            set
            {
                this.CurrentDataOptionsModel.STDestAddr0 = value;
                this.RaisePropertyChanged("STDestAddr0");
            }
        }

        [DefaultValue("0")]
        public string STDestAddr1
        {
            get
            {
                return this.CurrentDataOptionsModel.STDestAddr1;
            }
            set
            {
                this.CurrentDataOptionsModel.STDestAddr1 = value;
                this.RaisePropertyChanged("STDestAddr1");
            }
        }

        [DefaultValue("0")]
        public string STDestAddr2
        {
            get
            {
                return this.CurrentDataOptionsModel.STDestAddr2;
            }
            set
            {
                this.CurrentDataOptionsModel.STDestAddr2 = value;
                this.RaisePropertyChanged("STDestAddr2");
            }
        }

        [DefaultValue("0")]
        public string STDestAddr3
        {
            get
            {
                return this.CurrentDataOptionsModel.STDestAddr3;
            }
            set
            {
                this.CurrentDataOptionsModel.STDestAddr3 = value;
                this.RaisePropertyChanged("STDestAddr3");
            }
        }

        [DefaultValue(0)]
        public uint STDestPort
        {
            get
            {
                return this.CurrentDataOptionsModel.STDestPort;
            }
            set
            {
                this.CurrentDataOptionsModel.STDestPort = value;
                this.RaisePropertyChanged("STDestPort");
            }
        }

        [DefaultValue(0)]
        public uint STSrcPort
        {
            get
            {
                return this.CurrentDataOptionsModel.STSrcPort;
            }
            set
            {
                this.CurrentDataOptionsModel.STSrcPort = value;
                this.RaisePropertyChanged("STSrcPort");
            }
        }

        [DefaultValue(0)]
        public uint STNetPort
        {
            get
            {
                return this.CurrentDataOptionsModel.STNetPort;
            }
            set
            {
                this.CurrentDataOptionsModel.STNetPort = value;
                this.RaisePropertyChanged("STNetPort");
            }
        }

        [DefaultValue(0)]
        public uint STClientPort
        {
            get
            {
                return this.CurrentDataOptionsModel.STClientPort;
            }
            set
            {
                this.CurrentDataOptionsModel.STClientPort = value;
                this.RaisePropertyChanged("STClientPort");
            }
        }

        [DefaultValue(false)]
        public bool NoHeadDataonly
        {
            get
            {
                bool noHeadDataonly = this.CurrentDataOptionsModel.NoHeadDataonly;
                this._noHeadDataonly = noHeadDataonly;
                return noHeadDataonly;
            }
            set
            {
                this._noHeadDataonly = value;
                this.CurrentDataOptionsModel.NoHeadDataonly = value;
                this.RaisePropertyChanged("NoHeadDataonly");
            }
        }

        /// <summary>
        /// Normally set as a side effect of Protocol. Setting it directly changes only the flag and
        /// its notification.
        /// </summary>
        [DefaultValue(false)]
        public bool IsProtocolEnable
        {
            get
            {
                return this._isProtocolEnable;
            }
            set
            {
                this._isProtocolEnable = value;
                this.RaisePropertyChanged("IsProtocolEnable");
            }
        }

        [DefaultValue(false)]
        public bool PowerupStarton
        {
            get
            {
                bool powerupStarton = this.CurrentDataOptionsModel.PowerupStarton;
                this._powerupStarton = powerupStarton;
                return powerupStarton;
            }
            set
            {
                this._powerupStarton = value;
                this.CurrentDataOptionsModel.PowerupStarton = value;
                this.RaisePropertyChanged("PowerupStarton");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool RadioIPAddrHasErrors
        {
            get
            {
                // The non-short-circuit | checks all four radio octets. A null, empty or
                // out-of-range octet makes the result true, and a non-numeric one makes
                // Convert.ToInt32 inside IsOctetInvalid throw.
                return IsOctetInvalid(_radioIPAdd0) | IsOctetInvalid(_radioIPAdd1)
                    | IsOctetInvalid(_radioIPAdd2) | IsOctetInvalid(_radioIPAdd3);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Tier2IPAddrHasErrors
        {
            get
            {
                bool hasErrors = false;
                // Checked only for XL radio types with Tier 2 registration on; otherwise this
                // reports no error whatever the octets hold.
                if (IsXLRadioType && Tier2Registration)
                {
                    hasErrors = IsOctetInvalid(_tier2IPAdd0) | IsOctetInvalid(_tier2IPAdd1)
                        | IsOctetInvalid(_tier2IPAdd2) | IsOctetInvalid(_tier2IPAdd3);
                }
                return hasErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ServiceAddrHasErrors
        {
            get
            {
                bool hasErrors = false;
                // Validated only while MDT data is enabled and IP services are disabled. For
                // example, with both conditions true and octets 192, 168, 0, 300, it reports an
                // error because 300 exceeds 255.
                if (MDTDataEnable && DisableIPServices)
                {
                    hasErrors = IsOctetInvalid(_serviceAdd0) | IsOctetInvalid(_serviceAdd1)
                        | IsOctetInvalid(_serviceAdd2) | IsOctetInvalid(_serviceAdd3);
                }
                return hasErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool MDTAddrHasErrors
        {
            get
            {
                bool hasErrors = false;
                // Same gate and rule as ServiceAddrHasErrors, applied to the four MDT octets.
                if (MDTDataEnable && DisableIPServices)
                {
                    hasErrors = IsOctetInvalid(_mDTAdd0) | IsOctetInvalid(_mDTAdd1)
                        | IsOctetInvalid(_mDTAdd2) | IsOctetInvalid(_mDTAdd3);
                }
                return hasErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsProtocolSNDCP
        {
            get
            {
                // Reads the field that Protocol sets, so Protocol must have been read or written
                // first; before that _protocol is null and Contains would throw.
                return this._protocol.Contains("SNDCP");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsProtocolSNDCPInfo
        {
            get
            {
                return !IsProtocolSNDCP;
            }
        }

        /// <summary>
        /// Both this and IsMDTDataEnabledInfo return MDTDataEnable unchanged, and the MDTDataEnable
        /// setter re-raises both.
        /// </summary>
        public bool IsMDTDataEnabled
        {
            get
            {
                return MDTDataEnable;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                // Uses the same IsXLType test as IsXLRadioType.
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnity
        {
            get
            {
                // An exact match against one literal RadioID.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 126) ? true : false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMDTDataEnabledInfo
        {
            get
            {
                return MDTDataEnable;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnity100PortableType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131) ? true : false;
            }
        }

        //========================= START P25 Data Retry Timer
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> P25DataRetryTimerList
        {
            // Six fixed choices, 0.5 to 3.0 in steps of 0.5, which P25DataRetryTimer stores as
            // given.
            get
            {
                List<string> ProtocolList = new List<string>();
                ProtocolList.Add("0.5");
                ProtocolList.Add("1.0");
                ProtocolList.Add("1.5");
                ProtocolList.Add("2.0");
                ProtocolList.Add("2.5");                
                ProtocolList.Add("3.0");
                return ProtocolList;
            }
        }

        [DefaultValue("2.0")]
        public string P25DataRetryTimer
        {
            get
            {
                string _p25DataRetryTimer = CurrentDataOptionsModel.P25DataRetryTimer;
                this._p25DataRetryTimer = _p25DataRetryTimer;
                return _p25DataRetryTimer;
            }
            set
            {
                this._p25DataRetryTimer = value;
                this.CurrentDataOptionsModel.P25DataRetryTimer = this._p25DataRetryTimer;
                this.RaisePropertyChanged("P25DataRetryTimer");
            }
        }
        //========================= END P25 Data Retry Timer

        /// <summary>
        /// UDP port options for GPS.
        /// </summary>
        [DefaultValue("49198")]
        public string Tier2GPSUDPPort
        {
            get
            {
                // A plain string pass-through. The GPSEnabled setter pushes the model's value back
                // through this setter.
                string _tier2GPSUDPPort = this.CurrentDataOptionsModel.Tier2GPSUDPPort;
                this._tier2GPSUDPPort = _tier2GPSUDPPort;
                return _tier2GPSUDPPort;
            }
            set
            {
                this._tier2GPSUDPPort = value;
                this.CurrentDataOptionsModel.Tier2GPSUDPPort = this._tier2GPSUDPPort;
                this.RaisePropertyChanged("Tier2GPSUDPPort");
            }
        }
       
        public bool Tier2GPSTime
        {
            get
            {
                return this.CurrentDataOptionsModel.Tier2GPSTime;
            }
            set
            {
                this.CurrentDataOptionsModel.Tier2GPSTime = value;
                this.RaisePropertyChanged("Tier2GPSTime");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityAndXLPortMobileType
        {
            get
            {
                // The condition is false only when RadioID is neither 131 nor 125 and is not an XL
                // type. The result is therefore true for 131, for 125 and for any XL type.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 131 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != 125 
                    &&!RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) ? false : true;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowUnityAndXLPortRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                    Translate.Translate("ID_XL_Radio").ToString() + ", \n" +
                   Translate.Translate("ID_XG100M_CH721").ToString() +
                       ", \n" +
                       Translate.Translate("ID_XG100M_CH100").ToString();
            }
        }
        /// <summary>
        /// The option "Leave data channel for selected group only" - P25 - Enable the feature for general.
        /// </summary>
        [DefaultValue(true)]
        public bool LeaveDataChannelForSelectedGroupOnly
        {
            get
            {
                // Plain model pass-through with a refreshed cache field.
                bool leaveDataChannelForSelectedGroupOnly = this.CurrentDataOptionsModel.LeaveDataChannelForSelectedGroupOnly;
                this._leaveDataChannelForSelectedGroupOnly = leaveDataChannelForSelectedGroupOnly;
                return leaveDataChannelForSelectedGroupOnly;
            }
            set
            {
                this._leaveDataChannelForSelectedGroupOnly = value;
                this.CurrentDataOptionsModel.LeaveDataChannelForSelectedGroupOnly = value;
                this.RaisePropertyChanged("LeaveDataChannelForSelectedGroupOnly");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsxgadioSupportedforNoHeadData
        {
            get
            {
                // True for one Radios value, or for any ID that IsXLMobile accepts.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_MOBILE_XG75M_VHF)
                   || RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) ? true : false;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadioType
        {
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        /// <summary>
        /// XL Radio Tooltip Messages
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXLRadioToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                     Translate.Translate("ID_XL_Radio").ToString();
            }
        }
       

        /// <summary>
        /// Function to validate the Transmit Data Lockout Textbox
        /// </summary>
        public void ValidateTransmitDataLockout()
        {
            // Validation here is only a change notification. Re-raising the property makes bound
            // views read the value again and run any data-error checks on it.
            this.RaisePropertyChanged("TransmitDataLockout");
        }
        /// <summary>
        /// Function to validate the Receive Data Lockout Textbox
        /// </summary>
        public void ValidateReceiveDataLockout()
        {
            this.RaisePropertyChanged("ReceiveDataLockout");
        }
        public bool IsVisibleDNP3
        {
            get
            {
                // The negation of IsDNP3Supported, which is true for IDs that IsXLPortable or
                // IsXLMobile accepts.
                return (IsDNP3Supported)? false:true;
            }
        }

        public bool IsDNP3Supported
        {
            get
            {
                return (RPM2_Utilities.CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || RPM2_Utilities.CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) ? true : false;
            }
        }
        public string ShowDNP3ToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                     Translate.Translate("ID_Only_XL_Radio").ToString();
            }
        }

        [DefaultValue(true)]
        public bool DynamicDNP3
        {
            get
            {
                // DynamicDNP3 and StaticDNP3 share one model flag. StaticDNP3 reads its negation,
                // and setting StaticDNP3 true stores DynamicDNP3 as false.
                bool dynamicDNP3 = this.CurrentDataOptionsModel.DynamicDNP3;
                this._dynamicDNP3 = dynamicDNP3;
                return dynamicDNP3;
            }
            set
            {
                this._dynamicDNP3 = value;
                this.CurrentDataOptionsModel.DynamicDNP3 = value;
                this.RaisePropertyChanged("DynamicDNP3");
            }
        }
        [DefaultValue(false)]
        public bool StaticDNP3
        {
            get
            {
                bool dynamicDNP3 = this.CurrentDataOptionsModel.DynamicDNP3;
                return (dynamicDNP3 == false)? true: false;
            }
            set
            {
                bool boolDynamicDNP3 = (value == false) ? true : false;
                this.CurrentDataOptionsModel.DynamicDNP3 = boolDynamicDNP3;
                this.RaisePropertyChanged("StaticDNP3");
            }
        }

        public bool IsVisibleST
        {
            get
            {
                // The negation of IsSTSupported, which uses the IsXLType test.
                return (IsSTSupported) ? false : true;
            }
        }

        public bool IsSTSupported
        {
            get
            {
                return RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }
        public string ShowSTToolTip
        {
            get
            {
                return Translate.Translate("Enfor").ToString() + "\n" +
                     Translate.Translate("ID_Only_XL_Radio").ToString();
            }
        }
        /// <summary>
        /// Error message for duplicated UDP port numbers
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool UdpPortsUnique
        {
            get
            {
                // True means IsUdpPortsUnique found a duplicate. The three UDP port setters assign
                // it.
                return this._isPortsUnique;
            }
            set
            {
                this._isPortsUnique = value;
                this.NotifyOfPropertyChange("UdpPortsUnique");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRadioKmfIpUnique
        {
            get
            {
                return this._isRadioKmfIpUnique;
            }
            set
            {
                this._isRadioKmfIpUnique = value;
                this.NotifyOfPropertyChange("IsRadioKmfIpUnique");
            }
        }
        public void SetRadioIpUnique(bool value)
        {
            // Routes the value through IsRadioKmfIpUnique so that a change notification is raised.
            IsRadioKmfIpUnique = value;
        }

        public bool IsUdpPortsUnique(bool isUdpHasError)
        {
            // Returns true when any two of ProFileUDP, UDPservices and RadioTextLinkUDP are equal.
            // When the caller reports a validation error, it returns false without comparing.
            int UdpPort4 = 0;
            int UdpPort5 = 0;
            int UdpPort2 = 0;
            bool IsPortsUnique = false;
            if (isUdpHasError == false)
            {
                // Empty or null ports count as 0, so two empty ports compare equal and give true.
                // Non-numeric text makes Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(CurrentDataOptionsModel.ProFileUDP))
                {
                    UdpPort4 = Convert.ToInt32(CurrentDataOptionsModel.ProFileUDP);
                }
                if (!string.IsNullOrEmpty(CurrentDataOptionsModel.UDPservices))
                {
                    UdpPort5 = Convert.ToInt32(CurrentDataOptionsModel.UDPservices);
                }
                if (!string.IsNullOrEmpty(CurrentDataOptionsModel.RadioTextLinkUDP))
                {
                    UdpPort2 = Convert.ToInt32(CurrentDataOptionsModel.RadioTextLinkUDP);
                }

                // Ports 1025, 6425 and 1027 give false; ports 1025, 1025 and 1027 give true,
                // because the first two match.
                if ((UdpPort4 == UdpPort5) || (UdpPort4 == UdpPort2) || (UdpPort5 == UdpPort2))
                {
                    IsPortsUnique = true;
                }
            }
            return IsPortsUnique;
        }

        public void RadioKmfIpUnique(bool isIpHasError)
        {
            try
            {
                // Skipped while a personality is still opening, so the keystore list is not
                // compared in the middle of a load.
                if (!PersonalityDistributor._currentPersViewModel.OpenInProgress)
                {
                    P25OTAROptionsViewModel p25OtarOpts = PersonalityDistributor._currentPersViewModel.p25OtarOpts;
                    
                        for (int j = 0; j < p25OtarOpts.KeystoreList.Count; j++)
                        {
                            // With no IP error, each keystore that has OTAR options enabled is
                            // compared. IsRadioKmfIpUnique is overwritten on each comparison, so
                            // after the loop it reflects the last keystore compared.
                            if (isIpHasError == false)
                            {
                                if (p25OtarOpts.KeystoreList[j].IsOTAROptionsEnabled == true)
                                {
                                    string periodSeperator = ".";
                                    var fullIPAddrMdc = _radioIPAdd0 + periodSeperator + _radioIPAdd1 + periodSeperator
                                                         + _radioIPAdd2 + periodSeperator + _radioIPAdd3;
                                    var fullIPAddrMnp = p25OtarOpts.KeystoreList[j].KMFIPAddr0 + periodSeperator + p25OtarOpts.KeystoreList[j].KMFIPAddr1 + periodSeperator
                                                    + p25OtarOpts.KeystoreList[j].KMFIPAddr2 + periodSeperator + p25OtarOpts.KeystoreList[j].KMFIPAddr3;

                                    if (!fullIPAddrMdc.Contains("0.0.0.0") && !fullIPAddrMnp.Contains("0.0.0.0"))//!==not allowing 0.0.0.0 00000.0.0.0
                                    {
                                        // True when the two dotted strings match exactly, and the
                                        // keystore receives the same result. Because the match is
                                        // on text, "010" and "10" count as different.
                                        IsRadioKmfIpUnique = (fullIPAddrMdc.Equals(fullIPAddrMnp)) ? true : false;
                                        if (this.IsRadioKmfIpUnique)
                                        {
                                            p25OtarOpts.KeystoreList[j].SetKmfIpUnique(true);
                                        }
                                        else
                                        {
                                            p25OtarOpts.KeystoreList[j].SetKmfIpUnique(false);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With an IP error, a set flag is cleared on the first keystore
                                // and here. Once it is cleared, the later keystores are left
                                // alone.
                                if (this._isRadioKmfIpUnique == true)
                                {
                                    p25OtarOpts.KeystoreList[j].SetKmfIpUnique(false);
                                    IsRadioKmfIpUnique = false;
                                }
                            }
                        }
                    }
                
            }
            catch (Exception e)
            {
                // Logs to the error-dialog channel and rethrows, so callers still see the failure.
                Logger.Error(Logger.ScreenType.ERROR_DIALOG, "DataOptionsViewModel", "RadioKmfIpUnique()", e.Message, e.StackTrace);
                throw;
            }
        }
        #endregion
         

        #region Functions
        
        public DataOptionsModel CurrentDataOptionsModel
        {
            get { return _currentDataOptionsModel; }
        }

        /// <summary>
        /// Only forwards to the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }


        #region DNP3 Routing
        public void AddDNP3Routing()
        {
            // Creates an empty route with the next free index. FullValidate is on only when DNP3
            // and MDT data are both enabled.
            if (!MaxDNP3RoutesReached)
            {
                DNP3Route newRouteModel = new DNP3Route();
                int nextIndex = GetUniqueIndex();
                newRouteModel.Index = (byte)nextIndex;
                // The same number serves as the byte Index and, as text, as the Order.
                newRouteModel.Order = nextIndex.ToString();
                newRouteModel.FullValidate = IsDNP3 && MDTDataEnable ? true : false;
                AddDNP3Route(newRouteModel);
            }
        }

        public void AddDNP3Route(DNP3Route route)
        {
            if (!MaxDNP3RoutesReached)
            {
                // Links the route to this model and personality before its view model is built.
                route.ParentModel = this.CurrentDataOptionsModel;
                route.CurrentPersonalityModel = this.CurrentPersonalityModel;

                DNP3RouteViewModel newRoute = new DNP3RouteViewModel(route);
                // DNP3Routes rebuilds _dnp3Routes from the model on this read, so the new view
                // model is appended to that freshly built collection before the model receives the
                // route.
                DNP3Routes.Add(newRoute);
                CurrentDataOptionsModel.AddNewRoute(route);
             
                RaisePropertyChanged("HasDNP3Routes");
                RaisePropertyChanged("MaxRoutesReached");
                RaisePropertyChanged("CanAddDNP3Routes");
                RaisePropertyChanged("DNP3Routes");
            }
        }

        public void RemoveDNP3Routing()
        {
            // After confirmation, removes each selected route from the personality and the model,
            // disposes its view model, clears the selection and renumbers the remaining routes
            // from 1.
            if (_selectedRoutes != null && _selectedRoutes.Count > 0)
            {
                if (DeleteConfirmationDialogHandle())
                {
                    ProgressBar.ShowProgressBar("Deleting Selected DNP3 Route(s)");
                    foreach (var route in _selectedRoutes)
                    {
                        DNP3Route dnp3Model = null;

                        // Finds the model route by Index. Selected view models can be different
                        // instances from those DNP3Routes builds on each read, so they are matched
                        // by number.
                        foreach (var dnp3modelitem in CurrentDataOptionsModel.DNP3Routes)
                        {
                            dnp3Model = dnp3modelitem;
                            if (dnp3modelitem.Index == route.Index)
                            {
                                break;
                            }
                        }
                        if (dnp3Model != null)
                        {
                            ChildDataElementModel model = dnp3Model.GetBase();
                            // The model's own list is changed only when the personality reports
                            // that the child element was removed.
                            bool isRemoved = CurrentPersonalityModel.RemoveOptionChildElement<DNP3Route>(CurrentDataOptionsModel, model, CurrentDataOptionsModel.DNP3RoutesBase);
                            if (isRemoved)
                            {
                                CurrentDataOptionsModel.RemoveDNP3Route(dnp3Model);
                            }
                        }
                        DNP3Routes.Remove(route);
                        // The empty using block disposes the removed view model at once.
                        using (route) { }
                    }
                    _selectedRoutes.Clear();
                    // Renumbers after all deletions, so removing route 2 from 1, 2, 3 leaves
                    // routes 1 and 2.
                    RefreshDNP3RouteIndex();
                    ProgressBar.StopProgressbar();
                    RaisePropertyChanged("HasDNP3Routes");
                    RaisePropertyChanged("MaxRoutesReached");
                    RaisePropertyChanged("CanAddDNP3Routes");
                    RaisePropertyChanged("DNP3Routes");
                }
            }
        }

        public void DuplicateDNP3Routing()
        {
            if (this._selectedRoutes != null && this._selectedRoutes.Count > 0)
            {
                // Dup makes sure the incomplete-route message is queued only once, however many
                // incomplete routes are selected.
                bool Dup = false;
                bool isduplicate = false;
                ProgressBar.ShowProgressBar("Duplicating Selected DNP3 Routing(s)");
                foreach (var route in this._selectedRoutes)
                {
                    if (!this.MaxDNP3RoutesReached && !route.InComplete)
                    {
                            DNP3Route newRouteModel = new DNP3Route();
                            int nextIndex = GetUniqueIndex();
                            newRouteModel.Index = (byte)nextIndex;
                            newRouteModel.Order = nextIndex.ToString();
                            // Copies host, network and IP settings from the selected route; only
                            // Index and Order come from GetUniqueIndex.
                            newRouteModel.HostDNP3AddressStr = route.HostDNP3Address;
                            newRouteModel.HostDNP3PortStr = route.HostDNP3Port;
                            newRouteModel.NetworkDNP3AddressStr = route.NetworkDNP3Address;
                            newRouteModel.NetworkDNP3PortStr = route.NetworkDNP3Port;
                            newRouteModel.NetworkIPAddress0 = route.NetworkIPAddress0;
                            newRouteModel.NetworkIPAddress1 = route.NetworkIPAddress1;
                            newRouteModel.NetworkIPAddress2 = route.NetworkIPAddress2;
                            newRouteModel.NetworkIPAddress3 = route.NetworkIPAddress3;
                            newRouteModel.NetworkIPAddress = route.NetworkIPAddress;
                            this.AddDNP3Route(newRouteModel);
                            isduplicate = true;
                    }
                    else if (route.InComplete)
                    {
                        if (Dup == false)
                        {
                            object[] param = new object[2];
                            param[0] = "Can Not Duplicate an Incomplete Route.";
                            param[1] = MessageBoxButton.OK;
                            // BeginInvoke queues the message box on the UI dispatcher and returns
                            // at once, so the loop continues without waiting for the user.
                            Application.Current.Dispatcher.BeginInvoke(new Func<string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show), param);
                        }
                        Dup = true;
                    }
                    else if (MaxDNP3RoutesReached)
                    {
                        object[] param = new object[2];
                        param[0] = "Can Not Duplicate Any More Routes.  Maximum Number of Routes Reached.";
                        param[1] = MessageBoxButton.OK;
                        Application.Current.Dispatcher.BeginInvoke(new Func<string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show), param);
                        // Stops at the cap, so the remaining selected routes are not copied.
                        break;
                    }
                }
                    ProgressBar.StopProgressbar();
                
                // Only MaxRoutesReached is re-raised here, because AddDNP3Route already raised the
                // other route flags for each copy.
                if (isduplicate)
                {
                    this.RaisePropertyChanged("MaxRoutesReached");
                }
            }
        }

        public bool DeleteConfirmationDialogHandle()
        {
            bool isDeleteConfirm = false;
            string message = Translate.Translate("AreYouSureRefDelMsg").ToString();
            // The synopsis model must be a PersonalitySynopsisViewModel; the as-cast yields null
            // otherwise and the next property read throws.
            var viewModel = this.CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
            isDeleteConfirm = false;
            // Prompts only when the preference enables delete confirmation, and only a Yes answer
            // confirms. With the preference off, deletion is approved without a prompt.
            if (viewModel.IsDeleteConfirmEnabledInPreference)
            {
                viewModel.DeleteCheckFlag = false;
                MessageBoxResult result = viewModel.DeleteConfirmShow(message);

                if (result == MessageBoxResult.Yes)
                {
                    isDeleteConfirm = true;
                }
            }
            else
                isDeleteConfirm = true;
            return isDeleteConfirm;
        }

        public ObservableCollection<DNP3RouteViewModel> DNP3Routes
        {
            get
            {
                // Each read clears the cached collection and refills it with new view models from
                // the model's routes. The collection matches the model after every read, but its
                // items are new instances each time.
                _dnp3Routes.Clear();
                foreach (var item in CurrentDataOptionsModel.DNP3Routes)
                {
                    DNP3RouteViewModel newRoute = new DNP3RouteViewModel(item);
                    _dnp3Routes.Add(newRoute);
                }
                return _dnp3Routes;
            }
        }

        public ObservableCollection<DNP3RouteViewModel> SelectedDNP3Routes
        {
            get
            {
                return _selectedRoutes;
            }
            set
            {
                _selectedRoutes = value;
            }
        }

        public bool MaxDNP3RoutesReached
        {
            get
            {
                // Based on the cached collection, which reflects the model as of the last
                // DNP3Routes read plus any view models added since. A count of 64 or more means
                // the list is full.
                return (_dnp3Routes != null) ? (_dnp3Routes.Count >= MAX_NUM_DNP3_ROUTES) ? true : false : false;
            }
        }

        public bool HasDNP3Routes
        {
            get
            {
                return (_dnp3Routes != null) ? (_dnp3Routes.Count > 0) ? true : false : false;
            }
        }

        public bool CanAddDNP3Routes
        {
            get
            {
                return (MaxDNP3RoutesReached) ? false : true;
            }
        }
        #endregion

        #region Serial Tunneling

        public STTableViewModel AddSerialTunnelingEntry()
        {
            // Adds a row through the personality while below the cap and returns its view model.
            // When the table is already full it returns null.
            STTableViewModel newSerialTunnelingEntry = null;
            if (this.CanAddSTEntries)
            {
                newSerialTunnelingEntry = new STTableViewModel(this.CurrentPersonalityModel.AddCollections<STTableModel>(this.CurrentDataOptionsModel, this.CurrentDataOptionsModel.STTableList) as STTableModel);
                // Numbered one past the current count, so a table of 3 rows gets row 4.
                // ReorderSTTable then rebuilds from the model if the counts differ, and otherwise
                // renumbers.
                newSerialTunnelingEntry.Index = this._stTableEntries.Count + 1;
                this._stTableEntries.Add(newSerialTunnelingEntry);

                this.ReorderSTTable();
                
                this.RaisePropertyChanged("SerialTunnelingTable");
                this.NotifyOfPropertyChange("STTableVisible");
                this.NotifyOfPropertyChange("CanAddSTEntries");
                this.NotifyOfPropertyChange("STTableTooltip");
            }
            return newSerialTunnelingEntry;
        }

        public void RemoveSerialTunnelingEntries()
        {
            // Removes each selected row from the personality and from the view collection, then
            // renumbers. With nothing selected, it only renumbers and re-raises.
            foreach (STTableViewModel item in this.SelectedSTTableEntries)
            {
                bool remove = this.CurrentPersonalityModel.RemoveOptionChildElement<STTableModel>(this.CurrentDataOptionsModel, item.CurrentSerialTunnelTableModel, this.CurrentDataOptionsModel.STTableList);
                this._stTableEntries.Remove(item);
            }
            this.ReorderSTTable();
            this.RaisePropertyChanged("SerialTunnelingTable");
            this.NotifyOfPropertyChange("STTableVisible");
            this.NotifyOfPropertyChange("CanAddSTEntries");
            this.NotifyOfPropertyChange("STTableTooltip");
        }
        public void DuplicateSerialTunnelingEntries()
        {
            foreach (STTableViewModel duplicateSTTableEntry in this.SelectedSTTableEntries)
            {
                
                // The cap is checked before each copy. At 64 rows, one message is queued and the
                // loop stops, leaving the rest of the selection uncopied.
                if (!this.CanAddSTEntries)
                {
                    object[] param = new object[2];
                    param[0] = "Can Not Duplicate Any More Table Entries.  Maximum Number of Entries Reached.";
                    param[1] = MessageBoxButton.OK;
                    Application.Current.Dispatcher.BeginInvoke(new Func<string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show), param);
                    break;
                }

                STTableViewModel stTableEntry = new STTableViewModel(this.CurrentPersonalityModel.AddCollections<STTableModel>(this.CurrentDataOptionsModel, this.CurrentDataOptionsModel.STTableList) as STTableModel);
                stTableEntry.Index = this._stTableEntries.Count + 1;
                // Only the port and IP address are copied; the index comes from the current count.
                stTableEntry.STTablePort = duplicateSTTableEntry.STTablePort;
                stTableEntry.STTableIPAddress = duplicateSTTableEntry.STTableIPAddress;
                this._stTableEntries.Add(stTableEntry);
            }
            this.ReorderSTTable();
            this.RaisePropertyChanged("SerialTunnelingTable");
            this.NotifyOfPropertyChange("STTableVisible");
            this.NotifyOfPropertyChange("CanAddSTEntries");
            this.NotifyOfPropertyChange("STTableTooltip");
        }

        public ObservableCollection<STTableViewModel> SerialTunnelingTable
        {
            get
            {
                return this._stTableEntries;
            }
        }

        public ObservableCollection<STTableViewModel> SelectedSTTableEntries
        {
            get
            {
                return this._selectedSTTableEntries;
            }
            set
            {
                this._selectedSTTableEntries = value;
            }
        }

        public bool CanAddSTEntries
        {
            get
            {
                // Requires a non-null collection with fewer than 64 rows.
                return (this._stTableEntries != null && this._stTableEntries.Count < MAX_NUM_SERIAL_TUNNEL_ENTRIES) ? true : false;
            }
        }

        public bool STTableVisible
        {
            get
            {
                return (this._stTableEntries != null && this._stTableEntries.Count > 0) ? true : false;
            }
        }

        public string STTableTooltip
        {
            get
            {
                string message = Translate.Translate("STCiSTTooltip").ToString();
                // Switches to the second message only when the table holds 64 or more rows and
                // configured tunneling is active with MDT data on. The count test comes first, so
                // the IsSerialTunneling getter, which also sets DisableIPServices, runs only for a
                // full table.
                if ((_stTableEntries != null) && (this._stTableEntries.Count >= MAX_NUM_SERIAL_TUNNEL_ENTRIES)
                        && (this.IsSerialTunneling == true && this.MDTDataEnable == true && this.STMode == SerialTunnelModeType.CONFIGURED_SERIAL_TUNNELING))
                {
                    message = Translate.Translate("STCiSTTooltip2").ToString();
                }
                return message;
            }
        }
        #endregion Serial Tunneling

        #region Properties
        public string DataInterfacesGroupName
        {
            get
            {
                return this._dataInterfacesGroupName;
            }
        }
        public string DNP3RouteGroupName
        {
            get
            {
                return this._dnp3RouteGroupName;
            }
        }

        #endregion Properties

        #region Support Functions
        private static bool IsOctetInvalid(string octet)
        {
            // Null or empty counts as invalid. Otherwise the text must parse as an int from 0 to
            // 255: "255" passes, "256" and "-1" fail, and non-numeric text makes Convert.ToInt32
            // throw a FormatException.
            if (string.IsNullOrEmpty(octet))
            {
                return true;
            }
            int value = Convert.ToInt32(octet);
            return (value < 0 || value > 255) ? true : false;
        }

        private int GetUniqueIndex()
        {
            // Starts at one past the cached route count and steps up until no model route uses the
            // number. With model indexes 1, 2 and 4 and a count of 3, it tries 4, finds it taken,
            // and returns 5.
            int index = _dnp3Routes.Count + 1;

            bool setIndex;
            do
            {
                setIndex = true;
                // The scan restarts from the first route after each increment, since an earlier
                // route may hold the new number.
                foreach (var item in this.CurrentDataOptionsModel.DNP3Routes)
                {
                    if (item.Index == index)
                    {
                        setIndex = false;
                        index++;
                        break;
                    }
                }
            } while (!setIndex);

            return index;
        }

        private void RefreshDNP3RouteIndex()
        {
            // Renumbers the model routes 1, 2, 3 and so on in list order, closing the gaps left by
            // deletions.
            int index = 1;
            foreach (DNP3Route route in this.CurrentDataOptionsModel.DNP3Routes)
            {
                    route.Index = (byte)index; 
                    index++;
            }
        }

        /// <summary>
        /// Each of these helpers re-raises one octet and its HasErrors flag, so bound views read
        /// both again.
        /// </summary>
        private void ValidateRadioIPAdd0()
        {
            this.NotifyOfPropertyChange("RadioIPAdd0");
            this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

        }

        private void ValidateRadioIPAdd1()
        {
            this.NotifyOfPropertyChange("RadioIPAdd1");
            this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

        }
        private void ValidateRadioIPAdd2()
        {
            this.NotifyOfPropertyChange("RadioIPAdd2");
            this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

        }
        private void ValidateRadioIPAdd3()
        {
            this.NotifyOfPropertyChange("RadioIPAdd3");
            this.NotifyOfPropertyChange("RadioIPAddrHasErrors");

        }
        private void ValidateServiceAdd0()
        {
            this.NotifyOfPropertyChange("ServiceAdd0");
            this.NotifyOfPropertyChange("ServiceAddrHasErrors");

        }

        private void ValidateServiceAdd1()
        {
            this.NotifyOfPropertyChange("ServiceAdd1");
            this.NotifyOfPropertyChange("ServiceAddrHasErrors");

        }
        private void ValidateServiceAdd2()
        {
            this.NotifyOfPropertyChange("ServiceAdd2");
            this.NotifyOfPropertyChange("ServiceAddrHasErrors");

        }
        private void ValidateServiceAdd3()
        {
            this.NotifyOfPropertyChange("ServiceAdd3");
            this.NotifyOfPropertyChange("ServiceAddrHasErrors");

        }

        private void ValidateMDTAdd0()
        {
            this.NotifyOfPropertyChange("MDTAdd0");
            this.NotifyOfPropertyChange("MDTAddrHasErrors");

        }

        private void ValidateMDTAdd1()
        {
            this.NotifyOfPropertyChange("MDTAdd1");
            this.NotifyOfPropertyChange("MDTAddrHasErrors");

        }
        private void ValidateMDTAdd2()
        {
            this.NotifyOfPropertyChange("MDTAdd2");
            this.NotifyOfPropertyChange("MDTAddrHasErrors");

        }
        private void ValidateMDTAdd3()
        {
            this.NotifyOfPropertyChange("MDTAdd3");
            this.NotifyOfPropertyChange("MDTAddrHasErrors");

        }
        private void ReorderSTTable()
        {
            // When the counts differ, the view collection is rebuilt from the model with new view
            // models numbered from 1. When they agree, the existing view models are kept and
            // renumbered in order. A null or empty model list leaves the view collection
            // untouched.
            int index = 1;
            if (this.CurrentDataOptionsModel.STTableList != null && this.CurrentDataOptionsModel.STTableList.Count != 0)
            {
                bool populate = (this.CurrentDataOptionsModel.STTableList.Count != this._stTableEntries.Count);
                if (populate == true)
                {
                    this._stTableEntries.Clear();
                    foreach (STTableModel stTableModel in this.CurrentDataOptionsModel.STTableList)
                    {
                        STTableViewModel stTableViewEntry = new STTableViewModel(stTableModel);
                        stTableViewEntry.Index = index;
                        this._stTableEntries.Add(stTableViewEntry);
                        index++;
                    }
                }
                else
                {
                    foreach (STTableViewModel stTableViewEntry in this._stTableEntries)
                    {
                        // Assigns only the indexes that differ.
                        if (stTableViewEntry.Index != index)
                            stTableViewEntry.Index = index;
                        index++;
                    }
                }
            }
        }

        #endregion

        #endregion

        internal override void UpdateDataErrorDictionary()
        {
            // After the base fills _dataErrors, the four service and four MDT octet keys are
            // replaced with new lists holding the property's own name.
            base.UpdateDataErrorDictionary();
            _dataErrors["ServiceAdd0"] = new List<string>();
            _dataErrors["ServiceAdd0"].Add("ServiceAdd0");
            _dataErrors["ServiceAdd0"].Add("ServiceAdd0");
            _dataErrors["ServiceAdd1"] = new List<string>();
            _dataErrors["ServiceAdd1"].Add("ServiceAdd1");
            _dataErrors["ServiceAdd1"].Add("ServiceAdd1");
            _dataErrors["ServiceAdd2"] = new List<string>();
            _dataErrors["ServiceAdd2"].Add("ServiceAdd2");
            _dataErrors["ServiceAdd2"].Add("ServiceAdd2");
            _dataErrors["ServiceAdd3"] = new List<string>();
            _dataErrors["ServiceAdd3"].Add("ServiceAdd3");
            _dataErrors["ServiceAdd3"].Add("ServiceAdd3");
            _dataErrors["MDTAdd0"] = new List<string>();
            _dataErrors["MDTAdd0"].Add("MDTAdd0");
            _dataErrors["MDTAdd0"].Add("MDTAdd0");
            _dataErrors["MDTAdd1"] = new List<string>();
            _dataErrors["MDTAdd1"].Add("MDTAdd1");
            _dataErrors["MDTAdd1"].Add("MDTAdd1");
            _dataErrors["MDTAdd2"] = new List<string>();
            _dataErrors["MDTAdd2"].Add("MDTAdd2");
            _dataErrors["MDTAdd2"].Add("MDTAdd2");
            _dataErrors["MDTAdd3"] = new List<string>();
            _dataErrors["MDTAdd3"].Add("MDTAdd3");
            _dataErrors["MDTAdd3"].Add("MDTAdd3");
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing runs inside try, so base.Dispose(true) still happens if it throws. The
            // finalizer path skips unsubscribing and only disposes the base.
            if (disposing)
            {
                try
                {
                    this.UnsubscribeEvents();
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
    }
}
