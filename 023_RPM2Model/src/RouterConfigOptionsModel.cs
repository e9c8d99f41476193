using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RPM2_Model
{
    /// <summary>
    /// Config model for router
    /// </summary>
    public class RouterConfigOptionsModel : OptionsBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the router config model
        /// </summary>
        public RouterConfigOptionsModel()
        {
            // SetDefaultValues writes the backing fields directly, so the constructor runs no
            // validation; errors only appear once a setter or RunBusinessRule runs with a
            // personality model attached.
            ElementName = "Router Configuration";
            OptionType = ViewModelEnum.RouterConfigOptions;
            SetDefaultValues();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets/sets the flag that indicates whether DMZ is enabled or not
        /// </summary>
        [CompareProperty("Enable", 1)]
        [DefaultValue(false)]
        public bool DmzEnable
        {
            get
            {
                return _dmzEnable;
            }
            set
            {
                _dmzEnable = value;
            }
        }

        /// <summary>
        /// Gets/sets the emitter ip address #1
        /// </summary>
        [CompareProperty("Host Ip Address 1", 2)]
        [DefaultValue("0")]
        [Field(FieldName = "DMZ Host IP Address 0", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DmzHostIpAddr0
        {
            get
            {
                return _dmzHostIpAddr0;
            }
            set
            {
                // The validator runs only when the value really changes, so setting the same text
                // again does not re-report or clear its error.
                if (_dmzHostIpAddr0 != value)
                {
                    _dmzHostIpAddr0 = value;
                    ValidateDmzHostIpAddr0();
                }
            }
        }

        /// <summary>
        /// Gets/sets the emitter ip address #2
        /// </summary>
        [CompareProperty("Host Ip Address 2", 3)]
        [DefaultValue("0")]
        [Field(FieldName = "DMZ Host IP Address 1", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DmzHostIpAddr1
        {
            get
            {
                return _dmzHostIpAddr1;
            }
            set
            {
                if (_dmzHostIpAddr1 != value)
                {
                    _dmzHostIpAddr1 = value;
                    ValidateDmzHostIpAddr1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the emitter ip address #3
        /// </summary>
        [CompareProperty("Host Ip Address 3", 4)]
        [DefaultValue("0")]
        [Field(FieldName = "DMZ Host IP Address 2", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DmzHostIpAddr2
        {
            get
            {
                return _dmzHostIpAddr2;
            }
            set
            {
                if (_dmzHostIpAddr2 != value)
                {
                    _dmzHostIpAddr2 = value;
                    ValidateDmzHostIpAddr2();
                }
            }

        }

        /// <summary>
        /// Gets/sets the emitter ip address #4
        /// </summary>
        [CompareProperty("Host Ip Address 4", 5)]
        [DefaultValue("0")]
        [Field(FieldName = "DMZ Host IP Address 3", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DmzHostIpAddr3
        {
            get
            {
                return _dmzHostIpAddr3;
            }
            set
            {
                if (_dmzHostIpAddr3 != value)
                {
                    _dmzHostIpAddr3 = value;
                    ValidateDmzHostIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates whether VpnIPSec is enabled or not
        /// </summary>
        [CompareProperty("VPN IP sec", 6)]
        [DefaultValue(false)]
        public bool VpnIPSec
        {
            get
            {
                return _vpnIPSec;
            }
            set
            {
                _vpnIPSec = value;
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates whether VpnL2TP is enabled or not
        /// </summary>
        [CompareProperty("VPN L2TP", 7)]
        [DefaultValue(false)]
        public bool VpnL2TP
        {
            get
            {
                return _vpnL2TP;
            }
            set
            {
                _vpnL2TP = value;
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates whether VpnPPTP is enabled or not
        /// </summary>
        [CompareProperty("VPN PPTP", 8)]
        [DefaultValue(false)]
        public bool VpnPPTP
        {
            get
            {
                return _vpnPPTP;
            }
            set
            {
                _vpnPPTP = value;
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates whether DHCPAddressSpace is enabled or not
        /// </summary>
        [DefaultValue(true)]
        [CompareProperty("Address Space (1)", 9)]
        public bool DHCPAddressSpace
        {
            get
            {
                return _dHCPAddressSpace;
            }
            set
            {
                // Turning the address space on or off changes which DHCP parts are checked, so all
                // six validated DHCP parts are rechecked here; the first parts have no validator.
                if (_dHCPAddressSpace != value)
                {
                    _dHCPAddressSpace = value;
                    // The high addresses are revalidated before the low ones; each call only
                    // touches its own error, so this order has no effect on the result.
                    ValidateDhcpHighIpAddr1();
                    ValidateDhcpHighIpAddr2();
                    ValidateDhcpHighIpAddr3();
                    ValidateDhcpLowIpAddr1();
                    ValidateDhcpLowIpAddr2();
                    ValidateDhcpLowIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets the inverse of the DHCPAddressSpace flag
        /// </summary>
        [CompareProperty("Address Space (2)", 10)]
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool DHCPAddressSpace2
        {
            get
            {
                // This value is derived from DHCPAddressSpace and is not stored, so it is never
                // serialized and has no setter.
                return !(_dHCPAddressSpace);
            }
        }

        /// <summary>
        /// Gets/sets the DHCP low ip address # 1
        /// </summary>
        [CompareProperty("DHCP Low IP addres 1", 11)]
        [DefaultValue("192")]
        public string DhcpLowIpAddr0
        {
            get
            {
                return _dhcpLowIpAddr0;
            }
            set
            {
                // The first part of the DHCP low address has no validator and takes any text,
                // including empty or out of range.
                _dhcpLowIpAddr0 = value;
            }
        }

        /// <summary>
        /// Gets/sets the DHCP low ip address # 2
        /// </summary>
        [CompareProperty("DHCP Low IP addres 2", 12)]
        [DefaultValue("168")]
        [Field(FieldName = "DHCP Low IP Address 1", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpLowIpAddr1
        {
            get
            {
                return _dhcpLowIpAddr1;
            }
            set
            {
                if (_dhcpLowIpAddr1 != value)
                {
                    _dhcpLowIpAddr1 = value;
                    ValidateDhcpLowIpAddr1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the DHCP low ip address # 3
        /// </summary>
        [CompareProperty("DHCP Low IP addres 3", 13)]
        [DefaultValue("0")]
        [Field(FieldName = "DHCP Low IP Address 2", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpLowIpAddr2
        {
            get
            {
                return _dhcpLowIpAddr2;
            }
            set
            {
                if (_dhcpLowIpAddr2 != value)
                {
                    _dhcpLowIpAddr2 = value;
                    ValidateDhcpLowIpAddr2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the DHCP low ip address # 4
        /// </summary>
        [CompareProperty("DHCP Low IP addres 4", 14)]
        [DefaultValue("10")]
        [Field(FieldName = "DHCP Low IP Address 3", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpLowIpAddr3
        {
            get
            {
                return _dhcpLowIpAddr3;
            }
            set
            {
                if (_dhcpLowIpAddr3 != value)
                {
                    _dhcpLowIpAddr3 = value;
                    ValidateDhcpLowIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the DHCP high ip address # 1
        /// </summary>
        [CompareProperty("DHCP High IP addres 1", 15)]
        [DefaultValue("192")]
        [Field(FieldName = "DHCP High IP Address 0", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpHighIpAddr0
        {
            get
            {
                return _dhcpHighIpAddr0;
            }
            set
            {
                // The first part of the DHCP high address is stored unchecked even though it has a
                // Field attribute.
                _dhcpHighIpAddr0 = value;
            }
        }

        /// <summary>
        /// Gets/sets the DHCP high ip address # 2
        /// </summary>
        [CompareProperty("DHCP High IP addres 2", 16)]
        [DefaultValue("168")]
        [Field(FieldName = "DHCP High IP Address 1", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpHighIpAddr1
        {
            get
            {
                return _dhcpHighIpAddr1;
            }
            set
            {
                if (_dhcpHighIpAddr1 != value)
                {
                    _dhcpHighIpAddr1 = value;
                    ValidateDhcpHighIpAddr1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the DHCP high ip address # 3
        /// </summary>
        [CompareProperty("DHCP High IP addres 3", 17)]
        [DefaultValue("0")]
        [Field(FieldName = "DHCP High IP Address 2", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpHighIpAddr2
        {
            get
            {
                return _dhcpHighIpAddr2;
            }
            set
            {
                if (_dhcpHighIpAddr2 != value)
                {
                    _dhcpHighIpAddr2 = value;
                    ValidateDhcpHighIpAddr2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the DHCP High ip address # 4
        /// </summary>
        [CompareProperty("DHCP High IP addres 4", 18)]
        [DefaultValue("20")]
        [Field(FieldName = "DHCP High IP Address 3", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string DhcpHighIpAddr3
        {
            get
            {
                return _dhcpHighIpAddr3;
            }
            set
            {
                if (_dhcpHighIpAddr3 != value)
                {
                    _dhcpHighIpAddr3 = value;
                    ValidateDhcpHighIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Primary DNS ip address # 1
        /// </summary>
        [CompareProperty("DSN Setting Primary DSN 1", 19)]
        [DefaultValue("0")]
        [Field(FieldName = "Primary DNS IP Address 0", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string PrimaryDNSIp0
        {
            get
            {
                return _primaryDNSIp0;
            }
            set
            {
                if (_primaryDNSIp0 != value)
                {
                    _primaryDNSIp0 = value;
                    ValidatePrimaryDNSIpAddr0();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Primary DNS ip address # 2
        /// </summary>
        [CompareProperty("DSN Setting Primary DSN 2", 20)]
        [DefaultValue("0")]
        [Field(FieldName = "Primary DNS IP Address 1", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string PrimaryDNSIp1
        {
            get
            {
                return _primaryDNSIp1;
            }
            set
            {
                if (_primaryDNSIp1 != value)
                {
                    _primaryDNSIp1 = value;
                    ValidatePrimaryDNSIpAddr1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Primary DNS ip address # 3
        /// </summary>
        [CompareProperty("DSN Setting Primary DSN 3", 21)]
        [DefaultValue("0")]
        [Field(FieldName = "Primary DNS IP Address 2", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string PrimaryDNSIp2
        {
            get
            {
                return _primaryDNSIp2;
            }
            set
            {
                if (_primaryDNSIp2 != value)
                {
                    _primaryDNSIp2 = value;
                    ValidatePrimaryDNSIpAddr2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Primary DNS ip address # 4
        /// </summary>
        [CompareProperty("DSN Setting Primary DSN 4", 22)]
        [DefaultValue("0")]
        [Field(FieldName = "Primary DNS IP Address 3", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string PrimaryDNSIp3
        {
            get
            {
                return _primaryDNSIp3;
            }
            set
            {
                if (_primaryDNSIp3 != value)
                {
                    _primaryDNSIp3 = value;
                    ValidatePrimaryDNSIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Secondary DNS ip address # 1
        /// </summary>
        [CompareProperty("DSN Setting Secondry DSN 1", 23)]
        [DefaultValue("0")]
        [Field(FieldName = "Secondary DNS IP Address 0", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string SecondaryDNSIp0
        {
            get
            {
                return _secondaryDNSIp0;
            }
            set
            {
                if (_secondaryDNSIp0 != value)
                {
                    _secondaryDNSIp0 = value;
                    ValidateSecondaryDNSIpAddr0();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Secondary DNS ip address # 2
        /// </summary>
        [CompareProperty("DSN Setting Secondry DSN 2", 24)]
        [DefaultValue("0")]
        [Field(FieldName = "Secondary DNS IP Address 1", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string SecondaryDNSIp1
        {
            get
            {
                return _secondaryDNSIp1;
            }
            set
            {
                if (_secondaryDNSIp1 != value)
                {
                    _secondaryDNSIp1 = value;
                    ValidateSecondaryDNSIpAddr1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Secondary DNS ip address # 3
        /// </summary>
        [CompareProperty("DSN Setting Secondry DSN 3", 25)]
        [DefaultValue("0")]
        [Field(FieldName = "Secondary DNS IP Address 2", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string SecondaryDNSIp2
        {
            get
            {
                return _secondaryDNSIp2;
            }
            set
            {
                if (_secondaryDNSIp2 != value)
                {
                    _secondaryDNSIp2 = value;
                    ValidateSecondaryDNSIpAddr2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Secondary DNS ip address # 4
        /// </summary>
        [CompareProperty("DSN Setting Secondry DSN 4", 26)]
        [DefaultValue("0")]
        [Field(FieldName = "Secondary DNS IP Address 3", SupportedRadios = ErrorHandlingForRadios.NonResponsive0406116418002900)]
        public string SecondaryDNSIp3
        {
            get
            {
                return _secondaryDNSIp3;
            }
            set
            {
                if (_secondaryDNSIp3 != value)
                {
                    _secondaryDNSIp3 = value;
                    ValidateSecondaryDNSIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates VCH DHCP is enabled or not
        /// </summary>
        [CompareProperty("VCH DHCP Enable", 27)]
        [DefaultValue(true)]
        public bool VchDhcpEnable
        {
            get
            {
                return _vchDhcpEnable;
            }
            set
            {
                // Toggling VCH DHCP revalidates every checked VCH field because
                // ValidateVCHRouterConfigIPAddr clears errors when disabled and range-checks them
                // when enabled.
                if (_vchDhcpEnable != value)
                {
                    _vchDhcpEnable = value;
                    ValidateVchDhcpSubnetAddr2();
                    ValidateVchDhcpLowIpAddr3();
                    ValidateVchDhcpHighIpAddr3();
                    ValidateVchPrimaryDNSIp0();
                    ValidateVchPrimaryDNSIp1();
                    ValidateVchPrimaryDNSIp2();
                    ValidateVchPrimaryDNSIp3();
                    ValidateVchSecondaryDNSIp0();
                    ValidateVchSecondaryDNSIp1();
                    ValidateVchSecondaryDNSIp2();
                    ValidateVchSecondaryDNSIp3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates VCH enable DHCP with use CCM is enabled or not
        /// </summary>
        [CompareProperty("Use CCM for DHCP", 28)]
        [DefaultValue(false)]
        [Obsolete("Removed in R10A06")]
        public bool VchUseCCMDhcpEnable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Subnet address # 1
        /// </summary>
        [CompareProperty("Subnet Address 1", 29)]
        [DefaultValue("192")]
        public string VchDhcpSubnetAddr0
        {
            get
            {
                return _vchDhcpSubnetAddr0;
            }
            set
            {
                // The first, second and fourth subnet parts and the first three parts of the VCH
                // low and high addresses are never validated; only their change check applies.
                if (_vchDhcpSubnetAddr0 != value)
                {
                    _vchDhcpSubnetAddr0 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the Subnet address # 2
        /// </summary>
        [CompareProperty("Subnet Address 2", 30)]
        [DefaultValue("168")]
        public string VchDhcpSubnetAddr1
        {
            get
            {
                return _vchDhcpSubnetAddr1;
            }
            set
            {
                if (_vchDhcpSubnetAddr1 != value)
                {
                    _vchDhcpSubnetAddr1 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the Subnet address # 3
        /// </summary>
        [CompareProperty("Subnet Address 3", 31)]
        [DefaultValue("250")]
        [Field(FieldName = "VCH DHCP Subnet Address 2", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchDhcpSubnetAddr2
        {
            get
            {
                return _vchDhcpSubnetAddr2;
            }
            set
            {
                // An empty entry is stored as "0" before the comparison, so clearing the box never
                // leaves a null or empty value; "0" then fails the subnet minimum of 2.
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchDhcpSubnetAddr2 != value)
                {
                    _vchDhcpSubnetAddr2 = value;
                    ValidateVchDhcpSubnetAddr2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Subnet address # 4
        /// </summary>
        [CompareProperty("Subnet Address 4", 32)]
        [DefaultValue("0")]
        public string VchDhcpSubnetAddr3
        {
            get
            {
                return _vchDhcpSubnetAddr3;
            }
            set
            {
                if (_vchDhcpSubnetAddr3 != value)
                {
                    _vchDhcpSubnetAddr3 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP low ip address # 1
        /// </summary>
        [CompareProperty("VCH DHCP Low IP Address 1", 33)]
        [DefaultValue("192")]
        public string VchDhcpLowIpAddr0
        {
            get
            {
                return _vchDhcpLowIpAddr0;
            }
            set
            {
                if (_vchDhcpLowIpAddr0 != value)
                {
                    _vchDhcpLowIpAddr0 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP low ip address # 2
        /// </summary>
        [CompareProperty("VCH DHCP Low IP Address 2", 34)]
        [DefaultValue("168")]
        public string VchDhcpLowIpAddr1
        {
            get
            {
                return _vchDhcpLowIpAddr1;
            }
            set
            {
                if (_vchDhcpLowIpAddr1 != value)
                {
                    _vchDhcpLowIpAddr1 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP low ip address # 3
        /// </summary>
        [CompareProperty("VCH DHCP Low IP Address 3", 35)]
        [DefaultValue("250")]
        public string VchDhcpLowIpAddr2
        {
            get
            {
                return _vchDhcpLowIpAddr2;
            }
            set
            {
                if (_vchDhcpLowIpAddr2 != value)
                {
                    _vchDhcpLowIpAddr2 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP low ip address # 4
        /// </summary>
        [CompareProperty("VCH DHCP Low IP Address 4", 36)]
        [DefaultValue("10")]
        [Field(FieldName = "VCH DHCP Low IP Address 3", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchDhcpLowIpAddr3
        {
            get
            {
                return _vchDhcpLowIpAddr3;
            }
            set
            {
                // Emptying this field stores "0", which is below the minimum of 3 and is reported
                // as an error while VCH DHCP is enabled.
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }

                if (_vchDhcpLowIpAddr3 != value)
                {
                    _vchDhcpLowIpAddr3 = value;
                    ValidateVchDhcpLowIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP high ip address # 1
        /// </summary>
        [CompareProperty("VCH DHCP High IP Address 1", 37)]
        [DefaultValue("192")]
        public string VchDhcpHighIpAddr0
        {
            get
            {
                return _vchDhcpHighIpAddr0;
            }
            set
            {
                if (_vchDhcpHighIpAddr0 != value)
                {
                    _vchDhcpHighIpAddr0 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP high ip address # 2
        /// </summary>
        [CompareProperty("VCH DHCP High IP Address 2", 38)]
        [DefaultValue("168")]
        public string VchDhcpHighIpAddr1
        {
            get
            {
                return _vchDhcpHighIpAddr1;
            }
            set
            {
                if (_vchDhcpHighIpAddr1 != value)
                {
                    _vchDhcpHighIpAddr1 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP high ip address # 3
        /// </summary>
        [CompareProperty("VCH DHCP High IP Address 3", 39)]
        [DefaultValue("250")]
        public string VchDhcpHighIpAddr2
        {
            get
            {
                return _vchDhcpHighIpAddr2;
            }
            set
            {
                if (_vchDhcpHighIpAddr2 != value)
                {
                    _vchDhcpHighIpAddr2 = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH DHCP high ip address # 4
        /// </summary>
        [CompareProperty("VCH DHCP High IP Address 4", 40)]
        [DefaultValue("20")]
        [Field(FieldName = "VCH DHCP High IP Address 3", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchDhcpHighIpAddr3
        {
            get
            {
                return _vchDhcpHighIpAddr3;
            }
            set
            {
                // Emptying this field stores "0", which is inside 0 to 255 and so passes
                // validation.
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchDhcpHighIpAddr3 != value)
                {
                    _vchDhcpHighIpAddr3 = value;
                    ValidateVchDhcpHighIpAddr3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the flag that indicates if VCH Enable without CCM is enabled or not
        /// </summary>
        [CompareProperty("Enable WithOut CCM", 41)]
        [DefaultValue(false)]
        [Obsolete("Removed in R10A06")]
        public bool VchEnableWithOutCCM
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the flag that indicates if VCH use use default gateway is enabled or not
        /// </summary>
        [CompareProperty("Use Default Gateway", 46)]
        [DefaultValue(true)]
        [Obsolete("Removed in R10A06")]
        public bool VchUseDefaultGateway
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Default Gateway ip address # 1
        /// </summary>
        [CompareProperty("Default Gateway Ip Address 1", 42)]
        [DefaultValue("192")]
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp0
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Default Gateway ip address # 2
        /// </summary>
        [CompareProperty("Default Gateway Ip Address 2", 43)]
        [DefaultValue("168")]
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp1
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Default Gateway ip address # 3
        /// </summary>
        [CompareProperty("Default Gateway Ip Address 3", 44)]
        [DefaultValue("250")]
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp2
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Default Gateway ip address # 4
        /// </summary>
        [CompareProperty("Default Gateway Ip Address 4", 45)]
        [DefaultValue("1")]
        [Field(FieldName = "Default Gateway IP Address 3", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        [Obsolete("Removed in R10A06")]
        public string VchDefaultGatewayIp3
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the VCH Primary DNS ip address # 1
        /// </summary>
        [CompareProperty("VCH DSN Setting Primary DSN 1", 47)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Primary DNS IP Address 0", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchPrimaryDNSIp0
        {
            get
            {
                return _vchPrimaryDNSIp0;
            }
            set
            {
                // An empty box is stored as "0"; the DMZ, DHCP and main DNS setters do not do
                // this, so those fields can be empty and are then flagged as invalid.
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchPrimaryDNSIp0 != value)
                {
                    _vchPrimaryDNSIp0 = value;
                    ValidateVchPrimaryDNSIp0();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Primary DNS ip address # 2
        /// </summary>
        [CompareProperty("VCH DSN Setting Primary DSN 2", 48)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Primary DNS IP Address 1", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchPrimaryDNSIp1
        {
            get
            {
                return _vchPrimaryDNSIp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchPrimaryDNSIp1 != value)
                {
                    _vchPrimaryDNSIp1 = value;
                    ValidateVchPrimaryDNSIp1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Primary DNS ip address # 3
        /// </summary>
        [CompareProperty("VCH DSN Setting Primary DSN 3", 49)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Primary DNS IP Address 2", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchPrimaryDNSIp2
        {
            get
            {
                return _vchPrimaryDNSIp2;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchPrimaryDNSIp2 != value)
                {
                    _vchPrimaryDNSIp2 = value;
                    ValidateVchPrimaryDNSIp2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Primary DNS ip address # 4
        /// </summary>
        [CompareProperty("VCH DSN Setting Primary DSN 4", 50)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Primary DNS IP Address 3", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchPrimaryDNSIp3
        {
            get
            {
                return _vchPrimaryDNSIp3;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchPrimaryDNSIp3 != value)
                {
                    _vchPrimaryDNSIp3 = value;
                    ValidateVchPrimaryDNSIp3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Secondary DNS ip address # 1
        /// </summary>
        [CompareProperty("VCH DSN Setting Secondary DSN 1", 51)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Secondary DNS IP Address 0", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchSecondaryDNSIp0
        {
            get
            {
                return _vchSecondaryDNSIp0;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchSecondaryDNSIp0 != value)
                {
                    _vchSecondaryDNSIp0 = value;
                    ValidateVchSecondaryDNSIp0();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Secondary DNS ip address # 2
        /// </summary>
        [CompareProperty("VCH DSN Setting Secondary DSN 2", 52)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Secondary DNS IP Address 1", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchSecondaryDNSIp1
        {
            get
            {
                return _vchSecondaryDNSIp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchSecondaryDNSIp1 != value)
                {
                    _vchSecondaryDNSIp1 = value;
                    ValidateVchSecondaryDNSIp1();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Secondary DNS ip address # 3
        /// </summary>
        [CompareProperty("VCH DSN Setting Secondary DSN 3", 53)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Secondary DNS IP Address 2", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchSecondaryDNSIp2
        {
            get
            {
                return _vchSecondaryDNSIp2;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchSecondaryDNSIp2 != value)
                {
                    _vchSecondaryDNSIp2 = value;
                    ValidateVchSecondaryDNSIp2();
                }
            }
        }

        /// <summary>
        /// Gets/sets the VCH Secondary DNS ip address # 4
        /// </summary>
        [CompareProperty("VCH DSN Setting Secondary DSN 4", 54)]
        [DefaultValue("0")]
        [Field(FieldName = "VCH Secondary DNS IP Address 3", SupportedRadios = ErrorHandlingForRadios.ReservedBits11And12)]
        public string VchSecondaryDNSIp3
        {
            get
            {
                return _vchSecondaryDNSIp3;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) //if the textbox backspace key is hit, value will get empty. Hence assign "0" value.
                {
                    value = "0";
                }
                if (_vchSecondaryDNSIp3 != value)
                {
                    _vchSecondaryDNSIp3 = value;
                    ValidateVchSecondaryDNSIp3();
                }
            }
        }

        /// <summary>
        /// Gets/sets the list of ChildDataElementModel(for ports forwarding data or port address reservation data)
        /// </summary>
        [CompareProperty("Port Forwarding Settings", 27, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> PortsForwardedList
        {
            // The setter replaces the list without touching its items, so AssignReferenceOnID must
            // be run again for a newly assigned list to link its children.
            get { return _portsForwardedList; }
            set { _portsForwardedList = value; }
        }

        /// <summary>
        /// Gets/sets the list of ChildDataElementModel(for ports forwarding data or port address reservation data)
        /// </summary>
        [CompareProperty("Mac Address Reservation Settings", 27, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> MacReservationDataList
        {
            get { return _macReservationDataList; }
            set { _macReservationDataList = value; }
        }
        #endregion

        #region Validations

        /// <summary>
        /// Validates the DMZ host first IP address
        /// </summary>
        public void ValidateDmzHostIpAddr0()
        {
            ValidateIPAddress(_dmzHostIpAddr0, "DmzHostIpAddr0", "txtDmzHostIpAddr0");
        }

        /// <summary>
        /// Validates the DMZ host second IP address
        /// </summary>
        public void ValidateDmzHostIpAddr1()
        {
            ValidateIPAddress(_dmzHostIpAddr1, "DmzHostIpAddr1", "txtDmzHostIpAddr1");
        }

        /// <summary>
        /// Validates the DMZ host third IP address
        /// </summary>
        public void ValidateDmzHostIpAddr2()
        {
            ValidateIPAddress(_dmzHostIpAddr2, "DmzHostIpAddr2", "txtDmzHostIpAddr2");
        }

        /// <summary>
        /// Validates the DMZ host fourth IP address
        /// </summary>
        public void ValidateDmzHostIpAddr3()
        {
            ValidateIPAddress(_dmzHostIpAddr3, "DmzHostIpAddr3", "txtDmzHostIpAddr3");
        }

        /// <summary>
        /// Validates the DHCP Low IP address second byte
        /// </summary>
        public void ValidateDhcpLowIpAddr1()
        {
            ValidateIPAddress(_dhcpLowIpAddr1, "DhcpLowIpAddr1", "txtDhcpLowIpAddr1");
        }

        /// <summary>
        /// Validates the DHCP Low IP address third byte
        /// </summary>
        public void ValidateDhcpLowIpAddr2()
        {
            ValidateIPAddress(_dhcpLowIpAddr2, "DhcpLowIpAddr2", "txtDhcpLowIpAddr2");
        }

        /// <summary>
        /// Validates the DHCP Low IP address fourth byte
        /// </summary>
        public void ValidateDhcpLowIpAddr3()
        {
            ValidateIPAddress(_dhcpLowIpAddr3, "DhcpLowIpAddr3", "txtDhcpLowIpAddr3");
        }

        /// <summary>
        /// Validates the DHCP High IP address second byte
        /// </summary>
        public void ValidateDhcpHighIpAddr1()
        {
            ValidateIPAddress(_dhcpHighIpAddr1, "DhcpHighIpAddr1", "txtDhcpHighIpAddr1");
        }

        /// <summary>
        /// Validates the DHCP high IP address third byte
        /// </summary>
        public void ValidateDhcpHighIpAddr2()
        {
            ValidateIPAddress(_dhcpHighIpAddr2, "DhcpHighIpAddr2", "txtDhcpHighIpAddr2");
        }

        /// <summary>
        /// Validates the DHCP high IP address fourth byte
        /// </summary>
        public void ValidateDhcpHighIpAddr3()
        {
            ValidateIPAddress(_dhcpHighIpAddr3, "DhcpHighIpAddr3", "txtDhcpHighIpAddr3");
        }

        /// <summary>
        /// Validates the Primary DNS IP address first byte
        /// </summary>
        public void ValidatePrimaryDNSIpAddr0()
        {
            ValidateIPAddress(_primaryDNSIp0, "PrimaryDNSIp0", "txtPrimaryDNSIp0");
        }

        /// <summary>
        /// Validates the Primary DNS IP address second byte
        /// </summary>
        public void ValidatePrimaryDNSIpAddr1()
        {
            ValidateIPAddress(_primaryDNSIp1, "PrimaryDNSIp1", "txtPrimaryDNSIp1");
        }

        /// <summary>
        /// Validates the Primary DNS IP address third byte
        /// </summary>
        public void ValidatePrimaryDNSIpAddr2()
        {
            ValidateIPAddress(_primaryDNSIp2, "PrimaryDNSIp2", "txtPrimaryDNSIp2");
        }

        /// <summary>
        /// Validates the Primary DNS IP address fourth byte
        /// </summary>
        public void ValidatePrimaryDNSIpAddr3()
        {
            ValidateIPAddress(_primaryDNSIp3, "PrimaryDNSIp3", "txtPrimaryDNSIp3");
        }

        /// <summary>
        /// Validates the Secondary DNS IP address first byte
        /// </summary>
        public void ValidateSecondaryDNSIpAddr0()
        {
            ValidateIPAddress(_secondaryDNSIp0, "SecondaryDNSIp0", "txtSecondaryDNSIp0");
        }

        /// <summary>
        /// Validates the Secondary DNS IP address second byte
        /// </summary>
        public void ValidateSecondaryDNSIpAddr1()
        {
            ValidateIPAddress(_secondaryDNSIp1, "SecondaryDNSIp1", "txtSecondaryDNSIp1");
        }

        /// <summary>
        /// Validates the Secondary DNS IP address third byte
        /// </summary>
        public void ValidateSecondaryDNSIpAddr2()
        {
            ValidateIPAddress(_secondaryDNSIp2, "SecondaryDNSIp2", "txtSecondaryDNSIp2");
        }

        /// <summary>
        /// Validates the Secondary DNS IP address fourth byte
        /// </summary>
        public void ValidateSecondaryDNSIpAddr3()
        {
            ValidateIPAddress(_secondaryDNSIp3, "SecondaryDNSIp3", "txtSecondaryDNSIp3");
        }

        /// <summary>
        /// Method to validate the IP address
        /// </summary>
        public void ValidateIPAddress(string propertyValue, string propertyName, string controlName)
        {
            // Validation only runs once CurrentPersonalityModel is set, so loading a model before
            // the personality is attached produces no errors.
            if (CurrentPersonalityModel != null)
            {
                // Clearing first means a corrected value removes its old error; every path below
                // either sets a fresh error or leaves it clear.
                RemoveError(propertyName, string.Empty);
                // Empty, null and non-numeric text all count as invalid, so the field must hold
                // digits to pass.
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue))
                {
                    // Digits alone do not bound the size, so the value is read as a double and a
                    // very long numeric string gets the range error.
                    double value = Convert.ToDouble(propertyValue.ConvertvaluetolocalCulture()); // Added for Globalization;
                    if (value < constIPLow || value > constIPHigh)
                    {
                        // For the second and third parts of the DHCP low and high addresses, an
                        // out-of-range value is only reported when DHCPAddressSpace is false.
                        if (propertyName == "DhcpLowIpAddr1" || propertyName == "DhcpLowIpAddr2" || propertyName == "DhcpHighIpAddr1" || propertyName == "DhcpHighIpAddr2")
                        {
                            // With DHCPAddressSpace true, for example DhcpLowIpAddr1 = "300"
                            // raises no error, while DmzHostIpAddr0 = "300" always does.
                            if (!this.DHCPAddressSpace)
                            {
                                SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName);
                            }
                        }
                        else
                        {
                            SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName);
                        }
                    }
                }
                else
                {
                    // Unlike the range check above, this non-numeric error ignores
                    // DHCPAddressSpace, so an empty DhcpLowIpAddr1 is reported in either mode.
                    SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName);
                }
            }
        }

        /// <summary>
        /// Validates the VCH DHCP Subnet Address third byte
        /// </summary>
        public void ValidateVchDhcpSubnetAddr2()
        {
            ValidateVCHRouterConfigIPAddr(_vchDhcpSubnetAddr2, "VchDhcpSubnetAddr2", "txtVchSubnetAddr2");
        }

        /// <summary>
        /// Validates the VCH DHCP Low IP address fourth byte
        /// </summary>
        public void ValidateVchDhcpLowIpAddr3()
        {
            ValidateVCHRouterConfigIPAddr(_vchDhcpLowIpAddr3, "VchDhcpLowIpAddr3", "txqQnkBhuoPajApRjgu8");
        }

        /// <summary>
        /// Validates the VCH DHCP High IP address fourth byte
        /// </summary>
        public void ValidateVchDhcpHighIpAddr3()
        {
            ValidateVCHRouterConfigIPAddr(_vchDhcpHighIpAddr3, "VchDhcpHighIpAddr3", "txhTntAiwgLzlaPhOqlj4");
        }

        /// <summary>
        /// Validates the VCH Primary DNS IP address first byte
        /// </summary>
        public void ValidateVchPrimaryDNSIp0()
        {
            ValidateVCHRouterConfigIPAddr(_vchPrimaryDNSIp0, "VchPrimaryDNSIp0", "txtVchPrimaryDNSIp0");
        }

        /// <summary>
        /// Validates the VCH Primary DNS IP address second byte
        /// </summary>
        public void ValidateVchPrimaryDNSIp1()
        {
            ValidateVCHRouterConfigIPAddr(_vchPrimaryDNSIp1, "VchPrimaryDNSIp1", "txtVchPrimaryDNSIp1");
        }

        /// <summary>
        /// Validates the VCH Primary DNS IP address third byte
        /// </summary>
        public void ValidateVchPrimaryDNSIp2()
        {
            ValidateVCHRouterConfigIPAddr(_vchPrimaryDNSIp2, "VchPrimaryDNSIp2", "txtVchPrimaryDNSIp2");
        }

        /// <summary>
        /// Validates the VCH Primary DNS IP address fourth byte
        /// </summary>
        public void ValidateVchPrimaryDNSIp3()
        {
            ValidateVCHRouterConfigIPAddr(_vchPrimaryDNSIp3, "VchPrimaryDNSIp3", "txtVchPrimaryDNSIp3");
        }

        /// <summary>
        /// Validates the VCH Secondary DNS IP address first byte
        /// </summary>
        public void ValidateVchSecondaryDNSIp0()
        {
            ValidateVCHRouterConfigIPAddr(_vchSecondaryDNSIp0, "VchSecondaryDNSIp0", "txtVchSecondaryDNSIp0");
        }

        /// <summary>
        /// Validates the VCH Secondary DNS IP address second byte
        /// </summary>
        public void ValidateVchSecondaryDNSIp1()
        {
            ValidateVCHRouterConfigIPAddr(_vchSecondaryDNSIp1, "VchSecondaryDNSIp1", "txtVchSecondaryDNSIp1");
        }

        /// <summary>
        /// Validates the VCH Secondary DNS IP address third byte
        /// </summary>
        public void ValidateVchSecondaryDNSIp2()
        {
            ValidateVCHRouterConfigIPAddr(_vchSecondaryDNSIp2, "VchSecondaryDNSIp2", "txtVchSecondaryDNSIp2");
        }

        /// <summary>
        /// Validates the VCH Secondary DNS IP address fourth byte
        /// </summary>
        public void ValidateVchSecondaryDNSIp3()
        {
            ValidateVCHRouterConfigIPAddr(_vchSecondaryDNSIp3, "VchSecondaryDNSIp3", "txtVchSecondaryDNSIp3");
        }

        /// <summary>
        /// Method to validate the VCH router confid IP address
        /// </summary>
        public void ValidateVCHRouterConfigIPAddr(string propertyValue, string propertyName, string controlName)
        {
            // Nothing is validated until CurrentPersonalityModel is set, so errors stay empty
            // while the model is built or loaded; RunBusinessRule must run after the personality
            // is assigned to report anything.
            if (CurrentPersonalityModel != null)
            {
                // The old error for this property is cleared first, so each call reports only the
                // current value; dropping this would leave stale errors after the user corrects a
                // field.
                RemoveError(propertyName, string.Empty);
                // When VCH DHCP is disabled the method clears the error and returns, so every VCH
                // field passes regardless of content; this is why the VchDhcpEnable setter
                // revalidates all of them.
                if (VchDhcpEnable)
                {
                    // An empty or non-numeric value skips the range checks and falls through to
                    // the per-property error below, so for example "abc" in VchDhcpLowIpAddr3
                    // reports the low-IP message rather than a generic one.
                    if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue))
                    {
                        // Read as a double, so a numeric string too large for an int, such as
                        // "99999999999", gets the range error; only digits are checked above.
                        double value = Convert.ToDouble(propertyValue.ConvertvaluetolocalCulture()); // Added for Globalization;
                        // No property shown here passes this name, so this branch and its message
                        // only fire for a caller that passes it explicitly.
                        if (propertyName == "VchDefaultGatewayIp3")
                        {
                            // The value is accepted from 0 to 255 except 2, so 2 is rejected even
                            // though it is in range.
                            if (value < constIPLow || value > constIPHigh || value == constSubnetAddr2MinVal)
                            {
                                SetDataError(propertyName, Translate.Translate("VchDefaultGatewayValidRange").ToString(), controlName);
                            }
                        }
                        // The subnet's third part must be 2 to 255; 0 and 1 are rejected, and the
                        // default 250 passes.
                        if (propertyName == "VchDhcpSubnetAddr2")
                        {
                            if (value < constSubnetAddr2MinVal || value > constIPHigh)
                            {
                                SetDataError(propertyName, Translate.Translate("VchSubnetValidRange").ToString(), controlName);
                            }
                        }
                        // The low address's fourth part must be 3 to 255; the default 10 passes,
                        // while 0, 1 and 2 are rejected.
                        if (propertyName == "VchDhcpLowIpAddr3")
                        {
                            if (value < constVchDhcpLowIpAddr3MinVal || value > constIPHigh)
                            {
                                SetDataError(propertyName, Translate.Translate("VchLowIPValidRange").ToString(), controlName);
                            }
                        }
                        // The high address and every VCH DNS part only get the plain 0 to 255
                        // check; unlike the low address, no minimum above 0 applies here.
                        if (propertyName == "VchDhcpHighIpAddr3" || propertyName == "VchPrimaryDNSIp0" || propertyName == "VchPrimaryDNSIp1"
                            || propertyName == "VchPrimaryDNSIp2" || propertyName == "VchPrimaryDNSIp3" || propertyName == "VchSecondaryDNSIp0"
                            || propertyName == "VchSecondaryDNSIp1" || propertyName == "VchSecondaryDNSIp2" || propertyName == "VchSecondaryDNSIp3")
                        {
                            if (value < constIPLow || value > constIPHigh)
                            {
                                SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName);
                            }
                        }
                    }
                    else
                    {
                        // The message for a non-numeric value matches the one the range check
                        // would give, so the user sees the same valid-range text whether the input
                        // is out of range or not a number.
                        if (propertyName == "VchDefaultGatewayIp3")
                        {
                            SetDataError(propertyName, Translate.Translate("VchDefaultGatewayValidRange").ToString(), controlName);
                        }
                        else if (propertyName == "VchDhcpSubnetAddr2")
                        {
                            SetDataError(propertyName, Translate.Translate("VchSubnetValidRange").ToString(), controlName);
                        }
                        else if (propertyName == "VchDhcpLowIpAddr3")
                        {
                            SetDataError(propertyName, Translate.Translate("VchLowIPValidRange").ToString(), controlName);
                        }
                        else if (propertyName.EqualsAny("VchDhcpHighIpAddr3", "VchPrimaryDNSIp0", "VchPrimaryDNSIp1", "VchPrimaryDNSIp2", "VchPrimaryDNSIp3", "VchSecondaryDNSIp0"
                           , "VchSecondaryDNSIp1", "VchSecondaryDNSIp2", "VchSecondaryDNSIp3"))
                        {
                            SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName);
                        }
                    }
                }
            }
        }
        #endregion

        #region override methods

		/// <summary>
		/// Method to set default values
		/// </summary>
        public override void SetDefaultValues()
        {
            // The base defaults are applied first so the values set here for this class win over
            // anything the base sets.
            base.SetDefaultValues();
            // Writing the backing fields avoids calling the setters, so resetting defaults neither
            // triggers validation nor clears existing errors.
            this._dmzEnable = false;

            this._dmzHostIpAddr0 = "0";
            this._dmzHostIpAddr1 = "0";
            this._dmzHostIpAddr2 = "0";
            this._dmzHostIpAddr3 = "0";
            this._vpnIPSec = false;
            this._vpnL2TP = false;
            this._vpnPPTP = false;
            this._dHCPAddressSpace = true;

            this._dhcpLowIpAddr0 = "192";
            this._dhcpLowIpAddr1 = "168";
            this._dhcpLowIpAddr2 = "0";
            this._dhcpLowIpAddr3 = "10";
            this._dhcpHighIpAddr0 = "192";
            this._dhcpHighIpAddr1 = "168";
            this._dhcpHighIpAddr2 = "0";
            this._dhcpHighIpAddr3 = "20";

            this._primaryDNSIp0 = "0";
            this._primaryDNSIp1 = "0";
            this._primaryDNSIp2 = "0";
            this._primaryDNSIp3 = "0";
            this._secondaryDNSIp0 = "0";
            this._secondaryDNSIp1 = "0";
            this._secondaryDNSIp2 = "0";
            this._secondaryDNSIp3 = "0";

            this._vchDhcpEnable = true;
            this._vchDhcpSubnetAddr0 = "192";
            this._vchDhcpSubnetAddr1 = "168";
            this._vchDhcpSubnetAddr2 = "250";
            this._vchDhcpSubnetAddr3 = "0";

            this._vchDhcpLowIpAddr0 = "192";
            this._vchDhcpLowIpAddr1 = "168";
            this._vchDhcpLowIpAddr2 = "250";
            this._vchDhcpLowIpAddr3 = "10";
            this._vchDhcpHighIpAddr0 = "192";
            this._vchDhcpHighIpAddr1 = "168";
            this._vchDhcpHighIpAddr2 = "250";
            this._vchDhcpHighIpAddr3 = "20";

            // All eight VCH DNS parts default to "0", which is in range, so the defaults pass
            // validation.
            this._vchPrimaryDNSIp0 = this._vchPrimaryDNSIp1 = this._vchPrimaryDNSIp2 = this._vchPrimaryDNSIp3 = "0";
            this._vchSecondaryDNSIp0 = this._vchSecondaryDNSIp1 = this._vchSecondaryDNSIp2 = this._vchSecondaryDNSIp3 = "0";

            // Both lists are replaced with new empty collections, so any earlier list and its
            // items are dropped and must not be used after a reset.
            _portsForwardedList = new ObservableCollection<ChildDataElementModel>();
            _macReservationDataList = new ObservableCollection<ChildDataElementModel>();
        }

		/// <summary>
		/// Method to validate different properties in configuration view
		/// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run first, then every validator, so errors on fields nobody has
            // edited, including after loading a file, show up only here.
            base.RunBusinessRule();
            // The order of these calls does not matter; each validator clears and sets only its
            // own property's error.
            ValidateDhcpHighIpAddr1();
            ValidateDhcpHighIpAddr2();
            ValidateDhcpHighIpAddr3();
            ValidateDhcpLowIpAddr1();
            ValidateDhcpLowIpAddr2();
            ValidateDhcpLowIpAddr3();
            ValidateDmzHostIpAddr0();
            ValidateDmzHostIpAddr1();
            ValidateDmzHostIpAddr2();
            ValidateDmzHostIpAddr3();
            ValidatePrimaryDNSIpAddr0();
            ValidatePrimaryDNSIpAddr1();
            ValidatePrimaryDNSIpAddr2();
            ValidatePrimaryDNSIpAddr3();
            ValidateSecondaryDNSIpAddr0();
            ValidateSecondaryDNSIpAddr1();
            ValidateSecondaryDNSIpAddr2();
            ValidateSecondaryDNSIpAddr3();
            // The VCH checks run after the router checks and only report errors when VchDhcpEnable
            // is true.
            ValidateVchDhcpSubnetAddr2();
            ValidateVchDhcpLowIpAddr3();
            ValidateVchDhcpHighIpAddr3();
            ValidateVchPrimaryDNSIp0();
            ValidateVchPrimaryDNSIp1();
            ValidateVchPrimaryDNSIp2();
            ValidateVchPrimaryDNSIp3();
            ValidateVchSecondaryDNSIp0();
            ValidateVchSecondaryDNSIp1();
            ValidateVchSecondaryDNSIp2();
            ValidateVchSecondaryDNSIp3();
        }

		/// <summary>
		/// Method to assign reference on ID
		/// </summary>
        public override void AssignReferenceOnID()
        {
            // Each child receives the personality model and parent before its own references and
            // rules run; its validation depends on those links, so this order must stay.
            foreach (ChildDataElementModel childItem in MacReservationDataList)
            {
                childItem.CurrentPersonalityModel = CurrentPersonalityModel;
                childItem.ParentModel = this;
                childItem.AssignReferenceOnID();
                // Children are validated as they are linked, so their errors exist as soon as the
                // references are assigned, without a separate pass.
                childItem.RunBusinessRule();
            }
            // Port forwarding children are handled after the MAC reservations; the two loops touch
            // separate lists, so the order between them has no effect.
            foreach (ChildDataElementModel childItem in PortsForwardedList)
            {
                childItem.CurrentPersonalityModel = CurrentPersonalityModel;
                childItem.ParentModel = this;
                childItem.AssignReferenceOnID();
                childItem.RunBusinessRule();
            }
        }
        #endregion

        #region Private variables and Constants
        /// <summary>
        /// Min value for IP address range in the UI
        /// </summary>
        private const int constIPLow = 0;

        /// <summary>
        /// Max value for IP address range in the UI
        /// </summary>
        private const int constIPHigh = 255;

        /// <summary>
        /// Min value for VCH subnet address range in the UI
        /// </summary>
        private const int constSubnetAddr2MinVal = 2;

        /// <summary>
        /// Min value for VCH DHCP Low IP address in the UI
        /// </summary>
        private const int constVchDhcpLowIpAddr3MinVal = 3;

        /// <summary>
        /// boolean variable for DmzEnable
        /// </summary>
        private bool _dmzEnable;

        /// <summary>
        /// DmzHostIpAddr0
        /// </summary>
        private string _dmzHostIpAddr0;

        /// <summary>
        /// DmzHostIpAddr1
        /// </summary>
        private string _dmzHostIpAddr1;

        /// <summary>
        /// DmzHostIpAddr2
        /// </summary>
        private string _dmzHostIpAddr2;

        /// <summary>
        /// DmzHostIpAddr3
        /// </summary>
        private string _dmzHostIpAddr3;

        /// <summary>
        /// boolean variable for vpnIPSec
        /// </summary>
        private bool _vpnIPSec;

        /// <summary>
        /// boolean variable for vpnL2TP
        /// </summary>
        private bool _vpnL2TP;

        /// <summary>
        /// boolean variable for vpnPPTP
        /// </summary>
        private bool _vpnPPTP;

        /// <summary>
        /// boolean variable for DHCPAddressSpace
        /// </summary>
        private bool _dHCPAddressSpace;

        /// <summary>
        /// DhcpLowIpAddr0
        /// </summary>
        private string _dhcpLowIpAddr0;

        /// <summary>
        /// DhcpLowIpAddr1
        /// </summary>
        private string _dhcpLowIpAddr1;

        /// <summary>
        /// DhcpLowIpAddr2
        /// </summary>
        private string _dhcpLowIpAddr2;

        /// <summary>
        /// DhcpLowIpAddr3
        /// </summary>
        private string _dhcpLowIpAddr3;

        /// <summary>
        /// DhcpHighIpAddr0
        /// </summary>
        private string _dhcpHighIpAddr0;

        /// <summary>
        /// DhcpHighIpAddr1
        /// </summary>
        private string _dhcpHighIpAddr1;

        /// <summary>
        /// DhcpHighIpAddr2
        /// </summary>
        private string _dhcpHighIpAddr2;

        /// <summary>
        /// DhcpHighIpAddr3
        /// </summary>
        private string _dhcpHighIpAddr3;

        /// <summary>
        ///  PrimaryDNSIp0
        /// </summary>
        private string _primaryDNSIp0;

        /// <summary>
        /// PrimaryDNSIp1
        /// </summary>
        private string _primaryDNSIp1;

        /// <summary>
        /// PrimaryDNSIp2
        /// </summary>
        private string _primaryDNSIp2;

        /// <summary>
        /// PrimaryDNSIp3
        /// </summary>
        private string _primaryDNSIp3;

        /// <summary>
        /// SecondaryDNSIp0
        /// </summary>
        private string _secondaryDNSIp0;

        /// <summary>
        /// SecondaryDNSIp1
        /// </summary>
        private string _secondaryDNSIp1;

        /// <summary>
        /// SecondaryDNSIp2
        /// </summary>
        private string _secondaryDNSIp2;

        /// <summary>
        /// SecondaryDNSIp3
        /// </summary>
        private string _secondaryDNSIp3;

        /// <summary>
        /// boolean variable for vchDhcpEnable
        /// </summary>
        private bool _vchDhcpEnable;

        /// <summary>
        /// string variable for VchDhcpSubnetAddr0
        /// </summary>
        private string _vchDhcpSubnetAddr0;

        /// <summary>
        /// string variable for VchDhcpSubnetAddr1
        /// </summary>
        private string _vchDhcpSubnetAddr1;

        /// <summary>
        /// string variable for VchDhcpSubnetAddr2
        /// </summary>
        private string _vchDhcpSubnetAddr2;

        /// <summary>
        /// string variable for VchDhcpSubnetAddr3
        /// </summary>
        private string _vchDhcpSubnetAddr3;

        /// <summary>
        /// string variable for VchDhcpLowIpAddr0
        /// </summary>
        private string _vchDhcpLowIpAddr0;

        /// <summary>
        /// string variable for VchDhcpLowIpAddr1
        /// </summary>
        private string _vchDhcpLowIpAddr1;

        /// <summary>
        /// string variable for VchDhcpLowIpAddr2
        /// </summary>
        private string _vchDhcpLowIpAddr2;

        /// <summary>
        /// string variable for VchDhcpLowIpAddr3
        /// </summary>
        private string _vchDhcpLowIpAddr3;

        /// <summary>
        /// string variable for VchDhcpHighIpAddr0
        /// </summary>
        private string _vchDhcpHighIpAddr0;

        /// <summary>
        /// string variable for VchDhcpHighIpAddr1
        /// </summary>
        private string _vchDhcpHighIpAddr1;

        /// <summary>
        /// string variable for VchDhcpHighIpAddr2
        /// </summary>
        private string _vchDhcpHighIpAddr2;

        /// <summary>
        /// string variable for VchDhcpHighIpAddr3
        /// </summary>
        private string _vchDhcpHighIpAddr3;

        /// <summary>
        /// VchPrimaryDNSIp0
        /// </summary>
        private string _vchPrimaryDNSIp0;

        /// <summary>
        /// VchPrimaryDNSIp1
        /// </summary>
        private string _vchPrimaryDNSIp1;

        /// <summary>
        /// VchPrimaryDNSIp2
        /// </summary>
        private string _vchPrimaryDNSIp2;

        /// <summary>
        /// VchPrimaryDNSIp3
        /// </summary>
        private string _vchPrimaryDNSIp3;

        /// <summary>
        /// VchSecondaryDNSIp0
        /// </summary>
        private string _vchSecondaryDNSIp0;

        /// <summary>
        /// VchSecondaryDNSIp1
        /// </summary>
        private string _vchSecondaryDNSIp1;

        /// <summary>
        /// VchSecondaryDNSIp2
        /// </summary>
        private string _vchSecondaryDNSIp2;

        /// <summary>
        /// VchSecondaryDNSIp3
        /// </summary>
        private string _vchSecondaryDNSIp3;

        /// <summary>
        /// ports forwarded list
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _portsForwardedList;

        /// <summary>
        /// Mac reservation list
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _macReservationDataList;
        #endregion
    }
}
