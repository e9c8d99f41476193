/*
 * Holds one BeOn system's settings: a home unit ID, a password, a keystore choice, two LAS
 * addresses, GPS reporting intervals and links to a P25 trunk system, an individual call set and a
 * P25 network. Each checked setter stores its backing field and then runs a validator. That
 * validator removes the property's data error and sets it again if the value is still bad, and it
 * does nothing while CurrentPersonalityModel is null. Each linked object is held both as a
 * reference and as an integer RefID. Setting the object derives the RefID, while setting the RefID
 * or calling AssignReferenceOnID looks the object up in the personality's lists. Validators drop
 * any link whose target has left those lists, and RunBusinessRule reruns every check at once.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Convert = System.Convert;

namespace RPM2_Model
{
    /// <summary>
    /// A system element whose checks report through RemoveError and SetDataError, keyed by property
    /// name and paired with the name of the control that shows the message.
    /// </summary>
    public class BeOnSystemModel : SystemModel
    {
        /// <summary>
        /// Linked trunk system and its RefID. The setter of either one keeps the other in step, so
        /// a maintainer should set one of the pair and not both fields directly.
        /// </summary>
        private P25TrunkSystemModel _selectedTrunkSystem = null;
        private int _selectedTrunkSystemRef = 0;

        private string _password;
        private int _keystoreIndex;

        private string _homeIdUnitID;
        private string _lAS1IPAddr0;
        private string _lAS1IPAddr1;
        private string _lAS1IPAddr2;
        private string _lAS1IPAddr3;
        private string _lAS1Port;
        private string _lAS2IPAddr0;
        private string _lAS2IPAddr1;
        private string _lAS2IPAddr2;
        private string _lAS2IPAddr3;
        private string _lAS2Port;

        /// <summary>
        /// Individual call set link, resolved against CurrentPersonalityModel.SetList by RefID.
        /// </summary>
        private IndividualCallSetModel _iCallSet = null;
        private int _iCallSetRef = 0;

        /// <summary>
        /// Home network link, resolved against CurrentPersonalityModel.GetNetworks() by RefID.
        /// </summary>
        private P25NetworkModel _p25Wan = null;
        private int _p25WanRef = 0;
        private string _selectedNetworkSelection;
        private string _minuteMaxTimeInterval;
        private string _secondMinTimeInterval;
        private string _selectedMileFeet;
        private string _minuteFrequency;
        private string _secondFrequency;
        private bool _enableMandown;
        private bool _enableAPLSP;

        /// <summary>
        /// Keystore entry currently attached. ValidateKeystore copies its Index back into
        /// _keystoreIndex, so the index follows the entry if the list is reordered.
        /// </summary>
        KeystoreEntryModel _keystoreEntry = null;

        private const int PASSWORD_MIN = 1;
        /// <summary>
        /// Upper bound on the trimmed password length that ValidatePassword checks; a 64-character
        /// password is rejected and a 63-character one is accepted.
        /// </summary>
        private const int PASSWORD_MAX = 63;

        public BeOnSystemModel()
        {
            ElementName = "BeOn System";
            Type = ModelSystemType.BEONSYS;
            // Fields are filled directly, so no validator runs during construction. The validators
            // would return at once anyway, because no personality is attached yet.
            SetDefaultValues();
        }

        [CompareProperty("Home Unit ID", 4, false, "", "", false)]
        [Field(FieldName = "Home Unit ID",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("1")]
        public string HomeIdUnitID
        {
            get
            {
                return _homeIdUnitID;
            }
            set
            {
                // An empty or null ID is flagged by ValidateHomeIdUnitID just like an out-of-range
                // one, so the field may not be left blank.
                _homeIdUnitID = value;
                ValidateHomeIdUnitID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Value)]
        [Field(FieldName = "Selected Trunk System",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [CompareProperty("P25 Trunked System", 5, true, "Name", "", false)]
        public P25TrunkSystemModel SelectedTrunkSystem
        {
            get { return _selectedTrunkSystem; }
            set
            {
                // Order matters here. RegisterEvent must see the old object before the field is
                // overwritten, and the RefID is derived before validation. The validation step may
                // still clear the field if the new object is not in SystemsList.
                RegisterEvent(value, _selectedTrunkSystem, ValidateSelectedTrunkSystem);
                _selectedTrunkSystem = value;
                AssignRefIdOnTrunkSystem();
                ValidateSelectedTrunkSystem();
            }
        }

        public int SelectedTrunkSystemRef
        {
            get { return _selectedTrunkSystemRef; }
            set
            {
                // With a personality attached, the matching system is looked up at once. Without
                // one, only the number is stored, and AssignReferenceOnID resolves it later.
                _selectedTrunkSystemRef = value;
                AssignTrunkSystemOnRefID();
            }
        }

        [CompareProperty("Password", 6,false,"","",false)]
        [Field(FieldName = "Password",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("")]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                // A blank or whitespace-only password is accepted. Only non-blank text is checked
                // for length and language.
                _password = value;
                ValidatePassword();
            }
        }

        [CompareProperty("Keystore Index", 7, false, "", "", false)]
        [Field(FieldName = "KeystoreIndex",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue(0)]
        public int KeystoreIndex
        {
            get
            {
                // Reading the property repairs an over-large stored index. Any value above
                // P25OTAROptionsModel.MaximumKeystoreIndex is written back as 0, and
                // ValidateKeystore reads through this getter, so it sees the repaired value.
                if (this._keystoreIndex > P25OTAROptionsModel.MaximumKeystoreIndex)
                {
                    _keystoreIndex = 0;
                }
                return _keystoreIndex;
            }
            // An index of 0 or above that is inside the keystore list attaches that entry and
            // re-subscribes to it. An index below 0 detaches the current entry. An index past the
            // end of the list keeps whatever entry is attached, and ValidateKeystore then settles
            // it.
            set
            {
                _keystoreIndex = value;
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.Keystore != null &&
                    CurrentPersonalityModel.Keystore.KeystoreList.Count > value && value >= 0)
                {
                    var data = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[value];
                    RegisterEvent(data, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = data;
                }
                else if (value < 0)
                {
                    if (_keystoreEntry != null)
                    {
                        RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                    }
                    _keystoreEntry = null;
                }
                ValidateKeystore();
            }
        }

        /// <summary>
        /// The compare label numbers the octets from 1, while the property and field names number
        /// them from 0. Each of the four octets is stored and range-checked separately.
        /// </summary>
        [CompareProperty("LAS1 IP Address 1", 21, false, "", "", false)]
        [Field(FieldName = "LAS1 IP Address 0",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS1IPAddr0
        {
            get
            {
                return _lAS1IPAddr0;
            }
            set
            {
                // The octet is stored even when invalid; the error is only recorded for display.
                _lAS1IPAddr0 = value;
                ValidateLAS1IPAddr0();
            }
        }

        [CompareProperty("LAS1 IP Address 2", 22, false, "", "", false)]
        [Field(FieldName = "LAS1 IP Address 1",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS1IPAddr1
        {
            get
            {
                return _lAS1IPAddr1;
            }
            set
            {
                _lAS1IPAddr1 = value;
                ValidateLAS1IPAddr1();
            }
        }

        [CompareProperty("LAS1 IP Address 3", 23, false, "", "", false)]
        [Field(FieldName = "LAS1 IP Address 2",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS1IPAddr2
        {
            get
            {
                return _lAS1IPAddr2;
            }
            set
            {
                _lAS1IPAddr2 = value;
                ValidateLAS1IPAddr2();
            }
        }

        [CompareProperty("LAS1 IP Address 4", 24, false, "", "", false)]
        [Field(FieldName = "LAS1 IP Address 3",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS1IPAddr3
        {
            get
            {
                return _lAS1IPAddr3;
            }
            set
            {
                _lAS1IPAddr3 = value;
                ValidateLAS1IPAddr3();
            }
        }

        [CompareProperty("LAS1 Port", 25, false, "", "", false)]
        [Field(FieldName = "LAS1 Port",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS1Port
        {
            get
            {
                return _lAS1Port;
            }
            set
            {
                // The port text is stored unparsed, and ValidateLAS1Port decides whether it fits
                // the UDP range.
                _lAS1Port = value;
                ValidateLAS1Port();
            }
        }

        [CompareProperty("LAS2 IP Address 1", 26, false, "", "", false)]
        [Field(FieldName = "LAS2 IP Address 0",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS2IPAddr0
        {
            get
            {
                return _lAS2IPAddr0;
            }
            set
            {
                // The LAS2 octets follow the same rules as LAS1, but each reports under its own
                // property and control names.
                _lAS2IPAddr0 = value;
                ValidateLAS2IPAddr0();
            }
        }

        [CompareProperty("LAS2 IP Address 2", 27, false, "", "", false)]
        [Field(FieldName = "LAS2 IP Address 1",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS2IPAddr1
        {
            get
            {
                return _lAS2IPAddr1;
            }
            set
            {
                _lAS2IPAddr1 = value;
                ValidateLAS2IPAddr1();
            }
        }

        [CompareProperty("LAS2 IP Address 3", 28, false, "", "", false)]
        [Field(FieldName = "LAS2 IP Address 2",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS2IPAddr2
        {
            get
            {
                return _lAS2IPAddr2;
            }
            set
            {
                _lAS2IPAddr2 = value;
                ValidateLAS2IPAddr2();
            }
        }

        [CompareProperty("LAS2 IP Address 4", 29, false, "", "", false)]
        [Field(FieldName = "LAS2 IP Address 3",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS2IPAddr3
        {
            get
            {
                return _lAS2IPAddr3;
            }
            set
            {
                _lAS2IPAddr3 = value;
                ValidateLAS2IPAddr3();
            }
        }

        [CompareProperty("LAS2 Port", 30, false, "", "", false)]
        [Field(FieldName = "LAS2 Port",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string LAS2Port
        {
            get
            {
                return _lAS2Port;
            }
            set
            {
                _lAS2Port = value;
                ValidateLAS2Port();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Value)]
        [Field(FieldName = "Individual Call Set",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [CompareProperty("Individual Call Set", 31, true, "Name", "", false)]
        public IndividualCallSetModel ICallSet
        {
            get
            {
                return _iCallSet;
            }
            set
            {
                // Same order as SelectedTrunkSystem: swap the registration, store the object,
                // derive ICallSetRef, then let ValidateICallSet drop the object if SetList does
                // not hold it.
                RegisterEvent(value, _iCallSet, ValidateICallSet);
                _iCallSet = value;
                AssignRefIdOnICallSet();
                ValidateICallSet();
            }
        }

        public int ICallSetRef
        {
            get { return _iCallSetRef; }
            set
            {
                // Resolving by RefID only happens when a personality is attached. Otherwise
                // AssignReferenceOnID must be called later to fill _iCallSet.
                _iCallSetRef = value;
                AssignICallSetOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Value)]
        [Field(FieldName = "Home WA Network",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [CompareProperty("Home WA Network", 32, true, "Name", "", false)]
        public P25NetworkModel P25Wan
        {
            get
            {
                return _p25Wan;
            }
            set
            {
                // Same order as SelectedTrunkSystem: swap the registration, store the object,
                // derive P25WanRef, then validate it against the personality's networks.
                RegisterEvent(value, _p25Wan, ValidateP25Wan);
                _p25Wan = value;
                AssignRefIdOnP25Wan();
                ValidateP25Wan();
            }
        }

        public int P25WanRef
        {
            get
            {
                return _p25WanRef;
            }
            set
            {
                // The lookup also clears both the network and this RefID when the personality has
                // no P25WAN list; see AssignP25WanOnRefID.
                _p25WanRef = value;
                AssignP25WanOnRefID();
            }
        }

        [CompareProperty("Network Selection", 33, false, "", "", false)]
        [Field(FieldName = "Network Selection",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("LTE")]
        public string SelectedNetworkSelection
        {
            get { return _selectedNetworkSelection; }
            // There is no check on this value. SetDefaultValues fills it with the translated
            // BeOnLTE text rather than the DefaultValue string.
            set { _selectedNetworkSelection = value; }
        }

        [CompareProperty("GPS Settings Time Interval (mins)", 34, false, "", "", false)]
        [Field(FieldName = "MinuteMaxTimeInterval",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string MinuteMaxTimeInterval
        {
            get { return _minuteMaxTimeInterval; }
            set
            {
                // Changing either interval part reruns the combined interval check, and that check
                // in turn rechecks the update frequency against the new interval.
                _minuteMaxTimeInterval = value;
                ValidateTimeInterval();
            }
        }

        [CompareProperty("GPS Settings Time Interval (sec(s))", 35, false, "", "", false)]
        [Field(FieldName = "SecondMinTimeInterval",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("30")]
        public string SecondMinTimeInterval
        {
            get { return _secondMinTimeInterval; }
            set
            {
                // Default is 30 seconds, so a fresh element allows update frequencies of up to 30
                // seconds in total.
                _secondMinTimeInterval = value;
                ValidateTimeInterval();
            }
        }

        [CompareProperty("Distance Interval", 36, false, "", "", false)]
        [DefaultValue("1  mile")]
        public string SelectedMileFeet
        {
            // Free text with no validation. The default holds two spaces, in both the DefaultValue
            // attribute and SetDefaultValues.
            get { return _selectedMileFeet; }
            set { _selectedMileFeet = value; }
        }

        [CompareProperty("Maximum Update Frequency (sec(s))", 38, false, "", "", false)]
        [Field(FieldName = "MinuteFrequency",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string MinuteFrequency
        {
            get { return _minuteFrequency; }
            set
            {
                // Only the frequency check reruns here, because the interval does not depend on
                // the frequency.
                _minuteFrequency = value;
                ValidateTimeFrequency();
            }
        }

        [CompareProperty("Maximum Update Frequency (mins)", 37, false, "", "", false)]
        [Field(FieldName = "SecondFrequency",
            SupportedRadios = ErrorHandlingForRadios.XlTo250Py |
                    ErrorHandlingForRadios.Xg25S |
                    ErrorHandlingForRadios.XlTo150Pk)]
        [DefaultValue("0")]
        public string SecondFrequency
        {
            get { return _secondFrequency; }
            set
            {
                _secondFrequency = value;
                ValidateTimeFrequency();
            }
        }

        [CompareProperty("Mandown", 39, false, "", "", false)]
        [DefaultValue(true)]
        public bool EnableMandown
        {
            get { return _enableMandown; }
            set { _enableMandown = value; }
        }

        [CompareProperty("APLSP", 40, false, "", "", false)]
        [DefaultValue(false)]
        public bool EnableAPLSP
        {
            get { return _enableAPLSP; }
            set { _enableAPLSP = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Value)]
        public new ObservableCollection<ChildDataElementModel> P25WanList
        {
            get
            {
                // A new collection is built on every read, holding the personality's network
                // elements. Adding to it or removing from it leaves the personality's own list
                // untouched. It is empty when there is no personality or GetNetworks returns null.
                ObservableCollection<ChildDataElementModel> dataCol = new ObservableCollection<ChildDataElementModel>();
                if (CurrentPersonalityModel != null)
                {
                    var networks = CurrentPersonalityModel.GetNetworks();

                    if (networks != null)
                    {
                        foreach (ChildDataElementModel tmp2 in networks)
                        {
                            dataCol.Add(tmp2);
                        }
                    }
                }

                return dataCol;
            }
        }

        #region method
        public void ValidateHomeIdUnitID()
        {
            // The error is removed first, so a corrected value clears the message. The same
            // message covers both a blank value and one outside 1 to
            // CommonFunctionalities.UNIT_ID_MAX.
            if (CurrentPersonalityModel != null)
            {
                RemoveError("HomeIdUnitID");
                if (_homeIdUnitID != null && _homeIdUnitID != "")
                {
                    if (!BRule.ValidateRange(_homeIdUnitID, 1, CommonFunctionalities.UNIT_ID_MAX))
                    {
                        SetDataError("HomeIdUnitID", Translate.Translate("BeOnHomeUnitIdValidRangeErr").ToString(), "txtUnitId");
                    }
                }
                else
                {
                    SetDataError("HomeIdUnitID", Translate.Translate("BeOnHomeUnitIdValidRangeErr").ToString(),"txtUnitId");
                }
            }
        }

        public void ValidatePassword()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("Password");
                // Leading and trailing spaces are ignored in the length check. For example, "  abc
                // " counts as 3 characters. The length test runs before the language test, so an
                // over-long password reports only the length error.
                if (!string.IsNullOrEmpty(_password) && _password.Trim().Length > 0)
                {
                    string tmpValue = this._password.Trim();
                    if (tmpValue.Length > PASSWORD_MAX)
                    {
                        SetDataError("Password", Translate.Translate("BeOnPassMaxLenErrMsg").ToString(), "txtPassword");
                    }
                    else if (!CommonFunctionalities.IsInSupportedLanguage(tmpValue))
                    {
                        SetDataError("Password", Translate.Translate("ToCheckLanguage").ToString(),"txtPassword");
                    }
                }

            }
        }

        public void ValidateLAS1IPAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS1IPAddr0, "LAS1IPAddr0", "txtLas1IP0");
            }
        }

        public void ValidateLAS1IPAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS1IPAddr1, "LAS1IPAddr1", "txtLas1IP1");
            }
        }

        public void ValidateLAS1IPAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS1IPAddr2, "LAS1IPAddr2", "txtLas1IP2");
            }
        }

        public void ValidateLAS1IPAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS1IPAddr3, "LAS1IPAddr3", "txtLas1IP3");
            }
        }

        /// <summary>
        /// A null port counts as 0. The accepted range is the full UDP port
        /// range, 0 to 65535.
        /// </summary>
        public void ValidateLAS1Port()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LAS1Port");
                int las1Port = 0;
                // An empty string is not null and fails TryParse, so it is flagged. For example,
                // "70000" parses but exceeds 65535, and "-1" parses but is below 0; both raise the
                // UDP message.
                if ((_lAS1Port != null && !int.TryParse(_lAS1Port, out las1Port)) || las1Port < 0 || las1Port > 65535)
                {
                    SetDataError("LAS1Port", Translate.Translate("RadioTextUDP").ToString(), "txtLas1Port");
                }
            }
        }

        public void ValidateLAS2IPAddr0()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS2IPAddr0, "LAS2IPAddr0", "txtLas2IP0");
            }
        }

        public void ValidateLAS2IPAddr1()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS2IPAddr1, "LAS2IPAddr1", "txtLas2IP1");
            }
        }

        public void ValidateLAS2IPAddr2()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS2IPAddr2, "LAS2IPAddr2", "txtLas2IP2");
            }
        }

        public void ValidateLAS2IPAddr3()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateIPAddress(_lAS2IPAddr3, "LAS2IPAddr3", "txtLas2IP3");
            }
        }

        /// <summary>
        /// Same rule as ValidateLAS1Port: null counts as 0, empty or non-numeric text is flagged,
        /// and values outside 0 to 65535 are flagged.
        /// </summary>
        public void ValidateLAS2Port()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("LAS2Port");
                int las2Port = 0;
                if ((_lAS2Port != null && !int.TryParse(_lAS2Port, out las2Port)) || las2Port < 0 || las2Port > 65535)
                {
                    SetDataError("LAS2Port", Translate.Translate("RadioTextUDP").ToString(), "txtLas2Port");
                }
            }
        }

        /// <summary>
        /// Shared octet check for all eight address parts, each reported under its own property and
        /// control name.
        /// </summary>
        private void ValidateIPAddress(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError(property);
                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    double dvalue = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(value));
                    if (dvalue < 0d || dvalue > 255d)
                    {
                        SetDataError(property, Translate.Translate("AddressValidRange").ToString(), contrlName);
                    }
                }
            }

        }

        public void ValidateICallSet()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallSet");
                // The call set is only unlinked, with no error shown, when the personality's
                // SetList no longer holds it. A null selection is dropped the same way unless
                // SetList holds null.
                if (!CurrentPersonalityModel.SetList.Contains(_iCallSet))
                {
                    RegisterEvent(null, _iCallSet, ValidateICallSet);
                    _iCallSet = null;
                }
            }
        }

        public void AssignRefIdOnICallSet()
        {
            // A missing call set is recorded as RefID 0.
            _iCallSetRef = (_iCallSet == null ? 0 : _iCallSet.RefID);
        }

        public void AssignICallSetOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first SetList item with a matching RefID wins. The as-cast gives null if
                // that item is not an IndividualCallSetModel.
                var query = CurrentPersonalityModel.SetList.Where(a => a.RefID == _iCallSetRef).ToList();
                _iCallSet = (query.Count() > 0) ? query[0] as IndividualCallSetModel : null;
                RegisterEvent(_iCallSet, null, ValidateICallSet);
                ValidateICallSet();
            }
        }

        public void ValidateTimeFrequency()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinuteFrequency");
                RemoveError("SecondFrequency");

                // Non-empty frequency text must be a whole number, since Convert.ToInt32 throws on
                // anything else. The interval parts go through TryParseInterval, so unparseable
                // interval text counts as 0.
                int minuteValue = string.IsNullOrEmpty(MinuteFrequency) ? 0 : Convert.ToInt32(MinuteFrequency);
                int secondValue = string.IsNullOrEmpty(SecondFrequency) ? 0 : Convert.ToInt32(SecondFrequency);
                int minximumTime;
                TryParseInterval(MinuteMaxTimeInterval, out minximumTime);
                int minimumSec;
                TryParseInterval(SecondMinTimeInterval, out minimumSec);

                // Both sides are turned into seconds. For example, an interval of 0 min 30 s gives
                // 30, and a frequency of 0 min 45 s gives 45. Since 45 > 30, both frequency fields
                // get the frequency error. A frequency of 0 min 20 s gives 20 and passes this
                // test.
                int totalmaxFreq = minuteValue * 60 + secondValue;
                int totalMinimumTime = minximumTime * 60 + minimumSec;

                if (totalmaxFreq > totalMinimumTime)
                {
                    SetDataError("MinuteFrequency", Translate.Translate("GPSSetFrequencyErrorMess").ToString(), "txtMinMaxFreq");
                    SetDataError("SecondFrequency", Translate.Translate("GPSSetFrequencyErrorMess").ToString(), "txtSecMaxFreq");
                }
                else if(minuteValue > 60 || secondValue > 59 )
                {
                    SetDataError("SecondFrequency", Translate.Translate("GPSSetSecondMinTimeIntervalErrorMess").ToString(),"txtSecMaxFreq");
                    SetDataError("MinuteFrequency", Translate.Translate("GPSSetMinuteMaxTimeIntervalErrorMess").ToString(), "txtMinMaxFreq");
                }
            }
        }

        public void ValidateTimeInterval()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("MinuteMaxTimeInterval");
                RemoveError("SecondMinTimeInterval");

                int minutes;
                int seconds;
                // The parse results are kept so that unparseable text is flagged, even though it
                // contributes 0 to the total.
                bool minutesParsed = TryParseInterval(_minuteMaxTimeInterval, out minutes);
                bool secondsParsed = TryParseInterval(_secondMinTimeInterval, out seconds);
                int totalSeconds = minutes * 60 + seconds;
                // The total may not pass 3600 seconds. 60 min 0 s gives exactly 3600 and passes,
                // while 60 min 1 s gives 3601 and fails. Each part is also bounded on its own, so
                // 0 min 75 s fails on seconds even though its total is only 75. A negative total,
                // such as -1 min 30 s giving -30, is flagged.
                if (!minutesParsed || !secondsParsed || totalSeconds > 3600  || totalSeconds < 0 ||
                    seconds > 59 || 
                    minutes > 60)
                {
                    SetDataError("MinuteMaxTimeInterval",Translate.Translate("GPSSetMinuteMaxTimeIntervalErrorMess").ToString(),"txtMinTimeinterval");
                    SetDataError("SecondMinTimeInterval", Translate.Translate("GPSSetSecondMinTimeIntervalErrorMess").ToString(),"txtSecTimeinterval");
                }

                // The frequency limit depends on the interval just checked, so it is rechecked on
                // every interval change.
                ValidateTimeFrequency();
            }
        }

        /// <summary>
        /// Empty or null text counts as 0 and succeeds. Text that int.TryParse rejects returns
        /// false with result left at 0.
        /// </summary>
        private static bool TryParseInterval(string text, out int result)
        {
            result = 0;
            return string.IsNullOrEmpty(text) || int.TryParse(text, out result);
        }

        public void AssignRefIdOnP25Wan()
        {
            // A missing network is recorded as RefID 0.
            _p25WanRef = (_p25Wan == null ? 0 : _p25Wan.RefID);
        }

        public void AssignP25WanOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Without a P25WAN list in the personality, both the link and its RefID are
                // cleared. The method then returns early, so ValidateP25Wan does not run on this
                // path.
                if (!CurrentPersonalityModel.ListList.ContainsKey(ModelListType.P25WAN))
                {
                    _p25Wan = null;
                    _p25WanRef = 0;
                    return;
                }

                var networks = CurrentPersonalityModel.GetNetworks();

                if (networks != null)
                {
                    // The first network with a matching RefID is used. The as-cast gives null for
                    // a match that is not a P25NetworkModel.
                    var wan = networks.Where(a => a.RefID == _p25WanRef).ToList();
                    _p25Wan = (wan.Count() > 0) ? wan[0] as P25NetworkModel : null;
                    RegisterEvent(_p25Wan, null, ValidateP25Wan);
                }
                else
                {
                    _p25Wan = null;
                    _p25WanRef = 0;
                }
                ValidateP25Wan();
            }
        }

        public void AssignRefIdOnTrunkSystem()
        {
            _selectedTrunkSystemRef = (_selectedTrunkSystem == null ? 0 : _selectedTrunkSystem.RefID);
        }

        public void AssignTrunkSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first system in SystemsList with a matching RefID is taken. A match that is
                // not a P25TrunkSystemModel resolves to null because of the as-cast.
                var sys = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _selectedTrunkSystemRef).ToList();
                P25TrunkSystemModel tmp = (sys.Count() > 0) ? sys[0] as P25TrunkSystemModel : null;
                // The old trunk system is passed along with the new one before the field is
                // replaced, unlike the call set and network resolvers, which pass null as the old
                // object.
                RegisterEvent(tmp, _selectedTrunkSystem, ValidateSelectedTrunkSystem);
                _selectedTrunkSystem = tmp;
                ValidateSelectedTrunkSystem();
            }
        }

        public void ValidateP25Wan()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25Wan");

                ObservableCollection<ChildDataElementModel> networks = CurrentPersonalityModel.GetNetworks();

                // A null or empty network list also clears the link. In that case RegisterEvent is
                // not called for the old network.
                if (networks != null && networks.Count > 0)
                {
                    if (!networks.Contains(_p25Wan))
                    {
                        RegisterEvent(null, _p25Wan, ValidateP25Wan);
                        _p25Wan = null;
                    }
                }
                else
                {
                    _p25Wan = null;
                }

                // The missing-network error is raised only when SystemsList holds a system whose
                // Name equals this element's Name and no network is linked.
                if (CurrentPersonalityModel.SystemsList.Where(a => a.Name == this.Name).Any() && _p25Wan == null)
                {
                    SetDataError("P25Wan", Translate.Translate("P25WANSysErr").ToString(), "CmbWANW");
                }
            }
        }

        public void ValidateSelectedTrunkSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedTrunkSystem");
                // A selection that has left SystemsList is unlinked, after which no error is shown
                // for it.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedTrunkSystem))
                {
                    RegisterEvent(null, _selectedTrunkSystem, ValidateSelectedTrunkSystem);
                    _selectedTrunkSystem = null;
                }

                // A linked trunk system must have RoamingEnhancedCC set. An empty selection is not
                // an error.
                if (_selectedTrunkSystem != null && !_selectedTrunkSystem.RoamingEnhancedCC)
                {
                    SetDataError("SelectedTrunkSystem", Translate.Translate("BeonP25TrunkSysEnhanceCCSelectErrMsg").ToString(), "cmbBeOnTrunkSys");
                }
            }
        }

        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
        }

        private void ValidateKeystore()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("KeystoreIndex");
                // With no entry attached, an in-range index attaches the entry at that position.
                // An attached entry that has left the keystore list is dropped, and the index
                // becomes -1, which always yields the error below.
                if (_keystoreEntry == null)
                {
                    if (CurrentPersonalityModel.Keystore.KeystoreList.Count > KeystoreIndex && KeystoreIndex >= 0)
                    {
                        _keystoreEntry = (KeystoreEntryModel)CurrentPersonalityModel.Keystore.KeystoreList[KeystoreIndex];
                        RegisterEvent(_keystoreEntry, null, ValidateKeystore);
                    }
                }
                else if (!CurrentPersonalityModel.Keystore.KeystoreList.Contains(_keystoreEntry))
                {
                    _keystoreIndex = -1;
                    RegisterEvent(null, _keystoreEntry, ValidateKeystore);
                    _keystoreEntry = null;
                }

                // Resyncing from the entry means the stored index tracks where the entry sits. For
                // example, if the attached entry's Index changes from 2 to 1, KeystoreIndex
                // becomes 1.
                if (_keystoreEntry != null)
                {
                    _keystoreIndex = _keystoreEntry.Index;
                }
                // Any index outside 0 to Count-1 is flagged. For example, with 3 entries and an
                // index of 5 that is not above MaximumKeystoreIndex, nothing attaches and the
                // error is set.
                if (KeystoreIndex < 0 || CurrentPersonalityModel.Keystore.KeystoreList.Count <= KeystoreIndex)
                {
                    SetDataError("KeystoreIndex", "Invalid Keystore Index", "SelectedKeystore");
                }
            }
        }
        #endregion method

        internal override void ValidateSystemReference()
        {
            base.ValidateSystemReference();

            if (CurrentPersonalityModel != null)
            {

                // Trunk systems are matched to this element by the Name of their
                // SelectedBeOnSystem, not by reference. Each match rechecks its link to this
                // element.
                CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().ToList()
                    .Where(a => a.SelectedBeOnSystem != null && a.SelectedBeOnSystem.Name == Name).ToList()
                    .ForEach(b =>
                    {
                        b.ValidateBeonsys();
                    });
            }
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Each resolver also runs its own validator, so stale RefIDs end up as null links with
            // any matching errors set.
            AssignTrunkSystemOnRefID();
            AssignICallSetOnRefID();
            AssignP25WanOnRefID();
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Backing fields are written directly, so no setter validation or event registration
            // runs. _p25Wan and the RefID fields are left as they were.
            _homeIdUnitID = "1";
            _password = string.Empty;
            _keystoreIndex = 0;
            _lAS1IPAddr0 = "0";
            _lAS1IPAddr1 = "0";
            _lAS1IPAddr2 = "0";
            _lAS1IPAddr3 = "0";
            _lAS1Port = "0";
            _lAS2IPAddr0 = "0";
            _lAS2IPAddr1 = "0";
            _lAS2IPAddr2 = "0";
            _lAS2IPAddr3 = "0";
            _lAS2Port = "0";

            _selectedTrunkSystem = null;
            _iCallSet = null;
            _keystoreEntry = null;
            _selectedNetworkSelection = Translate.Translate("BeOnLTE").ToString();
            _minuteMaxTimeInterval = "0";
            _secondMinTimeInterval = "30";
            _selectedMileFeet = "1  mile";
            _minuteFrequency = "0";
            _secondFrequency = "0";
            _enableMandown = true;
            _enableAPLSP = false;
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // Each check clears its own error before testing, so rerunning this after edits leaves
            // only current errors.
            ValidateHomeIdUnitID();
            ValidatePassword();
            #region LAS IP address 1
            ValidateLAS1IPAddr0();
            ValidateLAS1IPAddr1();
            ValidateLAS1IPAddr2();
            ValidateLAS1IPAddr3();
            ValidateLAS1Port();
            #endregion

            #region LAS IP address 2
            ValidateLAS2IPAddr0();
            ValidateLAS2IPAddr1();
            ValidateLAS2IPAddr2();
            ValidateLAS2IPAddr3();
            ValidateLAS2Port();
            #endregion

            #region Advanced Setting
            ValidateSelectedTrunkSystem();
            ValidateICallSet();
            ValidateP25Wan();
            // ValidateTimeInterval also runs ValidateTimeFrequency, so the frequency fields are
            // covered here without a separate call.
            ValidateTimeInterval();
            #endregion
            // The keystore check runs last. Its getter can also reset an index above
            // MaximumKeystoreIndex to 0 while it runs.
            ValidateKeystore();
        }

        internal override void UnRegisterEvent(DataElementModel model, Action method)
        {
            base.UnRegisterEvent(model, method);
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // The personality is told to refresh this element's error details, passing null as
                // the second argument.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
