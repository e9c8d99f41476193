/*
 * Wraps one ProgrammablePhoneCallModel for a view, with error-panel and event-aggregator support.
 * Most properties read and write the wrapped model directly and raise PropertyChanged, so edits
 * land in the model at once. Some flags (IsCallDisplayListEnable, IsLongNameEnable,
 * IsDigitalEnabled) are derived from the active radio type in CurrentPersonalityModel. When the
 * error count changes, CheckInComplete recomputes the incomplete state and publishes this object
 * on the event aggregator. Only the copy constructor subscribes to events; Dispose unsubscribes
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class ProgrammablePhoneCallOption : ErrorModelBase
    {
        /// <summary>
        /// When true, the Order setter notifies through NotifyOfPropertyChange instead of
        /// RaisePropertyChanged.
        /// </summary>
        public bool _validationflag = false;
        private string _Order;
        private string _callName;
        private string _longName;
        private string _number;
        private List<string> _callDisplayList;
        private string _callDisplay;
        private bool _isCallDisplayListEnable;
        private bool _isCallEncrypted;
        private bool _callDigital;
        private bool _inComplete;
        private ProgrammablePhoneCallModel _currentProgrammablePhoneCallModel;
        private bool _showMessage;
        private bool _isEditable;

        private bool _isHidden;
        /// <summary>
        /// Wraps an existing model; no error-panel setup or event subscription happens here.
        /// </summary>
        public ProgrammablePhoneCallOption(ProgrammablePhoneCallModel phoneCall)
            : base(phoneCall)
        {
            _currentProgrammablePhoneCallModel = phoneCall;
        }
        /// <summary>
        /// Copies each field from po, so both options hold references to the same model and the
        /// same display list. The model must be assigned before SetDefaultErrorFields, because that
        /// method reads Order through the model.
        /// </summary>
        public ProgrammablePhoneCallOption(ProgrammablePhoneCallOption po)
            : base(po)
        {
            _eventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
            _Order = po._Order;
            _callName = po._callName;
            _longName = po._longName;
            _number = po._number;
            _callDisplayList = po._callDisplayList;
            _callDisplay = po._callDisplay;
            _isCallDisplayListEnable = po._isCallDisplayListEnable;
            _isCallEncrypted = po._isCallEncrypted;
            _callDigital = po._callDigital;
            _inComplete = po._inComplete;
            _showMessage = po._showMessage;
            _isEditable = po._isEditable;
            _currentProgrammablePhoneCallModel = po._currentProgrammablePhoneCallModel;
            
            // Error state is copied first, then the defaults are set. The parent's additional
            // error string is restored afterwards, replacing the " for Call ..." text that
            // SetDefaultErrorFields builds.
            CopyErrorFromParent(po._guid, this);
            SetDefaultErrorFields();
            UpdateNameInErrorPanel(_callName);
            _errorPanelFields._additionalErrorString = po._errorPanelFields._additionalErrorString;
            SubscribeEvents();
        }

        /// <summary>
        /// Creates a new option model through CurrentPersonalityModel and adds a new phone-call
        /// element to its collection. If CreateOption returns null, no model is attached, and the
        /// properties that read CurrentProgrammablePhoneCallModel have nothing to read.
        /// </summary>
        public ProgrammablePhoneCallOption()
        {
            var model = CurrentPersonalityModel.CreateOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.ProgrammablePhoneCall);
            if (model != null)
            {
                var element = CurrentPersonalityModel.AddCollections<ProgrammablePhoneCallModel>(model, model.IprogrammablePhoneCallOptions) as ProgrammablePhoneCallModel;
                _currentProgrammablePhoneCallModel = element;
                element.CurrentPersonalityModel = null;
                CurrentElement = _currentProgrammablePhoneCallModel;
            }
            _showMessage = true;
            _isEditable = true;
            _isHidden = false;
        }

        private void OnUnloaded()
        {
            UnSubscribeEvents();
        }

        /// <summary>
        /// Hooks error-count changes to CheckInComplete and registers with the aggregator;
        /// UnSubscribeEvents reverses both.
        /// </summary>
        public void SubscribeEvents()
        {
            IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
        }

        public void UnSubscribeEvents()
        {
            IsErrorCountChanged -= ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
        }
        /// <summary>
        /// Resets the error-panel fields for this option. The additional string names the call:
        /// with Order "12" it becomes " for Call 12", and with a null Order it becomes " for Call
        /// 0000".
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Programmable Phone Call Options";
            _errorPanelFields.Name = "Programmable Phone Call Options";
            _errorPanelFields.Guid = _guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            if (Order != null)
            {
                _errorPanelFields.AdditionalErrorString = " for Call " + Order;
            }
            else
            {
                _errorPanelFields.AdditionalErrorString = " for Call 0000";
            }
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsNumberPresent;

        protected virtual void OnIsNumberPresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = IsNumberPresent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises IsNumberPresent with value and returns the Valid flag the handlers leave on the
        /// args. With no subscriber, the result is whatever Valid the new args were created with.
        /// </summary>
        public bool RaiseForNumber(int value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "ProgrammablePhoneCallOption", new object[] { "RaiseForNumber(int value)" });
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            OnIsNumberPresent(this, args);
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "ProgrammablePhoneCallOption", new object[] { "RaiseForNumber(int value)" });
            return args.Valid;
        }

        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsHidden

        {
            get { return _isHidden; }

            set
            {
                _isHidden = value;
                NotifyOfPropertyChange("IsHidden");
            }
        }

        /// <summary>
        /// Marks the option incomplete when the error dictionary exists and is non-empty, then
        /// publishes this object so aggregator listeners can react. The InComplete property itself
        /// reads the model's HasError, not _inComplete.
        /// </summary>
        public void CheckInComplete()
        {
            Dictionary<string, string> errs = _errors;
            bool inC = errs != null && errs.Count > 0;
            _inComplete = inC;
            RaisePropertyChanged("InComplete");
            _eventAggregator.Publish(this);
        }

        #region Public Properties
        public string Order
        {
            get { return CurrentProgrammablePhoneCallModel.Order; }
            // Stores the value in the model in every case, null and empty included; the flag only
            // selects which notification is raised.
            set
            {
                
                if (value == null || value == "")
                {
                    CurrentProgrammablePhoneCallModel.Order = value;
                }              

                CurrentProgrammablePhoneCallModel.Order = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => Order);
                else
                RaisePropertyChanged("Order");
            }
        }

        public string CallName
        {
            get { return CurrentProgrammablePhoneCallModel.CallName; }
            // Stores the call name upper-cased (null stays null) and also raises Number, so views
            // bound to Number read it again.
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }
                CurrentProgrammablePhoneCallModel.CallName = value;
                RaisePropertyChanged("CallName");
                RaisePropertyChanged("Number");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool InComplete
        {
            get
            {
                return CurrentProgrammablePhoneCallModel.HasError;
            }
        }

        public string LongName
        {
            get { return CurrentProgrammablePhoneCallModel.LongName; }
            set
            {
                CurrentProgrammablePhoneCallModel.LongName = value;
                RaisePropertyChanged("LongName");
            }
        }

        public string Number
        {
            get { return CurrentProgrammablePhoneCallModel.Number; }
            set
            {
                CurrentProgrammablePhoneCallModel.Number = value;
                RaisePropertyChanged("Number");
            }
        }

        public List<string> CallDisplayList
        {
            // Builds a new three-item list on every read, so a list assigned through the setter is
            // replaced the next time the getter runs.
            get
            {
                _callDisplayList = new List<string>();
                _callDisplayList.Add("Alpha");
                _callDisplayList.Add("Numeric");
                _callDisplayList.Add("Alpha & Numeric");
                
                return _callDisplayList;

            }
            set
            {
                _callDisplayList = value;
                RaisePropertyChanged("CallDisplayList");
            }
        }

        public string CallDisplay
        {
            // Normalizes the cached _callDisplay field: "0" becomes "Alpha & Numeric", "1"
            // "Alpha", "2" "Numeric", and null or empty becomes "Alpha & Numeric". The value
            // returned, though, is the model's CallDisplay.
            get
            {
                if (!String.IsNullOrEmpty(_callDisplay))
                {
                    if (_callDisplay == "0") _callDisplay = "Alpha & Numeric";
                    else if (_callDisplay == "1") _callDisplay = "Alpha";
                    else if (_callDisplay == "2") _callDisplay = "Numeric";
                    
                }
                else
                    _callDisplay = "Alpha & Numeric";
                return CurrentProgrammablePhoneCallModel.CallDisplay;
            }
            set
            {
                CurrentProgrammablePhoneCallModel.CallDisplay = value;
                RaisePropertyChanged("CallDisplay");
            }
        }        

        [DefaultValue(false)]
        public bool IsCallDisplayListEnable
        {
            // True only when the active radio ID equals one of the listed radio types. The getter
            // overwrites the field on each read, so a value stored through the setter lasts only
            // until the next read.
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                    (Convert.ToInt32(Radios.PGP1_MCG)) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                    (Convert.ToInt32(Radios.PGP1_V2_MCG)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_CCC)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_CCC_SA)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_FireFighter_CCC)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_Forestry_CCC)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_Forestry_CCC_SA)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_FireFighter_CCC_SA)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     (Convert.ToInt32(Radios.P7x71_FireFighter_CCC_SA_918)) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                      (Convert.ToInt32(Radios.P7x71_Forestry_CCC_SA_918)) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                    (Convert.ToInt32(Radios.XG100M_CCC_SA)))
                {
                    _isCallDisplayListEnable = true;
                }
                else
                {
                    _isCallDisplayListEnable = false;
                }

                return _isCallDisplayListEnable;
            }
            set
            {
                _isCallDisplayListEnable = value;
                RaisePropertyChanged("IsCallDisplayListEnable");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsLongNameEnable
        {
            // Long names can be edited only when the active radio is XG100M_CCC_SA.
            get
            {
                return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                    Convert.ToInt32(Radios.XG100M_CCC_SA);
            }
        }

        public bool CallDigital
        {
            get
            {
                return CurrentProgrammablePhoneCallModel.CallDigital;
            }
            // Also notifies IsEncryptedEnabled, because that flag is computed from CallDigital.
            set
            {
                CurrentProgrammablePhoneCallModel.CallDigital = value;
                RaisePropertyChanged("CallDigital");
                NotifyOfPropertyChange("IsEncryptedEnabled");
            }
        }

        public bool IsCallEncrypted
        {
            get { return CurrentProgrammablePhoneCallModel.IsCallEncrypted; }
            set
            {
                CurrentProgrammablePhoneCallModel.IsCallEncrypted = value;

                RaisePropertyChanged("IsCallEncrypted");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEditable

            {
                get { return _isEditable; }

                set
                {
                    _isEditable = value;
                    NotifyOfPropertyChange("IsEditable");
                }
            
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEncryptedEnabled
        {
            // Encryption can be chosen only for digital calls.
            get { return CurrentProgrammablePhoneCallModel.CallDigital == true; }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsDigitalEnabled
        {
            // Digital calls are offered for every radio type except those that
            // CommonFunctionalities.IsXLType reports as XL.
            get {
                return !(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));  
            }
        }
        #endregion Public Properties

        public ProgrammablePhoneCallModel CurrentProgrammablePhoneCallModel
        {
            get { return _currentProgrammablePhoneCallModel; }
        }

        /// <summary>
        /// On explicit disposal, events are unsubscribed first; the finally block makes sure base
        /// disposal still runs if unsubscribing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnUnloaded();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
}
