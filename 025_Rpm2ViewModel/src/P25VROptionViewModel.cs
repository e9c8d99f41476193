/*
 * Edits one P25 VR option row, which holds a repeater transmit/receive frequency pair and an order
 * number. The parameterless constructor asks the personality for the P25VR options container and
 * appends a new row model to its list, while the other constructor wraps an existing row.
 * Frequency text passes through bRule.ConvertToDoubleWithDot before it reaches the model. Clearing
 * both fields stores them as empty strings. InComplete reflects whether the error set is
 * non-empty, and CheckInComplete publishes this object on the event aggregator when that state
 * changes.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace RPM2_ViewModel
{
    public class P25VROptionViewModel: ErrorModelBase 
    {
        // ====================================================================
        // PRIVATE FIELDS

        private int _order;
        /// <summary>
        /// Last InComplete value seen; CheckInComplete compares against it to detect a change.
        /// </summary>
        private Boolean _inComplete;
        private string _Repeater_tx;
        private string _Repeater_rx;

        // ====================================================================
        // CONSTRUCTORS


        /// <summary> This is the constructor that you use when you want to create a new instance of P25VROption </summary>
        public P25VROptionViewModel()
			: base()
        {
            var P25VRTXRXModelToClone = CurrentPersonalityModel.CreateOption<P25VROptionsModel>(ViewModelEnum.P25VROption);
            // Without a container the constructor stops early, leaving no row model and
            // CurrentElement unset.
            if (P25VRTXRXModelToClone == null)
            {
                return;
            }
			
            // Adds a new row to the container's P25VRList and returns it; the row's personality
            // link is then cleared before it becomes CurrentElement.
            var newP25VR = CurrentPersonalityModel.AddCollections<P25VROptionModel>(P25VRTXRXModelToClone, P25VRTXRXModelToClone.P25VRList) as P25VROptionModel;
            _currentP25VROptionModel = newP25VR;
            newP25VR.CurrentPersonalityModel = null;
            CurrentElement = _currentP25VROptionModel;
        }

        public P25VROptionViewModel(P25VROptionModel P25VRTXRXGrid): base(P25VRTXRXGrid)
        {
            _currentP25VROptionModel = P25VRTXRXGrid;
        }

        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "P25VROptions";
            _errorPanelFields.Name = "P25VROptions";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = string.Empty;
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Both error handlers ignore their arguments and only ask the view to re-read the field
        /// and InComplete.
        /// </summary>
        public void ErrorForTX(Boolean isError, string errorMessage)
        {
            NotifyOfPropertyChange("Repeater_TX");
            NotifyOfPropertyChange("InComplete");
        }

        public void ErrorForRX(Boolean isError, string errorMessage)
        {
            NotifyOfPropertyChange("Repeater_RX");
            NotifyOfPropertyChange("InComplete");
        }

        #region Public Variables and objects
        /// <summary> Gets/Sets the CurrentP25VROptionModel.Order</summary>
        public int Order
        {
            // Order is stored as text: a null string reads as 0, and non-numeric text throws
            // FormatException.
            get { return Convert.ToInt32(CurrentP25VROptionModel.Order); }
            set
            {
                int val = value;
                CurrentP25VROptionModel.Order = val.ToString();
            }
        }

        public string Repeater_TX
        {
            get { return CurrentP25VROptionModel.Repeater_TX; }
            set
            {
                // if the Repeater_TX textbox is cleared it sets to empty string
                // if the Repeater_RX textbox is also empty Repeater_TX and RX will be blanked
                if ((value == null || value.Length == 0) && (Repeater_RX == string.Empty))
                {
                    // Taken only when RX is exactly string.Empty; with a null RX this branch is
                    // skipped, and a null value then stores null below.
                    CurrentP25VROptionModel.Repeater_TX = string.Empty;
                    NotifyOfPropertyChange("Repeater_TX");
                    NotifyOfPropertyChange("Repeater_RX");
                    NotifyOfPropertyChange("InComplete");
                    return;
                }

                // display a minimum of 5 decimals
                if (value != string.Empty && value != null)
                {
                    CurrentP25VROptionModel.Repeater_TX = bRule.ConvertToDoubleWithDot(value, 5);
                }

                // if Repeater_TX is null, set to null
                if (value == null)
                {
                    CurrentP25VROptionModel.Repeater_TX = null;
                }

                // An empty value while Repeater_RX still holds text matches none of the branches
                // above, so the model keeps its earlier Repeater_TX and only the change event
                // fires.
                RaisePropertyChanged("Repeater_TX");

            }
        }

        public string Repeater_RX
        {
            get { return CurrentP25VROptionModel.Repeater_RX; }
            set
            {
                // Same rule as Repeater_TX: blanking both fields requires TX to be exactly
                // string.Empty.
                if ((value == null || value.Length == 0) && (Repeater_TX == string.Empty))
                {
                    CurrentP25VROptionModel.Repeater_RX = string.Empty;
                    NotifyOfPropertyChange("Repeater_RX");
                    NotifyOfPropertyChange("Repeater_TX");
                    NotifyOfPropertyChange("InComplete");
                    return;
                }

                if (value != string.Empty)
                {
                    // base function to set value
                    CurrentP25VROptionModel.Repeater_RX = bRule.ConvertToDoubleWithDot(value, 5);
                }

                // if Repeater_RX is null, set to null
                if (value == null)
                {
                    CurrentP25VROptionModel.Repeater_RX = null;
                }

                RaisePropertyChanged("Repeater_RX");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean InComplete
        {
            get
            {
                // Recomputed from _errors on every read and cached, so a read here also updates
                // the value CheckInComplete compares against.
                _inComplete = null != _errors && _errors.Count > 0 ? true : false;

                return _inComplete;
            }
        }

        public void CheckInComplete()
        {
            var inc = null != _errors && _errors.Count > 0 ? true : false;
            // Publishes only on a change. For example, errors going from 0 to 2 flips false to
            // true and publishes once, and a later call with 3 errors does nothing. If InComplete
            // was read in between, the cache already matches and nothing is published.
            if (_inComplete != inc)
            {
                _inComplete = null != _errors && _errors.Count > 0 ? true : false;
                RaisePropertyChanged("InComplete");
                _eventAggregator.Publish(this);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsSupportedRadioType
        {
            get
            {
                // True only for the three radio IDs listed; any other active radio counts as
                // unsupported.
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.M7XXi)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.M7XX)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.M7XXe))) ? true : false;
            }
        }

        public P25VROptionModel CurrentP25VROptionModel
        {
            get { return _currentP25VROptionModel; }
        }

        #endregion

        private P25VROptionModel _currentP25VROptionModel; 

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    disposeManagedResources();
                }
                finally
                {
                    // Base disposal runs even if this class's own cleanup throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void disposeManagedResources()
        {
        }
        
	
    }
	
}
