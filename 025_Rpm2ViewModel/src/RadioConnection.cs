/*
 * Holds the state of one radio connection for data binding: identity and key strings, firmware and
 * frequency data, busy and availability flags, and the lists of connections and radios. Most
 * setters store the value and then send a change notice through the base class's
 * NotifyOfPropertyChange; a few send none, and a few use RaisePropertyChanged instead. The public
 * _validationflag field picks between those two notice calls for ConnectionList, RadioList, SNo
 * and SelectedConn, so it should be set before those properties are assigned. While _readVersoin
 * is true, ESN and FirmwareVersion read as null, though their stored values are kept.
 */
namespace RPM2_ViewModel
{
    using RPM2_Model;
    using RPM2_RadioOperations;
    using RPM2_Utilities;
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class RadioConnection : ViewModelBase
    {
        // Fields
        private string _aes;
        /// <summary>
        /// _actualisUnSupFreq is public and has no property, so writes to it raise no change
        /// notice; the constructor sets it to false.
        /// </summary>
        public bool _actualisUnSupFreq;
        private string _activeUPName;
        private string _audioConfigFileNameInRadio;
        private string[] _audioFiles;
        private string _bootApp;
        private string _burnApp;
        private string _ch100SWVersion;
        private string _comDevicePath;
        private ObservableCollection<ConnectedRadioList> _connectionList;
        private string _connectionName;
        private RadioConnType _connectionType;
        private string _des;
        private string _ecp;
        private bool _enableCOMDiscovery;
        private string _esn;
        private string _featureDataErrorMessage;
        private string _featureDataPath;
        private DateTime _firmwareDate;
        private string _firmwareVersion;
        private string _friendlyName;
        private string _HelpFile;
        private string _ipAddress;
        private bool _isCOMPortAvailable;
        private bool _isRadioInUse;
        private bool _isUnSupFreq;
        private bool _isValidFirwareVersion;
        private string _ltePN;
        private string _mruESN;
        private string _msgFirmwareTooltip;
        private string _msgunSupFreqforTooltip;
        private int _personalities;
        private Radios _radioName;
        private ObservableCollection<ConnectionRadioName> _radioList;
        private string _radioType;
        /// <summary>
        /// con, _radioConn and the four dTx/dRx bounds below are public fields with no property
        /// wrappers, so reading or writing them never raises a change notice; the doubles stay at
        /// 0.0 until assigned.
        /// </summary>
        public RPM2_RadioOperations.Connection con;
        private ConnectionRadioName connRadioName;
        public ConnectedRadioList _radioConn;
        private bool _readVersoin;
        private DataTable _readFirmwareVersions;
        private int _sNo;
        private ConnectedRadioList _selectedConn;
        /// <summary>
        /// _selectedRadioConn is public and backs SelectedRadioConn, so assigning the field
        /// directly skips the RaisePropertyChanged call that the property makes.
        /// </summary>
        public ConnectedRadioList _selectedRadioConn;
        private string _status;
        /// <summary>
        /// _userFiles is the backing field of UserProfiles.
        /// </summary>
        private string[] _userFiles;
        private string _unSupportedFrequencies;
        private string _supportedFrequencies;
        /// <summary>
        /// _isFreqBandChecked is public and has no property, so no notice goes with its changes.
        /// </summary>
        public bool _isFreqBandChecked;
        private bool isBusy;
        private bool _overwriteCurrent;
        private string _msgforTooltip;
        public double dTxMax;
        public double dTxMin;
        public double dRxMax;
        public double dRxMin;
        private string _radioFirmSupType;
        /// <summary>
        /// In the ConnectionList, RadioList, SNo and SelectedConn setters, _validationflag decides
        /// whether NotifyOfPropertyChange (true) or RaisePropertyChanged (false) is called; it
        /// starts false, so RaisePropertyChanged is the default path.
        /// </summary>
        public bool _validationflag;

        // Methods
        public RadioConnection(RPM2_Utilities.RadioConnType _ConnectionType)
        {
            // Both collections are created here, so callers and bindings see empty lists rather
            // than null before anything is assigned.
            this._connectionList = new ObservableCollection<ConnectedRadioList>();
            this._radioList = new ObservableCollection<ConnectionRadioName>();
            this._actualisUnSupFreq = false;
            // With _readVersoin false at the start, ESN and FirmwareVersion return their stored
            // values from the first read.
            this._readVersoin = false;
            // COM discovery starts enabled and the firmware support type starts as the text NA;
            // both setters announce later changes.
            this._enableCOMDiscovery = true;
            this._radioFirmSupType = "NA";
        }

        // Properties
        public string AES
        {
            get { return this._aes; }
            set
            {
                this._aes = value;
                base.NotifyOfPropertyChange("AES");
            }
        }

        /// <summary>
        /// ActiveUPName, AudioConfigFileNameInRadio and AudioFiles store values without any change
        /// notice, so a bound view shows a new value only when it reads again for some other
        /// reason.
        /// </summary>
        public string ActiveUPName
        {
            get { return this._activeUPName; }
            set { this._activeUPName = value; }
        }

        public string AudioConfigFileNameInRadio
        {
            get { return this._audioConfigFileNameInRadio; }
            set { this._audioConfigFileNameInRadio = value; }
        }

        public string[] AudioFiles
        {
            get { return this._audioFiles; }
            // The setter keeps the caller's array reference, so later edits the caller makes to
            // the array's elements show through AudioFiles.
            set { this._audioFiles = value; }
        }

        public string BootApp
        {
            get { return this._bootApp; }
            set
            {
                this._bootApp = value;
                base.NotifyOfPropertyChange("BootApp");
            }
        }

        public string BurnApp
        {
            get { return this._burnApp; }
            set
            {
                this._burnApp = value;
                base.NotifyOfPropertyChange("BurnApp");
            }
        }

        public string CH100SWVersion
        {
            get { return this._ch100SWVersion; }
            set
            {
                this._ch100SWVersion = value;
                base.NotifyOfPropertyChange("CH100SWVersion");
            }
        }

        public string COMDevicePath
        {
            get { return this._comDevicePath; }
            set
            {
                this._comDevicePath = value;
                base.NotifyOfPropertyChange("COMDevicePath");
            }
        }

        /// <summary>
        /// Replacing the collection sends a property notice; adding or removing items relies on the
        /// ObservableCollection's own collection-changed events instead.
        /// </summary>
        public ObservableCollection<ConnectedRadioList> ConnectionList
        {
            get { return this._connectionList; }
            set
            {
                this._connectionList = value;
                // For example, with _validationflag true a new list triggers
                // NotifyOfPropertyChange("ConnectionList"); with it false, the default,
                // RaisePropertyChanged("ConnectionList") runs instead; exactly one of the two runs
                // per assignment.
                if (this._validationflag)
                {
                    base.NotifyOfPropertyChange("ConnectionList");
                }
                else
                {
                    this.RaisePropertyChanged("ConnectionList");
                }
            }
        }

        public string ConnectionName
        {
            get { return this._connectionName; }
            set
            {
                this._connectionName = value;
                base.NotifyOfPropertyChange("ConnectionName");
            }
        }

        /// <summary>
        /// ConnectionType raises no notice when set.
        /// </summary>
        public RadioConnType ConnectionType
        {
            get { return this._connectionType; }
            set { this._connectionType = value; }
        }

        public string DES
        {
            get { return this._des; }
            set
            {
                this._des = value;
                base.NotifyOfPropertyChange("DES");
            }
        }

        public string ECP
        {
            get { return this._ecp; }
            set
            {
                this._ecp = value;
                base.NotifyOfPropertyChange("ECP");
            }
        }

        public bool EnableCOMDiscovery
        {
            get { return this._enableCOMDiscovery; }
            // MarshalAs(U1) on the setter's value only governs how the bool is marshaled as a
            // one-byte value when the setter is reached through interop; managed callers see an
            // ordinary bool.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._enableCOMDiscovery = value;
                base.NotifyOfPropertyChange("EnableCOMDiscovery");
            }
        }

