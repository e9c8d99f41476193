using System;
using System.Collections.Generic;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using System.Globalization;

namespace RPM2_Model
{
    /// <summary>
    /// One P25 network entry. WACN and System ID are kept as text, either bare hex or in the
    /// "0xHEX/decimal" form, and both parts are range-checked.
    /// </summary>
    public class P25NetworkModel : ChildDataElementModel
    {
        private string _wacnHexBase;
        private string _systemIdHexBase;
        private bool _isEditable; // To handle shared UI while doing import and export
        private const int WACN_MIN = 1;
        /// <summary>
        /// 1048575 is 0xFFFFF, the maximum WACN.
        /// </summary>
        private const int WACN_MAX = 1048575;
        private const int SYSID_MIN = 1;
        /// <summary>
        /// 4095 is 0xFFF, the maximum System ID.
        /// </summary>
        private const int SYSID_MAX = 4095;

        /// <summary>
        /// Gets or Sets whether the Object is Editable in UI
        /// While doing export and import, there need to disable and enable at time. so using this, we disable and enable the fields.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get
            {
                return this._isEditable;
            }
            set
            {
                this._isEditable = value;
            }
        }

        /// <summary>
        /// WACN HEX value
        /// </summary>
        [CompareProperty("WACN (Hex/Base 10)", 2)]
        [DefaultValue("0")]
        [Field(FieldName = "WACN", SupportedRadios = ErrorHandlingForRadios.None)]
        public string WacnHexBase
        {
            get
            {
                return this._wacnHexBase;
            }
            set
            {
                this._wacnHexBase = value;
                this.ValidateWacnHexBase();
            }
        }

        /// <summary>
        /// SystemID HEX value
        /// </summary>
        [CompareProperty("System ID (Hex/Base 10)", 3)]
        [DefaultValue("0")]
        [Field(FieldName = "System ID", SupportedRadios = ErrorHandlingForRadios.None)]
        public string SystemIDHexBase
        {
            get
            {
                return this._systemIdHexBase;
            }
            set
            {
                // Null or empty input keeps the previous System ID, but validation still runs on
                // the kept value. WacnHexBase has no such guard.
                if (!string.IsNullOrEmpty(value))
                {
                    this._systemIdHexBase = value;
                }
                ValidateSystemIdHexBase();
            }
        }

        /// <summary>
        /// Initialize P25 WAN.
        /// </summary>
        public P25NetworkModel()
        {
            ElementName = "P25 Wide Area Network";
            this._isEditable = true;
            SetDefaultValues();
        }

        /// <summary>
        /// Initializes a new instance of the P25NetworkModel class.
        /// </summary>
        /// <param name="source">The model to copy from.</param>
        public P25NetworkModel(P25NetworkModel source)
            : base(source)
        {
            // The copy takes raw fields and does not revalidate. Its ElementName differs from the
            // parameterless constructor.
            this._wacnHexBase = source.WacnHexBase;
            this._systemIdHexBase = source.SystemIDHexBase;
            ElementName = "P25 Network";
            this._isEditable = true;
        }

        /// <summary>
        /// Creates the copy.
        /// </summary>
        /// <returns></returns>
        public override DataElementModel CreateCopy()
        {
            return new P25NetworkModel(this);
        }

