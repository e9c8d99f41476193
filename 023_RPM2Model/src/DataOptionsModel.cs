/*
 * Holds the data-option settings of one radio personality and checks them, both each field alone
 * and fields against each other. Each setter stores its value in a private field and then calls
 * one or more Validate methods. Every validator first clears its property's error with RemoveError
 * and then calls SetDataError again only if the value breaks its range or a combination rule.
 * Every validator except ValidateSTTable does nothing while CurrentPersonalityModel is null. Gate
 * flags such as MDTDataEnable, IsDNP3, IsSerialTunneling, STMode, IsDCSEnable and
 * Tier2Registration re-run the validators of the fields they control, RunBusinessRule runs the
 * whole set, and SetDefaultValues writes the fields directly without validating.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RPM2_Model
{
    /// <summary>
    /// Model for Data Options view model
    /// </summary>
    public class DataOptionsModel : OptionsBase
    {
        /// <summary>
        /// Variable containing  profile UDP value
        /// </summary>
        private string _proFileUDP = null;

        /// <summary>
        /// Variable containing Power UP State value
        /// </summary>
        private bool _powerupStarton;

        /// <summary> 
        /// Variable containing tier 2 registration value
        /// </summary>
        private bool _tier2Registration;

        /// <summary>
        /// Variable containing CSS option state value
        /// </summary>
        private bool _cSSEnabled;

        /// <summary>
        /// Variable containing GPS option value
        /// </summary>
        private bool _gPSEnabled;

        /// <summary>
        /// Variable containing tier 2 GPS UDP port value
        /// </summary>
        private string _tier2GPSUDPPort = null;

        /// <summary>
        /// Variable containing tier 2 IP address 1 value
        /// </summary>
        private string _tier2IPAdd0 = null;

        /// <summary>
        /// Variable containing tier 2 IP address 2 value
        /// </summary>
        private string _tier2IPAdd1 = null;

        /// <summary>
        /// Variable containing  tier 2 IP address 3 value
        /// </summary>
        private string _tier2IPAdd2 = null;

        /// <summary>
        /// Variable containing tier 2 IP address 4 value
        /// </summary>
        private string _tier2IPAdd3 = null;

        /// <summary>
        /// Variable containing UDP services value
        /// </summary>
        private string _uDPservices = null;

        /// <summary>
        /// Variable containing GPS service value
        /// </summary>
        private string _gPSService = null;

        /// <summary>
        /// Variable containing selected inband GPS value
        /// </summary>
        private string _selectedInbandgps = null;

        /// <summary>
        /// Variable containing VIDA provisioning UDP port value
        /// </summary>
        private string _vidaProvisioningUdpPort = null;

        /// <summary>
        /// Variable containing radio text link's UDP value
        /// </summary>
        private string _radioTextLinkUDP = null;

        /// <summary>
        /// Variable containing number of retries value
        /// </summary>
        private string _numberOfRetries = null;

        /// <summary>
        /// Variable containing retry timeout value
        /// </summary>
        private string _retryTimeout = null;

        /// <summary>
        /// Variable containing tier 2 GPS time value
        /// </summary>
        private bool _tier2GPSTime;

        /// <summary>
        /// Bounds of a 16-bit UDP port number, used by every port check in this class. The profile,
        /// service, radio text link and VIDA ports pass them to BRule.ValidateRange or compare
        /// against them directly, and the serial-tunneling ports compare their unsigned values
        /// against UDP_MAX.
        /// </summary>
        private const int UDP_MIN = 0;
        private const int UDP_MAX = 65535;

        /// <summary>
        /// The radio's IP address is held as four separate octet strings, so each box in the view
        /// can be bound and validated on its own. ValidateIPAddress accepts a numeric octet from 0
        /// to 255. These four are checked whenever a personality model is attached, whatever the
        /// other flags say.
        /// </summary>
        private string _radioIPAdd0;
        private string _radioIPAdd1;
        private string _radioIPAdd2;
        private string _radioIPAdd3;

        /// <summary>
        /// Universal data settings. The three PTT flags and LeaveDataChannelForSelectedGroupOnly
        /// are plain values with no validation. The two lockout strings are range-checked from 0 to
        /// 60 and are copied into the personality's ScanModel each time they are validated.
        /// </summary>
        private bool _pTTTransmitData;
        private bool _pTTReceiveData;
        private bool _transmitOvrdRxGrpCall;
        private bool _leaveDataChannelForSelectedGroupOnly;
        private string _transmitDataLockout;
        private string _receiveDataLockout;

        /// <summary>
        /// EDACS data transport settings. The four numeric strings are validated only while
        /// _isDCSEnable is true; when it is false their errors are removed and none are added.
        /// _isBren is stored without any checks.
        /// </summary>
        private bool _isDCSEnable;
        private bool _isBren;
        private string _maxFrameRetries;
        private string _maxFrameRepeates;
        private string _askResponseTimeout;
        private string _dataReponsetimeOut;
        private string _selectedProtocol;

        /// <summary>
        /// P25T data transport values and data-interface flags. The P25T strings (protocol,
        /// hold-off timer, access point name, retry timer) have no validation here. Of the flags,
        /// _mDTDataEnable, _pPPSlip, _isDNP3 and _isSerialTunneling feed the combination rules in
        /// ValidatePPPSLIP, ValidateDNP3 and ValidateSerialTunneling.
        /// </summary>
        private bool _useStaticIPAddress;
        private string _holdOffTimer;
        private string _accessPointName;
        private string _p25DataRetryTimer;
        private bool _mDTDataEnable;
        private bool _noHeadDataonly = false;
        private bool _isDI;
        private bool _pPPSlip;
        private bool _isDNP3;
        private bool _isSerialTunneling;
        private bool _isHostRadio = false;
        private bool _isdataonly = false;
        private bool _isenhanceddi = false;

        /// <summary>
        /// Service address octets. They are validated against 0 to 255 only while both
        /// _mDTDataEnable and _pPPSlip are true; otherwise their errors are just cleared. Defaults
        /// set in SetDefaultValues give 192.168.0.14.
        /// </summary>
        private string _serviceAdd0;
        private string _serviceAdd1;
        private string _serviceAdd2;
        private string _serviceAdd3;

        /// <summary>
        /// MDT address octets. They follow the same gating as the service address, and
        /// SetDefaultValues gives them 192.168.0.15.
        /// </summary>
        private string _mDTAdd0;
        private string _mDTAdd1;
        private string _mDTAdd2;
        private string _mDTAdd3;

        /// <summary>
        /// Serial line settings kept as independent fields. Each setter writes only its own field,
        /// so the stop-bit and bits-per-character pairs are stored as separate booleans. Parity and
        /// baud are strings that are not validated.
        /// </summary>
        private bool _stopBitsTwo = false;
        private bool _stopBitsOne;
        private bool _bitsPerCharEight;
        private bool _bitsPerCharSeven = false;
        private string _selectedParity;
        private string _baud;

        /// <summary>
        /// When _dynamicDNP3 is false, static DNP3 is in use and at least one route is required
        /// (see ValidateDNP3RouteConstraint). _dnp3Routes and _dnp3RoutesBase hold the same route
        /// objects: the first as DNP3Route for this model's own use, the second as
        /// ChildDataElementModel for the base-class child list.
        /// </summary>
        private bool _dynamicDNP3;
        private ObservableCollection<DNP3Route> _dnp3Routes;
        private ObservableCollection<ChildDataElementModel> _dnp3RoutesBase;

        /// <summary>
        /// Serial-tunneling settings. _stMode decides which of the time, address and port fields
        /// are validated. The numeric ones are unsigned, so their range checks can only fail on the
        /// upper bound or on a zero where the minimum is 1.
        /// </summary>
        private SerialTunnelModeType _stMode;      
        private uint _stPacketSize;
        private uint _stPacketTime;
        private uint _stWaitTime;       
        private uint _stDiscTime;
        private string _stDestAddr0;
        private string _stDestAddr1;
        private string _stDestAddr2;
        private string _stDestAddr3;
        private uint _stDestPort;      
        private uint _stSrcPort;       
        private uint _stNetPort;       
        private uint _stClientPort;
        /// <summary>
        /// Rows of the serial-tunneling table. ValidateSTTable links each row to this model and the
        /// current personality, then runs the row's own rules.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _stTableList;

        /// <summary>
        /// Flags are combined with a bitwise OR, so this one constant marks every radio type named
        /// in it. It is shared by the Field attributes of all DNP3-related properties, so they
        /// can't drift apart.
        /// </summary>
        private const ErrorHandlingForRadios RADIOS_SUPPORTED_BY_DNP3 =
            ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P |
            ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E;

        /// <summary>
        /// Radio set shared by the Field attributes of every serial-tunneling property, built the
        /// same way as the DNP3 set.
        /// </summary>
        private const ErrorHandlingForRadios RADIOS_SUPPORTED_BY_SERIAL_TUNNELING =
            ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XL185P |
            ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E;

        /// <summary>
        /// C'tor for the Data options model
        /// Elementname and default value are set here
        /// </summary> 
        public DataOptionsModel()
        {
            // The base class uses this name to identify the element.
            ElementName = "Data Options";
            // Fills all backing fields and creates the empty route and table collections. Later
            // code iterates these collections without null checks, so this call must come before
            // any validator, setter or AssignReferenceOnID runs.
            SetDefaultValues();
        }

        /// <summary>
        /// Used to set the parent and CurrentPersonality model references for linked model content
        /// so that the data option settings can affect other model settings in other views
        /// </summary>
        public override void AssignReferenceOnID()
        {
            //Assign model for the parent
            foreach (var dnp3Route in DNP3Routes)
            {
                // Each route gets the personality and this model as its parent before its own
                // AssignReferenceOnID and RunBusinessRule run, so the route's rules run with those
                // links in place. Without this loop, routes loaded from data would keep whatever
                // references they were created with.
                dnp3Route.CurrentPersonalityModel = CurrentPersonalityModel;
                dnp3Route.ParentModel = this;
                dnp3Route.AssignReferenceOnID();
                // Runs the route's rules once its links are set. For routes the full-validation
                // flag is only refreshed later, by ValidateDNP3.
                dnp3Route.RunBusinessRule();
            }

            //Assign model for the parent
            foreach (var stTable in STTableList)
            {
                // Serial-tunneling rows are linked and validated in the same order as the DNP3
                // routes above. ValidateSTTable repeats the linking later, but only where a link
                // differs.
                stTable.CurrentPersonalityModel = CurrentPersonalityModel;
                stTable.ParentModel = this;
                stTable.AssignReferenceOnID();
                stTable.RunBusinessRule();
            }
        }

        #region Common

        /// <summary>
        /// This holds profile UDP value
        /// </summary>
        [Field(FieldName = "ProFile Settings UDP Port",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PROFILE SETTINGS: UDP Port", 1)]
        [DefaultValue("1025")]
        public string ProFileUDP
        {
            get { return _proFileUDP; }

            set
            {
                // Every validated setter follows this order: store first, then validate. The
                // validator reads the backing field, not the incoming value, so the order can't be
                // swapped.
                _proFileUDP = value;
                ValidateProFileUDP();
            }
        }

        /// <summary>
        /// This holds Power-up state value
        /// </summary>
        [CompareProperty("PROFILE SETTINGS: Power Up state On", 2)]
        [DefaultValue(false)]
        public bool PowerupStarton
        {
            get { return _powerupStarton; }

            set { _powerupStarton = value; }
        }

        /// <summary>
        /// This holds CSS option state value
        /// </summary>
        [CompareProperty("SERVICE SETTINGS: CSS Enabled", 3)]
        [DefaultValue(false)]
        public bool CSSEnabled
        {
            get { return _cSSEnabled; }

            set
            {
                _cSSEnabled = value;
            }
        }

        /// <summary>
        /// This holds GPS option state value
        /// </summary>
        [CompareProperty("SERVICE SETTINGS: GPS Enabled", 4)]
        [DefaultValue(false)]
        public bool GPSEnabled
        {
            get { return _gPSEnabled; }

            set
            {
                _gPSEnabled = value;
                // Turning GPS on or off re-checks the sample interval, because that field is
                // required and range-checked only while GPS is enabled.
                ValidateGPSService();
            }
        }

        /// <summary>
        /// This holds tier 2 registration value
        /// </summary>
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services Registration", 53)]
        [DefaultValue(false)]
        public bool Tier2Registration
        {
            get { return _tier2Registration; }

            set
            {
                // Tier 2 registration decides whether the four tier 2 address octets are enforced,
                // so all four are re-checked here. Switching registration off removes any octet
                // errors and adds none back.
                _tier2Registration = value;
                ValidateTier2IPAdd0();
                ValidateTier2IPAdd1();
                ValidateTier2IPAdd2();
                ValidateTier2IPAdd3();
            }
        }

        /// <summary>
        /// This  holds tier 2 GPS UDP port value
        /// </summary>
        [Field(FieldName = "Tier 2 Location Services UDP Port",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [DefaultValue("49198")]
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services UDP Port", 5)]
        public string Tier2GPSUDPPort
        {
            get { return _tier2GPSUDPPort; }

            set
            {
                // The port is checked only while GPS is enabled; with GPS off, the validator just
                // clears the error.
                _tier2GPSUDPPort = value;
                ValidateTier2GPSUDPPort();
            }
        }


        /// <summary>
        /// This holds tier 2 GPS time value
        /// </summary>
        [Field(FieldName = "Tier 2 GPS Use UTC Time",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [DefaultValue(false)]
        [CompareProperty("SERVICE SETTINGS: Tier 2 GPS Use UTC Time", 5)]
        public bool Tier2GPSTime
        {
            get { return _tier2GPSTime; }

            // Stored with no validation.
            set { _tier2GPSTime = value; }
        }

        /// <summary>
        /// This  holds UDP Services value
        /// </summary>
        [Field(FieldName = "UDP service port",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("SERVICE SETTINGS: UDP Service Port", 5)]
        [DefaultValue("6425")]
        public string UDPservices
        {
            get { return _uDPservices; }

            set
            {
                _uDPservices = value;
                ValidateUDPservices();
            }
        }

        /// <summary>
        /// This holds GPS service value
        /// </summary>
        [Field(FieldName = "GPS Mic Sample Interval",
               SupportedRadios = ErrorHandlingForRadios.LPR44XX | ErrorHandlingForRadios.LPE10XX |
                                 ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.XL185P |
                                 ErrorHandlingForRadios.LPR45XX | ErrorHandlingForRadios.XM400P |
                                 ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E |
                                ErrorHandlingForRadios.LPR46XX | ErrorHandlingForRadios.LPR48XX)]
        [CompareProperty("SERVICE SETTINGS: GPS Mic Sample Interval", 6)]
        [DefaultValue("5")]
        public string GPSService
        {
            get { return _gPSService; }

            set
            {
                _gPSService = value;
                ValidateGPSService();
            }
        }

        /// <summary>
        /// This holds selected inband GPS value
        /// </summary>
        [CompareProperty("SERVICE SETTINGS: Inband GPS", 7)]
        [DefaultValue("DISABLED")]
        public string SelectedInbandGps
        {
            get { return _selectedInbandgps; }

            set
            {
                _selectedInbandgps = value;
            }
        }

        /// <summary>
        /// This holds VIDA provisioning UDP port value
        /// </summary>
        [Field(FieldName = "VIDA ID UDP Port",
               SupportedRadios = ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.XL185P |
                                 ErrorHandlingForRadios.XE300E | ErrorHandlingForRadios.XM400P |
                                 ErrorHandlingForRadios.JPE700E )]
        [CompareProperty("SERVICE SETTINGS: VIDA ID UDP Port", 8)]
        public string VidaProvisioningUdpPort
        {
            get { return _vidaProvisioningUdpPort; }

            set
            {
                _vidaProvisioningUdpPort = value;
                // The validator may rewrite the backing field with a trimmed copy, so after
                // setting " 11808 " the getter returns "11808".
                ValidateVidaProvisioningUdpPort();
            }
        }

        /// <summary>
        /// This holds radio text link's UDP value
        /// </summary>
        [Field(FieldName = "Radio TextLink Settings UDP Port",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("RADIO TEXTLINK: UDP Port", 9)]
        [DefaultValue("1027")]
        public string RadioTextLinkUDP
        {
            get { return _radioTextLinkUDP; }

            set
            {
                _radioTextLinkUDP = value;
                ValidateRadioTextLinkUDP();
            }
        }

        /// <summary>
        /// This holds number of retires value 
        /// </summary>
        [Field(FieldName = "Number Of Retries",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("RADIO TEXTLINK: Number Of Retries", 10)]
        [DefaultValue("3")]
        public string NumberOfRetries
        {
            get { return _numberOfRetries; }

            set
            {
                _numberOfRetries = value;
                ValidateNumberOfRetries();
            }
        }

        /// <summary>
        /// This holds retry timeout value
        /// </summary>
        [Field(FieldName = "Retry Timeout(sec)", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("RADIO TEXTLINK: Retry Timeout(Sec)", 11)]
        [DefaultValue("15")]
        public string RetryTimeout
        {
            get { return _retryTimeout; }

            set
            {
                _retryTimeout = value;
                ValidateRetryTimeout();
            }
        }

        /// <summary>
        /// Field names number the octets from 0 while the compare labels number them from 1. Code
        /// that looks up errors uses the property name, such as "RadioIPAdd0", and the control
        /// name, such as "txtRdIPAdd1".
        /// </summary>
        [Field(FieldName = "Radio IP Address 0", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Radio IP Address 1", 12)]
        [DefaultValue("0")]
        public string RadioIPAdd0
        {
            get { return _radioIPAdd0; }
            set
            {
                _radioIPAdd0 = value;
                ValidateRadioIPAdd0();
            }
        }

        [Field(FieldName = "Radio IP Address 1", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Radio IP Address 2", 13)]
        [DefaultValue("0")]
        public string RadioIPAdd1
        {
            get { return _radioIPAdd1; }
            set
            {
                _radioIPAdd1 = value;
                ValidateRadioIPAdd1();
            }
        }

        [Field(FieldName = "Radio IP Address 2", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Radio IP Address 3", 14)]
        [DefaultValue("0")]
        public string RadioIPAdd2
        {
            get { return _radioIPAdd2; }
            set
            {
                _radioIPAdd2 = value;
                ValidateRadioIPAdd2();
            }
        }

        [Field(FieldName = "Radio IP Address 3", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Radio IP Address 4", 15)]
        [DefaultValue("0")]
        public string RadioIPAdd3
        {
            get { return _radioIPAdd3; }
            set
            {
                _radioIPAdd3 = value;
                ValidateRadioIPAdd3();
            }
        }

       
        /// <summary>
        /// The tier 2 octets go through ValidateIPAddressForTier2, which enforces 0 to 255 only
        /// while Tier2Registration is true.
        /// </summary>
        [Field(FieldName = "Tier 2 Location Services IP Address 1",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services IP Address 1", 15)]
        [DefaultValue("0")]
        public string Tier2IPAdd0
        {
            get { return _tier2IPAdd0; }

            set
            {
                _tier2IPAdd0 = value;
                ValidateTier2IPAdd0();
            }
        }

        [Field(FieldName = "Tier 2 Location Services IP Address 2",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services IP Address 2", 15)]
        [DefaultValue("0")]
        public string Tier2IPAdd1
        {
            get { return _tier2IPAdd1; }

            set
            {
                _tier2IPAdd1 = value;
                ValidateTier2IPAdd1();
            }
        }

        [Field(FieldName = "Tier 2 Location Services IP Address 3",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services IP Address 3", 15)]
        [DefaultValue("0")]
        public string Tier2IPAdd2
        {
            get { return _tier2IPAdd2; }

            set
            {
                _tier2IPAdd2 = value;
                ValidateTier2IPAdd2();
            }
        }

        [Field(FieldName = "Tier 2 Location Services IP Address 4",
               SupportedRadios = ErrorHandlingForRadios.LPM25XX | ErrorHandlingForRadios.XM400P | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.JPE700E)]
        [CompareProperty("SERVICE SETTINGS: Tier 2 Location Services IP Address 4", 15)]
        [DefaultValue("0")]
        public string Tier2IPAdd3
        {
            get { return _tier2IPAdd3; }

            set 
            { 
                _tier2IPAdd3 = value;
                ValidateTier2IPAdd3();
            }
        }

        #endregion Common

        #region Universal Data

        /// <summary>
        /// The PTT flags and the group-call override below are plain values with no validation or
        /// side effects.
        /// </summary>
        [CompareProperty("UNIVERSAL DATA OPTIONS: PTT Transmit Data", 16)]
        [DefaultValue(true)]
        public bool PTTTransmitData
        {
            get { return _pTTTransmitData; }
            set { _pTTTransmitData = value; }
        }

        [CompareProperty("UNIVERSAL DATA OPTIONS: PTT Receive Data", 17)]
        [DefaultValue(true)]
        public bool PTTReceiveData
        {
            get { return _pTTReceiveData; }
            set { _pTTReceiveData = value; }
        }

        [CompareProperty("UNIVERSAL DATA OPTIONS: Trasmit Data Overrides Receive Group Call", 18)]
        [DefaultValue(false)]
        public bool TransmitOvrdRxGrpCall
        {
            get { return _transmitOvrdRxGrpCall; }
            set { _transmitOvrdRxGrpCall = value; }
        }

        [Field(FieldName = "Transmit Data Lockout",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Transmit Data Lockout (sec)", 19)]
        [DefaultValue("0")]
        public string TransmitDataLockout
        {
            get { return _transmitDataLockout; }
            set
            {
                _transmitDataLockout = value;
                // Validating also pushes the new value into the ScanModel's TxDataLockout. So
                // setting this property changes the scan settings even when the value is out of
                // range.
                ValidateTransmitDataLockout();
            }
        }

        [Field(FieldName = "Receive Data Lockout",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("UNIVERSAL DATA OPTIONS: Receive Data Lockout (sec)", 20)]
        [DefaultValue("0")]
        public string ReceiveDataLockout
        {
            get { return _receiveDataLockout; }
            set
            {
                _receiveDataLockout = value;
                // As with the transmit lockout, this also writes ScanModel.RxDataLockout.
                ValidateReceiveDataLockout();
            }
        }

        [CompareProperty("UNIVERSAL DATA OPTIONS: Leave Data Channel For Selected Group Only", 54)]
        [DefaultValue(true)]
        public bool LeaveDataChannelForSelectedGroupOnly
        {
            get { return _leaveDataChannelForSelectedGroupOnly; }
            set { _leaveDataChannelForSelectedGroupOnly = value; }
        }

        #endregion

        #region EDACS Data Transport

        [CompareProperty("EDACS DATA TRANSPORT: DCS + Enable", 21)]
        [DefaultValue(false)]
        public bool IsDCSEnable
        {
            get { return _isDCSEnable; }
            set
            {
                // All four EDACS transport values are validated only while DCS is enabled, so
                // toggling the flag re-checks each one. Turning it off clears their errors.
                _isDCSEnable = value;
                ValidateMaxFrameRetries();
                ValidateMaxFrameRepeates();
                ValidateDataReponsetimeOut();
                ValidateAskResponseTimeout();
            }
        }

        [CompareProperty("EDACS DATA TRANSPORT: BREN", 22)]
        [DefaultValue(false)]
        public bool IsBren
        {
            get { return _isBren; }
            set { _isBren = value; }
        }

        /// <summary>
        /// Allowed range is 0 to 10, and the value is required only while IsDCSEnable is true. Max
        /// frame repeats uses the same range and the same message key.
        /// </summary>
        [Field(FieldName = "MaxFrame Retries",
               SupportedRadios = ErrorHandlingForRadios.LPR45XX | ErrorHandlingForRadios.LPR46XX |
                                 ErrorHandlingForRadios.LPR48XX | ErrorHandlingForRadios.XE300E |
                                 ErrorHandlingForRadios.XM20)]
        [CompareProperty("EDACS DATA TRANSPORT: Max Frame Retries", 23)]
        [DefaultValue("3")]
        public string MaxFrameRetries
        {
            get { return _maxFrameRetries; }
            set
            {
                _maxFrameRetries = value;
                ValidateMaxFrameRetries();
            }
        }

        [Field(FieldName = "MaxFrame Repeats",
               SupportedRadios = ErrorHandlingForRadios.LPR45XX | ErrorHandlingForRadios.LPR46XX | ErrorHandlingForRadios.LPR48XX | ErrorHandlingForRadios.XE300E | ErrorHandlingForRadios.XM20)]
        [CompareProperty("EDACS DATA TRANSPORT: Max Frame Repeats", 24)]
        [DefaultValue("3")]
        public string MaxFrameRepeates
        {
            get { return _maxFrameRepeates; }
            set
            {
                _maxFrameRepeates = value;
                ValidateMaxFrameRepeates();
            }
        }

        /// <summary>
        /// Must be numeric, between 100 and 25000, and a multiple of 100, checked only while
        /// IsDCSEnable is true. The data response timeout below follows the same rules.
        /// </summary>
        [Field(FieldName = "AskResponse Timeout",
               SupportedRadios = ErrorHandlingForRadios.LPR45XX | ErrorHandlingForRadios.LPR46XX |
                                 ErrorHandlingForRadios.LPR48XX | ErrorHandlingForRadios.XE300E |
                                 ErrorHandlingForRadios.XM20)]
        [CompareProperty("EDACS DATA TRANSPORT: ACK Response TimeOut", 25)]
        [DefaultValue("1000")]
        public string AskResponseTimeout
        {
            get { return _askResponseTimeout; }
            set
            {
                _askResponseTimeout = value;
                ValidateAskResponseTimeout();
            }
        }

        [Field(FieldName = "DataReponse TimeOut",
               SupportedRadios = ErrorHandlingForRadios.LPR45XX | ErrorHandlingForRadios.LPR46XX | ErrorHandlingForRadios.LPR48XX | ErrorHandlingForRadios.XE300E | ErrorHandlingForRadios.XM20)]
        [CompareProperty("EDACS DATA TRANSPORT: Data Response TimeOut", 26)]
        [DefaultValue("8000")]
        public string DataReponsetimeOut
        {
            get { return _dataReponsetimeOut; }
            set
            {
                _dataReponsetimeOut = value;
                ValidateDataReponsetimeOut();
            }
        }

        #endregion EDACS Data Transport

        #region P25T Data Transport

        /// <summary>
        /// The P25T values in this region are stored as given. No range or format checks exist for
        /// them in this class.
        /// </summary>
        [CompareProperty("P25T DATA TRANSPORT: Protocol", 27)]
        [DefaultValue("SCEP")]
        public string SelectedProtocol
        {
            get { return _selectedProtocol; }
            set { _selectedProtocol = value; }
        }

        [CompareProperty("P25T DATA TRANSPORT: Use Static IP Address", 28)]
        [DefaultValue(false)]
        public bool UseStaticIPAddress
        {
            get { return _useStaticIPAddress; }
            set { _useStaticIPAddress = value; }
        }

        [CompareProperty("P25T DATA TRANSPORT: Hold-off Timer", 29)]
        [DefaultValue("2.0")]
        public string HoldOffTimer
        {
            get { return _holdOffTimer; }
            set { _holdOffTimer = value; }
        }

        [CompareProperty("P25T DATA TRANSPORT: Access Point Name", 30)]
        [DefaultValue("")]
        public string AccessPointName
        {
            get { return _accessPointName; }
            set { _accessPointName = value; }
        }

        [CompareProperty("P25T DATA TRANSPORT: P25 Data Retry Timeout", 31)]
        [DefaultValue("2.0")]
        public string P25DataRetryTimer
        {
            get { return _p25DataRetryTimer; }
            set { _p25DataRetryTimer = value; }
        }

        #endregion P25T Data Transport

        #region Data Interface

        /// <summary>
        /// Property to set and get the checked state of Enable check box
        /// </summary>
        [CompareProperty("DATA INTERFACES: MDT Data Enable", 32)]
        [DefaultValue(false)]
        public bool MDTDataEnable
        {
            get { return _mDTDataEnable; }
            set
            {
                // MDT data enable gates almost every data-interface rule, so every dependent
                // validator re-runs here. These include PPP/SLIP selection, DNP3 radio support,
                // service and MDT addresses, and all serial-tunneling fields and rows. The radio
                // IP octets are re-checked as well, although their rule doesn't read this flag.
                _mDTDataEnable = value;
                ValidatePPPSLIP();
                ValidateDNP3();
                ValidateRadioIPAdd0();
                ValidateRadioIPAdd1();
                ValidateRadioIPAdd2();
                ValidateRadioIPAdd3();
                ValidateServiceAdd0();
                ValidateServiceAdd1();
                ValidateServiceAdd2();
                ValidateServiceAdd3();
                ValidateMDTAdd0();
                ValidateMDTAdd1();
                ValidateMDTAdd2();
                ValidateMDTAdd3();
                ValidateSerialTunneling();
                ValidateSTPacketSize();
                ValidateSTPacketTime();
                ValidateSTWaitTime();
                ValidateSTDiscTime();
                ValidateSTDestAddr();
                ValidateSTDestPort();
                ValidateSTSrcPort();
                ValidateSTNetPort();
                ValidateSTClientPort();
                ValidateSTTable();
            }
        }

        /// <summary>
        /// Property to set/get the checked state of No Control Head - Data Only
        /// </summary>
        [CompareProperty("DATA INTERFACES: No Control Head-Data Only", 33)]
        [DefaultValue(false)]
        public bool NoHeadDataonly
        {
            get { return _noHeadDataonly; }
            set { _noHeadDataonly = value; }
        }

        [CompareProperty("DATA INTERFACES: Protocol : DI", 34)]
        [DefaultValue(false)]
        public bool IsDI
        {
            get { return _isDI; }
            set
            {
                // Re-checks the service and MDT address octets.
                _isDI = value;
                ValidateServiceAdd0();
                ValidateServiceAdd1();
                ValidateServiceAdd2();
                ValidateServiceAdd3();
                ValidateMDTAdd0();
                ValidateMDTAdd1();
                ValidateMDTAdd2();
                ValidateMDTAdd3();
            }
        }

        /// <summary>
        /// Property to set/get the checked state of PPP/SLIP Enable for wireless
        /// </summary>
        [Field(FieldName = "PPP/SLIP",
               SupportedRadios = ErrorHandlingForRadios.LPR46XX | ErrorHandlingForRadios.XL185P |
                                 ErrorHandlingForRadios.LPR48XX | ErrorHandlingForRadios.XE300E |
                                 ErrorHandlingForRadios.XM20 | ErrorHandlingForRadios.LPM24XX)]
        [CompareProperty("DATA INTERFACES: PPP/SLIP", 35)]
        [DefaultValue(true)]
        public bool PPPSlip
        {
            get { return _pPPSlip; }
            set
            {
                // PPP/SLIP is one of the three interface choices counted by ValidatePPPSLIP, and
                // it also gates the service and MDT address checks. So both sets of rules are
                // re-run here.
                _pPPSlip = value;
                ValidatePPPSLIP();
                ValidateServiceAdd0();
                ValidateServiceAdd1();
                ValidateServiceAdd2();
                ValidateServiceAdd3();
                ValidateMDTAdd0();
                ValidateMDTAdd1();
                ValidateMDTAdd2();
                ValidateMDTAdd3();
            }
        }
        
        [Field(FieldName = "DNP3", 
            SupportedRadios = RADIOS_SUPPORTED_BY_DNP3)]
        [CompareProperty("DATA INTERFACES: DNP3", 53)]
        [DefaultValue(false)]
        public bool IsDNP3
        {
            get { return _isDNP3; }
            set
            {
                // DNP3 affects the radio-support rule, the static-route rule and each route's
                // full-validation flag (all through ValidateDNP3). It also affects whether
                // PPP/SLIP is required, so both validators run.
                _isDNP3 = value;
                ValidateDNP3();
                ValidatePPPSLIP();
            }
        }

        [Field(FieldName = "DynamicDNP3",
            SupportedRadios = RADIOS_SUPPORTED_BY_DNP3)]
        [CompareProperty("DATA INTERFACES: Dynamic DNP3", 54)]
        [DefaultValue(true)]
        public bool DynamicDNP3
        {
            get { return _dynamicDNP3; }
            set
            {
                // Switching to static DNP3 (value false) with no routes raises the StaticDNP3
                // error; switching back to dynamic clears it.
                _dynamicDNP3 = value;
                ValidateDNP3RouteConstraint();
            }
        }

        [Field(FieldName = "StaticDNP3",
            SupportedRadios = RADIOS_SUPPORTED_BY_DNP3)]
        [DefaultValue(false)]
        public bool StaticDNP3
        {
            // Read-only mirror of DynamicDNP3. It exists so the static radio button and its Field
            // attribute have their own property, and it can't disagree with DynamicDNP3.
            get { return !_dynamicDNP3; }
        }    
        
        /// <summary>
        /// Property to set/get the checked state of Host RADIO for wireless
        /// </summary>
        [CompareProperty("DATA INTERFACE SETTING: Host Radio", 36)]
        [DefaultValue(false)]
        public bool IsHostRadio
        {
            get { return _isHostRadio; }
            set { _isHostRadio = value; }
        }

        [CompareProperty("DATA INTERFACE SETTING: Data Only", 37)]
        [DefaultValue(false)]
        public bool IsDataonly
        {
            get { return _isdataonly; }
            set { _isdataonly = value; }
        }

        [CompareProperty("DATA INTERFACE SETTING: Enhanced DI", 38)]
        [DefaultValue(false)]
        public bool IsEnhanceddi
        {
            get { return _isenhanceddi; }
            set { _isenhanceddi = value; }
        }

        /// <summary>
        /// The service and MDT octets are enforced only when MDT data and PPP/SLIP are both
        /// enabled. With either flag off, any string is accepted and the error is removed.
        /// </summary>
        [Field(FieldName = "Service Address 0",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP SETTING: Service Address 1", 39)]
        [DefaultValue("192")]
        public string ServiceAdd0
        {
            get { return _serviceAdd0; }
            set
            {
                _serviceAdd0 = value;
                ValidateServiceAdd0();
            }
        }

        [Field(FieldName = "Service Address 1",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP SETTING: Service Address 2", 40)]
        [DefaultValue("168")]
        public string ServiceAdd1
        {
            get { return _serviceAdd1; }
            set
            {
                _serviceAdd1 = value;
                ValidateServiceAdd1();
            }
        }

        [Field(FieldName = "Service Address 2",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP SETTING: Service Address 3", 41)]
        [DefaultValue("0")]
        public string ServiceAdd2
        {
            get { return _serviceAdd2; }
            set
            {
                _serviceAdd2 = value;
                ValidateServiceAdd2();
            }
        }

        [Field(FieldName = "Service Address 3",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP SETTING: Service Address 4", 42)]
        [DefaultValue("14")]
        public string ServiceAdd3
        {
            get { return _serviceAdd3; }
            set
            {
                _serviceAdd3 = value;
                ValidateServiceAdd3();
            }
        }

        [Field(FieldName = "MDT Address 0",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP MDT Address 1", 43)]
        [DefaultValue("192")]
        public string MDTAdd0
        {
            get { return _mDTAdd0; }
            set
            {
                _mDTAdd0 = value;
                ValidateMDTAdd0();
            }
        }

        [Field(FieldName = "MDT Address 1",
              SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP: MDT Address 2", 44)]
        [DefaultValue("168")]
        public string MDTAdd1
        {
            get { return _mDTAdd1; }
            set
            {
                _mDTAdd1 = value;
                ValidateMDTAdd1();
            }
        }

        [Field(FieldName = "MDT Address 2",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP: MDT Address 3", 45)]
        [DefaultValue("0")]
        public string MDTAdd2
        {
            get { return _mDTAdd2; }
            set
            {
                _mDTAdd2 = value;
                ValidateMDTAdd2();
            }
        }

        [Field(FieldName = "MDT Address 3",
               SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("PPP/SLIP: MDT Address 4", 46)]
        [DefaultValue("15")]
        public string MDTAdd3
        {
            get { return _mDTAdd3; }
            set
            {
                _mDTAdd3 = value;
                ValidateMDTAdd3();
            }
        }

        /// <summary>
        /// Each serial setting writes only its own field. Any pairing between the stop-bit or
        /// bits-per-character options is left to the caller.
        /// </summary>
        [CompareProperty("SERIAL SETTING : Stop Bits Two", 47)]
        [DefaultValue(false)]
        public bool StopBitsTwo
        {
            get { return _stopBitsTwo; }
            set { _stopBitsTwo = value; }
        }

        [CompareProperty("SERIAL SETTING : Stop Bits One", 48)]
        [DefaultValue(true)]
        public bool StopBitsOne
        {
            get { return _stopBitsOne; }
            set { _stopBitsOne = value; }
        }

        [CompareProperty("SERIAL SETTING : Bits Per Character Eight", 49)]
        [DefaultValue(true)]
        public bool BitsPerCharEight
        {
            get { return _bitsPerCharEight; }
            set { _bitsPerCharEight = value; }
        }

        [CompareProperty("SERIAL SETTING: Bits Per Character Seven", 50)]
        [DefaultValue(false)]
        public bool BitsPerCharSeven
        {
            get { return _bitsPerCharSeven; }
            set { _bitsPerCharSeven = value; }
        }

        /// <summary>
        /// Parity and baud are free strings with no checks in this class.
        /// </summary>
        [CompareProperty("Parity", 51)]
        [DefaultValue("None")]
        public string SelectedParity
        {
            get { return _selectedParity; }
            set { _selectedParity = value; }
        }

        [CompareProperty("Baud", 52)]
        [DefaultValue("19200")]
        public string Baud
        {
            get { return _baud; }
            set { _baud = value; }
        }
		
        /// <summary>
        /// The extra CompareProperty arguments describe how the list is compared. Both their
        /// meaning and how list items are matched are defined by the comparer attribute, not here.
        /// </summary>
        [Field(FieldName = "DNP3 Routes",
            SupportedRadios = RADIOS_SUPPORTED_BY_DNP3)]    
        [CompareProperty("DNP3 Routes", 55, false, "", "Order")]
        public ObservableCollection<DNP3Route> DNP3Routes
        {
            get { return _dnp3Routes; }
            set
            {              
                // Assigning a new list replaces the route collection outright, then rebuilds the
                // base-class child list from it. Both lists then hold the same route objects, in
                // the same order.
                _dnp3Routes = value;

                // Sync up _dnp3Routes list (child element) to the base parent class childElement list
                _dnp3RoutesBase.Clear();
                foreach (var dnp3Route in _dnp3Routes)
                {
                    // The numeric route fields are copied into their string twins, which keeps the
                    // two forms in step for routes that arrive with only the numeric values set.
                    // For example, a HostDNP3Address of 10 gives HostDNP3AddressStr "10".
                    dnp3Route.HostDNP3AddressStr = dnp3Route.HostDNP3Address.ToString();
                    dnp3Route.NetworkDNP3AddressStr = dnp3Route.NetworkDNP3Address.ToString();
                    dnp3Route.HostDNP3PortStr = dnp3Route.HostDNP3Port.ToString();
                    dnp3Route.NetworkDNP3PortStr = dnp3Route.NetworkDNP3Port.ToString();

                    // Each route is added to the base list before its own rules run.
                    _dnp3RoutesBase.Add(dnp3Route);
                    dnp3Route.RunBusinessRule();
                }

                // Re-checked last, because the new list may be empty while static DNP3 is
                // selected.
                ValidateDNP3RouteConstraint();
            }
        }

        /// <summary>
        /// Read-only view of the routes typed as ChildDataElementModel. It is filled by the
        /// DNP3Routes setter, AddNewRoute and RemoveDNP3Route, and replaced by SetDefaultValues.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> DNP3RoutesBase
        {
            get
            {
                return _dnp3RoutesBase;
            }
        }		
        
        [Field(FieldName = "Serial Tunneling",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("DATA INTERFACES: Serial Tunneling", 60)]
        [DefaultValue(false)]
        public bool IsSerialTunneling
        {
            get { return _isSerialTunneling; }
            set
            {
                // Serial tunneling counts toward the PPP/SLIP rule and gates every
                // serial-tunneling field and row, so all of them are re-validated. Turning it off
                // clears the field errors, while the table rows are re-run through their own
                // rules.
                _isSerialTunneling = value;
                ValidatePPPSLIP();
                ValidateSerialTunneling();
                ValidateSTPacketSize();
                ValidateSTPacketTime();
                ValidateSTWaitTime();
                ValidateSTDiscTime();
                ValidateSTDestAddr();
                ValidateSTDestPort();
                ValidateSTSrcPort();
                ValidateSTNetPort();
                ValidateSTClientPort();
                ValidateSTTable();
            }
        }

        [Field(FieldName = "Serial Tunneling Mode",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Serial Tunneling Mode", 61)]
        [DefaultValue(SerialTunnelModeType.Udp_Unicast)]
        public SerialTunnelModeType STMode
        {
            get { return _stMode; }
            set
            {
                // The mode decides which serial-tunneling fields apply. Wait time applies to TCP
                // client or server, discovery time and client port to TCP client only, network
                // port to TCP server only, and destination address and ports to UDP unicast. So
                // every field check re-runs on a mode change.
                _stMode = value;
                ValidateSTPacketSize();
                ValidateSTPacketTime();
                ValidateSTWaitTime();
                ValidateSTDiscTime();
                ValidateSTDestAddr();
                ValidateSTDestPort();
                ValidateSTSrcPort();
                ValidateSTNetPort();
                ValidateSTClientPort();
                ValidateSTTable(); 
            }
        }

        /// <summary>
        /// Valid range is 1 to 480, checked only while serial tunneling and MDT data are both
        /// enabled. The default of 480 is the maximum.
        /// </summary>
        [Field(FieldName = "Packet Size",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Packet Size", 62)]
        [DefaultValue(480)]
        public uint STPacketSize
        {
            get { return _stPacketSize; }
            set
            {
                _stPacketSize = value;
                ValidateSTPacketSize();
            }
        }

        [Field(FieldName = "Packet Time (ms)",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Packet Time (ms)", 63)]
        [DefaultValue(500)]
        public uint STPacketTime
        {
            get { return _stPacketTime; }
            set
            {
                _stPacketTime = value;
                ValidateSTPacketTime();
            }
        }

        [Field(FieldName = "Wait Time (s)",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Wait Time (s)", 64)]
        [DefaultValue(10)]
        public uint STWaitTime
        {
            get { return _stWaitTime; }
            set
            {
                _stWaitTime = value;
                ValidateSTWaitTime();
            }
        }

        [Field(FieldName = "Discovery Time (s)",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Discovery Time (s)", 65)]
        [DefaultValue(10)]
        public uint STDiscTime
        {
            get { return _stDiscTime; }
            set
            {
                _stDiscTime = value;
                ValidateSTDiscTime();
            }
        }

        /// <summary>
        /// Changing any one destination octet re-validates all four through ValidateSTDestAddr.
        /// </summary>
        [Field(FieldName = "Destination Address 0",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Destination Address 0", 66)]
        [DefaultValue("0")]
        public string STDestAddr0
        {
            get { return _stDestAddr0; }
            set
            {
                _stDestAddr0 = value;
                ValidateSTDestAddr();
            }
        }

        [Field(FieldName = "Destination Address 1",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Destination Address 1", 67)]
        [DefaultValue("0")]
        public string STDestAddr1
        {
            get { return _stDestAddr1; }
            set
            {
                _stDestAddr1 = value;
                ValidateSTDestAddr();
            }
        }

        [Field(FieldName = "Destination Address 2",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Destination Address 2", 68)]
        [DefaultValue("0")]
        public string STDestAddr2
        {
            get { return _stDestAddr2; }
            set
            {
                _stDestAddr2 = value;
                ValidateSTDestAddr();
            }
        }

        [Field(FieldName = "Destination Address 3",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Destination Address 3", 69)]
        [DefaultValue("0")]
        public string STDestAddr3
        {
            get { return _stDestAddr3; }
            set
            {
                _stDestAddr3 = value;
                ValidateSTDestAddr();
            }
        }

        /// <summary>
        /// Checked only in UDP unicast mode with serial tunneling and MDT data enabled. Because the
        /// value is unsigned, only values above UDP_MAX fail.
        /// </summary>
        [Field(FieldName = "Destination Port",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Destination Port", 70)]
        [DefaultValue(0)]
        public uint STDestPort
        {
            get { return _stDestPort; }
            set
            {
                _stDestPort = value;
                ValidateSTDestPort();
            }
        }

        [Field(FieldName = "Source Port",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Source Port", 71)]
        [DefaultValue(0)]
        public uint STSrcPort
        {
            get { return _stSrcPort; }
            set
            {
                _stSrcPort = value;
                ValidateSTSrcPort();
            }
        }

        [Field(FieldName = "Network Port",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Network Port", 72)]
        [DefaultValue(0)]
        public uint STNetPort
        {
            get { return _stNetPort; }
            set
            {
                _stNetPort = value;
                ValidateSTNetPort();
            }
        }

        [Field(FieldName = "Client Port",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Client Port", 73)]
        [DefaultValue(0)]
        public uint STClientPort
        {
            get { return _stClientPort; }
            set
            {
                _stClientPort = value;
                ValidateSTClientPort();
            }
        }

        [Field(FieldName = "Serial Tunneling Table",
            SupportedRadios = RADIOS_SUPPORTED_BY_SERIAL_TUNNELING)]
        [CompareProperty("Serial Tunneling Table", 74)]
        public ObservableCollection<ChildDataElementModel> STTableList
        {
            get { return _stTableList; }
            set
            {
                // A new table list is validated at once. Each row is re-linked to this model and
                // the personality before its rules run.
                _stTableList = value;
                ValidateSTTable();
            }
        }
        #endregion

        #region Validation Methods

        /// <summary>
        /// Method used to validate profile UDP value and validation errors are thrown
        /// </summary>
        public void ValidateProFileUDP()
        {
            // Without a personality model there is no error bookkeeping. The value is kept and is
            // checked later, when RunBusinessRule runs.
            if (CurrentPersonalityModel != null)
            {
                // Clearing first lets a corrected value drop its old error. Each validator is then
                // called again after every change without piling up duplicate errors.
                RemoveError("ProFileUDP");

                if ((_proFileUDP != null && _proFileUDP != string.Empty))
                {
                    // BRule.ValidateRange decides whether the string is a number within UDP_MIN to
                    // UDP_MAX, so "70000" or "abc" sets the port range error.
                    if (!BRule.ValidateRange(_proFileUDP, UDP_MIN, UDP_MAX))
                        SetDataError("ProFileUDP", Translate.Translate("PortRange").ToString(), "txtUDPPort");
                }
                // A missing port is an error too, with the same message as an out-of-range one.
                if ((_proFileUDP == null || _proFileUDP == string.Empty))
                {
                    SetDataError("ProFileUDP", Translate.Translate("PortRange").ToString(), "txtUDPPort");
                }
            }
        }

        /// <summary>
        /// Method used to validate tier 2 GPS UDP port  value and validation errors are thrown
        /// </summary>
        public void ValidateTier2GPSUDPPort()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Tier2GPSUDPPort");

                // Both branches require GPS to be enabled. With GPS disabled, an empty or
                // out-of-range port leaves no error.
                if (!string.IsNullOrEmpty(_tier2GPSUDPPort) && _gPSEnabled == true)
                {
                    if (!BRule.ValidateRange(_tier2GPSUDPPort, UDP_MIN, UDP_MAX))
                        SetDataError("Tier2GPSUDPPort", Translate.Translate("PortRange").ToString(), "txtTier2GPSUDPPort");
                }
                else if (_gPSEnabled == true && string.IsNullOrEmpty(_tier2GPSUDPPort))
                {
                    // GPS enabled but the port left empty sets the same range error as a bad
                    // number.
                    SetDataError("Tier2GPSUDPPort", Translate.Translate("PortRange").ToString(), "txtTier2GPSUDPPort");
                }
            }
        }

        /// <summary>
        /// Method used to validate UDP service port  value and validation errors are thrown
        /// </summary>
        public void ValidateUDPservices()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("UDPservices");

                // This port is always required: null or empty falls into the else branch and is
                // flagged.
                if (_uDPservices != null && _uDPservices != String.Empty)
                {
                    if (!BRule.ValidateRange(_uDPservices, UDP_MIN, UDP_MAX))
                        SetDataError("UDPservices", Translate.Translate("PortRange").ToString(), "txtudpservice");
                }
                else
                {
                    SetDataError("UDPservices", Translate.Translate("PortRange").ToString(), "txtudpservice");
                }
            }
        }

        /// <summary>
        /// Method used to validate GPSService value and validation errors are thrown
        /// </summary>
        public void ValidateGPSService()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GPSService");

                // The GPS mic sample interval must be 1 to 255, but only while GPSEnabled is true.
                // For example, "0" with GPS on is flagged, while "0" with GPS off is accepted.
                if ((_gPSService != null && _gPSService != string.Empty) && GPSEnabled == true)
                {
                    if (!BRule.ValidateRange(_gPSService, 1, 255))
                        SetDataError("GPSService", Translate.Translate("GpsserviceValidRange").ToString(), "txtGPSservice");
                }
                else if (this.GPSEnabled == true && string.IsNullOrEmpty(_gPSService))
                {
                    SetDataError("GPSService", Translate.Translate("GpsserviceValidRange").ToString(), "txtGPSservice");
                }
            }
        }

        /// <summary>
        /// Method used to validate vida provisioning UDP port value and validation errors are thrown
        /// </summary>
        private void ValidateVidaProvisioningUdpPort()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "VidaProvisioningUdpPort";
                RemoveError(property);

                if (!string.IsNullOrEmpty(_vidaProvisioningUdpPort))
                {
                    // Trims the stored value in place, so later reads and saves see the trimmed
                    // text. This write goes straight to the field and doesn't pass through the
                    // setter.
                    _vidaProvisioningUdpPort = _vidaProvisioningUdpPort.Trim();
                    // The numeric check comes before Convert.ToInt32, so text with letters takes
                    // the error branch and is never converted.
                    if (BRule.ValidateOnlyNumerics(this._vidaProvisioningUdpPort))
                    {
                        // The text is first converted to the local culture form before it is
                        // parsed as an integer. A parsed value such as 11808 then passes the 0 to
                        // 65535 check.
                        int tempPort = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(_vidaProvisioningUdpPort));
                        if (tempPort < UDP_MIN || tempPort > UDP_MAX)
                            SetDataError(property, Translate.Translate("RadioTextUDP").ToString(), "txtVidaProvisioningUdpPort");
                    }
                    else
                    {
                        SetDataError(property, Translate.Translate("RadioTextUDP").ToString(), "txtVidaProvisioningUdpPort");
                    }
                }
                else
                {
                    SetDataError(property, Translate.Translate("RadioTextUDP").ToString(), "txtVidaProvisioningUdpPort");
                }
            }
        }

        /// <summary>
        /// Method used to validate radio text link's UDP value and validation errors are thrown
        /// </summary>
        public void ValidateRadioTextLinkUDP()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "RadioTextLinkUDP";
                RemoveError(property);

                // Same pattern as the profile port: a non-empty value is range-checked, and a
                // missing one is flagged by the second test.
                if ((_radioTextLinkUDP != null) && (_radioTextLinkUDP != String.Empty))
                {
                    if (!BRule.ValidateRange(_radioTextLinkUDP, UDP_MIN, UDP_MAX))
                        SetDataError(property, Translate.Translate("PortRange").ToString(), "txtRdUDPPort");
                }
                if (_radioTextLinkUDP == null || _radioTextLinkUDP == String.Empty)
                {
                    SetDataError(property, Translate.Translate("PortRange").ToString(), "txtRdUDPPort");
                }
            }
        }

        /// <summary>
        /// Method used to validate number of retries value and validation errors are thrown
        /// </summary>
        public void ValidateNumberOfRetries()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "NumberOfRetries";
                RemoveError(property);

                if (_numberOfRetries != null && _numberOfRetries != String.Empty)
                {
                    // Allowed range is 0 to 255. This and the retry timeout reuse the
                    // "AddressValidRange" message.
                    if (!BRule.ValidateRange(_numberOfRetries, 0, 255))
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), "txtNofRtries");
                }
                else
                {
                    SetDataError(property, Translate.Translate("AddressValidRange").ToString(), "txtNofRtries");
                }
            }
        }

        /// <summary>
        /// Method used to validate retry timeout value and validation errors are thrown
        /// </summary>
        public void ValidateRetryTimeout()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "RetryTimeout";
                RemoveError(property);

                if (_retryTimeout != null && _retryTimeout != String.Empty)
                {
                    if (!BRule.ValidateRange(_retryTimeout, 0, 255))
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), "txtRtryTimeout");
                }
                else
                {
                    SetDataError(property, Translate.Translate("AddressValidRange").ToString(), "txtRtryTimeout");
                }
            }
        }

        public void ValidateTransmitDataLockout()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "TransmitDataLockout";
                RemoveError(property);

                if (_transmitDataLockout != null && _transmitDataLockout != string.Empty)
                {
                    // Lockout seconds must be 0 to 60. A missing value is flagged as well.
                    if (!BRule.ValidateRange(_transmitDataLockout, 0, 60))
                        SetDataError(property, Translate.Translate("DataLockoutValidRange").ToString(), "txtTxDataLockout");
                }
                else
                {
                    SetDataError(property, Translate.Translate("DataLockoutValidRange").ToString(), "txtTxDataLockout");
                }

                // Copies the lockout into the personality's ScanModel whether or not it passed
                // validation. The inequality test skips the write when the scan model already
                // holds the same string. SetDefaultValues reads the value back from the same
                // model.
                var scan = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.Scan);
                if (scan != null && scan.TxDataLockout != _transmitDataLockout)
                {
                    scan.TxDataLockout = _transmitDataLockout;
                }
            }
        }

        public void ValidateReceiveDataLockout()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "ReceiveDataLockout";
                RemoveError(property);

                if (_receiveDataLockout != null && _receiveDataLockout != string.Empty)
                {
                    if (!BRule.ValidateRange(_receiveDataLockout, 0, 60))
                        SetDataError(property, Translate.Translate("DataLockoutValidRange").ToString(), "txtRxDataLockout");
                }
                else
                {
                    SetDataError(property, Translate.Translate("DataLockoutValidRange").ToString(), "txtRxDataLockout");
                }

                // Mirrors the receive lockout into ScanModel.RxDataLockout in the same way as the
                // transmit lockout.
                var scan = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.Scan);
                if (scan != null && scan.RxDataLockout != _receiveDataLockout)
                {
                    scan.RxDataLockout = _receiveDataLockout;
                }
            }
        }

        public void ValidateMaxFrameRetries()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MaxFrameRetries";
                RemoveError(property);

                // Outside DCS mode the frame values aren't checked at all, so only the RemoveError
                // above takes effect.
                if (_isDCSEnable == true)
                {
                    if (_maxFrameRetries != null && _maxFrameRetries != string.Empty)
                    {
                        if (!BRule.ValidateRange(_maxFrameRetries, 0, 10))
                            SetDataError(property, Translate.Translate("MaxFrameRetriesRange").ToString(), "txtMaxFrameRetries");
                    }
                    else
                    {
                        SetDataError(property, Translate.Translate("MaxFrameRetriesRange").ToString(), "txtMaxFrameRetries");
                    }
                }
            }
        }

        public void ValidateMaxFrameRepeates()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MaxFrameRepeates";
                RemoveError(property);

                if (_isDCSEnable == true)
                {
                    if (_maxFrameRepeates != null && _maxFrameRepeates != string.Empty)
                    {
                        if (!BRule.ValidateRange(_maxFrameRepeates, 0, 10))
                            SetDataError(property, Translate.Translate("MaxFrameRetriesRange").ToString(), "txtMaxFrameRepeats");
                    }
                    else
                    {
                        SetDataError(property, Translate.Translate("MaxFrameRetriesRange").ToString(), "txtMaxFrameRepeats");
                    }
                }
            }
        }

        public void ValidateAskResponseTimeout()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "AskResponseTimeout";
                RemoveError(property);

                if (_isDCSEnable == true)
                {
                    // Null, empty and non-numeric values all go to the else branch. The numeric
                    // test also protects the Convert.ToInt32 call below from unparsable text.
                    if ((_askResponseTimeout != null && _askResponseTimeout != string.Empty) && BRule.ValidateOnlyNumerics(_askResponseTimeout))
                    {

                        // Range and step are tested separately, and each may call SetDataError for
                        // the same property. For example, "150" passes the range but fails the
                        // step, while "30000" fails only the range.
                        if (!BRule.ValidateRange(_askResponseTimeout, 100, 25000))
                            SetDataError(property, Translate.Translate("askresponsetimeoutRange").ToString(), "txtaskResponsetimeout");

                        // Requires whole hundreds: 1000 gives remainder 0 and passes, while 1050
                        // gives remainder 50 and is flagged with "DataResponseValidRange".
                        if ((Convert.ToInt32(_askResponseTimeout) % 100) != 0)
                            SetDataError(property, Translate.Translate("DataResponseValidRange").ToString(), "txtaskResponsetimeout");
                    }
                    else
                    {
                        SetDataError(property, Translate.Translate("askresponsetimeoutRange").ToString(), "txtaskResponsetimeout");
                    }
                }
            }
        }

        public void ValidateDataReponsetimeOut()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "DataReponsetimeOut";
                RemoveError(property);

                if (_isDCSEnable == true)
                {
                    // Same rules as the ACK response timeout: numeric, 100 to 25000, and a
                    // multiple of 100, checked only under DCS.
                    if ((_dataReponsetimeOut != null && _dataReponsetimeOut != string.Empty) && BRule.ValidateOnlyNumerics(_dataReponsetimeOut))
                    {

                        if (!BRule.ValidateRange(_dataReponsetimeOut, 100, 25000))
                            SetDataError(property, Translate.Translate("askresponsetimeoutRange").ToString(), "txtDataResponsetimeout");

                        if ((Convert.ToInt32(_dataReponsetimeOut) % 100) != 0)
                            SetDataError(property, Translate.Translate("DataResponseValidRange").ToString(), "txtDataResponsetimeout");
                    }
                    else
                    {
                        SetDataError(property, Translate.Translate("askresponsetimeoutRange").ToString(), "txtDataResponsetimeout");
                    }
                }
            }
        }

        public void ValidateRadioIPAdd0()
        {
            if (CurrentPersonalityModel != null)
            {
                 const string property = "RadioIPAdd0";
                // No gate flags are passed, so the optional parameters default to true and the
                // octet is always enforced once a personality model is set.
                ValidateIPAddress(_radioIPAdd0, property, "txtRdIPAdd1");
            }
        }

        public void ValidateRadioIPAdd1()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "RadioIPAdd1";
                ValidateIPAddress(_radioIPAdd1, property, "txtRdIPAdd2");
            }
        }

        public void ValidateRadioIPAdd2()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "RadioIPAdd2";
                ValidateIPAddress(_radioIPAdd2, property, "txtRdIPAdd3");
            }
        }

        public void ValidateRadioIPAdd3()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "RadioIPAdd3";
                ValidateIPAddress(_radioIPAdd3, property, "txtRdIPAdd4");
            }
        }
       
        public void ValidateTier2IPAdd0()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "Tier2IPAdd0";
                // The control names count from 1 while the property names count from 0, so
                // "Tier2IPAdd0" maps to "txtTier2IPAdd1".
                ValidateIPAddressForTier2(_tier2IPAdd0, property, "txtTier2IPAdd1");
            }
        }

        public void ValidateTier2IPAdd1()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "Tier2IPAdd1";
                ValidateIPAddressForTier2(_tier2IPAdd1, property, "txtTier2IPAdd2");
            }
        }

        public void ValidateTier2IPAdd2()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "Tier2IPAdd2";
                ValidateIPAddressForTier2(_tier2IPAdd2, property, "txtTier2IPAdd3");
            }
        }

        public void ValidateTier2IPAdd3()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "Tier2IPAdd3";
                ValidateIPAddressForTier2(_tier2IPAdd3, property, "txtTier2IPAdd4");
            }
        }

        public void ValidateServiceAdd0()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "ServiceAdd0";
                // The octet is enforced only while both MDT data and PPP/SLIP are on. The current
                // values of those two flags are passed as the gate arguments.
                ValidateIPAddress(_serviceAdd0, property, "txtSvcAdd1", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateServiceAdd1()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "ServiceAdd1";
                ValidateIPAddress(_serviceAdd1, property, "txtSvcAdd2", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateServiceAdd2()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "ServiceAdd2";

                ValidateIPAddress(_serviceAdd2, property, "txtSvcAdd3", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateServiceAdd3()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "ServiceAdd3";

                ValidateIPAddress(_serviceAdd3, property, "txtSvcAdd4", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateMDTAdd0()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MDTAdd0";

                ValidateIPAddress(_mDTAdd0, property, "txtMDTAdd1", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateMDTAdd1()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MDTAdd1";

                ValidateIPAddress(_mDTAdd1, property, "txtMDTAdd2", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateMDTAdd2()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MDTAdd2";

                ValidateIPAddress(_mDTAdd2, property, "txtMDTAdd3", _mDTDataEnable, _pPPSlip);
            }
        }

        public void ValidateMDTAdd3()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "MDTAdd3";

                ValidateIPAddress(_mDTAdd3, property, "txtMDTAdd4", _mDTDataEnable, _pPPSlip);
            }
        }

        /// <summary>
        /// Shared octet check. It clears the property's error, then flags a value that isn't a
        /// number from 0 to 255, but only when both gate flags are true. For example, "300" with
        /// both flags true is flagged, "300" with either flag false is accepted, and an empty value
        /// with both flags true is flagged.
        /// </summary>
        private void ValidateIPAddress(string value, string property, string contrlName, bool mDTDataEnableCheck = true, bool pPPSlipCheck = true)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);

                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    // The value is converted twice, once for each bound. The gate flags are tested
                    // after the range, so an out-of-range octet is ignored when either flag is
                    // false.
                    if ((Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value)) < 0 ||
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value)) > 255) && mDTDataEnableCheck && pPPSlipCheck)
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                    }
                }
                else if (mDTDataEnableCheck && pPPSlipCheck)
                {
                    // Empty or non-numeric text is an error only when both gates are on.
                    SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                }
            }
        }

        /// <summary>
        /// Same octet rule as ValidateIPAddress, but the only gate is Tier2Registration, read from
        /// the property at call time.
        /// </summary>
        private void ValidateIPAddressForTier2(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);

                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    if ((Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value)) < 0 ||
                        Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value)) > 255) && Tier2Registration)
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                    }
                }
                else if (Tier2Registration)
                {
                    SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                }
            }
        }

        /// <summary>
        /// Whenever MDT data is enabled, at least one of PPP/SLIP, DNP3 or serial tunneling must be
        /// selected.
        /// </summary>
        private void ValidatePPPSLIP()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "PPPSlip";

                RemoveError(property);

                // For example, MDT data on with all three interface choices off sets the error on
                // the PPP/SLIP radio button. Turning any one of them on, or turning MDT data off,
                // removes it.
                if (!_pPPSlip && !_isDNP3 && !_isSerialTunneling && _mDTDataEnable)
                {
                    SetDataError(property, Translate.Translate("PPPSLIPDNP3ErrorMsg").ToString(), "rdPPPSLIP");
                }
            }
        }

        /// <summary>
        /// Checks whether the selected radio type allows DNP3, re-checks the static-route rule, and
        /// tells each route whether to run its full checks.
        /// </summary>
        private void ValidateDNP3()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "IsDNP3";
                RemoveError(property);

                if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    // The radio type comes from the personality synopsis. If no synopsis is
                    // attached, the radio-support check is skipped, but the route checks below
                    // still run.
                    string selectedRadio = Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType);

                    // DNP3 with MDT data is flagged on any radio for which
                    // CommonFunctionalities.IsXLType returns false. The extra SetDataError
                    // arguments are passed through as given.
                    if (_isDNP3 && _mDTDataEnable && !CommonFunctionalities.IsXLType(selectedRadio))
                    {                                                
                        SetDataError(property, 
                            Translate.Translate("DNP3ErrorMsg").ToString(), 
                            "rdDNP3", 
                            ErrorHandleHelper.OmapRadios(),
                            false);                                       
                    }
                }

                // Run here so that turning DNP3 on or off also adds or clears the static-route
                // error.
                ValidateDNP3RouteConstraint();

                // Routes run their full checks only while DNP3 and MDT data are both enabled. Each
                // route's RunBusinessRule runs after its flag is set, so its errors match the new
                // state.
                foreach (var route in _dnp3Routes)
                {
                    route.FullValidate = _isDNP3 && _mDTDataEnable;
                    route.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Static DNP3 requires at least one route. The check reads _dnp3Routes directly, so the
        /// list must already exist; SetDefaultValues creates it.
        /// </summary>
        private void ValidateDNP3RouteConstraint()         
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "StaticDNP3";
                RemoveError(property);

                // Requires DNP3 on, dynamic off and an empty route list. For example, turning
                // static DNP3 on with no routes sets the error, and adding the first route through
                // AddNewRoute clears it.
                if (_isDNP3 && !_dynamicDNP3 && _dnp3Routes.Count == 0)
                {
                    SetDataError(property, 
                        Translate.Translate("DNP3RouteEnforcement").ToString(), 
                        "rdStaticDNP3");                           
                }
            }
        }

        /// <summary>
        /// Serial tunneling with MDT data is allowed only on radio types that
        /// CommonFunctionalities.IsXLType accepts. It follows the same pattern as the DNP3 radio
        /// check.
        /// </summary>
        private void ValidateSerialTunneling()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "IsSerialTunneling";
                RemoveError(property);

                if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    string selectedRadio = Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType);

                    // Without a personality synopsis the radio type is unknown, and no error is
                    // added.
                    if (_isSerialTunneling && _mDTDataEnable && !CommonFunctionalities.IsXLType(selectedRadio))
                    {                        
                        SetDataError(property,
                            Translate.Translate("STErrorMsg").ToString(), 
                            "rdST",
                            ErrorHandleHelper.OmapRadios(),
                            false);                                                
                    }
                }
            }
        }

        /// <summary>
        /// Packet size must be 1 to 480, checked only while serial tunneling and MDT data are both
        /// on. For example, 0 and 481 are flagged.
        /// </summary>
        private void ValidateSTPacketSize()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STPacketSize";
                const uint min = 1;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable)
                {
                    // Because the field is unsigned, the lower test catches only 0.
                    if (_stPacketSize < min || _stPacketSize > 480)                                                                       
                    {
                        SetDataError(property, 
                            Translate.Translate("STPacketSizeRange").ToString(),                          
                            "txtSTPacketSize"); 
                    }
                }
            }
        }

        /// <summary>
        /// Packet time must be 1 to 1000 ms, under the same gate as the packet size.
        /// </summary>
        private void ValidateSTPacketTime()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STPacketTime";
                const uint min = 1;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable)
                {
                    if (_stPacketTime < min || _stPacketTime > 1000)
                    {
                        SetDataError(property, 
                            Translate.Translate("STPacketTimeRange").ToString(), 
                            "txtSTPacketTime"); 
                    }
                }
            }
        }

        /// <summary>
        /// Wait time matters only in the TCP modes, so UDP unicast leaves any value unflagged.
        /// </summary>
        private void ValidateSTWaitTime()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STWaitTime";
                const uint min = 1;

                RemoveError(property);
                // The check applies to both TCP client and TCP server. Valid range is 1 to 300
                // seconds.
                if (_isSerialTunneling && _mDTDataEnable &&
                    (_stMode == SerialTunnelModeType.Tcp_Client ||
                     _stMode == SerialTunnelModeType.Tcp_Server))
                {
                    if (_stWaitTime < min || _stWaitTime > 300)
                    {
                        SetDataError(property, 
                            Translate.Translate("STWaitTimeRange").ToString(),                          
                            "txtSTWaitTime"); 
                    }
                }
            }
        }

        /// <summary>
        /// Discovery time applies to the TCP client only. Valid range is 1 to 300 seconds, so 0 is
        /// flagged.
        /// </summary>
        private void ValidateSTDiscTime()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STDiscTime";
                const uint min = 1;

                RemoveError(property);
                // In TCP server or UDP unicast mode the value is ignored and its error cleared.
                if (_isSerialTunneling && _mDTDataEnable &&
                    _stMode == SerialTunnelModeType.Tcp_Client)
                {
                    if (_stDiscTime < min || _stDiscTime > 300)
                    {
                        SetDataError(property, 
                            Translate.Translate("STDiscTimeRange").ToString(),                           
                            "txtSTDiscTime");
                    }
                }
            }
        }

        /// <summary>
        /// Destination octets are enforced only when MDT data is on and serial tunneling is in UDP
        /// unicast mode. The mode and tunneling state are combined into the second gate argument.
        /// The personality guard lives inside ValidateIPAddress.
        /// </summary>
        private void ValidateSTDestAddr()
        {           
            ValidateIPAddress(_stDestAddr0, "STDestAddr0", "txtSTDestAddr0", _mDTDataEnable,
                _isSerialTunneling && _stMode == SerialTunnelModeType.Udp_Unicast);
            ValidateIPAddress(_stDestAddr1, "STDestAddr1", "txtSTDestAddr1", _mDTDataEnable,
                _isSerialTunneling && _stMode == SerialTunnelModeType.Udp_Unicast);
            ValidateIPAddress(_stDestAddr2, "STDestAddr2", "txtSTDestAddr2", _mDTDataEnable,
                _isSerialTunneling && _stMode == SerialTunnelModeType.Udp_Unicast);
            ValidateIPAddress(_stDestAddr3, "STDestAddr3", "txtSTDestAddr3", _mDTDataEnable,
                _isSerialTunneling && _stMode == SerialTunnelModeType.Udp_Unicast);
        }

        /// <summary>
        /// The destination port applies only to UDP unicast mode.
        /// </summary>
        private void ValidateSTDestPort()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STDestPort";
                const uint min = 0;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable &&
                    _stMode == SerialTunnelModeType.Udp_Unicast)
                {
                    // Since the value is unsigned and min is 0, only the UDP_MAX bound can fail;
                    // for example, 65536 is flagged.
                    if (_stDestPort < min || _stDestPort > UDP_MAX)
                    {
                        SetDataError(property,
                            Translate.Translate("STDestPortRange").ToString(),                           
                            "txtSTDestPort");
                    }
                }
            }
        }

        /// <summary>
        /// Source port uses the same UDP unicast gate and the same upper bound as the destination
        /// port.
        /// </summary>
        private void ValidateSTSrcPort()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STSrcPort";
                const uint min = 0;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable &&
                    _stMode == SerialTunnelModeType.Udp_Unicast)
                {                
                    if (_stSrcPort < min || _stSrcPort > UDP_MAX)
                    {
                        SetDataError(property,
                            Translate.Translate("STSrcPortRange").ToString(), 
                            "txtSTSrcPort");
                    }
                }
            }
        }
        
        /// <summary>
        /// The network port applies only to TCP server mode, with UDP_MAX as the effective limit.
        /// </summary>
        private void ValidateSTNetPort()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STNetPort";
                const uint min = 0;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable &&                    
                    _stMode == SerialTunnelModeType.Tcp_Server)
                {                    
                    if (_stNetPort < min || _stNetPort > UDP_MAX)
                    {
                        SetDataError(property, 
                            Translate.Translate("STNetPortRange").ToString(),                        
                            "txtSTNetPort");
                    }
                }
            }
        }

        /// <summary>
        /// The client port applies only to TCP client mode, with UDP_MAX as the effective limit.
        /// </summary>
        private void ValidateSTClientPort()
        {
            if (CurrentPersonalityModel != null)
            {
                const string property = "STClientPort";
                const uint min = 0;

                RemoveError(property);
                if (_isSerialTunneling && _mDTDataEnable &&
                    _stMode == SerialTunnelModeType.Tcp_Client)
                {               
                    if (_stClientPort < min || _stClientPort > UDP_MAX)
                    {            
                        SetDataError(property, 
                            Translate.Translate("STClientPortRange").ToString(),                            
                            "txtSTClientPort");
                    }
                }
            }
        }			

        /// <summary>
        /// Unlike the other validators, this one runs without a personality model. The rows are
        /// still parented and validated, but their personality link is left as it was.
        /// </summary>
        private void ValidateSTTable()
        {
            // Reads _stTableList directly, so the list must exist; SetDefaultValues creates it and
            // the STTableList setter replaces it.
            foreach (var stTable in _stTableList)
            {
                //Assign model for the child
                if ((CurrentPersonalityModel != null) && (stTable.CurrentPersonalityModel != CurrentPersonalityModel))
                    stTable.CurrentPersonalityModel = CurrentPersonalityModel;

                // References are reassigned only when they differ, so rows that are already linked
                // are not written again.
                if (stTable.ParentModel != this)
                    stTable.ParentModel = this;

                // Each row runs its own rules every time the table, mode, tunneling flag or MDT
                // flag changes.
                stTable.RunBusinessRule();
            }
        }

        #endregion Validation Methods

        /// <summary>
        /// Sets the default values of the property
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, and then every field is written directly. No
            // setters run, so no validation or scan-model sync happens here. RunBusinessRule must
            // be called to produce errors for these values.
            base.SetDefaultValues();
            // Values for the properties
            _proFileUDP = "1025";
            _tier2GPSUDPPort = "49198";
            _tier2IPAdd0 = "0";
            _tier2IPAdd1 = "0";
            _tier2IPAdd2 = "0";
            _tier2IPAdd3 = "0";
            _uDPservices = "6425";
            _tier2Registration = false;
            _gPSService = "5";
            _selectedInbandgps = "DISABLED";
            _vidaProvisioningUdpPort = "11808";
            _radioTextLinkUDP = "1027";
            _numberOfRetries = "3";
            _retryTimeout = "15";
            _tier2GPSTime = false;
            _radioIPAdd0 = "0";
            _radioIPAdd1 = "0";
            _radioIPAdd2 = "0";
            _radioIPAdd3 = "0";
            _pTTTransmitData = true;
            _pTTReceiveData = true;
            _transmitOvrdRxGrpCall = false;
            _transmitDataLockout = "0";
            _receiveDataLockout = "0";
            _leaveDataChannelForSelectedGroupOnly = true;
            // When a personality with a scan model is attached, its lockout values replace the "0"
            // defaults. This keeps the two models in agreement when defaults are restored.
            if (CurrentPersonalityModel != null)
            {
                ScanModel scanModel = CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.Scan);
                if (scanModel != null)
                {
                    _transmitDataLockout = scanModel.TxDataLockout;
                    _receiveDataLockout = scanModel.RxDataLockout;
                }
            }
            _maxFrameRetries = "3";
            _maxFrameRepeates = "3";
            _askResponseTimeout = "1000";
            _dataReponsetimeOut = "8000";
            _selectedProtocol = "SCEP";
            _useStaticIPAddress = false;
            _holdOffTimer = "2.0";
            _p25DataRetryTimer = "2.0";
            _pPPSlip = true;
            _serviceAdd0 = "192";
            _serviceAdd1 = "168";
            _serviceAdd2 = "0";
            _serviceAdd3 = "14";
            _mDTAdd0 = "192";
            _mDTAdd1 = "168";
            _mDTAdd2 = "0";
            _mDTAdd3 = "15";
            _stopBitsTwo = false;
            _stopBitsOne = true;
            _bitsPerCharEight = true;
            _bitsPerCharSeven = false;
            _selectedParity = "None";
            _baud = "19200";
            _isDNP3 = false;
            _dynamicDNP3 = true;
            // New collections replace any existing routes and table rows, so restoring defaults
            // drops them. The two route lists start empty, together.
            _dnp3Routes = new ObservableCollection<DNP3Route>();
            _dnp3RoutesBase = new ObservableCollection<ChildDataElementModel>();
            _isSerialTunneling = false;
            _stPacketSize = 480;
            _stPacketTime = 500;
            _stWaitTime = 10;
            _stDiscTime = 10;
            _stDestAddr0 = "0";
            _stDestAddr1 = "0";
            _stDestAddr2 = "0";
            _stDestAddr3 = "0";
            _stDestPort = 0;
            _stSrcPort = 0;
            _stNetPort = 0;
            _stClientPort = 0;
            // The serial-tunneling table also restarts empty.
            _stTableList = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// This method gathers all the validations that are expected on the Run time
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first. Then every validator in this class runs once, so errors match
            // the current field values after loading or after SetDefaultValues.
            base.RunBusinessRule();
            this.ValidateProFileUDP();
            this.ValidateTier2GPSUDPPort();
            this.ValidateUDPservices();
            this.ValidateGPSService();
            this.ValidateVidaProvisioningUdpPort();
            this.ValidateRadioTextLinkUDP();
            this.ValidateNumberOfRetries();
            this.ValidateRetryTimeout();
            this.ValidateTransmitDataLockout();
            this.ValidateReceiveDataLockout();
            this.ValidateMaxFrameRetries();
            this.ValidateMaxFrameRepeates();
            this.ValidateAskResponseTimeout();
            this.ValidateDataReponsetimeOut();
            // The PPP/SLIP and DNP3 checks read only fields, so their order among the other
            // validators doesn't change the result.
            this.ValidatePPPSLIP();
            this.ValidateDNP3();
            this.ValidateTier2IPAdd0();
            this.ValidateTier2IPAdd1();
            this.ValidateTier2IPAdd2();
            this.ValidateTier2IPAdd3();
            this.ValidateRadioIPAdd0();
            this.ValidateRadioIPAdd1();
            this.ValidateRadioIPAdd2();
            this.ValidateRadioIPAdd3();
            this.ValidateServiceAdd0();
            this.ValidateServiceAdd1();
            this.ValidateServiceAdd2();
            this.ValidateServiceAdd3();
            this.ValidateMDTAdd0();
            this.ValidateMDTAdd1();
            this.ValidateMDTAdd2();
            this.ValidateMDTAdd3();
            this.ValidateSerialTunneling();
            this.ValidateSTPacketSize();
            this.ValidateSTPacketTime();
            this.ValidateSTWaitTime();
            this.ValidateSTDiscTime();
            this.ValidateSTDestAddr();
            this.ValidateSTDestPort();
            this.ValidateSTSrcPort();
            this.ValidateSTNetPort();
            this.ValidateSTClientPort();
            // Table rows are validated last, after every field check.
            this.ValidateSTTable();
        }

        /// <summary>
        /// Method for adding new route for DNP3
        /// </summary>
        /// <param name="route"></param>
        public void AddNewRoute(DNP3Route route)
        {
            // The route is added to both lists directly rather than through the DNP3Routes setter.
            // So no string mirrors are filled and the route's own rules are not run on this path.
            DNP3Routes.Add(route);
            DNP3RoutesBase.Add(route);

            //Leaving previous static DNP3 route errorless, validation is required when adding first route.
            if (_dnp3Routes.Count == 1)
            {
                // For example, with static DNP3 on and no routes, the first AddNewRoute moves the
                // count from 0 to 1 and clears the StaticDNP3 error. Later additions can't change
                // that rule's result.
                ValidateDNP3RouteConstraint();
            }
        }

        /// <summary>
        /// Removes the route from both lists so they stay in step.
        /// </summary>
        public void RemoveDNP3Route(DNP3Route route)
        {
            DNP3Routes.Remove(route);
            DNP3RoutesBase.Remove(route);        
            // Re-checked on every removal, because removing the last route while static DNP3 is
            // selected must raise the StaticDNP3 error again.
            ValidateDNP3RouteConstraint();
        }
    }
}
