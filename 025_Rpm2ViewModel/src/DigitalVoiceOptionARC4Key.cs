/*
 * Wraps one ARC4 key row of the Digital Voice options. Each write to the number, ID or key value
 * goes through to a DigitalVoiceARC4KeysModel and raises change notifications, including
 * InComplete. There are three constructors: one wraps an existing model, one makes a grid-bound
 * row that subscribes to the current personality's event aggregator, and one adds a new row to the
 * option model's ARC4Keys collection. Checks for missing or repeated values go out as
 * DigitalVoiceARC4KeyAggregator messages, and the answer is read from the args. SaveKey normalises
 * and pads the key value, and restores the last saved values when the entry is rejected.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class DigitalVoiceOptionARC4Key : ErrorModelBase
    {
        /// <summary>
        /// Wraps an existing key model and passes it to the base class. This row has no aggregator,
        /// so ReleaseSubscriptions does nothing for it.
        /// </summary>
        public DigitalVoiceOptionARC4Key(DigitalVoiceARC4KeysModel arc4KeysModel)
            : base(arc4KeysModel)
        {
            try
            {
                this._currentDigitalVoiceARC4KeysModel = arc4KeysModel;
            }
            catch
            {
                // Any failure disposes the half-built object before rethrowing, so the base
                // releases what it already holds.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a grid-bound row that joins the current personality view model's aggregator. Only
        /// rows built this way can call RaiseForKeynum and RaiseForKeyID.
        /// </summary>
        public DigitalVoiceOptionARC4Key(string GridName)
        {
            try
            {
                IRPMEventAggregator current = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator = current;
                current.Subscribe(this);
                this._gridName = GridName;
                // Runs after subscribing, so if this throws, Dispose(true) goes through
                // ReleaseSubscriptions and unsubscribes again.
                this.SetDefaultErrorFields();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates or fetches the Digital Voice option model and appends a new ARC4 key entry to
        /// its ARC4Keys collection. If CreateOption returns null, the key model is never set.
        /// </summary>
        public DigitalVoiceOptionARC4Key()
        {
            try
            {
                DigitalVoiceOptionsModel model = CurrentPersonalityModel.CreateOption<DigitalVoiceOptionsModel>(ViewModelEnum.DigitalVoice);
                if (model != null)
                {
                    DigitalVoiceARC4KeysModel model2 = CurrentPersonalityModel.AddCollections<DigitalVoiceARC4KeysModel>(model, model.ARC4Keys) as DigitalVoiceARC4KeysModel;
                    this._currentDigitalVoiceARC4KeysModel = model2;
                    // Detaches the new entry from the personality model before it becomes the
                    // base's CurrentElement.
                    model2.CurrentPersonalityModel = null;
                    base.CurrentElement = this._currentDigitalVoiceARC4KeysModel;
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Runs only for rows that hold an aggregator. While still subscribed, it publishes a final
        /// request with the value "99" for both number and ID, then unsubscribes.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            if (this._eventAggregator == null)
            {
                return;
            }
            this.RaiseForKeynum("99");
            this.RaiseForKeyID("99");
            this._eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// The two paired writes end with ChildGuid set to this row's Guid and ErrChildObject set
        /// to this row. The error panel then points back at this key.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "Digital Voice Options";
            this._errorPanelFields.Name = "Digital Voice Options";
            this._errorPanelFields.Guid = base.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrChildObject = null;
            this._errorPanelFields.ChildGuid = base.Guid;
            this._errorPanelFields.ErrChildObject = this;
            this._errorPanelFields.Field = "";
            this._errorPanelFields.Detail = "";
            this._errorPanelFields.ControlName = "";
            this._errorPanelFields.RadioType = "";
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsKeynumPresent
        {
            // The synchronized accessors lock on this instance, so concurrent subscribers are
            // combined without losing each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._isKeynumPresent = (EventHandler<ValidateSubGroupOfMGEventArgs>)Delegate.Combine(this._isKeynumPresent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._isKeynumPresent = (EventHandler<ValidateSubGroupOfMGEventArgs>)Delegate.Remove(this._isKeynumPresent, value); }
        }

        [SpecialName]
        protected virtual void raise_IsKeynumPresent(object value0, ValidateSubGroupOfMGEventArgs value1)
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = this._isKeynumPresent;
            if (handler != null)
            {
                handler.Invoke(value0, value1);
            }
        }
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsKeyIDPresent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._isKeyIDPresent = (EventHandler<ValidateSubGroupOfMGEventArgs>)Delegate.Combine(this._isKeyIDPresent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._isKeyIDPresent = (EventHandler<ValidateSubGroupOfMGEventArgs>)Delegate.Remove(this._isKeyIDPresent, value); }
        }

        [SpecialName]
        protected virtual void raise_IsKeyIDPresent(object value0, ValidateSubGroupOfMGEventArgs value1)
        {
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = this._isKeyIDPresent;
            if (handler != null)
            {
                handler.Invoke(value0, value1);
            }
        }

        public string ARC4KeyNumber
        {
            get
            {
                return this._currentDigitalVoiceARC4KeysModel.ARC4KeyNumber;
            }
            set
            {
                // _newValue and _arc4ModifiedField record the last edited field and its value;
                // ModifiedField exposes the field name. InComplete is re-announced because an edit
                // may change the error set.
                this._newValue = value;
                this._arc4ModifiedField = "ARC4KeyNumber";
                this._currentDigitalVoiceARC4KeysModel.ARC4KeyNumber = value;
                base.RaisePropertyChanged("ARC4KeyNumber");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        public string ARC4KeyID
        {
            get
            {
                return this._currentDigitalVoiceARC4KeysModel.ARC4KeyID;
            }
            set
            {
                this._newValue = value;
                this._arc4ModifiedField = "ARC4KeyID";
                this._currentDigitalVoiceARC4KeysModel.ARC4KeyID = value;
                base.RaisePropertyChanged("ARC4KeyID");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// Uppercases the value before storing it, so "ab12" is kept as "AB12". An empty value or
        /// "0" counts as no key and clears the masked display; any other value sets the display
        /// field.
        /// </summary>
        public string ARC4KeyValue
        {
            get
            {
                return this._currentDigitalVoiceARC4KeysModel.ARC4KeyValue;
            }
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }
                this._newValue = value;
                if (!string.IsNullOrEmpty(value) && (this._newValue != "0"))
                {
                    this._arc4KeyValueForDisplay = "**********";
                }
                else
                {
                    this._arc4KeyValueForDisplay = "";
                }
                this._arc4ModifiedField = "ARC4KeyValue";
                this._currentDigitalVoiceARC4KeysModel.ARC4KeyValue = value;
                base.RaisePropertyChanged("ARC4KeyValue");
                base.NotifyOfPropertyChange("ARC4KeyValueForDisplay");
                base.NotifyOfPropertyChange("InComplete");
            }
        }

        /// <summary>
        /// The getter ignores the backing field and derives the mask from the stored model value
        /// each time. The setter writes the backing field, which SaveKey tests to decide whether to
        /// pad.
        /// </summary>
        public string ARC4KeyValueForDisplay
        {
            get
            {
                if (!string.IsNullOrEmpty(this._currentDigitalVoiceARC4KeysModel.ARC4KeyValue) && (this._currentDigitalVoiceARC4KeysModel.ARC4KeyValue != "0"))
                {
                    return "****************";
                }
                return string.Empty;
            }
            set
            {
                this._arc4KeyValueForDisplay = value;
                base.RaisePropertyChanged("ARC4KeyValueForDisplay");
            }
        }

        /// <summary>
        /// True while the base's _errors collection holds any entry. Each read also caches the
        /// answer in _inComplete.
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int hasErrors;
                if ((this._errors != null) && (this._errors.Count > 0))
                {
                    hasErrors = 1;
                }
                else
                {
                    hasErrors = 0;
                }
                this._inComplete = hasErrors != 0;
                return (hasErrors != 0);
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string ModifiedField
        {
            get
            {
                return this._arc4ModifiedField;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isValid;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isValid = value;
            }
        }

        public string Order
        {
            get
            {
                return this.CurrentDigitalVoiceARC4KeysModel.Order;
            }
            set
            {
                this.CurrentDigitalVoiceARC4KeysModel.Order = value;
                base.RaisePropertyChanged("Order");
            }
        }

        /// <summary>
        /// Re-assigns number and ID so their setters raise notifications again, then clears the key
        /// value through its setter, which empties the masked display. It then re-announces the
        /// enable states of the save and enter controls.
        /// </summary>
        public void EnterKey()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "DigitalVoiceOptionARC4Key", PersonalityDistributor._currentPersViewModel.Name, "EnterKey()");
            this.ARC4KeyNumber = this.ARC4KeyNumber;
            this.ARC4KeyID = this.ARC4KeyID;
            this.ARC4KeyValue = string.Empty;
            base.NotifyOfPropertyChange("EnableSaveAndKeyValues");
            base.NotifyOfPropertyChange("EnableEnterKey");
            Logger.TraceExitMethod(Logger.ScreenType.None, "DigitalVoiceOptionARC4Key", PersonalityDistributor._currentPersViewModel.Name, "EnterKey()");
        }

        /// <summary>
        /// Empty number or ID becomes "0". A row whose display field is set gets its key value
        /// rebuilt to exactly 16 characters. The row is accepted when both numbers parse to zero or
        /// more and a key value remains; otherwise the last accepted values are put back.
        /// </summary>
        public void SaveKey()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "DigitalVoiceOptionARC4Key", PersonalityDistributor._currentPersViewModel.Name, "SaveKey()");
            if (string.IsNullOrEmpty(this.ARC4KeyNumber))
            {
                this.ARC4KeyNumber = "0";
            }
            if (string.IsNullOrEmpty(this.ARC4KeyID))
            {
                this.ARC4KeyID = "0";
            }
            this.keysSaved = false;
            // Padding runs only when the display field is non-empty, that is, after a real key was
            // typed or a previous save. A value of "0" or empty skips it.
            if (!string.IsNullOrEmpty(this._arc4KeyValueForDisplay))
            {
                int remaining;
                char[] keyChars = this.ARC4KeyValue.ToCharArray();
                int sourceIndex = 0;
                // Clearing goes through the setter, which resets _arc4KeyValueForDisplay to empty;
                // keyChars was copied first so the padding source survives.
                this.ARC4KeyValue = "";
                // Right after clearing, the length is 0, so remaining starts at 16. "ABC" becomes
                // "ABCABCABCABCABCA", and a 20-character key keeps only its first 16 characters.
                if (this.ARC4KeyValue.Length < 0x10)
                {
                    remaining = 0x10 - this.ARC4KeyValue.Length;
                    do
                    {
                        // Wraps back to the first key character when the source runs out, so a
                        // short key is repeated until 16 characters are written.
                        if (keyChars.Length == sourceIndex)
                        {
                            sourceIndex = 0;
                        }
                        char ch = keyChars[sourceIndex];
                        sourceIndex++;
                        this.ARC4KeyValue = this.ARC4KeyValue + ch;
                        remaining--;
                    }
                    while (remaining > 0);
                }
            }
            if ((((Convert.ToDouble(this.ARC4KeyNumber) >= 0.0) && (Convert.ToDouble(this.ARC4KeyID) >= 0.0)) && (this.ARC4KeyValue != "")))
            {
                this.keysSaved = true;
                // Assigning "0" to itself only re-runs the setter, which re-raises the change
                // notifications.
                if (this.ARC4KeyNumber == "0")
                {
                    this.ARC4KeyNumber = "0";
                }
                if (this.ARC4KeyID == "0")
                {
                    this.ARC4KeyID = "0";
                }
                // Records the accepted number, ID and padded value. These are restored if a later
                // save is rejected.
                this._arc4KeyValueForDisplay = "****************";
                this._keyNumberToRevert = this.ARC4KeyNumber;
                this._keyIDToRevert = this.ARC4KeyID;
                this._keyValueToRevert = this.ARC4KeyValue;
            }
            // Before any accepted save, the revert fields are still null, so a rejected first save
            // writes nulls back into the model.
            if (!this.keysSaved)
            {
                this.ARC4KeyNumber = this._keyNumberToRevert;
                this.ARC4KeyID = this._keyIDToRevert;
                this.ARC4KeyValue = this._keyValueToRevert;
                this._arc4KeyValueForDisplay = "****************";
            }
            // Re-assigns both fields so their setters announce them, and InComplete, after every
            // path through the method.
            this.ARC4KeyNumber = this.ARC4KeyNumber;
            this.ARC4KeyID = this.ARC4KeyID;
            base.NotifyOfPropertyChange("ARC4KeyValue");
            base.NotifyOfPropertyChange("ARC4KeyValueForDisplay");
            Logger.TraceExitMethod(Logger.ScreenType.None, "DigitalVoiceOptionARC4Key", PersonalityDistributor._currentPersViewModel.Name, "SaveKey()");
        }

        /// <summary>Marks this key's number or ID as missing or repeated in another row.</summary>
        public void RaiseMissingErrorForkeynum() { SetFieldDataError("ARC4KeyNumber", RPM2_Utilities.Translator.Translate.Translate("ARC4KeyNumberMissingMsg").ToString()); }
        /// <summary>
        /// Writes the translated message as the error for that field, through the base's per-field
        /// error store.
        /// </summary>
        public void RaiseDupErrorForkeynum() { SetFieldDataError("ARC4KeyNumber", RPM2_Utilities.Translator.Translate.Translate("ARC4KeyNumberDupmsg").ToString()); }
        public void RaiseMissingErrorForkeyid() { SetFieldDataError("ARC4KeyID", RPM2_Utilities.Translator.Translate.Translate("ARC4KeyIDMissingMsg").ToString()); }
        public void RaiseDupErrorForkeyid() { SetFieldDataError("ARC4KeyID", RPM2_Utilities.Translator.Translate.Translate("ARC4KeyIDDupmsg").ToString()); }
        /// <summary>Clears this key's repeated-number or repeated-ID mark once no other row holds that value.</summary>
        public void ClearDupErrorForkeynum() { if (GetFieldDataError("ARC4KeyNumber") == RPM2_Utilities.Translator.Translate.Translate("ARC4KeyNumberDupmsg").ToString()) SetFieldDataError("ARC4KeyNumber", null); }
        /// <summary>
        /// Clears the error only when it is exactly the translated duplicate message. A "missing"
        /// error on the same field is left in place.
        /// </summary>
        public void ClearDupErrorForkeyid() { if (GetFieldDataError("ARC4KeyID") == RPM2_Utilities.Translator.Translate.Translate("ARC4KeyIDDupmsg").ToString()) SetFieldDataError("ARC4KeyID", null); }

        /// <summary>
        /// The result is whatever Valid holds once Publish returns, so a subscriber must set it
        /// during Publish for it to count. This needs the aggregator set by the grid-name
        /// constructor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RaiseForKeynum(string value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "DigitalVoice", "RaiseForKeynum(String^ value)");
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            this._eventAggregator.Publish(new DigitalVoiceARC4KeyAggregator("KeyNum", this, args));
            Logger.TraceExitMethod(Logger.ScreenType.None, "DigitalVoice", "RaiseForKeynum(String^ value)");
            return args.Valid;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RaiseForKeyID(string value)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.None, "DigitalVoice", "RaiseForKeyID(String^ value)");
            ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(value);
            this._eventAggregator.Publish(new DigitalVoiceARC4KeyAggregator("KeyID", this, args));
            Logger.TraceExitMethod(Logger.ScreenType.None, "DigitalVoice", "RaiseForKeyID(String^ value)");
            return args.Valid;
        }


        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public bool IsEnabledGrid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._isEnabledGrid;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._isEnabledGrid = value;
            }
        }

        public DigitalVoiceARC4KeysModel CurrentDigitalVoiceARC4KeysModel
        {
            get
            {
                return this._currentDigitalVoiceARC4KeysModel;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Replaces any earlier list for the ARC4KeyValue entry with one naming both ARC4KeyValue
        /// and ARC4KeyValueForDisplay.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            this._dataErrors["ARC4KeyValue"] = new List<string>();
            string str = "ARC4KeyValue";
            this._dataErrors["ARC4KeyValue"].Add(str);
            this._dataErrors["ARC4KeyValue"].Add("ARC4KeyValueForDisplay");
        }

        /// <summary>
        /// On explicit disposal the subscriptions are released first. The finally block makes sure
        /// the base is still disposed even if the final publish throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseSubscriptions();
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

        private EventHandler<ValidateSubGroupOfMGEventArgs> _isKeynumPresent;
        private EventHandler<ValidateSubGroupOfMGEventArgs> _isKeyIDPresent;
        /// <summary>
        /// The last value written through one of the three key setters.
        /// </summary>
        public string _newValue;

        private bool _inComplete;
        private int _order;
        private string _gridName;
        /// <summary>
        /// Set by SaveKey when the entry is accepted, and reset at the start of each call.
        /// </summary>
        private bool keysSaved;
        private string _keyNumberToRevert;
        private string _keyIDToRevert;
        private string _keyValueToRevert;
        /// <summary>
        /// Used by SaveKey to decide on padding. It is set by the key value setter, SaveKey and the
        /// display setter, not by the display getter.
        /// </summary>
        private string _arc4KeyValueForDisplay;
        private string _arc4ModifiedField;
        private bool _isValid;
        private bool _isEnabledGrid;
        private string _Order;
        private DigitalVoiceARC4KeysModel _currentDigitalVoiceARC4KeysModel;
    }
}
