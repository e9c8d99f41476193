/*
 * Backs one encrypted-data configuration entry as a view model whose properties read and write an
 * EDataConfigurationGridModel. Edits normalize the name and delivery mode and keep a dotted
 * gateway address in step with four integer octets, raising property-change notifications as they
 * go. InComplete reports whether any error is recorded and, on each read, publishes the instance
 * through the event aggregator; ErrCountChanged does the same when the error count changes, once
 * it is subscribed. One constructor adds a new grid model to the current personality, one wraps an
 * existing grid model, and one duplicates an existing configuration along with its errors. EdataEA
 * is the message published to ask other handlers whether a name is unique.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using Caliburn.Micro;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class EDataConfiguration : ErrorModelBase
    {
        /// <summary>
        /// Backing model for most properties below: their getters and setters go through it rather
        /// than through the private fields.
        /// </summary>
        EDataConfigurationGridModel _currentEDataConfigurationGridModel;
        /// <summary>
        /// The octet fields are filled only by the duplicate constructor; the RadioTxtIPAddress
        /// properties use the grid model's values instead.
        /// </summary>
        private int _radioTxtIP0;
        private int _radioTxtIP1;
        private int _radioTxtIP2;
        private int _radioTxtIP3;
        private int _order;
        private bool _inComplete;
        private string _name;
        private List<string> _deliveryModeList;
        private string _selectedDeliveryMode;
        private string _mnp;
        /// <summary>
        /// Cache of the last dotted address read or written through GatewayIPAddr.
        /// </summary>
        private string _gatewayIPAddr;
        private string _udpPort;
        private string _keyNum;
        

        /// <summary>
        /// Copy Used for Duplicate
        /// </summary>
        /// <param name="EDataConfig"></param>
        public EDataConfiguration(EDataConfiguration EDataConfig)
        {
            try
            {
                IsErrorCountChanged += ErrCountChanged;

                // Fields are copied one by one. The delivery mode list and the grid model are
                // references, so the duplicate shares them with the source, and edits through
                // either instance land in the same grid model.
                _name = EDataConfig._name;
                _inComplete = EDataConfig._inComplete;
                _deliveryModeList = EDataConfig._deliveryModeList;
                _selectedDeliveryMode = EDataConfig._selectedDeliveryMode;
                _mnp = EDataConfig._mnp;
                _gatewayIPAddr = EDataConfig._gatewayIPAddr;
                _radioTxtIP0 = EDataConfig._radioTxtIP0;
                _radioTxtIP1 = EDataConfig._radioTxtIP1;
                _radioTxtIP2 = EDataConfig._radioTxtIP2;
                _radioTxtIP3 = EDataConfig._radioTxtIP3;
                _udpPort = EDataConfig._udpPort;
                _keyNum = EDataConfig._keyNum;
                _currentEDataConfigurationGridModel = EDataConfig._currentEDataConfigurationGridModel;
                // The aggregator comes from the current personality view model. InComplete and
                // ErrCountChanged publish through it, so it must be set before InComplete is read.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

                // Error panel fields are reset to this instance before the source's errors, found
                // by the source's guid, are copied onto it.
                SetDefaultErrorFields();
                CopyErrorFromParent(EDataConfig._guid, this);
                UpdateNameInErrorPanel(_name);
                NotifyOfPropertyChange("Name");
                NotifyOfPropertyChange("DeliveryModeList");
                NotifyOfPropertyChange("SelectedDeliveryMode");
                NotifyOfPropertyChange("MNP");
                NotifyOfPropertyChange("GatewayIPAddr");
                NotifyOfPropertyChange("RadioTxtIPAddress0");
                NotifyOfPropertyChange("RadioTxtIPAddress1");
                NotifyOfPropertyChange("RadioTxtIPAddress2");
                NotifyOfPropertyChange("RadioTxtIPAddress3");
                NotifyOfPropertyChange("UDPPort");
                NotifyOfPropertyChange("KeyNum");

                // Reassigning Name runs its setter, which normalizes the value and raises Name and
                // InComplete notifications; the Validate calls then refresh InComplete for the
                // remaining fields.
                Name = _name;
                ValidateMNP();
                ValidateUDPPort();
                ValidateKeyNum();
                ValidateGateWayAddr();
            }

            catch
            {
                throw;
            }
        }
		
		/// <summary>
		/// Wraps an existing grid model, hands it to the base class, and fills the two delivery
		/// modes that SelectedDeliveryMode accepts.
		/// </summary>
		public EDataConfiguration(EDataConfigurationGridModel EDataConfig)
            : base(EDataConfig)
        {
            try
            {
				_currentEDataConfigurationGridModel = EDataConfig;
                IsErrorCountChanged += ErrCountChanged;
				
				_deliveryModeList = new List<string>();
                _deliveryModeList.Add("MORE SECURE");
                _deliveryModeList.Add("BEST EFFORT");

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// calls when page creates
        /// </summary>
        public EDataConfiguration()
        {
            // Unlike the other constructors, this one neither subscribes ErrCountChanged nor fills
            // the delivery mode list, so DeliveryModeList stays null.
            EDataConfigurationGridModel m;
            // When no option model comes back, the constructor returns with
            // CurrentEDataConfigurationGridModel still null, and every property that reads through
            // it cannot be used.
            EDataConfigurationModel personalityModel = CurrentPersonalityModel.CreateOption<EDataConfigurationModel>(ViewModelEnum.EDataConfiguration);

            if (personalityModel == null)
            {
                return;
            }
           
            // The grid model that AddCollections returns for the option's EDataConfigs becomes
            // both the backing model and CurrentElement.
            m = CurrentPersonalityModel.AddCollections<EDataConfigurationGridModel>(personalityModel, personalityModel.EDataConfigs) as EDataConfigurationGridModel;
            _currentEDataConfigurationGridModel = m;
            m.CurrentPersonalityModel = null;
          CurrentElement = _currentEDataConfigurationGridModel;
        }
        
        private void ReleaseManagedResources()
        {

        }

        /// <summary>
        /// Sets the default error fields.
        /// </summary>
		
        public virtual void SetDefaultErrorFields()
        {
            // Identifies this element to the error panel by element label, current name, guid and
            // this object as owner; the child and field entries are left blank.
            _errorPanelFields.Element = "Encrypted Data Configuration";
            _errorPanelFields.Name = _name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = ""; ;
            _errorPanelFields.Detail = ""; ;
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;
        protected virtual void raise_IsNameUnique(System.Object sender, ValidStringEventArgs e)
        {
            // Copying the delegate to a local before the null check keeps an unsubscribe between
            // the check and the call from causing a null invocation.
            EventHandler<ValidStringEventArgs> handler = IsNameUnique;
            if (handler != null)
                handler(sender, e);
        }
        #region Properties
		[CompareProperty("Order", 1, false, "", "", false)]
        public int Order
        {
            // Order is stored as text on the grid model. Convert.ToInt32 turns a null string into
            // 0 and throws on non-numeric text, and the setter stores 3 as "3".
            get { return Convert.ToInt32(CurrentEDataConfigurationGridModel.Order); }
            set{
                int _Order = value;
                CurrentEDataConfigurationGridModel.Order = _Order.ToString();
                RaisePropertyChanged("Order");
            }
        }
		
		[CompareProperty("Name", 2, false, "", "", false)]
        public string Name
        {
            get { return CurrentEDataConfigurationGridModel.Name; }
            set
            {
                // Normalization example: "  keyset12345 " is trimmed and upper-cased to
                // "KEYSET12345", then cut to its first 8 characters, "KEYSET12".
                if (value != null)
                {
                    value = value.ToUpper().Trim();
                    if (value != null && value.Length > 8)
                        value = value.Substring(0, 8);
                }
                // Null, empty or all-whitespace input keeps the current name instead of clearing
                // it.
                if (value == "" || value == null)
                    value = CurrentEDataConfigurationGridModel.Name;
                CurrentEDataConfigurationGridModel.Name = value;
                RaisePropertyChanged("Name");
                NotifyOfPropertyChange("InComplete");
            }
        }
                
        /// <summary>Marks this name as used by another configuration (raise), or clears that mark.</summary>
        public void CheckAndRemoveName(bool raise)
        {
            if (raise)
            {
                // The message is looked up by key through the translator; clearing removes only
                // the Name entry.
                SetFieldDataError("Name", RPM2_Utilities.Translator.Translate.Translate("EntUniqNam").ToString());
            }
            else
            {
                RemoveDataError("Name");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Incomplete means at least one recorded error. Each read also publishes this instance
            // on the aggregator, so every binding refresh of InComplete broadcasts the current
            // state.
            get { _inComplete = ((_errors != null) && (_errors.Count > 0)) ? true : false; _eventAggregator.Publish(this); return _inComplete; }
        }

       
        public string SelectedDeliveryMode
        {
            get { return CurrentEDataConfigurationGridModel.SelectedDeliveryMode; }
            set
            {                
                // Only the two exact upper-case modes are accepted. Anything else, including null
                // or lower-case text, is stored as "BEST EFFORT".
                if ((value == "MORE SECURE") || (value == "BEST EFFORT"))
                {
                    // _selectedDeliveryMode changes only for an accepted value; the getter reads
                    // the grid model, not this field.
                    _selectedDeliveryMode = value;
                }
                else
                {
                    value = "BEST EFFORT";
                }
                CurrentEDataConfigurationGridModel.SelectedDeliveryMode = value;
                RaisePropertyChanged("SelectedDeliveryMode");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DeliveryModeList
        {
            get { return _deliveryModeList; }
        }

        public string MNP
        {
            get { return CurrentEDataConfigurationGridModel.MNP; }
            set
            {
                // The text is stored unchanged; ValidateMNP only raises an InComplete
                // notification, and UDPPort and KeyNum follow the same pattern.
                CurrentEDataConfigurationGridModel.MNP = value;
                ValidateMNP();
                RaisePropertyChanged("MNP");
                
            }
        }

        public string GatewayIPAddr
        {
            get { string ipaddr = CurrentEDataConfigurationGridModel.RadioTxtIPAddress0 + "." + CurrentEDataConfigurationGridModel.RadioTxtIPAddress1 + "." + CurrentEDataConfigurationGridModel.RadioTxtIPAddress2 + "." + CurrentEDataConfigurationGridModel.RadioTxtIPAddress3; _gatewayIPAddr = ipaddr; return ipaddr; }
            set
            {
               _gatewayIPAddr = value;
                if (value != null)
                {

                    string[] _ipAddr = value.Split('.');
                    for (int _index = 0; _index < _ipAddr.Length; _index++)
                    {
                        string _Opt = _ipAddr[_index];
                        if (string.IsNullOrEmpty(_Opt))
                        {
                            break;
                        }
                        if (Convert.ToInt32(_Opt) < 0 || Convert.ToInt32(_Opt) > 255)
                        {
                            break;
                        }

                    }
                    if (_ipAddr.Length == 4)
                    {
                        // These writes go to the grid model directly, not through the
                        // RadioTxtIPAddress setters, so an octet setter that assigns GatewayIPAddr
                        // does not recurse.
                        CurrentEDataConfigurationGridModel.RadioTxtIPAddress0 = Convert.ToInt32(_ipAddr[0]);
                        CurrentEDataConfigurationGridModel.RadioTxtIPAddress1 = Convert.ToInt32(_ipAddr[1]);
                        CurrentEDataConfigurationGridModel.RadioTxtIPAddress2 = Convert.ToInt32(_ipAddr[2]);
                        CurrentEDataConfigurationGridModel.RadioTxtIPAddress3 = Convert.ToInt32(_ipAddr[3]);
                    }
                }
                RaisePropertyChanged("GatewayIPAddr");
                RaisePropertyChanged("InComplete");
            }
        }

        public string UDPPort
        {
            get { return CurrentEDataConfigurationGridModel.UDPPort; }
            set
            {
                CurrentEDataConfigurationGridModel.UDPPort = value;
                ValidateUDPPort();
                RaisePropertyChanged("UDPPort");
            }

        }

        public string KeyNum
        {
            get { return CurrentEDataConfigurationGridModel.KeyNum; }
            set
            {
                CurrentEDataConfigurationGridModel.KeyNum = value;
                ValidateKeyNum();
                RaisePropertyChanged("KeyNum");
            }
        }

        public int RadioTxtIPAddress0
        {
            get       
                { return CurrentEDataConfigurationGridModel.RadioTxtIPAddress0; }
            
            set
            {
                CurrentEDataConfigurationGridModel.RadioTxtIPAddress0 = value;
                ValidateGateWayAddr();
                RaisePropertyChanged("RadioTxtIPAddress0");
                // The octet is already stored, so assigning the rebuilt dotted text writes back
                // the same four values and raises GatewayIPAddr and InComplete notifications.
                GatewayIPAddr = RadioTxtIPAddress0 + "." + RadioTxtIPAddress1 + "." + RadioTxtIPAddress2 + "." + RadioTxtIPAddress3;
            }
        }

        public int RadioTxtIPAddress1
        {
            get
                 { return CurrentEDataConfigurationGridModel.RadioTxtIPAddress1; }
        
            set
            {
                CurrentEDataConfigurationGridModel.RadioTxtIPAddress1 = value;
                ValidateGateWayAddr();
                RaisePropertyChanged("RadioTxtIPAddress1");
                // Same rebuild as for octet 0, keeping GatewayIPAddr in step.
                GatewayIPAddr = RadioTxtIPAddress0 + "." + RadioTxtIPAddress1 + "." + RadioTxtIPAddress2 + "." + RadioTxtIPAddress3;
            }
        }

        public int RadioTxtIPAddress2
        {
            get 
             { return CurrentEDataConfigurationGridModel.RadioTxtIPAddress2; }
       
            set
            {
                CurrentEDataConfigurationGridModel.RadioTxtIPAddress2 = value;
                ValidateGateWayAddr();
                RaisePropertyChanged("RadioTxtIPAddress2");
                // Same rebuild as for octet 0, keeping GatewayIPAddr in step.
                GatewayIPAddr = RadioTxtIPAddress0 + "." + RadioTxtIPAddress1 + "." + RadioTxtIPAddress2 + "." + RadioTxtIPAddress3;
            }
        }

        public int RadioTxtIPAddress3
        {
            get 
              { return CurrentEDataConfigurationGridModel.RadioTxtIPAddress3; }
       
            set
            {
                CurrentEDataConfigurationGridModel.RadioTxtIPAddress3 = value;
                ValidateGateWayAddr();
                RaisePropertyChanged("RadioTxtIPAddress3");
                // Same rebuild as for octet 0, keeping GatewayIPAddr in step.
                GatewayIPAddr = RadioTxtIPAddress0 + "." + RadioTxtIPAddress1 + "." + RadioTxtIPAddress2 + "." + RadioTxtIPAddress3;
            }
        }
        #endregion

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #region

        public EDataConfigurationGridModel CurrentEDataConfigurationGridModel
        {
            get { return _currentEDataConfigurationGridModel; }
        }
        /// <summary>
        /// Subscribed to the base error-count event by the duplicate and grid-model constructors.
        /// It publishes this instance so listeners see the new error state.
        /// </summary>
        private void ErrCountChanged(object sender, EventArgs e)
        {
            _eventAggregator.Publish(this);
        }
        #endregion
        /// <summary>
        /// Publishes an EdataEA with isedata true to ask whether s is unique. The returned Valid is
        /// whatever handlers have set on the shared args object by the time Publish returns.
        /// </summary>
        private bool RaiseIsNameUnique(string s)
        {
            ValidStringEventArgs e = new ValidStringEventArgs(s);
            _eventAggregator.Publish(new EdataEA(this,e,true));
            return e.Valid;
        }

    

        /// <summary>
        /// These checks only notify InComplete, so bindings re-read the error state after each
        /// edit.
        /// </summary>
        private void ValidateMNP()
        {
            NotifyOfPropertyChange("InComplete");
        }

        private void ValidateUDPPort()
        {
            NotifyOfPropertyChange("InComplete");
        }
        private void ValidateKeyNum()
        {
            NotifyOfPropertyChange("InComplete");
        }

        private bool ValidateGatewayIPAddr(int _gatewayIpAddress)
        {
            RaisePropertyChanged("GatewayIPAddr");
            RaisePropertyChanged("InComplete");

            return false;
        }
        /// <summary>
        /// ValidateGatewayIPAddr returns false each time, so all four nested calls run and each
        /// raises GatewayIPAddr and InComplete notifications.
        /// </summary>
        private void ValidateGateWayAddr()
        {
            if (!ValidateGatewayIPAddr(RadioTxtIPAddress0))
            {
                if (!ValidateGatewayIPAddr(RadioTxtIPAddress1))
                {
                    if (!ValidateGatewayIPAddr(RadioTxtIPAddress2))
                    {
                        if (!ValidateGatewayIPAddr(RadioTxtIPAddress3))
                        {
                        }
                    }
                }
            }
        }

        private void SetTextlinkHostIpAddr()
        {
            int _ipAddrValue = 0;
            int _index = 0;
            do
            {
                switch (_index)
                {
                    case 0:
                        {
                            _ipAddrValue = (int)Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(RadioTxtIPAddress0));
                            break;
                        }
                    case 1:
                        {
                            _ipAddrValue = (int)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(RadioTxtIPAddress1)));
                            break;
                        }
                    case 2:
                        {
                            _ipAddrValue = (int)Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(RadioTxtIPAddress2));
                            break;
                        }
                    case 3:
                        {
                            _ipAddrValue = (int)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(RadioTxtIPAddress3)));
                            break;
                        }
                }
                    _index = _index + 1;
            }
            
            while(_index < 4);
                    
        }

        /// <summary>
        /// After the base entries are built, each octet key is mapped to two property names,
        /// GatewayIPAddr and the octet itself. Assigning a new list replaces any entry the base
        /// class set for that key.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["RadioTxtIPAddress0"] = new List<string>();
            _dataErrors["RadioTxtIPAddress0"].Add("GatewayIPAddr");
            _dataErrors["RadioTxtIPAddress0"].Add("RadioTxtIPAddress0");
            _dataErrors["RadioTxtIPAddress1"] = new List<string>();
            _dataErrors["RadioTxtIPAddress1"].Add("GatewayIPAddr");
            _dataErrors["RadioTxtIPAddress1"].Add("RadioTxtIPAddress1");
            _dataErrors["RadioTxtIPAddress2"] = new List<string>();
            _dataErrors["RadioTxtIPAddress2"].Add("GatewayIPAddr");
            _dataErrors["RadioTxtIPAddress2"].Add("RadioTxtIPAddress2");
            _dataErrors["RadioTxtIPAddress3"] = new List<string>();
            _dataErrors["RadioTxtIPAddress3"].Add("GatewayIPAddr");
            _dataErrors["RadioTxtIPAddress3"].Add("RadioTxtIPAddress3");
        }


        #region Disposable

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Managed release runs first. base.Dispose(true) sits in finally so base cleanup still
            // happens if the release throws, and the return keeps base.Dispose(false) from also
            // running.
            if (disposing)
            {

                try
                {
                    ReleaseManagedResources();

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

    /// <summary>
    /// Aggregator message for a name-uniqueness query. It carries the asking configuration, the
    /// args whose Valid handlers set, and a flag that RaiseIsNameUnique sets to true.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EdataEA
    {
        EDataConfiguration _eDataConfiguration;
        
        ValidStringEventArgs _ValidateString;
        
        bool _isedata;

        public EdataEA(EDataConfiguration eDataConfig,ValidStringEventArgs validateString, bool isedata)
        {
            _eDataConfiguration = eDataConfig;
            _ValidateString = validateString;
            _isedata = isedata;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EDataConfiguration EDataConfig
        {
            get
            {
                return _eDataConfiguration;
            }
        }
        
        /// <summary>
        /// Exposes the same args object the asker holds, so a handler that sets Valid here is seen
        /// by RaiseIsNameUnique.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ValidStringEventArgs ValidateString
        {
            get{return _ValidateString;}
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isedata
        {
            get{return _isedata;}
        }

    }
}
