/*
 * Models one MAC reservation entry for router configuration: six MAC octets and four IP octets,
 * each stored as text. Changing an octet revalidates its whole address group in order, stopping at
 * the first octet that fails, with errors recorded per octet but shown on one shared control.
 * Joined read-only forms of both addresses exist for comparison only and are not serialized. The
 * base overrides supply the entry's label, using its Order, and raise error-detail updates through
 * the personality model.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{

    public class RouterConfigMacAddOptionModel : ChildDataElementModel
    {

        #region Constants
        /// <summary>
        /// IP octets must lie in constLow..constIPHigh, that is 0..255.
        /// </summary>
        const int constLow = 0;
        const int constIPHigh = 255;
        const int constMACLength = 2;
        #endregion //Constants

        #region Properties
        /// <summary>
        /// Octets are stored as entered so invalid text stays visible alongside its error.
        /// </summary>
        string _macAddress0;
        string _macAddress1;
        string _macAddress2;
        string _macAddress3;
        string _macAddress4;
        string _macAddress5;

        string _ipAddress0;
        string _ipAddress1;
        string _ipAddress2;
        string _ipAddress3;
        #endregion //Properties

        #region Constructor

        public RouterConfigMacAddOptionModel()
        {
            ElementName = "Router Configuration";
            SetDefaultValues();
        }

        #endregion //Constructor

        #region Data Elements

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress0
        {
            get
            {
                return _macAddress0;
            }
            set
            {
                // Validation runs only when the value actually changes. Reassigning the same text
                // does not refresh this group's errors.
                if (_macAddress0 != value)
                {
                    _macAddress0 = value;
                    ValidateMACAddress();
                }
            }
        }

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress1
        {
            get
            {
                return _macAddress1;
            }
            set
            {
                if (_macAddress1 != value)
                {
                    _macAddress1 = value;
                    ValidateMACAddress();
                }
            }
        }

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress2
        {
            get
            {
                return _macAddress2;
            }
            set
            {
                if (_macAddress2 != value)
                {
                    _macAddress2 = value;
                    ValidateMACAddress();
                }
            }
        }

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress3
        {
            get
            {
                return _macAddress3;
            }
            set
            {
                if (_macAddress3 != value)
                {
                    _macAddress3 = value;
                    ValidateMACAddress();
                }
            }
        }

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress4
        {
            get
            {
                return _macAddress4;
            }
            set
            {
                if (_macAddress4 != value)
                {
                    _macAddress4 = value;
                    ValidateMACAddress();
                }
            }
        }

        [DefaultValue("00")]
        [Field(FieldName = "MAC Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string MacAddress5
        {
            get
            {
                return _macAddress5;
            }
            set
            {
                if (_macAddress5 != value)
                {
                    _macAddress5 = value;
                    ValidateMACAddress();
                }
            }
        }

        /// <summary>
        /// Any IP octet change revalidates all four octets as a group, from octet 0 upward.
        /// </summary>
        [DefaultValue("0")]
        [Field(FieldName = "IP Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string IpAddress0
        {
            get
            {
                return _ipAddress0;
            }
            set
            {
                if (_ipAddress0 != value)
                {
                    _ipAddress0 = value;
                    ValidateIPAddress();
                }
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "IP Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string IpAddress1
        {
            get
            {
                return _ipAddress1;
            }
            set
            {
                if (_ipAddress1 != value)
                {
                    _ipAddress1 = value;
                    ValidateIPAddress();
                }
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "IP Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string IpAddress2
        {
            get
            {
                return _ipAddress2;
            }
            set
            {
                if (_ipAddress2 != value)
                {
                    _ipAddress2 = value;
                    ValidateIPAddress();
                }
            }
        }

        [DefaultValue("0")]
        [Field(FieldName = "IP Address", SupportedRadios = ErrorHandlingForRadios.ProGUIErrorHandling)]
        public string IpAddress3
        {
            get
            {
                return _ipAddress3;
            }
            set
            {
                if (_ipAddress3 != value)
                {
                    _ipAddress3 = value;
                    ValidateIPAddress();
                }
            }
        }
        #endregion //Data Elements

        #region Extracted Properties

        /// <summary>
        /// Joins the six octets with colons, so the defaults give "00:00:00:00:00:00". A null octet
        /// adds nothing, because string concatenation treats null as empty.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("MAC Address", 2)]
        public string MacAddress
        {
            get
            {
                return _macAddress0 + ":" +
                       _macAddress1 + ":" +
                       _macAddress2 + ":" +
                       _macAddress3 + ":" +
                       _macAddress4 + ":" +
                       _macAddress5;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("IP Address ", 3)]
        public string IpAddress
        {
            get
            {
                return _ipAddress0 + "." +
                       _ipAddress1 + "." +
                       _ipAddress2 + "." +
                       _ipAddress3;
            }
        }

        #endregion //Extracted Properties

        #region Validation Elements

        #region IP

        /// <summary>
        /// These check one octet alone and ignore the result, with no early stop across the group.
        /// </summary>
        public void ValidateIPAddress0()
        {
            ValidateIPAddress(_ipAddress0, "IpAddress0", "IpAddress");
        }

        public void ValidateIPAddress1()
        {
            ValidateIPAddress(_ipAddress1, "IpAddress1", "IpAddress");
        }

        public void ValidateIPAddress2()
        {
            ValidateIPAddress(_ipAddress2, "IpAddress2", "IpAddress");
        }

        public void ValidateIPAddress3()
        {
            ValidateIPAddress(_ipAddress3, "IpAddress3", "IpAddress");
        }
        /// <summary>
        /// Stops at the first flagged octet. Octets after it are not visited, so their error state
        /// stays as it was.
        /// </summary>
        public void ValidateIPAddress()
        {
            if (ValidateIPAddress(_ipAddress0, "IpAddress0", "IpAddress"))
            {
                return;
            }
            if (ValidateIPAddress(_ipAddress1, "IpAddress1", "IpAddress"))
            {
                return;
            }
            if (ValidateIPAddress(_ipAddress2, "IpAddress2", "IpAddress"))
            {
                return;
            }
            if (ValidateIPAddress(_ipAddress3, "IpAddress3", "IpAddress"))
            {
                return;
            }
        }
        /// <summary>
        /// Returns true when the octet is flagged. It returns false both for a valid octet and when
        /// no personality model is attached, in which case nothing is cleared or set.
        /// </summary>
        public bool ValidateIPAddress(string propertyValue, string propertyName, string controlName)
        {
            if (CurrentPersonalityModel != null)
            {
                // The octet's error is cleared first, so a value that now passes ends with no
                // error.
                RemoveError(propertyName, controlName, true);
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateOnlyNumerics(propertyValue))
                {
                    // The numeric rule beforehand decides which strings reach this line; one too
                    // large for an int counts as out of range.
                    int number;
                    try
                    {
                        number = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(propertyValue));
                    }
                    catch (Exception e) when (e is OverflowException || e is FormatException)
                    {
                        number = -1;
                    }
                    // For example, "255" passes, while "256" fails the upper bound and gets the
                    // "AddressValidRange" message.
                    if (number < constLow || number > constIPHigh)
                    {
                        SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName, true);
                        return true;
                    }
                }
                else
                {
                    SetDataError(propertyName, Translate.Translate("AddressValidRange").ToString(), controlName, true);
                    return true;
                }
            }
            return false;
        }

        #endregion //IP Address

        #region MAC Address

        /// <summary>
        /// Single-octet MAC checks that ignore the result and skip the group's early stop.
        /// </summary>
        public void ValidateMACAddress0()
        {
            ValidateMACAddress(_macAddress0, "MacAddress0", "MacAddress");
        }

        public void ValidateMACAddress1()
        {
            ValidateMACAddress(_macAddress1, "MacAddress1", "MacAddress");

        }

        public void ValidateMACAddress2()
        {
            ValidateMACAddress(_macAddress2, "MacAddress2", "MacAddress");

        }

        public void ValidateMACAddress3()
        {
            ValidateMACAddress(_macAddress3, "MacAddress3", "MacAddress");

        }

        public void ValidateMACAddress4()
        {
            ValidateMACAddress(_macAddress4, "MacAddress4", "MacAddress");

        }

        public void ValidateMACAddress5()
        {
            ValidateMACAddress(_macAddress5, "MacAddress5", "MacAddress");

        }

        /// <summary>
        /// Same first-failure-stops chain as for IP, across octets 0 through 5.
        /// </summary>
        public void ValidateMACAddress()
        {
            if (ValidateMACAddress(_macAddress0, "MacAddress0", "MacAddress"))
            {
                return;
            }
            if (ValidateMACAddress(_macAddress1, "MacAddress1", "MacAddress"))
            {
                return;
            }
            if (ValidateMACAddress(_macAddress2, "MacAddress2", "MacAddress"))
            {
                return;
            }
            if (ValidateMACAddress(_macAddress3, "MacAddress3", "MacAddress"))
            {
                return;
            }
            if (ValidateMACAddress(_macAddress4, "MacAddress4", "MacAddress"))
            {
                return;
            }
            if (ValidateMACAddress(_macAddress5, "MacAddress5", "MacAddress"))
            {
                return;
            }
        }
        /// <summary>
        /// Returns true when the octet is flagged. An octet must pass the hex
        /// rule, and be at least two characters after trimming, so "0" fails while "00" passes.
        /// </summary>
        public bool ValidateMACAddress(string propertyValue, string propertyName, string controlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(propertyName, controlName, true);
                if (!string.IsNullOrEmpty(propertyValue) && BRule.ValidateHexValues(propertyValue))
                {
                    if (!BRule.ValidateHexValues(propertyValue) || propertyValue.Trim().Length < 2)
                    {
                        SetDataError(propertyName, Translate.Translate("InvalidMacAddress").ToString(), controlName, true);
                        return true;
                    }
                }
                else
                {
                    SetDataError(propertyName, Translate.Translate("InvalidMacAddress").ToString(), controlName, true);
                    return true;
                }
            }
            return false;
        }
        #endregion //MAC Address Actions
        #endregion //Validation Elements

        #region Base Overrides

        /// <summary>
        /// Fields are written directly, so no validation runs. Both "00" and "0" satisfy their
        /// rules.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _macAddress0 = "00";
            _macAddress1 = "00";
            _macAddress2 = "00";
            _macAddress3 = "00";
            _macAddress4 = "00";
            _macAddress5 = "00";

            _ipAddress0 = "0";
            _ipAddress1 = "0";
            _ipAddress2 = "0";
            _ipAddress3 = "0";
        }


        /// <summary>
        /// MAC and IP are checked independently, so a flagged MAC octet does not stop the IP check.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateMACAddress();
            ValidateIPAddress();
        }

        /// <summary>
        /// Labels the entry by its Order; for example, Order 3 gives " for Mac Reservation # 3".
        /// </summary>
        public override string GetAdditionalString()
        { 
            return " for Mac Reservation # " + Order;
        }

        /// <summary>
        /// Only raises an error-details update, passing this entry and null, when a personality
        /// model is attached.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel!=null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        /// Returns this entry's own ElementName, "Router Configuration" after construction, rather
        /// than a parent's name.
        /// </summary>
        public override string GetParentName()
        {
            return ElementName;
        }
        #endregion //Base Overrides
    }
}
