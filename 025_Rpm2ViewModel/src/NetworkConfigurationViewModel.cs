/*
 * Serves as the view model for a personality's network configuration. It wraps one
 * NetworkConfigurationModel and exposes its fields as bindable properties that read and write that
 * model directly. The constructors build bound collections of Wi-Fi entries
 * (NetworkConfigViewModel) and APN entries (APNOption) from the model's lists. The add, remove and
 * duplicate methods keep the model lists, the bound collections and each entry's Order in step.
 * Port fields are strings: the step methods parse them, shift them and write them back through the
 * setters, while the IsEnable properties gate those steps by range. A handler for band-split
 * changes switches the SIM option list to the active radio type and corrects the current SIM
 * choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using System.Linq;
using System.Yaml.Serialization;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Receives AddedRadioBandSplitDefinitionsViewModel messages so that the SIM options and the
    /// radio-type-dependent bindings follow the active radio type. Error panel support comes from
    /// ErrorModelBase.
    /// </summary>
    public class NetworkConfigurationViewModel : ErrorModelBase,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>
    {
        #region Data Members

        /// <summary>
        /// The model that every property reads and writes. It is assigned only in the constructors,
        /// so the Wi-Fi and APN collections below mirror its Wpaitem and APNOptionsCollection lists
        /// for the object's whole life.
        /// </summary>
        RPM2_Model.NetworkConfigurationModel _currentNetworkConfigurationModel;
        /// <summary>
        /// InitDefaultValues writes defaults into these fields. The matching public properties go
        /// through CurrentNetworkConfigurationModel.
        /// </summary>
        bool _wifiMode;
        bool _wifiSuppressMode;
        string _serviceName;
        string _discoveryPort;
        string _netsacfgPort;
        string _vchDiscoveryConfigPort;
        string _controlHeadMinPort;
        string _controlHeadMaxPort;
        string _protocolPort;
        string _domain;
        bool _lteEnabled;
        string _lteOperator;
        /// <summary>
        /// PORT_MIN is the lower bound checked by ControlHeadPortHasError.
        /// </summary>
        private static int PORT_MIN = 0, PORT_MAX = 65535;

        /// <summary>
        /// Holds one NetworkConfigViewModel per NetworkConfigModel in the model's Wpaitem list. New
        /// entries are appended to both lists together.
        /// </summary>
        private ObservableCollection<NetworkConfigViewModel> _wpaitem;
        /// <summary>
        /// The rows picked in the Wi-Fi list. OnRemove deletes these, and it compares their count
        /// with _wpaitem to keep at least one entry.
        /// </summary>
        private ObservableCollection<NetworkConfigViewModel> _selectedWpaitem;
        /// <summary>
        /// A cached value that the IsAPNConfigEnabled getter overwrites from the current APN count
        /// on every read.
        /// </summary>
        private bool _isAPNConfigEnabled;
        /// <summary>
        /// Refreshed from the APN collection count on each read of APNCount. It keeps its last
        /// value, initially 0, if the collection is null.
        /// </summary>
        private int _apnCount;
        private ObservableCollection<APNOption> _apnOptionsCollection;
        /// <summary>
        /// The APNs picked for removal or duplication. OnAddAPNData also requires this to be
        /// non-null before it adds anything.
        /// </summary>
        private ObservableCollection<APNOption> _selectedAPNOptions;
        /// <summary>
        /// True only while a control-head min port step method runs. It tells the
        /// ControlHeadMinPort setter not to derive the max port itself.
        /// </summary>
        private bool controlHeadMinButtonClick;
        /// <summary>
        /// SIM option labels. The first pair is offered for portable radios and the second pair for
        /// XL mobile radios. The first label of each pair is the fallback in
        /// EnsureRadioTypeCorrectSimSelect.
        /// </summary>
        private string portableRadioSimSelectONE = "Removable";
        private string portableRadioSimSelectTWO = "Embedded";
        private string mobileRadioSimSelectONE = "SIM 1 (Top)";
        private string mobileRadioSimSelectTWO = "SIM 2 (Bottom)";
        /// <summary>
        /// Both per-type lists are filled in the constructors. _simselectOperatorList refers to one
        /// of them, chosen by SetSIMSelectList from the active radio type.
        /// </summary>
        private List<string> _simselectOperatorListMob;
        private List<string> _simselectOperatorListPort;
        private List<string> _simselectOperatorList;
        /// <summary>
        /// The last SIM choice for each radio type. Switching type then restores that type's
        /// earlier choice instead of carrying over a label that is not in its list.
        /// </summary>
        private string _simSelectPortable;
        private string _simSelectMobile;
        #endregion

        /// <summary>
        /// Netwok Configuration contructor with valid collections
        /// </summary>
        public NetworkConfigurationViewModel(RPM2_Model.PersonalityModel options, OptionsBase option, IDockAwareWindowManagers _windowManager)
            : base(options, option, _windowManager)
        {
            try
            {
                // Gets or creates the network option inside the personality. Every property reads
                // this instance afterwards.
                _currentNetworkConfigurationModel = options.CreateOption<RPM2_Model.NetworkConfigurationModel>(RPM2_Utilities.ViewModelEnum.Network_Configuration);
                // If the file is old by version check 7 and the loaded option has no LTE operator,
                // the operator defaults to Private. The setter's Commercial Carrier override does
                // not apply here, because that override needs an empty file path.
                if (!string.IsNullOrEmpty(CommonFunctionalities.CurrentPersFilePath) &&
                            CommonFunctionalities.IsOldPersonality(7, CommonFunctionalities.CurrentPersFilePath) &&
                            (option as NetworkConfigurationModel).LteOperator == null) { LteOperator = "Private"; }
                // The collections must exist before the loops below and before OnAddAPNData runs.
                // OnAddAPNData checks _selectedAPNOptions for null and appends to the APN
                // collection.
                _wpaitem = new ObservableCollection<NetworkConfigViewModel>();
                _selectedWpaitem = new ObservableCollection<NetworkConfigViewModel>();
                _apnOptionsCollection = new ObservableCollection<APNOption>();
                _selectedAPNOptions = new ObservableCollection<APNOption>();
                // Existing Wi-Fi entries are wrapped one to one. An empty model list instead gets
                // a single new entry, so this constructor never leaves the Wi-Fi list empty.
                if (CurrentNetworkConfigurationModel.Wpaitem.Count > 0)
                {                    
                    foreach (NetworkConfigModel netConfigModel in _currentNetworkConfigurationModel.Wpaitem)
                    {
                        NetworkConfigViewModel ncvm = new NetworkConfigViewModel(netConfigModel);
                        _wpaitem.Add(ncvm);
                    }
                }
                else
                {                  
                    // AddCollections adds a new NetworkConfigModel to the model's Wpaitem list and
                    // returns it. GenerateOrder runs before the bound Add, so with an empty list
                    // the order is 0 + 1 = 1.
                    var netConfig = CurrentPersonalityModel.AddCollections<RPM2_Model.NetworkConfigModel>(CurrentNetworkConfigurationModel, CurrentNetworkConfigurationModel.Wpaitem, false) as RPM2_Model.NetworkConfigModel;
                    var netConfigViewModel = new NetworkConfigViewModel(netConfig);
                    netConfigViewModel.Order = this.GenerateOrder();
                    Wpaitem.Add(netConfigViewModel);                    
                }
                // Wraps each stored APN in an APNOption, keeping the model's order.
                if (_currentNetworkConfigurationModel.APNOptionsCollection.Count > 0)
                {
                    foreach (APNConfigurationModel currentAPNConfigurationModel in _currentNetworkConfigurationModel.APNOptionsCollection)
                    {
                        APNOption apnOptions = new APNOption(currentAPNConfigurationModel);
                        _apnOptionsCollection.Add(apnOptions);
                    }
                }

                // The default APN is added at most once per model. It needs a personality that is
                // not old, a model that has not yet recorded its default, and either no file path
                // or a file that is not old by version check 7.
                if (!CurrentPersonalityModel.IsOldPers && !_currentNetworkConfigurationModel.IsAPNConfigDefaultAdded)
                {
                    if (string.IsNullOrEmpty(CommonFunctionalities.CurrentPersFilePath) ||
                        !CommonFunctionalities.IsOldPersonality(7, CommonFunctionalities.CurrentPersFilePath))
                        OnAddAPNData(false);
                }
                // Set whatever branch ran above. Reopening this option therefore never adds the
                // default APN again, and from here on the LteOperator setter stores values as
                // given.
                _currentNetworkConfigurationModel.IsAPNConfigDefaultAdded = true;

                // Order matters in these lists: index 0 is the fallback choice, and the list order
                // is the order shown to the user.
                this._simselectOperatorListMob = new List<string>();
                this._simselectOperatorListMob.Add(this.mobileRadioSimSelectONE);
                this._simselectOperatorListMob.Add(this.mobileRadioSimSelectTWO);

                this._simselectOperatorListPort = new List<string>();
                this._simselectOperatorListPort.Add(this.portableRadioSimSelectONE);
                this._simselectOperatorListPort.Add(this.portableRadioSimSelectTWO);

                // Picks the mobile or portable list, so both lists have to be filled before this
                // call.
                SetSIMSelectList();
            }
            catch (Exception)
            {
                // Rethrows to the caller unchanged. Unlike the parameterless constructor, this one
                // shows no message box.
                throw;
            }
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public NetworkConfigurationViewModel()
        {
            try
            {
                // Creates the option from the inherited personality model, then clears the
                // option's back reference to the personality and makes the option the
                // CurrentElement.
                _currentNetworkConfigurationModel = this.CurrentPersonalityModel.CreateOption<RPM2_Model.NetworkConfigurationModel>(RPM2_Utilities.ViewModelEnum.Network_Configuration);
                _currentNetworkConfigurationModel.CurrentPersonalityModel = null;
                CurrentElement = _currentNetworkConfigurationModel;
                _wpaitem = new ObservableCollection<NetworkConfigViewModel>();
                _selectedWpaitem = new ObservableCollection<NetworkConfigViewModel>();
                Logger.TraceEnterMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "NetworkConfigurationViewModel()" });
                // Uses the current personality view model's event aggregator. Dispose later
                // unsubscribes from it through DeAllocateMemory.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                Logger.Info(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "Subscribed NetworkConfigurationViewModel()" });
                // Fills only the backing fields. The values shown through the properties still
                // come from the model.
                InitDefaultValues();
                _apnOptionsCollection = new ObservableCollection<APNOption>();
                _selectedAPNOptions = new ObservableCollection<APNOption>();
                // Unlike the other constructor, an empty model list leaves the Wi-Fi and APN
                // collections empty here, and no default APN is added.
                if (CurrentNetworkConfigurationModel.Wpaitem.Count > 0)
                {
                    foreach (NetworkConfigModel netConfigModel in _currentNetworkConfigurationModel.Wpaitem)
                    {
                        NetworkConfigViewModel ncvm = new NetworkConfigViewModel(netConfigModel);
                        _wpaitem.Add(ncvm);
                    }
                }
                if (CurrentNetworkConfigurationModel.APNOptionsCollection.Count > 0)
                {
                    foreach (APNConfigurationModel currentAPNConfigurationModel in _currentNetworkConfigurationModel.APNOptionsCollection)
                    {
                        APNOption apnOptions = new APNOption(currentAPNConfigurationModel);
                        _apnOptionsCollection.Add(apnOptions);
                    }
                }

                this._simselectOperatorListMob = new List<string>();
                this._simselectOperatorListMob.Add(this.mobileRadioSimSelectONE);
                this._simselectOperatorListMob.Add(this.mobileRadioSimSelectTWO);

                this._simselectOperatorListPort = new List<string>();
                this._simselectOperatorListPort.Add(this.portableRadioSimSelectONE);
                this._simselectOperatorListPort.Add(this.portableRadioSimSelectTWO);

                Logger.Info(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "NetworkConfigurationViewModel is created with Initial Default Values" });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "NetworkConfigurationViewModel()" });             
            }
            catch (Exception exc)
            {
                // The exception is logged and shown but not rethrown, so the caller still receives
                // the object in whatever state it reached.
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "NetworkConfigurationViewModel()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "NetworkConfigurationViewModel()" });
                RPMMessageBox.Show(exc.Message);
            }
        }


        #region DeAllocateMemory
        private void DeAllocateMemory()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "ClockSettingsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "~ClockSettingsViewModel()" });
            // Unsubscribes from the shared aggregator so that messages stop reaching this
            // instance. It is called only from Dispose(true).
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.View, "ClockSettingsViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "~ClockSettingsViewModel()" });
        }
        #endregion

        /// <summary>
        /// Load Default Network Configuration
        /// </summary>
        public void InitDefaultValues()
        {
            // Assigns defaults to the fields directly. This bypasses the setters, so no change
            // notifications are raised.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()" });
            this._domain = "harrisradiodomain";
            this._serviceName = "harrisradio";
            this._protocolPort = "4951";
            this._discoveryPort = "4951";
            this._netsacfgPort = "18088";
            this._vchDiscoveryConfigPort = "61010";
            this._controlHeadMinPort = "61001";
            this._controlHeadMaxPort = "61005";
            this._wifiMode = true;
            this._wifiSuppressMode = true;
            this._lteEnabled = true;
            this._lteOperator = "Private";
            Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { PersonalityDistributor._currentPersViewModel.Name, "InitDefaultValues()" });
        }

        public virtual void SetDefaultErrorFields()
        {
            // Points the error panel at this option by its Guid, with an empty child Guid and no
            // child object. Errors raised here are therefore attributed to the option itself.
            _errorPanelFields.Element = "Network Configuration";
            _errorPanelFields.Name = "Network Configuration";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        #region PHASE II CHANGES - Radio / Band / Split Definitions
        /// <summary>
        /// A band-split change can change the active radio type. The SIM list is swapped first,
        /// then the choice for the new type is written back through the setter, which adds the
        /// Preferred suffix for portables. Finally, the bound properties that depend on the radio
        /// type are refreshed.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            SetSIMSelectList();
            var simSelect = EnsureRadioTypeCorrectSimSelect(this.SimSelectOperator);
            this.SimSelectOperator = simSelect;
            NotifyOfPropertyChange("SimSelectOperatorList");
            NotifyOfPropertyChange("IsXLMobile");
            NotifyOfPropertyChange("IsVchAndChConfigEnabled");
            NotifyOfPropertyChange("AdvancedWifi");
            NotifyOfPropertyChange("CCMEnabled");
        }
        #endregion

        #region VALIDDATIONS

        #region NON-BRD VALIDATION

        /// <summary>
        /// Service Protocol port Validate.
        /// </summary>
        public void ValidateProtocolPort()
        {
            // Only raises a change notification for ProtocolPort. The ProtocolPort setter calls it
            // after writing the model.
            RaisePropertyChanged("ProtocolPort");
        }

        /// <summary>
        /// Service Discovery Port Validate
        /// </summary>
        public void ValidateDiscoveryPort()
        {
            // Only raises a DiscoveryPort change notification. The DiscoveryPort setter calls it
            // after storing a value.
            RaisePropertyChanged("DiscoveryPort");
        }

        /// <summary>
        /// Netsa config Port Method
        /// </summary>
        public void ValidateNetsaconfigPort()
        {
            // Only raises a NetsaconfigPort change notification, and is called by that property's
            // setter.
            RaisePropertyChanged("NetsaconfigPort");
        }

        /// <summary>
        /// Service Discovery Port Validate
        /// </summary>
        public void IncrementDiscoveryPort()
        {
            try
            {
                // Parses the stored string, adds one and writes the result back through the
                // setter, so 4951 becomes 4952. There is no range check here: the
                // IsEnableIncrementDiscoveryPort flag is what stops stepping past 65535. Empty or
                // non-numeric text makes Convert.ToInt32 throw; the catch logs and shows the
                // message, and the port keeps its value.
                DiscoveryPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.DiscoveryPort) + 1);
                RaisePropertyChanged("DiscoveryPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementDiscoveryPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementDiscoveryPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Service Discovery Port Validate
        /// </summary>
        public void DecrementDiscoveryPort()
        {
            try
            {
                // Mirrors the increment with minus one, so 4951 becomes 4950. Stopping at zero is
                // left to IsEnableDecrementDiscoveryPort.
                DiscoveryPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.DiscoveryPort) - 1);
                RaisePropertyChanged("DiscoveryPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementDiscoveryPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementDiscoveryPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Service Protocol Port Validate
        /// </summary>
        public void IncrementProtocolPort()
        {
            try
            {
                // Steps the protocol port up by one through its setter. The range is gated by
                // IsEnableIncrementProtocolPort, and a parse failure is logged and shown.
                ProtocolPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ProtocolPort) + 1);
                RaisePropertyChanged("ProtocolPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementProtocolPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementProtocolPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Service Protocol Port Validate
        /// </summary>
        public void DecrementProtocolPort()
        {
            try
            {
                // Steps the protocol port down by one, with the same parse and error handling as
                // the increment.
                ProtocolPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ProtocolPort) - 1);
                RaisePropertyChanged("ProtocolPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementProtocolPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementProtocolPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Netsa config Port Validate
        /// </summary>
        public void IncrementNetsaCfgPort()
        {
            try
            {
                // Steps the Netsa config port up by one, so 18088 becomes 18089. The range limit
                // comes from IsEnableIncrementNetsaCfgPort.
                NetsaconfigPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.NetsaconfigPort) + 1);
                RaisePropertyChanged("NetsaconfigPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementNetsaCfgPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementNetsaCfgPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Netsa config Port Validate
        /// </summary>
        public void DecrementNetsaCfgPort()
        {
            try
            {
                // Steps the Netsa config port down by one through its setter, so 18088 becomes
                // 18087.
                NetsaconfigPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.NetsaconfigPort) - 1);
                RaisePropertyChanged("NetsaconfigPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementNetsaCfgPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementNetsaCfgPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        public void ValidateVchDiscoveryConfigPort()
        {
            // Only raises a change notification for VchDiscoveryConfigPort. Its setter calls this
            // after each non-empty write.
            RaisePropertyChanged("VchDiscoveryConfigPort");
        }

        public void IncrementVchDiscoveryConfigPort()
        {
            try
            {
                // Adds one to the VCH discovery config port, so 61010 becomes 61011. A parse
                // failure is logged and shown, and the value is left unchanged.
                VchDiscoveryConfigPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.VchDiscoveryConfigPort) + 1);
                RaisePropertyChanged("VchDiscoveryConfigPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementVchDiscoveryConfigPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementVchDiscoveryConfigPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        public void DecrementVchDiscoveryConfigPort()
        {
            try
            {
                // Subtracts one from the VCH discovery config port, so 61010 becomes 61009.
                VchDiscoveryConfigPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.VchDiscoveryConfigPort) - 1);
                RaisePropertyChanged("VchDiscoveryConfigPort");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementVchDiscoveryConfigPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementVchDiscoveryConfigPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        public void ValidateControlHeadMinPort()
        {
            // Only raises a change notification for ControlHeadMinPort. It is called from the
            // setter after the model is written.
            RaisePropertyChanged("ControlHeadMinPort");
        }

        public void IncrementControlHeadMinPort()
        {
            try
            {
                // The flag suppresses the setter's own max-port recompute while this method sets
                // the max explicitly. It is cleared afterwards, and also when an exception is
                // thrown between these lines.
                controlHeadMinButtonClick = true;
                ControlHeadMinPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort) + 1);
                // Derives the max from the min that the setter just wrote. With min 61001, the
                // increment gives min 61002 and max 61007.
                ControlHeadMaxPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort) + 5);
                controlHeadMinButtonClick = false;
                RaisePropertyChanged("ControlHeadMinPort");
            }
            catch (Exception exc)
            {
                controlHeadMinButtonClick = false;
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementControlHeadMinPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "IncrementControlHeadMinPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        public void DecrementControlHeadMinPort()
        {
            try
            {
                // Uses the same flag handling as the increment. Min 61001 becomes 61000, and the
                // max then becomes 61005.
                controlHeadMinButtonClick = true;
                ControlHeadMinPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort) - 1);
                ControlHeadMaxPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort) + 5);
                controlHeadMinButtonClick = false;
                RaisePropertyChanged("ControlHeadMinPort");
            }
            catch (Exception exc)
            {
                controlHeadMinButtonClick = false;
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementControlHeadMinPort()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "DecrementControlHeadMinPort()" });
                RPMMessageBox.Show(exc.Message);
            }
        }
        #endregion

        #region WifiList add and remove
        /// <summary>
        /// Generate Order
        /// </summary>
        public int GenerateOrder()
        {
            // Returns one more than the current count, so it must be called before the new entry
            // is appended: with 2 entries it returns 3. After removals, ResetOrder renumbers the
            // entries so this value stays unique.
            return _wpaitem.Count + 1;
        }

        /// <summary>
        /// Reset Wifi Order
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                // Numbers the entries 1 to n in collection order. After the middle one of orders
                // 1, 2, 3 is removed, the remaining two become 1 and 2.
                int counter = 1;
                foreach (NetworkConfigViewModel wf in _wpaitem)
                {
                    wf.Order = counter;
                    counter += 1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// OnAdd Method For Wifi
        /// </summary>
        public void OnAdd()
        {
            try
            {
                // The model entry is created first and then wrapped and appended, so the model
                // list and the bound list grow together. IsWpaCountReached is raised again so that
                // bindings re-check the MaxPriorityValue limit.
                var netConfig = CurrentPersonalityModel.AddCollections<RPM2_Model.NetworkConfigModel>(CurrentNetworkConfigurationModel, CurrentNetworkConfigurationModel.Wpaitem, false) as RPM2_Model.NetworkConfigModel;
                var netConfigViewModel = new NetworkConfigViewModel(netConfig);
                netConfigViewModel.Order = this.GenerateOrder();
                Wpaitem.Add(netConfigViewModel);                
                RaisePropertyChanged("IsWpaCountReached");
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnAdd()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnAdd()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// OnRemove Method For Wifi
        /// </summary>
        public void OnRemove()
        {
            string rMessage = string.Empty;
            try
            {
                // Atleast one wifi will not be removed while list binding 
                if (_selectedWpaitem != null && _selectedWpaitem.Count == _wpaitem.Count)
                {
                    // Removing every entry is refused with a translated message. With 3 entries
                    // and all 3 selected nothing is removed; with 2 of 3 selected, both are
                    // removed.
                    rMessage = RPM2_Utilities.Translator.Translate.Translate("WifiConfigurationValidation").ToString();
                    RPMMessageBox.Show(rMessage.ToString(), "", MessageBoxButton.OK);
                }
                else
                {
                    if (_selectedWpaitem != null && _selectedWpaitem.Count > 0)
                    {
                        foreach (NetworkConfigViewModel configViewModel in _selectedWpaitem)
                        {
                            // Each selected entry is removed from the model list, disposed, and
                            // then taken out of the bound list, which keeps the two lists matched.
                            CurrentPersonalityModel.RemoveOptionChildElement<RPM2_Model.NetworkConfigModel>(CurrentNetworkConfigurationModel, configViewModel.CurrentNetworkConfigModel, CurrentNetworkConfigurationModel.Wpaitem);
                            configViewModel?.Dispose();
                            Wpaitem.Remove(configViewModel);
                        }
                    }
                    // Renumbering runs even when nothing was selected. It also closes gaps left by
                    // removals so that GenerateOrder cannot repeat an existing order.
                    ResetOrder();
                    RaisePropertyChanged("IsWpaCountReached");
                }
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnRemove()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnRemove()" });
                RPMMessageBox.Show(exc.Message);
            }
        }

        public bool DeleteConfirmationDialogHandle()
        {
            try
            {
                // Returns true at once when the delete-confirmation preference is off. Otherwise
                // it resets DeleteCheckFlag, shows the prompt and returns true only for a Yes
                // answer. Exceptions are rethrown to the caller.
                var rMessage = RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg").ToString();
                bool isConfirmed = false;
                if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference == true)
                {
                    PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                    if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(rMessage) == MessageBoxResult.Yes)
                    {
                        isConfirmed = true;
                    }
                }
                else
                {
                    isConfirmed = true;
                }
                return (isConfirmed);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Run Business Rule
        /// </summary>
        public void RunBusinessRule()
        {
            try
            {
                // Raises every port's notification, then runs an increment followed by a decrement
                // for each port. Each value returns to where it started but passes through its
                // setter and enable-flag notifications, so discovery 4951 goes to 4952 and back.
                // Each step catches its own parse failure, so the later steps still run.
                ValidateProtocolPort();
                ValidateDiscoveryPort();
                ValidateNetsaconfigPort();
                #region PORT FIELDS
                IncrementDiscoveryPort();
                DecrementDiscoveryPort();
                IncrementProtocolPort();
                DecrementProtocolPort();
                IncrementNetsaCfgPort();
                DecrementNetsaCfgPort();
                ValidateVchDiscoveryConfigPort();
                IncrementVchDiscoveryConfigPort();
                DecrementVchDiscoveryConfigPort();
                ValidateControlHeadMinPort();
                // For the control-head pair, the net effect also resets max to min plus five. Min
                // 61001 with max 61010 ends as min 61001 with max 61006.
                IncrementControlHeadMinPort();
                DecrementControlHeadMinPort();
                #endregion
                #region WifiList Fields

                // Each Wi-Fi field is assigned to itself, so its setter runs again on the current
                // value.
                for (int i = 0; i < _wpaitem.Count; i++)
                {
                    NetworkConfigViewModel viewModel = null;
                    viewModel = _wpaitem[i];
                    viewModel.Protocol = viewModel.Protocol;
                    viewModel.Ssid = viewModel.Ssid;
                    viewModel.Pass = viewModel.Pass;
                    viewModel.Order = viewModel.Order;
                }
                #endregion
                #region APN Fields
                // Each APN's name and external VLAN id are assigned to themselves, so their
                // setters run again.
                for (int i = 0; i < _apnOptionsCollection.Count; i++)
                {
                    APNOption viewModel = null;
                    viewModel = _apnOptionsCollection[i];
                    viewModel.ApnName = viewModel.ApnName;
                    viewModel.ExternalVlanId = viewModel.ExternalVlanId;
                }
                // Only Wi-Fi orders are renumbered here; APN orders are left unchanged.
                ResetOrder();
                #endregion

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion
        #region APNList

        public void OnAddAPNData(bool isCreate)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnAddAPNData()" });
            try
            {
                // Adds only while fewer than 8 APNs exist and the selection collection exists.
                // Otherwise the translated limit message is shown. With 7 entries one more is
                // added; with 8 the message appears.
                if (APNCount < 8 && _selectedAPNOptions != null)
                {
                    // AddCollections appends a new APNConfigurationModel to the model list and
                    // returns it. The bound list grows only at the Add below, so
                    // GenerateAPNElementOrder still counts the old size: 7 entries give order 8.
                    APNOption apnOptions = new APNOption(CurrentPersonalityModel.AddCollections<RPM2_Model.APNConfigurationModel>(CurrentNetworkConfigurationModel, CurrentNetworkConfigurationModel.APNOptionsCollection, true) as RPM2_Model.APNConfigurationModel);
                    // For the built-in default (isCreate false), added while loading from write or
                    // before the default flag is set, FireRaisePropertyChange is turned off. It
                    // stays off while the entry's fields are filled and the entry is appended, and
                    // the matching check below turns it back on.
                    if (!isCreate && (PersonalityModel.IsFromWrite || !_currentNetworkConfigurationModel.IsAPNConfigDefaultAdded))
                        FireRaisePropertyChange = false;
                    apnOptions.Order = GenerateAPNElementOrder();
                    // The default entry gets a fixed name, the IPV4V6 type and the enabled state.
                    // An entry created by the user (isCreate true) keeps the values its new model
                    // starts with.
                    if (!isCreate)
                    {
                        apnOptions.ApnName = "kajeet.gw12.vzwentp";
                        apnOptions.SelectedApnIpType = "IPV4V6";
                        apnOptions.ApnEnabled = true;
                    }
                    APNOptionsCollection.Add(apnOptions);
                    if (!isCreate && (PersonalityModel.IsFromWrite || !_currentNetworkConfigurationModel.IsAPNConfigDefaultAdded))
                        FireRaisePropertyChange = true;
                    // Raised because reaching 8 entries turns adding off.
                    NotifyOfPropertyChange("IsAPNConfigEnabled");
                }
                else
                {
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("APNMLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.Debug(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "AddCall()", "APN exceed the limit: 8" });
                }
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnAddAPNData()" });
        }

        public void OnRemoveAPNData()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnRemoveAPNData()" });
            try
            {
                // With no selection nothing is removed, but the orders are still renumbered.
                // Otherwise each selected APN is removed from the model list, disposed and dropped
                // from the bound list. IsAPNConfigEnabled is raised after each removal because
                // going below 8 entries allows adding again.
                if (_selectedAPNOptions != null && _selectedAPNOptions.Count > 0)
                {
                    ProgressBar.ShowProgressBar("Deleting Selected APN(s)");
                    foreach (APNOption apnconfig in _selectedAPNOptions)
                    {
                        CurrentPersonalityModel.RemoveOptionChildElement<RPM2_Model.APNConfigurationModel>(CurrentNetworkConfigurationModel, apnconfig.CurrentAPNConfigurationModel, CurrentNetworkConfigurationModel.APNOptionsCollection);
                        apnconfig?.Dispose();
                        APNOptionsCollection.Remove(apnconfig);
                        NotifyOfPropertyChange("IsAPNConfigEnabled");
                    }
                    RaisePropertyChanged("IsWpaCountReached");
                    ProgressBar.StopProgressbar();
                }
                ResetAPNElementOrder();
            }
            catch (Exception exc)
            {
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnRemoveAPNData()", exc.Message, exc.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnRemoveAPNData()" });
                RPMMessageBox.Show(exc.Message);
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnRemoveAPNData()" });
        }

        public void OnDuplicateAPNData()
        {
            Exception exception = null;
            APNConfigurationModel currentAPNConfigurationModel = null; APNOption apnOptions = null;
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnDuplicateAPNData()" });
            try
            {
                if (_selectedAPNOptions != null)
                {
                    // All duplicates must fit under the limit. With 6 APNs, selecting 2 gives 8
                    // and is allowed; selecting 3 gives 9, and the limit message is shown without
                    // duplicating any.
                    if (APNCount < 8 && _selectedAPNOptions.Count + APNCount <= 8)
                    {
                        ProgressBar.ShowProgressBar("Duplicating Selected APN(s)");
                        foreach (APNOption apnOptionsModel in _selectedAPNOptions)
                        {
                            // DuplicateOptionChildElement copies the selected entry into the model
                            // list, telling it whether an import is running, and returns the copy.
                            // The copy is then wrapped and appended with the next order number.
                            currentAPNConfigurationModel = CurrentPersonalityModel.DuplicateOptionChildElement<RPM2_Model.APNConfigurationModel>(CurrentNetworkConfigurationModel, apnOptionsModel.CurrentAPNConfigurationModel, CurrentNetworkConfigurationModel.APNOptionsCollection, ImportViewModel.ImportInitiated) as APNConfigurationModel;
                            apnOptions = new APNOption(currentAPNConfigurationModel);
                            _eventAggregator = this._eventAggregator;
                            apnOptions.Order = GenerateAPNElementOrder();
                            APNOptionsCollection.Add(apnOptions);
                            NotifyOfPropertyChange("IsAPNConfigEnabled");
                        }
                        RaisePropertyChanged("IsWpaCountReached");
                        ProgressBar.StopProgressbar();
                    }
                    else
                    {
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("APNMLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "AddCall()", "APN exceed the limit: 8" });
                    }
                }
            }
            catch (Exception exc)
            {
                exception = exc;
                Logger.Error(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnDuplicateAPNData()", exception.Message, exception.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.View, "NetworkConfigurationViewModel", new object[] { "OnDuplicateAPNData()" });
                RPMMessageBox.Show(exception.Message);
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "OnDuplicateAPNData()" });
        }

        public bool DeleteConfirmDialogHandle()
        {
            // Makes the same decision as DeleteConfirmationDialogHandle: true without a prompt
            // when the preference is off, otherwise true only for Yes.
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "DeleteConfirmationDialogHandle()" });
            try
            {
                var rMessage = RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg").ToString();
                bool isConfirmed = false;
                if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference == true)
                {
                    PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                    if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(rMessage) == MessageBoxResult.Yes)
                    {
                        isConfirmed = true;
                    }
                }
                else
                {
                    isConfirmed = true;
                }
                return (isConfirmed);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int GenerateAPNElementOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "GenerateAPNElementOrder()" });
            // Returns the current count plus one. It is read before the new APN is appended, so
            // with 3 APNs the new one gets order 4.
            return _apnOptionsCollection.Count + 1;
        }
        public void ResetAPNElementOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "ResetAPNElementOrder()" });
            try
            {
                // Renumbers the APNs 1 to n in list order. With orders 1, 2, 3 and the second
                // removed, the remaining two become 1 and 2, so the next generated order, 3, is
                // not a duplicate.
                int counter = 1;
                foreach (APNOption apn in _apnOptionsCollection)
                {
                    apn.Order = counter;
                    counter += 1;
                }
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "NetworkConfigurationViewModel", new object[] { "ResetAPNElementOrder()" });
        }

        #endregion

        #region PROPERTIES
        #region Non Binded Properties - Personality

        public bool WifiMode
        {
            get
            {
                return this.CurrentNetworkConfigurationModel.WifiMode;
            }
            set
            {
                // Writes straight to the model and also raises AdvancedWifi so that its bindings
                // re-read.
                this.CurrentNetworkConfigurationModel.WifiMode = value;
                this.RaisePropertyChanged("WifiMode");
                NotifyOfPropertyChange("AdvancedWifi");
            }
        }

        public bool AdvancedWifi
        {
            get
            {
                return this.CurrentNetworkConfigurationModel.AdvancedWifi;
            }
            set
            {
                // Stores the flag and raises Wpaitem, so the bound Wi-Fi list refreshes together
                // with it.
                this.CurrentNetworkConfigurationModel.AdvancedWifi = value;
                this.RaisePropertyChanged("AdvancedWifi");
                NotifyOfPropertyChange("Wpaitem");
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool WifiSuppressMode
        {
            get
            {
                return this.CurrentNetworkConfigurationModel.WifiSuppressMode;
            }
            set
            {
                this.CurrentNetworkConfigurationModel.WifiSuppressMode = true;
                this.RaisePropertyChanged("WifiSuppressMode");
            }
        }

        public string ServiceName
        {
            get
            {
                return CurrentNetworkConfigurationModel.ServiceName;
            }
            set
            {
                // Passes the value straight to the model, with no checks.
                CurrentNetworkConfigurationModel.ServiceName = value;
                RaisePropertyChanged("ServiceName");
            }
        }

        public string DiscoveryPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.DiscoveryPort;
            }

            set
            {
                // Null or empty input is dropped, so clearing the field leaves the model value
                // unchanged. Any other text is stored as given, then the notifications for the
                // port and both step-enable flags are raised.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentNetworkConfigurationModel.DiscoveryPort = value;
                    ValidateDiscoveryPort();
                    RaisePropertyChanged("IsEnableIncrementDiscoveryPort");
                    RaisePropertyChanged("IsEnableDecrementDiscoveryPort");
                    RaisePropertyChanged("DiscoveryPort");
                }
            }
        }
        [System.ComponentModel.DefaultValueAttribute("18088")]
        public string NetsaconfigPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.NetsaconfigPort;
            }

            set
            {
                // Ignores empty input. Non-empty text is stored and the Netsa port's step-enable
                // flags are raised again.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentNetworkConfigurationModel.NetsaconfigPort = value;
                    ValidateNetsaconfigPort();
                    RaisePropertyChanged("IsEnableIncrementNetsaCfgPort");
                    RaisePropertyChanged("IsEnableDecrementNetsaCfgPort");
                    RaisePropertyChanged("NetsaconfigPort");
                }
            }
        }

        [System.ComponentModel.DefaultValueAttribute("61010")]
        public string VchDiscoveryConfigPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.VchDiscoveryConfigPort;
            }
            set
            {
                // Ignores empty input. Otherwise it stores the value and refreshes the VCH port's
                // step-enable flags.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentNetworkConfigurationModel.VchDiscoveryConfigPort = value;
                    ValidateVchDiscoveryConfigPort();
                    RaisePropertyChanged("IsEnableIncrementVchDiscoveryConfigPort");
                    RaisePropertyChanged("IsEnableDecrementVchDiscoveryConfigPort");
                    RaisePropertyChanged("VchDiscoveryConfigPort");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementVchDiscoveryConfigPort
        {
            get
            {
                // True only for a numeric value below 65535, so stepping up never passes 65535:
                // 65534 enables it and 65535 disables it. Empty or non-numeric text disables it.
                if (!string.IsNullOrEmpty(VchDiscoveryConfigPort) && bRule.ValidateOnlyNumerics(VchDiscoveryConfigPort))
                {
                    if (Convert.ToDouble(VchDiscoveryConfigPort) < 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementVchDiscoveryConfigPort
        {
            get
            {
                // True for nonzero numeric values up to 65535, so a value of 0 disables stepping
                // down.
                if (!string.IsNullOrEmpty(VchDiscoveryConfigPort) && bRule.ValidateOnlyNumerics(VchDiscoveryConfigPort))
                {
                    if (Convert.ToDouble(VchDiscoveryConfigPort) != 0 && Convert.ToDouble(VchDiscoveryConfigPort) <= 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }


        public bool IsVchAndChConfigEnabled
        {
            get
            {
                // True only when the active radio type's RadioID equals the XLM entry of Radios.
                // Handle raises this again after a band-split change.
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(RPM2_Utilities.Radios.XLM) ? true : false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowVchandChConfigTooltip
        {
            get
            {
                // The tooltip text comes from the business rule helper, the same source
                // XLMobileTooltip uses.
                return bRule.XLMRadioTooltip();
            }
        }

        [System.ComponentModel.DefaultValueAttribute("61001")]
        public string ControlHeadMinPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.ControlHeadMinPort;
            }

            set
            {
                // Typed edits also move the max to min plus five, so 61001 gives 61006. The step
                // methods set controlHeadMinButtonClick to skip this and set the max themselves.
                // Every non-empty write also refreshes the min's step flags, the max and the error
                // flag.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentNetworkConfigurationModel.ControlHeadMinPort = value;
                    ValidateControlHeadMinPort();
                    if (!controlHeadMinButtonClick)
                    {
                        ControlHeadMaxPort = Convert.ToString(Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort) + 5);
                    }
                    RaisePropertyChanged("IsEnableIncrementControlHeadMinPort");
                    RaisePropertyChanged("IsEnableDecrementControlHeadMinPort");
                    RaisePropertyChanged("ControlHeadMinPort");
                    RaisePropertyChanged("ControlHeadMaxPort");
                    NotifyOfPropertyChange("ControlHeadPortHasError");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementControlHeadMinPort
        {
            get
            {
                // The limit is 65530 rather than 65535 because the max port is min plus five. Min
                // 65530 gives max 65535, so stepping up is allowed only below 65530.
                if (!string.IsNullOrEmpty(ControlHeadMinPort) && bRule.ValidateOnlyNumerics(ControlHeadMinPort))
                {
                    if (Convert.ToDouble(ControlHeadMinPort) < 65530)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementControlHeadMinPort
        {
            get
            {
                // Enabled for nonzero numeric values up to 65530, so 0 disables stepping down.
                if (!string.IsNullOrEmpty(ControlHeadMinPort) && bRule.ValidateOnlyNumerics(ControlHeadMinPort))
                {
                    if (Convert.ToDouble(ControlHeadMinPort) != 0 && Convert.ToDouble(ControlHeadMinPort) <= 65530)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [System.ComponentModel.DefaultValueAttribute("61005")]
        public string ControlHeadMaxPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.ControlHeadMaxPort;
            }

            set
            {
                // Stores any value, including an empty one. It is normally written by the min port
                // setter or the step methods rather than typed directly.
                CurrentNetworkConfigurationModel.ControlHeadMaxPort = value;
                RaisePropertyChanged("ControlHeadMaxPort");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ControlHeadPortHasError
        {
            get
            {
                bool hasError = false;
                // Flags a min outside 0 to 65530; for example, 65531 is an error because its max
                // would be 65536. An empty min counts as no error.
                if (!string.IsNullOrEmpty(CurrentNetworkConfigurationModel.ControlHeadMinPort))
                {
                    int controlHeadMin = Convert.ToInt32(CurrentNetworkConfigurationModel.ControlHeadMinPort);
                    if (controlHeadMin < PORT_MIN || controlHeadMin > 65530)
                    {
                        hasError = true;
                    }


                }
                else
                {
                    hasError = false;
                }

                return hasError;

            }
        }

        public string ProtocolPort
        {
            get
            {
                return CurrentNetworkConfigurationModel.ProtocolPort;
            }

            set
            {
                // Ignores empty input. Otherwise it stores the value and raises the protocol
                // port's step-enable flags and the port itself.
                if (!string.IsNullOrEmpty(value))
                {
                    CurrentNetworkConfigurationModel.ProtocolPort = value;
                    ValidateProtocolPort();
                    RaisePropertyChanged("IsEnableIncrementProtocolPort");
                    RaisePropertyChanged("IsEnableDecrementProtocolPort");
                    RaisePropertyChanged("ProtocolPort");
                }
            }
        }

        public string Domain
        {
            get
            {
                // Read-only: the domain comes only from the model.
                return CurrentNetworkConfigurationModel.Domain;
            }
        }

        public bool LteEnabled
        {
            get
            {
                return CurrentNetworkConfigurationModel.LteEnabled;
            }

            set
            {
                // Also raises LteAlwaysOn so that bindings for that option re-read after LTE is
                // toggled.
                CurrentNetworkConfigurationModel.LteEnabled = value;
                RaisePropertyChanged("LteEnabled");
                NotifyOfPropertyChange("LteAlwaysOn");
            }
        }

        public bool LteAlwaysOn
        {
            get
            {
                return CurrentNetworkConfigurationModel.LteAlwaysOn;
            }

            set
            {
                CurrentNetworkConfigurationModel.LteAlwaysOn = value;
                RaisePropertyChanged("LteAlwaysOn");
            }
        }

        public string LteOperator
        {
            get
            {
                return this.CurrentNetworkConfigurationModel.LteOperator;
            }
            set
            {
                // While a new personality has no file path and its default APN has not been
                // recorded, any assigned operator is replaced by Commercial Carrier. Once the
                // first constructor sets IsAPNConfigDefaultAdded, values are stored as given.
                if (string.IsNullOrEmpty(CommonFunctionalities.CurrentPersFilePath) &&
                    !_currentNetworkConfigurationModel.IsAPNConfigDefaultAdded)
                    value = "Commercial Carrier";
                this.CurrentNetworkConfigurationModel.LteOperator = value;
                this.RaisePropertyChanged("LteOperator");
            }
        }

        public List<string> LteOperatorList
        {
            get
            {
                // Builds a new list on each read, offering the two operator values that the setter
                // and the constructor use.
                List<string> lsLteOperatorList = new List<string>();
                lsLteOperatorList.Add("Commercial Carrier");
                lsLteOperatorList.Add("Private");
                return lsLteOperatorList;
            }
        }

        public string SimSelectOperator
        {
            get
            {
                // The model stores portable choices with a Preferred suffix. The getter strips it
                // so the value matches a list entry: Removable Preferred reads back as Removable.
                string model = CurrentNetworkConfigurationModel.SimSelectOperator;
                if (model.Contains("Preferred"))
                {
                    model = model.Substring(0, model.IndexOf("Preferred")).TrimEnd();
                }
                return model;
            }
            set
            {
                // Ensure that model simselect always saved with preferred
                var persToSave = value;
                // For XL mobile radios, the value is stored as given and cached in
                // _simSelectMobile. For portables it is cached unchanged but saved with the
                // suffix, so Embedded is stored as Embedded Preferred. A value already containing
                // Preferred is saved unchanged.
                if (IsXLMobile)
                    _simSelectMobile = value;
                else
                {
                    _simSelectPortable = value;

                    if (!value.Contains("Preferred"))
                    {
                        persToSave = $"{value} Preferred";
                    }
                }
                CurrentNetworkConfigurationModel.SimSelectOperator = persToSave;
                this.RaisePropertyChanged("SimSelectOperator");
            }
        }

        public System.Collections.Generic.List<string> SimSelectOperatorList
        {
            get
            {
                // Returns whichever list SetSIMSelectList last chose. Handle raises this
                // property's change after a radio-type switch.
                return this._simselectOperatorList;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementDiscoveryPort
        {
            get
            {
                // Enabled only for numeric values below 65535, so 65534 allows one more step and
                // 65535 does not.
                if (!string.IsNullOrEmpty(DiscoveryPort) && bRule.ValidateOnlyNumerics(DiscoveryPort))
                {
                    if (Convert.ToDouble(DiscoveryPort) < 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementDiscoveryPort
        {
            get
            {
                // Enabled for nonzero numeric values up to 65535, so 0 blocks stepping down.
                if (!string.IsNullOrEmpty(DiscoveryPort) && bRule.ValidateOnlyNumerics(DiscoveryPort))
                {
                    if (Convert.ToDouble(DiscoveryPort) != 0 && Convert.ToDouble(DiscoveryPort) <= 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementProtocolPort
        {
            get
            {
                // Enabled only for numeric values below 65535; empty or non-numeric text disables
                // it.
                if (!string.IsNullOrEmpty(ProtocolPort) && bRule.ValidateOnlyNumerics(ProtocolPort))
                {
                    if (Convert.ToDouble(ProtocolPort) < 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementNetsaCfgPort
        {
            get
            {
                // Enabled for nonzero numeric values up to 65535, so 0 disables stepping down.
                if (!string.IsNullOrEmpty(NetsaconfigPort) && bRule.ValidateOnlyNumerics(NetsaconfigPort))
                {
                    if (Convert.ToDouble(NetsaconfigPort) != 0 && Convert.ToDouble(NetsaconfigPort) <= 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementNetsaCfgPort
        {
            get
            {
                // Enabled only below 65535, so 18088 allows a step up and 65535 does not.
                if (!string.IsNullOrEmpty(NetsaconfigPort) && bRule.ValidateOnlyNumerics(NetsaconfigPort))
                {
                    if (Convert.ToDouble(NetsaconfigPort) < 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementProtocolPort
        {
            get
            {
                // Enabled for nonzero numeric values up to 65535; 0 or non-numeric text disables
                // it.
                if (!string.IsNullOrEmpty(ProtocolPort) && bRule.ValidateOnlyNumerics(ProtocolPort))
                {
                    if (Convert.ToDouble(ProtocolPort) != 0 && Convert.ToDouble(ProtocolPort) <= 65535)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region Binded Properties with Generate Code

        public ObservableCollection<NetworkConfigViewModel> Wpaitem
        {
            // Get-only. The same collection instance serves for the object's life, so bindings
            // follow its changes through collection events.
            get { return _wpaitem; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<NetworkConfigViewModel> SelectedWpaitem
        {
            get { return _selectedWpaitem; }

            set
            {
                // The binding can replace this collection. OnRemove reads whichever instance is
                // set when it runs.
                _selectedWpaitem = value;
                RaisePropertyChanged("SelectedWpaitem");
            }
        }

        public ObservableCollection<APNOption> APNOptionsCollection
        {
            get
            {
                // Each read also sets IsAPNConfigEnabled, which is false at 8 or more entries.
                // That setter raises a change notification, so every read of this collection
                // notifies IsAPNConfigEnabled.
                if (_apnOptionsCollection != null && _apnOptionsCollection.Count >= 8)
                    IsAPNConfigEnabled = false;
                else
                    IsAPNConfigEnabled = true;
                return _apnOptionsCollection;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<APNOption> SelectedAPNOptions
        {
            get { return _selectedAPNOptions; }

            set
            {
                // Replaced by the binding. The remove and duplicate methods act on whichever
                // instance is current.
                _selectedAPNOptions = value;
                RaisePropertyChanged("SelectedAPNOptions");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAPNConfigEnabled
        {
            get
            {
                // Recomputed from the count on every read, so a value passed to the setter lasts
                // only until the next read. With 8 APNs it always reads false.
                if (_apnOptionsCollection != null && _apnOptionsCollection.Count >= 8)
                    _isAPNConfigEnabled = false;
                else
                    _isAPNConfigEnabled = true;
                return _isAPNConfigEnabled;
            }
            set
            {
                _isAPNConfigEnabled = value;
                NotifyOfPropertyChange("IsAPNConfigEnabled");
            }

        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int APNCount
        {
            get
            {
                // Returns the live count. If the collection is null, the last stored count is
                // returned, which starts at 0.
                if (_apnOptionsCollection != null)
                {
                    _apnCount = _apnOptionsCollection.Count;
                }
                return _apnCount;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsWpaCountReached
        {
            get
            {
                // Becomes true once the Wi-Fi count reaches
                // CommonFunctionalities.MaxPriorityValue. Add and remove raise it again
                // afterwards.
                if (Wpaitem != null && Wpaitem.Count >= CommonFunctionalities.MaxPriorityValue)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// view model deactivate override
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Deactivates each Wi-Fi child and, if there was at least one, unsubscribes all
            // NetworkConfigViewModel handlers by type name in one call. The same is then done for
            // the APN entries before the base deactivation runs.
            bool isDisposed = false;
            foreach (NetworkConfigViewModel nvm in Wpaitem)
            {
                nvm.ViewModelDeactivate(true);
                isDisposed = true;
            }
            if (isDisposed)
                _eventAggregator.BulkUnSubscribe("NetworkConfigViewModel");

            isDisposed = false;
            // Reading APNOptionsCollection here also refreshes IsAPNConfigEnabled through that
            // getter.
            foreach (APNOption apnvm in APNOptionsCollection)
            {
                apnvm.ViewModelDeactivate(true);
                isDisposed = true;
            }
            if (isDisposed)
                _eventAggregator.BulkUnSubscribe("APNOption");

            base.ViewModelDeactivate();
        }

        public RPM2_Model.NetworkConfigurationModel CurrentNetworkConfigurationModel
        {
            get
            {
                return _currentNetworkConfigurationModel;
            }
        }

        public bool IsXLMobile
        {
            // Decided by CommonFunctionalities from the active radio type's RadioID. The SIM
            // option list, the SIM setter's suffix rule and the cached SIM choice all depend on
            // this value.
            get { return CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }


        public string LTEMaxPower
        {
            get
            {
                return CurrentNetworkConfigurationModel.LTEMaxPower;
            }
            set
            {
                // Passes the value straight to the model, with no check against LTEMaxPowerList.
                CurrentNetworkConfigurationModel.LTEMaxPower = value;
                RaisePropertyChanged("LTEMaxPower");
            }
        }

        public List<string> LTEMaxPowerList
        {
            get
            {
                // Offers a single choice, which matches the LTEMaxPowerTooltip text.
                List<string> lsLTEMaxPowerList = new List<string>();

                lsLTEMaxPowerList.Add("Default (24.5 dBm)");
                return lsLTEMaxPowerList;
            }
        }

        public string LTEMaxPowerTooltip
        {
            get
            {
                return "This value is currently not configurable.";
            }
        }

        public string XLMobileTooltip
        {
            get
            {
                // Uses the same business-rule tooltip as ShowVchandChConfigTooltip.
                return bRule.XLMRadioTooltip();
            }
        }

        public bool CCMEnabled
        {
            get
            {
                return CurrentNetworkConfigurationModel.CCMEnabled;
            }
            set
            {
                // Stores the flag directly. Handle also raises it after a radio-type change.
                CurrentNetworkConfigurationModel.CCMEnabled = value;
                RaisePropertyChanged("CCMEnabled");
            }
        }
        #endregion
        #endregion

        #region Private methods - to handle sim select operator

        private string EnsureRadioTypeCorrectSimSelect(string val)
        {
            // This returns the cached choice for the active radio type, falling back to the
            // argument when it is valid for that type, then to that type's first option
            // (SIM 1 or Removable).
            if (IsXLMobile)
            {
                // The cache is filled only when empty, so once it is set a later argument is
                // ignored. With _simSelectMobile already SIM 2 (Bottom), passing SIM 1 (Top) still
                // returns SIM 2 (Bottom).
                if (_simSelectMobile == null)
                    _simSelectMobile = _simselectOperatorListMob.Contains(val) ? val : mobileRadioSimSelectONE;

                return _simSelectMobile;
            }

            // On the first switch to a portable, SIM 1 (Top) is not in the portable list, so
            // Removable is cached and returned.
            if (_simSelectPortable == null)
                _simSelectPortable = _simselectOperatorListPort.Contains(val) ? val : portableRadioSimSelectONE;

            return _simSelectPortable;
        }

        void SetSIMSelectList()
        {
            // Assigns a reference to one of the two per-type lists instead of copying it. Handle
            // calls this before raising SimSelectOperatorList, so the binding sees the new list.
            if (IsXLMobile)
            {
                this._simselectOperatorList = this._simselectOperatorListMob;
            }
            else
            {
                this._simselectOperatorList = this._simselectOperatorListPort;
            }
        }

         #endregion

        #region Disposable
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, DeAllocateMemory unsubscribes from the aggregator, and the
            // finally block still calls base.Dispose(true) if that throws. The finalizer path
            // calls only base.Dispose(false).
            if (disposing)
            {
                try
                {
                    DeAllocateMemory();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);

        }
        #endregion
    }

}
