/*
 * Holds one port-forwarding entry of a router configuration: a destination IP, a source IP, a
 * protocol and a from/to port pair, stored as text so the user's input is kept as typed. Each
 * setter stores its value and then runs the matching validator, which clears any old error for
 * that field and records a new one through the base class when the text is empty, not numeric or
 * out of range. Validators do nothing while CurrentPersonalityModel is null. RunBusinessRule
 * re-runs every check at once, and the dotted DestinationIp and SourceIp strings are built on read
 * from the four stored octets.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;


namespace RPM2_Model
    {
    public class RouterConfigPortForwardingOptionModel : ChildDataElementModel
        {
        #region BusinessServices

        /// <summary>
        /// Lower bound shared by the octet and port checks; constIPHigh bounds each IP octet and
        /// constPortHigh bounds each port.
        /// </summary>
        private const int constLow = 0;
        private const int constIPHigh = 255;
        private const int constPortHigh = 65535;
        /// <summary>
        /// Each octet is kept as its own string, so non-numeric or out-of-range text can be stored;
        /// its validity shows only as a recorded error.
        /// </summary>
        private string _destinationIp0;
        private string _destinationIp1;
        private string _destinationIp2;
        private string _destinationIp3;
        private string _fromPort;
        private string _toPort;
        private string _sourceIp0;
        private string _sourceIp1;
        private string _sourceIp2;
        private string _sourceIp3;
        private string _protocol;

        /// <summary>
        /// SetDefaultValues writes the backing fields directly rather than through the setters, so
        /// no validation runs while the object is being built.
        /// </summary>
        public RouterConfigPortForwardingOptionModel()
            {
            ElementName = "Router Configuration";
            SetDefaultValues();
            }
        #region Destination Ip


        [DefaultValue("0")]
        [Field(FieldName = "Destination IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
         ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string DestinationIp0
            {
            get
                {
                return _destinationIp0;
                }
            // The value is stored before validation because the validators read the backing
            // fields, not the incoming value; an invalid octet is kept and only flagged.
            set
                {
                _destinationIp0 = value;
                ValidateDestinationIpAddress();
                }
            }


        [DefaultValue("0")]
        [Field(FieldName = "Destination IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
         ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string DestinationIp1
            {
            get
                {
                return _destinationIp1;
                }
            set
                {
                _destinationIp1 = value;
                ValidateDestinationIpAddress();
                }
            }


        [DefaultValue("0")]
        [Field(FieldName = "Destination IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
         ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string DestinationIp2
            {
            get
                {
                return _destinationIp2;
                }
            set
                {
                _destinationIp2 = value;
                ValidateDestinationIpAddress();
                }
            }


        [DefaultValue("0")]
        [Field(FieldName = "Destination IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
         ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string DestinationIp3
            {
            get
                {
                return _destinationIp3;
                }
            set
                {
                _destinationIp3 = value;
                ValidateDestinationIpAddress();
                }
            }



        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Destination Ip", 6, false, "", "", false)]
        public string DestinationIp
            {
            get
                {
                return _destinationIp0 + "." + _destinationIp1 + "." + _destinationIp2 + "." + _destinationIp3;
                }
            }
        #endregion
        #region SourceIp
        [DefaultValue("0")]
        [Field(FieldName = "Source IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string SourceIp0
            {
            get
                {
                return _sourceIp0;
                }
            set
                {
                _sourceIp0 = value;
                ValidateSourceIpAddress();
                }
            }


        [DefaultValue("0")]
        [Field(FieldName = "Source IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string SourceIp1
            {
            get
                {
                return _sourceIp1;
                }
            set
                {
                _sourceIp1 = value;
                ValidateSourceIpAddress();
                }
            }

        [DefaultValue("0")]
        [Field(FieldName = "Source IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string SourceIp2
            {
            get
                {
                return _sourceIp2;
                }
            set
                {
                _sourceIp2 = value;
                ValidateSourceIpAddress();
                }
            }


        [DefaultValue("0")]
        [Field(FieldName = "Source IP", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string SourceIp3
            {
            get
                {
                return _sourceIp3;
                }
            set
                {
                _sourceIp3 = value;
                ValidateSourceIpAddress();
                }
            }


        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Source Ip", 2, false, "", "", false)]
        public string SourceIp
            {
            get
                {
                return _sourceIp0 + "." + _sourceIp1 + "." + _sourceIp2 + "." + _sourceIp3;
                }
            }
        #endregion
        /// <summary>
        /// Protocol has no validator, so any string is accepted and stored; "Both" is the value
        /// SetDefaultValues sets.
        /// </summary>
        [CompareProperty("Protocol", 3, false, "", "", false)]
        [DefaultValue("Both")]
        public string Protocol
            {
            get
                {
                return _protocol;
                }
            set
                {
                _protocol = value;
                }
            }

        #region FromPort
        [CompareProperty("From Port", 4, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "From - Port", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string FromPort
            {
            get
                {
                return _fromPort;
                }
            // Each port is checked only against its own range; the setter does not compare
            // FromPort with ToPort.
            set
                {
                _fromPort = value;
                ValidateFromPort();
                }
            }

        #endregion

        #region ToPort
        [CompareProperty("To Port", 5, false, "", "", false)]
        [DefaultValue("0")]
        [Field(FieldName = "To - Port", SupportedRadios = ErrorHandlingForRadios.ATR8000 | ErrorHandlingForRadios.XG100P |
  ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XL200M)]
        public string ToPort
            {
            get
                {
                return _toPort;
                }
            set
                {
                _toPort = value;
                ValidateToPort();
                }
            }
        #endregion

        /// <summary>
        /// Each per-octet validator checks only its own octet, whatever the state of the others,
        /// and ignores the bool result.
        /// </summary>
        public void ValidateSourceIpAddress0()
            {
            ValidateIPAddress(_sourceIp0, "SourceIp0", "SourceIp");
            }
        public void ValidateSourceIpAddress1()
            {
            ValidateIPAddress(_sourceIp1, "SourceIp1", "SourceIp");
            }
        public void ValidateSourceIpAddress2()
            {
            ValidateIPAddress(_sourceIp2, "SourceIp2", "SourceIp");
            }

        public void ValidateSourceIpAddress3()
            {
            ValidateIPAddress(_sourceIp3, "SourceIp3", "SourceIp");
            }
        /// <summary>
        /// Validates the source IP octets in order, stopping at the first invalid one.
        /// </summary>
        public void ValidateSourceIpAddress()
            {
            // ValidateIPAddress returns true when it records an error, so the chain continues only
            // while octets pass. With no CurrentPersonalityModel every call returns false, so all
            // four run and each does nothing.
            if (!ValidateIPAddress(_sourceIp0, "SourceIp0", "SourceIp")
                && !ValidateIPAddress(_sourceIp1, "SourceIp1", "SourceIp")
                && !ValidateIPAddress(_sourceIp2, "SourceIp2", "SourceIp"))
                {
                ValidateIPAddress(_sourceIp3, "SourceIp3", "SourceIp");
                }
            }

        public void ValidateDestinationIpAddress0()
            {

            ValidateIPAddress(_destinationIp0, "DestinationIp0", "DestinationIp");

            }

        public void ValidateDestinationIpAddress1()
            {
            ValidateIPAddress(_destinationIp1, "DestinationIp1", "DestinationIp");

            }

        public void ValidateDestinationIpAddress2()
            {
            ValidateIPAddress(_destinationIp2, "DestinationIp2", "DestinationIp");
            }

        public void ValidateDestinationIpAddress3()
            {
            ValidateIPAddress(_destinationIp3, "DestinationIp3", "DestinationIp");
            }
        /// <summary>
        /// Validates the destination IP octets in order, stopping at the first invalid one.
        /// </summary>
        public void ValidateDestinationIpAddress()
            {
            if (!ValidateIPAddress(_destinationIp0, "DestinationIp0", "DestinationIp")
                && !ValidateIPAddress(_destinationIp1, "DestinationIp1", "DestinationIp")
                && !ValidateIPAddress(_destinationIp2, "DestinationIp2", "DestinationIp"))
                {
                ValidateIPAddress(_destinationIp3, "DestinationIp3", "DestinationIp");
                }
            }


        /// <summary>
        /// METHOD TO VALIDATE THE FROM PORT FEILD
        /// </summary>
        public void ValidateFromPort()
            {
            ValidatePort(_fromPort, "FromPort");
            }
        /// <summary>
        /// METHOD TO VALIDATE THE TO PORT FEILD
        /// </summary>
        public void ValidateToPort()
            {

            ValidatePort(_toPort, "ToPort");
            }
        /// <summary>
        /// Method to validate the range of the port fields and set error if it 
        /// is not within the range (0 to 65535).
        /// </summary>
        /// <param name="propertyValue"></param>
        /// <param name="propertyName"></param>
        public void ValidatePort(string propertyValue, string propertyName)
            {
            // Without a personality model the method returns without clearing or setting any
            // error, so a previously recorded error stays in place.
            if (CurrentPersonalityModel != null)
                {
                RemoveError(propertyName);
                // Empty text, or text that BRule.ValidateOnlyNumerics rejects, falls through to
                // the else branch and gets the same PortRange error as an out-of-range number; for
                // example, "70000" is numeric but outside 0 to 65535, so it is flagged.
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue))
                    {
                    if (!BRule.ValidateRange(propertyValue, constLow, constPortHigh))
                        {
                        SetDataError(propertyName, Translate.Translate("PortRange").ToString(), propertyName);
                        }
                    }
                else
                    {
                    SetDataError(propertyName, Translate.Translate("PortRange").ToString(), propertyName);
                    }
                }
            }

        /// <summary>
        /// Method to validate the ip address range of the fields source ip and destination ip and and set error if it 
        /// is not within the range (0 to 255).
        /// </summary>
        /// <param name="propertyValue"></param>
        public bool ValidateIPAddress(string propertyValue, string propertyName, string controlName)
            {
            // The bool return is what lets ValidateSourceIpAddress and
            // ValidateDestinationIpAddress stop at the first failing octet; false means either the
            // octet passed or no personality model is attached.
            if (CurrentPersonalityModel != null)
                {
                // The old error for this octet is cleared first, so a corrected value leaves no
                // stale message.
                RemoveError(propertyName, controlName, true);
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue))
                    {
                    // Read as a double, so numeric text that does not fit in an int gets the range
                    // error.
                    var convertedValue = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(propertyValue));
                    // Example: "256" parses to 256.0, which is above constIPHigh, so the
                    // AddressValidRange error is set and true is returned; "255" parses to 255.0
                    // and passes.
                    if (convertedValue < constLow || convertedValue > constIPHigh)
                        {
                        SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName, true);
                        return true;
                        }
                    }
                else
                    {
                    // Empty or non-numeric text is reported with the same range message as an
                    // out-of-range number.
                    SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName, true);
                    return true;
                    }

                }
            return false;
            }

        #endregion
        #region Methods
        /// <summary>
        /// Every octet and both ports start at "0" and protocol at "Both", matching the
        /// DefaultValue attributes on the properties.
        /// </summary>
        public override void SetDefaultValues()
            {
            base.SetDefaultValues();
            _protocol = "Both";
            _destinationIp0 = "0";
            _destinationIp1 = "0";
            _destinationIp2 = "0";
            _destinationIp3 = "0";
            _fromPort = "0";
            _toPort = "0";
            _sourceIp0 = "0";
            _sourceIp1 = "0";
            _sourceIp2 = "0";
            _sourceIp3 = "0";
            
            }

        /// <summary>
        /// Unlike the setters, this runs all four checks together, so errors are refreshed for
        /// every field even if only one changed.
        /// </summary>
        public override void RunBusinessRule()
            {
            base.RunBusinessRule();
            ValidateDestinationIpAddress();
            ValidateSourceIpAddress();
            ValidateFromPort();
            ValidateToPort();
            }

        public override string GetAdditionalString()
            {            
            // Order comes from the base class; for example, Order 3 yields " for Port Forwarding #
            // 3".
            return " for Port Forwarding # " + Order;
            }

        internal override void ValidateAdditionalString()
            {
            // The null-conditional call makes this a no-op when the entry is not attached to a
            // personality model.
            CurrentPersonalityModel?.RaiseUpdateErrorDetails(this, null);
            }

        public override string GetParentName()
            {
            return ElementName;
            }
        #endregion
        }
    }