        public string ESN
        {
            get
            {
                // While a version read is flagged, the ESN is reported as null; the setter below
                // still stores and announces new values, and they reappear once ReadVersoin is set
                // back to false.
                if (this._readVersoin == true)
                {
                    return null;
                }
                return this._esn;
            }
            set
            {
                this._esn = value;
                base.NotifyOfPropertyChange("ESN");
            }
        }

        public string FeatureDataErrorMessage
        {
            get { return this._featureDataErrorMessage; }
            set
            {
                this._featureDataErrorMessage = value;
                base.NotifyOfPropertyChange("FeatureDataErrorMessage");
            }
        }

        public string FeatureDataPath
        {
            get { return this._featureDataPath; }
            set
            {
                this._featureDataPath = value;
                base.NotifyOfPropertyChange("FeatureDataPath");
            }
        }

        /// <summary>
        /// Until it is assigned, FirmwareDate holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime FirmwareDate
        {
            get { return this._firmwareDate; }
            set
            {
                this._firmwareDate = value;
                base.NotifyOfPropertyChange("FirmwareDate");
            }
        }

        public string FirmwareVersion
        {
            get
            {
                // Same rule as ESN. For example, after FirmwareVersion = "X" and ReadVersoin =
                // true it reads null, and after ReadVersoin = false it reads "X" again.
                if (this._readVersoin == true)
                {
                    return null;
                }
                return this._firmwareVersion;
            }
            set
            {
                this._firmwareVersion = value;
                base.NotifyOfPropertyChange("FirmwareVersion");
            }
        }

