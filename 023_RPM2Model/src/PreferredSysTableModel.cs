using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// This Class is used to store the Local System Identification (LID) for Preferred System
    /// </summary>
    [Serializable]
    public class PreferredSysTableModel : ChildDataElementModel
    {
        #region Private String

        /// <summary>
        /// Stores the base of the Site id
        /// </summary>
        private string _SiteIdHexBase;

        /// <summary>
        /// Stores P25 WAN
        /// </summary>
        private P25NetworkModel _p25Wan;

        /// <summary>
        /// Stores the base of the RFSS id
        /// </summary>
        private string _RFSSIDHexBase;

        /// <summary>
        /// Stores the P25 System Network Access Code Hex
        /// </summary>
        private string _systemNACHex;

        /// <summary>
        /// The persisted id of P25WAN. It is kept in step with P25WAN through AssignRefIdOnP25WAN
        /// and AssignP25WANOnRefID, and 0 means no network.
        /// </summary>
        private int _p25WanRef;

        private bool _applyAllRFSSSiteID;

        #endregion

        #region Constant Fields

        /// <summary>
        /// Constant field to Indicate the Minimum value for RFSSID
        /// </summary>
        private const int RFSSID_MIN = 0;

        /// <summary>
        /// Constant field to Indicate the Maximum value for RFSSID
        /// </summary>
        private const int RFSSID_MAX = 255;

        /// <summary>
        /// Minimum value of the Site id
        /// </summary>
        private const int SiteId_MIN = 0;

        /// <summary>
        /// Maximum value of the Site id
        /// </summary>
        private const int SiteId_MAX = 255;

        #endregion

        /// <summary>
        /// Defaults are set to "0" for the site, the RFSS and the NAC, with no network.
        /// </summary>
        public PreferredSysTableModel()
        {
            this.ElementName = "P25 Trunked System";
            this.SetDefaultValues();
        }

        #region Public Variables

        #region SiteId_HexBase - Property

        /// <summary>
        /// Gets or sets the base of the Site Id
        /// </summary>
        [CompareProperty("SiteID (Hex/Base 10)", 4)]
        [Field(FieldName = "Site Id", SupportedRadios = ErrorHandlingForRadios.None )]
        [DefaultValue("0")]
        public string SiteIdHexBase
        {
            get
            {
                return this._SiteIdHexBase;
            }

            set
            {
                // Validation may rewrite the stored text. Example: "0xB/11" is stored back as "B".
                this._SiteIdHexBase = value;
                this.ValidateSiteIdHexBase();
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets P25 System Network Access Code Hex
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string SystemNACHex
        {
            get
            {
                return this._systemNACHex;
            }

            set
            {
                this._systemNACHex = value;
            }
        }

        #region RFSSID_HexBase - Property

        /// <summary>
        /// Gets or sets the Base of the RFSSId
        /// </summary>
        [CompareProperty("RFSS (Hex/Base 10)", 3)]
        [Field(FieldName = "RF Subsite Id", SupportedRadios = ErrorHandlingForRadios.None)]
        [DefaultValue("0")]
        public string RFSSIDHexBase
        {
            get
            {
                return this._RFSSIDHexBase;
            }

            set
            {
                // Null or empty input is ignored and the old value is kept, but validation still
                // runs.
                if (!string.IsNullOrEmpty(value))
                {
                    this._RFSSIDHexBase = value;
                }

                this.ValidateRFSSIDHexBase();
            }
        }

        #endregion

        /// <summary>
        /// used to store the Apply All RFSS and SiteID values
        /// </summary>
        [CompareProperty("Apply All RFSS/SiteID", 5)]
        [Field(FieldName = "Apply All RFSS/SiteID", SupportedRadios = ErrorHandlingForRadios.None)]
        [DefaultValue(false)]
        public bool ApplyAllRFSSSiteID
        {
            get
            {
                return this._applyAllRFSSSiteID;
            }

            set { this._applyAllRFSSSiteID = value; }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        [Field(FieldName = "P25 Wide Area Network", SupportedRadios = ErrorHandlingForRadios.None)]
        [CompareProperty("P25 Wide Area Network", 2, true, "Name")]
        public P25NetworkModel P25WAN
        {
            get
            {
                return this._p25Wan;
            }

            set
            {
                // The change handler moves from the old network to the new one, so edits to the
                // new network revalidate this entry.
                this.RegisterEvent(value, this._p25Wan, this.ValidateP25WAN);
                this._p25Wan = value;
                // The ref id is set before validation. Validation may still clear _p25Wan without
                // resetting the ref id.
                this.AssignRefIdOnP25WAN();
                this.ValidateP25WAN();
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
                // Setting the ref id looks up the network object again. This has no effect until
                // CurrentPersonalityModel is set.
                _p25WanRef = value;
                AssignP25WANOnRefID();
            }
        }

        /// <summary>
        /// Method to Set Default values to the Properties
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this._SiteIdHexBase = "0";
            this._RFSSIDHexBase = "0";
            this._systemNACHex = "0";
            this._p25Wan = null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method will return the hexBase value of the Valid hexBase values
        /// </summary>
        /// <param name="value">hexBase value string to validate</param>
        /// <returns>hexBase string starting with "0x"</returns>
        private string GetHexBaseValue(string value)
        {
            // This accepts bare hex only. Text that already has a '/' is returned unchanged, and
            // so is text that does not parse.
            uint intValue;

            // If the string does not contain a forward slash, then it has not been hexBased
            if (!value.Contains("/") && uint.TryParse(value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out intValue))
            {
                // Example: "B" -> "0xB/11"
                return string.Format("0x{0}/{1}", value.ToUpper(), intValue);
            }

            return value;
        }

        /// <summary>
        /// Used to Validate the SiteId Base for hex and base value
        /// </summary>
        public void ValidateSiteIdHexBase()
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("SiteIdHexBase");
            string errorMessage = RPM2_Utilities.Translator.Translate.Translate("EntVal1andFF").ToString();
            // Values are read as hex and must be within 0..255. The result replaces the stored
            // text.
            this._SiteIdHexBase = this.ValidateHexBase(this._SiteIdHexBase, SiteId_MIN, SiteId_MAX, "SiteIdHexBase", errorMessage, "SiteIdHexBase");
        }

        /// <summary>
        /// Used to Validate the RFSS Id HexBase of hex and base value
        /// </summary>
        public void ValidateRFSSIDHexBase()
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("RFSSIDHexBase");
            string errorMessage = RPM2_Utilities.Translator.Translate.Translate("EntVal1andFF").ToString();
            this._RFSSIDHexBase = this.ValidateHexBase(this._RFSSIDHexBase, RFSSID_MIN, RFSSID_MAX, "RFSSIDHexBase", errorMessage, "RFSSIDHexBase");
        }

        /// <summary>
        /// Validate the Hex/Base 10 values of given field
        /// </summary>
        /// <param name="value">Value of the ControlName</param>
        /// <param name="minValue">Min Value to Validate</param>
        /// <param name="maxValue">Max Value to Validate</param>
        /// <param name="propertyName">ControlName</param>
        /// <param name="message">Error Message</param>
        /// <param name="ctrlName">Control Name</param>
        /// <returns>Validated String</returns>
        public string ValidateHexBase(string value, int minValue, int maxValue, string propertyName, string message, string ctrlName)
        {
            // With no personality this returns an empty string, which the callers would store.
            // They return early before calling it, so this does not happen through them.
            string validatedString = string.Empty;
            if (this.CurrentPersonalityModel == null)
            {
                return validatedString;
            }

            // Only the "0x<hex>/<decimal>" form keeps the hex digits. Example: "0xFF/255" becomes
            // "FF". A '/' value with no 'x' in its first part keeps that first part as it is.
            if (value.Contains("/"))
            {
                string firstPart = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
                value = firstPart.Split(new char[] { 'x' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
            }

            P25TrunkSystemModel trunkSytem = this.ParentModel != null ? this.ParentModel as P25TrunkSystemModel : null;
            //// When Roaming CC is enabled, the value is mandatory

            uint returnValue;
            // The value is always parsed as hex, so "10" means 16.
            if (!uint.TryParse(value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out returnValue) ||
                returnValue > maxValue ||
                returnValue < minValue)
            {
                // An out-of-range or unparsable value is reported only when the parent trunk
                // system has Roaming Enhanced CC on. Otherwise it is kept with no error.
                if (trunkSytem != null && trunkSytem.RoamingEnhancedCC)
                {
                    this.SetDataError(propertyName, message, ctrlName);
                }
            }

            // The stripped text is returned even when it is invalid.
            validatedString = value;
            return validatedString;
        }

        /// <summary>
        /// Verify that the value of P25 WAN is null or within the range for P25 Trunking Networks referenced driectly.
        /// </summary>
        public void ValidateP25WAN()
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("P25WAN", "P25WanName", true);

            var p25Networks = this.CurrentPersonalityModel.GetNetworks();
            var unlicensedNetwork = this.CurrentPersonalityModel.GetUnlicensedNetworks();
            bool isUnLicenseWAN = false;

            if (p25Networks != null)
            {
                // A network found in neither the licensed list nor the unlicensed list is dropped,
                // and its change handler is removed. A null list of licensed networks clears the
                // network without removing the handler.
                if (!p25Networks.Contains(this._p25Wan))
                {
                    if (unlicensedNetwork != null)
                    {
                        if (!unlicensedNetwork.Contains(this._p25Wan))
                        {
                            this.RegisterEvent(null, this._p25Wan, this.ValidateP25WAN);
                            this._p25Wan = null;
                        }
                        else
                        {
                            isUnLicenseWAN = true;
                        }
                    }
                    else
                    {
                        this.RegisterEvent(null, this._p25Wan, this.ValidateP25WAN);
                        this._p25Wan = null;
                    }
                }
            }
            else
            {
                this._p25Wan = null;
            }

            P25TrunkSystemModel trunkSytem = this.ParentModel != null ? this.ParentModel as P25TrunkSystemModel : null;

            // This reads trunkSytem.Name before the null check below, so an entry with no
            // P25TrunkSystemModel parent throws here.
            var localSystemList = this.CurrentPersonalityModel.SystemsList.Where(a => a.Name == trunkSytem.Name);

            // The network is required only for a roaming-enhanced trunk system that appears in
            // SystemsList. An unlicensed network is accepted only when this entry's Name matches
            // the translated "Never".
            if (trunkSytem != null && trunkSytem.RoamingEnhancedCC && localSystemList.Any())
            {
                if (this._p25Wan == null)
                {
                    string errorMessage = RPM2_Utilities.Translator.Translate.Translate("P25WANSysErr").ToString();
                    this.SetDataError("P25WAN", errorMessage, "P25WanName", true);
                }
                else if (isUnLicenseWAN && this.Name != RPM2_Utilities.Translator.Translate.Translate("Never").ToString())
                {
                    string errorMessage = RPM2_Utilities.Translator.Translate.Translate("UnlicensedWANErr").ToString();
                    this.SetDataError("P25WAN", errorMessage, "P25WanName", true);
                }
            }
        }

        /// <summary>
        /// Assigns the ID of the RefId.
        /// </summary>
        public void AssignRefIdOnP25WAN()
        {
            // A null network is stored as ref id 0.
            this._p25WanRef = this._p25Wan == null ? 0 : this._p25Wan.RefID;
        }

        /// <summary>
        /// Method to assign the P25WAN on the RefID
        /// </summary>
        public void AssignP25WANOnRefID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                IList<ChildDataElementModel> tempP25Wan = null;

                var p25Networks = this.CurrentPersonalityModel.GetNetworks();
                var unlicensedNetworks = this.CurrentPersonalityModel.GetUnlicensedNetworks();

                if (p25Networks != null && p25Networks.Count > 0)
                {
                    // Licensed networks are searched first, and unlicensed ones only when no
                    // licensed network matches. The first match wins.
                    tempP25Wan = p25Networks.Where(a => a.RefID == this._p25WanRef).ToList();
                }

                if (tempP25Wan == null || tempP25Wan.Count == 0)
                {
                    if (unlicensedNetworks != null && unlicensedNetworks.Count > 0)
                    {
                        tempP25Wan = unlicensedNetworks.Where(a => a.RefID == this._p25WanRef).ToList();
                    }
                }

                this._p25Wan = tempP25Wan != null && tempP25Wan.Count() > 0 ? tempP25Wan[0] as P25NetworkModel : null;

                // Only the handler on the new network is registered; no old network is passed for
                // unregistering here.
                this.RegisterEvent(this._p25Wan, null, this.ValidateP25WAN);
            }
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            this.AssignP25WANOnRefID();
        }

        /// <summary>
        /// get additional message
        /// </summary>
        /// <returns>Error Message</returns>
        public override string GetAdditionalString()
        {
            // The same text is returned for every entry, whatever its position.
            return " for Preferred System Table 1";
        }
 
        /// <summary>
        /// Reruns all the BR associated with the Model
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            this.ValidateP25WAN();
            // The WAN is validated first, so this order of errors is kept.
            this.ValidateRFSSIDHexBase();
            this.ValidateSiteIdHexBase();
        }

        #endregion
    }
}
