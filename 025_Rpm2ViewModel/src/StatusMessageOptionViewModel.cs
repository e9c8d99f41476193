/*
 * Backs one row of a status or message table. StatusMessageOptionViewModel exposes a
 * StatusMessageItemModel's Alpha, Id, Order and IsStatus. It records errors on the "Id" field when
 * bRule rejects an ID against bounds 1 and 247. To check whether an ID is unique, it wraps the ID
 * in a ValidateSubGroupOfMGEventArgs and publishes that on _eventAggregator inside an
 * EventStatusMessageOptions, flagged as status or message. It then reads Valid back from the
 * shared args object. A subscriber has to set Valid to true; otherwise the check reports false.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;
using BusinessEngineRules_Helper;
using AACComponent;





/// <summary>
/// Argument holder whose Valid flag is written by whoever handles it. Each constructor fills one
/// group of fields and leaves the others at null, 0 or false, and every constructor starts Valid at
/// false.
/// </summary>
public class ValidateSubGroupOfMGEventArgs : EventArgs
{
    private bool _value;
    private bool _valid;
    private String _groupId;
    private int _unitId;
    private int _oldunitId;
    private int _statusId;
    private int _messageId;
    private String _statusName;


    /// <summary>
    /// The one id is copied into four fields. Example: new ValidateSubGroupOfMGEventArgs(12) gives
    /// UnitId, OldUnitId, StatusId and MessageId all equal to 12, with Valid false.
    /// </summary>
    public ValidateSubGroupOfMGEventArgs(int unitid)
    {
        _unitId = unitid;
        _oldunitId = unitid;
        _statusId = unitid;
        _messageId = unitid;
        _valid = false;

    }

    /// <summary>
    /// The text goes into both GroupId and StatusName; the int fields stay 0.
    /// </summary>
    public ValidateSubGroupOfMGEventArgs(String groupId)
    {
        _groupId = groupId;
        _statusName = groupId;
       
        _valid = false;

    }

    public ValidateSubGroupOfMGEventArgs(bool name)
    {
        _value = name;
        _valid = false;
    }
    public bool Value
    {
        get
        {
            return (_value);
        }
        set
        {
            _value = value;
        }
    }


    public String GroupId
    {
        get
        {
            return (_groupId);

        }
        set
        {
            _groupId = value;
        }
    }


    public String StatusName
    {
        get
        {
            return (_statusName);

        }
        set
        {
            _statusName = value;
        }
    }
    public int UnitId
    {
        get
        {
            return (_unitId);

        }
        set
        {
            _unitId = value;
        }
    }

    public int OldUnitId
    {
        get
        {
            return (_oldunitId);

        }
        set
        {
            _oldunitId = value;
        }
    }

    public int StatusId
    {
        get
        {
            return (_statusId);

        }
        set
        {
            _statusId = value;
        }
    }

    public int MessageId
    {
        get
        {
            return (_messageId);

        }
        set
        {
            _messageId = value;
        }
    }


    public bool Valid
    {
        get
        {
            return (_valid);
        }
        set
        {
            _valid = value;
        }
    }
}

namespace RPM2_ViewModel
{
    /// <summary>
    /// Its Id range checks rely on bRule without a null check, so bRule must be set before they are
    /// called.
    /// </summary>
    [DefaultMember("Item")]
    public class StatusMessageOptionViewModel : ErrorModelBase
    {
        private bool _inComplete;
        private int _order;
        private string _alpha;
        private int _id;
        private bool _isStatus;
        /// <summary>
        /// Bounds handed to bRule.ValidateUnitId for both status and message IDs.
        /// </summary>
        private static ushort ID_MIN = 1;
        private static ushort ID_MAX = 247;
        private unsafe CStatusMessage* pStatusMsg;
        private StatusMessageItemModel _currentStatusMessageItemModel;

        #region Constructors

        public StatusMessageOptionViewModel(StatusMessageItemModel statusMessageItem)
            : base(statusMessageItem)
        {
            var success = false;
            try
            {
                _currentStatusMessageItemModel = statusMessageItem;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Creates a new item in the option's Status collection. Unlike the feature-specific view
        /// model, it clears the item's personality model reference instead of copying the option's.
        /// </summary>
        public StatusMessageOptionViewModel()
        {
            var wasSuccessful = false;
            try
            {
                var statusMessageOption = CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.STATUS_MESSAGE_OPTIONS_VIEW_MODEL);

                if (statusMessageOption == null)
                {
                    wasSuccessful = true;
                    return;
                }

                var statusMessageItem = CurrentPersonalityModel.AddCollections<StatusMessageItemModel>(statusMessageOption, statusMessageOption.Status) as StatusMessageItemModel;
                _currentStatusMessageItemModel = statusMessageItem;
                statusMessageItem.CurrentPersonalityModel = null;
                CurrentElement = _currentStatusMessageItemModel;
                wasSuccessful = true;
            }
            finally
            {
                if (!wasSuccessful) base.Dispose(true);
            }
        }

        #endregion

        #region Cleanup

        private void Cleanup()
        {
        }

        #endregion

        #region Error Panel Methods


        /// <summary>
        /// ChildGuid and ErrChildObject are first cleared and then set again, so their final values
        /// point to this row (Guid and this). Element and Name are fixed text, and Field, Detail,
        /// ControlName and RadioType are emptied.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
               
                _errorPanelFields.Element = "Status/Message Options";
                _errorPanelFields.Name = "Status/Message Options";
 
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
         #endregion

        #region properties

        /// <summary>
        /// Derived from _errors on every read; unlike the feature-specific view model, it publishes
        /// nothing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                _inComplete = (_errors != null && _errors.Count > 0) ? true : false;
                return _inComplete;
            }
        }

        public string Alpha
        {
            get
            {
                var alpha = CurrentStatusMessageItemModel.Alpha;
                _alpha = alpha;
                return alpha;
            }
            // Input is upper-cased, so "ab1" is stored as "AB1". A null is kept as null in _alpha
            // but written to the model as an empty string, and InComplete is re-announced after
            // each write.
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }
                _alpha = value;
                CurrentStatusMessageItemModel.Alpha = value != null ? value : "";
                RaisePropertyChanged("Alpha");
                RaisePropertyChanged("InComplete");
            }

        }

        public int Id
        {
            get
            {
                var id = CurrentStatusMessageItemModel.Id;
                _id = id;
                return id;
            }
            // No range or duplicate check happens here; callers run ErrorValidationForStatusId or
            // RaiseForStatusId separately. InComplete is announced through NotifyOfPropertyChange
            // rather than RaisePropertyChanged.
            set
            {
                _id = value;
                CurrentStatusMessageItemModel.Id = value;
                RaisePropertyChanged("Id");
                NotifyOfPropertyChange("InComplete");
            }
        }

        [CompareProperty("Status #", 1, false, "", "", false)]
        public int Order
        {
            get
            {
                int order = Convert.ToInt32(CurrentStatusMessageItemModel.Order);
                _order = order;
                return order;
            }
            // The model keeps the order as decimal text (3 becomes "3"), and the getter converts
            // it back with Convert.ToInt32.
            set
            {
                _order = value;
                CurrentStatusMessageItemModel.Order = Convert.ToString(value);
                RaisePropertyChanged("Order");
            }
        }
        public bool IsStatus
        {
            get
            {
                bool isStatus = CurrentStatusMessageItemModel.IsStatus;
                _isStatus = isStatus;
                return isStatus;
            }
            // Writes through to the model without raising a change notification.
            set
            {
                _isStatus = value;
                CurrentStatusMessageItemModel.IsStatus = value;
            }
        }
        #endregion

       

        /// <summary>
        /// Returns false and records an "Id" error labelled "Status ID" in "StatusGrid" when
        /// ValidateUnitId rejects the value. The caller's flag is passed by reference through the
        /// pointer, so SetDataError can update it and hasError must point to valid memory.
        /// </summary>
        public unsafe bool ErrorValidationForStatusId(Int32 ErrunitId, bool* hasError)
        {
            bool value = true;
           

            if (!this.bRule.ValidateUnitId(ErrunitId, ID_MIN, ID_MAX ))
            {
                SetDataError("Id", String.Format(Translate.Translate("StatusIdToolTip").ToString()), "Status ID", "StatusGrid", ref *hasError);
                value = false;
            }
            return value;
       
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsStatusIdPresent;
        protected virtual void raise_IsStatusIdPresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            // The handler is copied to a local before the null check, so a handler removed between
            // the check and the call cannot cause a null invocation.
            var handler = IsStatusIdPresent;
            if (handler != null) { handler(sender, e); }
        }

        /// <summary>
        /// Publishes with isStatus true and returns Valid as it stands after Publish returns, which
        /// is false unless a subscriber set it.
        /// </summary>
        public bool RaiseForStatusId(Int32 value)
        {

            var _ValidateSubGroup = new ValidateSubGroupOfMGEventArgs(value);
            var args = new EventStatusMessageOptions(this, _ValidateSubGroup, true);
            this._eventAggregator.Publish(args);

            return _ValidateSubGroup.Valid;
        }

        /// <summary>
        /// Marks this row's ID as used by another row of its table, or clears that mark once the
        /// other row has moved to another ID.
        /// </summary>
        public void RaiseErrorForStatusID() { SetFieldDataError("Id", RPM2_Utilities.Translator.Translate.Translate("IdDupmsg").ToString()); }
        /// <summary>
        /// The status and message pairs act the same: both set or clear the error on the single
        /// "Id" field with the same "IdDupmsg" text.
        /// </summary>
        public void CheckAndRemoveStatusID() { RemoveDataError("Id"); }
        public void RaiseErrorForMessageID() { SetFieldDataError("Id", RPM2_Utilities.Translator.Translate.Translate("IdDupmsg").ToString()); }
        public void CheckAndRemoveMessageID() { RemoveDataError("Id"); }

        /// <summary>
        /// Same check as for status IDs, but labelled "Message ID" in "MessageGrid"; the result
        /// only reaches the caller through *hasError.
        /// </summary>
        public unsafe void ErrorValidationForMessageId(Int32 ErrunitId, bool* hasError)
        {

            if (!this.bRule.ValidateUnitId(ErrunitId, ID_MIN, ID_MAX))
            {
                SetDataError("Id", String.Format(Translate.Translate("StatusIdToolTip").ToString()), "Message ID", "MessageGrid", ref *hasError);
            }
           
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsMessageIdPresent;
        protected virtual void raise_IsMessageIdPresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            var handler = IsMessageIdPresent;
            if (handler != null) { handler(sender, e); }
        }
        /// <summary>
        /// The false flag marks the published ID as a message ID rather than a status ID.
        /// </summary>
        public bool RaiseForMessageId(Int32 value)
        {

            var _ValidateSubGroup = new ValidateSubGroupOfMGEventArgs(value);
            var args = new EventStatusMessageOptions(this, _ValidateSubGroup, false);
            this._eventAggregator.Publish(args);

            return _ValidateSubGroup.Valid;
        }

        /// <summary>
        /// Getter only; every pass-through property reads the item through it, so it must be set
        /// before they are used.
        /// </summary>
        public StatusMessageItemModel CurrentStatusMessageItemModel
        {
            get { return _currentStatusMessageItemModel; }
        }

        #region Methods

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }        
        #endregion

        #region IDisposable Pattern
        /// <summary>
        /// Cleanup is empty, so disposing with true only forwards to the base class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    Cleanup();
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
        #endregion
        
    }

    /// <summary>
    /// Message sent by RaiseForStatusId and RaiseForMessageId. KeyNameList returns the sending row,
    /// and ValidateSubGroup is the same args object the sender reads Valid from after publishing.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EventStatusMessageOptions
    {
        private StatusMessageOptionViewModel _statusMessageOptionViewModel;
        private ValidateSubGroupOfMGEventArgs _ValidateSubGroup;
        private bool _isStatus;

        public EventStatusMessageOptions(StatusMessageOptionViewModel statusMessageOptionViewModel, ValidateSubGroupOfMGEventArgs validateSubGroup, bool isStatus)
        {
            _statusMessageOptionViewModel = statusMessageOptionViewModel;
            _ValidateSubGroup = validateSubGroup;
            _isStatus = isStatus;
        }

        public StatusMessageOptionViewModel KeyNameList
        {
            get
            {
                return (_statusMessageOptionViewModel);
            }
        }

        public ValidateSubGroupOfMGEventArgs ValidateSubGroup
        {
            get
            {
                return (_ValidateSubGroup);
            }
        }

        public bool IsStatus
        {
            get
            {
                return (_isStatus);
            }
        }
    }

}
