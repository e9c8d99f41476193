/*
 * Represents one named site list: its site entries in ListItem plus the name of an associated P25
 * WAN list. The list is in error when it is empty or when any site has an error. SiteModel calls
 * back into ValidateChildElementsForParent to keep that error current. Setting SelectedWanList
 * looks up the matching network list in the personality's P25WAN grid and caches it in
 * SelectedWanListforWAN, which is not serialized. The list's name is checked against the other
 * site lists in the SITEALIAS grid.
 */
using static RPM2_Utilities.Translator;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Windows;

namespace RPM2_Model
{
    public class SiteListModel : ListChildModel
    {
        private string _selectedWanList;
        private P25NetworksModel _selectedWanListforWAN;
        private const int SitesCountLimit = 512;
        private ObservableCollection<ChildDataElementModel> _listItem;

        public SiteListModel() 
        {
            ElementName = "Site List";
            SetDefaultValues();
        }

        [CompareProperty("Site Collection", 2, false, "", "Name", false)]
        [Field(FieldName = @"Items Count", SupportedRadios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 | ErrorHandlingForRadios.APXONEUIRADIO |
            ErrorHandlingForRadios.XG75)]
        public override ObservableCollection<ChildDataElementModel> ListItem
        {
            get
            {
                // Created lazily, so ListItem is never null on read.
                if (_listItem == null)
                {
                    _listItem = new ObservableCollection<ChildDataElementModel>();
                }

                return _listItem;
            }
            set
            {
                _listItem = value;
            }
        }

        [Field(FieldName = @"P25 WAN List", SupportedRadios = ErrorHandlingForRadios.XG100F | ErrorHandlingForRadios.XTL5000 | ErrorHandlingForRadios.APXONEUIRADIO |
                                                   ErrorHandlingForRadios.XG75)]
        [DefaultValue("")]
        public string SelectedWanList
        {
            get
            {
                return _selectedWanList;
            }

            set
            {
                _selectedWanList = value;
                // The setter validates at once, which can clear the name again when the P25WAN
                // grid holds no list of that name.
                ValidateSelectedWanList();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> SourceofWanList
        {
            get
            {
                // Built fresh on every read from the *.wanx files in the default global-set
                // directory, using file names without extension; for example, "North.wanx" becomes
                // "North".
                ObservableCollection<string> list = new ObservableCollection<string>();
                string[] fileNames = System.IO.Directory.GetFiles(CommonFunctionalities.DefaultGlobalSetDir, "*.wanx");

                foreach (var item in fileNames)
                {
                    list.Add(System.IO.Path.GetFileNameWithoutExtension(item));
                }
                return list;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksModel SelectedWanListforWAN
        {
            get
            {
                return _selectedWanListforWAN;
            }
            set
            {
                _selectedWanListforWAN = value;
            }
        }


        public override void ValidateName<T>(T Option)
        {
            if (CurrentPersonalityModel != null)
            {
                // Collects every site list from the SITEALIAS grid so ValidateDataElementName can
                // compare this list's name against them.
                List<DataElementModel> SiteAliasList = CurrentPersonalityModel.GetList<SiteListGridModel>(ModelListType.SITEALIAS).ListCollection.Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, SiteAliasList, 8);
            }
        }
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        public override void SetDefaultValues()
        {
            // Only the WAN selection is reset; the site entries are left untouched.
            _selectedWanList = null;
            _selectedWanListforWAN = null;
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateChildElementsForParent();
            ValidateSelectedWanList();
        }

        public override void ValidateChildElementsForParent()
        {
            RemoveError("ListItem");
            // An empty list gets the one-entry error; otherwise a single failing site is enough
            // for the sites error. Only one of the two is set at a time.
            if (ListItem.Count == 0)
            {
                SetDataError("ListItem", Translator.Translate.Translate("SiteListOneEntry").ToString(), "ItemsCount");
            }
            else if (ListItem.Any(a => a.HasError == true))
            {
                SetDataError("ListItem", Translator.Translate.Translate("ErrInSites").ToString(), "ItemsCount");
            }
        }

        public void ValidateSelectedWanList()
        {
            if (CurrentPersonalityModel != null)
            {
                bool isWanListFound = false;
                RemoveError("SelectedWanList");
                P25WanListGridModel _p25WanListModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN);
                if (_p25WanListModel != null)
                {
                    foreach (P25NetworksModel item in _p25WanListModel.ListCollection)
                    {
                        // This is an exact, case-sensitive name match; the first match is cached.
                        if (item.Name == _selectedWanList)
                        {
                            SelectedWanListforWAN = item;
                            isWanListFound = true;
                            break;
                        }
                    }
                    if (!isWanListFound)
                    {
                        // Fields are cleared directly rather than through the setter, so this
                        // method is not re-entered. Outside the global page, a missing list clears
                        // the name without raising any error.
                        _selectedWanList = null;
                        SelectedWanListforWAN = null;
                        if (CurrentPersonalityModel.IsGlobalPage)
                        {
                            SetDataError("SelectedWanList", Translator.Translate.Translate("P25WANListSysErr").ToString(), "P25WANList");
                        }
                    }
                }

                if (_selectedWanList != null)
                {
                    // A name whose .wanx file is missing from the default global-set directory
                    // keeps the name but drops the cached list object.
                    if (!System.IO.File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" + _selectedWanList + ".wanx"))
                    {
                        if (SelectedWanListforWAN != null)
                        {
                            SelectedWanListforWAN = null;
                        }
                    }
                    // On the global page, an error inside the found WAN list is also reported on
                    // this site list. When the P25WAN grid is absent, isWanListFound stays false
                    // and this never fires.
                    if ((CurrentPersonalityModel.IsGlobalPage && _selectedWanListforWAN != null) && _selectedWanListforWAN.HasError && isWanListFound)
                    {
                        SetDataError("SelectedWanList", Translator.Translate.Translate("P25WanListErr").ToString(), "P25WANList");
                    }
                }
            }
        }


        public override string GetParentName()
        {
            return Name;
        }
    }
}
