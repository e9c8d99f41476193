/*
 * Holds one Wi-Fi network entry as a child element of the network configuration option: the SSID,
 * passphrase, security protocol and priority, plus the EAP-TLS certificate, key and identity
 * settings. Each validated setter stores its value and then re-runs its own validator. Each
 * validator first clears its old error, does nothing when no personality is attached, and reports
 * errors only on XL-type radios. The protocol is the pivot: the passphrase getter hides its value
 * under EAP-TLS, and the certificate, key and identity getters hide theirs under any other
 * protocol, so setting Protocol re-runs every validator that depends on it. The protocol rule also
 * reads AdvancedWifi from the parent NetworkConfigurationModel.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using static RPM2_Utilities.CommonFunctionalities;

namespace RPM2_Model
{
    /// <summary>
    /// Network configuration Model
    /// </summary>
    public class NetworkConfigModel: ChildDataElementModel
    {
        #region Private Properties

        /// <summary>
        /// Backing fields hold the raw values; several getters below mask them by protocol, so the
        /// validators read these fields directly rather than the properties.
        /// </summary>
        private string _ssid;
        private string _pass;
        private string _protocol;
        private NetworkSSIDPriorityLevels _priorityValue;
        private string _cacertname;
        private string _usercertname;
        private string _privatekeyname;
        private string _privatekeypass;
        private string _identity;

        #endregion

        #region Public Properties
        /// <summary>
        /// Network configuration Model Constructor
        /// </summary>
        public NetworkConfigModel()
        {
            ElementName = "Network Configuration";
            // SetDefaultValues writes the fields directly rather than through the setters, so no
            // validator runs during construction.
            SetDefaultValues();
        }
        /// <summary>
        /// Wi-Fi Network SSID: this field contains the name of the Wi-Fi SSID.
        /// </summary>
        [Field(FieldName = "Network (SSID)", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Network (SSID)", 3)]
        [DefaultValue("harrisradios")]
        public string Ssid
        {
            get
            {
                return _ssid;
            }

            set
            {
                _ssid = value;
                // The value is stored before validating because ValidateSsid reads _ssid, not the
                // incoming value.
                ValidateSsid();
            }
        }

        /// <summary>
        /// Wi-Fi Passphrase
        /// </summary>
        [Field(FieldName = "Network Password", SupportedRadios = ErrorHandlingForRadios.All)]
        [CompareProperty("Password", 4)]
        [DefaultValue("password")]

        public string Pass
        {
            get
            {
                string pass = _pass;
                // Under EAP-TLS the passphrase reads as empty, but _pass keeps the stored value,
                // so it reappears if the protocol is switched back.
                if (_protocol == "EAP-TLS")
                {
                    pass = "";
                }
                return pass;
            }

            set
            {
                _pass = value;
                // Store first, then validate, since ValidatePass reads _pass and _protocol.
                ValidatePass();
            }
        }

        /// <summary>
        /// Wi-Fi Security Encryption Protocol: this field is the authentication algorithm the radio
        /// is using when connecting to the Wi-Fi SSID.
        /// It can also be set to NONE if no encryption is needed.
        /// </summary>
        [CompareProperty("Encryption Type", 2)]
        [DefaultValue("WPA")]
        [Field(FieldName = "Protocol", SupportedRadios = ErrorHandlingForRadios.All)]
        public string Protocol
        {
            get
            {
                return _protocol;
            }

            set
            {
                _protocol = value;
                // Calls RaiseUpdateErrorDetails for this entry; GetAdditionalString embeds
                // Protocol, so its text changes with this value.
                ValidateAdditionalString();
                // Each validator below branches on _protocol, so all of them are re-run. For
                // example, switching from WPA to EAP-TLS on an XL radio drops the passphrase
                // checks and starts requiring a private key name.
                ValidateProtocol();
                ValidatePass();
                ValidateCACertName();
                ValidateUserCertName();
                ValidatePrivateKeyName();
                ValidatePrivateKeyPass();
                ValidateIdentity();
            }
        }

        /// <summary>
        /// Priority of the Wi-Fi network being configured.
        /// </summary>
        [CompareProperty("Priority", 5)]
        [DefaultValue("Low")]
        public NetworkSSIDPriorityLevels PriorityValue
        {
            get
            {
                return _priorityValue;
            }

            set
            {
                // No validation or dependent rule is tied to the priority.
                _priorityValue = value;
            }
        }

        /// <summary>
        /// Certificate Authentication file, server certificate.
        /// </summary>
        [CompareProperty("CA Certificate File Name", 6)]
        [DefaultValue("ca.pem")]
        [Field(FieldName = "CA Certificate File Name", SupportedRadios = ErrorHandlingForRadios.All)]
        public string CACertName
        {
            get
            {
                string cacertName = "";
                // Each EAP-TLS-only field reads as empty under any other protocol, while its
                // stored value is kept; this matches the validators, which check these fields only
                // under EAP-TLS.
                if (_protocol == "EAP-TLS")
                {
                    cacertName = _cacertname;
                }
                return cacertName;
            }

            set
            {
                // Null is turned into an empty string, so this setter never stores null; the other
                // EAP-TLS setters follow the same pattern.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                    
                }
                _cacertname = value;
                ValidateCACertName();
            }
        }

        /// <summary>
        /// "User private cert file".
        /// </summary>
        [CompareProperty("User Certificate File Name", 7)]
        [DefaultValue("user.pem")]
        [Field(FieldName = "User Certificate File Name", SupportedRadios = ErrorHandlingForRadios.All)]
        public string UserCertName
        {
            get
            {
                string usercertName = "";
                if (_protocol == "EAP-TLS")
                {
                    usercertName = _usercertname;
                }
                return usercertName;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                _usercertname = value;
                ValidateUserCertName();
            }
        }

        /// <summary>
        /// "User private key file name".
        /// </summary>
        [CompareProperty("Private Key Name", 8)]
        [DefaultValue("user.prv")]
        [Field(FieldName = "Private Key Name", SupportedRadios = ErrorHandlingForRadios.All)]
        public string PrivateKeyName
        {
            get
            {
                string privatekeyName = "";
                if (_protocol == "EAP-TLS")
                {
                    privatekeyName = _privatekeyname;
                }
                return privatekeyName;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                _privatekeyname = value;
                ValidatePrivateKeyName();

            }
        }

        /// <summary>
        /// "User private key passphrase".
        /// </summary>
        [CompareProperty("Private Key Password", 9)]
        [DefaultValue("")]
        [Field(FieldName = "Private Key Password", SupportedRadios = ErrorHandlingForRadios.All)]
        public string PrivateKeyPassword
        {
            get
            {
                string privatekeypass = "";
                if (_protocol == "EAP-TLS")
                {
                    privatekeypass = _privatekeypass;
                }
                return privatekeypass;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                _privatekeypass = value;
                ValidatePrivateKeyPass();
            }
        }

        /// <summary>
        /// "User identity".
        /// </summary>
        [CompareProperty("Identity", 10)]
        [DefaultValue("")]
        [Field(FieldName = "Identity", SupportedRadios = ErrorHandlingForRadios.All)]
        public string Identity
        {
            get
            {
                string identity = "";
                if (_protocol == "EAP-TLS")
                {
                    identity = _identity;
                }
                return identity;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                _identity = value;
                ValidateIdentity();

            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set the default values for the properties.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Fields are written directly, so no validator runs and no errors are touched here;
            // RunBusinessRule re-checks them afterwards.
            base.SetDefaultValues();
            _ssid = "harrisradios";
            _pass = "password";
            _protocol = "WPA";
            _priorityValue = NetworkSSIDPriorityLevels.Low;
            _cacertname = "ca.pem";
            _usercertname = "user.pem";
            _privatekeyname = "user.prv";
            _privatekeypass = "";
            _identity = "";
        }
        /// <summary>
        /// Validates the Protocol
        /// </summary>
        public void ValidateProtocol()
        {
            // Without a personality there is no radio type to test, so the validator leaves the
            // error state unchanged.
            if (CurrentPersonalityModel != null)
            {
                // The previous error is cleared first so that a corrected value stops showing it;
                // each validator in this class follows this order.
                RemoveError("Protocol");

                // The error needs three conditions together: EAP-TLS, an XL-type radio, and a
                // network configuration option whose AdvancedWifi is false. If GetOption returns
                // null, no error is set. On XL-mobile radios AdvancedWifi always reads true, so
                // this error does not appear there.
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    NetworkConfigurationModel networkConfigurationModel = CurrentPersonalityModel.GetOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
                    if ((networkConfigurationModel != null) && !networkConfigurationModel.AdvancedWifi)
                        SetDataError("Protocol", (Translate.Translate("AdvancedWifiNeeded")).ToString(), "Protocol");
                }
            }
        }

        /// <summary>
        /// Validates Ssid
        /// </summary>
        public void ValidateSsid()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Ssid");
                // SSID checks apply only to XL-type radios. The else-if chain reports at most one
                // error, checked in this order: empty, unsupported language, then an ampersand.
                // For example, a value containing "&" that passes the language check gets
                // SsidChErr.
                if (IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if ((_ssid == null) || (_ssid == ""))
                        SetDataError("Ssid", (Translate.Translate("SsidEmp")).ToString(), "Ssid");
                    else if (!IsInSupportedLanguage(_ssid))
                        SetDataError("Ssid", (Translate.Translate("ToCheckLanguage")).ToString(), "Ssid");
                    else if (_ssid.Contains("&"))
                        SetDataError("Ssid", (Translate.Translate("SsidChErr")).ToString(), "Ssid");
                }
            }
        }

        /// <summary>
        /// Validates the Pass
        /// </summary>
        public void ValidatePass()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Pass");
                // Passphrase checks are skipped under EAP-TLS, in line with the getter that hides
                // the passphrase.
                if ((_protocol != "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // A missing passphrase is an error only when the protocol is not NONE.
                    if (string.IsNullOrEmpty(_pass) && (_protocol != "NONE"))
                        SetDataError("Pass", (Translate.Translate("NetworkPass")).ToString(), "Pass");
                    else if (!IsInSupportedLanguage(_pass))
                        SetDataError("Pass", (Translate.Translate("ToCheckLanguage")).ToString(), "Pass");
                    else if (!string.IsNullOrEmpty(_pass))
                    {

                        // Length must be between 8 and 63 characters inclusive: 7 or 64 characters
                        // fail, while 8 and 63 pass. The same NetworkPass message is used as for a
                        // missing passphrase.
                        if (_pass.Length > 63 || _pass.Length < 8)
                        {
                            SetDataError("Pass", string.Format(Translate.Translate("NetworkPass").ToString()), "Pass");
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Validates CACertName
        /// </summary>
        public void ValidateCACertName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("CACertName");
                // The certificate name has only a supported-language check; unlike
                // ValidatePrivateKeyName, there is no emptiness check.
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!IsInSupportedLanguage(_cacertname))
                        SetDataError("CACertName", (Translate.Translate("ToCheckLanguage")).ToString(), "CACertName");
                }
            }
        }

        /// <summary>
        /// Validates UserCertName
        /// </summary>
        public void ValidateUserCertName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("UserCertName");
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!IsInSupportedLanguage(_usercertname))
                        SetDataError("UserCertName", (Translate.Translate("ToCheckLanguage")).ToString(), "UserCertName");
                }
            }
        }

        /// <summary>
        /// Validates PrivateKeyName
        /// </summary>
        public void ValidatePrivateKeyName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PrivateKeyName");
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // The private key name is the one EAP-TLS field that must be non-empty on XL
                    // radios; the language check runs only when it is present.
                    if (string.IsNullOrEmpty(_privatekeyname))
                        SetDataError("PrivateKeyName", (Translate.Translate("PrivateKeyNeeded")).ToString(), "PrivateKeyName");
                    else if (!IsInSupportedLanguage(_privatekeyname))
                        SetDataError("PrivateKeyName", (Translate.Translate("ToCheckLanguage")).ToString(), "PrivateKeyName");
                }
            }
        }

        /// <summary>
        /// Validates PrivateKeyPass
        /// </summary>
        public void ValidatePrivateKeyPass()
        {
            if (CurrentPersonalityModel != null)
            {
                // The error key is the property name PrivateKeyPassword, which matches the key
                // SetDataError uses below.
                RemoveError("PrivateKeyPassword");
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!IsInSupportedLanguage(_privatekeypass))
                        SetDataError("PrivateKeyPassword", (Translate.Translate("ToCheckLanguage")).ToString(), "PrivateKeyPassword");
                }
            }
        }
        /// <summary>
        /// Validates Identity
        /// </summary>
        public void ValidateIdentity()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Identity");
                if ((_protocol == "EAP-TLS") && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!IsInSupportedLanguage(_identity))
                        SetDataError("Identity", (Translate.Translate("ToCheckLanguage")).ToString(), "Identity");
                }
            }
        }

        /// <summary>
        /// Business rules for network config tab
        /// </summary>

        public override void RunBusinessRule()
        {
            // Runs every validator of this entry. The parent's AdvancedWifi setter calls this so
            // that the protocol rule is re-evaluated.
            base.RunBusinessRule();
            ValidateProtocol();
            ValidateSsid();
            ValidatePass();
            ValidateCACertName();
            ValidateUserCertName();
            ValidatePrivateKeyName();
            ValidatePrivateKeyPass();
            ValidateIdentity();
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Re-checks the protocol rule, whose outcome depends on whether the new radio is XL-type.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            ValidateProtocol();
        }

        /// <summary>
        /// Returns the additional string for Decorator header content
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            // Example: protocol WPA and Order 2 give " for WPA #2". This reads the Protocol
            // getter, so the text follows every change of Protocol.
            return " for " + Protocol + " #" + Order;
        }
        #endregion

        /// <summary>
        /// Invoked from the Protocol setter before the validators run; it does nothing while no
        /// personality is attached.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
