/*
 * Wraps one user alias entry (a UserAliasModel) of an alias list for editing: Name, UnitId and
 * LongName read from and write to the model, and when a parent AliasList is set, each change must
 * first pass its IsGlobalListModified check. Instances come from one of three constructors. One
 * wraps an existing model. One copies another alias under a new name holder, wires name-uniqueness
 * checks to the parent list and carries its errors over. The parameterless one adds a fresh item
 * to the parent's list model. Error-count changes run CheckInComplete, which publishes this object
 * on the event aggregator when the incomplete state flips. Handle receives NameHolder messages
 * through the same aggregator, and Dispose undoes that subscription.
 */
using System;
using System.Reflection;
using Caliburn.Micro;
using System.ComponentModel;


using Jalvelin.PersonalityComparer.ModelComparer;

using Logger = RPM2_Utilities.Logger;
using ScreenType = RPM2_Utilities.Logger.ScreenType;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Marks Item as the default member name reported to reflection, for example to InvokeMember
    /// with an empty name.
    /// </summary>
    [DefaultMember("Item")]
    public class UserAlias : GlobalModelBase, IHandle<NameHolder>
    {
        /// <summary>
        /// Identifies the owning list by name, guid and object. It fills the error panel fields,
        /// and Handle uses it to match incoming messages.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        /// <summary>
        /// _inComplete is the last incomplete state that was published; CheckInComplete compares it
        /// with the live error count and publishes only on a change.
        /// </summary>
        private bool _inComplete, _unitIdIsDuplicate;
        private string _userAliasName;
        /// <summary>
        /// Mirror of the model's unit id, refreshed on every UnitId read and copied by the copy
        /// constructor and UpdateUserAlias.
        /// </summary>
        private int _unitId;
        public int _prevUnitId;
        private string _longName;
        private bool _isLongNameError;
        private static int UNIT_ID_MIN = 1;
        private static int UNIT_ID_MAX = 9999999;
        public bool _unitIDHavErr;
        /// <summary>
        /// Result of the last ValidateDuplicateUnitID run: true only when no handler reports the id
        /// as present and the model has no UnitId property error.
        /// </summary>
        private bool _isUnitIdInfoEnabled;
        private bool _isEditable;
        /// <summary>
        /// Set only by the constructors; every property below reads through it, so it must be
        /// non-null before they are used.
        /// </summary>
        private UserAliasModel _currentUserAliasModel;


        /// <summary>
        /// Subscribers set Valid on the shared args, and RaiseIsNameUnique returns whatever value
        /// remains after all of them have run.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;
        /// <summary>
        /// Raised by RaiseForUnitId with the candidate id; subscribers report through args.Valid.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsUnitIdPresent;

        /// <summary>
        /// Wraps an existing model, starting it as incomplete and editable; it does not subscribe
        /// to any events or set a name holder.
        /// </summary>
        public UserAlias(UserAliasModel userAlias)
            : base(userAlias)
        {
            // The completed flag is set only as the last step, so if anything throws first, the
            // finally block disposes the base before the exception propagates.
            bool completed = false;
            try
            {
                _currentUserAliasModel = userAlias;
                _inComplete = true;
                _isEditable = true;
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }
        public UserAlias(UserAlias copyUserAlias, NameHolder nameHolder, string newName)
            :base(copyUserAlias)
        {
            bool completed = false;
            try
            {
                Logger.TraceEnterMethod(ScreenType.Model, "UserAlias", "UserAlias(const UserAlias^ copyUserAlias, NameHolder^ nameHolder, String^ newName)");
                _inComplete = copyUserAlias._inComplete;
                // Takes the aggregator from the current personality view model, so that view model
                // must exist when copying.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _nameHolder = nameHolder;
                _userAliasName = newName;
                _longName = copyUserAlias._longName;
                _unitId = copyUserAlias._unitId;
                _isEditable = copyUserAlias._isEditable;
                if (nameHolder != null)
                {
                    // Only an AliasList owner gets the uniqueness check wired; with any other
                    // owner, IsNameUnique has no handlers.
                    AliasList parent = nameHolder.@object as AliasList;
                    if (parent != null)
                    {
                        IsNameUnique += new EventHandler<ValidStringEventArgs>(parent.Alias_IsNameUnique);
                    }
                }
                // Must run before the next line, because it resets AdditionalErrorString to the
                // translated default, which the source's value then overwrites.
                SetDefaultErrorFields();
                _errorPanelFields._additionalErrorString = copyUserAlias._errorPanelFields._additionalErrorString;
                // Passes the source's holder and element guids together with the new ones, so that
                // errors recorded against the source are attached to this copy.
                CopyErrorFromChild(copyUserAlias._nameHolder._guid, copyUserAlias._guid, nameHolder._guid, Guid, _nameHolder.@object, this);
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                // Subscribes last, once every field is set, so error-count callbacks and Handle
                // see a fully built object.
                SubscribeEvents();
                Logger.TraceExitMethod(ScreenType.Model, "UserAlias", "UserAlias(const UserAlias^ copyUserAlias, NameHolder^ nameHolder, String^ newName)");
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Builds a new alias row. The parent comes from the current personality view model's
        /// TempNameHolder or, failing that, from the synopsis view model's ObjectHolder. A new
        /// UserAliasModel is then appended to that parent's list model.
        /// </summary>
        public UserAlias()
        {
            bool completed = false;
            try
            {
                Logger.TraceEnterMethod(ScreenType.Model, "UserAlias",  "UserAlias()");
                // Starts with a fresh holder, so _nameHolder is not null even when no temporary
                // holder is supplied.
                _nameHolder = new NameHolder();
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                    {
                        _nameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                    }
                    AliasList parent = _nameHolder.@object as AliasList;
                    if (parent != null && parent.CurrentUserAliasListModel != null)
                    {
                        ParentObject = parent;
                        var model = CurrentPersonalityModel.AddListItem<UserAliasModel>(parent.CurrentUserAliasListModel, false, "");
                        _currentUserAliasModel = model;
                        model.CurrentPersonalityModel = null;
                        CurrentElement = _currentUserAliasModel;
                    }
                }
                else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
                {
                    // Reached only when there is no current personality view model. If neither
                    // source yields an AliasList with a list model, no model is created and
                    // CurrentUserAliasModel stays null.
                    var parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as AliasList;
                    if (parent != null && parent.CurrentUserAliasListModel != null)
                    {
                        ParentObject = parent;
                        var model = CurrentPersonalityModel.AddListItem<UserAliasModel>(parent.CurrentUserAliasListModel, false, "");
                        _currentUserAliasModel = model;
                        model.CurrentPersonalityModel = null;
                        CurrentElement = _currentUserAliasModel;
                    }
                }
                Logger.TraceExitMethod(ScreenType.Model, "UserAlias", "UserAlias()");
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Unsubscribing inside try ensures the base disposal still runs if unsubscribing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    UnSubscribeEvents();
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
        /// <summary>
        /// When the message is equal to the held holder, its instance replaces the held one and its
        /// current name is written into the error panel, so a renamed owner shows its new name.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
        }

       
        #region Methods
        //
        //------------------------------------------------------------------------------
        // SetDefaultErrorFields
        // Creates default error pane fields
        //
        // Parameters:
        //    none
        //    
        // Return Values:
        //    none
        //------------------------------------------------------------------------------
        public void SetDefaultErrorFields()
        {
            // Resets every error panel field; the owner-related fields are filled only when a name
            // holder exists.
            _errorPanelFields.Element = Translate.Translate("UserAliasList").ToString();
            if (_nameHolder != null)
            {
                _errorPanelFields.Name = _nameHolder._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
            }
            _errorPanelFields.ChildGuid = Guid;
            _errorPanelFields.ErrChildObject = this;
            _errorPanelFields.AdditionalErrorString = Translate.Translate("UserAliasAdditionalErrorString").ToString();
            _errorPanelFields.Field = string.Empty;
            _errorPanelFields.Detail = string.Empty;
            _errorPanelFields.ControlName = string.Empty;
            // Requires a current personality view model. RadioType becomes "All" only while its
            // alias grid is on the global page; otherwise it is empty.
            UserAliasListGridViewModel userAliasListVM = PersonalityDistributor._currentPersViewModel.userAliasList;
            if (userAliasListVM != null && userAliasListVM.IsGlobalPage)
            {
                _errorPanelFields.RadioType = "All";
            }
            else
            {
                _errorPanelFields.RadioType = string.Empty;
            }
        }
        public void SubscribeEvents()
        {
            // Removing a new delegate instance later works because delegate equality compares
            // target and method.
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            // Aggregator registration is what routes NameHolder messages to Handle.
            _eventAggregator.Subscribe(this);
        }
        public void UnSubscribeEvents()
        {
            IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _eventAggregator.Unsubscribe(this);
        }
        public bool RaiseIsNameUnique(string value)
        {
            ValidStringEventArgs args = new ValidStringEventArgs(value);
            IsNameUnique?.Invoke(this, args);
            return args.Valid;
        }
        public void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }
        /// <summary>
        /// Example: with _inComplete true and zero errors, the flag becomes false and this object
        /// is published; a second call with zero errors publishes nothing. InComplete is notified
        /// either way.
        /// </summary>
        public void CheckInComplete()
        {
            if (_inComplete != (_errors != null && _errors.Count > 0 ? true : false))
            {
                _inComplete = (_errors != null && _errors.Count > 0 ? true : false);
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }
        /// <summary>
        /// To validate userId which should be unique
        /// </summary>
        public void ValidateDuplicateUnitID()
        {
            // Reading UnitId also refreshes _unitId; the culture-converted text is parsed as a
            // double and the cast truncates toward zero.
            int value = (int)Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(UnitId));
            // A null result from HasPropertyError means the model has no UnitId error; both
            // conditions must hold for the info flag to turn on.
            if (RaiseForUnitId(value) == false && null == CurrentUserAliasModel.HasPropertyError("UnitId"))
            {
                this._isUnitIdInfoEnabled = true;
            }
            else
            {
                this._isUnitIdInfoEnabled = false;
            }
        }
        /// <summary>
        /// Tracing brackets the event raise; the returned value is whatever the IsUnitIdPresent
        /// handlers left in args.Valid.
        /// </summary>
        public bool RaiseForUnitId(int value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "UserAlias", "RaiseForUnitId(int value)");
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            IsUnitIdPresent?.Invoke(this, args);
            Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "UserAlias", "RaiseForUnitId(int value)");
            return args.Valid;
        }
        public void RefreshUnitIdInfo()
        {
            RaisePropertyChanged("IsUnitIdInfoEnabled");
        }
        /// <summary>
        /// Copies the source's backing fields through the target's setters, so the parent check,
        /// upper-casing and duplicate validation apply to the target; either argument that is not a
        /// UserAlias throws InvalidCastException.
        /// </summary>
        public void UpdateUserAlias(object source, object target)
        {
            ((UserAlias)target).UnitId = ((UserAlias)source)._unitId;
            ((UserAlias)target).LongName = ((UserAlias)source)._longName;
        }
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion
        #region Properties

        /// <summary>
        /// get InComplete
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Reports the element's live error state rather than the cached _inComplete field.
            get { return CurrentElement.HasError; }
        }
        /// <summary>
        /// propert for Name
        /// </summary>
        [DefaultValue("")]
        public string Name
        {
            get
            {
                return CurrentUserAliasModel.Name;
            }
            set
            {
                // During an import, error UI updates are switched off here and switched back on
                // after the notifications below.
                if (ImportViewModel.ImportInitiated)
                {
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                }
                if (CurrentUserAliasModel != null)
                {
                    // An empty or null value falls back to the current name, so clearing the field
                    // does not blank the model name.
                    if (string.IsNullOrEmpty(value))
                    {
                        value = CurrentUserAliasModel.Name;
                    }

                    // Test for valid radio index
                    if (ParentObject != null && !(ParentObject as AliasList).IsGlobalListModified(CurrentUserAliasModel.Name, value))
                    {
                        // When the parent rejects the change, the setter leaves the name untouched
                        // and skips every notification.
                        return;
                    }
                    if (!string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value))
                    {
                        // For example, " ab1 " becomes "AB1"; a whitespace-only value fails the
                        // check above, so the model keeps its name.
                        value = value.ToUpper().Trim();
                        CurrentUserAliasModel.Name = value;
                    }
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange("Name");
                }
                else
                {
                    RaisePropertyChanged("Name");
                }
                NotifyOfPropertyChange("InComplete");
                if (ImportViewModel.ImportInitiated)
                {
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                }
            }
        }
        //
        //------------------------------------------------------------------------------
        // UnitId
        // property for User Alias Unit Id
        //
        // Parameters:
        //    none
        //    
        // Return Values:
        //    none
        //------------------------------------------------------------------------------
        public int UnitId
        {
            get
            {
                // Refreshes the mirror field so that copies and UpdateUserAlias see the model's
                // current id.
                int val = CurrentUserAliasModel.UnitId;
                _unitId = val;
                return val;
            }
            set
            {
                // Without a parent the value is always applied. The model is updated before
                // ValidateDuplicateUnitID runs, so notifications go out only after the info flag
                // reflects the new id.
                if (ParentObject == null || ((AliasList)ParentObject).IsGlobalListModified(CurrentUserAliasModel.UnitId, value))
                {
                    _unitId = value;
                    CurrentUserAliasModel.UnitId = value;
                    ValidateDuplicateUnitID();
                    RaisePropertyChanged("UnitId");
                    RaisePropertyChanged("IsUnitIdInfoEnabled");
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }
        //
        //------------------------------------------------------------------------------
        // LongName
        // property for User Alias LongName
        //
        // Parameters:
        //    none
        //    
        // Return Values:
        //    none
        //------------------------------------------------------------------------------
        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return CurrentUserAliasModel.LongName;
            }
            set
            {
                // A null value stores an empty string, and any other value is upper-cased, so
                // "abc" is stored as "ABC" in both the mirror field and the model.
                if (ParentObject == null || ((AliasList)ParentObject).IsGlobalListModified(CurrentUserAliasModel.LongName, value))
                {
                    if (value != null)
                    {
                        value = value.ToUpper();
                    }
                    if (value == null)
                    {
                        _longName = string.Empty;
                        CurrentUserAliasModel.LongName = string.Empty;
                    }
                    else
                    {
                        _longName = value;
                        CurrentUserAliasModel.LongName = value;
                    }
                    RaisePropertyChanged("LongName");
                }
            }
        }
        /// <summary>
        /// Getting and setting the property for IsUnitIdInfoEnabled.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnitIdInfoEnabled
        {
            // The getter recomputes the flag on every read, so a value assigned through the setter
            // lasts only until the next read.
            get { ValidateDuplicateUnitID(); return this._isUnitIdInfoEnabled; }
            set { this._isUnitIdInfoEnabled = value; NotifyOfPropertyChange("IsUnitIdInfoEnabled"); }

        }
        /// <summary>
        /// UserAlias isEditable getter setter implementation.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get { return this._isEditable; }
            set { this._isEditable = value; NotifyOfPropertyChange("IsEditable"); }
        }
        public UserAliasModel CurrentUserAliasModel { get { return _currentUserAliasModel; } }
        #endregion
    }
}
