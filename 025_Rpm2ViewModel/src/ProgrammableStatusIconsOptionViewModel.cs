/*
 * Models one programmable status icon entry for either a radio's top display or its front display.
 * It wraps a ProgrammableStatusIconsOptionModel and exposes the entry's name, position and display
 * side as bindable properties. IsTopDisplay selects which list of allowed names applies and which
 * alternate names the StatusNameForMobile setter converts back to list names. Duplicate checks are
 * not done here: RaiseForStatusName and RaiseForStatusName1 publish an EventTopFrontDisplay
 * message through the shared event aggregator and return its arguments' Valid flag. Errors marked
 * on StatusName feed InComplete, whose getter publishes this instance whenever the error state
 * flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Reflection;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    #region EventTopFrontDisplay
    /// <summary>
    /// Message published through the event aggregator to request a name check. It carries the
    /// requesting icon view model, the validation arguments whose Valid flag is read back after
    /// publishing, and whether the check concerns the top display (true) or the front display
    /// (false).
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EventTopFrontDisplay
    {
        private ProgrammableStatusIconsOptionViewModel _programmableStatusIconsOptionViewModel;
        private ValidateSubGroupOfMGEventArgs _ValidateSubGroup;
        private bool _isTopDisplay;

        public EventTopFrontDisplay(ProgrammableStatusIconsOptionViewModel programmableStatusIconsOptionViewModel, ValidateSubGroupOfMGEventArgs validateSubGroup, bool isTopDisplay)
        {
            _programmableStatusIconsOptionViewModel = programmableStatusIconsOptionViewModel;
            _ValidateSubGroup = validateSubGroup;
            _isTopDisplay = isTopDisplay;
        }

        /// <summary>
        /// Returns the icon view model that published this message.
        /// </summary>
        public ProgrammableStatusIconsOptionViewModel KeyNameList
        {
            get
            {
                return _programmableStatusIconsOptionViewModel;
            }
        }

        public ValidateSubGroupOfMGEventArgs ValidateSubGroup
        {
            get
            {
                return _ValidateSubGroup;
            }
        }

        public bool IsTopDisplay
        {
            get
            {
                return _isTopDisplay;
            }
        }
    }
    #endregion

    /// <summary>
    /// IsTopDisplay should be set before StatusNameForMobile is assigned, because that setter
    /// branches on it and checks against the list that IsTopDisplay selects.
    /// </summary>
    [DefaultMember("Item")]
    public class ProgrammableStatusIconsOptionViewModel : ErrorModelBase
    {
        /// <summary>
        /// Chooses the notification call the name setters use: true calls NotifyOfPropertyChange,
        /// false calls RaisePropertyChanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean _validationflag;
        /// <summary>
        /// _inComplete caches the last error state seen by InComplete, so InComplete publishes only
        /// when that state changes.
        /// </summary>
        bool _inComplete;
        int _statusIconPosition;
        string _statusName;
        bool _isTopDisplay;

        #region ProgrammableStatusIconsOptionObject
        /// <summary>
        /// Property to set and get ProgrammableStatusIconsOptionModel.
        /// </summary>
        private ProgrammableStatusIconsOptionModel _currentProgrammableStatusIconsOptionModel;

        /// <summary>
        /// Wraps an existing option model. Unlike the parameterless constructor, this constructor
        /// itself does not subscribe to the event aggregator or call SetDefaultErrorFields.
        /// </summary>
        public ProgrammableStatusIconsOptionViewModel(ProgrammableStatusIconsOptionModel StatusIconsOption)
            : base(StatusIconsOption)
        {
            // On failure the partly built instance is disposed through the base class before the
            // exception is rethrown.
            try
            {
                _currentProgrammableStatusIconsOptionModel = StatusIconsOption;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public ProgrammableStatusIconsOptionViewModel()
        {
            try
            {
                ProgrammableStatusIconsOptionsModel _currentProgrammableStatusIconsOptionsModel = CurrentPersonalityModel.CreateOption<ProgrammableStatusIconsOptionsModel>(ViewModelEnum.PROGRAMMABLE_STATUS_ICONS_OPTION);

                // When option creation returns null, no model is set, but the subscription and
                // error field setup below still run.
                if (_currentProgrammableStatusIconsOptionsModel != null)
                {
                    // Passes the new options model and its StatusNameList to AddCollections, then
                    // takes the returned object, cast to ProgrammableStatusIconsOptionModel, as
                    // this view model's model.
                    ProgrammableStatusIconsOptionModel tempProgrammableStatusIconsOptionModel = CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(_currentProgrammableStatusIconsOptionsModel, _currentProgrammableStatusIconsOptionsModel.StatusNameList) as ProgrammableStatusIconsOptionModel;
                    _currentProgrammableStatusIconsOptionModel = tempProgrammableStatusIconsOptionModel;
                    _currentProgrammableStatusIconsOptionModel.CurrentPersonalityModel = null;
                    this.CurrentElement = _currentProgrammableStatusIconsOptionModel;
                }

                // Takes the aggregator from the current personality view model, which must already
                // exist; DisposeManaged later unsubscribes this instance from the same field.
                IRPMEventAggregator eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator = eventAggregator;
                _eventAggregator.Subscribe(this);
                SetDefaultErrorFields();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Before unsubscribing, publishes one top-display check and one front-display check for
        /// "InvalidStatusType" while still subscribed, and discards both results.
        /// </summary>
        private void DisposeManaged()
        {
            RaiseForStatusName("InvalidStatusType");
            RaiseForStatusName1("InvalidStatusType");
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Virtual, so a subclass may override it. ChildGuid and ErrChildObject are each assigned
        /// twice, and the later assignments win, leaving ChildGuid equal to this Guid and
        /// ErrChildObject equal to this instance.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Programmable Status Icons Options";
            _errorPanelFields.Name = "Programmable Status Icons Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Reading has a side effect: if the current error state differs from the cached
                // one, this instance is published to the aggregator before the cache is updated.
                // For example, when errors go from none to one, the next read publishes and
                // returns true, and a second read returns true without publishing.
                if ((_errors != null && _errors.Count > 0) != _inComplete)
                {
                    _eventAggregator.Publish(this);
                }

                _inComplete = (_errors != null && _errors.Count > 0);
                return (_errors != null && _errors.Count > 0);
            }
        }

        public string StatusName
        {
            get
            {
                return CurrentProgrammableStatusIconsOptionModel.StatusName;
            }
            set
            {
                // Stored and notified as StatusNameForMobile is, without its name mapping.
                CurrentProgrammableStatusIconsOptionModel.StatusName = value;
                if (_validationflag == true)
                {
                    NotifyOfPropertyChange("StatusName");
                }
                else
                {
                    RaisePropertyChanged("StatusName");
                }
                // Always notifies InComplete, so a bound control rereads it and the getter
                // publishes if the error state has changed.
                NotifyOfPropertyChange("InComplete");
            }
        }

        public string StatusNameForMobile
        {
            get
            {
                return CurrentProgrammableStatusIconsOptionModel.StatusNameForMobile;
            }

            set
            {               
                if (!IsTopDisplay)
                {
                    CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                }

                // Front display path: alternate names are mapped to list names, and any value
                // still outside StatusTypeList is replaced by an entry from frontForMobile before
                // it is stored. For example, "PTT DISABLE" becomes "PTT DISABLED", which is in the
                // front list and is stored.
                if (!IsTopDisplay)
                {
                    // Convert alternate front panel status names back to the names in the status list
                    if (value == "GPSTRACK")
                    {
                        value = "GPS";
                    }
                    else if (value == "ALERTS PRESENT")
                    {
                        value = "ALERTS";
                    }
                    else if (value == "NOISE CANCEL")
                    {
                        value = "NOISE CANCELLATION";
                    }
                    else if (value == "PTT DISABLE")
                    {
                        value = "PTT DISABLED";
                    }
                    else if (value == "RECEIVED MAIL")
                    {
                        value = "RX MAIL";
                    }
                    else if (value == "TYPE99")
                    {
                        value = "TYPE 99";
                    }
                    

                    // This condition is just to display random status in the front panel
                    // when there is difference in the status list in PROGRAMMABLE STATUS
                    // and MISC PERSONALITY page
                    if (!StatusTypeList.Contains(value))
                    {
                        value = PersonalityDistributor._currentPersViewModel.programmableStatusIcons.frontForMobile[_statusIconPosition];
                    }

                    CurrentProgrammableStatusIconsOptionModel.StatusNameForMobile = value;
                    if (_validationflag == true)
                    {
                        NotifyOfPropertyChange("StatusNameForMobile");
                    }
                    else
                    {
                        RaisePropertyChanged("StatusNameForMobile");
                    }
                    
                    NotifyOfPropertyChange("InComplete");
                }

                else
                {
                     // Convert alternate top display status names back to the names in the status list
                     if (value == "SCANNING")
                     {
                         value = "SCAN MODE";
                     }

                     else if (value == "ENCRYPTED TRAFFIC")
                     {
                         value="ENCRYPTION";
                     }

                     else if (value == "SIGNAL STRNGTH")
                     {
                         value="SIGNAL STRENGTH";
                     }


                    // On the top display path only a non-empty value is stored; an empty string
                    // keeps the old name in the model, yet both notifications below still fire.
                    // The value is not checked against StatusTypeList here. For example, "SIGNAL
                    // STRNGTH" is stored as "SIGNAL STRENGTH".
                    if (value != "")
                    {
                        CurrentProgrammableStatusIconsOptionModel.StatusNameForMobile = value;
                    }

                    if (_validationflag == true)
                        {
                            NotifyOfPropertyChange("StatusNameForMobile");
                        }
                        else
                        {
                            RaisePropertyChanged("StatusNameForMobile");
                        }
                    
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        public int StatusIconPosition
        {
            get
            {
                // Order is kept as a string in the model; Convert.ToInt32 turns a null Order into
                // 0 and throws FormatException on non-numeric text.
                return Convert.ToInt32(CurrentProgrammableStatusIconsOptionModel.Order);
            }

            set
            {
                // Stored as decimal text, so 3 becomes "3".
                CurrentProgrammableStatusIconsOptionModel.Order = value.ToString();
                NotifyOfPropertyChange("StatusIconPosition");
            }
        }

        public bool IsTopDisplay
        {
            get
            {
                return _isTopDisplay;
            }

            set
            {
                // Kept in both the field and the model, but the getter reads only the field, so a
                // model whose IsTopDisplay is changed elsewhere does not change this property.
                _isTopDisplay = value;
                CurrentProgrammableStatusIconsOptionModel.IsTopDisplay = value;
            }
        }

        public List<string> StatusTypeList
        {
            get
            {
                // A new list is built on every read, so callers may modify it without affecting
                // later reads. The top display offers 11 names and the front display 29; both
                // lists end with "NONE" and share names such as "BATTERY CAP" and "SIGNAL
                // STRENGTH".
                List<string> statusTypeList = new List<string>();

                if (IsTopDisplay)
                {
                    statusTypeList.Add("BATTERY CAP");
                    statusTypeList.Add("BLUETOOTH");
                    statusTypeList.Add("ECHO REDUCTION");
                    statusTypeList.Add("EMERGENCY");
                    statusTypeList.Add("ENCRYPTION");
                    statusTypeList.Add("HAZARD MODE");
                    statusTypeList.Add("SCAN MODE");
                    statusTypeList.Add("SIGNAL STRENGTH");
                    statusTypeList.Add("TALKAROUND");
                    statusTypeList.Add("WIFI");
                    statusTypeList.Add("NONE");
                }
                else
                {
                    statusTypeList.Add("ALERTS");
                    statusTypeList.Add("BATTERY CAP");
                    statusTypeList.Add("BLUETOOTH");
                    statusTypeList.Add("CONV SITE REG");
                    statusTypeList.Add("DATA TRAFFIC");
                    statusTypeList.Add("ECHO REDUCTION");
                    statusTypeList.Add("EMERGENCY");
                    statusTypeList.Add("ENCRYPTED TRAFFIC");
                    statusTypeList.Add("FAILSOFT");
                    statusTypeList.Add("GLOBAL ENCRYPTION");
                    statusTypeList.Add("GPS");
                    statusTypeList.Add("LTE SIGNAL STATUS");
                    statusTypeList.Add("MANDOWN ENABLED");
                    statusTypeList.Add("MONITOR");
                    statusTypeList.Add("NOISE CANCELLATION");
                    statusTypeList.Add("OTAR");
                    statusTypeList.Add("PTT DISABLED");
                    statusTypeList.Add("RX MAIL");
                    statusTypeList.Add("SIGNAL STRENGTH");
                    statusTypeList.Add("SPEAKER MUTE");
                    statusTypeList.Add("TALKAROUND");
                    statusTypeList.Add("TONES DISABLED");
                    statusTypeList.Add("TRANSMIT DISABLED");
                    statusTypeList.Add("TRANSMIT POWER");
                    statusTypeList.Add("TYPE 99");
                    statusTypeList.Add("VDOC");
                    statusTypeList.Add("WIFI");
                    statusTypeList.Add("WIFI AP");
                    statusTypeList.Add("NONE");
                }
                return statusTypeList;
            }
        }

        /// <summary>
        /// Marks this icon's name as shown by another icon of the top (RaiseErrorForStatusName) or
        /// front (RaiseErrorForStatusName1) display, or clears that mark.
        /// </summary>
        public void RaiseErrorForStatusName() { SetFieldDataError("StatusName", RPM2_Utilities.Translator.Translate.Translate("IdDupIconmsg").ToString()); }
        public void RaiseErrorForStatusName1() { SetFieldDataError("StatusName", RPM2_Utilities.Translator.Translate.Translate("IdDupIconmsg").ToString()); }
        /// <summary>
        /// Clears the StatusName error set by either RaiseError method; InComplete becomes false
        /// only if no other errors remain.
        /// </summary>
        public void CheckAndRemoveStatusName() { RemoveDataError("StatusName"); }

        #region Validate Events

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event System.EventHandler<ValidateSubGroupOfMGEventArgs> IsStatusNamePresent;

        /// <summary>
        /// Invokes subscribers only when at least one handler is attached, so raising with no
        /// handlers does nothing.
        /// </summary>
        protected virtual void raise_IsStatusNamePresent(object value0, ValidateSubGroupOfMGEventArgs value1)
        {
            if (IsStatusNamePresent != null)
            {
                IsStatusNamePresent(value0, value1);
            }
        }

        /// <summary>
        /// Publishes a top-display check for value and returns args.Valid as it stands when Publish
        /// returns; only a handler that runs during Publish can change that result.
        /// </summary>
        public bool RaiseForStatusName(string value)
        {
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            _eventAggregator.Publish(new EventTopFrontDisplay(this, args, true));
            return args.Valid;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event System.EventHandler<ValidateSubGroupOfMGEventArgs> IsStatusNamePresentforFront;

        protected virtual void raise_IsStatusNamePresentforFront(object value0, ValidateSubGroupOfMGEventArgs value1)
        {
            if (IsStatusNamePresentforFront != null)
            {
                IsStatusNamePresentforFront(value0, value1);
            }
        }

        /// <summary>
        /// Same as RaiseForStatusName, except the message flags the front display (false).
        /// </summary>
        public bool RaiseForStatusName1(string value)
        {
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            _eventAggregator.Publish(new EventTopFrontDisplay(this, args, false));
            return args.Valid;
        }
        #endregion

        public ProgrammableStatusIconsOptionModel CurrentProgrammableStatusIconsOptionModel
        {
            get
            {
                return _currentProgrammableStatusIconsOptionModel;
            }
        }

        #endregion

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // DisposeManaged publishes and unsubscribes; the finally ensures base.Dispose(true)
            // runs even if that step throws.
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // We are unmanaged, can only clean-up unmanaged stuff
                base.Dispose(false);
            }
        }
        #endregion
    }
}
