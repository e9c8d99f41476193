/*
 * Models one site in a site list: a name, a site ID and an RFSS ID held as hex text, and a link to
 * a P25 network. The network object is not written to YAML; WANName keeps its name, and
 * AssignReferenceOnID rebuilds the link by matching that name against the available networks. On
 * the global page those networks come from the WAN list chosen on the parent; elsewhere they come
 * from the personality. Both IDs must parse as hex within 1 to 254. SetDataError and RemoveError
 * are overridden so each change to this site's errors can refresh the parent SiteListModel's
 * summary error.
 */
using System;
using System.Linq;
using System.Yaml.Serialization;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Globalization;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace RPM2_Model
{
    public class SiteModel : ChildDataElementModel
    {
        /// <summary>
        /// Network chosen for this site; it is cleared whenever it is not found among the available
        /// networks.
        /// </summary>
        private P25NetworkModel _selectedP25Wan;
        private string _siteIdHexBase;
        private string _rfssIdHexBase;
        private string _wanName;
        /// <summary>
        /// RefID of the selected network, or 0 when none is chosen; set by AssignRefIdOnP25Wan.
        /// </summary>
        private int _p25WanRef;
        /// <summary>
        /// Bounds for both IDs: 1 to 254 decimal, which is 0x01 to 0xFE.
        /// </summary>
        private const int SITEANDRFSS_MIN = 1;
        private const int SITEANDRFSS_MAX = 254;

        public SiteModel() :
            base()
        {
            ElementName = "Site List";
            SetDefaultValues();
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = @"WA Network", SupportedRadios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 | ErrorHandlingForRadios.APXONEUIRADIO
                                                                | ErrorHandlingForRadios.XG75)]
        [CompareProperty("WA Network", 3, true, "Name", "", false)]
        public P25NetworkModel SelectedP25Wan
        {
            get
            {
                return _selectedP25Wan;
            }
            set
            {
                // Outside the global page, RegisterEvent is given the new and the previous network
                // with ValidateP25WAN as handler, before the field changes.
                if (CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage)
                {
                    RegisterEvent(value, _selectedP25Wan, ValidateP25WAN);
                }
                _selectedP25Wan = value;

                // WANName and the reference number follow the object so the link can be rebuilt
                // later; a null network gives an empty name and reference 0.
                if(_selectedP25Wan == null)
                { 
                    WANName = string.Empty; 
                }
                else 
                {
                    WANName = _selectedP25Wan.Name;
                }

                AssignRefIdOnP25Wan();
                ValidateP25WAN();
            }
        }
        

        public int P25wanRef
        {
            get
            {
                return _p25WanRef;
            }
            set
            {
                _p25WanRef = value;
                // Assigning the reference triggers a lookup, but that lookup matches networks by
                // WANName, not by this number.
                AssignP25WanOnRefID();
            }
        }

        [DefaultValue("")]
        public string WANName
        {
            get
            {
                return _wanName;
            }
            set
            {
                _wanName = value;
            }
        }



        [CompareProperty("Site ID", 4, false, "", "", false)]
        [Field(FieldName = @"Site ID", SupportedRadios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 |
                                                        ErrorHandlingForRadios.APXONEUIRADIO | ErrorHandlingForRadios.XG75)]
        [DefaultValue(@"0")]
        public string SiteIdHexBase
        {
            get
            {
                return _siteIdHexBase;
            }
            set
            {
                _siteIdHexBase = value;
                // The check may rewrite the stored text; for example, "0x1A/26" is stored back as
                // "1A".
                ValidateSiteIDHexBase();
            }
        }

        [CompareProperty("RFSS ID", 5, false, "", "", false)]
        [Field(FieldName = @"RFSS ID", SupportedRadios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 |
                                                         ErrorHandlingForRadios.APXONEUIRADIO | ErrorHandlingForRadios.XG75)]
        [DefaultValue(@"0")]
        public string RFSSIDHexBase
        {
            get
            {
                return _rfssIdHexBase;
            }
            set
            {
                _rfssIdHexBase = value;
                ValidateRfssIDHexBase();
            }
        }

        /// <summary>
        /// Formats hex text as "0x&lt;upper hex&gt;/&lt;decimal&gt;", so "1a" gives "0x1A/26". Text
        /// that already contains "/" or does not parse as hex is returned unchanged.
        /// </summary>
        private string GetHexBaseValue(string value)
        {
            UInt32 intValue = 0;
            if (!value.Contains("/") && UInt32.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out intValue))
            {
                return string.Format("0x{0}/{1}", value.ToUpper(), intValue);
            }
            return value;
        }

        public void ValidateSiteIDHexBase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SiteIdHexBase");

                string message = Translator.Translate.Translate("VR1toFE").ToString();
                // The result goes straight into the field, skipping the setter, so validation does
                // not loop; both IDs use the same message key.
                _siteIdHexBase = ValidateHexBase(_siteIdHexBase, SITEANDRFSS_MIN, SITEANDRFSS_MAX, "SiteIdHexBase", message, "SiteIdHexBase");
            }
        }

        public void ValidateRfssIDHexBase()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("RFSSIDHexBase");

                string message = Translator.Translate.Translate("VR1toFE").ToString();
                _rfssIdHexBase = ValidateHexBase(_rfssIdHexBase, SITEANDRFSS_MIN, SITEANDRFSS_MAX, "RFSSIDHexBase", message, "RFSSIDHexBase");
            }
        }

        /// <summary>
        /// Reduces "0x&lt;hex&gt;/&lt;decimal&gt;" text to its hex digits, then checks the range.
        /// Tracing "0xFE/254": splitting on '/' gives "0xFE", splitting on 'x' gives "FE", which
        /// parses to 254 and passes. "FF" (255) and the default "0" both fail. The stripped text is
        /// returned whether it is valid or not.
        /// </summary>
        private string ValidateHexBase(string value, int minValue, int maxValue, string propertyName, string message, string ctrlName)
        {
            if (value.Contains("/"))
            {
                // Expects the part before "/" to contain an 'x' followed by digits. Something like
                // "12/18" has no 'x' and keeps its first part, "12".
                string firstPart = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
                value = firstPart.Split(new char[] { 'x' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
            }

            UInt32 intValue = 0;
            if (!UInt32.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out intValue) ||
                intValue > maxValue || intValue < minValue)
            {
                SetDataError(propertyName, message, ctrlName);
            }
            return value;
        }


        public override void ValidateName<T>(T siteAliasName)
        {
            // Runs only when the personality asks for error UI updates; ValidateNameForOpenPers
            // does the same check without that gate.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.isErrorUIUpdateNeeded)
            {
                // Siblings come from the parent's ListItem, so uniqueness is judged within this
                // site list only.
                var siteAliasList = (ParentModel as ListChildModel).ListItem.Cast<ChildDataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementNameforListItem(this, siteAliasList);
            }
        }

        public override void ValidateNameForOpenPers()
        {
            if (CurrentPersonalityModel != null)
            {
                var siteAliasList = (ParentModel as ListChildModel).ListItem.Cast<ChildDataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementNameforListItem(this, siteAliasList);
            }
        }

        public override void RaiseErrorForName(bool raise)
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 |
                                                ErrorHandlingForRadios.APXONEUIRADIO | ErrorHandlingForRadios.XG75;
                RemoveError("Name");

                if (raise || string.IsNullOrEmpty(Name))
                    SetDataError("Name", Translator.Translate.Translate("EntUniqNam").ToString(), "Name");

                var alias = (ParentModel as ListChildModel).ListItem.Cast<DataElementModel>().ToList();
                if (alias != null)
                {
                    // The full name check runs only for an empty name, or for a duplicate where
                    // another site with the same name has a lower RefID. For example, with two
                    // sites named "North" at RefID 3 and 5, RefID 5 is checked and RefID 3 is not.
                    if (string.IsNullOrEmpty(Name) || (alias != null && alias.Count > 1 &&
                        alias.Where(element => element.Name == Name && element.RefID != RefID).OrderBy(element => element.RefID).
                        FirstOrDefault(element => element.RefID < RefID) != null))
                    {
                        CurrentPersonalityModel.ValidateDataElementName(this, alias, 8);
                    }
                }
                // The limit comes from CommonFunctionalities.LongNameLength; the radios mask built
                // above is passed only with the length and character errors.
                if (!string.IsNullOrEmpty(Name) && Name.Length > CommonFunctionalities.LongNameLength)
                {

                    SetDataError("Name", Translator.Translate.Translate("LongName").ToString(), "Name", radios);
                }

                if (!CommonFunctionalities.ValidateSpecialCharacters(Name))
                {
                    SetDataError("Name", Translator.Translate.Translate("UnsupportedCharacters").ToString(), "Name", radios);
                }

            }
        }

        public override string GetAdditionalString()
        {
            // For example, Name "North" gives " for Site North".
            return " for Site " + Name;
        }
        
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        /// <summary>
        /// Keeps the stored reference in step with the selection: the network's RefID, or 0 when
        /// none is chosen.
        /// </summary>
        public void AssignRefIdOnP25Wan()
        {
            _p25WanRef = (_selectedP25Wan == null) ? 0 : _selectedP25Wan.RefID;
        }

        /// <summary>
        /// Rebuilds SelectedP25Wan from WANName. With no P25WAN entry in ListList, the link and
        /// reference are cleared. On the global page with a WAN list chosen on the parent, networks
        /// come from the WAN list whose name matches case-insensitively, taking the last match if
        /// there are several; otherwise they come from GetNetworks. A missing name match leaves
        /// null, which the closing ValidateP25WAN reports.
        /// </summary>
        public void AssignP25WanOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (!CurrentPersonalityModel.ListList.ContainsKey(ModelListType.P25WAN))
                {
                    _selectedP25Wan = null;
                    _p25WanRef = 0;
                    return;
                }

                ObservableCollection<ChildDataElementModel> networks = null;
                if (CurrentPersonalityModel.IsGlobalPage && (ParentModel as SiteListModel).SelectedWanList != null)
                {
                    P25WanListGridModel _p25WanListModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
                    if (_p25WanListModel != null && _p25WanListModel.ListCollection.Count>0)
                    {
                        foreach (P25NetworksModel item in _p25WanListModel.ListCollection)
                        {
                            if ((item.Name != null) && (item.Name.ToUpper() == (ParentModel as SiteListModel).SelectedWanList.ToUpper()))
                            {
                                networks = item.ListItem;
                            }
                        }
                    }
                }
                else
                {
                    networks = CurrentPersonalityModel.GetNetworks();
                }

                if (networks != null && networks.Count > 0)
                {
                    _selectedP25Wan = networks.Where(a => a.Name == _wanName).FirstOrDefault() as P25NetworkModel;
                    if (CurrentPersonalityModel != null && !CurrentPersonalityModel.IsGlobalPage)
                    {
                        RegisterEvent(_selectedP25Wan, null, ValidateP25WAN);
                    }
                }
                else
                {
                    _selectedP25Wan = null;
                    _p25WanRef = 0;
                }
                ValidateP25WAN();
            }
        }

        /// <summary>
        /// Clears the grid-referenced error and gathers the available networks the same way
        /// AssignP25WanOnRefID does. It then drops a selection that is not among them. When a
        /// chosen network disappears outside the global page, the parent's Scope flag is turned
        /// off. A site left without a network gets the grid error.
        /// </summary>
        public void ValidateP25WAN()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedP25Wan", "SelectedP25WanName", true);

                ObservableCollection<ChildDataElementModel> networks = null;
                if (CurrentPersonalityModel.IsGlobalPage && (ParentModel as SiteListModel).SelectedWanList != null)
                {
                    P25WanListGridModel _p25WanListModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
                    if (_p25WanListModel != null && _p25WanListModel.ListCollection.Count > 0)
                    {
                        foreach (P25NetworksModel item in _p25WanListModel.ListCollection)
                        {
                            if ((item.Name != null) && (item.Name.ToUpper() == (ParentModel as SiteListModel).SelectedWanList.ToUpper()))
                            {
                                networks = item.ListItem;
                            }
                        }
                    }
                }
                else
                {
                    networks = CurrentPersonalityModel.GetNetworks();
                }

                if (networks != null && networks.Count() > 0)
                {
                    ChildDataElementModel selectedWan = _selectedP25Wan;
                    // Contains compares with Equals, not by name. A selection missing from the
                    // list goes to RegisterEvent as the old value, with null as the new one,
                    // before it is cleared.
                    if (!networks.Contains(selectedWan))
                    {
                        RegisterEvent(null, _selectedP25Wan, ValidateP25WAN);
                        if(!CurrentPersonalityModel.IsGlobalPage && (ParentModel as ListChildModel).Scope && _selectedP25Wan != null)
                        {
                           (ParentModel as ListChildModel).Scope = false;
                        }
                        _selectedP25Wan = null;
                    }
                }
                else
                {
                    // With no networks at all, the selection is cleared the same way, including
                    // the Scope reset.
                    if (!CurrentPersonalityModel.IsGlobalPage && (ParentModel as ListChildModel).Scope && _selectedP25Wan != null)
                    {
                        (ParentModel as ListChildModel).Scope = false;
                    }
                    _selectedP25Wan = null;
                }

                if (_selectedP25Wan == null)
                {
                    SetDataError("SelectedP25Wan", Translator.Translate.Translate("P25WANSysErr").ToString(), "SelectedP25WanName", true);
                }
            }
        }

        public override void RunBusinessRule()
        {
            // Order is name, then RFSS ID, site ID and network; each check clears its own error
            // key before testing.
            ValidateName(this);
            ValidateRfssIDHexBase();
            ValidateSiteIDHexBase();
            ValidateP25WAN();
        }

        public override void SetDefaultValues()
        {
            // Fields are set directly, so the setters' validation and reference updates do not
            // run. The "0" ID defaults fail the 1 to 254 range once validated.
            _selectedP25Wan = null;
            WANName = string.Empty;
            _siteIdHexBase = "0";
            _rfssIdHexBase = "0";
        }

        public override void AssignReferenceOnID()
        {
            AssignP25WanOnRefID();
        }

       


        /// <summary>
        /// After recording the error, the parent's summary is rebuilt only when zero or one site
        /// has an error, which covers the moment the first site fails. For example, with three
        /// sites and one new failure the count is 1, so the parent gets its sites error.
        /// </summary>
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            base.SetDataError(propertyName, message, ctrlName, isreferenceinGrid);
            int count = (ParentModel as SiteListModel).ListItem.Where(a => a.HasError == true).Count();
            if (count == 1 || count == 0)
            {
                ParentModel.ValidateChildElementsForParent();
            }
        }

        /// <summary>
        /// After clearing, the parent is rebuilt only if it holds a ListItem error and at most one
        /// site still has an error. This way the sites error is dropped once no failing site
        /// remains.
        /// </summary>
        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            base.RemoveError(propertyName, controlName, isreferenceinGrid);
            int count = (ParentModel as SiteListModel).ListItem.Where(a => a.HasError == true).Count();
            if (CurrentPersonalityModel.ListOfError.ContainsKey(ParentModel))
            {
                if (CurrentPersonalityModel.ListOfError[ParentModel].Any(a => a.PropertyName == "ListItem"))
                {
                    if (count == 1 || count == 0)
                    {
                        ParentModel.ValidateChildElementsForParent();
                    }
                }
            }
        }
    }
}
