/*
 * Presents one phone call set for editing. It keeps an observable list of PhoneCall wrappers
 * beside the PhoneCallSetModel, whose ListOfChannelOrGroup holds the underlying PhoneCallModel
 * items. The add, remove and duplicate commands change both the personality model and the wrapper
 * list, and ResetOrder then copies the wrapper order back into the model list. The number of calls
 * is capped at 255, counting reserved slots taken from the programmable phone call option (10 when
 * the option is absent, 0 on the global set page or for XL radio types). The Add*Data methods
 * write rows for the set and channel selection grids, and CompleteImport duplicates calls brought
 * in from another personality view model.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Linq;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel for a phone call set.
    /// </summary>
    [DefaultMember("Item")]
    public class PhoneCallSet : BaseSetViewModel, IHandle<NameHolder>, IHandle<PhoneCall>, IHandle<ProgrammablePhoneCallOptionsViewModel>, ImportExport
    {
        #region Fields and Properties

        /// <summary>
        /// ObservableCollection _pPhoneCalls
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<System.Object> _pPhoneCalls;

        /// <summary>
        /// ObservableCollection _selectedPhoneCalls
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<System.Object> _selectedPhoneCalls;

        /// <summary>
        /// PhoneCall member variable _selectedPhoneCall
        /// </summary>
        private PhoneCall _selectedPhoneCall;

        /// <summary>
        /// PhoneCallSetModel member variable _currentPCallSetModel
        /// </summary>
        private PhoneCallSetModel _currentPCallSetModel;

        /// <summary>
        /// string member variable _itemsCount
        /// </summary>
        private string _itemsCount;

        /// <summary>
        /// bool member variable _inComplete
        /// </summary>
        private Boolean _inComplete;

        /// <summary>
        /// System.Int32 member variable _reservedCalls
        /// </summary>
        private Int32 _reservedCalls;

        /// <summary>
        /// System.Int32 member variable _phoneCallCount
        /// </summary>
        private Int32 _phoneCallCount;

        /// <summary>
        /// System.Int32 member variable _maxItemsCount
        /// </summary>
        private Int32 _maxItemsCount;

        /// <summary>
        /// Editable flag exposed through IsEditable; the SetModel constructor sets it to true and
        /// the copy constructor carries it over from the source set.
        /// </summary>
        private Boolean _isEditable;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoneCallSet()
        {
            // If any step fails, the catch disposes the base object and rethrows, so the partly
            // built instance is disposed before the exception propagates.
            try
            {
                _pPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();
                _selectedPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();

                // Asks the current personality model to add a PhoneCallSetModel for "PCALL" with
                // false as the second argument. The returned set is kept as both the typed model
                // and the base CurrentSetModel.
                PhoneCallSetModel phoneCallSet = (PhoneCallSetModel)CurrentPersonalityModel.AddSet<PhoneCallSetModel>("PCALL", false);
                _currentPCallSetModel = phoneCallSet;

                CurrentSetModel = phoneCallSet;
                // The new set model's link to the personality model is cleared after it is added;
                // the set model is still used as CurrentElement below.
                _currentPCallSetModel.CurrentPersonalityModel = null;

                CurrentElement = CurrentPCallSetModel;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="set">The set_ object</param>
        public PhoneCallSet(SetModel set) : base(set)
        {
            // Same dispose-and-rethrow pattern as the parameterless constructor.
            try
            {
                // Programmable Phone Call is defined as select all phonecalls  used for PPC adjust the selected PPC count
                if (base.CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.PHONE_CALL_OPTIONS) is ProgrammablePhoneCallOptionsModel PPOModel)
                {
                    // Reserved slots come from the selected programmable phone call number, so a
                    // selected number of 20 reserves 20 of the 255 places. If Convert.ToInt32
                    // throws, the catch disposes the instance and rethrows.
                    _reservedCalls = System.Convert.ToInt32(PPOModel.SelectedProgramPhoneCallNumber);
                }
                else
                {
                    // Without the option, the default reservation is 10 slots.
                    _reservedCalls = 10;
                }

                // Global set pages and XL radio types reserve nothing, which overrides either
                // value above.
                if (IsGlobalSetPage == true || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _reservedCalls = 0;
                }

                Type = SetType.PHONE;
                // The typed model reference is taken from the same set that was passed to the base
                // constructor.
                _currentPCallSetModel = set as PhoneCallSetModel;

                DerivedSetName = "Phone Call";
                _isEditable = true;

                // Both collections start empty; they are filled later, for example by
                // ModelPropertiesChanged or GetChannelsList.
                _pPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();
                _selectedPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="copyset"></param>
        /// <param name="name"></param>
        public PhoneCallSet(PhoneCallSet copyset, string name) : base(copyset, name)
        {
            try
            {
                // The copy takes the event aggregator from the current personality view model and
                // points the name holder at itself, so the copied calls receive a holder whose
                // object is this new set.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _nameHolder.@object = this;
                DerivedSetName = "Phone Call";

                _itemsCount = copyset._itemsCount;
                _inComplete = copyset._inComplete;

                _reservedCalls = copyset._reservedCalls;
                _phoneCallCount = copyset._phoneCallCount;
                _maxItemsCount = copyset._maxItemsCount;
                _isEditable = copyset._isEditable;

                _pPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();

                // Error panel fields are reset to this set's values before errors are copied from
                // the source set below.
                SetDefaultErrorFields();

                // Each source call is wrapped anew through the PhoneCall copy constructor in the
                // source order, so indexes line up for the selection mapping below. The cast
                // throws for an item that is not a PhoneCall.
                foreach (var item in copyset._pPhoneCalls)
                {

                    PhoneCall phonecalltemp = new PhoneCall((PhoneCall)item, _nameHolder);
                    _pPhoneCalls.Add(phonecalltemp);
                }

                _selectedPhoneCalls = new System.Collections.ObjectModel.ObservableCollection<System.Object>();

                if (copyset._selectedPhoneCall != null)
                {
                    // The selection is mapped by position: if the source's selected call sits at
                    // index 3 of its list, the copy selects the new call at index 3. A selected
                    // call that is missing from the source list leaves the copy with no selection.
                    if (copyset._pPhoneCalls != null && copyset._pPhoneCalls.Count != 0 && copyset._pPhoneCalls.Contains(copyset._selectedPhoneCall))
                    {
                        _selectedPhoneCall = (PhoneCall)(_pPhoneCalls[copyset._pPhoneCalls.IndexOf(copyset._selectedPhoneCall)]);
                    }
                }

                _itemsCount = copyset._itemsCount;

                // Error entries of the source set, found by its guid, are copied to this set, and
                // the error panel entry then takes this set's Name.
                CopyErrorFromParent(copyset._guid, this);

                UpdateNameInErrorPanel(Name);
                // Hooks the error-count, collection-change and aggregator handlers; of the three
                // constructors, only this one calls SubscribeEvents.
                SubscribeEvents();
                IsSetDuplicate = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Dispose method
        /// To avoid memory leak
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean disposing)
        {
            // On explicit disposal, the set leaves the event aggregator first. The finally block
            // makes base disposal run even if Unsubscribe throws.
            if (disposing)
            {
                try
                {
                    _eventAggregator.Unsubscribe(this);
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When not disposing, the aggregator is left alone and the call only forwards to
                // the base.
                base.Dispose(false);
            }
        }
        /// <summary>
        /// This method will add data from PhoneCall in pset command format
        /// </summary>
        /// <param name="pSetData"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddSetData(List<string> pSetData)
        {
            Boolean addResult = false;

            // Appends three cells in a fixed order: the set name, the translated set type label,
            // then the item count. A null list adds nothing and returns false.
            if (pSetData != null)
            {
                pSetData.Add(Name);
                pSetData.Add(Translator.Translate.Translate("PhoneCallSet").ToString());

                // ItemsCount is read through its getter, which refreshes it from the model list
                // count, so five model entries give the cell "5".
                if (!String.IsNullOrEmpty(ItemsCount))
                {
                    pSetData.Add(ItemsCount);
                }
                else
                {
                    pSetData.Add("");
                }
                addResult = true;
            }


            return addResult;
        }

        /// <summary>
        /// This method will add data from PhoneCall in channel selection pset command format
        /// </summary>
        /// <param name="pChannelSetData"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelSetData(List<string> pChannelSetData)
        {
            Boolean addChannelResult = false;
            if (pChannelSetData != null)
            {
                // Channel selection rows for the set itself carry only the name, followed by two
                // empty cells.
                pChannelSetData.Add(Name);
                pChannelSetData.Add("");
                pChannelSetData.Add("");
                addChannelResult = true;
            }

            return addChannelResult;
        }

        /// <summary>
        /// This method will add header in channel selection list
        /// </summary>
        /// <param name="pChannelHeader"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            Boolean addHeaderResult = false;
            if (pChannelHeader != null)
            {
                // The header order matches the six cells that AddChannelData writes per call:
                // name, number, long name, display, digital and encryption.
                pChannelHeader.Add(Translator.Translate.Translate("CallName").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("Number").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("CallLngNm").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("Disp").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("Digital").ToString());
                pChannelHeader.Add(Translator.Translate.Translate("P25Encrp").ToString());
                addHeaderResult = true;

            }

            return addHeaderResult;
        }

        /// <summary>
        /// This method will add data from PhoneCall in channel selection command format
        /// </summary>
        /// <param name="pChannel"></param>
        /// <param name="pChannelData"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
        {
            Boolean addDataResult = false;

            // The direct cast throws InvalidCastException for a channel that is not a PhoneCall. A
            // null channel passes the cast and is rejected by the null check, which returns false.
            PhoneCall call = (PhoneCall)pChannel;
            if (call != null && pChannelData != null)
            {
                // Missing text fields become empty cells, so every row keeps six columns aligned
                // with AddChannelGridHeader.
                if (!string.IsNullOrEmpty(call.CallName))
                {
                    pChannelData.Add(call.CallName);
                }
                else
                {
                    pChannelData.Add("");
                }

                if (!string.IsNullOrEmpty(call.Number))
                {
                    pChannelData.Add(call.Number);
                }
                else
                {
                    pChannelData.Add("");
                }
                if (!string.IsNullOrEmpty(call.LongName))
                {
                    pChannelData.Add(call.LongName);
                }
                else
                {
                    pChannelData.Add("");
                }
                if (!string.IsNullOrEmpty(call.CallDisplay))
                {
                    pChannelData.Add(call.CallDisplay);
                }
                else
                {
                    pChannelData.Add("");
                }
                // Flags are written as the strings "TRUE" and "FALSE"; any value other than true
                // becomes "FALSE".
                if (call.CallDigital == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (call.IsCallEncrypted == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                addDataResult = true;
            }

            return addDataResult;
        }
        /// <summary>
        /// Import method
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<object> GetChannelsList()
        {
            // Rebuilds the wrapper list in place from the model list and returns the same
            // PhoneCalls instance, so the caller gets the set's own collection rather than a
            // snapshot. The foreach cast throws for an entry that is not a PhoneCallModel.
            PhoneCalls.Clear();

            foreach (PhoneCallModel phoneCallModel in CurrentPCallSetModel.ListOfChannelOrGroup)
            {
                PhoneCalls.Add(new PhoneCall(phoneCallModel));
            }

            return PhoneCalls;
        }

        /// <summary>
        /// Import get selected channels
        /// </summary>
        /// <returns>SelectedPhoneCalls</returns>
        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            // Returns the live selection collection; adding to it changes this set's selection, as
            // CompleteImport does before calling DuplicateCalls.
            return SelectedPhoneCalls;
        }
        #endregion Methods

        #region IHandle Members

        /// <summary>
        /// Handle event from ProgrammablePhoneCallOptionsViewModel
        /// </summary>
        /// <param name="ProgrammablePPOCall"></param>
        public virtual void Handle(ProgrammablePhoneCallOptionsViewModel ProgrammablePPOCall)
        {
            // Any message from the programmable phone call options view model triggers ResetOrder,
            // which refreshes the reservation and resyncs the model list order.
            ResetOrder();
        }

        /// <summary>
        /// Handle event from PhoneCall
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(PhoneCall message)
        {
            // Messages for calls in other sets are ignored. For a call in this set, the wrapper
            // count goes through the setter, although the ItemsCount getter still reports the
            // model list count.
            if (_pPhoneCalls.Contains(message))
            {
                ItemsCount = Convert.ToString(_pPhoneCalls.Count);
            }
        }

        #endregion IHandle Members

        #region Properties

        /// <summary>
        /// PhoneCallSetModel Member property
        /// </summary>
        public PhoneCallSetModel CurrentPCallSetModel
        {
            get
            {
                return _currentPCallSetModel;
            }
        }

        /// <summary>
        /// PhoneCallModelList Member Property
        /// </summary>
        public ObservableCollection<ChildDataElementModel> PhoneCallModelList
        {
            get
            {
                // Exposes the model's list directly; assigning it through the setter does not
                // rebuild the PhoneCall wrappers.
                return CurrentPCallSetModel.ListOfChannelOrGroup;
            }
            set
            {
                CurrentPCallSetModel.ListOfChannelOrGroup = value;
            }
        }

        /// <summary>
        /// PhoneCalls
        /// </summary>
        [CompareProperty("Sets- Phone call", CompareOperationsEnum.COLLECTION_CUSTOM_COMPARE, false, "", "Order", true)]
        public ObservableCollection<System.Object> PhoneCalls
        {
            get
            {
                return this._pPhoneCalls;
            }
            set
            {
                // Assigning a new collection resyncs the model list order through ResetOrder
                // before notifying bindings.
                this._pPhoneCalls = value;
                ResetOrder();
                NotifyOfPropertyChange(() => PhoneCalls);
            }
        }

        /// <summary>
        /// SelectedPhoneCall
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PhoneCall SelectedPhoneCall
        {
            get
            {
                return this._selectedPhoneCall;
            }
            set
            {
                // The setter notifies bindings; AddCall assigns the field directly instead.
                this._selectedPhoneCall = value;
                NotifyOfPropertyChange(() => SelectedPhoneCall);
            }
        }

        /// <summary>
        /// Adds nothing to the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// True for the Unity portable radio ID or for any XL radio type, read from the active
        /// radio type band split of the current personality.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UNITY_PORTABLE)) || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        /// <summary>
        /// InComplete
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Read from the model's HasError, not from _inComplete, which CheckInComplete uses
                // only to detect changes before publishing.
                return CurrentPCallSetModel.HasError;
            }
        }
        /// <summary>
        /// SelectedPhoneCalls
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public System.Collections.ObjectModel.ObservableCollection<System.Object> SelectedPhoneCalls
        {
            get
            {
                return _selectedPhoneCalls;
            }
            set
            {
                this._selectedPhoneCalls = value;
                this.RaisePropertyChanged("SelectedPhoneCalls");
            }
        }

        /// <summary>
        /// Items Count
        /// </summary>
        public String ItemsCount
        {
            get
            {
                // Each read overwrites the cached value with the model list count, so a value
                // stored through the setter is seen only until the next read. With 12 model
                // entries, the getter returns "12".
                _itemsCount = CurrentPCallSetModel.ListOfChannelOrGroup.Count.ToString();
                return _itemsCount;
            }
            set
            {
                _itemsCount = value;
                this.RaisePropertyChanged("ItemsCount");
            }
        }

        /// <summary>
        /// IsCreateEnable
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsCreateEnable
        {
            get
            {
                Boolean createEnable = true;

                // Creation is blocked once PhoneCallCount, which includes reserved slots, reaches
                // 255; below that, the result is true.
                if (PhoneCallCount >= 255)
                {
                    createEnable = false;
                }
                else
                {
                    createEnable = IsUnityPortableType ? IsUnityPortableType : createEnable;
                 }

                return createEnable;
            }
        }

        /// <summary>
        /// IsCallsCountReached
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCallsCountReached
        {
            get
            {
                // Returns false once PhoneCallCount reaches 255 and true otherwise, including when
                // PhoneCalls is null. AddCall, RemoveCalls and DuplicateCalls raise change
                // notifications for it after editing the list.
                if (PhoneCalls != null)
                {
                    if (PhoneCallCount >= 255)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// ReservedCalls
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ReservedCalls
        {
            get
            {
                // Programmable Phone Call is defined as select all phonecalls  used for PPC adjust the selected PPC count
                if (CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.PHONE_CALL_OPTIONS) is ProgrammablePhoneCallOptionsModel PPOModel)
                {
                    // Reports the option value, or the default of 10, without the global page or
                    // XL override that PhoneCallCount and MaxItemsCount apply. It also refreshes
                    // the cached field.
                    _reservedCalls = System.Convert.ToInt32(PPOModel.SelectedProgramPhoneCallNumber);
                }
                else
                {
                    _reservedCalls = 10;
                }
                return _reservedCalls;
            }
        }

        /// <summary>
        /// Total used slots: the refreshed reservation plus the wrapper count, stored in
        /// _phoneCallCount, which AddCall reads right after checking this property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int PhoneCallCount
        {
            get
            {
                // Programmable Phone Call is defined as select all phonecalls  used for PPC adjust the selected PPC count
                if (CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.PHONE_CALL_OPTIONS) is ProgrammablePhoneCallOptionsModel PPOModel)
                {
                    _reservedCalls = System.Convert.ToInt32(PPOModel.SelectedProgramPhoneCallNumber);
                }
                else
                {
                    _reservedCalls = 10;
                }

                if (IsGlobalSetPage == true || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _reservedCalls = 0;
                }

                // Example: with a programmable number of 20 and 30 calls the count is 50; on a
                // global set page the same set counts 30.
                _phoneCallCount = _reservedCalls + _pPhoneCalls.Count;
                
                return _phoneCallCount;
            }
        }

        /// <summary>
        /// Property MaxItemsCount
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int MaxItemsCount
        {
            get
            {
                // Programmable Phone Call is defined as select all phonecalls  used for PPC adjust the selected PPC count
                if (CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.PHONE_CALL_OPTIONS) is ProgrammablePhoneCallOptionsModel PPOModel)
                {
                    _reservedCalls = System.Convert.ToInt32(PPOModel.SelectedProgramPhoneCallNumber);
                }
                else
                {
                    _reservedCalls = 10;
                }

                if (IsGlobalSetPage == true || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _reservedCalls = 0;
                }

                // Remaining capacity: with the default reservation of 10 the set allows 245 calls,
                // and 255 when the reservation is zero.
                _maxItemsCount = 255 - _reservedCalls;

                return _maxItemsCount;
            }
        }

        /// <summary>
        /// Backed by _isEditable, with both accessors marshalled as a one-byte boolean; the setter
        /// raises a change notification for IsEditable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isEditable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// AddCall Command
        /// </summary>
        public void AddCall()
        {
            // Nothing happens unless IsGlobalSetModified returns true.
            if (IsGlobalSetModified())
            {
                // Reading PhoneCallCount also refreshes _phoneCallCount, which the Order line
                // below relies on. For example, a reservation of 10 and 4 calls give 14, so the
                // new call's Order is "015".
                if (PhoneCallCount < 255)
                {
                    // The model is created in the personality first and then wrapped, so the model
                    // side and the wrapper list each gain one entry; the new call starts with an
                    // empty number.
                    PhoneCall call = new PhoneCall(CurrentPersonalityModel.AddChannel<PhoneCallModel>(CurrentPCallSetModel));
                    call.Order = (_phoneCallCount + 1).ToString("000");
                    call.Number = "";
                    _pPhoneCalls.Add(call);

                    NotifyOfPropertyChange("IsCallsCountReached");
                    // The new call becomes selected through the field, without a SelectedPhoneCall
                    // change notification.
                    _selectedPhoneCall = call;
                }
                else
                {
                    // At the limit, the set flags the overflow and shows the translated limit
                    // message instead of adding a call.
                    IsItemsCountExceeded = true;

                    ItemsCountExceededMsg = Translator.Translate.Translate("TryToEcdPhoneLmt").ToString();
                   
                }

            }
        }

        /// <summary>
        /// RemoveCall Command - Remove all selected phone calls
        /// </summary>
        public void RemoveCalls()
        {
            // Start and end times are logged only when personality time logging is on, and the end
            // entry is written only when IsGlobalSetModified returned true.
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                Logger.Log(RPMLogType.NORMAL, "Phonecalls delete start time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
            if (IsGlobalSetModified())
            {
                if (_selectedPhoneCalls != null && _selectedPhoneCalls.Count > 0)
                {
                    // Removal needs a non-empty selection and a confirmation from the owning sets
                    // view model's delete dialog.
                    if (((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandleDelMsg())
                    {
                        ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeletingSelectedCall").ToString());
                        foreach (var item in _selectedPhoneCalls)
                        {
                            PhoneCall phonecall = item as PhoneCall;
                            if (phonecall != null)
                            {

                                // Each PhoneCall is removed from the personality model and from
                                // the wrapper list, then disposed if it is disposable. Selected
                                // items that are not PhoneCall are still removed from the wrapper
                                // list.
                                CurrentPersonalityModel.RemoveChannel<PhoneCallModel>(CurrentPCallSetModel, phonecall.CurrentPCallModel);
                            }

                            _pPhoneCalls.Remove(item);
                            if (item is IDisposable)
                            {
                                ((IDisposable)item).Dispose();
                            }
                        }
                        ProgressBar.StopProgressbar();
                        NotifyOfPropertyChange("IsCallsCountReached");
                        // ResetOrder afterwards copies the remaining order back into the model
                        // list.
                        ResetOrder();
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    Logger.Log(RPMLogType.NORMAL, "Phonecalls delete end time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            
           
        }

        /// <summary>
        /// DuplicateCall Command - Duplicate all selected phone calls
        /// </summary>
        public void DuplicateCalls()
        {
            PhoneCall selectedPhoneCall = null;
            ChildDataElementModel dupChannel = null;
            PhoneCallModel duplicatedPhoneCallModel = null;
            PhoneCall duplicatedPhoneCall = null;

            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                Logger.Log(RPMLogType.NORMAL, "Phonecalls duplicate start time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            if (IsGlobalSetModified())
            {
                if (_selectedPhoneCalls != null && _selectedPhoneCalls.Count > 0)
                {

                    // Both the current count and the count after duplication must stay within 255.
                    // For example, a reservation of 10 and 240 calls give 250, so five selected
                    // calls fit exactly, while six bring up the message box.
                    if ((PhoneCallCount < 255) && ((_selectedPhoneCalls.Count + PhoneCallCount) <= 255))
                    {
                        try
                        {
                            ProgressBar.ShowProgressBar("Duplicating Selected Call(s)");
                            foreach (PhoneCall item in _selectedPhoneCalls)
                            {
                                selectedPhoneCall = item;
                                // The personality model makes the copy and is told whether an
                                // import is in progress. The foreach cast throws if the selection
                                // holds anything other than a PhoneCall.
                                dupChannel = CurrentPersonalityModel.DuplicateChannel<PhoneCallModel>(CurrentPCallSetModel, selectedPhoneCall.CurrentPCallModel, ImportViewModel.ImportInitiated);
                                duplicatedPhoneCallModel = dupChannel as PhoneCallModel;
                                duplicatedPhoneCall = new PhoneCall(duplicatedPhoneCallModel);
                                // PhoneCallCount is read before each add, so each duplicate takes
                                // the next number: with a count of 250, the first copy gets "251"
                                // and the second "252".
                                duplicatedPhoneCall.Order = (PhoneCallCount + 1).ToString("000");

                                _pPhoneCalls.Add(duplicatedPhoneCall);
                                RaisePropertyChanged("IsCallsCountReached");
                            }
                            ProgressBar.StopProgressbar();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdPhoneLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        // Returning here skips the end-time log entry.
                        return;
                    }
                }
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    Logger.Log(RPMLogType.NORMAL, "Phonecalls duplicate end time : ", System.DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// ResetOrder
        /// </summary>
        public void ResetOrder()
        {
            // Does nothing while ImportViewModel reports an import in progress.
            if (!ImportViewModel.ImportInitiated)
            {

                // Programmable Phone Call is defined as select all phonecalls  used for PPC adjust the selected PPC count
                if (CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.PHONE_CALL_OPTIONS) is ProgrammablePhoneCallOptionsModel pPOModel)
                {
                    _reservedCalls = System.Convert.ToInt32(pPOModel.SelectedProgramPhoneCallNumber);
                }
                else
                {
                    _reservedCalls = 10;
                }

                // The reservation is refreshed as in PhoneCallCount, here with null checks on the
                // personality and its synopsis before the XL test.
                if (IsGlobalSetPage == true || CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _reservedCalls = 0;
                }

                if (_pPhoneCalls != null)
                {
                    // The model list is cleared and refilled in wrapper order, and each call is
                    // told that its Order changed. An empty wrapper list leaves the model list as
                    // it was.
                    if (_pPhoneCalls.Count > 0)
                    {
                        CurrentPCallSetModel.ListOfChannelOrGroup.Clear();
                        foreach (var phoneCall in _pPhoneCalls)
                        {
                            PhoneCall pCall = (PhoneCall)phoneCall;
                            if (pCall != null)
                            {
                                CurrentPCallSetModel.ListOfChannelOrGroup.Add(pCall.CurrentPCallModel);
                                pCall.NotifyOfPropertyChange("Order");
                            }
                        }
                    }
                }

                // ItemsCount is notified even when nothing was rebuilt.
                NotifyOfPropertyChange("ItemsCount");
            }
        }

        /// <summary>
        /// CheckInComplete
        /// </summary>
        private void CheckInComplete()
        {

            // Publishes this set on the aggregator only when the presence of errors changes, while
            // the InComplete notification is raised on every call.
            if (_inComplete != (_errors != null && _errors.Count > 0))
            {
                _inComplete = _errors != null && _errors.Count > 0;
                _eventAggregator.Publish(this);
            }
            RaisePropertyChanged("InComplete");
        }
        #endregion Commands

        #region Events

        /// <summary>
        /// SetsCollection_Changed
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        public void SetsCollection_Changed(Object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change to the wrapper list pushes its count through the ItemsCount setter, which
            // raises the change notification.
            ItemsCount = Convert.ToString(_pPhoneCalls.Count);
        }

        /// <summary>
        /// ErrCountChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrCountChanged(Object sender, EventArgs e)
        {
            // Error count changes of the base set are routed to CheckInComplete.
            CheckInComplete();
        }

        #endregion Events

        #region EventSubscription
        /// <summary>
        /// ModelPropertiesChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ModelPropertiesChanged(Object sender, EventArgs e)
        {
            // _validationflag stays true while the wrappers are rebuilt from the model, and is
            // cleared at the end.
            _validationflag = true;
            base.ModelPropertiesChanged(sender, e);
            // Clearing raises CollectionChanged, which SetsCollection_Changed handles while it is
            // subscribed.
            _pPhoneCalls.Clear();         
            foreach (PhoneCallModel item in CurrentPCallSetModel.ListOfChannelOrGroup)
            {
                PhoneCall item_ = new PhoneCall(item);
                // Each wrapper and its model are linked to this set and to the personality before
                // the model's business rule runs.
                item_.ParentObject = this;
                _pPhoneCalls.Add(item_);
                item.ParentModel = CurrentPCallSetModel;
                item.CurrentPersonalityModel = CurrentPersonalityModel;
               
                item.RunBusinessRule();
            }

            // Every wrapper is told that all its properties changed; SelectedPhoneCall ends on the
            // last call, or stays unchanged when the list is empty.
            foreach (PhoneCall item in _pPhoneCalls)
            {
                item.NotifyOfPropertyChange("");
                SelectedPhoneCall = item;
            }
            // An empty property name notifies all bindings of the set itself.
            NotifyOfPropertyChange("");
            _validationflag = false;
        }

        /// <summary>
        /// Name holder messages are received and ignored.
        /// </summary>
        void IHandle<NameHolder>.Handle(NameHolder message)
        {
        }

        /// <summary>
        /// This method is used to stop listening for collection change events
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Mirrors SubscribeEvents; pairing the two keeps one handler of each kind attached,
            // since subscribing twice would make each handler run twice.
            IsErrorCountChanged -= ErrCountChanged;
            _pPhoneCalls.CollectionChanged -= SetsCollection_Changed;
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// This method is used to start listening for collection change events
        /// </summary>
        private void SubscribeEvents()
        {
             IsErrorCountChanged += ErrCountChanged;
            _pPhoneCalls.CollectionChanged += SetsCollection_Changed;
            _eventAggregator.Subscribe(this);
        }
        #endregion Event Subscription

        

        #region Import Methods
        /// <summary>
        /// Import method
        /// </summary>
        /// <param name="data"></param>
        public virtual void CompleteImport(object data)
        {
            // data must be a PersonalityViewModel whose first phone call set in pPCSIndexGridView
            // is a PhoneCallSet. Its calls are selected here so that DuplicateCalls copies them
            // into this set, within the 255 limit.
            foreach (var item in ((PhoneCallSet)((PersonalityViewModel)data).pPCSIndexGridView.PhoneCallSets[0]).PhoneCalls)
            {
                SelectedPhoneCalls.Add((PhoneCall)item);
            }

            DuplicateCalls();
            ItemsCount = PhoneCalls.Count.ToString();
            // The using block has an empty body; it only disposes the source set after its calls
            // have been duplicated.
            using (PhoneCallSet phoneCallToDispose = (PhoneCallSet)((PersonalityViewModel)data).pPCSIndexGridView.PhoneCallSets[0])
            {
            }
            // The selection is cleared so the imported calls do not stay selected.
            SelectedPhoneCalls.Clear();
        }
        #endregion Import Methods

        #region Global Set Methods
        /// <summary>
        /// RunGlobalSetBussinessRules
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public void RunGlobalSetBussinessRules()
        {
            // The error panel's radio type is set for the global set before the rules run.
            _errorPanelFields.RadioType = RadioTypeForGS;
            RunBusinessRule();
        }

        /// <summary>
        /// RunBusinessRule
        /// </summary>
        private void RunBusinessRule()
        {
            // Set-level handlers are detached so that changes made during revalidation do not fire
            // the ItemsCount or error handlers; they are reattached afterwards.
            UnSubscribeEvents();

            // The do-while is guarded by the count check, so an empty list runs no iteration.
            if (0 < _pPhoneCalls.Count)
            {
                int index = 0;
                do
                {
                    // For each call, handlers are detached and error fields reset, then Number and
                    // Order are assigned to themselves to run their setters again. Completeness is
                    // checked and handlers are reattached; the cast throws for an item that is not
                    // a PhoneCall.
                    PhoneCall pCall = (PhoneCall)_pPhoneCalls[index];
                    pCall.UnSubscribeEvents();
                    pCall.SetDefaultErrorFields();
                    pCall.Number = pCall.Number;
                    pCall.Order = pCall.Order;
                    pCall.CheckInComplete();
                    pCall.SubscribeEvents();
                    ++index;

                } while (index < _pPhoneCalls.Count);
            }

            SubscribeEvents();
            // The self-assignment reads the model count through the getter and raises the
            // ItemsCount notification.
            ItemsCount = ItemsCount;
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// SetDefaultErrorFields
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Resets the error panel fields to point at the set itself, with no child, field or
            // detail.
            _errorPanelFields.Element = "Phone Call";

            _errorPanelFields.Name = Name;

            _errorPanelFields.Guid = Guid;

            _errorPanelFields.ErrObject = this;

            _errorPanelFields.ChildGuid = "";

            _errorPanelFields.ErrChildObject = null;

            _errorPanelFields.Field = "";

            _errorPanelFields.Detail = "";

            _errorPanelFields.ControlName = "";

            // The radio type is filled in only when the current personality view model's base set
            // view model is a global page; otherwise it is empty.
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
            {
                _errorPanelFields.RadioType = RadioTypeForGS;
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }
        }

        #endregion Global Set Methods
        #region Accessories
       
        /// <summary>
        /// AddData
        /// </summary>
        /// <returns></returns>
        public virtual object AddData()
        {
            // AddCall returns nothing, so comparing the count before and after is how this method
            // tells whether a call was added.
            int countBefore = PhoneCalls.Count;
            AddCall();


            // When AddCall adds nothing (limit reached or not allowed), this returns null.
            var res = ItemsCount = PhoneCalls.Count.ToString();

            // The new call is the last entry because AddCall appends to the wrapper list.
            return PhoneCalls.Count == countBefore ? null : PhoneCalls[PhoneCalls.Count - 1];
        }

        #endregion
    }
}
