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
    ///  Model to control serial tunneling table options.
    /// </summary>
    public class STTableModel : ChildDataElementModel
    {
        /// <summary>
        /// Only meaningful when the parent data options select manual serial tunnelling; otherwise
        /// no range check is applied to it.
        /// </summary>
        private uint _port;
        /// <summary>
        /// Always four octet strings in index order; the octet properties read and write slots 0 to
        /// 3 directly.
        /// </summary>
        private string[] _ipAddress = new string[4];

        public STTableModel()
        {
            ElementName = "Data Options";
            // Runs after ElementName is set so the base defaults see the element name already in
            // place.
            SetDefaultValues();
        }

        /// <summary>
        /// API to retrieve the st table port.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "STTablePort", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Port", 2)]
        public uint STTablePort
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
                ValidatePort();
            }
        }

        /// <summary>
        /// API to retrieve the st table ip octet 1.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "STTableIPAddress0", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Serial Tunneling IP Address 1", 3)]
        public string STTableIPAddress0
        {
            get
            {
                return _ipAddress[0];
            }
            set
            {
                _ipAddress[0] = value;
                ValidateIPOctet(_ipAddress[0], 0);
            }
        }

        /// <summary>
        /// API to retrieve the st table ip octet 2.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "STTableIPAddress1", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Serial Tunneling IP Address 2", 4)]
        public string STTableIPAddress1
        {
            get
            {
                return _ipAddress[1];
            }
            set
            {
                _ipAddress[1] = value;
                ValidateIPOctet(_ipAddress[1], 1);
            }
        }

        /// <summary>
        /// API to retrieve the st table ip octet 3.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "STTableIPAddress2", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Serial Tunneling IP Address 2", 5)]
        public string STTableIPAddress2
        {
            get
            {
                return _ipAddress[2];
            }
            set
            {
                _ipAddress[2] = value;
                ValidateIPOctet(_ipAddress[2], 2);
            }
        }

        /// <summary>
        /// API to retrieve the st table ip octet 4.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "STTableIPAddress3", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Serial Tunneling IP Address 4", 6)]
        public string STTableIPAddress3
        {
            get
            {
                return _ipAddress[3];
            }
            set
            {
                _ipAddress[3] = value;
                ValidateIPOctet(_ipAddress[3], 3);
            }
        }

        /// <summary>
        /// API to order the IP address octets.
        /// </summary>
        public string STTableIPAddress
        {
            get
            {
                return _ipAddress[0] + "." + _ipAddress[1] + "." + _ipAddress[2] + "." + _ipAddress[3];
            }
            set
            {
                // Null or empty input is ignored and the previous octets stay as they were.
                if (!string.IsNullOrEmpty(value))
                {
                    // Split replaces the array with however many parts the text has; a value with
                    // fewer than three dots is padded with empty octets up to four slots.
                    string[] parts = value.Split('.');
                    _ipAddress = parts.Concat(Enumerable.Repeat(string.Empty, Math.Max(0, 4 - parts.Length))).ToArray();
                    ValidateIPAddress();
                }
            }
        }

        /// <summary>
        /// Overrides SetDefaultValues() to set default values for model properties
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _ipAddress[0] = "0";
            _ipAddress[1] = "0";
            _ipAddress[2] = "0";
            _ipAddress[3] = "0";
            _port = 0;
        }

        /// <summary>
        /// Overrides RunBusinessRule() to run the Business Rules
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateIPAddress();
            ValidatePort();
        }

        /// <summary>
        /// Returns the Name of the Parent Model
        /// </summary>
        /// <returns>Parent Model Name</returns>
        public override string GetParentName()
        {
            return ElementName;
        }

        /// <summary>
        ///     Validates the port on change.
        /// </summary>
        private void ValidatePort()
        {
            // With no personality model attached nothing is validated and any existing port error
            // is left untouched.
            if (CurrentPersonalityModel != null)
            {
                // Clears the old error first, so a value that is now valid, or a mode that no
                // longer needs checking, drops the message.
                RemoveError("STTablePort");

                DataOptionsModel parentDataOptions = ParentModel as DataOptionsModel;

                // The port range applies only when serial tunnelling, MDT data and manual entry
                // are all on; any other combination accepts any value, 0 included.
                if ((parentDataOptions != null) && (parentDataOptions.IsSerialTunneling)
                        && (parentDataOptions.MDTDataEnable) && (parentDataOptions.STMode == SerialTunnelModeType.ManualEntry))
                {
                    // Valid range is 1 to 65535; the default of 0 is flagged as soon as manual
                    // entry is enabled.
                    if ((_port < 1) || (_port > 65535))
                    {
                        string name = "STTablePort";
                        SetDataError("STTablePort", Translate.Translate("STTablePortRange").ToString(), name);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the ip address.
        /// </summary>
        private void ValidateIPAddress()
        {
            // Checks each octet on its own, so every bad octet gets its own error entry, for
            // example STTableIPAddress2.
            ValidateIPOctet(_ipAddress[0], 0);
            ValidateIPOctet(_ipAddress[1], 1);
            ValidateIPOctet(_ipAddress[2], 2);
            ValidateIPOctet(_ipAddress[3], 3);
        }

        /// <summary>
        /// Validates the ip octet parameter.
        /// </summary>
        /// <param name="valstr">The valstr.</param>
        /// <param name="which">The which.</param>
        private void ValidateIPOctet(string valstr, int which)
        {
            if (CurrentPersonalityModel != null)
            {
                const string NAME = "STTableIPAddress";
				int checkVal = -1;
                string name = NAME + which;

                DataOptionsModel parentDataOptions = ParentModel as DataOptionsModel;

                // Cleared before the mode test so switching away from manual entry also clears a
                // stale octet error.
                RemoveError(name);

                if ((parentDataOptions != null) && (parentDataOptions.IsSerialTunneling) && (parentDataOptions.MDTDataEnable) 
                    && (parentDataOptions.STMode == SerialTunnelModeType.ManualEntry))
                {
                    // Empty or non-numeric octets raise no error here; only parsed numbers outside
                    // 0 to 255 are flagged, e.g. "256" fails while "abc" passes silently.
                    if ( !string.IsNullOrEmpty( valstr ) && BRule.ValidateOnlyNumerics( valstr ) && int.TryParse(valstr, out checkVal))
                    {
                        if ((checkVal > 255) || (checkVal < 0))
                        {
                            SetDataError(NAME, Translate.Translate("AddressValidRange").ToString(), name);
                        }
                    }
                }
            }
        }
    }
}
