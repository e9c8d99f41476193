/*
 * Wraps one serial tunnel table model for editing, with every property reading and writing the
 * model held in _currentSerialTunnelTableModel. Unlike the DNP3 route view model, it does no range
 * checks of its own. InComplete reports the model's HasError, and the setters only substitute
 * defaults for empty text before writing. Each setter raises change notices for its own property,
 * the related address properties and InComplete, so bound views re-read them from the model. The
 * two constructors either wrap an existing model or obtain a new table entry through the current
 * data options.
 */
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using System;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
    public class STTableViewModel : ErrorModelBase
    {
        /// <summary>
        /// Holds the last value read from the model's HasError.
        /// </summary>
        private bool _inComplete;
        /// <summary>
        /// The table entry being edited; all properties go through it via
        /// CurrentSerialTunnelTableModel.
        /// </summary>
        internal RPM2_Model.STTableModel _currentSerialTunnelTableModel;

        #region ctor
        /// <summary>ViewModel CTOR</summary>
        public STTableViewModel(RPM2_Model.STTableModel model)
            : base(model)
        {
            // Becomes true only at the end of the try, so an exception leaves it false and the
            // finally block disposes this instance before the exception propagates.
            bool nameValid = false;
            try
            {
                CurrentPersonalityModel = model.CurrentPersonalityModel;
                DataOptionsModel currDataOptions = CurrentPersonalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.eDataOptions);

                if (currDataOptions != null)
                {
                    CurrentPersonalityModel = currDataOptions.CurrentPersonalityModel;
                }

                _currentSerialTunnelTableModel = model;
                CurrentElement = model;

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

        /// <summary>
        /// Relies on CurrentPersonalityModel already being available. If no data options can be
        /// obtained, construction finishes without a model and leaves
        /// _currentSerialTunnelTableModel at its default.
        /// </summary>
        public STTableViewModel()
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
                // The entry comes from AddCollections over the options' STTableList and is cast
                // with as. It is then given the same personality model as this view model.
                _currentSerialTunnelTableModel = CurrentPersonalityModel.AddCollections<RPM2_Model.STTableModel>(currDataOptions, currDataOptions.STTableList) as RPM2_Model.STTableModel;
                _currentSerialTunnelTableModel.CurrentPersonalityModel = CurrentPersonalityModel;
                CurrentElement = _currentSerialTunnelTableModel;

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

        #endregion
        #region Properties

        /// <summary>
        /// Order is kept in the model as text: "7" reads as 7 and a null string reads as 0. Text
        /// that is not a 16-bit number makes Convert.ToInt16 throw. Writes store the decimal
        /// string, so 12 becomes "12".
        /// </summary>
        public int Index
        {
            get
            {
                return Convert.ToInt16(CurrentSerialTunnelTableModel.Order);
            }
            set
            {
                CurrentSerialTunnelTableModel.Order = Convert.ToString(value);
                NotifyOfPropertyChange("Index");
            }
        }

        public Boolean InComplete
        {
            get
            {
                _inComplete = CurrentSerialTunnelTableModel.HasError;
                return _inComplete;
            }
        }

        /// <summary>
        /// The port is passed through without any range check in this class.
        /// </summary>
        public uint STTablePort
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTablePort;
            }

            set
            {
                CurrentSerialTunnelTableModel.STTablePort = value;
                RaisePropertyChanged("STTablePort");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string STTableIPAddress0
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTableIPAddress0;
            }

            // Empty text becomes "0". The combined STTableIPAddress and InComplete are
            // re-announced so bindings re-read them from the model after the octet changes.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentSerialTunnelTableModel.STTableIPAddress0 = value;
                RaisePropertyChanged("STTableIPAddress0");
                NotifyOfPropertyChange("STTableIPAddress");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string STTableIPAddress1
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTableIPAddress1;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentSerialTunnelTableModel.STTableIPAddress1 = value;
                RaisePropertyChanged("STTableIPAddress1");
                NotifyOfPropertyChange("STTableIPAddress");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string STTableIPAddress2
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTableIPAddress2;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentSerialTunnelTableModel.STTableIPAddress2 = value;
                RaisePropertyChanged("STTableIPAddress2");
                NotifyOfPropertyChange("STTableIPAddress");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string STTableIPAddress3
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTableIPAddress3;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                CurrentSerialTunnelTableModel.STTableIPAddress3 = value;
                RaisePropertyChanged("STTableIPAddress3");
                NotifyOfPropertyChange("STTableIPAddress");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string STTableIPAddress
        {
            get
            {
                return CurrentSerialTunnelTableModel.STTableIPAddress;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "0.0.0.0";
                }
                CurrentSerialTunnelTableModel.STTableIPAddress = value;
                RaisePropertyChanged("STTableIPAddress");
                NotifyOfPropertyChange("STTableIPAddress0");
                NotifyOfPropertyChange("STTableIPAddress1");
                NotifyOfPropertyChange("STTableIPAddress2");
                NotifyOfPropertyChange("STTableIPAddress3");
                NotifyOfPropertyChange("InComplete");
            }
        }

        public STTableModel CurrentSerialTunnelTableModel
        {
            get { return _currentSerialTunnelTableModel; }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Both branches end in base.Dispose; nothing of this class's own is released.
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
