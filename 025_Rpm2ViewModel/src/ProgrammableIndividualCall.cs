/*
 * Wraps one programmable individual call record from the personality model as a bindable view
 * model. Most properties read and write straight through to the ProgrammableIndividualCallModel
 * held in _currentProgrammableIndividualCallModel, uppercasing names and raising change notices as
 * they go. The enable flags are worked out from the active radio's RadioID, so the view can grey
 * out fields for each radio family. Errors go through the ErrorModelBase machinery: the CallName
 * and UnitId setters and the IsErrorCountChanged handler call CheckInComplete, which publishes
 * this object on the event aggregator when the error state flips. SubscribeEvents needs
 * _eventAggregator to be set first, and Dispose(true) undoes the subscription through
 * ReleaseResources.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Edits land in the model object, not in this class's own fields. Two wrappers built over the
    /// same model, such as a copy made by the copy constructor, therefore see each other's changes.
    /// </summary>
    [DefaultMember("Item")]
    public class ProgrammableIndividualCall : ErrorModelBase
    {
        #region VarDeclaration
        public Boolean _showMessage;
        /// <summary>
        /// Chooses NotifyOfPropertyChange instead of RaisePropertyChanged in the Order, CallName
        /// and UnitId setters. It is public, so the caller sets it before assigning values.
        /// </summary>
        public Boolean _validationflag;
        private String _Order;
        private String _callName;
        private String _longName;
        private Int32 _unitId;
        private Boolean _allCall;
        private Boolean _digital;
        private Boolean _globalEncryptedP25;
        private Boolean _p25Encrypted;
        private List<string> _displayList;
        private ObservableCollection<P25NetworkViewModel> _p25Collection;
        private String _display;
        private String _wANetwork;
        private bool _isdisplayListEnable;
        private P25NetworkViewModel _selectedP25Wan;
        private bool _isCallSetCountReached;
        /// <summary>
        /// The error state last reported by CheckInComplete, kept so that notices and publishing
        /// happen only when the state actually changes.
        /// </summary>
        private bool _inComplete;
        private ProgrammableIndividualCallModel _currentProgrammableIndividualCallModel;
        #endregion VarDeclaration
        /// <summary>
        /// Wraps an existing model and does nothing else. No SubscribeEvents call is made here, so
        /// ErrCountChanged does not run for this instance until some caller subscribes it.
        /// </summary>
        public ProgrammableIndividualCall(ProgrammableIndividualCallModel individualCall) : base(individualCall)
        {
            try
            {
                _currentProgrammableIndividualCallModel = individualCall;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies field by field. Reference-type fields are assigned, not cloned, so the copy
        /// shares the source's call model, display list and P25 collection.
        /// </summary>
        public ProgrammableIndividualCall(ProgrammableIndividualCall individualCall)
            : base(individualCall)
        {
            Object[] args;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "ProgrammableIndividualCall(const IndividualCall^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)" });
                // Must be assigned before SubscribeEvents at the end of the constructor, because
                // that method subscribes this object on the aggregator.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _currentProgrammableIndividualCallModel = individualCall._currentProgrammableIndividualCallModel;
                _showMessage = individualCall._showMessage;
                _Order = individualCall._Order;
                _callName = individualCall._callName;
                _longName = individualCall._longName;
                _unitId = individualCall._unitId;
                _allCall = individualCall._allCall;
                _digital = individualCall._digital;
                _p25Encrypted = individualCall._p25Encrypted;
                _displayList = individualCall._displayList;
                _p25Collection = individualCall._p25Collection;
                _display = individualCall._display;
                _wANetwork = individualCall._wANetwork;
                _isdisplayListEnable = individualCall._isdisplayListEnable;
                _selectedP25Wan = individualCall._selectedP25Wan;
                _isCallSetCountReached = individualCall._isCallSetCountReached;
                _inComplete = individualCall._inComplete;
                _isEditable = individualCall._isEditable;
                // Resets the panel fields for this object's guid first, so that the next statement
                // can overwrite the default additional text with the source's. The copy keeps the
                // source's " for Call N" suffix.
                SetDefaultErrorFields();

                // Additional errorfields
                _errorPanelFields._additionalErrorString = individualCall._errorPanelFields._additionalErrorString;
                // Add this error to dictionary
                CopyErrorFromParent(individualCall._guid, this);
                // Set name to error panel based on errors dictionary
                UpdateNameInErrorPanel(_callName);
                // Subscribe to events.
                SubscribeEvents();
            args = new Object[] { "ProgrammableIndividualCall(const IndividualCall^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", args);
        }

        /// <summary>
        /// Creates a brand-new call. The options model from CreateOption receives a new entry in
        /// its IndividualCalls, and that entry becomes both the current model and CurrentElement.
        /// </summary>
        public ProgrammableIndividualCall()
        {
            ProgrammableIndividualCallOptionsModel model;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new object[]{"ProgrammableIndividualCall()"});
            model = CurrentPersonalityModel.CreateOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptions);
            // When CreateOption returns null, no call model is attached. The properties that read
            // CurrentProgrammableIndividualCallModel depend on this branch having run.
            if(model!=null)
            {
                ProgrammableIndividualCallModel _individualCall = CurrentPersonalityModel.AddCollections<ProgrammableIndividualCallModel>(model, model.IndividualCalls) as ProgrammableIndividualCallModel;
                _currentProgrammableIndividualCallModel = _individualCall;
               _individualCall.CurrentPersonalityModel = null;

                CurrentElement = _currentProgrammableIndividualCallModel;
            }
            _showMessage = true;
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "IndividualCall", new object[] { "IndividualCall()" });
            // New calls start editable, while the copy constructor takes the flag from its source.
            _isEditable = true;
        }

        /// <summary>
        /// Called only from Dispose(true). Its real work is the UnSubscribeEvents call; the rest is
        /// trace logging.
        /// </summary>
        private void ReleaseResources()
        {
            Object[] args;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "~ProgrammableIndividualCall()" });
                args = new Object[] { "~ProgrammableIndividualCall()", "RaiseForUnitId(99999999)" };
                Logger.Debug(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", args);
                UnSubscribeEvents();
            args = new Object[] { "~ProgrammableIndividualCall()" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", args);
        }

        /// <summary>
        /// Fills the error panel fields that identify this call. Example: for the second call in
        /// the list, Order is "2" and the suffix becomes " for Call 2".
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Object[] args;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "SetDefaultErrorFields()" });
                _errorPanelFields.Element = "Programmable Individual Call Options";
                _errorPanelFields.Name = "Programmable Individual Call Options";
                _errorPanelFields.Guid = _guid;
                _errorPanelFields.ErrObject = this;
                _errorPanelFields.ChildGuid = "";
                _errorPanelFields.ErrChildObject = null;
                if(Order != null)
                {
                    _errorPanelFields.AdditionalErrorString = " for Call " + Order;
                }
                else
                {
                    // Fallback suffix used when Order yields null.
                    _errorPanelFields.AdditionalErrorString = " for Call 0000";
                }
                _errorPanelFields.Field = "";
                _errorPanelFields.Detail = "";
                _errorPanelFields.ControlName = "";
                _errorPanelFields.RadioType = "";
            args = new Object[] { "SetDefaultErrorFields()" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", args);
        }

        /// <summary>
        /// Points _p25Collection at the live P25Networks collection of the current personality view
        /// model. When there is no current personality view model, or it has no p25Networks, an
        /// empty collection is used instead, so readers never get null.
        /// </summary>
        public void GetP25Collection()
        {
            Object[] args;
            P25NetworksViewModel p25model;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "GetP25Collection()" });
            if (PersonalityDistributor._currentPersViewModel != null && (p25model = PersonalityDistributor._currentPersViewModel.p25Networks) != null)
            {
                _p25Collection = p25model.P25Networks;
            }
            else
            {
                _p25Collection = new ObservableCollection<P25NetworkViewModel>();
            }
            args = new Object[] { "GetP25Collection()" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", args);
        }

        /// <summary>
        /// Must be balanced by UnSubscribeEvents. Calling it twice adds ErrCountChanged to
        /// IsErrorCountChanged twice, and CheckInComplete would then run twice for each change.
        /// </summary>
        public void SubscribeEvents()
        {
            Object[] args;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_NONE, "ProgrammableIndividualCall", new Object[] { "SubscribeEvents()" });
            IsErrorCountChanged += ErrCountChanged;
            _eventAggregator.Subscribe(this);
            args = new Object[] { "SubscribeEvents()" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_NONE, "IndividualCall", args);
        }

        /// <summary>
        /// Reverses both subscriptions made by SubscribeEvents. Dispose(true) reaches it through
        /// ReleaseResources.
        /// </summary>
        public void UnSubscribeEvents()
        {
            Object[] args;
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_NONE, "ProgrammableIndividualCall", new Object[] { "UnSubscribeEvents()" });
            IsErrorCountChanged -= ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
            args = new Object[] { "UnSubscribeEvents()" };
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_NONE, "ProgrammableIndividualCall", args);
        }

        /// <summary>
        /// Resolves the collection again on every read, so the list follows whichever networks view
        /// model is current. It is kept out of YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25NetworkViewModel> P25Collection
        {
            get
            {
                GetP25Collection();
                return _p25Collection;
            }

        }

        /// <summary>
        /// Derived from the model's SelectedP25Wan and returns an empty string when none is set.
        /// Assigning to it has no effect.
        /// </summary>
        public String SelectedP25WanName
        {
            get
            {
                if(CurrentProgrammableIndividualCallModel.SelectedP25Wan != null)
                {
                    return CurrentProgrammableIndividualCallModel.SelectedP25Wan.Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Because of the negation around the chain of not-equal tests, this is true when RadioID
        /// matches any of the ten listed XG radios. Example: an XG100 id fails the third test, the
        /// chain is false, and the result is true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXGRadioType
        {
            get
            {
                return !(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG50P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100X) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100XE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100PX) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25N) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25G) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75XE) &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75X));
            }
        }

        /// <summary>
        /// The getter returns the backing field, null included. The setter copies the chosen
        /// network's model into the call model.
        /// </summary>
        public P25NetworkViewModel SelectedP25Wan
        {
            get
            {
                if(_selectedP25Wan != null)
                {
                    return _selectedP25Wan;
                }
                return null;
            }
            set
            {
                _selectedP25Wan = value;
                // Assigning null clears only this view model's field. The call model keeps its
                // previous network, so SelectedP25WanData and SelectedP25WanName still report it.
                if(value != null)
                {
                    CurrentProgrammableIndividualCallModel.SelectedP25Wan = value.CurrentP25NetworkModel;
                }
                RaisePropertyChanged("SelectedP25Wan");
            }
        }

        /// <summary>
        /// Reads and writes the network model on the call model directly, bypassing the
        /// _selectedP25Wan view-model field.
        /// </summary>
        public P25NetworkModel SelectedP25WanData
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.SelectedP25Wan;
            }
            set
            {
                CurrentProgrammableIndividualCallModel.SelectedP25Wan = value;
                RaisePropertyChanged("SelectedP25WanData");
            }
        }

        /// <summary>
        /// Fetched again from the personality model on each read.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> P25WanDataList
        {
            get
            {
                return CurrentPersonalityModel.GetNetworks();
            }
        }

        /// <summary>
        /// The getter ignores _Order and computes the call's 1-based position in its parent's
        /// IndividualCalls list. That keeps the number right after calls are added or removed.
        /// </summary>
        public String Order
        {
            get
            {
                // Example: the third call has IndexOf 2 and yields "3". A model missing from the
                // list gives IndexOf -1 and yields "0".
                Int32 index = 1 + (CurrentProgrammableIndividualCallModel.ParentModel as ProgrammableIndividualCallOptionsModel).IndividualCalls.IndexOf(CurrentProgrammableIndividualCallModel);
                return index.ToString();
            }
            set
            {
                _Order = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange("Order");
                }
                else
                {
                    RaisePropertyChanged("Order");
                }
            }
        }

        public String CallName
        {
            get
            {

                return CurrentProgrammableIndividualCallModel.CallName;
            }
            set
            {
                // Null and empty values are stored unchanged. Anything else is uppercased first,
                // so "dispatch" is stored as "DISPATCH".
                if (value != "" && value != null)
                {
                    value = value.ToUpper();
                }
                CurrentProgrammableIndividualCallModel.CallName = value;
                // Re-checks the error state before the CallName notice is sent, so an InComplete
                // change is raised and published first.
                CheckInComplete();
                if (_validationflag)
                {
                    NotifyOfPropertyChange("CallName");
                }
                else
                {
                    RaisePropertyChanged("CallName");
                }
            }
        }

        public String LongName
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.LongName;
            }
            set
            {
                // Uppercases non-null input; null is stored as null.
                if (null != value)
                {
                    value = value.ToUpper();
                }
                CurrentProgrammableIndividualCallModel.LongName = value;
                RaisePropertyChanged("LongName");
            }
        }

        /// <summary>
        /// Reads HasError from the model, not the cached _inComplete flag used by CheckInComplete.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.HasError;
            }
        }

        public Boolean Allcall
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.Allcall;
            }
            set
            {
                CurrentProgrammableIndividualCallModel.Allcall = value;
                RaisePropertyChanged("Allcall");
                // IsDisplayEnabled depends on Allcall, so the view must re-query it whenever
                // Allcall changes.
                NotifyOfPropertyChange("IsDisplayEnabled");
            }
        }

        public Boolean Digital
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.Digital;
            }
            set
            {
                    CurrentProgrammableIndividualCallModel.Digital = value;
                    RaisePropertyChanged("Digital");
                    // Both enable flags below use Digital for most radios, so they are re-raised
                    // here.
                    RaisePropertyChanged("IsP25WANEnabled");
                    RaisePropertyChanged("IsEncryptedEnabled");
            }
        }

        public Int32 UnitId
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.UnitId;
            }
            set
            {
                CurrentProgrammableIndividualCallModel.UnitId = value;
                // Same order as CallName: the error state is re-checked before the UnitId notice
                // goes out.
                CheckInComplete();
                if (_validationflag)
                {
                    NotifyOfPropertyChange("UnitId");
                }
                else
                {
                    RaisePropertyChanged("UnitId");
                }
            }
        }

        /// <summary>
        /// Records a UnitId data error through SetDataError, writing the result to the caller's
        /// flag through the pointer. The error is raised only when all four conditions hold: the
        /// radio is XG, the id is not all-call, the id is non-negative, and ValidateUnitId rejects
        /// it. A negative id or an all-call entry makes no SetDataError call.
        /// </summary>
        public unsafe void ErrorValidationForUnitId(Int32 ErrunitId, bool* hasError)
        {
            Object[] args;
            // If XG series then Unit ID field should accept 0 - 16777211.
            if (IsXGRadioType == true && !bRule.ValidateUnitId(ErrunitId, 0, CommonFunctionalities.UNIT_ID_MAX) && Allcall == false && ErrunitId >= 0)
            {
                args = new Object[] { };
                SetDataError("UnitId", string.Format(Translate.Translate("UnitIdToolTip").ToString(), args), "Unit Id", "IndividualCallDetailedPageView", ref *hasError);
            }
        }

        public Boolean P25Encrypted
        {
            get
            {
                return CurrentProgrammableIndividualCallModel.P25Encrypted;
            }
            set
            {
                CurrentProgrammableIndividualCallModel.P25Encrypted = value;
                RaisePropertyChanged("P25Encrypted");
            }
        }

        /// <summary>
        /// Each read builds a new list of the three display choices. These are the same strings the
        /// Display getter maps stored codes to.
        /// </summary>
        public List<String> DisplayList
        {
            get
            {
                _displayList = new List<String>();
                _displayList.Add("Alpha");
                _displayList.Add("Numeric");
                _displayList.Add("Alpha & Numeric");

                return _displayList;

            }
            set
            {
                _displayList = value;
                RaisePropertyChanged("DisplayList");
            }
        }

        public String Display
        {
            get
            {
                // The getter normalizes in place and writes the result back into the model.
                // Reading Display therefore changes stored data.
                if (!string.IsNullOrEmpty(CurrentProgrammableIndividualCallModel.Display))
                {
                    // Stored codes map to labels: "0" becomes "Alpha & Numeric", "1" becomes
                    // "Alpha" and "2" becomes "Numeric". Any other non-empty text is returned
                    // unchanged.
                    if (CurrentProgrammableIndividualCallModel.Display == "0")
                    {
                        CurrentProgrammableIndividualCallModel.Display = "Alpha & Numeric";
                    }
                    else if (CurrentProgrammableIndividualCallModel.Display == "1")
                    {
                        CurrentProgrammableIndividualCallModel.Display = "Alpha";
                    }
                    else if (CurrentProgrammableIndividualCallModel.Display == "2")
                    {
                        CurrentProgrammableIndividualCallModel.Display = "Numeric";
                    }
                }
                else
                {
                    // Null or empty falls back to "Alpha & Numeric", the same label as code "0".
                    CurrentProgrammableIndividualCallModel.Display = "Alpha & Numeric";
                }
                return CurrentProgrammableIndividualCallModel.Display;
            }
            set
            {
                CurrentProgrammableIndividualCallModel.Display = value;
                RaisePropertyChanged("Display");
            }
        }

        [DefaultValue("")]
        public String WANetwork
        {
            get
            {
                return _wANetwork = "";
            }
            set
            {
                _wANetwork = value;
                RaisePropertyChanged("WANetwork");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        /// <summary>
        /// Compares the current error state, which counts as true when _errors is non-null and
        /// non-empty, with the cached _inComplete. Example: the first error arriving turns false
        /// into true, so it raises InComplete once and publishes this call; a second error changes
        /// nothing and sends nothing.
        /// </summary>
        public void CheckInComplete()
        {

            if ((null != _errors && _errors.Count > 0) != _inComplete)
            {
                _inComplete = null != _errors && _errors.Count > 0;
                RaisePropertyChanged("InComplete");
                // Publishing this object lets aggregator subscribers react to the call's
                // completeness change.
                _eventAggregator.Publish(this);
            }
        }

        /// <summary>
        /// True only for XL-type radios and the XGM25GX. For every other radio it returns false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsLongNameEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XGM25GX))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// False for XL-type radios and the XGM25GX. For other radios it is true only while Allcall
        /// is off, which is why the Allcall setter re-raises it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsDisplayEnabled
        {
            get
            {
                Boolean isEnable = true;

                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XGM25GX))
                {
                    isEnable = false;
                }
                if (!CurrentProgrammableIndividualCallModel.Allcall && isEnable == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The exact inverse of IsLongNameEnabled: true except on XL-type radios and the XGM25GX.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsDigitalEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XGM25GX))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Forced true on XL-type radios, the XGM25GX and the XG75P. On all other radios it follows
        /// Digital, which is why the Digital setter re-raises it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsP25WANEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XGM25GX) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                {
                    return CurrentProgrammableIndividualCallModel.Digital == true;
                }
                return true;
            }
        }

        /// <summary>
        /// Same rule as IsP25WANEnabled, so both controls toggle together with Digital.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsEncryptedEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XGM25GX) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75P))
                {
                    return CurrentProgrammableIndividualCallModel.Digital == true;
                }
                return true;
            }
        }

        /// <summary>
        /// Read-only. It is set only by the constructors, and every pass-through property
        /// dereferences it.
        /// </summary>
        public ProgrammableIndividualCallModel CurrentProgrammableIndividualCallModel
        {
            get
            {
                return _currentProgrammableIndividualCallModel;
            }
        }

        /// <summary>
        /// Backing field for IsEditable. New calls set it to true, and the copy constructor takes
        /// it from the source.
        /// </summary>
        private bool _isEditable;

        /// <summary>
        /// Handler for the base class's IsErrorCountChanged event. It brings InComplete up to date
        /// after any error count change.
        /// </summary>
        private void ErrCountChanged(object Sender, EventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "ErrCountChanged(Object^ Sender, EventArgs^  e)" });
            CheckInComplete();
            Logger.TraceExitMethod(Logger.ScreenType.SCREEN_PERSONALITY, "ProgrammableIndividualCall", new Object[] { "ErrCountChanged(Object^ Sender, EventArgs^  e)" });
        }

        /// <summary>
        /// Registers SelectedP25WanData and SelectedP25WanName under the SelectedP25Wan key,
        /// replacing any list already stored there.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            _dataErrors["SelectedP25Wan"] = new List<string>();
            _dataErrors["SelectedP25Wan"].Add("SelectedP25WanData");
            _dataErrors["SelectedP25Wan"].Add("SelectedP25WanName");
        }

        #region dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit-dispose path unsubscribes; the finalizer path goes straight to
            // base.Dispose(false).
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // Runs even if ReleaseResources throws, so the base class's cleanup still
                    // happens.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion dispose
    }

}
