/*
 * Wraps one FleetIPModel for binding and offers the fleet sizes that fit the agency count of the
 * AgencyDataOptionsIPModel option. Index and SelectedFleets read and write the model directly, and
 * _validtionFlag decides which change notification they raise. Fleets is recomputed from the
 * option's NoOfAgencies on every read.
 */
using System;
using System.Collections.ObjectModel;
using RPM2_Model;
using Caliburn.Micro;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    [System.Reflection.DefaultMember("Item")]//to create a indexer.
    public class FleetIPViewModel : ErrorModelBase
    {
        #region variables

        string _index;
        private string _selectedFleets;//CIP_FleetSplit
        private ObservableCollection<string> _fleetsSource;//CIP_FleetSplit
        //Model class Object
        FleetIPModel _currentFleetIPModel;
        /// <summary>
        /// When true, the Index and SelectedFleets setters raise NotifyOfPropertyChange; when
        /// false, they raise RaisePropertyChanged.
        /// </summary>
        public bool _validtionFlag;
        #endregion

        #region Constructor

        //Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fleetIPMod">Fleet IP model</param>
        public FleetIPViewModel(FleetIPModel fleetIPMod)
            : base(fleetIPMod)
        {
            try
            {
                _currentFleetIPModel = fleetIPMod;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates the AgencyDataOptionsIP option, adds a new FleetIPModel to its
        /// AgencyNumberSource, gives the fleet the option's personality model and makes it the
        /// current element. Unlike the other constructor, a failure here is logged and shown in a
        /// message box without being rethrown, so the object is still returned.
        /// </summary>
        public FleetIPViewModel()
        {
            try
            {
                AgencyDataOptionsIPModel adm = CurrentPersonalityModel.CreateOption<AgencyDataOptionsIPModel>(ViewModelEnum.AgencyDataOptionsIP);

                var agencies = CurrentPersonalityModel.AddCollections<FleetIPModel>(adm, adm.AgencyNumberSource) as FleetIPModel;

                _currentFleetIPModel = agencies;
                agencies.CurrentPersonalityModel = adm.CurrentPersonalityModel;
                CurrentElement = _currentFleetIPModel;

                _index = string.Empty;
                _selectedFleets = string.Empty;
            }
            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.Fleet, "FleetIPViewModel", new object[] { "FleetIPViewModel(void)", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.Fleet, "FleetIPViewModel", new object[] { "FleetIPViewModel(void)" });
                RPMMessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Properties

        [CompareProperty("Index", 3, false, "", "", false)]
        public string Index
        {
            get
            {

                return CurrentFleetIPModel.Index;
            }
            set
            {
                CurrentFleetIPModel.Index = value;
                if (_validtionFlag)
                {
                    NotifyOfPropertyChange("Index");
                }
                else
                {
                    RaisePropertyChanged("Index");
                }
            }
        }

        //CIP_FleetSplit
        [CompareProperty("Fleets in Agency", 4, false, "", "", false)]
        public string SelectedFleets
        {
            get
            {
                // Empty and null both read as null, so a binding sees no selection in either case.
                if (string.IsNullOrEmpty(CurrentFleetIPModel.SelectedFleets))
                {
                    return null;
                }
                return CurrentFleetIPModel.SelectedFleets;
            }
            set
            {
                CurrentFleetIPModel.SelectedFleets = value;
                if (_validtionFlag)
                {
                    NotifyOfPropertyChange("SelectedFleets");   //CIP_FleetSplit
                }
                else
                {
                    RaisePropertyChanged("SelectedFleets");
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> Fleets//CIP_FleetSplit
        {
            get
            {
                string strIndex = string.Empty;
                int divsor;
                int value;
                // Fleets returns powers of two from 2 up to a limit of 32768 divided by the agency
                // count, capped at 4096. With 10 agencies the limit is 3276 and the list runs from
                // 2 to 2048. With 4 agencies the limit is 8192, capped to 4096, so the list runs
                // from 2 to 4096. More than 16384 agencies gives a limit below 2 and an empty
                // list, as does a count of zero or less.
                AgencyDataOptionsIPModel adm = CurrentPersonalityModel.GetOption<AgencyDataOptionsIPModel>(ViewModelEnum.AgencyDataOptionsIP);
                // A new collection is built on every read rather than updating the one returned
                // earlier.
                _fleetsSource = new ObservableCollection<string>();
                if (Int32.Parse(adm.NoOfAgencies) > 0)
                {
                    divsor = 32768 / Int32.Parse(adm.NoOfAgencies);
                    if (divsor > 4096)
                    {
                        value = 4096;
                        divsor = 2;
                    }
                    else
                    {
                        value = divsor;
                        divsor = 2;
                        if (value < 2)
                        {
                            return _fleetsSource;
                        }
                    }
                    while (value >= divsor)
                    {
                        int i = divsor;
                        _fleetsSource.Add(i.ToString());
                        // Doubles the value each pass (2, 4, 8 and so on) until it passes the
                        // limit.
                        divsor = divsor << 1;
                    }
                }
                return _fleetsSource;
            }
        }
        public FleetIPModel CurrentFleetIPModel
        {
            get
            {
                return _currentFleetIPModel;
            }
        }
        #endregion

        #region Override Function
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion
    }
}
