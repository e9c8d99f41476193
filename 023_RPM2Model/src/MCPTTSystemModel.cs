/*
 * Holds MCPTT system settings: provider, network selection, man-down, auto-registration and
 * optional authentication username, domain and password. Setters revalidate their field, and
 * turning auto-registration on erases the stored username and password. During business rules the
 * auto-register flag is first recomputed from the credentials, then username, domain, password and
 * provider are checked. Each check clears its field's error first and does nothing until a
 * personality model is attached.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using System.Yaml.Serialization;


namespace RPM2_Model
{
    public class MCPTTSystemModel : SystemModel
    {
        private string _authUsername;
        private string _authDomain;
        private string _authPassword;
        private bool _enableMandown;
        private string _selectedNetworkSelection;
        private MCPTTProviderType _provider;
        private bool _autoRegister;
        /// <summary>
        /// Upper bound on the trimmed length of username, domain and password: 64 characters fails,
        /// 63 passes.
        /// </summary>
        const int MAX_VALUE = 63;

        public MCPTTSystemModel()
        {
            // The constructor applies defaults, so a new system starts with the GENERIC provider,
            // auto-registration on and empty credentials.
            ElementName = "MCPTT System";
            Type = ModelSystemType.MCPTTSYS;
            SetDefaultValues();
        }

        #region Properties

        [CompareProperty("Enable Mandown", 16)]
        [DefaultValue(true)]
        public bool EnableMandown
        {
            get
            {
                return _enableMandown;
            }
            set
            {
                _enableMandown = value;
            }
        }

        [CompareProperty("Auto Register", 17)]
        [DefaultValue(true)]
        public bool AutoRegister
        {
            get
            {
                return _autoRegister;
            }
            set
            {
                _autoRegister = value;
                // Turning auto-registration on erases both credentials. Turning it off keeps
                // whatever is stored, and the following username check then requires a non-empty
                // username.
                if (_autoRegister)
                {
                    _authUsername = string.Empty;
                    _authPassword = string.Empty;
                }
                // Re-checked here because whether a username is required depends on this flag.
                ValidateUsername();
            }
        }

        [CompareProperty("Network Selection", 15)]
        [Field(FieldName = "Network Selection", SupportedRadios = ErrorHandlingForRadios.ALLRADIOTYPES)]
        [DefaultValue("LTE")]
        public string SelectedNetworkSelection
        {
            get
            {
                return _selectedNetworkSelection;
            }
            set
            {
                _selectedNetworkSelection = value;
            }
        }

        [CompareProperty("Provider", 14)]
        [Field(FieldName = "Provider", SupportedRadios = ErrorHandlingForRadios.ALLRADIOTYPES)]
        public MCPTTProviderType MCPTTProvider
        {
            get
            {
                return _provider;
            }
            set
            {
                _provider = value;
                ValidateProvider();
            }
        }

        [CompareProperty("AuthUsername", 11)]
        [Field(FieldName = "AuthUsername", SupportedRadios = ErrorHandlingForRadios.ALLRADIOTYPES)]
        [DefaultValue("")]
        public string AuthUsername
        {
            get
            {
                return _authUsername;
            }
            set
            {
                _authUsername = value;
                ValidateUsername();
            }
        }

        [CompareProperty("AuthDomain", 12)]
        [Field(FieldName = "AuthDomain", SupportedRadios = ErrorHandlingForRadios.ALLRADIOTYPES)]
        [DefaultValue("")]
        public string AuthDomain
        {
            get
            {
                return _authDomain;
            }
            set
            {
                _authDomain = value;
                ValidateDomain();
            }
        }

        [CompareProperty("AuthPassword", 13)]
        [Field(FieldName = "AuthPassword", SupportedRadios = ErrorHandlingForRadios.ALLRADIOTYPES)]
        [DefaultValue("")]
        public string AuthPassword
        {
            get
            {
                return _authPassword;
            }
            set
            {
                _authPassword = value;
                // Changing the password does not touch _autoRegister; ValidateAutoRegister
                // recomputes it only during RunBusinessRule.
                ValidatePassword();
            }
        }
        #endregion

        #region Methods
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _authUsername = string.Empty;
            _authDomain = string.Empty;
            _authPassword = string.Empty;
            // Network selection starts from the translated "MCPTTLTE" text rather than a fixed
            // literal.
            _selectedNetworkSelection = Translate.Translate("MCPTTLTE").ToString();
            _enableMandown = true;
            _provider = MCPTTProviderType.GENERIC;
            // The provider was just set to GENERIC, so auto-registration always starts on.
            _autoRegister = (_provider == MCPTTProviderType.GENERIC) ? true : false;
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Must run first, because the username check reads _autoRegister, which this
            // recomputes. Example: an empty username with password "x" makes auto-register false,
            // so ValidateUsername then reports the missing username.
            ValidateAutoRegister();
            ValidateUsername();
            ValidateDomain();
            ValidatePassword();
            ValidateProvider();
        }

        public override void ActionOnRadioChange()
        {
            // Adds nothing to the base radio-change handling.
            base.ActionOnRadioChange();
        }
        #endregion

        #region Private Methods

        private void ValidateAutoRegister()
        {
            // Overrides the stored flag: it is true only when both username and password are null
            // or empty. The domain is ignored.
            if (string.IsNullOrEmpty(_authUsername) && string.IsNullOrEmpty(_authPassword))
            {
                _autoRegister = true;
            }
            else
            {
                _autoRegister = false;
            }
        }

        private void ValidateUsername()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthUsername", "");
                // With auto-registration on, no username error is set at all.
                if (!(_autoRegister))
                {
                    string valueTxt;
                    // Checks stop at the first failure, in this order: empty after trimming,
                    // longer than MAX_VALUE, unsupported language. For example, "   " fails as
                    // empty.
                    valueTxt = _authUsername.Trim();
                    if (string.IsNullOrEmpty(valueTxt))
                    {
                        SetDataError("AuthUsername", Translate.Translate("MCPTTFieldValidation").ToString(), "txtAuthUsername");
                        return;
                    }

                    if (valueTxt.Length > MAX_VALUE)
                    {
                        SetDataError("AuthUsername", Translate.Translate("MCPTTMaxLenErrMsg").ToString(), "txtAuthUsername");
                        return;
                    }

                    if (!CommonFunctionalities.IsInSupportedLanguage(valueTxt))
                    {
                        SetDataError("AuthUsername", Translate.Translate("ToCheckLanguage").ToString(), "txtAuthUsername");
                    }
                }
            }
        }

        private void ValidateDomain()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthDomain", "");
                string ValueTxt;
                ValueTxt = _authDomain.Trim();
                // The domain is optional: empty or whitespace-only passes. Otherwise length and
                // then language are checked, stopping at the first failure.
                if (!string.IsNullOrEmpty(ValueTxt))
                {
                    if (ValueTxt.Length > MAX_VALUE)
                    {
                        SetDataError("AuthDomain", Translate.Translate("MCPTTMaxLenErrMsg").ToString(), "txtAuthDomain");
                        return;
                    }

                    if (!CommonFunctionalities.IsInSupportedLanguage(ValueTxt))
                    {
                        SetDataError("AuthDomain", Translate.Translate("ToCheckLanguage").ToString(), "txtAuthDomain");
                    }
                }
            }
        }

        private void ValidatePassword()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthPassword", "");
                string ValueTxt;
                ValueTxt = _authPassword.Trim();
                // Same rules as the domain: optional, then trimmed length and language are
                // checked.
                if (!string.IsNullOrEmpty(ValueTxt))
                {
                    if (ValueTxt.Length > MAX_VALUE)
                    {
                        SetDataError("AuthPassword", Translate.Translate("MCPTTMaxLenErrMsg").ToString(), "txtAuthPassword");
                        return;
                    }
                    if (!CommonFunctionalities.IsInSupportedLanguage(ValueTxt))
                    {
                        SetDataError("AuthPassword", Translate.Translate("ToCheckLanguage").ToString(), "txtAuthPassword");
                    }
                }
            }
        }

        private void ValidateProvider()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MCPTTProvider", "");
                // Only NONE is rejected; every other provider value passes.
                if (_provider == MCPTTProviderType.NONE)
                {
                    SetDataError("MCPTTProvider", Translate.Translate("MCPTTProviderErr").ToString(), "cmbProvider");
                }
            }
        }
        #endregion
    }
}
