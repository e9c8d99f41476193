using System;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using RPM2_Utilities;
using RPM2_Model;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using System.Reflection;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Class  to hold Trunk System and View Model code
    /// </summary>
    [DefaultMember("Item")]
    public class TrunkSystem : BaseSystem
    {
        #region Private Variables

        /// <summary>
        /// Instance of Trunk System Model.
        /// </summary>
        TrunkSystemModel _currentTrunkSystemModel;

        ObservableCollection<Object> _scannedSystems;

        ObservableCollection<String> _systemsScanned;

        #endregion //Private Variables

        #region Constructor Destructor

        /// <summary>
        /// Constructor Trunk System View Model 
        /// Instatiate all the members of the System View Model
        /// from the system Data
        /// </summary>
        /// <param name="system"></param>
        public TrunkSystem(SystemModel system)
            : base(system)
        {
            // Success stays false only if a step throws, in which case the partly built object is
            // disposed before the exception leaves the constructor.
            bool Success = false;
            try
            {
                _scannedSystems = new ObservableCollection<Object>();
                _systemsScanned = new ObservableCollection<String>();
                // A system that is not a TrunkSystemModel leaves the model null, which makes
                // SystemsScanned throw on access.
                _currentTrunkSystemModel = system as TrunkSystemModel;
                Success = true;
            }
            finally
            {
                if (!Success)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Parameterless form leaves the trunk model null until CurrentTrunkSystemModel is
        /// assigned.
        /// </summary>
        public TrunkSystem()
        {
            bool Success = false;
            try
            {
                _scannedSystems = new ObservableCollection<Object>();
                _systemsScanned = new ObservableCollection<String>();
                Success = true;
            }
            finally
            {
                if (!Success)
                {
                    this.Dispose(true);
                }
            }
        }
        #endregion //Constructor Destructor

        #region Local properties
        /// <summary>
        /// Gets or Sets property for view model list
        /// </summary>
        public ObservableCollection<Object> ScannedSystems
        {
            get
            {
                return _scannedSystems;
            }
            set
            {
                // The setter appends rather than replaces: each non-null entry's Name is added to
                // the existing collection, and null input is ignored.
                if (value != null)
                {
                    foreach (Object eachScannedSystem in value)
                    {
                        if (eachScannedSystem != null)
                        {
                            // Entries must be SystemModel; any other type throws an invalid cast.
                            _scannedSystems.Add(((SystemModel)eachScannedSystem).Name);
                        }
                    }
                    // Raises SystemsScanned, not ScannedSystems, so bindings to ScannedSystems are
                    // not told of the appended names.
                    RaisePropertyChanged("SystemsScanned");
                }
            }
        }

        /// <summary>
        /// Gets or sets SystemsScanned
        /// </summary>
        public ObservableCollection<String> SystemsScanned
        {
            get
            {
                // Reads straight from the model, so the view shows the model's own collection.
                return _currentTrunkSystemModel.SystemsScanned;
            }

            set
            {
                _currentTrunkSystemModel.SystemsScanned = value;
                RaisePropertyChanged("SystemsScanned");
            }
        }

        /// <summary>
        /// Gets or Sets VMcurrentTrunkSystemModel
        /// </summary>
        public TrunkSystemModel CurrentTrunkSystemModel
        {
            get { return _currentTrunkSystemModel; }
            set { _currentTrunkSystemModel = value; }
        }
        #endregion
    }

    
    
    /// <summary>
    /// Class consists of properties and function for firing the event for Trunk System
    /// </summary>
    [Export(typeof(TrunkSystemDetailsViewModel))]
    public class TrunkSystemDetailsViewModel : ViewModelBase, Caliburn.Micro.IHandle<TrunkSystem>
    {
        #region Private Variables
        /// <summary>
        ///  Instance of TrunkSystem class
        /// </summary>
        TrunkSystem  _trunkSystem;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of Trunk system Detail view Model class
        /// </summary>
        public TrunkSystemDetailsViewModel()
        {
            // Without a current personality no aggregator is attached and no TrunkSystem messages
            // are received.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator.Subscribe(this);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// To receive and process the Trunk System Hyperlink Event routed from Set Details Page.
        /// </summary>
        /// <param name="message">Payload containing trunk system view model</param>
        public virtual void Handle(TrunkSystem message)
        {
            // The incoming view model is shown as is; no copy is made.
            TrunkSystemData = message;            
        }
        #endregion //Event Handlers

        #region Local Properties
 
        /// <summary>
        /// Gets, Sets property for private member _trunkSystem
        /// </summary>
        [YamlSerialize()]
        public TrunkSystem TrunkSystemData
        {
            get { return _trunkSystem; }
            set
            {
                _trunkSystem = value;
                RaisePropertyChanged("TrunkSystemData");
            }
        }
        #endregion
    }
}