        public string FriendlyName
        {
            get { return this._friendlyName; }
            set
            {
                this._friendlyName = value;
                base.NotifyOfPropertyChange("FriendlyName");
            }
        }

        public string HelpFile
        {
            get { return this._HelpFile; }
            set
            {
                this._HelpFile = value;
                base.NotifyOfPropertyChange("HelpFile");
            }
        }

        public string IpAddress
        {
            get { return this._ipAddress; }
            set
            {
                this._ipAddress = value;
                base.NotifyOfPropertyChange("IpAddress");
            }
        }

        public bool IsBusy
        {
            get { return this.isBusy; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.isBusy = value;
                base.NotifyOfPropertyChange("IsBusy");
            }
        }

        public bool IsCOMPortAvailable
        {
            get { return this._isCOMPortAvailable; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isCOMPortAvailable = value;
                base.NotifyOfPropertyChange("IsCOMPortAvailable");
            }
        }

        public bool IsRadioInUse
        {
            get { return this._isRadioInUse; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isRadioInUse = value;
                base.NotifyOfPropertyChange("IsRadioInUse");
            }
        }

        public bool IsUnSupFreq
        {
            get { return this._isUnSupFreq; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isUnSupFreq = value;
                base.NotifyOfPropertyChange("IsUnSupFreq");
            }
        }

