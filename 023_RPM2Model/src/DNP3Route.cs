/*
 * Holds one DNP3 route as host and network DNP3 addresses and ports, plus a network IP address
 * kept as four octet strings. Each address and port exists twice: as an int and as text. Setting
 * the text stores it and validates it at once. Validation first clears the property's old error.
 * When FullValidate is on, it then raises a translated data error for empty, non-numeric or
 * out-of-range text and copies numeric text into the int property. RunBusinessRule repeats every
 * check on the stored text, and SetDefaultValues puts the route back to ports 20000, addresses 0
 * and octets "0".
 */
using System;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using RPM2_Model;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;


namespace RPM2_Model
{
    /// <summary>
    ///     Represents a DNP3 route data element
    /// </summary>
    public class DNP3Route : ChildDataElementModel
    {
        /// <summary>
        /// Upper bound used by ValidatePort; with full validation on, "65519" passes and "65520"
        /// raises InvalidDNP3PortValue.
        /// </summary>
        private const ushort MAX_PORT_VALUE = 65519;
        /// <summary>
        /// Equals 65535, the bound ValidateAddress checks against.
        /// </summary>
        private const ushort MAX_ADDR_VALUE = (ushort.MaxValue);

        /// <summary>
        /// Octet text for NetworkIPAddress0 to NetworkIPAddress3 by index; the NetworkIPAddress
        /// setter replaces the whole array.
        /// </summary>
        private string[] _networkIPAddress = new string[4];
        /// <summary>
        /// Per-octet error state written by ValidateIPOctet, indexed the same way as
        /// _networkIPAddress.
        /// </summary>
        private bool[] _ipAddrErr = new bool[4];

        private byte _index;
        private int _hostDNP3Address;
        private int _hostDNP3Port;
        private int _networkDNP3Address;
        private int _networkDNP3Port;
        private string _hostDNP3AddressStr;
        private string _hostDNP3PortStr;
        private string _networkDNP3AddressStr;
        private string _networkDNP3PortStr;
        /// <summary>
        /// These four flags keep the inverted result of the last ValidatePort or ValidateAddress
        /// call for each property.
        /// </summary>
        private bool _hostPortErr;
        private bool _netPortErr;
        private bool _hostAddrErr;
        private bool _netAddrErr;
        /// <summary>
        /// Gates both error reporting and the copy from text to int; SetDefaultValues resets it to
        /// false, so until FullValidate is set a check only removes old errors.
        /// </summary>
        private bool fullValidate;

