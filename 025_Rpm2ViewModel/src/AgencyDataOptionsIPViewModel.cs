/*
 * Backs the EDACS IP agency settings screen by keeping a chosen number of agencies in step with a
 * list of per-agency FleetIPViewModel rows and with the FleetIPModel children held in the
 * personality model. Both constructors get the AgencyDataOptionsIPModel from a personality model
 * and then build the rows. PreloadedAgencies wraps entries the model already holds, while
 * LoadAgencies adds or removes entries until the count matches. Setting NoOfAgencies writes
 * through to the model and reruns LoadAgencies, which also recomputes the allowed fleet counts and
 * clamps rows whose fleet choice no longer fits. The shared _validationFlagAgencyIP field picks
 * which notification call each setter makes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Reflection;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class AgencyDataOptionsIPViewModel : ErrorModelBase
    {
		#region Constructor
		/// <summary>
		/// Selects the notification path in every setter here: true sends NotifyOfPropertyChange,
		/// false sends RaisePropertyChanged. LoadAgencies and PreloadedAgencies set it and clear it
		/// again, so it is false after either returns.
		/// </summary>
		public bool _validationFlagAgencyIP;
        /// <summary>
        /// Initializes all the class variables and command objects
        /// </summary>
        public AgencyDataOptionsIPViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // An existing agency list in the model means a saved personality is being opened, so
            // its entries are wrapped rather than new ones being created.
            try
            {
				//Initailising the validation flag to true, which will allow the UI notification to get updated only when it's initialised in the UI
				_validationFlagAgencyIP = true;

				//Initialising the current Agency Ip Model. 
				this._currentAgencyDataOptionsIPModel = options.CreateOption<AgencyDataOptionsIPModel>(RPM2_Utilities.ViewModelEnum.AgencyDataOptionIPView);

				//Checking whether agency Models are already present - This is when you load the personality
				if (this._currentAgencyDataOptionsIPModel.AgencyNumberSource.Count > 0)
				{
					//Load the Personality Agencies
					PreloadedAgencies();
				}
				else
				{
					//Load the Agenices
					this.LoadAgencies();
				}

                //Initializing the Validation Flag to make the notification happen
                _validationFlagAgencyIP = false;
            }
            catch (Exception e)
            {
				// The exception is logged and then rethrown, so a failed build never yields a
				// half-initialised view model.
				Logger.Error(Logger.ScreenType.UserInterface, "AgencyDataOptionsIPViewModel", "AgencyDataOptionsIPViewModel()", "throw Exception");
				Logger.TraceExitMethod(Logger.ScreenType.UserInterface, "AgencyDataOptionsIPViewModel", "AgencyDataOptionsIPViewModel()");
                throw;
            }
        }

        /// <summary>
        /// Constructor - When UI page is loaded 
        /// </summary>
        public AgencyDataOptionsIPViewModel()
        {
            try
            {
                // The model comes from the inherited CurrentPersonalityModel rather than from a
                // constructor argument.
                this._currentAgencyDataOptionsIPModel = CurrentPersonalityModel.CreateOption<AgencyDataOptionsIPModel>(RPM2_Utilities.ViewModelEnum.AgencyDataOptionIPView);
                CurrentAgencyDataOptionsIPModel.CurrentPersonalityModel = null;
                CurrentElement = _currentAgencyDataOptionsIPModel;

                // An empty collection has a count of zero, so PreloadedAgencies below still builds
                // the list of agency counts. LoadAgencies then finds that list filled and does not
                // reset NoOfAgencies to "0".
                _noOfAgenciesSource = new ObservableCollection<string>();

                //Load the Agencies
                PreloadedAgencies();
                // Runs after PreloadedAgencies has wrapped the model's entries, so this pass only
                // adds or removes rows if the counts still differ.
                this.LoadAgencies();
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.UserInterface, "AgencyDataOptionsIPViewModel", "AgencyDataOptionsIPViewModel()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.UserInterface, "AgencyDataOptionsIPViewModel", "AgencyDataOptionsIPViewModel()");
                throw;
            }
        }
        #endregion

        //Changes to EDACS blank personality database defaults
        #region Agency Selection
        string _noOfAgencies;
        /// <summary>
        /// No of agencies and agency controls are loads based on the Number of agencies selection  
        /// </summary>
        [CompareProperty("Number of Agencies", 1, false)]
        public string NoOfAgencies
        {
            // The value lives only in the model, so the getter always reflects what LoadAgencies
            // will parse.
            get { return CurrentAgencyDataOptionsIPModel.NoOfAgencies; }
            set
            {

				// Null or empty input is ignored entirely, so the model keeps its previous count
				// and no reload happens.
				if (!string.IsNullOrEmpty(value))
				{
					//Placing code for the Default Personality check
					bool validationBlock = _validationFlagAgencyIP;
					if (value == null && PersonalityDistributor._currentPersViewModel.RequiredVersionCheck)
					{
						CurrentAgencyDataOptionsIPModel.NoOfAgencies = string.Empty;
					}
					else
					{
						// Must be an integer string, since LoadAgencies parses it with int.Parse
						// and rethrows on failure.
						CurrentAgencyDataOptionsIPModel.NoOfAgencies = value;
					}                

					//Load Agencies
					this.LoadAgencies();

					//Placing code for the Default Personality check
					if (validationBlock)
					{
						// After notifying, the flag is cleared, so later setter calls use
						// RaisePropertyChanged until something sets the flag again.
						NotifyOfPropertyChange(() => NoOfAgencies);
						_validationFlagAgencyIP = false;
					}
					else
					{
						RaisePropertyChanged("NoOfAgencies");
					}
				}
            }
			}

        /// <summary>
        /// Return the condition based on which the UI elements are visible or not
        /// For XG Type of Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
				// True when the active radio ID passes IsXLType, IsXGPortableTypeNoXG15 or
				// IsXGMobileType, or equals the CompassP25 value. The result is computed on each
				// read and is never stored.
				return (CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
				|| CommonFunctionalities.IsXGPortableTypeNoXG15(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
				|| CommonFunctionalities.IsXGMobileType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID)
				|| PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.CompassP25));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds the choices for the number of agencies. LoadAgencies and PreloadedAgencies assign
        /// the field directly, so building the list raises no change notification.
        /// </summary>
        ObservableCollection<String> _noOfAgenciesSource;
        /// <summary>
        /// Left out of YAML output because the list is rebuilt from constants whenever it is empty.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<String> NoOfAgenciesSource
        {
            get { return _noOfAgenciesSource; }
            set
            {
                _noOfAgenciesSource = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => NoOfAgenciesSource);
                }
                else
                {
                    RaisePropertyChanged("NoOfAgenciesSource");
                }
            }
        }

        FleetIPViewModel _selectedNumber;
        /// <summary>
        /// Selected Number   
        /// </summary>
        public FleetIPViewModel SelectedNumber
        {
            get { return _selectedNumber; }
            set
            {
                _selectedNumber = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => SelectedNumber);
                }
                else
                {
                    RaisePropertyChanged("SelectedNumber");
                }
            }
        }

        /// <summary>
        /// Each row wraps one FleetIPModel from the model's own AgencyNumberSource, and row i
        /// corresponds to model entry i.
        /// </summary>
        ObservableCollection<FleetIPViewModel> _agencyNumberSource;
        /// <summary>
        /// Agency Number Source for holding the list of agencies
        /// </summary>
        public ObservableCollection<FleetIPViewModel> AgencyNumberSource
        {
            get { return _agencyNumberSource; }
            set
            {
                _agencyNumberSource = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => AgencyNumberSource);
                }
                else
                {
                    RaisePropertyChanged("AgencyNumberSource");
                }
            }
        }

        string _selectedFleets;
        public string SelectedFleets
        {
            get { return _selectedFleets; }
            set
            {
                _selectedFleets = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => SelectedFleets);
                }
                else
                {
                    RaisePropertyChanged("SelectedFleets");
                }
            }
        }

        /// <summary>
        /// Allowed fleet counts for the current number of agencies. It is replaced as a whole on
        /// every load and is used to clamp each row's SelectedFleets.
        /// </summary>
        ObservableCollection<string> _fleetsSource;
        /// <summary>
        /// Fleets Source for IP Fleet 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> FleetsSource
        {
            get { return _fleetsSource; }
            set
            {
                _fleetsSource = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => FleetsSource);
                }
                else
                {
                    RaisePropertyChanged("FleetsSource");
                }
            }
        }


        #region DefaultValues for the DataGrid

        string _defaultAllFleets;
        /// <summary>
        /// Default number of fleets for all agencies.
        /// </summary>
        public string DefaultAllFleets
        {
            // Stored in the model, so the default survives together with the personality rather
            // than in this view model.
            get { return CurrentAgencyDataOptionsIPModel.DefaultAllFleets; }
            set
            {
                CurrentAgencyDataOptionsIPModel.DefaultAllFleets = value;
                if (AgencyNumberSource != null)
                {
                    // An empty property name on each row asks bindings to refresh all of that
                    // row's properties, so values shown from the new default update.
                    foreach (FleetIPViewModel item in AgencyNumberSource)
                    {
                        item.NotifyOfPropertyChange("");//ReGenerating Display Name Property when we change the data grid property

                    }
                }

                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => DefaultAllFleets);
                }
                else
                {
                    RaisePropertyChanged("DefaultAllFleets");
                }


                // Sent on every change, whatever the flag says, so the grid bound to the rows
                // refreshes as well.
                NotifyOfPropertyChange(() => AgencyNumberSource);
            }
        }

        /// <summary>
        /// Always the same fleet list as FleetsSource. Both are built from one list in each load.
        /// </summary>
        ObservableCollection<string> _defaultAllFleetsSource;
        /// <summary>
        /// DefaultAllTemplate source for the Default DataGrid object
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> DefaultAllFleetsSource
        {
            get { return _defaultAllFleetsSource; }
            set
            {
                _defaultAllFleetsSource = value;
                if (_validationFlagAgencyIP)
                {
                    NotifyOfPropertyChange(() => DefaultAllFleetsSource);
                }
                else
                {
                    RaisePropertyChanged("DefaultAllFleetsSource");
                }
            }
        }

        #endregion
        #endregion

        #region Public Objects
        // Variables
        private AgencyDataOptionsIPModel _currentAgencyDataOptionsIPModel;
        /// <summary>
        /// Read-only. The model is assigned only in the constructors, and every method here reads
        /// and writes agency data through it.
        /// </summary>
        public AgencyDataOptionsIPModel CurrentAgencyDataOptionsIPModel
        {
            get { return _currentAgencyDataOptionsIPModel; }
        }
        #endregion
        
        #region AgencyNumbers


        /// <summary>
        /// ViewModelDeactivate is called on Close of View
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();         
        }

        /// <summary>
        /// Load Agencies - 
        /// Add/Remove Agency List based on the selection of the Number of Agencies 
        /// </summary>
        private void LoadAgencies()
        {
            try
            {
				// Builds "0" followed by powers of two, doubling until the last value reaches 256,
				// which gives 0,2,4,8,16,32,64,128,256 as nine entries.
				if (_noOfAgenciesSource == null || _noOfAgenciesSource.Count <= 0)
				{
					_noOfAgenciesSource = new ObservableCollection<string>();
					_noOfAgenciesSource.Add("0");
					while (int.Parse(_noOfAgenciesSource[_noOfAgenciesSource.Count - 1]) < 256)
					{
						if (_noOfAgenciesSource[_noOfAgenciesSource.Count - 1] == "0")
						{
							_noOfAgenciesSource.Add("2");
						}
						else
						{
							_noOfAgenciesSource.Add((int.Parse(_noOfAgenciesSource[_noOfAgenciesSource.Count - 1]) << 1).ToString());
						}
					}

					// Setting NoOfAgencies re-enters this method. The list is already filled by
					// then, so the inner call skips this block, runs the rest once with zero
					// agencies, and the outer call then repeats that work.
					_validationFlagAgencyIP = true;
					NoOfAgencies = "0";
					_validationFlagAgencyIP = false;
				}
				List<string> fleetsList = new List<string>();

                // Determine the range of values for fleets as powers of 2, starting from 2 up to the supported limit
                if (int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies) > 0)
                {
                    // The fleet cap is 32768 divided by the agency count, at most 4096. For 2
                    // agencies 16384 caps to 4096, for 16 it gives 2048, and for 256 it gives 128.
                    int fleetsStart = (32768 / int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies)) >= 4096 ? 4096 : (32768 / int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies));
                    // Doubling from 2 up to the cap gives 2,4,...,2048 for 16 agencies. With zero
                    // agencies the list stays empty.
                    for (int i = 2; i <= fleetsStart; i = i << 1)
                    {
                        fleetsList.Add(i.ToString());
                    }
                }

                // Update the Agency Number display
                _validationFlagAgencyIP = true;
                FleetsSource = new ObservableCollection<string>(fleetsList);
                DefaultAllFleetsSource = new ObservableCollection<string>(fleetsList);

				// The existing row collection is kept, so rows below the new count survive a count
				// change along with their settings.
				AgencyNumberSource = AgencyNumberSource ?? new ObservableCollection<FleetIPViewModel>();
                _validationFlagAgencyIP = false;

                int newAgenciesVal = int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies);

                // Remove an Agency and its DB mem object 
                if (_agencyNumberSource.Count > newAgenciesVal)
                {
                    // Walks from the end so RemoveAt never shifts an index still to be visited.
                    // For 8 rows and a new count of 2, indexes 7 down to 2 go.
                    for (int i = _agencyNumberSource.Count - 1; i > newAgenciesVal - 1; i--)
                    {
						// The matching FleetIPModel is removed from the model's list as well, so
						// the model and the rows keep the same length.
						bool removeCollectionFlag = CurrentPersonalityModel.RemoveOptionChildElement<FleetIPModel>(CurrentAgencyDataOptionsIPModel, _agencyNumberSource[i].CurrentFleetIPModel, CurrentAgencyDataOptionsIPModel.AgencyNumberSource);
						_agencyNumberSource.RemoveAt(i);
                    }
                }

                if (_agencyNumberSource.Count < newAgenciesVal)
                {
                    // AddCollections creates a new FleetIPModel in the model's list and returns
                    // it, and each one gets its own row.
                    while (_agencyNumberSource.Count != int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies))
					{
                        FleetIPViewModel newFleetIP = new FleetIPViewModel(CurrentPersonalityModel.AddCollections<FleetIPModel>(_currentAgencyDataOptionsIPModel, _currentAgencyDataOptionsIPModel.AgencyNumberSource) as FleetIPModel);
                        newFleetIP._validtionFlag = true; 
                        // Index is 1-based, so a new row added when three exist gets "4". The
                        // row's own flag is set around the assignment in the same way as this
                        // class's flag.
                        newFleetIP.Index = (_agencyNumberSource.Count + 1).ToString();
                        newFleetIP._validtionFlag = false;
                        
                        _agencyNumberSource.Add(newFleetIP);
                    }
                }
                bool fleetsWarningDisp = false;
                // Row count now equals the agency count, so every index read here exists.
                for (int i = 0; i < int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies); i++)
                {
                    // In case the value for this fleet does not exist in the list, then pick the largest available value
                    if ((!string.IsNullOrEmpty(_agencyNumberSource[i].SelectedFleets)) && (!_fleetsSource.Contains(_agencyNumberSource[i].SelectedFleets)))
                    {
                        // The message box appears at most once per load, however many rows are
                        // reset.
                        if (!fleetsWarningDisp)
                        {
                            RPMMessageBox.Show("At lease one of your EDACS IP Agencies contained a large number of fleets than your current configuration can support./n The item(s) have been reset to the largest number available for this setup.", MessageBoxButton.OK);
                            fleetsWarningDisp = true;
                        }
                        // The row takes the largest allowed value. With 16 agencies a row holding
                        // "4096" becomes "2048". The list cannot be empty here, because the loop
                        // runs only for a count above zero.
                        _agencyNumberSource[i].SelectedFleets = _fleetsSource[_fleetsSource.Count - 1];
                    }

                   
                }
            }
            catch (Exception e)
            {
                // Rethrowing with a bare throw keeps the original stack trace for the
                // constructor's logging handler.
                throw;
            }
        }
        /// <summary>
        /// PreloadedAgencies - 
        /// Populates of Agency List based on the selection of the Number of Agencies 
        /// </summary>
        private void PreloadedAgencies()
        {
            try
            {
				if (_noOfAgenciesSource == null || _noOfAgenciesSource.Count <= 0)
				{
					_noOfAgenciesSource = new ObservableCollection<string>();
					_noOfAgenciesSource.Add("0");
					while (int.Parse(_noOfAgenciesSource[_noOfAgenciesSource.Count - 1]) < 256)
					{
						if (_noOfAgenciesSource[_noOfAgenciesSource.Count - 1] == "0")
						{
							_noOfAgenciesSource.Add("2");
						}
						else
						{
							_noOfAgenciesSource.Add((int.Parse(_noOfAgenciesSource[_noOfAgenciesSource.Count - 1]) << 1).ToString());
						}
					}
					// Unlike LoadAgencies, NoOfAgencies is not reset here, so a saved count from
					// the loaded personality is kept.
					_validationFlagAgencyIP = true;
					_validationFlagAgencyIP = false;
				}
				List<string> fleetsList = new List<string>();

                // Determine the range of values for fleets as powers of 2, starting from 2 up to the supported limit
                if (int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies) > 0)
                {
                    int fleetsStart = (32768 / int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies)) >= 4096 ? 4096 : (32768 / int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies));
                    for (int i = 2; i <= fleetsStart; i = i << 1)
                    {
                        fleetsList.Add(i.ToString());
                    }
                }

                // Update the Agency Number display
                _validationFlagAgencyIP = true;
				FleetsSource = new ObservableCollection<string>(fleetsList);
				DefaultAllFleetsSource = new ObservableCollection<string>(fleetsList);

				AgencyNumberSource = AgencyNumberSource ?? new ObservableCollection<FleetIPViewModel>();
				_validationFlagAgencyIP = false;

				int newAgenciesVal = int.Parse(CurrentAgencyDataOptionsIPModel.NoOfAgencies);

                // Remove an Agency and its DB mem object 
                if (_agencyNumberSource.Count > newAgenciesVal)
                {
                    for (int i = _agencyNumberSource.Count - 1; i > newAgenciesVal - 1; i--)
                    {
						bool removeCollectionFlag = CurrentPersonalityModel.RemoveOptionChildElement<FleetIPModel>(CurrentAgencyDataOptionsIPModel, _agencyNumberSource[i].CurrentFleetIPModel, CurrentAgencyDataOptionsIPModel.AgencyNumberSource);
						_agencyNumberSource.RemoveAt(i);
                    }
                }

                if (_agencyNumberSource.Count < newAgenciesVal)
                {
                    // Wraps model entries 0 to n-1 in order, so the model's list must hold at
                    // least as many entries as NoOfAgencies.
                    for (int i = 0; i < newAgenciesVal; i++)
                    {
                        FleetIPViewModel newFleetIP = new FleetIPViewModel(_currentAgencyDataOptionsIPModel.AgencyNumberSource[i] as FleetIPModel);
                        newFleetIP._validtionFlag = true;
                        // Numbering starts at "1" when the row list is empty on entry, which is
                        // the case in both constructors.
                        newFleetIP.Index = (_agencyNumberSource.Count + 1).ToString();
                        newFleetIP._validtionFlag = false;
                        _agencyNumberSource.Add(newFleetIP);
                    }
                }
                bool FleetsWarningDisp = false;
                for (int i = 0; i < newAgenciesVal; i++)
                {
                    // In case the value for this fleet does not exist in the list, then pick the largest available value
                    if ((!string.IsNullOrEmpty(_agencyNumberSource[i].SelectedFleets)) && (!_fleetsSource.Contains(_agencyNumberSource[i].SelectedFleets)))
                    {
                        if (!FleetsWarningDisp)
                        {
                            RPMMessageBox.Show("At lease one of your EDACS IP Agencies contained a large number of fleets than your current configuration can support./n The item(s) have been reset to the largest number available for this setup.", MessageBoxButton.OK);
                            FleetsWarningDisp = true;
                        }
                        _agencyNumberSource[i].SelectedFleets = _fleetsSource[_fleetsSource.Count - 1];
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion


    }

	/// <summary>
	/// Holds one object and exposes it read-only through EDACSGroupSet. The attribute keeps the
	/// wrapper out of YAML output.
	/// </summary>
	[YamlSerialize(YamlSerializeMethod.Never)]
	public class EDACSGroupSetHyperlinkEA
	{
		private object _set;
		public EDACSGroupSetHyperlinkEA(object set)
		{
			_set = set;
		}

		public object EDACSGroupSet
		{
			get { return _set; }
		}
	}
}