        /// <summary>
        /// IsValidFirwareVersions has only a setter; it stores into _isValidFirwareVersion, and the
        /// notice it sends carries the name IsValidFirwareVersion, without the trailing s.
        /// </summary>
        public bool IsValidFirwareVersions
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isValidFirwareVersion = value;
                base.NotifyOfPropertyChange("IsValidFirwareVersion");
            }
        }

        /// <summary>
        /// LTE_PN is stored without a change notice.
        /// </summary>
        public string LTE_PN
        {
            get { return this._ltePN; }
            set { this._ltePN = value; }
        }

        public string MRUESN
        {
            get { return this._mruESN; }
            set
            {
                this._mruESN = value;
                base.NotifyOfPropertyChange("MRUESN");
            }
        }


        public string MsgFirmwareTooltip
        {
            get { return this._msgFirmwareTooltip; }
            set
            {
                this._msgFirmwareTooltip = value;
                base.NotifyOfPropertyChange("MsgFirmwareTooltip");
            }
        }

        /// <summary>
        /// MsgforTooltip sends no notice when set, unlike MsgFirmwareTooltip and
        /// MsgforUnSupFrqTooltip.
        /// </summary>
        public string MsgforTooltip
        {
            get { return this._msgforTooltip; }
            set { this._msgforTooltip = value; }
        }

        public string MsgforUnSupFrqTooltip
        {
            get { return this._msgunSupFreqforTooltip; }
            set
            {
                this._msgunSupFreqforTooltip = value;
                base.NotifyOfPropertyChange("MsgforUnSupFrqTooltip");
            }
        }

        public int Personalities
        {
            get { return this._personalities; }
            set
            {
                this._personalities = value;
                base.NotifyOfPropertyChange("Personalities");
            }
        }

        /// <summary>
        /// RadioName holds a Radios value rather than a string and sets it without notice; the
        /// string names are carried by the ConnectionRadioName items of RadioList.
        /// </summary>
        public Radios RadioName
        {
            get { return this._radioName; }
            set { this._radioName = value; }
        }

        public ObservableCollection<ConnectionRadioName> RadioList
        {
            get { return this._radioList; }
            set
            {
                this._radioList = value;
                // Same flag-driven choice as ConnectionList: NotifyOfPropertyChange when
                // _validationflag is true, RaisePropertyChanged otherwise.
                if (this._validationflag)
                {
                    base.NotifyOfPropertyChange("RadioList");
                }
                else
                {
                    this.RaisePropertyChanged("RadioList");
                }
            }
        }

        public string RadioType
        {
            get { return this._radioType; }
            set
            {
                this._radioType = value;
                base.NotifyOfPropertyChange("RadioType");
            }
        }

        public string RadioFirmSupType
        {
            get { return this._radioFirmSupType; }
            set
            {
                this._radioFirmSupType = value;
                base.NotifyOfPropertyChange("RadioFirmSupType");
            }
        }

        /// <summary>
        /// Setting this flag switches whether ESN and FirmwareVersion read as null, but it
        /// announces only ReadVersoin, so listeners on ESN or FirmwareVersion re-read only when
        /// their own notices arrive.
        /// </summary>
        public bool ReadVersoin
        {
            get { return this._readVersoin; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._readVersoin = value;
                this.RaisePropertyChanged("ReadVersoin");
            }
        }

        public DataTable ReadFirmwareVersions
        {
            get { return this._readFirmwareVersions; }
            // Only reassigning the DataTable raises a notice; row edits inside the same table do
            // not pass through this setter.
            set
            {
                this._readFirmwareVersions = value;
                base.NotifyOfPropertyChange("ReadFirmwareVersions");
            }
        }

        public int SNo
        {
            get { return this._sNo; }
            set
            {
                this._sNo = value;
                // SNo follows the same _validationflag choice of notice call as ConnectionList and
                // starts at 0.
                if (this._validationflag)
                {
                    base.NotifyOfPropertyChange("SNo");
                }
                else
                {
                    this.RaisePropertyChanged("SNo");
                }
            }
        }

        /// <summary>
        /// SelectedConn also uses the flag-driven notice, while SelectedRadioConn below always uses
        /// RaisePropertyChanged, whatever the flag holds.
        /// </summary>
        public ConnectedRadioList SelectedConn
        {
            get { return this._selectedConn; }
            set
            {
                this._selectedConn = value;
                if (this._validationflag)
                {
                    base.NotifyOfPropertyChange("SelectedConn");
                }
                else
                {
                    this.RaisePropertyChanged("SelectedConn");
                }
            }
        }

        public ConnectedRadioList SelectedRadioConn
        {
            get { return this._selectedRadioConn; }
            set
            {
                this._selectedRadioConn = value;
                this.RaisePropertyChanged("SelectedRadioConn");
            }
        }

        public string Status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                base.NotifyOfPropertyChange("Status");
            }
        }

        public string[] UserProfiles
        {
            get { return this._userFiles; }
            // UserProfiles keeps the caller's array reference, like AudioFiles, but its setter
            // does announce the change.
            set
            {
                this._userFiles = value;
                base.NotifyOfPropertyChange("UserProfiles");
            }
        }

        public string UnSupportedFrequencies
        {
            get { return this._unSupportedFrequencies; }
            set
            {
                this._unSupportedFrequencies = value;
                base.NotifyOfPropertyChange("UnSupportedFrequencies");
            }
        }

        public string SupportedFrequencies
        {
            get { return this._supportedFrequencies; }
            set
            {
                this._supportedFrequencies = value;
                base.NotifyOfPropertyChange("SupportedFrequencies");
            }
        }

        /// <summary>
        /// OverwriteCurrent, like ReadVersoin and SelectedRadioConn, notifies through
        /// RaisePropertyChanged rather than the base NotifyOfPropertyChange, and _validationflag
        /// has no effect on it.
        /// </summary>
        public bool OverwriteCurrent
        {
            get { return this._overwriteCurrent; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._overwriteCurrent = value;
                this.RaisePropertyChanged("OverwriteCurrent");
            }
        }
    }
}
