/*
 * Holds the settings of one APN entry and checks them as they change. Each property setter stores
 * its value and then runs the matching Validate method, which clears that field's error and, for
 * XL-type radios, may set it again with a translated message. Every validator does nothing while
 * CurrentPersonalityModel is null. RunBusinessRule runs all five validators together, and
 * GetAdditionalString adds the entry's Order to the error text.
 */
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;

namespace RPM2_Model
{
    public class APNConfigurationModel : ChildDataElementModel
    {
        private string _apnName;
        private string _selectedApnIpType;
        private bool _apnEnabled;
        private string _externalVlanId;
        private string _selectedAuthType;
        private string _authName;
        private string _authPassword;
        private string _authHostName;
        /// <summary>
        /// Calls SetDefaultValues, which writes backing fields and not properties, so no validator
        /// runs while the object is built.
        /// </summary>
        public APNConfigurationModel()
        {
            ElementName = "Network Configuration";
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
			base.SetDefaultValues();
        // These assignments skip the property setters, so no validator runs and no error is set or
        // cleared here; RunBusinessRule or a later property set is needed to check them.
        _apnName = "";
            _selectedApnIpType = "IP";
            _apnEnabled = false;
            _externalVlanId = "0";
            _selectedAuthType = "";
            // The auth fields start as a single space, which is not empty, but it trims to empty,
            // so the auth validators skip the language check for these defaults.
            _authName = " ";
            _authPassword = " ";
            _authHostName = " ";
        }

        [Field(FieldName = "APN Name", SupportedRadios = ErrorHandlingForRadios.SW_AND_XTLWithoutWifi)]
        [CompareProperty("APN Name", 17)]
        [DefaultValue("")]
        public string ApnName
        {
            get { return _apnName; }
            // The value is stored before validation because ValidateApnNmae reads the field and
            // may rewrite it, so a getter can return an uppercased value; for example "internet"
            // reads back as "INTERNET".
            set { _apnName = value;ValidateApnNmae();}
        }

        [CompareProperty("APN Type", 19)]
        [DefaultValue("IP")]
        public string selectedApnIpType
        {
            get { return _selectedApnIpType; }
            set { _selectedApnIpType = value; }
        }

        [CompareProperty("APN Enabled", 20)]
        [DefaultValue(false)]
        public bool ApnEnabled
        {
            get { return _apnEnabled; }
            set { _apnEnabled = value; }
        }

        [Field(FieldName = "ExternalVlanId", SupportedRadios = ErrorHandlingForRadios.SW_AND_XTLWithoutWifi)]
        [CompareProperty("External VLAN Id", 21)]
        [DefaultValue("0")] 
        public string ExternalVlanId
        {
            get { return _externalVlanId; }
            set { _externalVlanId = value; ValidateExternalVlanId(); }
        }
        [CompareProperty("Authentication Type", 23)]
        [DefaultValue("")]
        public string SelectedAuthType
        {
            get { return _selectedAuthType; }
            set { _selectedAuthType = value; }
        }

        [Field(FieldName = "Authentication Name")]
        [CompareProperty("Authentication Name", 24)]        
        [DefaultValue("")]
        public string AuthName
        {
            get { return _authName; }
            set { _authName = value; ValidateAuthName(); }
        }

        [Field(FieldName = "Authenticate Password", SupportedRadios = ErrorHandlingForRadios.SW_AND_XTLWithoutWifi)]
        [CompareProperty("Authentication Password", 25)]
        [DefaultValue("")]
        public string AuthPassword
        {
            get { return _authPassword; }
            set { _authPassword = value; ValidaAuthPassword(); }
        }
        [Field(FieldName = "Authenticate Host Name", SupportedRadios = ErrorHandlingForRadios.SW_AND_XTLWithoutWifi)]
        [CompareProperty("Authentication Host Name", 26)]
        [DefaultValue("")]
        public string AuthHostName
        {
            get { return _authHostName; }
            set { _authHostName = value; ValidateAuthHostName(); }
        }
        /// <summary>
        /// Checks only XL-type radios, with an upper limit of 1005. Any non-empty value that is not
        /// a number also sets the range error.
        /// </summary>
        public void ValidateExternalVlanId()
        {
            if (CurrentPersonalityModel != null && CurrentPersonalityModel!=null)
            {
                // The old error is cleared before the empty check, so clearing the field also
                // removes a range error left by an earlier value.
                RemoveError("ExternalVlanId");
                if (string.IsNullOrEmpty(_externalVlanId))
                    return;

                if (CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType)) && !string.IsNullOrEmpty(_externalVlanId))
                {
                    int vlanId;
                    // For example, "1005" passes, while "1006", "abc" and "99999999999" fail; the
                    // last is too large for int, so TryParse returns false. For radios that are
                    // not XL type, no check is made at all.
                    if (!int.TryParse(_externalVlanId, out vlanId) || vlanId > 1005)
                        SetDataError("ExternalVlanId", Translate.Translate("APNExtVLANRange").ToString(), "APNConfigGrid");
                }
            }
        }
        public void ValidateAuthName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthName");
                // An error needs all of these: an XL-type radio, a non-null value with some
                // non-whitespace text, and IsInSupportedLanguage returning false. A null or
                // whitespace-only name never gets an error.
                if (CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType)) && _authName != null &&
                        !string.IsNullOrEmpty(_authName.Trim()) && !CommonFunctionalities.IsInSupportedLanguage(_authName))
                    SetDataError("AuthName", Translate.Translate("ToCheckLanguage").ToString(), "AuthName");

            }
        }
        public void ValidaAuthPassword()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthPassword");
                if (CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType)) && _authPassword != null &&
                        !string.IsNullOrEmpty(_authPassword.Trim()) && !CommonFunctionalities.IsInSupportedLanguage(_authPassword))
                    SetDataError("AuthPassword", Translate.Translate("ToCheckLanguage").ToString(), "AuthPassword");

            }
        }
        public void ValidateAuthHostName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AuthHostName");
                if (CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType)) && _authHostName != null &&
                        !string.IsNullOrEmpty(_authHostName.Trim()) && !CommonFunctionalities.IsInSupportedLanguage(_authHostName))
                    SetDataError("AuthHostName", Translate.Translate("ToCheckLanguage").ToString(), "AuthHostName");
            }
        }
        public void ValidateApnNmae()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ApnName");
                // The name is rewritten in place: null becomes "", and any other value is
                // uppercased, for example "web.apn" becomes "WEB.APN". The later checks see the
                // uppercased text.
                _apnName = _apnName == null ? "" : _apnName.ToUpper();

                if (CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType)) && !CommonFunctionalities.IsInSupportedLanguage(_apnName))
                {
                    SetDataError("ApnName", Translate.Translate("ToCheckLanguage").ToString(), "APNConfigGrid");
                }

                // Unlike the language check above, this check applies to every radio type. After
                // the rewrite above, a null name has become "", so it is caught here too.
                if (_apnName == "" || _apnName == null)
                {
                    SetDataError("ApnName", Translate.Translate("APNNameEmptyErr").ToString(), "APNConfigGrid");
                }
            }
        }
        /// <summary>
        /// The base rules run first. ValidateApnNmae runs last, and it may also uppercase the
        /// stored name.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateExternalVlanId();
            ValidateAuthName();
            ValidaAuthPassword();
            ValidateAuthHostName();
            ValidateApnNmae();
        }

        public override string GetParentName()
        {
            return ElementName;
        }

        public override string GetAdditionalString()
        {
            // Adds the entry's Order to the text, for example "for APN #3" when Order is 3.
            return "for APN #"+Order;
        }
    }
}