        /// <summary>
        /// Gets Hex/Base value from given value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetHexBaseValue(string value)
        {
            uint ltr = 0;
            // Bare hex becomes "0xHEX/decimal". For example, "1A" gives "0x1A/26". Text that
            // already has a slash, or is not hex, is returned unchanged.
            if(!value.Contains("/") && uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out ltr))
            {
                return string.Format("0x{0}/{1}", value.ToUpper(), ltr);
            }
            return value;
        }
        #region Error Handling
        /// <summary>
        /// Validates the WACN Hex/Base value
        /// </summary>
        public void ValidateWacnHexBase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("WacnHexBase");
                string message = Translator.Translate.Translate("EntVal1andFFFFF").ToString(); //"Enter a value between 1 and 0xFFFFF"
                ValidateHexBase(_wacnHexBase, WACN_MIN, WACN_MAX, "WacnHexBase", message, "WacnHexBase");
            }
        }

        /// <summary>
        /// Validates the SystemID Hex/Base value
        /// </summary>
        public void ValidateSystemIdHexBase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SystemIDHexBase");
                string message = Translator.Translate.Translate("EntVal1andFFF").ToString(); //"Enter a value between 1 and 0xFFF";
                ValidateHexBase(_systemIdHexBase, SYSID_MIN, SYSID_MAX, "SystemIDHexBase", message, "SystemIDHexBase");
            }
        }

        /// <summary>
        /// Accepts bare hex such as "FFF", or "0xFFF/4095". In the slash form both the hex part and
        /// the decimal part must fall within minValue to maxValue, but they are not compared with
        /// each other.
        /// </summary>
        public string ValidateHexBase(string value, int minValue, int maxValue, string propertyName, string message, string ctrlName)
        {
            string formatHex = string.Empty;
            string hexbase = string.Empty;
            if (CurrentPersonalityModel != null)
            {
                // In the slash form the text after "/" is the decimal part, and the hex digits are
                // what follows 'x' before the slash. A value without 'x' keeps the part before the
                // slash, and an empty side is checked as empty.
                if(value.Contains("/"))
                {
                    string[] parts = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    hexbase = parts.Length >= 2 ? parts[1] : string.Empty;
                    value = parts.Length > 0 ? parts[0].Split(new char[] { 'x' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty : string.Empty;
                }
                uint _hexValue = 0;
                uint _basevalue = 0;
                // Hex is parsed without a prefix, so "0" and the default "0" fail the minimum of 1
                // and show an error.
                if(!uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out _hexValue) || _hexValue > maxValue || _hexValue < minValue)
                {
                    SetDataError(propertyName, message, ctrlName);
                }
                else if (!string.IsNullOrEmpty(hexbase))
                {
                    if (!uint.TryParse(hexbase, out _basevalue) || _basevalue > maxValue || _basevalue < minValue)
                    {
                        SetDataError(propertyName, message, ctrlName);
                    }
                }
                formatHex = value;
            }
            return formatHex;
        }

        /// <summary>
        /// Used to validate Name of each list views
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p25Network"></param>
        public override void ValidateName<T>(T p25Network)
        {
            // Names are checked for uniqueness within both the licensed and unlicensed lists. This
            // runs only when the personality asks for error UI updates.
            if (this.CurrentPersonalityModel != null && this.CurrentPersonalityModel.isErrorUIUpdateNeeded)
            {
                P25NetworksModel _parent = this.ParentModel as P25NetworksModel;
                List<ChildDataElementModel> listcollection = _parent.ListItem.Cast<ChildDataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementNameforListItem(this, listcollection);
                listcollection = _parent.UnlicensedNetworks.Cast<ChildDataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementNameforListItem(this, listcollection);
            }
        }

        /// <summary>
        /// to validate the name while open the existing Pers
        /// </summary>
        public override void ValidateNameForOpenPers()
        {
            if (this.CurrentPersonalityModel != null)
            {
                P25NetworksModel _parent = this.ParentModel as P25NetworksModel;
                List<ChildDataElementModel> listcollection = _parent.ListItem.Cast<ChildDataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementNameforListItem(this, listcollection);
                listcollection = _parent.UnlicensedNetworks.Cast<ChildDataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementNameforListItem(this, listcollection);
            }
        }

        /// <summary>
        /// Raishs the error notification for name field.
        /// </summary>
        /// <param name="raise">if set to <c>true</c> [raise].</param>
        public override void RaiseErrorForName(bool raise)
        {
            if (this.CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radioSelection = ErrorHandlingForRadios.APX | ErrorHandlingForRadios.XTL_XTS_Astro | ErrorHandlingForRadios.PaceSetter;
                this.RemoveError("Name");
                if (raise || string.IsNullOrEmpty(Name))
                {
                    this.SetDataError("Name", (Translator.Translate.Translate("EntUniqNam")).ToString(), "Name");
                }

                // Assumes the parent is a P25NetworksModel. Any other parent makes _parent null
                // and the next line throws.
                P25NetworksModel _parent = this.ParentModel as P25NetworksModel;
                if (_parent.ListItem != null && _parent.ListItem.Count > 0)
                {
                    List<DataElementModel> listcollection = _parent.ListItem.Cast<DataElementModel>().ToList();

                    // Full duplicate validation runs only when the name is empty or a same-named
                    // entry has a lower RefID. The earliest entry keeps the name without an error,
                    // and later ones are flagged.
                    if (string.IsNullOrEmpty(this.Name) || (listcollection != null && listcollection.Count > 0 && listcollection
                        .Where(element => element.Name == this.Name && element.RefID != this.RefID)
                        .OrderBy(element => element.RefID)
                       .FirstOrDefault(element => element.RefID < this.RefID) != null))
                    {
                        this.CurrentPersonalityModel.ValidateDataElementName(this, listcollection, 8);
                    }
                }

                if (_parent.UnlicensedNetworks != null && _parent.UnlicensedNetworks.Count > 0)
                {
                    List<DataElementModel> unlicensedListcollection = _parent.UnlicensedNetworks.Cast<DataElementModel>().ToList();
                    if (string.IsNullOrEmpty(this.Name) || (unlicensedListcollection != null && unlicensedListcollection.Count > 0 && unlicensedListcollection
                        .Where(element => element.Name == this.Name && element.RefID != this.RefID)
                        .OrderBy(element => element.RefID)
                       .FirstOrDefault(element => element.RefID < this.RefID) != null))
                    {
                        this.CurrentPersonalityModel.ValidateDataElementName(this, unlicensedListcollection, 8);
                    }
                }

                // The over-length and language errors are exclusive. The special-character check
                // runs regardless and is limited to the listed radio families.
                if (!string.IsNullOrEmpty(Name) && Name.Length > (CommonFunctionalities.NameLength))
                {
                    SetDataError("Name", (Translator.Translate.Translate("AliasShortNameErr")).ToString(), "Name");
                }
                else if (!CommonFunctionalities.IsInSupportedLanguage(Name))
                {
                    SetDataError("Name", (Translator.Translate.Translate("ToCheckLanguage")).ToString(), "Name");
                }

                if (!CommonFunctionalities.ValidateSpecialCharacters(Name))
                {
                    SetDataError("Name", (Translator.Translate.Translate("UnsupportedCharacters")).ToString(),
                        "Name", radioSelection, false, "", "");
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this._systemIdHexBase = "0";
            this._wacnHexBase = "0";
            this._isEditable = true;
        }

        /// <summary>
        /// Runs the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateName(this);
            ValidateWacnHexBase();
            ValidateSystemIdHexBase();
        }

        /// <summary>
        /// Assigns the reference on ID.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
        }

        /// <summary>
        /// Sets (Adds) data error for the specific property
        /// Overridden this method to validate WAN collection's count by valling parent's validation while error is raised
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="message"></param>
        /// <param name="ctrlName"></param>
        /// <param name="isreferenceinGrid"></param>
        /// <param name="overRideFieldAttributeName"></param>
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            base.SetDataError(propertyName, message, ctrlName);
            // Only on the transition to 0 or 1 erroring children is the parent's summary error
            // refreshed. That avoids re-running parent validation for every extra error.
            int count = ((P25NetworksModel)this.ParentModel).ListItem.Where(a => a.HasError).Count()
                + ((P25NetworksModel)this.ParentModel).UnlicensedNetworks.Where(a => a.HasError).Count();
            if (count == 1 || count == 0 )
            {
                this.ParentModel.ValidateChildElementsForParent();
            }
        }

        /// <summary>
        /// Removes the data error for the specific property
        /// Overridden this method to validate WAN collection's count by valling parent's validation
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="controlName"></param>
        /// <param name="isreferenceinGrid"></param>
        /// <param name="overRideFieldName"></param>
        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            base.RemoveError(propertyName);
            int count = ((P25NetworksModel)this.ParentModel).ListItem.Where(a => a.HasError).Count()
                + ((P25NetworksModel)this.ParentModel).UnlicensedNetworks.Where(a => a.HasError).Count();
            // The parent is revalidated on removal only if it currently shows a ListItem or
            // UnlicensedNetworks summary error, so its stale "ErrInEntries" error can be cleared.
            if (this.CurrentPersonalityModel.ListOfError.ContainsKey(this.ParentModel))
            {
                if (this.CurrentPersonalityModel.ListOfError[this.ParentModel].Any(a => a.PropertyName == "ListItem") 
                    || this.CurrentPersonalityModel.ListOfError[this.ParentModel].Any(a => a.PropertyName == "UnlicensedNetworks"))
                {
                    if (count == 1 || count == 0)
                    {
                        this.ParentModel.ValidateChildElementsForParent();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Additional information.
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            return " for P25 WAN - " + Name;
        }

        internal override void ValidateAdditionalString()
        {
            if (this.CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
    }
}
