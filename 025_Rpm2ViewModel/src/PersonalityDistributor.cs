/*
 * Holds static state shared between screens: the current personality and user profile view models
 * and models, a window manager, and flags for the entry route. GetBaseParameters makes sure the
 * shared personality view model exists. It also makes sure that view model has an error panel,
 * error list, event aggregator and synopsis attached, creating only the pieces that are missing.
 */
using RPM2_Utilities;
using System;
using System.ComponentModel.Composition;
using System.Yaml.Serialization;
using ProtoErrorsList = System.Collections.Generic.List<System.Tuple<string, string, string>>; //ErrorDetailsList - Tuple contains (Error, Level, artefactPath)
namespace RPM2_ViewModel
{
    public class PersonalityDistributor
    {
        #region Private Variable
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public static PersonalityViewModel _currentPersViewModel;
        public static PersonalityViewModel _overridenViewModel;
        public static IDockAwareWindowManagers _windowManager;
        public static bool IsFromCLI;
        public static bool IsFromPersComp;
        public static bool IsFromPM;
        public static UserProfileViewModel _currentUPViewModel;
        public static RPM2_Model.PersonalityModel _currentPersModel;
        #endregion

        #region Public Variables
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public static PersonalitySynopsisViewModel CurrentPersonalitySynopsisVM;
        #endregion

        #region Comparator Methods
        // Initializes the values required for loading by the Personality Comparator.
        public static void GetBaseParameters()
        {
            // A new panel and list are built on every call, even when the view model already has
            // them; they are linked together and set to show all radio types.
            ErrorsPanelViewModel perErrorPanelVM = new ErrorsPanelViewModel();
            HandleErrorsPanelList _firstErrorList = new HandleErrorsPanelList();
            perErrorPanelVM.SetHandleErrorsPanelList(_firstErrorList);
            perErrorPanelVM.NotifyOfPropertyChange("RadioTypes");
            perErrorPanelVM.SelectedRadioType = "All";
            perErrorPanelVM.NotifyOfPropertyChange("SelectedRadioType");
            var eventAggregator = new RPM2_Utilities.RPMEventAggregator();

            if (_currentPersViewModel == null)
            {
                _currentPersViewModel = new PersonalityViewModel(new PersonalitySynopsisViewModel(), perErrorPanelVM, _firstErrorList, eventAggregator);

            }
            // An existing view model without an error list gets the fresh panel, list and
            // aggregator together, so the three stay matched.
            if (_currentPersViewModel._errHandle == null)
            {
                _currentPersViewModel._errPanelVM1 = perErrorPanelVM;
                _currentPersViewModel._errHandle = _firstErrorList;
                _currentPersViewModel._eventAggregator = eventAggregator; ;
            }
            if (_currentPersViewModel.perSynop == null)
            {
                _currentPersViewModel.perSynop = new PersonalitySynopsisViewModel();
            }
        }
        #endregion Comparator Methods
    }
}
