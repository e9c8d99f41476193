/*
 * Edits one wireless network entry, a WPA item, held in a NetworkConfigModel. Each bound property
 * reads from that model and writes to it, turning null strings into empty ones and raising change
 * notifications. The view model can wrap a model passed in. Built without arguments, it creates
 * the parent NetworkConfigurationModel option and adds a new child entry to that option's Wpaitem
 * collection. The SSID, certificate, key and identity setters also signal InComplete so the screen
 * can re-check the entry, and a Protocol change re-announces every credential field. Fixed
 * protocol and priority lists and a radio-type check are kept out of YAML, and disposal
 * unsubscribes from the event aggregator before base cleanup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Yaml.Serialization;

using Caliburn.Micro;

using RPM2_Model;
using RPM2_Utilities;
using CommonFunctionalities = RPM2_Utilities.CommonFunctionalities;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class NetworkConfigViewModel : ErrorModelBase
    {
        #region Private Data Members

        /// <summary>
        /// The entry being edited; every property below routes through CurrentNetworkConfigModel,
        /// which returns this field.
        /// </summary>
        NetworkConfigModel _currentNetworkConfigModel;
        int _order;
        ObservableCollection<NetworkSSIDPriorityLevels> _priority;
        string _pass;        
        string _ssid;
        List<string> _protocolList;
        string _protocol;
        NetworkSSIDPriorityLevels _priorityValue;
       

        #endregion

        #region Constructors
        /// <summary>
        /// Wraps an existing entry and also hands it to the base.
        /// </summary>
        public NetworkConfigViewModel(NetworkConfigModel networkConfig): base(networkConfig)
        {
            try
            {
                _currentNetworkConfigModel = networkConfig;
            }
            catch
            {
                // On failure the base is disposed before the exception propagates, so base cleanup
                // runs for a half-built instance.
                base.Dispose(true);
                throw;
            }
        }
        public NetworkConfigViewModel()
        {
            try
            {
                // Gets the parent configuration option from the current personality. Only when
                // that option is present is a new entry added to its Wpaitem collection and
                // attached here; otherwise the model field stays unset.
                var parentCollection = CurrentPersonalityModel.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfigurationViewModel);

                if (parentCollection != null)
                {
                    var currentNetworkConfigModel =
                        CurrentPersonalityModel.AddCollections<NetworkConfigModel>(parentCollection,
                            parentCollection.Wpaitem) as NetworkConfigModel;
                    _currentNetworkConfigModel = currentNetworkConfigModel;
                    // The new entry's personality back reference is cleared, and the entry becomes
                    // the base's current element.
                    _currentNetworkConfigModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentNetworkConfigModel;
                    
                }
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
        

        #endregion

        /// <summary>
        /// Fills the shared error panel fields so that errors raised for this entry point back at
        /// this view model. The extra string names the entry by its order, e.g. Order 3 gives " for
        /// WPA #3". There is no child object, so the child fields are blanked.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Network Configuration";
            _errorPanelFields.Name = "Network Configuration";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.AdditionalErrorString = " for WPA #" + Order;
        }
        /// <summary>
        /// Stores a unique SSID for use with this WPA entry.
        /// </summary>
        public string Ssid
        {
            get
            {
                return CurrentNetworkConfigModel.Ssid;
            }
            set
            {
                // Null is stored as empty so the model does not get a null SSID from here;
                // InComplete is then signalled so bindings re-read it after the SSID changes.
                if (value == null)
                {
                    CurrentNetworkConfigModel.Ssid = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.Ssid = value;
                }
                RaisePropertyChanged("Ssid");
                NotifyOfPropertyChange("InComplete");
                
            }
        }
        

        /// <summary>
        /// Pass phrase / wep key associated with this entry.
        /// </summary>
        public string Pass
        {
            get
            {
                return CurrentNetworkConfigModel.Pass;
            }
            set
            {
                // Null becomes an empty string as elsewhere, but this setter raises only its own
                // change and not InComplete.
                if (value == null)
                {
                    CurrentNetworkConfigModel.Pass = "";
                }
                else
                {
                    CurrentNetworkConfigModel.Pass = value;                   
                }
                RaisePropertyChanged("Pass");                
            }
        }

        /// <summary>
        /// CA Cert file name (cert only - no public or private values).
        /// This is a standard located in the Cert directory.
        /// </summary>
        public string CACertName
        {
            get
            {
                return CurrentNetworkConfigModel.CACertName;
            }
            set
            {
                // Same null-to-empty rule as Ssid, followed by change notices for this property
                // and for InComplete. UserCertName, PrivateKeyName, PrivateKeyPassword and
                // Identity below follow the identical pattern.
                if (value == null)
                {
                    CurrentNetworkConfigModel.CACertName = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.CACertName = value;                   
                }
                RaisePropertyChanged("CACertName");
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// User Cert file name (cert only - no public or private values).
        /// This is a standard located in the Cert directory.
        /// </summary>
        public string UserCertName
        {
            get
            {
                return CurrentNetworkConfigModel.UserCertName;
            }
            set
            {
                if (value == null)
                {
                    CurrentNetworkConfigModel.UserCertName = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.UserCertName = value;                   
                }
                RaisePropertyChanged("UserCertName");
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// Contains the certificate and encrypted private key that the EUD uses to authenticate to the network.
        /// </summary>
        public string PrivateKeyName
        {
            get
            {
                return CurrentNetworkConfigModel.PrivateKeyName;
            }
            set
            {
                if (value == null)
                {
                    CurrentNetworkConfigModel.PrivateKeyName = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.PrivateKeyName = value;                   
                }
                RaisePropertyChanged("PrivateKeyName");
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// The password used only to decrypt the private key.
        /// </summary>
        public string PrivateKeyPassword
        {
            get
            {
                return CurrentNetworkConfigModel.PrivateKeyPassword;
            }
            set
            {
                if (value == null)
                {
                    CurrentNetworkConfigModel.PrivateKeyPassword = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.PrivateKeyPassword = value;                   
                }
                RaisePropertyChanged("PrivateKeyPassword");
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// What is displayed to the supplicant on the host during authentication.
        /// </summary>
        public string Identity
        {
            get
            {
                return CurrentNetworkConfigModel.Identity;
            }
            set
            {
                if (value == null)
                {
                    CurrentNetworkConfigModel.Identity = string.Empty;
                }
                else
                {
                    CurrentNetworkConfigModel.Identity = value;                   
                }
                RaisePropertyChanged("Identity");
                NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// Specifies the protocol and encryption to be used for the current Network.
        /// </summary>
        public string Protocol
        {
            get
            {
                return CurrentNetworkConfigModel.Protocol;
            }
            set
            {
                // A bare "WPA2" is normalized to "WPA2-PSK", the form offered in ProtocolList; any
                // other value, null included, is stored as given.
                if (value == "WPA2")
                {
                    value = "WPA2-PSK";                   
                }
                CurrentNetworkConfigModel.Protocol = value;
                // After a protocol change, InComplete and every credential property are
                // re-announced so their bindings re-read them.
                RaisePropertyChanged("Protocol");
                NotifyOfPropertyChange("InComplete");
                NotifyOfPropertyChange("Pass");
                NotifyOfPropertyChange("CACertName");
                NotifyOfPropertyChange("UserCertName");
                NotifyOfPropertyChange("PrivateKeyName");
                NotifyOfPropertyChange("PrivateKeyPassword");
                NotifyOfPropertyChange("Identity");

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ProtocolList
        {
            get
            {
                // A new four-item list is built on each read, so a caller that changes the list it
                // gets does not affect later reads.
                var protoList = new List<string>();
                protoList.Add("NONE");
                protoList.Add("WPA");
                protoList.Add("WPA2-PSK");
                protoList.Add("EAP-TLS");
                return protoList;
            }
        }

        /// <summary>
        /// Order of the WPA item whose values are being set here.
        /// </summary>
        public int Order
        {
            get
            {
                // The model keeps the order as a string; Convert.ToInt32 turns null into 0 and
                // throws on text that is not a number.
                return Convert.ToInt32(CurrentNetworkConfigModel.Order);
            }
            set
            {
                // Zero is raised to 1 before storing, so setting 0 stores "1" while setting 4
                // stores "4"; negative values pass through unchanged.
                value = (value == 0 ? 1 : value);
                int valueCopy = value;
                CurrentNetworkConfigModel.Order = valueCopy.ToString();
                NotifyOfPropertyChange("Order");
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<NetworkSSIDPriorityLevels> Priority
        {
            get
            {
                // Built once on first read and reused afterwards, always in the order High, Med,
                // Low.
                if (_priority == null)
                {
                    _priority = new ObservableCollection<NetworkSSIDPriorityLevels>();
                    _priority.Add(NetworkSSIDPriorityLevels.High);
                    _priority.Add(NetworkSSIDPriorityLevels.Med);
                    _priority.Add(NetworkSSIDPriorityLevels.Low);
                }
                return _priority;
            }
        }

        /// <summary>
        /// DefaultValue is metadata only and the setter does not apply it, so the starting value is
        /// whatever the model holds.
        /// </summary>
        [DefaultValue("High")]
        public NetworkSSIDPriorityLevels PriorityValue
        {
            get
            {
                return CurrentNetworkConfigModel.PriorityValue;
            }
            set
            {
                CurrentNetworkConfigModel.PriorityValue = value;
                RaisePropertyChanged("PriorityValue");
            }
        }
       
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // Converts the selected radio type to its string form and asks IsXLType whether it
                // qualifies.
                return CommonFunctionalities.IsXLType(Convert.ToString(CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType));
                
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();

        }

        #region
        #region IDisposable

        /// <summary>
        /// Our Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    
                    // Unsubscribes from the event aggregator first; the finally block still runs
                    // base disposal if unsubscribing throws.
                    _eventAggregator.Unsubscribe(this);  
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        public NetworkConfigModel CurrentNetworkConfigModel
        {
            get
            {
                return _currentNetworkConfigModel;
            }
        }
        #endregion

    }
}