        /// <summary>
        /// API to get or set the index.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "Index", SupportedRadios = ErrorHandlingForRadios.All)]
        public byte Index 
        { 
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// API to get or set the host DNP3 Address.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "HostDNP3Address", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Host DNP3 Address", 2)]
        public int HostDNP3Address 
        {
            get
            {
                return _hostDNP3Address;
            }
            // Setting the number neither updates HostDNP3AddressStr nor runs a check; only the
            // text form is validated.
            set
            {
                _hostDNP3Address = value;
            }
        }

        public string HostDNP3AddressStr
        {
            get
            {
                return _hostDNP3AddressStr;
            }
            set
            {
                // The field must be stored before validating, because ValidateHostAddress reads
                // _hostDNP3AddressStr rather than the incoming value.
                _hostDNP3AddressStr = value;
                ValidateHostAddress();
            }
        }

        /// <summary>
        /// API to get or set the host DNP3 Port.
        /// </summary>
        [DefaultValue("20000")]
        [Field(FieldName = "HostDNP3Port", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Host DNP3 Port", 3)]
        public int HostDNP3Port 
        { 
            get
            {
                return _hostDNP3Port;
            }
            set
            {
                _hostDNP3Port = value;
            }
        }

        public string HostDNP3PortStr
        {
            get
            {
                return _hostDNP3PortStr;
            }
            set
            {
                _hostDNP3PortStr = value;
                // Under full validation this also overwrites HostDNP3Port when the text is
                // numeric.
                ValidateHostPort();    
            }
        }

        /// <summary>
        /// API to get or set the network DNP3 Address.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "NetworkDNP3Address", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network DNP3 Address", 4)]
        public int NetworkDNP3Address
        {
            get
            {
                return _networkDNP3Address;
            }
            set
            {
                _networkDNP3Address = value;
            }
        }

        public string NetworkDNP3AddressStr
        {
            get
            {
                return _networkDNP3AddressStr;
            }
            set
            {
                _networkDNP3AddressStr = value;
                // Same order as the other text setters: store first, then validate from the field.
                ValidateNetworkAddress();
            }
        }

        /// <summary>
        /// API to get or set the network DNP3 Port.
        /// </summary>
        [DefaultValue("20000")]
        [Field(FieldName = "NetworkDNP3Port", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network DNP3 Port", 5)]
        public int NetworkDNP3Port
        {
            get
            {
                return _networkDNP3Port;
            }
            set
            {
                _networkDNP3Port = value;
            }
        }

        public string NetworkDNP3PortStr
        {
            get
            {
                return _networkDNP3PortStr;
            }
            set
            {
                _networkDNP3PortStr = value;
                ValidateNetworkPort();
            }
        }

        /// <summary>
        /// API to get or set the network IP Address octet 1.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "NetworkIPAddress0", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network IP Address 1", 6)]
        public string NetworkIPAddress0 
        { 
            get
            {
                return _networkIPAddress[0];
            }
            set
            {
                _networkIPAddress[0] = value;
                // The bool result is discarded; the outcome lives in _ipAddrErr and the registered
                // data error.
                ValidateIPOctet(_networkIPAddress[0], 0);
            }
        }

        /// <summary>
        /// API to get or set the network IP Address octet 2.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "NetworkIPAddress1", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network IP Address 2", 7)]
        public string NetworkIPAddress1 
        { 
            get
            {
                return _networkIPAddress[1];
            }
            set
            {
                _networkIPAddress[1] = value;
                ValidateIPOctet(_networkIPAddress[1], 1);
            }
        }

        /// <summary>
        /// API to get or set the network IP Address octet 3.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "NetworkIPAddress2", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network IP Address 2", 8)]
        public string NetworkIPAddress2
        {
            get
            {
                return _networkIPAddress[2];
            }
            set
            {
                _networkIPAddress[2] = value;
                ValidateIPOctet(_networkIPAddress[2], 2);
            }
        }

        /// <summary>
        /// API to get or set the network IP Address octet 4.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "NetworkIPAddress3", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network IP Address 4", 8)]
        public string NetworkIPAddress3
        {
            get
            {
                return _networkIPAddress[3];
            }
            set
            {
                _networkIPAddress[3] = value;
                ValidateIPOctet(_networkIPAddress[3], 3);
            }
        }

        /// <summary>
        /// API to get or set the network IP Address.
        /// </summary>
        public string NetworkIPAddress
        {
            get
            {
                // String concatenation turns a null octet into empty text, so a missing second
                // octet yields "10..0.1".
                return _networkIPAddress[0] + "." + _networkIPAddress[1] + "." + _networkIPAddress[2] + "." + _networkIPAddress[3];
            }
            set
            {
                // Null or empty input is ignored and the previous octets stay unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    // Missing parts are filled with empty text and parts past the fourth are
                    // dropped, so the array always holds four octets.
                    _networkIPAddress = value.Split('.').Concat(Enumerable.Repeat(string.Empty, 4)).Take(4).ToArray();
                    // Each octet is validated twice, once here and once more by the octet property
                    // setter, which assigns the same string back. For "192.168.1" the fourth octet
                    // is empty, so under full validation it raises AddressValidRange.
                    ValidateIPOctet(_networkIPAddress[0], 0);
                    NetworkIPAddress0 = _networkIPAddress[0];
                    ValidateIPOctet(_networkIPAddress[1], 1);
                    NetworkIPAddress1 = _networkIPAddress[1];
                    ValidateIPOctet(_networkIPAddress[2], 2);
                    NetworkIPAddress2 = _networkIPAddress[2];
                    ValidateIPOctet(_networkIPAddress[3], 3);
                    NetworkIPAddress3 = _networkIPAddress[3];
                }
            }
        }

        /// <summary>
        /// Changing this flag does not re-run any check; call RunBusinessRule afterwards to
        /// re-evaluate the stored text under the new mode.
        /// </summary>
        public bool FullValidate
        {
            get
            {
                return fullValidate;
            }
            set
            {
                fullValidate = value;
            }
        }

        /// <summary>
        /// Constructor that initializes the object
        /// </summary>
        public DNP3Route()
        {
            // GetParentName returns this same text as the parent name.
            ElementName = "Data Options";
            SetDefaultValues(); 
        }

       /// <summary>
       ///  API to set default values for properties
       /// </summary>
        public override void SetDefaultValues()
        {
            // Fields are written directly rather than through the setters, so no validation or
            // error removal runs while resetting.
            base.SetDefaultValues();
            _index = 0;
            _hostDNP3Address = 0;
            _hostDNP3Port = 20000;
            _networkDNP3Address = 0;
            _networkDNP3Port = 20000;
            _hostDNP3AddressStr = "0";
            _hostDNP3PortStr = "20000";
            _networkDNP3AddressStr = "0";
            _networkDNP3PortStr = "20000";

            _networkIPAddress[0] = _networkIPAddress[1] = _networkIPAddress[2] = _networkIPAddress[3] = "0";
            // Clears every error flag and turns full validation off in one chained assignment.
            _hostPortErr = _netPortErr = _hostAddrErr = _netAddrErr = _ipAddrErr[0] = _ipAddrErr[1] = _ipAddrErr[2] = _ipAddrErr[3] = fullValidate = false;
        }

       /// <summary>
       ///  API called to run Business Rules
       /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // Each check works from the stored text fields, so it re-applies the current
            // FullValidate mode to values entered earlier.
            ValidateHostPort();
            ValidateNetworkPort();
            ValidateHostAddress();
            ValidateNetworkAddress();
            ValidateIPAddress();
        }

        /// <summary>
        /// Overriding GetAdditionalString to update Multiple DNP3 Routing enties list 
        /// in Error panel with proper order index.
        /// </summary>
        /// <returns> string containing route order </returns>
        public override string GetAdditionalString()
        {
            // For a route whose Order is 3 this returns " for DNP3 Route # 3".
            return " for DNP3 Route # " + this.Order; 
        }

        /// <summary>
        /// Overriding ValidateAdditionalString to raise UpdateErrorDetails event to update
        /// Multiple DNP3 Routing enties list in Error panel.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            // Without a personality model there is no one to receive the error-details update, so
            // nothing is raised.
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        ///  API to get the parent model name.
        /// </summary>
        /// <returns></returns>
        public override string GetParentName()
        {
            return ElementName;
        }

        /// <summary>
        ///  API to get Base class reference.
        /// </summary>
        /// <returns></returns>
        public ChildDataElementModel GetBase()
        {
            // Returns this instance typed as its base class.
            return this;
        }

       /// <summary>
       /// Validates the host dnp3 port.
       /// </summary>
        private void ValidateHostPort()
        {
            // ValidatePort returns true for success, so the flag is its negation.
            _hostPortErr = !ValidatePort(_hostDNP3PortStr, "HostDNP3Port");

            // The copy does not depend on the range check or on CurrentPersonalityModel. Numeric
            // text "70000" records an error, yet HostDNP3Port still becomes 70000.
            if (fullValidate && !String.IsNullOrEmpty(_hostDNP3PortStr) && BRule.ValidateOnlyNumerics(_hostDNP3PortStr))
            {
                HostDNP3Port = int.Parse(_hostDNP3PortStr);
            }
        }

        /// <summary>
        /// Validates the network dnp3 port.
        /// </summary>
        private void ValidateNetworkPort()
        {
            _netPortErr = !ValidatePort(_networkDNP3PortStr, "NetworkDNP3Port");

            if (fullValidate && !String.IsNullOrEmpty(_networkDNP3PortStr) && BRule.ValidateOnlyNumerics(_networkDNP3PortStr))
            {
                NetworkDNP3Port = int.Parse(_networkDNP3PortStr);
            }
        }

        /// <summary>
        /// Validates the host dnp3 address.
        /// </summary>
        private void ValidateHostAddress()
        {
            // Works like ValidateHostPort, but uses the address range 0 to 65535.
            _hostAddrErr = !ValidateAddress(_hostDNP3AddressStr, "HostDNP3Address");

            if (fullValidate && !String.IsNullOrEmpty(_hostDNP3AddressStr) && BRule.ValidateOnlyNumerics(_hostDNP3AddressStr))
            {
                HostDNP3Address = int.Parse(_hostDNP3AddressStr);
            }
        }

        /// <summary>
        /// Validates the network dnp3 address.
        /// </summary>
        private void ValidateNetworkAddress()
        {
            _netAddrErr = !ValidateAddress(_networkDNP3AddressStr, "NetworkDNP3Address");

            if (fullValidate && !String.IsNullOrEmpty(_networkDNP3AddressStr) && BRule.ValidateOnlyNumerics(_networkDNP3AddressStr))
            {
                NetworkDNP3Address = int.Parse(_networkDNP3AddressStr);
            }
        }

        /// <summary>
        /// Validates the dnp3 port parameter.
        /// </summary>
        /// <param name="valstr">The valstr.</param>
        /// <param name="propertyName">property name.</param>
        private bool ValidatePort(string valstr, string propertyName)
        {
            bool ret = true;

            // With no personality model no error can be stored, so the value counts as valid.
            if (CurrentPersonalityModel != null)
            {
                int checkVal = -1;
                // Removing first means a corrected value clears an error left from an earlier
                // entry.
                RemoveError(propertyName);

                if (!string.IsNullOrEmpty(valstr) && BRule.ValidateOnlyNumerics(valstr))
                {
                    // If numeric text does not fit in an int, TryParse fails, ret stays true and
                    // no error is set.
                    if ( int.TryParse(valstr, out checkVal))
                    {
                        // Range is 0 to MAX_PORT_VALUE inclusive and is enforced only under full
                        // validation; "20000" passes.
                        if (fullValidate && ((checkVal > MAX_PORT_VALUE) || (checkVal < 0)))
                        {
                            SetDataError(propertyName, Translate.Translate("InvalidDNP3PortValue").ToString(), propertyName);
                            ret = false;
                        }
                    }
                }
                else
                {
                    // Empty or non-numeric text counts as an error only when full validation is
                    // on; otherwise it passes quietly.
                    if (fullValidate)
                    {                       
                        SetDataError(propertyName, Translate.Translate("InvalidDNP3PortValue").ToString(), propertyName);
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Validates the dnp3 address parameter.
        /// </summary>
        /// <param name="valstr">The valstr.</param>
        /// <param name="propertyName">The name.</param>
        private bool ValidateAddress(string valstr, string propertyName)
        {
            bool ret = true;

            if (CurrentPersonalityModel != null)
            {
                int checkVal = -1;
                RemoveError(propertyName);

                if (!string.IsNullOrEmpty(valstr) && BRule.ValidateOnlyNumerics(valstr))
                {
                    // Same parse rule as ValidatePort: text that does not fit in an int sets no
                    // error.
                    if (int.TryParse(valstr, out checkVal ) )
                    {
                        // Example: "65535" passes, while "65536" raises InvalidDNP3AddressValue
                        // under full validation.
                        if ( fullValidate && ((checkVal > MAX_ADDR_VALUE) || (checkVal < 0)) )
                        {
                            SetDataError(propertyName, Translate.Translate("InvalidDNP3AddressValue").ToString(), propertyName);
                            ret = false;
                        }
                    }
                }
                else
                {
                    // Empty or non-numeric address text is flagged only in full-validation mode.
                    if(fullValidate)
                    {
                        SetDataError(propertyName, Translate.Translate("InvalidDNP3AddressValue").ToString(), propertyName);
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Validates the ip address.
        /// </summary>
        private void ValidateIPAddress()
        {
            // Checks all four octets in order; each call clears and may re-raise its own error.
            ValidateIPOctet(_networkIPAddress[0], 0);
            ValidateIPOctet(_networkIPAddress[1], 1);
            ValidateIPOctet(_networkIPAddress[2], 2);
            ValidateIPOctet(_networkIPAddress[3], 3);
        }

        /// <summary>
        /// Validates the ip address octet parameter.
        /// </summary>
        /// <param name="valstr">The valstr.</param>
        /// <param name="which">The octet index.</param>
        private bool ValidateIPOctet(string valstr, int which)
        {
            bool ret = true;

            if (CurrentPersonalityModel != null)
            {
                // NAME keys the data error and name picks the octet field; which 2 gives
                // "NetworkIPAddress2".
                const string NAME = "NetworkIPAddress";
                string name = NAME + which;
                int checkVal = -1;
                // The old error for this octet is removed before re-checking, so a fixed octet
                // clears its message.
                RemoveError(name);

                if ( !string.IsNullOrEmpty(valstr) && BRule.ValidateOnlyNumerics(valstr))
                {
                    if (int.TryParse(valstr, out checkVal))
                    {
                        // A successful parse clears the flag even without full validation. Empty
                        // or non-numeric text with full validation off leaves the flag as it was.
                        _ipAddrErr[which] = false;
                        // Octets must lie in 0 to 255; "256" fails and "255" passes.
                        if (fullValidate && ((checkVal > 255) || (checkVal < 0)))
                        {
                            // The error is registered under the shared NAME with the per-octet
                            // field name, so each octet can carry its own message.
                            SetDataError(NAME, Translate.Translate("AddressValidRange").ToString(), name);
                            ret = false;
                            _ipAddrErr[which] = true;
                        }
                    }
                }
                else
                {
                    if (fullValidate)
                    {
                        // Empty or non-numeric octet text is reported with the same range message
                        // as an out-of-range value.
                        SetDataError(NAME, Translate.Translate("AddressValidRange").ToString(), name);
                        ret = false;
                        _ipAddrErr[which] = true;
                    }
                }
            }

            return ret;
        }
    }
}
