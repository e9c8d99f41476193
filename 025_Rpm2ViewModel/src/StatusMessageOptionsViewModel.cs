/*
 * Backs a status/message options screen. Its constructors load the items of a StatusMessageModel's
 * Status list into two observable lists, statuses when IsStatus is set and messages otherwise, and
 * renumber each item's Order to its list position. They also build the feature-specific status
 * rows, either fresh from an enum range or from rows already stored in the model. Scalar
 * properties read and write straight through CurrentStatusMessageModel. The add and remove methods
 * change the model list and the matching view list together, then renumber Order, which
 * RTTMessageToIgnore relies on because the model keeps the ignored message as a 1-based position.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Is an ErrorModelBase that also receives EventStatusMessageOptions through Handle, which
    /// passes each event on to the status or message ID check.
    /// </summary>
    [DefaultMember("Item")]
    public class StatusMessageOptionsViewModel : ErrorModelBase, IHandle<EventStatusMessageOptions>
    {
        #region Variables

        public Dictionary<string, String> _statusErrors;

        /// <summary>
        /// _transmitType, _modeHangTime and _selectTime hold the last value read from or written to
        /// the model; the increment and decrement methods read _selectTime and _modeHangTime
        /// directly instead of going back to the model.
        /// </summary>
        private string _transmitType;
        private string _modeHangTime;
        private string _selectTime;
        private bool _reset;
        private bool _statusFormat;
        private bool _hasStatus;
        /// <summary>
        /// Set from _status.Count by OnAdd, OnRemove and ResetFields; its setter also raises
        /// HasStatus.
        /// </summary>
        private int _statusCount;        
        private bool _isEnableToolBarButtons;
        /// <summary>
        /// The status and message lists split one model list, CurrentStatusMessageModel.Status, by
        /// each item's IsStatus flag; each list's Order values are kept equal to the item's
        /// position in that list.
        /// </summary>
        private ObservableCollection<StatusMessageOptionViewModel> _status;
        /// <summary>
        /// Selection collections exposed for binding; OnRemove and OnRemoveMessage delete whatever
        /// they hold, and the toolbar enable flags test whether they are non-empty.
        /// </summary>
        private ObservableCollection<StatusMessageOptionViewModel> _selectedStatus;
        private ObservableCollection<StatusMessageOptionViewModel> _message;
        private ObservableCollection<StatusMessageOptionViewModel> _selectedMessage;
        private ObservableCollection<FeatureSpecificStatusViewModel> _featureSpecificStatus;
        private int _messageCount;
        private bool _isEnableToolBarButtonsforMessage;

        private StatusMessageModel _currentStatusMessageModel;
        private ObservableCollection<ChildDataElementModel> _statusCollection;
        private ObservableCollection<ChildDataElementModel> _messageCollection;

        /// <summary>
        /// Created in each constructor, which routes its GetActivePageEvent to
        /// OnGetActivePageEvent; DereferenceEvents removes that handler during disposal.
        /// </summary>
        private ExportToCSVFile exportToCsvFile;

        #endregion

        #region Constructors

        /// <summary>
        /// Loads a working view from the personality's status/message model, including the status
        /// and message items it already holds.
        /// </summary>
        public StatusMessageOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers _windowManager)
            : base(model, option, _windowManager)
        {
            // When no option element is passed in, the model created here becomes CurrentElement,
            // which the feature-specific rows below receive through the OptionsBase cast.
            _currentStatusMessageModel = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.StatusMessageOptions);
            if (option == null)
            {
                CurrentElement = _currentStatusMessageModel;
            }

            _status = new ObservableCollection<StatusMessageOptionViewModel>();
            _selectedStatus = new ObservableCollection<StatusMessageOptionViewModel>();
            _message = new ObservableCollection<StatusMessageOptionViewModel>();
            _selectedMessage = new ObservableCollection<StatusMessageOptionViewModel>();
            _featureSpecificStatus = new ObservableCollection<FeatureSpecificStatusViewModel>();

            // With no stored feature-specific rows, one new row is created for every integer from
            // _1001PleaseCallHome through _1019 inclusive, because the loop steps the enum's
            // underlying value with ++.
            if (_currentStatusMessageModel.FeatureSpecificStatus.Count == 0)
            {
                for (FeatureSpecificStatusEnum fssEnum = FeatureSpecificStatusEnum._1001PleaseCallHome; fssEnum <= FeatureSpecificStatusEnum._1019; fssEnum++)
                {
                    FeatureSpecificStatusViewModel fssViewModel = new FeatureSpecificStatusViewModel(fssEnum, CurrentPersonalityModel, (OptionsBase)CurrentElement, _windowManager);
                    _featureSpecificStatus.Add(fssViewModel);
                }
            }
            else if (_currentStatusMessageModel.FeatureSpecificStatus.Count > 0)
            {
                foreach (FeatureSpecificStatusModel item in _currentStatusMessageModel.FeatureSpecificStatus)
                {
                    FeatureSpecificStatusViewModel fssViewModel = new FeatureSpecificStatusViewModel(item);
                    _featureSpecificStatus.Add(fssViewModel);
                }
            }

            // Each model item goes to exactly one list. Example: stored items S(Order 3), M(Order
            // 0), S(Order 0) become statuses with Order 0 and 1, and one message with Order 0.
            if (_currentStatusMessageModel.Status.Count > 0)
            {
               
                foreach (StatusMessageItemModel item in _currentStatusMessageModel.Status)
                {
                    StatusMessageOptionViewModel tempItem = new StatusMessageOptionViewModel(item);

                    if (item.IsStatus)
                    {
                        _status.Add(tempItem);
                        int count = _status.Count - 1;

                        // Order is reassigned only when the stored value differs from the item's
                        // position in its list.
                        if (tempItem.Order != count)
                        {
                            tempItem.Order = _status.Count - 1;
                        }
                    }
                    else
                    {
                        _message.Add(tempItem);
                        int count = _message.Count - 1;
                        if (tempItem.Order != count)
                        {
                            tempItem.Order = _message.Count - 1;
                        }
                    }
                }
            }

            // The export helper is wired back to this instance so its page request is answered by
            // OnGetActivePageEvent.
            exportToCsvFile = new ExportToCSVFile();
            exportToCsvFile.GetActivePageEvent += new EventHandler<NotifyToGetActivePageArgs>(OnGetActivePageEvent);
        }

        /// <summary>
        /// Parameterless variant: it always makes the new model CurrentElement and builds the same
        /// feature-specific rows, but loads no status or message items, so both lists start empty.
        /// </summary>
        public StatusMessageOptionsViewModel()
        {
            _currentStatusMessageModel = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.StatusMessageOptions);
            // The created model's CurrentPersonalityModel reference is cleared right after
            // creation.
            _currentStatusMessageModel.CurrentPersonalityModel = null;
            CurrentElement = _currentStatusMessageModel;
            _status = new ObservableCollection<StatusMessageOptionViewModel>();
            _selectedStatus = new ObservableCollection<StatusMessageOptionViewModel>();
            _message = new ObservableCollection<StatusMessageOptionViewModel>();
            _selectedMessage = new ObservableCollection<StatusMessageOptionViewModel>();
            _featureSpecificStatus = new ObservableCollection<FeatureSpecificStatusViewModel>();

            if (_currentStatusMessageModel.FeatureSpecificStatus.Count == 0)
            {
                for (FeatureSpecificStatusEnum fssEnum = FeatureSpecificStatusEnum._1001PleaseCallHome; fssEnum <= FeatureSpecificStatusEnum._1019; fssEnum++)
                {
                    // Uses the base class's _dockAwareWindowManager because this constructor takes
                    // no window manager argument.
                    FeatureSpecificStatusViewModel fssViewModel = new FeatureSpecificStatusViewModel(fssEnum, CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
                    _featureSpecificStatus.Add(fssViewModel);
                }
            }
            else if (_currentStatusMessageModel.FeatureSpecificStatus.Count > 0)
            {
                foreach (FeatureSpecificStatusModel item in _currentStatusMessageModel.FeatureSpecificStatus)
                {
                    FeatureSpecificStatusViewModel fssViewModel = new FeatureSpecificStatusViewModel(item);
                    _featureSpecificStatus.Add(fssViewModel);
                }
            }
            exportToCsvFile = new ExportToCSVFile();
            exportToCsvFile.GetActivePageEvent += new EventHandler<NotifyToGetActivePageArgs>(OnGetActivePageEvent);
        }

        #endregion

        #region Destructor

        /// <summary>Unhooks the export helper's page request handler the constructors attach.</summary>
        private void DereferenceEvents()
        {
            // Null-guarded so disposal does not throw if the helper was never set.
            if (exportToCsvFile != null)
            {
                exportToCsvFile.GetActivePageEvent -= OnGetActivePageEvent;
            }
        }

        /// <summary>
        /// Disposes every child status and message view model and empties both lists, always taking
        /// index 0 until none remain; the selection collections are left as they are.
        /// </summary>
        private void ResetFields()
        {
            DereferenceEvents();
            if (_status.Count > 0)
            {
                while (_status.Count > 0)
                {
                    StatusMessageOptionViewModel statusMessageOptionViewModel = _status[0];
                    if (statusMessageOptionViewModel != null)
                    {
                        statusMessageOptionViewModel.Dispose();
                    }
                    _status.RemoveAt(0);
                }
            }

            // After the loop the count is 0, so the bound count and HasStatus are refreshed to
            // reflect the empty list.
            StatusCount = _status.Count;
            RaisePropertyChanged("StatusCount");

            if (_message.Count > 0)
            {
                while (_message.Count > 0)
                {
                    StatusMessageOptionViewModel statusMessageOptionViewModel = _message[0];
                    if (statusMessageOptionViewModel != null)
                    {
                        statusMessageOptionViewModel.Dispose();
                    }
                    _message.RemoveAt(0);
                }
            }
            // Same reset for messages; this setter raises only MessageCount.
            MessageCount = _message.Count;
            RaisePropertyChanged("MessageCount");
        }


        /// <summary>
        /// The finally block runs the base disposal even if ResetFields throws; the finalizer path
        /// (disposing false) skips ResetFields and touches no child view models.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ResetFields();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// The event's key list is passed on as the sender and its ValidateSubGroup as the
        /// arguments, to the status or message check chosen by IsStatus.
        /// </summary>
        public virtual void Handle(EventStatusMessageOptions message)
        {
            if (message.IsStatus)
            {
                IsStatusIdPresent(message.KeyNameList, message.ValidateSubGroup);
            }
            else
            {
                IsMessageIdPresent(message.KeyNameList, message.ValidateSubGroup);
            }
        }

        /// <summary>
        /// Points the error panel at this screen as a whole, with no child element or child object.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Status/Message Options";
            _errorPanelFields.Name = "Status/Message Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = string.Empty;
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// To check if the active radio type is supported.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True only when the active radio's ID matches none of the listed Radios constants
                // and IsXLType is false for it.
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio)
                    && !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL_200P_VHF)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75P) 
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_25W)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100P_UHF)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100P_REMOTE)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100M)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100P_DETACH)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100L)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_50P)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100C)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_25P)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100MREMOTE)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75XR)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_25JPIP));
            }
        }

        /// <summary>
        ///  To check if the radio has ModeHangTime levels
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioModeHangTime
        {
            get
            {
                // True unless the radio is an XL type or is XL_200P_VHF.
                if (!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL_200P_VHF))
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// To check if the active radio is an XL radio
        /// </summary>
        public bool IsXLRadioType
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Enables the feature specific status table for XL radios
        /// </summary>
        public bool EnableFeatureStatusTable
        {
            get
            {
                // Gives the same result as IsXLRadioType.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// StatusId
        /// </summary>
        public ObservableCollection<StatusMessageOptionViewModel> Status
        {
            get { return _status; }
        }

        /// <summary>
        /// GetSelectedStatus
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<StatusMessageOptionViewModel> SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                RaisePropertyChanged("SelectedStatus");
            }
        }

        /// <summary>
        /// HasStatus
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasStatus
        {
            get
            {
                NotifyOfPropertyChange(nameof(IsStatusCountReached));
                // Every read raises a change notice for IsStatusCountReached, so a binding that
                // refreshes HasStatus also re-queries the 10-item cap; the StatusCount setter
                // raises HasStatus, completing that chain.
                _hasStatus = (Status.Count > 0) ? true : false;

                return _hasStatus;
            }

        }

        /// <summary>
        /// Status Count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int StatusCount
        {
            get { return _statusCount; }
            set
            {
                _statusCount = value;
                RaisePropertyChanged("StatusCount");
                RaisePropertyChanged("HasStatus");
            }
        }

        /// <summary>
        /// Is IsEnableToolBarButtons
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            get
            {
                // Computed on each read, so it only updates in the view when a change notice is
                // raised; OnAdd and OnRemove raise one.
                _isEnableToolBarButtons = (SelectedStatus.Count > 0) ? _isEnableToolBarButtons = true : _isEnableToolBarButtons = false;

                return _isEnableToolBarButtons;
            }
        }

        /// <summary>
        /// IsStatusCountReached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsStatusCountReached
        {
            // True while fewer than 10 statuses exist, so 9 gives true and 10 gives false; a null
            // list also gives true.
            get { return ((Status != null && Status.Count >= 10) ? false : true); }
        }

        /// <summary>
        /// To specify the return transmit frequency message to be ignored
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public StatusMessageOptionViewModel RTTMessageToIgnore
        {
            get
            {
                StatusMessageOptionViewModel rttMessageToIgnore = null;
                // RTTMessageIgnore is a 1-based position in Message, with 0 meaning none. Example:
                // 3 selects Message[2]; a value of 0 or above Message.Count returns null.
                if (CurrentStatusMessageModel.RTTMessageIgnore > 0 && CurrentStatusMessageModel.RTTMessageIgnore <= Message.Count)
                    rttMessageToIgnore = Message[CurrentStatusMessageModel.RTTMessageIgnore - 1];
                return rttMessageToIgnore;
            }
            set
            {
                // Clearing the selection stores 0.
                if (value == null)
                {
                    CurrentStatusMessageModel.RTTMessageIgnore = 0;
                }
                else
                {
                    // If the chosen item's Order is outside the list, all messages are renumbered
                    // first so that Order + 1 becomes a valid 1-based position.
                    if (value.Order >= Message.Count)
                        ResetOrderforMessage();
                    CurrentStatusMessageModel.RTTMessageIgnore = value.Order + 1;
                }
            }
        }

        /// <summary>
        /// Exposes the raw 1-based value with no range check, unlike RTTMessageToIgnore.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int RTTMessageToIgnoreIndex
        {
            get
            {
                return CurrentStatusMessageModel.RTTMessageIgnore;
            }
            set
            {
                CurrentStatusMessageModel.RTTMessageIgnore = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXLRadioToolTip { get { return Translator.Translate.Translate("Enfor") + "\n" + Translator.Translate.Translate("ID_XL_Radio"); } }
        #region Messages
        /// <summary>
        /// Message
        /// </summary>
        public ObservableCollection<StatusMessageOptionViewModel> Message
        {
            get { return _message; }
        }

        /// <summary>
        /// GetSelectedMessage
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<StatusMessageOptionViewModel> SelectedMessage
        {
            get { return _selectedMessage; }
            set
            {
                _selectedMessage = value;
                RaisePropertyChanged("SelectedMessage");
            }
        }

        /// <summary>
        /// Message Count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MessageCount
        {
            get { return _messageCount; }
            set
            {
                _messageCount = value;
                RaisePropertyChanged("MessageCount");
            }
        }

        /// <summary>
        /// Is IsEnableToolBarButtonsforMessage
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtonsforMessage
        {
            get
            {
                _isEnableToolBarButtonsforMessage = (SelectedMessage.Count > 0) ? _isEnableToolBarButtonsforMessage = true : _isEnableToolBarButtonsforMessage = false;

                return _isEnableToolBarButtonsforMessage;
            }
        }

        /// <summary>
        /// IsMessageCountReached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMessageCountReached
        {
            get { return ((Message != null && Message.Count >= 10) ? false : true); }
        }
        #endregion

        #region Status
        /// <summary>
        /// To check if all XG radios except Unity100
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXGRadiosWithoutUnity100ToolTip
        {
            get
            {
                // Empty when the radio supports mode hang time; otherwise the text comes from
                // bRule.XGSAllRadioExceptUnity100Tooltip.
                if (IsSupportedRadioModeHangTime)
                    return string.Empty;
                else
                    return bRule.XGSAllRadioExceptUnity100Tooltip();
            }
        }
        public string TransmitType
        {
            get
            {
                string transmitType = CurrentStatusMessageModel.TransmitType;
                _transmitType = transmitType;
                return transmitType;
            }
            set
            {
                // Null or empty input is stored as "AUTO", the first entry in TransmitTypeList.
                if (string.IsNullOrEmpty(value))
                    value = "AUTO";
                _transmitType = value;
                CurrentStatusMessageModel.TransmitType = value;
                RaisePropertyChanged("TransmitType");
            }
        }

        public string SelectTime
        {
            get
            {
                string selectTime = CurrentStatusMessageModel.SelectTime;
                _selectTime = selectTime;
                return selectTime;
            }
            set
            {
                // An empty value is ignored, leaving the model unchanged; the increment and
                // decrement flags are raised because both are computed from SelectTime.
                if (!string.IsNullOrEmpty(value))
                {
                    _selectTime = value;
                    CurrentStatusMessageModel.SelectTime = value;
                    RaisePropertyChanged("IsEnableIncrementSelectTime");
                    RaisePropertyChanged("IsEnableDecrementSelectTime");
                    RaisePropertyChanged("SelectTime");
                }
            }
        }

        public string ModeHangTime
        {
            get
            {
                string modeHangTime = CurrentStatusMessageModel.ModeHangTime;
                _modeHangTime = modeHangTime;
                return modeHangTime;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _modeHangTime = value;
                    // "31" is stored as "INF", one step past the numeric maximum of 30 used by the
                    // step methods; any other non-empty text is stored as typed.
                    if (value == "31")
                    {
                        _modeHangTime = "INF";
                    }
                    CurrentStatusMessageModel.ModeHangTime= _modeHangTime;
                    RaisePropertyChanged("IsEnableIncrementModeHangTime");
                    RaisePropertyChanged("IsEnableDecrementModeHangTime");
                    RaisePropertyChanged("ModeHangTime");
                }
            }
        }

        public bool Reset
        {
            get
            {
                bool reset = CurrentStatusMessageModel.Reset;
                _reset = reset;
                return reset;
            }
            set
            {
                _reset = value;
                CurrentStatusMessageModel.Reset = value;
                RaisePropertyChanged("Reset");
            }
        }

        public bool StatusFormat
        {
            get
            {
                bool statusFormat = CurrentStatusMessageModel.StatusFormat;
                _statusFormat = statusFormat;
                return statusFormat;
            }
            set
            {
                _statusFormat = value;
                CurrentStatusMessageModel.StatusFormat = value;
                RaisePropertyChanged("StatusFormat");
            }
        }

        public List<string> TransmitTypeList
        {
            get
            {
                // Builds a new two-entry list on every read.
                return new List<string> { "AUTO", "POLL" };
            }
        }
        #endregion
        /// <summary>
        /// IsEnableIncrementSelectTime
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementSelectTime
        {
            get
            {
                // Enabled only for numeric text below 30, as checked by
                // bRule.ValidateOnlyNumerics. Example: "29" gives true, "30" and "45" give false,
                // and empty or non-numeric text gives false.
                if ((!string.IsNullOrEmpty(SelectTime)) && (bRule.ValidateOnlyNumerics(SelectTime)))
                {
                    if (Convert.ToDouble(SelectTime) >= 30)
                        return false;
                    else
                        return true;
                }
                else
                    return false;

            }
        }
        /// <summary>
        /// IsEnableDecrementSelectTime
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementSelectTime
        {
            get
            {
                if ((!string.IsNullOrEmpty(SelectTime)) && (bRule.ValidateOnlyNumerics(SelectTime)))
                {
                    // Enabled for numeric values from above 0 up to 30. Example: "0" gives false,
                    // "1" and "30" give true, "31" gives false.
                    if ((Convert.ToDouble(SelectTime) != 0) && (!(Convert.ToDouble(SelectTime) > 30)))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// IsEnableIncrementModeHangTime
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableIncrementModeHangTime
        {
            get
            {
                if (!string.IsNullOrEmpty(ModeHangTime))
                {
                    // "INF" is accepted next to numeric text because it is the value stored above
                    // 30.
                    if (bRule.ValidateOnlyNumerics(ModeHangTime) || ModeHangTime == "INF")
                    {
                        // "INF" and values above 30 disable incrementing; 30 stays enabled because
                        // IncrementModeHangTime turns 30 into "INF".
                        if (ModeHangTime == "INF")
                            return false;
                        else if (Convert.ToDouble(ModeHangTime) > 30)
                            return false;
                        else 
                            return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// IsEnableDecrementModeHangTime
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableDecrementModeHangTime
        {
            get
            {
                if (!string.IsNullOrEmpty(ModeHangTime))
                {
                    if (bRule.ValidateOnlyNumerics(ModeHangTime) || ModeHangTime == "INF")
                    {
                        // "INF" can always be decremented, back to 30; numeric values are enabled
                        // when they are non-zero and at most 30.
                        if (ModeHangTime == "INF")
                            return true;
                        else if ((Convert.ToDouble(ModeHangTime) != 0) && (!(Convert.ToDouble(ModeHangTime) > 30)))
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Current Status Message Model - Acts as Context to all the bound properties above
        /// </summary>
        public StatusMessageModel CurrentStatusMessageModel
        {
            // Every bound scalar property above reads and writes this model instance, which is
            // fixed when the object is constructed.
            get { return _currentStatusMessageModel; }
        }

        /// <summary>
        /// The setter replaces the whole collection and raises its change notice;
        /// ImportFeatureSpecificStatusTable raises the same notice after importing.
        /// </summary>
        public ObservableCollection<FeatureSpecificStatusViewModel> FeatureSpecificStatus
        {
            get
            {
                return _featureSpecificStatus;
            }
            set
            {
                _featureSpecificStatus = value;
                RaisePropertyChanged("FeatureSpecificStatus");
            }
        }
        #endregion

        #region Methods

        #region Manage Status

        /// <summary>
        /// ViewModelDeactivate
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Deactivates every child with true; BulkUnSubscribe runs once for each list that had
            // at least one item, so it can run twice.
            bool isSubscribed = false;
            foreach (StatusMessageOptionViewModel statusMessageOption in Status)
            {
                statusMessageOption.ViewModelDeactivate(true);
                isSubscribed = true;
            }
            if (isSubscribed)
            {
                _eventAggregator.BulkUnSubscribe("StatusMessageOptionViewModel");
            }
            isSubscribed = false;
            foreach (StatusMessageOptionViewModel messageOption in Message)
            {
                messageOption.ViewModelDeactivate(true);
                isSubscribed = true;
            }
            if (isSubscribed)
            {
                _eventAggregator.BulkUnSubscribe("StatusMessageOptionViewModel");
            }
            base.ViewModelDeactivate();
        }
        /// <summary>
        /// Marks the arguments invalid and raises an error on each other status whose non-zero Id
        /// equals ex.StatusId. It also counts the other statuses that share the sender's own Id
        /// and, when exactly one does, calls CheckAndRemoveStatusID on it. Example: others A(5) and
        /// B(5) with sender Id 5 give a count of 2, so neither is called; with only A(5), A is
        /// called.
        /// </summary>
        public void IsStatusIdPresent(Object sender, ValidateSubGroupOfMGEventArgs ex)
        {
            ex.Valid = true;
            int statusID = ex.StatusId;
            StatusMessageOptionViewModel statusMessageOptionViewModel = sender as StatusMessageOptionViewModel;
            StatusMessageOptionViewModel statusMessageOption = null;
            ObservableCollection<StatusMessageOptionViewModel> statusCollection = _status;
            if (statusCollection != null && statusCollection.Count > 0)
            {
                int countIdZero = 0;
                foreach (StatusMessageOptionViewModel _status in statusCollection)
                {
                    // The sender is skipped so it is never compared with itself; items with Id 0
                    // are skipped too.
                    if (_status != statusMessageOptionViewModel)
                    {
                        if (_status.Id != 0)
                        {
                            if (_status.Id == statusID)
                            {
                                _status.RaiseErrorForStatusID();
                                ex.Valid = false;
                            }
                            else if (_status.Id == statusMessageOptionViewModel.Id)
                            {
                                statusMessageOption = _status;
                                countIdZero++;
                            }
                        }
                    }
                }
                if (countIdZero == 1)
                {
                    statusMessageOption.CheckAndRemoveStatusID();
                }
            }
        }

        /// <summary>
        /// Adds a model item to the shared Status list through the personality model, flags it as a
        /// status and appends its wrapper with Order equal to the previous count (4 existing
        /// statuses gives Order 4) and Id 1.
        /// </summary>
        public void OnAdd()
        {
            StatusMessageItemModel statusMessageItemModel = (StatusMessageItemModel)CurrentPersonalityModel.AddCollections<StatusMessageItemModel>(CurrentStatusMessageModel, CurrentStatusMessageModel.Status);
            statusMessageItemModel.IsStatus = true;
            StatusMessageOptionViewModel item = new StatusMessageOptionViewModel(statusMessageItemModel);
            item.IsStatus = true;
            item.Order = GenerateOrder();
            item.Id = 1;
            _status.Add(item);
            StatusCount = _status.Count;
            // The cap flag and the toolbar flag are computed properties, so they are raised after
            // the list changes.
            RaisePropertyChanged("IsStatusCountReached");
            RaisePropertyChanged("IsEnableToolBarButtons");
        }

        /// <summary>
        /// After confirmation, removes each selected status from the model list and from Status and
        /// disposes its view model; the remaining statuses are then renumbered. Example: Orders 0,
        /// 1, 2 with 1 removed become 0, 1.
        /// </summary>
        public void OnRemove()
        {
            ObservableCollection<StatusMessageOptionViewModel> statusCollection = _selectedStatus;
            if (statusCollection != null && statusCollection.Count > 0)
            {
                if (DeleteConfirmationDialogHandle())
                {
                    foreach (StatusMessageOptionViewModel status in _selectedStatus)
                    {
                        bool isRemoveSuccess = CurrentPersonalityModel.RemoveOptionChildElement<StatusMessageItemModel>(CurrentStatusMessageModel, status.CurrentStatusMessageItemModel, CurrentStatusMessageModel.Status);
                        if (status != null)
                        {
                            status.Dispose();
                        }
                        Status.Remove(status);    
                    }
                }
            }
            StatusCount = _status.Count;
            RaisePropertyChanged("IsStatusCountReached");
            RaisePropertyChanged("IsEnableToolBarButtons");
            ResetOrder();
        }

        /// <summary>
        /// Asks for confirmation only when the preference enables it; otherwise it returns true
        /// without showing a dialog. Only a Yes result counts as confirmed.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            bool retValue;
            string message = Translator.Translate.Translate("AreYouSureRefDelMsg").ToString();
            var curPersonalitySynopsis = CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;

            if (curPersonalitySynopsis.IsDeleteConfirmEnabledInPreference)
            {
                // DeleteCheckFlag is cleared before the dialog is shown.
                curPersonalitySynopsis.DeleteCheckFlag = false;
                MessageBoxResult result = curPersonalitySynopsis.DeleteConfirmShow(message);

                if (result == MessageBoxResult.Yes)
                {
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }
            }
            else
            {
                retValue = true;
            }
            return retValue;
        }
        /// <summary>
        /// The next status's Order equals the current count, which is the index it takes when
        /// appended.
        /// </summary>
        public int GenerateOrder()
        {
            return _status.Count;
        }

        /// <summary>
        /// Rewrites Order to 0, 1, 2 and so on in list order after removals.
        /// </summary>
        public void ResetOrder()
        {
            int itemCount = 0;
            foreach (StatusMessageOptionViewModel status in _status)
            {
                status.Order = itemCount;
                itemCount += 1;
            }

        }
        #endregion

        #region Manage Messages

        /// <summary>
        /// Message version of IsStatusIdPresent: it compares against ex.MessageId, raises
        /// RaiseErrorForMessageID on duplicates and calls CheckAndRemoveMessageID when exactly one
        /// other message shares the sender's Id.
        /// </summary>
        public void IsMessageIdPresent(Object sender, ValidateSubGroupOfMGEventArgs ex)
        {
            ex.Valid = true;
            int messageId = ex.MessageId;
            StatusMessageOptionViewModel messageMessageOptionViewModel = sender as StatusMessageOptionViewModel;
            StatusMessageOptionViewModel messageMessageOption = null;
            ObservableCollection<StatusMessageOptionViewModel> messageCollection = _message;
            if (messageCollection != null && messageCollection.Count > 0)
            {
                int countIdZero = 0;
                foreach (StatusMessageOptionViewModel _message in messageCollection)
                {
                    if (_message != messageMessageOptionViewModel)
                    {
                        if (_message.Id != 0)
                        {
                            if (_message.Id == messageId)
                            {
                                _message.RaiseErrorForMessageID();
                                ex.Valid = false;
                            }
                            else if (_message.Id == messageMessageOptionViewModel.Id)
                            {
                                messageMessageOption = _message;
                                countIdZero++;
                            }
                        }
                    }
                }
                if (countIdZero == 1)
                {
                    messageMessageOption.CheckAndRemoveMessageID();
                }
            }
        }

        /// <summary>
        /// Messages go into the same model Status list as statuses, but the wrapper's IsStatus is
        /// set to false; Order is the previous message count and Id starts at 1.
        /// </summary>
        public void OnAddMessage()
        {
            StatusMessageItemModel statusMessageItemModel = (StatusMessageItemModel)CurrentPersonalityModel.AddCollections<StatusMessageItemModel>(CurrentStatusMessageModel, CurrentStatusMessageModel.Status);
            StatusMessageOptionViewModel item = new StatusMessageOptionViewModel(statusMessageItemModel);
            item.IsStatus = false;
            item.Order = GenerateOrderforMessage();
            item.Id = 1;
            _message.Add(item);
            MessageCount = _message.Count;
            RaisePropertyChanged("IsMessageCountReached");
            RaisePropertyChanged("IsEnableToolBarButtonsforMessage");
            // Raises Message and RTTMessageToIgnore so any list of choices bound to Message and
            // the ignored selection are re-read.
            NotifyOfPropertyChange(nameof(Message));
            NotifyOfPropertyChange(nameof(RTTMessageToIgnore));
        }

        /// <summary>
        /// Captures the ignored message before removing anything because its stored 1-based
        /// position changes as earlier messages are removed. If it is among those removed, the
        /// value is cleared to 0 and stays cleared.
        /// </summary>
        public void OnRemoveMessage()
        {
            bool isMessageExists = true;
            StatusMessageOptionViewModel statusMessageIgnore = RTTMessageToIgnore;
            ObservableCollection<StatusMessageOptionViewModel> messageCollection = _selectedMessage;
            if (messageCollection != null && messageCollection.Count > 0)
            {
                if (DeleteConfirmationDialogHandle())
                {
                    foreach (StatusMessageOptionViewModel message in _selectedMessage)
                    {
                        if (message == statusMessageIgnore)
                        {
                            RTTMessageToIgnore = null;
                            isMessageExists = false;
                        }
                        bool isRemoveSuccess = CurrentPersonalityModel.RemoveOptionChildElement<StatusMessageItemModel>(CurrentStatusMessageModel, message.CurrentStatusMessageItemModel, CurrentStatusMessageModel.Status);
                        if (message != null)
                        {
                            message.Dispose();
                        }
                        Message.Remove(message);
                    }

                }
            }
            MessageCount = _message.Count;
            RaisePropertyChanged("IsMessageCountReached");
            RaisePropertyChanged("IsEnableToolBarButtonsforMessage");
            // Renumbering has to happen before the ignored message is re-assigned so its new Order
            // is used. Example: messages A, B, C with C ignored (stored 3); removing A moves C to
            // Order 1, so 2 is stored.
            ResetOrderforMessage();
            if (isMessageExists)
                RTTMessageToIgnore = statusMessageIgnore;
            NotifyOfPropertyChange(nameof(Message));
            NotifyOfPropertyChange(nameof(RTTMessageToIgnore));
        }       


        /// <summary>
        /// Same rule as GenerateOrder, applied to the message list.
        /// </summary>
        public int GenerateOrderforMessage()
        {
            return _message.Count;
        }

        /// <summary>
        /// Keeps message Order equal to position, which the 1-based RTTMessageIgnore value depends
        /// on.
        /// </summary>
        public void ResetOrderforMessage()
        {
            int itemCount = 0;
            foreach (StatusMessageOptionViewModel Messages in _message)
            {
                Messages.Order = itemCount;
                itemCount += 1;
            }

        }
        #endregion

        /// <summary>
        /// Get active window page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnGetActivePageEvent(object sender, NotifyToGetActivePageArgs e)
        {
            CurrentPersonalityModel.GetActivePage();
            e.ActiveScreenViewModel = this;
        }
        /// <summary>
        /// Exports with the StatusMessageOptions key; the helper's page requests go to
        /// OnGetActivePageEvent.
        /// </summary>
        public void ExportFeatureSpecificStatusTable()
        {
            exportToCsvFile.HandleExportToCSVFile(ViewModelEnum.StatusMessageOptions);
        }
        /// <summary>
        /// The importer receives this view model; the change notice afterwards makes bindings
        /// re-read FeatureSpecificStatus.
        /// </summary>
        public void ImportFeatureSpecificStatusTable()
        {
            ImportToCSVFile importToCSVFile  = new ImportToCSVFile();
            importToCSVFile.ImportFeatureSpecificStatusOpts(this);
            RaisePropertyChanged("FeatureSpecificStatus");
        }
        /// <summary>
        /// Builds an enabled row with the given name and value against the current personality and
        /// element; it does not add the row to FeatureSpecificStatus.
        /// </summary>
        public FeatureSpecificStatusViewModel AddFeatureSpecificItem(string statusname, string statusvalue)
        {
            FeatureSpecificStatusViewModel featureSpecificStatus = new FeatureSpecificStatusViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
            featureSpecificStatus.StatusName = statusname;
            featureSpecificStatus.StatusValue = statusvalue;
            featureSpecificStatus.IsStatusEnabled = true;
           return featureSpecificStatus;
        }

        /// <summary>
        /// Restore default values to Status Message Screen
        /// </summary>
        public void InitDefaultValues()
        {
            int transmitTypeIndex = TransmitTypeList.IndexOf(CurrentStatusMessageModel.TransmitType);
        }

        /// <summary>
        /// Steps the cached _selectTime and writes through SelectTime, so the model and the enable
        /// flags update. Convert.ToInt32 throws FormatException on non-integer text. No range check
        /// happens here; IsEnableIncrementSelectTime returns false at 30 and above. Example: "5"
        /// becomes "6".
        /// </summary>
        public void IncrementSelectTime()
        {
            SelectTime = Convert.ToString(Convert.ToInt32(_selectTime) + 1);
            RaisePropertyChanged("SelectTime");
        }

        /// <summary>
        /// Subtracts one with no range check of its own; IsEnableDecrementSelectTime returns false
        /// at 0. Example: "1" becomes "0".
        /// </summary>
        public void DecrementSelectTime()
        {
            SelectTime = Convert.ToString(Convert.ToInt32(_selectTime) - 1);
            RaisePropertyChanged("SelectTime");
        }

        public void IncrementModeHangTime()
        {
            // Below 30 it adds one; at 30 it moves to "INF". The cached value has to be numeric
            // here, since Convert.ToInt32 throws FormatException for "INF", and
            // IsEnableIncrementModeHangTime is false for "INF".
            if (Convert.ToInt32(_modeHangTime) < 30)
            {
                ModeHangTime = Convert.ToString(Convert.ToInt32(_modeHangTime) + 1);
            }
            else if (Convert.ToInt32(_modeHangTime) == 30)
            {
                ModeHangTime = Convert.ToString("INF");
            }
            RaisePropertyChanged("ModeHangTime");
        }

        public void DecrementModeHangTime()
        {
            // "INF" steps back down to 30, the top numeric value.
            if (_modeHangTime == "INF")
            {
                ModeHangTime = Convert.ToString(Convert.ToInt32(30));
            }
            else if (Convert.ToInt32(_modeHangTime) <= 30)
            {
                ModeHangTime = Convert.ToString(Convert.ToInt32(_modeHangTime) - 1);
            }
            RaisePropertyChanged("ModeHangTime");
        }
        #endregion
    }
}
