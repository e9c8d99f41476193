/*
 * Wraps one DNP3 route model for editing, with every property reading and writing the model held
 * in _currentDNP3RouteModel. Setters for ports, DNP3 addresses and IP octets turn empty input into
 * "0" and clear the field's previous error. They then range-check the text, record a field error
 * when the check fails, and store the value in the model either way. Each setter raises change
 * notices for itself and for InComplete, whose getter reports whether any error is recorded. The
 * three constructors wrap an existing model, copy another view model, or obtain a fresh route
 * through the current data options.
 */
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
    public class DNP3RouteViewModel : ErrorModelBase
    {
        /// <summary>
        /// Cache of the model's Index; the getter refreshes it on every read.
        /// </summary>
        private int _idx;        
		/// <summary>
		/// Last value computed by InComplete; the copy constructor carries it over, but the getter
		/// recalculates it on each read.
		/// </summary>
		private bool _inComplete;
        /// <summary>
        /// Cached text of the four address octets. ValidateIPAddress checks these fields rather
        /// than the model, so each octet setter writes its field before calling it.
        /// </summary>
        private string _networkIp0;
        private string _networkIp1;
        private string _networkIp2;
        private string _networkIp3;
        /// <summary>
        /// Cached strings for the combined address, ports and DNP3 addresses, each refreshed from
        /// the model by its getter.
        /// </summary>
        private string _networkIp;
        private string _networkPort;
        private string _hostPort;
        private string _networkAddr;
        private string _hostAddr;
        /// <summary>
        /// The route being edited; every property getter and setter goes through it via
        /// CurrentDNP3RouteModel.
        /// </summary>
        internal RPM2_Model.DNP3Route _currentDNP3RouteModel;

        #region ctor
        /// <summary>ViewModel CTOR</summary>
        public DNP3RouteViewModel(RPM2_Model.DNP3Route model)
            : base(model)
        {
            // Set true only by the last statement of the try or on the early return. Any exception
            // thrown in between leaves it false, so the finally block disposes the half-built
            // object before the exception propagates.
            bool nameValid = false;
            try
            {
                CurrentPersonalityModel = model.CurrentPersonalityModel;
                // The personality model is replaced by the one held by the data options when those
                // options are available; otherwise the model's own is kept.
                DataOptionsModel currDataOptions = CurrentPersonalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.eDataOptions);

                if (currDataOptions != null)
                {
                    CurrentPersonalityModel = currDataOptions.CurrentPersonalityModel;
                }
               
                _currentDNP3RouteModel = model;
                CurrentElement = model;

                // When the model is not flagged for full validation, the cached fields are left
                // unset and construction still counts as successful; the getters read the model
                // directly anyway.
                if (model == null || !model.FullValidate)
                {
                    nameValid = true;
                    return;
                }
                
                // Octets go straight into the fields and bypass their setters, so no octet
                // validation runs here.
                _networkIp0 = model.NetworkIPAddress0;
                _networkIp1 = model.NetworkIPAddress1;
                _networkIp2 = model.NetworkIPAddress2;
                _networkIp3 = model.NetworkIPAddress3;
                // These go through the setters, so during construction each value is
                // range-checked, any field error is recorded and change notices are raised.
                NetworkIPAddress = model.NetworkIPAddress;
                NetworkDNP3Port = model.NetworkDNP3PortStr;
                HostDNP3Port = model.HostDNP3PortStr;
                NetworkDNP3Address = model.NetworkDNP3AddressStr;
                HostDNP3Address = model.HostDNP3AddressStr;                
                nameValid = true;
            }
            finally

            {
                //
                // Construct -- Must dispose contained items if it fails.
                //
                if (!nameValid) Dispose();
            }
        }

        /// <summary>ViewModel CTOR</summary>
        public DNP3RouteViewModel(DNP3RouteViewModel src)
            : base(src)
        {
            // Cleared only after every copy step succeeds; on an exception the finally block
            // disposes this instance.
            bool dispose = true;
            try
            {
                _inComplete = src._inComplete;
                _networkIp0 = src._networkIp0;
                _networkIp1 = src._networkIp1;
                _networkIp2 = src._networkIp2;
                _networkIp3 = src._networkIp3;
                _networkIp = src._networkIp;
                _networkPort = src._networkPort;
                _hostPort = src._hostPort;
                _networkAddr = src._networkAddr;
                _hostAddr = src._hostAddr;

                // Defaults are applied before the copies below, so the values copied from src are
                // not overwritten by them.
                SetDefaultErrorFields();

                // Copy additional information
                this._errorPanelFields.AdditionalErrorString = 
                    src._errorPanelFields.AdditionalErrorString;

                // Transfers src's recorded error onto this instance, passing the error-panel and
                // element guids of both objects together with src's child error object.
                CopyErrorFromChild(src._errorPanelFields.Guid, src.Guid,
                    src._errorPanelFields.Guid, this.Guid, this,
                    src._errorPanelFields.ErrChildObject);
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Relies on CurrentPersonalityModel already being available. If no data options can be
        /// obtained, construction finishes without a route and leaves _currentDNP3RouteModel at its
        /// default.
        /// </summary>
        public DNP3RouteViewModel()
        {
            bool ok = false;
            try
            {

                DataOptionsModel currDataOptions = CurrentPersonalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.eDataOptions);

                if (currDataOptions == null)
                {
                    ok = true;
                    return;
                }

                CurrentPersonalityModel = currDataOptions.CurrentPersonalityModel;
                // AddCollections receives the options and their DNP3RoutesBase collection, and its
                // result is cast with as. The route is then pointed at the same personality model
                // as this view model.
                _currentDNP3RouteModel = CurrentPersonalityModel.AddCollections<RPM2_Model.DNP3Route>(currDataOptions, currDataOptions.DNP3RoutesBase) as RPM2_Model.DNP3Route;
                _currentDNP3RouteModel.CurrentPersonalityModel = CurrentPersonalityModel;
                CurrentElement = _currentDNP3RouteModel;
               
                ok = true;
            }
            finally
            {
                if (!ok)
                {
                    Dispose();
                }
            }
        }

        #endregion
        #region Message Handlers


        #endregion
        #region Overrides
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        /// <summary>Initialize the Error properties to what is common
        /// frame this Viewmodel</summary>
        public virtual void SetDefaultErrorFields()
        {
            // Common error details come from the data options view model of the current
            // personality, so errors here carry that element, name and guid. ErrObject and
            // ChildGuid identify this route.
            DataOptionsViewModel dataOptsViewModel = PersonalityDistributor._currentPersViewModel.dataOpts;

            this._errorPanelFields.Element = dataOptsViewModel._errorPanelFields._element;
            this._errorPanelFields.Name = dataOptsViewModel._errorPanelFields._name;
            this._errorPanelFields.Guid = dataOptsViewModel._errorPanelFields._guid;
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ChildGuid = Guid;
            this._errorPanelFields.ErrChildObject = null;
            this._errorPanelFields.Field = "";
            this._errorPanelFields.Detail = "";
            this._errorPanelFields.ControlName = "";
            this._errorPanelFields.RadioType = "";
        }

        #endregion
        #region Properties

        /// <summary>
        /// Reads always refresh _idx from the model. Writes cast to byte, so in the default
        /// unchecked context 300 is stored in the model as 44, while _idx holds 300 until the next
        /// read.
        /// </summary>
        public int Index
        {
            get
            {
                _idx = CurrentDNP3RouteModel.Index;
                return _idx;
            }
            set
            {
                _idx = value;
                CurrentDNP3RouteModel.Index = (byte)value;
            }
        }        

        public Boolean InComplete
        {
            get
            {
                // Recomputed on every read: true once any error is recorded in _errors, false when
                // _errors is null or empty. Setters raise InComplete so bound views re-read it.
                _inComplete = ((_errors != null && _errors.Count > 0) ? true : false);
                return _inComplete;
            }
        }

        public string NetworkIPAddress0
        {
            get
            {
                _networkIp0 = CurrentDNP3RouteModel.NetworkIPAddress0;
                return _networkIp0;
            }

            // Empty input becomes "0", which passes the octet check. The value is stored in the
            // model even when invalid. ValidateIPAddress then re-checks all four octets and sets
            // or clears the single NetworkIPAddress error.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _networkIp0 = value;
                CurrentDNP3RouteModel.NetworkIPAddress0 = value;
                ValidateIPAddress(); 
            }
        }

        public string NetworkIPAddress1
        {
            get
            {
                _networkIp1 = CurrentDNP3RouteModel.NetworkIPAddress1;
                return _networkIp1;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _networkIp1 = value;
                CurrentDNP3RouteModel.NetworkIPAddress1 = value;
                ValidateIPAddress();

            }
        }

        public string NetworkIPAddress2
        {
            get
            {
                _networkIp2 = CurrentDNP3RouteModel.NetworkIPAddress2;
                return _networkIp2;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _networkIp2 = value;
                CurrentDNP3RouteModel.NetworkIPAddress2 = value;
                ValidateIPAddress();

            }
        }

        public string NetworkIPAddress3
        {
            get
            {
                _networkIp3 = CurrentDNP3RouteModel.NetworkIPAddress3;
                return _networkIp3;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _networkIp3 = value;
                CurrentDNP3RouteModel.NetworkIPAddress3 = value;
                ValidateIPAddress();

            }
        }

        public string NetworkIPAddress
        {
            get
            {
                _networkIp = CurrentDNP3RouteModel.NetworkIPAddress;
                return _networkIp;
            }

            // Unlike the octet setters, this writes the combined address without validating it; it
            // only pushes the value to the model and raises notices.
            set
            {
                _networkIp = value;
                CurrentDNP3RouteModel.NetworkIPAddress = value;
                RaisePropertyChanged("NetworkIPAddress");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string HostDNP3Port
        {
            get
            {
                _hostPort = CurrentDNP3RouteModel.HostDNP3PortStr;
                return _hostPort;
            }

            // The old error is removed before checking, so a corrected value clears it. An invalid
            // value such as "70000" is still written to the model but leaves a HostDNP3Port error
            // behind.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                RemoveFieldDataError("HostDNP3Port");
                _hostPort = value;
                if (!ValidatePortVal("HostDNP3Port", value))
                {
                    SetFieldDataError("HostDNP3Port", "Invalid value");
                }

                CurrentDNP3RouteModel.HostDNP3PortStr = _hostPort;
                RaisePropertyChanged("HostDNP3Port");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string NetworkDNP3Port
        {
            get
            {
                _networkPort = CurrentDNP3RouteModel.NetworkDNP3PortStr;
                return _networkPort;
            }

            // Same flow as HostDNP3Port: empty becomes "0", the previous error is cleared,
            // ValidatePortVal sets a new one on failure, and the value is stored in the model
            // either way.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                RemoveFieldDataError("NetworkDNP3Port");
                _networkPort = value;
                if (!ValidatePortVal("NetworkDNP3Port", value))
                {
                    SetFieldDataError("NetworkDNP3Port", "Invalid value");
                }

                CurrentDNP3RouteModel.NetworkDNP3PortStr = _networkPort;
                RaisePropertyChanged("NetworkDNP3Port");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string HostDNP3Address
        {
            get
            {
                _hostAddr = CurrentDNP3RouteModel.HostDNP3AddressStr;
                return _hostAddr;
            }

            // DNP3 addresses allow up to 65535, a wider range than ports: "65530" passes here but
            // would fail as a port.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                RemoveFieldDataError("HostDNP3Address");
                _hostAddr = value;
                if (!ValidateAddrVal("HostDNP3Address", value))
                {
                    SetFieldDataError("HostDNP3Address", "Invalid value");
                }

                CurrentDNP3RouteModel.HostDNP3AddressStr = _hostAddr;
                RaisePropertyChanged("HostDNP3Address");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string NetworkDNP3Address
        {
            get
            {
                _networkAddr = CurrentDNP3RouteModel.NetworkDNP3AddressStr;
                return _networkAddr;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                RemoveFieldDataError("NetworkDNP3Address");
                _networkAddr = value;
                if (!ValidateAddrVal("NetworkDNP3Address", value))
                {
                    SetFieldDataError("NetworkDNP3Address", "Invalid value");
                }

                CurrentDNP3RouteModel.NetworkDNP3AddressStr = _networkAddr;
                RaisePropertyChanged("NetworkDNP3Address");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public DNP3Route CurrentDNP3RouteModel
        {
            get { return _currentDNP3RouteModel; }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Stops at the first bad octet and records one error under NetworkIPAddress, not under the
        /// octet's own name. With octets "10", "0", "300", "1" the third fails and the error is
        /// set.
        /// </summary>
        private void ValidateIPAddress()
        {
            RemoveFieldDataError("NetworkIPAddress");

            if (!ValidateIPOctet("NetworkIPAddress0", _networkIp0) ||
                !ValidateIPOctet("NetworkIPAddress1", _networkIp1) ||
                !ValidateIPOctet("NetworkIPAddress2", _networkIp2) ||
                !ValidateIPOctet("NetworkIPAddress3", _networkIp3))
            {
                SetFieldDataError("NetworkIPAddress", "Invalid value");
            }


            RaisePropertyChanged("NetworkIPAddress");
            NotifyOfPropertyChange("InComplete");
        }

        /// <summary>
        /// Int16 parsing rejects non-numeric text and values beyond the short range, such as
        /// "70000". Parsed values must lie in 0..255, so "256" and "-1" fail and "255" passes.
        /// </summary>
        private bool ValidateIPOctet(string propName, string value)
        {
            Boolean ret = true;
            short ipAddrOct = 0;
            if (Int16.TryParse(value, out ipAddrOct))
            {
                if (ipAddrOct < 0 || ipAddrOct > 255)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Accepts unsigned decimal text up to 65519: "65519" passes, "65520" fails, and "-1" fails
        /// because it lies outside the UInt32 range.
        /// </summary>
        private bool ValidatePortVal(string propName, string value)
        {
            Boolean ret = true;
            uint port = 0;
            if (UInt32.TryParse(value, out port))
            {
                if (port > 65519)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same parsing as ValidatePortVal, with the upper bound at 65535.
        /// </summary>
        private bool ValidateAddrVal(string propName, string value)
        {
            Boolean ret = true;
            uint addr = 0;
            if (UInt32.TryParse(value, out addr))
            {
                if (addr > 65535)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Maps each octet property name to a list that holds both the combined NetworkIPAddress
        /// name and its own name. This links an error recorded under NetworkIPAddress with every
        /// octet field.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            base.UpdateDataErrorDictionary();
            _dataErrors["NetworkIPAddress0"] = new List<string>();
            _dataErrors["NetworkIPAddress0"].Add("NetworkIPAddress");
            _dataErrors["NetworkIPAddress0"].Add("NetworkIPAddress0");
            _dataErrors["NetworkIPAddress1"] = new List<string>();
            _dataErrors["NetworkIPAddress1"].Add("NetworkIPAddress");
            _dataErrors["NetworkIPAddress1"].Add("NetworkIPAddress1");
            _dataErrors["NetworkIPAddress2"] = new List<string>();
            _dataErrors["NetworkIPAddress2"].Add("NetworkIPAddress");
            _dataErrors["NetworkIPAddress2"].Add("NetworkIPAddress2");
            _dataErrors["NetworkIPAddress3"] = new List<string>();
            _dataErrors["NetworkIPAddress3"].Add("NetworkIPAddress");
            _dataErrors["NetworkIPAddress3"].Add("NetworkIPAddress3");
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Both branches end in base.Dispose; this class releases nothing of its own.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool devDisposing)
        {
            if (devDisposing)
            {
                try
                {

                }
                finally
                {
                    base.Dispose(devDisposing);
                }
            }
            else
            {
                base.Dispose(devDisposing);
            }
        }
        #endregion
    }
}
