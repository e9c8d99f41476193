/*
 * Wraps one port-forwarding rule model so a view can bind to it. Every property reads from and
 * writes to the wrapped RouterConfigPortForwardingOptionModel, and the private underscore fields
 * only mirror what was last written. Source and destination addresses are kept as four octet
 * strings. The dotted SourceIp and DestinationIp values are built from those octets on read, and
 * on write they are split and routed back through the octet setters. Most setters also raise a
 * change for InComplete, which reports whether the base class's _errors collection holds any
 * entries. Dispose unsubscribes from the event aggregator before handing off to the base class.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;
using System;
using System.Linq.Expressions;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using Action = System.Action;

namespace RPM2_ViewModel
{
    /// <summary>
    /// A rule can be built in three ways: by wrapping an existing model, by copying another
    /// instance of this view model, or by creating a fresh model that is appended to the options
    /// model's PortsForwardedList.
    /// </summary>
    [DefaultMember("Item")]
    public class RouterConfigPortForwardingOption : ErrorModelBase
    {
        /// <summary>
        /// Written each time InComplete is read, and carried over by the copy constructor.
        /// </summary>
        private bool _inComplete;

        /// <summary>
        /// Mirror of Order. The getter refreshes it from the model, so the model stays the source
        /// of truth.
        /// </summary>
        private int _order;

        /// <summary>
        /// The octet mirrors are set by the setters, but the getters return the model's values, so
        /// these fields do not decide what a view shows.
        /// </summary>
        private string _sourceIp0;

        private string _sourceIp1;

        private string _sourceIp2;

        private string _sourceIp3;

        /// <summary>
        /// Cached dotted source address, rebuilt by each octet setter and by the SourceIp getter.
        /// </summary>
        private string _sourceIp;

        private string _protocol;

        private string _fromPort;

        private string _toPort;

        private string _destinationIp0;

        private string _destinationIp1;

        private string _destinationIp2;

        private string _destinationIp3;

        /// <summary>
        /// Cached dotted destination address, kept in step the same way as _sourceIp.
        /// </summary>
        private string _destinationIp;

        /// <summary>
        /// Stays null when the parameterless constructor finds no options model, and every property
        /// accessor dereferences it.
        /// </summary>
        private RouterConfigPortForwardingOptionModel _currentRouterConfigPortForwardingOptionModel;

        /// <summary>
        /// The model stores Order as a string, so this property converts it in both directions.
        /// </summary>
        [CompareProperty("Order", 1, false, "", "", false)]
        public int Order
        {
            get
            {
                // Convert.ToInt32 turns "3" into 3 and a null string into 0. A non-numeric string
                // throws FormatException.
                int result = Convert.ToInt32(CurrentRouterConfigPortForwardingOptionModel.Order);
                _order = result;
                return result;
            }
            set
            {
                _order = value;
                // Written back as text, so setting 5 stores "5" in the model.
                CurrentRouterConfigPortForwardingOptionModel.Order = Convert.ToString(value);
                base.NotifyOfPropertyChange("Order");
            }
        }

        /// <summary>
        /// Kept out of YAML because it is derived from the error state rather than being rule data.
        /// Reading it also refreshes _inComplete.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete => _inComplete = _errors != null && _errors.Count > 0;

        public string SourceIp0
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.SourceIp0;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _sourceIp0 = value;
                CurrentRouterConfigPortForwardingOptionModel.SourceIp0 = value;
                // Recomposed from the model after the new octet is stored, so the cache reflects
                // all four current octets. The change is raised under the composite name SourceIp.
                _sourceIp = CurrentRouterConfigPortForwardingOptionModel.SourceIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
                RaisePropertyChanged("SourceIp");
                // Validation may have changed after the edit, so bound views are told to re-read
                // InComplete.
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string SourceIp1
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.SourceIp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _sourceIp1 = value;
                CurrentRouterConfigPortForwardingOptionModel.SourceIp1 = value;
                // Same rebuild as in SourceIp0, now including the updated second octet.
                _sourceIp = CurrentRouterConfigPortForwardingOptionModel.SourceIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
                RaisePropertyChanged("SourceIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string SourceIp2
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.SourceIp2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _sourceIp2 = value;
                CurrentRouterConfigPortForwardingOptionModel.SourceIp2 = value;
                // Same rebuild, now including the updated third octet.
                _sourceIp = CurrentRouterConfigPortForwardingOptionModel.SourceIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
                RaisePropertyChanged("SourceIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string SourceIp3
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _sourceIp3 = value;
                CurrentRouterConfigPortForwardingOptionModel.SourceIp3 = value;
                // Same rebuild, now including the updated fourth octet.
                _sourceIp = CurrentRouterConfigPortForwardingOptionModel.SourceIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
                RaisePropertyChanged("SourceIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string SourceIp
        {
            get
            {
                string result = CurrentRouterConfigPortForwardingOptionModel.SourceIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.SourceIp3;
                _sourceIp = result;
                return result;
            }
            set
            {
                _sourceIp = value;
                // A null value leaves the octets unchanged. Otherwise the value must contain at
                // least three dots, or indexing octets[3] throws IndexOutOfRangeException. Parts
                // after the fourth are ignored, so "1.2.3.4.5" stores 1.2.3.4.
                if (value != null)
                {
                    // Each part goes through its octet setter, so empty parts become "0". For
                    // example, "192.168..1" is stored as 192.168.0.1.
                    string[] octets = value.Split('.');
                    SourceIp0 = octets[0];
                    SourceIp1 = octets[1];
                    SourceIp2 = octets[2];
                    SourceIp3 = octets[3];
                }
                RaisePropertyChanged("SourceIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string Protocol
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.Protocol;
            }
            set
            {
                // Upper-cases only the first character, so "tcp" becomes "Tcp" and "both" becomes
                // "Both", matching the ProtocolList entries. An empty string throws
                // ArgumentOutOfRangeException from Substring(0, 1), and null throws
                // NullReferenceException.
                string protocol = value.Substring(0, 1).ToUpper() + value.Substring(1);
                _protocol = protocol;
                CurrentRouterConfigPortForwardingOptionModel.Protocol = protocol;
                // Unlike the address and port setters, this one does not raise InComplete.
                RaisePropertyChanged("Protocol");
            }
        }

        /// <summary>
        /// A new list is built on each read, and it is excluded from YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ProtocolList => new List<string>
        {
        "Tcp",
        "Udp",
        "Both"
    };

        public string FromPort
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.FromPort;
            }
            set
            {
                // Ports follow the same empty-to-"0" rule as octets. No numeric or range check is
                // made at this point.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _fromPort = value;
                CurrentRouterConfigPortForwardingOptionModel.FromPort = value;
                // Raises its own name, since a port has no composite value.
                RaisePropertyChanged("FromPort");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string ToPort
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.ToPort;
            }
            set
            {
                // Same empty-to-"0" rule as FromPort.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _toPort = value;
                CurrentRouterConfigPortForwardingOptionModel.ToPort = value;
                RaisePropertyChanged("ToPort");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string DestinationIp0
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.DestinationIp0;
            }
            set
            {
                // Destination octets follow the source pattern: empty becomes "0", the cached
                // dotted string is rebuilt, and both DestinationIp and InComplete are raised.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _destinationIp0 = value;
                CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 = value;
                // Recomposed from the model so that all four current destination octets are
                // reflected.
                _destinationIp = CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
                RaisePropertyChanged("DestinationIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string DestinationIp1
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.DestinationIp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _destinationIp1 = value;
                CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 = value;
                // Same rebuild, now including the updated second destination octet.
                _destinationIp = CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
                RaisePropertyChanged("DestinationIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string DestinationIp2
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.DestinationIp2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _destinationIp2 = value;
                CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 = value;
                // Same rebuild, now including the updated third destination octet.
                _destinationIp = CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
                RaisePropertyChanged("DestinationIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string DestinationIp3
        {
            get
            {
                return CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _destinationIp3 = value;
                CurrentRouterConfigPortForwardingOptionModel.DestinationIp3 = value;
                // Same rebuild, now including the updated fourth destination octet.
                _destinationIp = CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
                RaisePropertyChanged("DestinationIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string DestinationIp
        {
            get
            {
                string result = CurrentRouterConfigPortForwardingOptionModel.DestinationIp0 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp1 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp2 + "." + CurrentRouterConfigPortForwardingOptionModel.DestinationIp3;
                _destinationIp = result;
                return result;
            }
            set
            {
                _destinationIp = value;
                // Same rules as SourceIp: null is skipped, at least four dot-separated parts are
                // required, and extra parts are dropped.
                if (value != null)
                {
                    string[] octets = value.Split('.');
                    DestinationIp0 = octets[0];
                    DestinationIp1 = octets[1];
                    DestinationIp2 = octets[2];
                    DestinationIp3 = octets[3];
                }
                RaisePropertyChanged("DestinationIp");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// Read-only after construction. All other properties delegate to this model.
        /// </summary>
        public RouterConfigPortForwardingOptionModel CurrentRouterConfigPortForwardingOptionModel => _currentRouterConfigPortForwardingOptionModel;

        /// <summary>
        /// Wraps a model that already exists. The base constructor also receives the model.
        /// </summary>
        public RouterConfigPortForwardingOption(RouterConfigPortForwardingOptionModel model)
            : base(model)
        {
            // The flag is set only after assignment succeeds, so any exception before then makes
            // the finally block dispose the base.
            bool constructed = false;
            try
            {
                _currentRouterConfigPortForwardingOptionModel = model;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Copies another rule view model: its event aggregator, its mirror fields and its
        /// error-panel state.
        /// </summary>
        public RouterConfigPortForwardingOption(RouterConfigPortForwardingOption prevOption)
            : base(prevOption)
        {
            bool constructed = false;
            try
            {
                _eventAggregator = prevOption._eventAggregator;
                _order = prevOption._order;
                _inComplete = prevOption._inComplete;
                _sourceIp = prevOption._sourceIp;
                _sourceIp0 = prevOption._sourceIp0;
                _sourceIp1 = prevOption._sourceIp1;
                _sourceIp2 = prevOption._sourceIp2;
                _sourceIp3 = prevOption._sourceIp3;
                _protocol = prevOption._protocol;
                _fromPort = prevOption._fromPort;
                _toPort = prevOption._toPort;
                _destinationIp = prevOption._destinationIp;
                _destinationIp0 = prevOption._destinationIp0;
                _destinationIp1 = prevOption._destinationIp1;
                _destinationIp2 = prevOption._destinationIp2;
                _destinationIp3 = prevOption._destinationIp3;
                // Resets the error-panel fields to their defaults first, so the next line can
                // replace the default description with the source's value.
                SetDefaultErrorFields();
                _errorPanelFields.AdditionalErrorString = prevOption._errorPanelFields.AdditionalErrorString;
                // Passes the source's panel guid and guid along with this instance's Guid and the
                // source's error child object, so error entries follow the copy.
                CopyErrorFromChild(prevOption._errorPanelFields.Guid, prevOption._guid, prevOption._errorPanelFields.Guid, Guid, this, prevOption._errorPanelFields.ErrChildObject);
                // Reached only when every copy step succeeded. If any step throws, the finally
                // block disposes the base.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates a new rule by asking CurrentPersonalityModel for the options model and appending
        /// a new entry to its PortsForwardedList.
        /// </summary>
        public RouterConfigPortForwardingOption()
        {
            bool skipDispose = false;
            try
            {
                RouterConfigOptionsModel routerConfigOptionsModel = CurrentPersonalityModel.CreateOption<RouterConfigOptionsModel>(ViewModelEnum.RouterConfigPortForwardingOption);
                // With no options model there is nothing to add the rule to. skipDispose is set
                // before returning so the finally block does not dispose, and the model field
                // stays null.
                if (routerConfigOptionsModel == null)
                {
                    skipDispose = true;
                    return;
                }
                // The "as" cast yields null if AddCollections returns some other type. The
                // dereference on the next line would then throw, skipDispose would stay false, and
                // the base would be disposed.
                RouterConfigPortForwardingOptionModel currentRouterConfigPortForwardingOptionModel = CurrentPersonalityModel.AddCollections<RouterConfigPortForwardingOptionModel>(routerConfigOptionsModel, routerConfigOptionsModel.PortsForwardedList) as RouterConfigPortForwardingOptionModel;
                _currentRouterConfigPortForwardingOptionModel = currentRouterConfigPortForwardingOptionModel;
                currentRouterConfigPortForwardingOptionModel.CurrentPersonalityModel = null;
                // Points the base's CurrentElement at the new model.
                CurrentElement = _currentRouterConfigPortForwardingOptionModel;
                // Marks success so that the finally block leaves the instance alive.
                skipDispose = true;
            }
            finally
            {
                if (!skipDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Does nothing when no event aggregator was assigned.
        /// </summary>
        private void Cleanup()
        {
            _eventAggregator?.Unsubscribe(this);
        }

        /// <summary>
        /// Adds no behaviour beyond the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Takes the element, name and guid from the router options view model of the current
        /// personality, so PersonalityDistributor._currentPersViewModel and its routerConfigOpts
        /// must already be set. The remaining fields are cleared, and this instance is made the
        /// error object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            RouterConfigOptionsViewModel routerConfigOpts = PersonalityDistributor._currentPersViewModel.routerConfigOpts;
            _errorPanelFields.Element = routerConfigOpts._errorPanelFields._element;
            _errorPanelFields.Name = routerConfigOpts._errorPanelFields._name;
            _errorPanelFields.Guid = routerConfigOpts._errorPanelFields._guid;
            // Default description. The copy constructor overwrites it with the source's string.
            _errorPanelFields.AdditionalErrorString = " for Port Forwarding 0000";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }

        /// <summary>
        /// Runs after the base entries are added. Each octet key maps to its composite name and to
        /// itself, so an error on SourceIp2, for example, is reported under both SourceIp and
        /// SourceIp2. Ports and Protocol get no entries here.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["SourceIp0"] = new List<string>();
            _dataErrors["SourceIp0"].Add("SourceIp");
            _dataErrors["SourceIp0"].Add("SourceIp0");
            _dataErrors["SourceIp1"] = new List<string>();
            _dataErrors["SourceIp1"].Add("SourceIp");
            _dataErrors["SourceIp1"].Add("SourceIp1");
            _dataErrors["SourceIp2"] = new List<string>();
            _dataErrors["SourceIp2"].Add("SourceIp");
            _dataErrors["SourceIp2"].Add("SourceIp2");
            _dataErrors["SourceIp3"] = new List<string>();
            _dataErrors["SourceIp3"].Add("SourceIp");
            _dataErrors["SourceIp3"].Add("SourceIp3");
            // Destination octets are mapped the same way, to DestinationIp and to their own names.
            _dataErrors["DestinationIp0"] = new List<string>();
            _dataErrors["DestinationIp0"].Add("DestinationIp");
            _dataErrors["DestinationIp0"].Add("DestinationIp0");
            _dataErrors["DestinationIp1"] = new List<string>();
            _dataErrors["DestinationIp1"].Add("DestinationIp");
            _dataErrors["DestinationIp1"].Add("DestinationIp1");
            _dataErrors["DestinationIp2"] = new List<string>();
            _dataErrors["DestinationIp2"].Add("DestinationIp");
            _dataErrors["DestinationIp2"].Add("DestinationIp2");
            _dataErrors["DestinationIp3"] = new List<string>();
            _dataErrors["DestinationIp3"].Add("DestinationIp");
            _dataErrors["DestinationIp3"].Add("DestinationIp3");
        }

        /// <summary>
        /// When disposing is true, Cleanup runs first. The base dispose sits in a finally block, so
        /// it still runs if unsubscribing throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            // Finalizer-style path: Cleanup is skipped and only the base releases its resources.
            base.Dispose(false);
        }
    }
}
