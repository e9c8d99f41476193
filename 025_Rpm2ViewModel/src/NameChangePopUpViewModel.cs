/*
 * Holds the state of a rename dialog and applies the typed name to either a conventional site list
 * or a P25 network entry. The caller sets ScreenType and the matching selected item. The view
 * binds NewName, whose setter checks each value as it is typed. UpdateName then writes the name to
 * the selected item and publishes a breadcrumb update through the inherited event aggregator.
 * Every property is marked never to be YAML-serialized, so dialog state stays out of saved data.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Reflection;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class NameChangePopUpViewModel : GlobalModelBase
    {
        private string _oldName;
        private string _newName;
        /// <summary>
        /// Only one of this field and _selectedP25WANList is read, chosen by _screenType in
        /// UpdateName.
        /// </summary>
        private SiteList _selectedSiteList;
        private RPM2_Utilities.ViewModelEnum _screenType;
        private P25NetworksViewModel _selectedP25WANList;
        public NameChangePopUpViewModel(string displayName)
        {
            DisplayName = displayName;
        }

        public NameChangePopUpViewModel()
        {
        }
        public void UpdateName()
        {
            // Any screen type other than the two below changes nothing and publishes nothing. For
            // a matching case, the selected item for that screen must be set first, or the
            // assignment throws a NullReferenceException.
            switch (_screenType)
            {
                case RPM2_Utilities.ViewModelEnum.ConventionalSiteViewModel:
                    _selectedSiteList.Name = _newName;
                    // The event is published only after the rename, so subscribers that refresh
                    // the breadcrumb read the new name.
                    _eventAggregator.Publish(LevelFourBreadCrumUpdate.SiteNameChange);
                    break;
                case RPM2_Utilities.ViewModelEnum.P25NetworksViewModel:
                    _selectedP25WANList.Name = _newName;
                    _eventAggregator.Publish(LevelFourBreadCrumUpdate.P25NetworksNameChange);
                    break;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)] 
		
		public string OldName { get => _oldName; set => _oldName = value; }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NewName
        {
            get => _newName; set
            {
                // Runs before either check so that errors set for an earlier value can be replaced
                // by this value's results.
                RemoveDataError("NewName");
                bool check = false;
                if (value == "" || value == null)
                {
                    check = true;
                }
                if (!CommonFunctionalities.IsInSupportedLanguage(value))
                {
                    SetFieldDataError("NewName", Translate.Translate("ToCheckLanguage").ToString());
                }
                if (check)
                {
                    SetFieldDataError("NewName", Translate.Translate("EntVUniqNam").ToString());
                }
                // The value is stored and announced even when it failed a check, so the view keeps
                // showing what the user typed next to the error.
                _newName = value;
                NotifyOfPropertyChange("NewName");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ViewModelEnum ScreenType { get => _screenType; set => _screenType = value; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SiteList SelectedSiteList { get => _selectedSiteList; set => _selectedSiteList = value; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public P25NetworksViewModel SelectedP25WANList { get => _selectedP25WANList; set => _selectedP25WANList = value; }
    }
}
