/*
 * Wraps one FleetModel for binding and offers the fleet numbers allowed for a given agency count.
 * AgencyDataOptionsViewModel creates these wrappers and calls SetAgenciesCount whenever the count
 * changes. That call rebuilds DividendList and clears SelectedNumber when the old choice is no
 * longer offered. Index maps to the model's Order.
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
    public class FleetViewModel : ErrorModelBase
    {
        #region variables

        string _index;
        private ObservableCollection<string> _dividendList;
        private string _selectedNumber;
        //Model class Object
        FleetModel _currentFleetModel;
        #endregion

        #region Constructor

        //Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fleetMod">Fleet model</param>
        public FleetViewModel(FleetModel fleetMod)
            : base(fleetMod)
        {
            try
            {
                _currentFleetModel = fleetMod;
                
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates the AgencyDataOptions option, adds a new FleetModel to its Agencies, sets the
        /// fleet's CurrentPersonalityModel to null and makes the fleet the current element; a
        /// failure disposes the object and rethrows.
        /// </summary>
        public FleetViewModel()
        {
            try
            {
                AgencyDataOptionsModel adm = CurrentPersonalityModel.CreateOption<AgencyDataOptionsModel>(ViewModelEnum.AgencyDataOptions);

                var fleet = CurrentPersonalityModel.AddCollections<FleetModel>(adm, adm.Agencies) as FleetModel;

                _currentFleetModel = fleet;
                fleet.CurrentPersonalityModel = null;
                CurrentElement = _currentFleetModel;

                _index = string.Empty;
                _selectedNumber = string.Empty;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        #endregion

        #region public function 
        /// <summary>
        /// Lists powers of two from 2 up to 512 divided by the agency count. "3" gives 170, so the
        /// list runs from 2 to 128; "1" gives 2 to 512; counts above 256 give an empty list. A
        /// count of "0" throws DivideByZeroException, and text that is not a whole number throws
        /// from Int32.Parse.
        /// </summary>
        public void SetAgenciesCount(string value)
       {
           int divsor;
           int dividend;
           ObservableCollection<string> dividendCounter = new ObservableCollection<string>();
           dividend = 512 / Int32.Parse(value);
           divsor = 2;

           if (dividend >= 2)
           {
               while (divsor <= dividend)
               {
                   int i = divsor;
                   dividendCounter.Add(i.ToString());
                   divsor = divsor << 1;
               }
           }
           DividendList = dividendCounter;
           // Runs after the list is replaced, so a number that was valid for the old count but not
           // the new one is cleared. An empty selection is also absent from the list and is
           // written back to the model as null.
           if (!DividendList.Contains(SelectedNumber))
           {
               SelectedNumber = null;
           }
       }
        #endregion

        #region Properties

        [CompareProperty("Index", 1, false, "", "", false)]
        public string Index
        {
            get
            {

                // Index is stored as the model's Order.
                return CurrentFleetModel.Order;
            }
            set
            {
                CurrentFleetModel.Order = value;
                RaisePropertyChanged("Index");
            }       
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> DividendList
        {
            get
            {
                return _dividendList;
            }
            set
            {
                _dividendList = value;
                NotifyOfPropertyChange("DividendList");
            }
        }
        [CompareProperty("Number", 2, false, "", "", false)]
        public string SelectedNumber
        {
            get
            {
                return CurrentFleetModel.SelectedNumber;
            }
            set
            {
                CurrentFleetModel.SelectedNumber = value;
                RaisePropertyChanged("SelectedNumber");
            }
        }
        public FleetModel CurrentFleetModel
        {
            get 
            {
                return _currentFleetModel;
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
