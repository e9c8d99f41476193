/*
 * Presents one entry of a key-names list to the UI. Order, KeyName and KeyNumber are forwarded to
 * a KeyNameListItemsModel that holds them as strings, and input is normalized on the way in. An
 * instance gets its model in one of three ways: wrapping a given model, copying another view
 * model's model, aggregator and error-panel state, or creating a new list option and item through
 * CurrentPersonalityModel. Duplicate checks go out through the event aggregator as an
 * EventKeyNameListOption, and the answer comes back in the Valid flag of the shared arguments
 * object. Disposing unsubscribes from that aggregator before the base class is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Cmn = RPM2_Utilities.CommonFunctionalities;
namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class KeyNamesListOptionViewModel : ErrorModelBase
    {
        #region Constructor
        public KeyNamesListOptionViewModel(KeyNameListItemsModel model)
            : base(model)
        {
            // If storing the model throws, the base part built by base(model) is disposed before
            // the exception is rethrown.
            try
            {
                _currentKeyNameListItemModel = model;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public KeyNamesListOptionViewModel(KeyNamesListOptionViewModel curKeyNameListOptionsVM)
            : base(curKeyNameListOptionsVM)
        {
            try
            {
                // Copies the references, so both view models share the same aggregator and edit
                // the same KeyNameListItemsModel.
                this._eventAggregator = curKeyNameListOptionsVM._eventAggregator;
                _order = curKeyNameListOptionsVM._order;
                _inComplete = curKeyNameListOptionsVM._inComplete;
                _currentKeyNameListItemModel = curKeyNameListOptionsVM._currentKeyNameListItemModel;
                // SetDefaultErrorFields must run first: it resets AdditionalErrorString, which the
                // next line overwrites with the source's text, and it points the error panel at
                // this instance's Guid.
                SetDefaultErrorFields();
                _errorPanelFields.AdditionalErrorString = curKeyNameListOptionsVM._errorPanelFields.AdditionalErrorString;
                CopyErrorFromChild(curKeyNameListOptionsVM._errorPanelFields.Guid, curKeyNameListOptionsVM._guid, curKeyNameListOptionsVM._errorPanelFields.Guid, Guid, curKeyNameListOptionsVM._errorPanelFields.ErrObject, this);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Unlike the other constructors, failures here are logged and shown in a message box, not
        /// rethrown, so the instance is still created but may have no current model.
        /// </summary>
        public KeyNamesListOptionViewModel()
        {
            try
            {
                KeyNameListOptionsModel keyNamesListOptions = CurrentPersonalityModel.CreateOption<KeyNameListOptionsModel>(ViewModelEnum.KEYNAMESLIST);
                // A null option skips item creation, leaving the model and CurrentElement unset.
                if (null != keyNamesListOptions)
                {
                    KeyNameListItemsModel keyNameListItemModel = CurrentPersonalityModel.AddCollections<KeyNameListItemsModel>(keyNamesListOptions, keyNamesListOptions.KeyNamesListOptionsList) as KeyNameListItemsModel;
                    _currentKeyNameListItemModel = keyNameListItemModel;
                    keyNameListItemModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentKeyNameListItemModel;
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.DATAVIEW, "KeyNamesListOptionViewModel", "KeyNamesListOptionViewModel()", e.Message, e.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.DATAVIEW, "KeyNamesListOptionViewModel", "KeyNamesListOptionViewModel()");
                RPMMessageBox.Show(e.Message);
            }
        }
        #endregion
        #region Properties
        private int _order;
        public int Order
        {
            get
            {
                // The model keeps Order as a string and Convert.ToInt32 turns it back, giving 0
                // for null and throwing for text that is not a number.
                return Convert.ToInt32(CurrentKeyNameListItemModel.Order);
            }
            set
            {
                int val = value;
                CurrentKeyNameListItemModel.Order = val.ToString();
                NotifyOfPropertyChange("Order");
            }
        }

        public string KeyName
        {
            get
            {
                return this.CurrentKeyNameListItemModel.KeyName;
            }
            set
            {
                string keyName;
                // Null is stored as an empty string and anything else in upper case, e.g. "alpha1"
                // becomes "ALPHA1"; InComplete is raised as well so bindings re-read it after the
                // key changes.
                if (value == null)
                {
                    keyName = "";
                }
                else
                {
                    keyName = value.ToUpper();
                }
                this.CurrentKeyNameListItemModel.KeyName = keyName;
                RaisePropertyChanged("KeyName");
                RaisePropertyChanged("InComplete");
            }
        }

        public string KeyNumber
        {
            get
            {
                return this.CurrentKeyNameListItemModel.KeyNumber;
            }
            set
            {
                // Only non-empty values of at most five characters are parsed, and the round trip
                // through uint drops leading zeros, so "00042" is stored as "42". Text that is not
                // digits, such as "4a", makes Convert.ToUInt32 throw out of the setter, while
                // null, empty or longer text is stored unchanged.
                if (value != "" && value != null && (value.Length <= 5))
                {
                    uint valueToUnit = Convert.ToUInt32(value);
                    CurrentKeyNameListItemModel.KeyNumber = valueToUnit.ToString();
                }
                else
                {
                    CurrentKeyNameListItemModel.KeyNumber = value;
                }
                RaisePropertyChanged("KeyNumber");
                RaisePropertyChanged("InComplete");
            }
        }

        private bool _inComplete;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Incomplete means the base class's error collection holds at least one entry; the
                // result is also cached in _inComplete, which the copy constructor reads.
                if (null != _errors && _errors.Count > 0)
                {
                    _inComplete = true;
                    return true;
                }
                _inComplete = false;
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                // true for both bc and portable
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt16(Radios.PORTABLERADIO))
                    && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt16(Radios.KENWOODTYPERADIO))
                    && (!Cmn.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion Properties

        #region Methods

        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Key Names List Options";
            _errorPanelFields.Name = "Key Names List Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.AdditionalErrorString = " for Key Names List #";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ErrObject = this;
        }

        void _keyNameListPersonality_ViewModelDeactivateEvent()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public KeyNameListItemsModel CurrentKeyNameListItemModel
        {
            get { return _currentKeyNameListItemModel; }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsKeyNamePresent;

        protected virtual void raise_IsKeyNamePresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot lead to a null invocation.
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = this.IsKeyNamePresent;
            if (null != handler)
            {
                handler(sender, e);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsKeyNumberPresent;

        protected virtual void raise_IsKeyNumberPresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = this.IsKeyNumberPresent;
            if (null != handler)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Wraps the key in a new args object, publishes it and returns that object's Valid flag,
        /// so the answer is whatever subscribers wrote into it before Publish returned.
        /// </summary>
        public bool RaiseKeyNameDuplicate(string key)
        {
            ValidateSubGroupOfMGEventArgs validateSubGroup = new ValidateSubGroupOfMGEventArgs(key);
            this._eventAggregator.Publish(new EventKeyNameListOption(this, validateSubGroup, true));
            return validateSubGroup.Valid;
        }

        /// <summary>
        /// Same as RaiseKeyNameDuplicate but with IsName false, which tells receivers to check the
        /// key number instead of the name.
        /// </summary>
        public bool RaiseKeyNumberDuplicate(string keyNumber)
        {
            ValidateSubGroupOfMGEventArgs validateSubGroup = new ValidateSubGroupOfMGEventArgs(keyNumber);
            this._eventAggregator.Publish(new EventKeyNameListOption(this, validateSubGroup, false));
            return validateSubGroup.Valid;
        }
        #endregion Methods
        #region Fields

        KeyNameListItemsModel _currentKeyNameListItemModel;
        #endregion

        #region Dispose
        /// <summary>
        /// Unsubscribing runs in try with base disposal in finally, so the base is disposed even if
        /// Unsubscribe throws; the non-disposing path leaves the aggregator alone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _keyNameListPersonality_ViewModelDeactivateEvent();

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
    /// Message sent through the event aggregator for duplicate checks, carrying the asking view
    /// model, the args whose Valid flag is read back, and IsName choosing name (true) or number
    /// (false).
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class EventKeyNameListOption
    {
        #region Constructor

        public EventKeyNameListOption(KeyNamesListOptionViewModel keyNameList, ValidateSubGroupOfMGEventArgs validateSubGroup, bool isName)
        {
            _keyNameList = keyNameList;
            _ValidateSubGroup = validateSubGroup;
            _isName = isName;
        }

        #endregion
        #region Properties

        private KeyNamesListOptionViewModel _keyNameList;
        public KeyNamesListOptionViewModel KeyNameList
        {
            get { return _keyNameList; }
        }

        private ValidateSubGroupOfMGEventArgs _ValidateSubGroup;
        public ValidateSubGroupOfMGEventArgs ValidateSubGroup
        {
            get { return _ValidateSubGroup;}
        }

        private bool _isName;
        public bool IsName
        {
            get { return _isName; }
        }
        #endregion
    }
}
