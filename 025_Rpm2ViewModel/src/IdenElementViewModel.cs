/*
 * Wraps one Default Channel IDEN entry model for editing inside an IDEN set, turning typed input
 * into normalized model strings and feeding the error panel. The three constructors wrap a given
 * model, add a new channel to the set found through PersonalityDistributor, or copy another entry
 * with its errors re-keyed to a new NameHolder; each disposes the base if it fails partway. The
 * setters pass through the parent set's IsGlobalSetModified check and cascade: Order re-applies
 * BaseFrequency, which re-applies TxOffset, as SelectedChannelSpacing also does. Error-count
 * changes reach the Caliburn event aggregator through CheckInComplete, and Dispose fires
 * IsOrderPresent before dropping the subscriptions.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using Microsoft.VisualBasic.CompilerServices;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Yaml.Serialization;
using RPM2_ViewModel;
using ScreenType = RPM2_Utilities.Logger.ScreenType;
using System.Runtime;
using System.Reflection;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Handles NameHolder broadcasts from the event aggregator so the error panel name follows
    /// renames of the owning set.
    /// </summary>
    [DefaultMember("Item")]
    public class IdenElementViewModel : ErrorModelBase, IHandle<NameHolder>
    {
        /// <summary>
        /// Identifies the owning set (its guid, current name and object), which
        /// SetDefaultErrorFields and Handle read; it is not serialized.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder = null;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler SelectAllTextEvent;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<FrequencyChangedEventArgs> FrequencyChanged;

        /// <summary>
        /// Cleared to 0 on every accepted BaseFrequency assignment and carried over by the copy
        /// constructor.
        /// </summary>
        public uint _dwValBaseFreq;
        string _Order;
        bool _inComplete;
        string _baseFrequency;
        string _txOffset;
        string _selectedchannelSpacing;
        string _selectedType;
        List<string> _chanSpacingList;
        string _bandWidth;
        List<string> _typeList;
        /// <summary>
        /// Native element created in the model-wrapping constructor; null if the native allocation
        /// returned null.
        /// </summary>
        unsafe CDefaultIdenElem* _pIdenElement = null;
        DefaultChannelIdenElementModel _currentIdenChannelModel;
        object _baseSetsViewmodel;

        /// <summary>
        /// If the native constructor throws, the unwind helper frees the raw allocation before the
        /// exception is rethrown. The finally block then calls base.Dispose(true), because
        /// constructed is set only after every step has succeeded.
        /// </summary>
        public unsafe IdenElementViewModel(DefaultChannelIdenElementModel set)
            : base(set)
        {
            bool constructed = false;
            try
            {
                this._currentIdenChannelModel = set;
                // Raw native allocation; the element is built in place on the next step.
                CDefaultIdenElem* cDefaultIdenElemPtr = (CDefaultIdenElem*)Module1.@new(24U);
                bool elementConstructed = false;
                CDefaultIdenElem* pointer;
                try
                {
                    if (cDefaultIdenElemPtr != null)
                    {
                        pointer = Module1.ConstructDefaultIdenElem(cDefaultIdenElemPtr);
                        elementConstructed = true;
                    }
                    else
                    {
                        pointer = null;
                        // Marked constructed even on a null allocation, so the catch never tries
                        // to free a null pointer.
                        elementConstructed = true;
                    }
                }
                catch
                {
                    if (!elementConstructed)
                    {
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(delegate*<CDefaultIdenElem*, void>)(&Module1.DestroyDefaultIdenElem), (void*)cDefaultIdenElemPtr);
                    }
                    throw;
                }

                this._pIdenElement = pointer;
                this._typeList = new List<string>();
                this._chanSpacingList = new List<string>();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                   // Calls the base Dispose directly, so ReleaseElement is not run for a partly
                   // built object.
                   base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates a new channel in the current IDEN set. The set comes from the personality view
        /// model's TempNameHolder if there is one, otherwise from the synopsis view model's
        /// ObjectHolder. When neither yields an IdenSetViewModel with a set model, no channel model
        /// is assigned.
        /// </summary>
        public IdenElementViewModel() : base()
        {
            DefaultChannelIdenElementModel newIDENElement;
            IdenSetViewModel idenSetvm = null;
            IdenSetViewModel idenSetParent = null;
            bool disposeOnFailure = false;
            try
            {
                try
                {
                    if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                    {
                        NameHolder TemporaryElement = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                        _nameHolder = TemporaryElement;
                        idenSetvm = TemporaryElement.@object as IdenSetViewModel;
                        if ((idenSetvm != null) && (idenSetvm.CurrentIdenSetModel != null))
                        {
                            // AddChannel attaches a new element to the set model; the element's
                            // CurrentPersonalityModel link is then cleared and the element becomes
                            // the base CurrentElement.
                            newIDENElement = CurrentPersonalityModel.AddChannel<DefaultChannelIdenElementModel>(idenSetvm.CurrentIdenSetModel, false);
                            this._currentIdenChannelModel = newIDENElement;
                            newIDENElement.CurrentPersonalityModel = null;
                            CurrentElement = _currentIdenChannelModel;
                        }
                    }
                    else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
                    {
                        // Only this synopsis branch assigns ParentObject, which the property
                        // setters later use for the global-set check.
                        idenSetParent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as IdenSetViewModel;
                        if (idenSetParent != null && idenSetParent.CurrentIdenSetModel != null)
                        {
                            base.ParentObject = idenSetParent;
                            newIDENElement = CurrentPersonalityModel.AddChannel<DefaultChannelIdenElementModel>(idenSetParent.CurrentIdenSetModel, false);
                            this._currentIdenChannelModel = newIDENElement;
                            newIDENElement.CurrentPersonalityModel = null;
                            CurrentElement = _currentIdenChannelModel;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                // Despite its name, a true value here means construction finished, so the finally
                // block leaves the object alive.
                disposeOnFailure = true;
            }
            finally
            {
                if (!disposeOnFailure)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Copies another entry into a fresh model by writing model fields directly, so none of the
        /// setters' checks or cascades run. The spacing and type lists are shared by reference with
        /// the source. Requires PersonalityDistributor._currentPersViewModel and
        /// otherIden._nameHolder to be non-null.
        /// </summary>
        public IdenElementViewModel(IdenElementViewModel otherIden, NameHolder nameHolder) : base(otherIden)
        {
            bool disposeOnFailure = false;
            try
            {
                this._currentIdenChannelModel = new DefaultChannelIdenElementModel();
                this.CurrentIdenChannelModel.Order = otherIden._currentIdenChannelModel.Order;
                this._inComplete = otherIden._inComplete;
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._nameHolder = nameHolder;

                this.CurrentIdenChannelModel.BaseFrequency = otherIden._currentIdenChannelModel.BaseFrequency;
                this.CurrentIdenChannelModel.TxOffset = otherIden._currentIdenChannelModel.TxOffset;
                this.CurrentIdenChannelModel.BandWidth = otherIden._currentIdenChannelModel.BandWidth;
                this._chanSpacingList = otherIden._chanSpacingList;
                this.CurrentIdenChannelModel.SelectedChannelSpacing = otherIden._currentIdenChannelModel.SelectedChannelSpacing;
                this._typeList = otherIden._typeList;
                this.CurrentIdenChannelModel.SelectedType = otherIden._currentIdenChannelModel.SelectedType;
                this._dwValBaseFreq = otherIden._dwValBaseFreq;

                // SetDefaultErrorFields writes " for Channel 0000"; the next step replaces that
                // with the source's additional string.
                this.SetDefaultErrorFields();

                this._errorPanelFields._additionalErrorString = otherIden._errorPanelFields._additionalErrorString;

                // Moves the source's errors from its holder and element guids to the new holder
                // and this element's guid, so the panel lists them under the copy.
                this.CopyErrorFromChild(otherIden._nameHolder._guid, otherIden._guid, nameHolder._guid, this.Guid, this._nameHolder.@object, this);

                this.UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                this.SubscribeEvents();
                disposeOnFailure = true;
            }
            finally
            {
                if (!disposeOnFailure)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Fires IsOrderPresent with "99" and ignores the returned Valid flag, then detaches the
        /// handlers that SubscribeEvents added.
        /// </summary>
        private void ReleaseElement()
        {
            this.RaiseForOrder("99");
            this.UnSubscribeEvents();
        }

        /// <summary>
        /// Applies a broadcast only when it equals the stored holder, then keeps the incoming
        /// instance so later reads see its current name. Requires _nameHolder to be set.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            if (this._nameHolder.Equals(message))
            {
                this._nameHolder = message;
                this._errorPanelFields.Name = message._currentName;
            }
        }

        /// <summary>
        /// Raised only by RaiseForOrder; listeners report through the args' Valid flag.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsOrderPresent;

        /// <summary>
        /// Fills the error panel fields for this entry. The holder's object must be an
        /// ErrorModelBase, because its IsGlobelSet flag is copied through a cast that would throw
        /// otherwise.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "Default Channel IDEN";

            if (this._nameHolder != null)
            {
                this._errorPanelFields.Name = this._nameHolder._currentName;
                this._errorPanelFields.Guid = this._nameHolder._guid;
                this._errorPanelFields.ErrObject = this._nameHolder.@object;
                // Set the Global Set Status
                this.IsGlobelSet = ((ErrorModelBase)this._nameHolder.@object).IsGlobelSet;
            }

            this._errorPanelFields.ChildGuid = this.Guid;
            this._errorPanelFields.ErrChildObject = this;

            this._errorPanelFields.AdditionalErrorString = " for Channel 0000";
            this._errorPanelFields.Field = "";
            this._errorPanelFields.Detail = "";
            this._errorPanelFields.ControlName = "";

            // On the global page, errors apply to every radio type, shown as "All".
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
            {
                this._errorPanelFields.RadioType = "All";
            }
            else
            {
                this._errorPanelFields.RadioType = "";
            }
        }

        /// <summary>
        /// Pair with UnSubscribeEvents. Removal works with a new delegate because delegates compare
        /// equal by target and method.
        /// </summary>
        public void SubscribeEvents()
        {
            this.IsErrorCountChanged += new EventHandler(this.ErrCountChanged);
            this._eventAggregator.Subscribe(this);
        }

        public void UnSubscribeEvents()
        {
            this.IsErrorCountChanged -= new EventHandler(this.ErrCountChanged);
            this._eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Getter masks the stored order to two digits. Setter: null or "" becomes "0", then
        /// left-pads to two characters, so "5" becomes "05", "" becomes "00", and "123" stays
        /// "123".
        /// </summary>
        [CompareProperty("Order #", 2)]
        public string Order
        {
            get
            {
                return CommonFunctionalities.ConvertToMaskedNumber(this.CurrentIdenChannelModel.Order, 2);
            }
            set
            {
                if (this.ParentObject == null || (this.ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.Order, value))
                {
                    if (value == null || value == "")
                    {
                        value = "0";
                    }
                    value = value.PadLeft(2, '0');
                    this.CurrentIdenChannelModel.Order = value;
                    // Re-assigning the stored value runs the BaseFrequency setter, which in turn
                    // re-applies TxOffset.
                    this.BaseFrequency = this.CurrentIdenChannelModel.BaseFrequency;
                    NotifyOfPropertyChange("Order");
                    RaisePropertyChanged("Order");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            // Reads the element's HasError, not the _inComplete field that CheckInComplete
            // maintains.
            get { return CurrentElement.HasError; }
        }

        /// <summary>
        /// Method to validate Order field
        /// </summary>
        /// <param name="value"></param>
        /// <param name="hasError"></param>
        private unsafe void ValidateOrderRange(string value, bool* hasError)
        {
            // Empty input is an error. Numeric input is converted with the local culture and
            // truncated to int, so "17" and "0" both fail the 1–16 range. Non-numeric text adds no
            // error here.
            if (string.IsNullOrEmpty(value))
            {
                string stripedValue = "Order";
                this.SetDataErrorForAllRadio(stripedValue, "Valid Range: 1 - 16", stripedValue, "DefaultChannelIDENGrid", ref *hasError);
            }
            else
            {
                if (bRule.ValidateOnlyNumerics(value))
                {
                    var intVal = (int)Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(value));
                    if (intVal < 1 || intVal > 16)
                    {
                        string orderString = "Order";
                        this.SetDataErrorForAllRadio(orderString, "Valid Range: 1 - 16", orderString, "DefaultChannelIDENGrid", ref *hasError);
                    }
                }
            }
        }

        /// <summary>
        /// Another entry took this entry's order, or the clash went away: the model's order check
        /// sets or clears the duplicate-order error on every entry of the set.
        /// </summary>
        public void RaiseErrorForOrder()
        {
            this.CurrentIdenChannelModel.OrderValidation();
        }

        /// <summary>
        /// Runs the same order check as RaiseErrorForOrder.
        /// </summary>
        public void CheckAndOrder()
        {
            this.CurrentIdenChannelModel.OrderValidation();
        }

        /// <summary>
        /// Fires IsOrderPresent with the given value and returns the Valid flag that handlers leave
        /// on the args. The handler is copied to a local first, so a handler removed during the
        /// check cannot cause a null call. Exceptions are logged and rethrown unchanged.
        /// </summary>
        bool RaiseForOrder(string value)
        {
            try
            {
                RPM2_Utilities.Logger.TraceEnterMethod(ScreenType.IndividualCall, "IndividualCall", new object[]
                {
                "RaiseForUnitId(int value)"
                });

                ValidateSubGroupOfMGEventArgs e = new ValidateSubGroupOfMGEventArgs(value);
                EventHandler<ValidateSubGroupOfMGEventArgs> handler = this.IsOrderPresent;
                if (handler != null)
                {
                    handler(this, e);
                }

                RPM2_Utilities.Logger.TraceExitMethod(ScreenType.IndividualCall, "IndividualCall", new object[]
                {
                "RaiseForUnitId(int value)"
                });
                return e.Valid;
            }
            catch (Exception ex)
            {
                RPM2_Utilities.Logger.Error(ScreenType.IndividualCall, "DefaultChannelIDENSetDetailedViewModel", new object[]
                {
                "ResetOrder()",
                ex.Message,
                ex.StackTrace
                });
                throw;
            }
        }

        [DefaultValue("")]
        public string BaseFrequency
        {
            get
            {
                return this.CurrentIdenChannelModel.BaseFrequency;
            }
            set
            {
                // On an accepted change, the old error is cleared and null becomes "0.00000".
                // During an import "" also becomes "0.00000". Outside an import, "" leaves the
                // stored value unchanged but still raises notifications and re-applies TxOffset.
                if (ParentObject == null || (ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.BaseFrequency, value))
                {
                    var strVal = this.CurrentIdenChannelModel.BaseFrequency;
                    this._dwValBaseFreq = 0U;
                    this.RemoveDataError("BaseFrequency");
                    if (value == null)
                    {
                        value = "0.00000";
                    }
                    if (value == "" && ImportViewModel.ImportInitiated)
                    {
                        value = "0.00000";
                    }

                    if (value != "")
                    {
                        // Non-empty input is normalized by ConvertToDoubleWithDot, with 5 as the
                        // precision argument.
                        this.CurrentIdenChannelModel.BaseFrequency = bRule.ConvertToDoubleWithDot(value, 5);
                    }
                    RaisePropertyChanged("BaseFrequency");
                    RaisePropertyChanged("InComplete");

                    this.TxOffset = this.CurrentIdenChannelModel.TxOffset;
                }
            }
        }

        [DefaultValue("")]
        public string TxOffset
        {
            get
            {
                return this.CurrentIdenChannelModel.TxOffset;
            }
            set
            {
                // null becomes "0.00000" before being normalized with precision argument 4; the
                // third argument is passed as true.
                if (ParentObject == null || (ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.TxOffset, value))
                {
                    this.RemoveDataError("TxOffset");
                    if (value == null)
                    {
                        value = "0.00000";
                    }
                    this.CurrentIdenChannelModel.TxOffset = bRule.ConvertToDoubleWithDot(value, 4, true);
                    RaisePropertyChanged("TxOffset");
                    RaisePropertyChanged("InComplete");
                }
            }
        }

        [DefaultValue("")]
        public string BandWidth
        {
            get
            {
                return this.CurrentIdenChannelModel.BandWidth;
            }
            set
            {
                // Input is parsed as a double; if parsing fails, including on null, it counts as
                // 0. The result is then formatted and "00" is appended: "12.5" is stored as
                // "12.500" and invalid text as "000". The global-set check compares against this
                // converted value, not the raw input.
                string val;
                double val1;
                double.TryParse(value, out val1);
                double tempValue = val1;
                val = tempValue.ToString();
                val = val + "00";
                if (ParentObject == null || (ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.BandWidth, val))
                {
                    this.CurrentIdenChannelModel.BandWidth = val;
                    RaisePropertyChanged("BandWidth");
                }
            }
        }

        [DefaultValue("")]
        public string SelectedChannelSpacing
        {
            get
            {
                return this.CurrentIdenChannelModel.SelectedChannelSpacing;
            }
            set
            {
                if (ParentObject == null || (ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.SelectedChannelSpacing, value))
                {
                    // Only the exact string "10" is rewritten before storing; other values such as
                    // "2.5" are stored as given.
                    if (value == "10")
                    {
                        value = bRule.ConvertToDoubleWithDot(value, 1);
                    }
                    this.CurrentIdenChannelModel.SelectedChannelSpacing = value;
                    // FireRaisePropertyChange chooses between the base's RaisePropertyChanged and
                    // Caliburn's NotifyOfPropertyChange.
                    if (this.FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedChannelSpacing");
                    }
                    else
                    {
                        NotifyOfPropertyChange("SelectedChannelSpacing");
                    }
                    this.TxOffset = this.CurrentIdenChannelModel.TxOffset;
                }
            }
        }

        /// <summary>
        /// Each get rebuilds the fixed seven-entry list, replacing any list assigned through the
        /// setter or copied by the copy constructor.
        /// </summary>
        public List<string> ChanSpacingList
        {
            get
            {
                List<string> chanSpacingList = new List<string>();
                this._chanSpacingList = chanSpacingList;
                chanSpacingList.Add("2.5");
                this._chanSpacingList.Add("5.0");
                this._chanSpacingList.Add("6.25");
                this._chanSpacingList.Add("7.5");
                this._chanSpacingList.Add("10.0");
                this._chanSpacingList.Add("12.5");
                this._chanSpacingList.Add("25");

                return this._chanSpacingList;
            }
            set
            {
                this._chanSpacingList = value;
                RaisePropertyChanged("ChanSpacingList");
            }
        }

        [DefaultValue("")]
        public string SelectedType
        {
            get
            {
                return this.CurrentIdenChannelModel.SelectedType;
            }
            set
            {
                // Maps the incoming "TDMA 2 Solt" text to the "TDMA 2 Slot" entry of TypeList
                // before comparing and storing.
                if (value == "TDMA 2 Solt")
                {
                    value = "TDMA 2 Slot";
                }
                if (ParentObject == null || (ParentObject as IdenSetViewModel).IsGlobalSetModified(this.CurrentIdenChannelModel.SelectedType, value))
                {
                    this.CurrentIdenChannelModel.SelectedType = value;
                    if (this.FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("SelectedType");
                    }
                    else
                    {
                        NotifyOfPropertyChange("SelectedType");
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilt on every get with the two entries, so values assigned through the setter last
        /// only until the next read.
        /// </summary>
        public List<string> TypeList
        {
            get
            {
                List<string> typeList = new List<string>();
                this._typeList = typeList;
                typeList.Add("FDMA Full Rate");
                this._typeList.Add("TDMA 2 Slot");

                return this._typeList;
            }
            set
            {
                this._typeList = value;
                RaisePropertyChanged("TypeList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get { return true; }
        }

        /// <summary>
        /// Publishes on the aggregator only when the error state flips. For example, going from 0
        /// to 1 error publishes, and then going from 1 to 2 does not. InComplete is raised either
        /// way.
        /// </summary>
        public void CheckInComplete()
        {
            if (_inComplete != ((null != _errors && this._errors.Count > 0) ? true : false))
            {
                _inComplete = null != _errors && this._errors.Count > 0;
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// Writes the model directly, skipping the TxOffset setter's global-set check, error
        /// clearing and notifications.
        /// </summary>
        public void SetTxFreq(string txfreq)
        {
            this.CurrentIdenChannelModel.TxOffset = txfreq;
        }

        public DefaultChannelIdenElementModel CurrentIdenChannelModel
        {
            get { return this._currentIdenChannelModel; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// ReleaseElement runs only for explicit disposal. The base Dispose runs in finally, so it
        /// still happens if ReleaseElement throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.ReleaseElement();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
