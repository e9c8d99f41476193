/*
 * Keeps a list of FleetViewModel wrappers in step with the NoOfAgencies text of an
 * AgencyDataOptionsModel. The count is parsed as an integer. LoadAgencies then trims surplus
 * wrappers and their FleetModel children from the end, and appends new ones created through the
 * personality model until the count is met. Finally it passes the count to every wrapper through
 * SetAgenciesCount, so each one rebuilds its number list. The constructor that takes a personality
 * model reuses stored agencies when the model already has some, and otherwise builds them fresh.
 * The NoOfAgencies setter runs LoadAgencies again on each non-empty change.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RPM2_Model;
using Caliburn.Micro;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    [System.Reflection.DefaultMember("Item")]//to create a indexer.
    public class AgencyDataOptionsViewModel : ErrorModelBase
    {
        #region variables

        private string _noOfAgencies;
        /// <summary>
        /// Built in step with the model's Agencies list; LoadAgencies removes entries from the end
        /// of both together.
        /// </summary>
        ObservableCollection<FleetViewModel> _agencies;
        
        //Model class Object
        AgencyDataOptionsModel _currentAgencyDataOptionsModel;
        
       
        #endregion

        #region Constructor

        //Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options">Personality Model</param>
        /// <param name="option">Options</param>
        /// <param name="windowManager">WindowManager</param>
        public AgencyDataOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager): base(options,option,windowManager)
        {
            try
            {
                // The stored option is read first because both branches below depend on its
                // Agencies list and its NoOfAgencies text.
                _currentAgencyDataOptionsModel = options.GetOption<AgencyDataOptionsModel>(ViewModelEnum.AgencyDataOptions);
                _agencies = new ObservableCollection<FleetViewModel>();

                // Stored entries are wrapped as they are, with no call to LoadAgencies, so no
                // model children are added or removed on this path. Int32.Parse throws if
                // NoOfAgencies is not a whole number, and that lands in the catch below.
                if (CurrentAgencyDataOptionsModel.Agencies.Count > 0)
                {//Scenario where there is data
                    //new fleet viewmodel loaded with exsisting agenciesmodel and added to list.CurrentAgencyDataOptionsModel

                    int maxLimit = Int32.Parse(CurrentAgencyDataOptionsModel.NoOfAgencies);
                    // The list was just created and is empty, so this branch always runs. It reads
                    // at most the first NoOfAgencies model entries that the model holds.
                    if (_agencies.Count < maxLimit)
                    {
                        // Both bounds apply: with NoOfAgencies "4" and 6 stored entries only
                        // entries 0 to 3 are wrapped; with "4" and 2 stored entries only those 2
                        // are wrapped and none are created.
                        for (int xInd = 0; xInd < maxLimit && xInd < _currentAgencyDataOptionsModel.Agencies.Count; xInd++)
                        {
                            FleetViewModel fleetView = new FleetViewModel(_currentAgencyDataOptionsModel.Agencies[xInd] as FleetModel);
                            _agencies.Add(fleetView);
                        }
                    }
                    // Gives each wrapper its number list for the current count; the Count check
                    // skips indexes that had no stored entry.
                    for (int xInd = 0; xInd < maxLimit; xInd++)
                    {
                        if (_agencies.Count > xInd)
                        {
                            _agencies[xInd].SetAgenciesCount(CurrentAgencyDataOptionsModel.NoOfAgencies);
                        }
                    }
                    //when control has reached here it is loading from yaml hence clearing the agencies loaded from yaml since the optionsmodel controls
                    if (maxLimit <= 0)
                    {
                        // Reached with a count of zero or less; the stored entries are dropped
                        // from the model, and none of them were wrapped above.
                        _currentAgencyDataOptionsModel.Agencies.Clear();
                    }
                    
                }
                else
                {
                    //Newly needs to be created
                    LoadAgencies();
                }               
            }
            catch (Exception)
            {

                // Logs the failure and disposes the partly built object before rethrowing, so the
                // caller still receives the original exception.
                Logger.Error(Logger.ScreenType.Fleet, "AgencyDataOptionsViewModel", new object[] { "AgencyDataOptionsViewModel()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.Fleet, "AgencyDataOptionsViewModel", new object[] { "AgencyDataOptionsViewModel()" });
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates a new option through CurrentPersonalityModel, sets that option's
        /// CurrentPersonalityModel to null, makes it CurrentElement and fills its agencies through
        /// LoadAgencies.
        /// </summary>
        public AgencyDataOptionsViewModel()
        {
            try
            {
                AgencyDataOptionsModel adm = CurrentPersonalityModel.CreateOption<AgencyDataOptionsModel>(ViewModelEnum.AgencyDataOptions);

                _currentAgencyDataOptionsModel = adm;
                adm.CurrentPersonalityModel = null;
                CurrentElement = _currentAgencyDataOptionsModel;
                _agencies = new ObservableCollection<FleetViewModel>();

                LoadAgencies();

            }
            catch (Exception)
            {

                Logger.Error(Logger.ScreenType.Fleet, "AgencyDataOptionsViewModel", new object[] { "AgencyDataOptionsViewModel()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.Fleet, "AgencyDataOptionsViewModel", new object[] { "AgencyDataOptionsViewModel()" });
                Dispose(true);
                throw;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads and writes the model's text directly. A null or empty value leaves both the model
        /// and the list unchanged, but the change notification is still raised. Any other value is
        /// stored and LoadAgencies resizes the list, so text that is not a whole number throws from
        /// there.
        /// </summary>
        public string NoOfAgencies
        {
            get
            {
                return CurrentAgencyDataOptionsModel.NoOfAgencies;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if ((value == null) && (PersonalityDistributor._currentPersViewModel.RequiredVersionCheck))
                    {
                        CurrentAgencyDataOptionsModel.NoOfAgencies = string.Empty;
                    }
                    else
                    {
                        CurrentAgencyDataOptionsModel.NoOfAgencies = value;
                    }
                
                    LoadAgencies();
                }
                RaisePropertyChanged("NoOfAgencies");
            }
           
        }
        /// <summary>
        /// Replacing the collection does not touch the model's Agencies list; only LoadAgencies
        /// keeps the two in step.
        /// </summary>
        public ObservableCollection<FleetViewModel> Agencies
        {
            get
            {
                return _agencies;
            }
            set
            {
                _agencies = value;
                RaisePropertyChanged("Agencies");
            }
        }
        //HardCoding the 'TLE1000 C2 800/900')(MCC7500_TLE1000C2_800900)  
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadio
        {
            get
            {

                bool retVal;
                // True when the radio ID passes any one of four tests: IsXLType,
                // IsXGPortableTypeNoXG15, IsXGMobileType, or equality with
                // MCC7500_TLE1000C2_800900. The first and last tests read the ID from
                // CurrentPersonalityModel, the middle two from
                // PersonalityDistributor._currentPersViewModel.
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    && !(CommonFunctionalities.IsXGPortableTypeNoXG15(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID))
                     && !(CommonFunctionalities.IsXGMobileType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID))
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.MCC7500_TLE1000C2_800900
                    )
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }

                return retVal;

            }
        }
        public AgencyDataOptionsModel CurrentAgencyDataOptionsModel
        {
            get 
            {
                return _currentAgencyDataOptionsModel;
            }
        }
        #endregion

        #region Override Function
        public override void ViewModelDeactivate()
        {
          
            base.ViewModelDeactivate();
        }
        #endregion

        #region Private function

        /// <summary>
        /// Method to laod the agency view model and load end node
        /// </summary>
        private void LoadAgencies()
        {
            try
            {
                //add or remove agencies
                int intParseAgecies = Int32.Parse(CurrentAgencyDataOptionsModel.NoOfAgencies);
                // The count is parsed on every call, so an empty or non-numeric NoOfAgencies
                // throws here, and the catch below passes the exception on to the constructor or
                // setter.
                int maxLimit = Int32.Parse(CurrentAgencyDataOptionsModel.NoOfAgencies);
                // Shrinks the list by removing wrappers from the last index down to maxLimit,
                // deleting each wrapper's FleetModel from the option's Agencies before dropping
                // the wrapper. With 5 wrappers and a count of "3", indexes 4 and then 3 are
                // removed; with "0", all of them go.
                if (_agencies != null && _agencies.Count > Int32.Parse(CurrentAgencyDataOptionsModel.NoOfAgencies))                    
                {
                    //new fleet view model loaded with exsisting model and added.
                     
                    for (int xInd = (_agencies.Count - 1); xInd > (maxLimit - 1); xInd--)
                    {//done for removal.
                        var retVal = CurrentPersonalityModel.RemoveOptionChildElement<FleetModel>(CurrentAgencyDataOptionsModel, _agencies[xInd].CurrentFleetModel,CurrentAgencyDataOptionsModel.Agencies);
                        _agencies.RemoveAt(xInd);
                    }
                }
                // Grows the list: each pass asks the personality model for a new FleetModel in the
                // option's Agencies and wraps it, and Index is set to the 1-based position as
                // text. With 1 wrapper and a count of "3", two are added, with Index "2" and "3".
                // The loop ends because each pass adds exactly one wrapper.
                if (_agencies is ObservableCollection<FleetViewModel> && _agencies.Count < maxLimit)
                {
                    while (_agencies.Count != maxLimit)//add the elements based on the count given by the user
                    {
                        FleetViewModel fleetView = new FleetViewModel(CurrentPersonalityModel.AddCollections<FleetModel>(_currentAgencyDataOptionsModel, _currentAgencyDataOptionsModel.Agencies) as FleetModel);
                        //Include fleetviewmodel with index
                        int ind = _agencies.Count + 1;
                        fleetView.Index = ind.ToString();
                        _agencies.Add(fleetView);
                    }
                }
                // Runs after both resizes, so every wrapper, old or new, gets a number list sized
                // for the final count.
                for (int xInd = 0; xInd < maxLimit; xInd++)
                {
                    //include dividend indexes
                    if (_agencies.Count > xInd)
                    {
                        _agencies[xInd].SetAgenciesCount(CurrentAgencyDataOptionsModel.NoOfAgencies);
                    }
                }           
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion
    }
}
