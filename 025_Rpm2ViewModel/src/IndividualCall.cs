/*
 * Provides the view model for a single individual call inside an individual call set, wrapping one
 * IndividualCallModel that most properties read from and write through to. Property setters first
 * ask the parent IndividualCallSet through IsGlobalSetModified whether a change may be applied,
 * and the parent is reached either as ParentObject or through the error panel's ErrObject. The
 * event aggregator delivers rename, P25 network and clear-reference messages to the Handle
 * methods. CheckInComplete publishes this object when its error state stops matching the parent
 * set's. Three constructors cover copying an existing call, wrapping a given model, and creating a
 * new model inside the current set, and Dispose unsubscribes through _Destructor_.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public partial class IndividualCall : ErrorModelBase, IHandle<NameHolder>,
                                                  IHandle<P25NetworkViewModel>,
                                                  IHandle<P25NetworksEventAggregator>
    {
        #region Fields
        /// <summary>
        /// Set to true by the model constructor and carried over by the copy constructor; nothing
        /// else in this class reads it.
        /// </summary>
        public bool _showMessage;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;
        /// <summary>
        /// Written only by the Order setter; the Order getter ignores it and recomputes the value
        /// from the call's position in its set.
        /// </summary>
        private string _Order;
        private string _callName;
        private string _longName;
        private int _unitId;
        private bool _allCall;
        private bool _digital;
        private bool _globalEncryptedP25;        
        private bool _p25Encrypted;
        /// <summary>
        /// Rebuilt on every DisplayList read, so anything assigned through the setter lasts only
        /// until the next get.
        /// </summary>
        private List<string> _displayList;
        /// <summary>
        /// Replaced with a new filtered collection each time GetP25Collection runs.
        /// </summary>
        private ObservableCollection<P25NetworkViewModel> _p25Collection;
        private string _display;
        private string _wANetwork;
        private bool _isdisplayListEnable;
        private P25NetworkViewModel _selectedP25Wan;
        /// <summary>
        /// Backs both IsCallSetCountReached and IsdisplayListEnable, so setting either one changes
        /// what both return.
        /// </summary>
        private bool _isCallSetCountReached;
        /// <summary>
        /// Caches the last error state that CheckInComplete saw, so that InComplete is raised and
        /// the parent is notified only when that state flips.
        /// </summary>
        private bool _inComplete;
        private bool _isEditable;
        private bool _isUnitIdError;
        /// <summary>
        /// The model behind almost every property. It is set by the model constructor and by the
        /// parameterless constructor; it stays null when the parameterless constructor finds no
        /// usable call set.
        /// </summary>
        RPM2_Model.IndividualCallModel _currentICallModel;
        private object _baseSetsViewmodel;
        #endregion Fields
        #region Event Definitions
        /// <summary>
        /// Raised by RaiseForUnitId. Handlers report their verdict by setting Valid on the event
        /// args, and the value is read back once the handlers return.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidateSubGroupOfMGEventArgs> IsUnitIdPresent;

        /// <summary>
        /// Raises the IsUnitIdPresent event
        /// </summary>
        protected virtual void raise_IsUnitIdPresent(object sender, ValidateSubGroupOfMGEventArgs e)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the null
            // test and the call cannot cause a null invocation.
            EventHandler<ValidateSubGroupOfMGEventArgs> handler = IsUnitIdPresent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion Event Definitions
        /// <summary>
        /// Builds a copy of copyGroup attached to a different owner, nameHolder. Plain fields are
        /// copied; the list, the collection and the selected network are reference types, so the
        /// copy shares those objects with the original. Errors recorded under the old owner and
        /// child guids are then moved to the new ones, and the copy subscribes to events.
        /// </summary>
        public IndividualCall(IndividualCall copyGroup, NameHolder nameHolder)
            : base(copyGroup)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "IndividualCall(const IndividualCall^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)");
                // The aggregator must be assigned before SubscribeEvents at the end of the
                // constructor, because that call registers this object with it.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _nameHolder = nameHolder;
                _showMessage = copyGroup._showMessage;
                _Order = copyGroup._Order;
                _callName = copyGroup._callName;
                _longName = copyGroup._longName;
                _unitId = copyGroup._unitId;
                _allCall = copyGroup._allCall;
                _digital = copyGroup._digital;
                _p25Encrypted = copyGroup._p25Encrypted;
                _displayList = copyGroup._displayList;
                _p25Collection = copyGroup._p25Collection;
                _display = copyGroup._display;
                _wANetwork = copyGroup._wANetwork;
                _isdisplayListEnable = copyGroup._isdisplayListEnable;
                _selectedP25Wan = copyGroup._selectedP25Wan;
                _isCallSetCountReached = copyGroup._isCallSetCountReached;
                _inComplete = copyGroup._inComplete;
                _isEditable = copyGroup._isEditable;
                // The unit id error flag starts cleared instead of being copied, so any duplicate
                // unit id has to be detected again for the copy.
                _isUnitIdError = false;
                // SetDefaultErrorFields overwrites AdditionalErrorString from the current Order.
                // The next line then restores the copied string, so these two lines must stay in
                // this order.
                SetDefaultErrorFields();
                _errorPanelFields._additionalErrorString = copyGroup._errorPanelFields._additionalErrorString;
                // Arguments in order are the old owner guid, the old child guid, the new owner
                // guid, this call's guid, the new owner object and this call. Errors stored
                // against the source pair are recreated against the destination pair.
                CopyErrorFromChild(copyGroup._nameHolder._guid, copyGroup._guid, nameHolder._guid, Guid, nameHolder.@object, this);
                // Makes error panel entries show the new owner's current name instead of the
                // copied one.
                UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
                SubscribeEvents();
                Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "IndividualCall(const IndividualCall^ copyGroup,NameHolder^ nameHolder):ErrorModelBase((ErrorModelBase^)copyGroup)");
            }
            catch
            {
                // Releases whatever the base constructor set up before the exception is passed on,
                // so a half-built copy does not stay registered.
                base.Dispose(true);
                throw;
            }
        }
        #region Constructors
        /// <summary>
        /// Wraps an existing model. This constructor subscribes to nothing, and it sets backing
        /// fields such as _digital directly rather than the model, so the model's own Digital value
        /// is left as loaded.
        /// </summary>
        public IndividualCall(RPM2_Model.IndividualCallModel set)
            : base(set)
        {
            try
            {
                _currentICallModel = set;
                _showMessage = true;
                // The two radio IDs named in the condition make _digital true, and any other
                // active radio ID makes it false.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTL2500) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio))
                {
                    _digital = false;
                }
                else
                {
                    _digital = true;
                }
                // An empty long name here keeps the backing field non-null, in line with the
                // LongName setter, which never stores null.
                _longName = "";
                _isEditable = true;
                _isUnitIdError = false;
                // Must run after _currentICallModel is assigned, because RefereshAAC reads
                // P25WanData, which in turn reads CurrentICallModel.SelectedP25Wan.
                RefereshAAC();
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Creates a brand new call model inside the currently targeted call set. The set is found
        /// first through the personality's TempNameHolder and otherwise through the synopsis
        /// ObjectHolder. If neither gives an IndividualCallSet with a model, no model is created
        /// and CurrentICallModel stays null.
        /// </summary>
        public IndividualCall()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "IndividualCall()");
            IndividualCallSet individualcallsetVM = null;
            RPM2_Model.IndividualCallModel ICallModel = null;
            RPM2_Model.IndividualCallModel Individualcallsetcreate = null;
            individualcallsetVM = null;
            try
            {
                // The TempNameHolder path is preferred whenever it exists, and only this path
                // assigns _nameHolder.
                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
                {
                    NameHolder namehldr = PersonalityDistributor._currentPersViewModel.TempNameHolder;
                    _nameHolder = namehldr;
                    individualcallsetVM = namehldr.@object as IndividualCallSet;
                    if (individualcallsetVM != null && individualcallsetVM.CurrentICallSetModel != null)
                    {
                        // The new model comes from AddChannel called with the set's model and
                        // false, so the call is created under that set.
                        Individualcallsetcreate = CurrentPersonalityModel.AddChannel<RPM2_Model.IndividualCallModel>(individualcallsetVM.CurrentICallSetModel, false);
                        _currentICallModel = Individualcallsetcreate;
                        // The new model's CurrentPersonalityModel is cleared right after creation,
                        // before the model is recorded as the current element.
                        Individualcallsetcreate.CurrentPersonalityModel = null;
                        // CurrentElement must point at the new model because InComplete reads
                        // CurrentElement.HasError.
                        CurrentElement = _currentICallModel;
                    }
                }
                else
                {
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM!=null && PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null)
                    {
                        individualcallsetVM = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as IndividualCallSet;
                        if (individualcallsetVM != null && individualcallsetVM.CurrentICallSetModel != null)
                        {
                            // Only this path sets Parent and ParentObject, which makes the
                            // property setters consult the set's IsGlobalSetModified. On the
                            // TempNameHolder path, ParentObject is not set here, so those setters
                            // apply every value.
                            base.Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
                            base.ParentObject = individualcallsetVM;
                            ICallModel = CurrentPersonalityModel.AddChannel<RPM2_Model.IndividualCallModel>(individualcallsetVM.CurrentICallSetModel, false);
                            _currentICallModel = ICallModel;
                            ICallModel.CurrentPersonalityModel = null;
                            CurrentElement = _currentICallModel;
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Constructors

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        private void _Destructor_()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "~IndividualCall()");
            Logger.Debug(Logger.ScreenType.VM, "IndividualCall", "~IndividualCall()", "RaiseForUnitId(99999999)");

            ViewModelDeactivate();
            this.UnSubscribeEvents();
            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "~IndividualCall()");
        }
        #endregion

        #region Methods
        /// <summary>
        /// This is used to subscribe the events
        /// </summary>
        public void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "SubscribeEvents()");
            this.IsErrorCountChanged += this.ErrCountChanged;
            _eventAggregator.Subscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "SubscribeEvents()");
        }

        /// <summary>
        /// This is used to Un subscribe the events
        /// </summary>
        public void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "UnSubscribeEvents()");
            this.IsErrorCountChanged -= this.ErrCountChanged;
            _eventAggregator.Unsubscribe(this);
            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "UnSubscribeEvents()");
        }

        /// <summary>
        /// raise_IsUnitIdPresent-- When ever we encouter any change or assigned for below unit
        /// id we raise event to see if any other call has same unit id, This Method is  simple 
        /// raise the event, and the event handler in personality class will respond and check
        /// for any error conserning unit id in current DB and set the value in event arg, Refer
        /// personality.cs exception is for global set, exception: if global Call Unit id is 0
        /// we are validating it as Radio userstaff and if My unit is 0 then we are not setting it
        /// </summary>
        /// <param name="value">int value</param>
        /// <returns>Return true if Valid else does not</returns>
        public bool RaiseForUnitId(int value, int oldvalue)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "RaiseForUnitId(int value)");

                    ValidateSubGroupOfMGEventArgs e = new ValidateSubGroupOfMGEventArgs(value);
                    e.OldUnitId = oldvalue;
                    raise_IsUnitIdPresent(this, e);

            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "RaiseForUnitId(int value)");
            return e.Valid;
        }

        /// <summary>
        /// Event hadler for err cnt changed
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void ErrCountChanged(object Sender, EventArgs e)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
                CheckInComplete();
                Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the default error panel fields for this particular grp
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "SetDefaultErrorFields()");

            _errorPanelFields.Element = Translate.Translate("IndividualCallSetGridView").ToString();
            // Taking a local copy means the null test and the reads that follow look at the same
            // holder reference.
            NameHolder nameHolderCopy = _nameHolder;

            if (nameHolderCopy != null)
            {
                _errorPanelFields.Name = nameHolderCopy._currentName;
                _errorPanelFields.Guid = _nameHolder._guid;
                _errorPanelFields.ErrObject = _nameHolder.@object;
                // The global set flag is taken from the owning set. The cast throws if the
                // holder's object is not an ErrorModelBase.
                this.IsGlobelSet = ((ErrorModelBase)_nameHolder.@object).IsGlobelSet;
            }
            _errorPanelFields.ChildGuid = this.Guid;
            _errorPanelFields.ErrChildObject = this;
            if (this.Order != null)
            {
                _errorPanelFields.AdditionalErrorString = " for Call " + this.Order;
            }
            else
            {
                _errorPanelFields.AdditionalErrorString = " for Call 0000";
            }
            // Field, Detail, ControlName and RadioType are cleared, so per-field error details
            // must be filled in after this call.
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";

            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "SetDefaultErrorFields()");
        }
        #endregion Methods

        #region Handle
        /// <summary>
        /// A clear-reference message only drops the view-model reference. The backing field is
        /// written directly, so the model's SelectedP25Wan is left as is and no change notification
        /// is raised.
        /// </summary>
        public virtual void Handle(P25NetworksEventAggregator evntAgg)
        {
            if (evntAgg.ClearReference)
            {
                _selectedP25Wan = null;
            }
        }
        /// <summary>
        /// Re-points the selected network at the instance of the same name in the personality's
        /// current network list, so that a rebuilt list does not leave this call holding a stale
        /// object. If no matching name is found, for example because the list is null or nothing is
        /// selected, the selection is cleared below.
        /// </summary>
        public virtual void Handle(RPM2_ViewModel.P25NetworkViewModel p25NetworkViewModel)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "Handle(P25NetworkViewModel^ p25NetworkViewModel)");
            try
            {
                bool exitLoop = false;
                // If the personality has no network list or nothing is selected, the loop is
                // skipped and exitLoop stays false.
                if (PersonalityDistributor._currentPersViewModel.p25Networks.P25Networks != null && SelectedP25Wan != null)
                {
                    foreach (P25NetworkViewModel tmpp25net in PersonalityDistributor._currentPersViewModel.p25Networks.P25Networks)
                    {
                        // Names are compared after uppercasing, so "Wan1" matches "WAN1".
                        if (SelectedP25Wan.Name.ToUpper() == tmpp25net.Name.ToUpper())
                        {
                            // The backing field is assigned first, so the setter on the next line
                            // compares an object with itself when it checks with the call set.
                            _selectedP25Wan = tmpp25net;
                            this.SelectedP25Wan = tmpp25net;
                            exitLoop = true;
                            break;
                        }
                    }
                }

                if (p25NetworkViewModel._isDeleted == false && p25NetworkViewModel.Equals(_selectedP25Wan) && exitLoop == false)
                {
                    this.SelectedP25Wan = p25NetworkViewModel;
                }
                // The selection is cleared when the incoming network is marked deleted and is the
                // one currently selected, and also in every case where no name match was found
                // above.
                if ((p25NetworkViewModel._isDeleted == true && (p25NetworkViewModel == this.SelectedP25Wan)) || exitLoop == false)
                {
                    SelectedP25Wan = null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "Handle(P25NetworkViewModel^ p25NetworkViewModel)");
        }

        /// <summary>
        /// To handle the event "NameHolder Changed"
        /// </summary>
        /// <param name="message"></param>
        public virtual void Handle(NameHolder message)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "Handle(NameHolder^ nameHolder)");
            // Called after a rename of this IDC

            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
                _errorPanelFields.Name = message._currentName;
            }
            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "Handle(NameHolder^ nameHolder)");
        }
        #endregion Handle

        /// <summary>
        /// Rebuilds the network choices from scratch, keeping only networks whose IsEditable is
        /// true, in the order of the personality's list. The networks view model's P25Networks must
        /// be non-null, because a foreach over null throws.
        /// </summary>
        public void GetP25Collection()
        {
            try
            {
                P25NetworkViewModel p25_nwvm = null;
                Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCall", "GetP25Collection()");
                _p25Collection = new ObservableCollection<P25NetworkViewModel>();

                if ((PersonalityDistributor._currentPersViewModel != null))
                {
                    P25NetworksViewModel p25viewmodel = PersonalityDistributor._currentPersViewModel.p25Networks;

                    if (p25viewmodel != null)
                    {
                        foreach(var item in p25viewmodel.P25Networks)
                        {
                            p25_nwvm = item;
                            if(p25_nwvm.IsEditable == true)
                            {
                                _p25Collection.Add(p25_nwvm);


                            }
                        }
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCall", "GetP25Collection()");
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Properties

        /// <summary>
        /// Property to get the P25Networks collection
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25NetworkViewModel> P25Collection
        {
            // Every read builds a new collection, so a binding gets a different instance each
            // time, and edits made to the returned collection are not kept.
            get
            {
                GetP25Collection();
                return _p25Collection;
            }
        }

        /// <summary>
        ///  Get method returns the WaName of queried SelectedWan which is selected in the selected P25Wan property .
        ///  Either get or set method can't be null as its not a behaviour.Even if no data is present as SelectedwAN Name(Null) is a data 
        ///  Set method assigns the SelectedWan based on the queried SelectedWanName.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]                
        [CompareProperty("P25 WA Network", 10, false, "", "", false)]
        public string SelectedP25WanName
        {
            // Returns the stored network's name only if that model is still in the personality's
            // current network list, otherwise an empty string; for example, a network deleted from
            // the personality reads as "".
            get
            {
                if (P25WanData != null && P25WanDataList.Contains(P25WanData))
                {
                    return P25WanData.Name;
                }
                return "";
            }
            // Applies only while an import is in progress; at any other time the assigned name is
            // ignored. During import, the first network whose name matches exactly, case included,
            // becomes P25WanData, and no match leaves the selection unchanged.
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    ObservableCollection<ChildDataElementModel> p25NetworkModelList = CurrentPersonalityModel.GetNetworks();
                    if (p25NetworkModelList != null && p25NetworkModelList.Count > 0)
                    {
                        // The foreach casts each element to P25NetworkModel, so any other element
                        // type in the list throws InvalidCastException.
                        foreach (P25NetworkModel P25netWrkModel in p25NetworkModelList)
                        {
                            if (P25netWrkModel.Name == value)
                            {
                                this.P25WanData = P25netWrkModel;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is SelectedMWWan that is selected in the Combobox , Also if PersonalityDistributor._Currentpersviewmodel is not null and more than one P25net is present then by
        /// default one item in the Combobox will be selected
        /// </summary>
        public P25NetworkViewModel SelectedP25Wan
        {
            get
            {
                
                return _selectedP25Wan;
                
            }
            // The change is allowed by the call set held in the error panel, not by ParentObject.
            // Assigning null clears only the view-model reference and leaves the model's
            // SelectedP25Wan unchanged.
            set
            {
                if (CheckChangedBeforeSetting(_selectedP25Wan, value))
                {
                    _selectedP25Wan = value;

                    if (value != null)
                    {
                        CurrentICallModel.SelectedP25Wan = (value).CurrentP25NetworkModel;
                    }
                    RaisePropertyChanged("SelectedP25Wan");
                }
            }
        }

        /// <summary>
        /// To get the Order name form Modal
        /// </summary>
        [CompareProperty("Order", 2, false, "", "", false)]
        public string Order
        {
            // Computes the display order from the call's position. The offset comes from the
            // programmable options' SelectedIndividualCallNumber, is 10 when those options are
            // missing, and is forced to 0 on the global set page or for the listed radio IDs. For
            // example, offset 10 and list index 2 give 10 + 2 + 1 = 13, shown as "013".
            get
            {
                int orderOffset = 0;
                ProgrammableIndividualCallOptionsModel progIndOptions = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptions);
                if (progIndOptions != null)
                {
                    orderOffset = Convert.ToInt32(progIndOptions.SelectedIndividualCallNumber);
                }
                else
                {
                    orderOffset = 10;
                }

                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true) || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)) || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.VISTA_XL)) ||
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.VISTA_XL_MONO)) || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PPA_5800))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NEXGEN_MOTO_APX2500_NON_ENCRYPT))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NEXGEN_MOTO_APX2500)) || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_3500))
                    ||  (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XTL_5000_MONO))
                    )
                {
                    orderOffset = 0;
                }
                // If the model is not found in its parent's list, IndexOf returns -1, which gives
                // just the offset, for example "010" or "000". The cast throws if ParentModel is
                // not an IndividualCallSetModel.
                int gsIndex = orderOffset + ((IndividualCallSetModel)(CurrentICallModel.ParentModel)).ListOfChannelOrGroup.IndexOf(this.CurrentICallModel) + 1;
                // Every read writes the computed order back to the model, so the model's Order
                // follows the list position, including after calls are reordered.
                CurrentICallModel.Order = gsIndex.ToString("000");
                int lstIndex = orderOffset + ((IndividualCallSetModel)(CurrentICallModel.ParentModel)).ListOfChannelOrGroup.IndexOf(this.CurrentICallModel) + 1;
                return lstIndex.ToString("000");
            }
            // The new value goes to the model only if ParentObject is null or the set approves it.
            // The next read of Order recomputes the value from the position and writes that over
            // the model again.
            set
            {
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.Order, value))
                {
                    _Order = value;
                    CurrentICallModel.Order = value;
                    NotifyOfPropertyChange("Order");
                }
            }
        }

        /// <summary>
        /// To get the Call Name from Modal,  Also need to change means what logic is gonna come to get the
        /// Name , Needs to be corrected
        /// </summary>
        public string CallName
        {
            get
            {
                return CurrentICallModel.CallName;
            }

            // The set's approval is asked with the raw value and the model's current name. A
            // non-empty name is then uppercased and trimmed, so "  unit a " is stored as "UNIT A".
            // Null and empty strings are stored unchanged.
            set
            {
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.CallName, value))
                {
                    if (value != "" && value != null)
                    {
                        value = value.ToUpper().Trim();
                    }
                    _callName = value;
                    CurrentICallModel.CallName = value;                    
                    RaisePropertyChanged("CallName");
                }
            }
        }

        /// <summary>
        /// Long Name which will have to be shown in radio
        /// </summary>
        public string LongName
        {
            get
            {
                return CurrentICallModel.LongName;
            }
            // Uppercases the long name without trimming it, and stores null as an empty string so
            // the model never holds null. For example, "Team One" becomes "TEAM ONE".
            set
            {
                if (ParentObject == null ||
                    ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.LongName, value))
                {
                    if (value != null)
                    {
                        value = value.ToUpper();
                    }

                    if (value == null)
                    {
                        _longName = string.Empty;
                        CurrentICallModel.LongName = string.Empty;
                    }
                    else
                    {
                        _longName = value;
                        CurrentICallModel.LongName = value;
                    }
                    RaisePropertyChanged("LongName");
                }
            }
        }


        /// <summary>
        /// Bool Value which indicates availability of Err stat conditions pertaining to the ctrl
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]        
        public bool InComplete
        {
            // Reports the current element's error flag directly. CheckInComplete raises the change
            // notification for it when the cached _inComplete flips.
            get
            {
                return this.CurrentElement.HasError;
            }
        }

        /// <summary>
        /// Sets wheather the current call is All call or normal call,
        /// Among these two Set & Get Operations s are happening currentICallModel
        /// </summary>
        public virtual bool Allcall
        {
            get
            {
                return CurrentICallModel.Allcall;
            }
            // Enabling all call forces Display to "1", which the Display getter shows as "Alpha".
            // Turning it off leaves Display alone. IsDisplayEnabled depends on Allcall, so its
            // notification is raised as well.
            set
            {
                bool trueflag = true;
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.Allcall, value))
                {
                    _allCall = value;
                    CurrentICallModel.Allcall = value;                    
                    RaisePropertyChanged("Allcall");
                    this.NotifyOfPropertyChange("IsDisplayEnabled"); 
                    // Display's own setter still asks the call set for approval, so the forced "1"
                    // can be refused separately from the Allcall change.
                    if (value == trueflag)
                    {
                        Display = "1";
                    }
                }
            }
        }

        /// <summary>
        /// THis is for P25 States , as in V Band it is not capable to have this
        /// property
        /// </summary>
        public virtual bool Digital
        {
            get
            {
                return CurrentICallModel.Digital;
            }

            // After the flag is stored, SelectedP25Wan is assigned to itself so the setter runs
            // again and copies any non-null selection back into the model. The WAN and encryption
            // visibility properties depend on Digital and are notified.
            set
            {
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.Digital, value))
                {
                    _digital = value;
                    CurrentICallModel.Digital = value;
                    SelectedP25Wan = SelectedP25Wan;
                    RaisePropertyChanged("Digital");
                    this.NotifyOfPropertyChange("IsP25WANEnabled");
                    this.NotifyOfPropertyChange("IsEncryptedEnabled");
                }
            }
        }

        /// <summary>
        ///  Unit IDS , This also have validation , which works on RadioFamily Based
        /// </summary>
        public virtual int UnitId
        {
            get
            {
                return CurrentICallModel.UnitId;
            }
            // Two gates apply. The first compares the backing field, not the model, through the
            // error panel's call set; the second compares the model value through ParentObject.
            // The backing field changes only in this setter and in the copy constructor, so it can
            // differ from the model's UnitId after loading.
            set
            {
                if (CheckChangedBeforeSetting(_unitId, value))
                {
                    if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.UnitId, value))
                    {                        
                        _unitId = value;
                        CurrentICallModel.UnitId = value;
                        if (_errorPanelFields != null && _errorPanelFields.ErrObject != null && ((_errorPanelFields.ErrObject).ToString()).Contains("IndividualCallSet") == true)
                        {
                            IndividualCallSet individualCallSetObject = (IndividualCallSet)_errorPanelFields.ErrObject;
                        }

                        RaisePropertyChanged("UnitId");
                    }
                }
            }
        }

        /// <summary>
        /// ErrorValidationForUnitId
        /// </summary>
        public unsafe void ErrorValidationForUnitId(int ErrunitId,bool *hasError)
        {
            if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.VISTA_XL))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.VISTA_XL_MONO))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.PPA_5800)) 
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID !=Convert.ToInt32(Radios.NEXGEN_MOTO_APX2500_NON_ENCRYPT))
                && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.NEXGEN_MOTO_APX2500))
            && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.APX_3500))
             && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTL_5000_MONO))
            )
            {
                // A unit id error is recorded only when bRule.ValidateUnitId rejects the id
                // against 0 and CommonFunctionalities.UNIT_ID_MAX and the call is not an all call.
                // All calls skip the unit id check.
                if ((!bRule.ValidateUnitId(ErrunitId, 0, CommonFunctionalities.UNIT_ID_MAX)) && (!Allcall))
                {
                    SetDataError("UnitId", string.Format(Translate.Translate("UnitIdToolTip").ToString()), "Unit Id", "IndividualCallDetailedPageView", ref *hasError);
                }
            }
            else
            {
                if ((!bRule.ValidateUnitId(ErrunitId, 0, CommonFunctionalities.UNIT_ID_MAX)) && (!Allcall))
                {
                    SetDataError("UnitId", string.Format(Translate.Translate("UnitIdToolTip").ToString()), "Unit Id", "IndividualCallDetailedPageView", ref *hasError);
                }
            }
        }

        /// <summary>
        /// Native P25 Encrypt property
        /// </summary>
        public virtual bool P25Encrypted
        {
            get
            {
                return CurrentICallModel.P25Encrypted;
            }
            // The encryption flag lives in the model; the backing field only mirrors the last
            // value that was approved.
            set
            {
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.P25Encrypted, value))
                {
                    _p25Encrypted = value;
                    CurrentICallModel.P25Encrypted = value;
                    RaisePropertyChanged("P25Encrypted");
                }
            }
        }

        /// <summary>
        /// Displays the Alpha and Numeric of Strings that will be handled in UI to show .
        /// This is an ObservableCollection Which is bound to Combobox ,In the UI.
        /// </summary>
        public List<string> DisplayList
        {
            // Returns a new three-item list on every read, in the order Alpha, Numeric, Alpha &
            // Numeric, and replaces the backing field each time.
            get
            {
                List<string> lst = new List<string>();
                _displayList = lst;
                lst.Add("Alpha");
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

        /// <summary>
        /// Selected display entry selected in the combobox
        /// </summary>
        public string Display
        {
            // Translates stored display codes into combobox text and writes the text back to the
            // model. Null, empty or "0" become "Alpha & Numeric", "1" becomes "Alpha" and "2"
            // becomes "Numeric"; any other stored value is returned as it is.
            get
            {
                if (string.IsNullOrEmpty(CurrentICallModel.Display))
                {
                    CurrentICallModel.Display = "Alpha & Numeric";
                }
                else
                {
                    if (CurrentICallModel.Display == "0")
                    {
                        CurrentICallModel.Display = "Alpha & Numeric";
                    }
                    else if (CurrentICallModel.Display == "1")
                    {
                        CurrentICallModel.Display = "Alpha";
                    }
                    else if (CurrentICallModel.Display == "2")
                    {
                        CurrentICallModel.Display = "Numeric";
                    }
                }
                return CurrentICallModel.Display;
            }
            set
            {
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.Display, value))
                {
                    _display = value;
                    CurrentICallModel.Display = value;
                    // FireRaisePropertyChange picks which of the two base notification methods
                    // reports the Display change.
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("Display");
                    }
                    else
                    {

                        NotifyOfPropertyChange("Display");
                    }
                }
            }
        }

        /// <summary>
        /// When a P25 network is created ,this property saves that data . 
        /// </summary>
        public string WANetwork
        {
            // Always reads as an empty string and clears the backing field, so a value set through
            // the setter is never returned.
            get
            {
                _wANetwork = "";
                return "";
            }
            set
            {
                // The setter applies a value only if the error panel's call set allows it, and
                // then raises a change notification.
                if (CheckChangedBeforeSetting(_wANetwork, value))
                {
                    _wANetwork = value;
                    RaisePropertyChanged("WANetwork");
                }
            }
        }

        /// <summary>
        /// Shares the model's SelectedP25Wan with the SelectedP25Wan view-model property, which is
        /// why the setter raises notifications for both names. The getter returns null when no
        /// network is stored.
        /// </summary>
        public RPM2_Model.P25NetworkModel P25WanData
        {
            get
            {
                if (CurrentICallModel.SelectedP25Wan != null)
                {
                    return CurrentICallModel.SelectedP25Wan;
                }
               
                 return null;
            }
            
            set
            {
                // The setter is gated by ParentObject alone. Unlike SelectedP25Wan, it accepts
                // null and stores it in the model.
                if (ParentObject == null || ((IndividualCallSet)ParentObject).IsGlobalSetModified(CurrentICallModel.SelectedP25Wan, value))
                {
                    CurrentICallModel.SelectedP25Wan = value;
                    RaisePropertyChanged("SelectedP25Wan");
                    RaisePropertyChanged("P25WanData");
                }
            }
        }



        /// <summary>
        /// Queries the personality's networks on every read; SelectedP25WanName checks membership
        /// against this list.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> P25WanDataList
        {
            get
            {
                return CurrentPersonalityModel.GetNetworks();
            }
        }
        /// <summary>
        /// Reads and writes _isCallSetCountReached rather than _isdisplayListEnable, so it always
        /// matches IsCallSetCountReached.
        /// </summary>
        public bool IsdisplayListEnable
        {
            get
            {
                return _isCallSetCountReached;
            }
            set
            {
                _isCallSetCountReached = value;
            }
        }
        /// <summary>
        /// This returns the flag which indicates if the call set count has reached the limit or not 
        /// </summary>
        public bool IsCallSetCountReached
        {
            get
            {
                return _isCallSetCountReached;
            }
            set
            {
                _isCallSetCountReached = value;
            }
        }

        /// <summary>
        /// Set by RefereshAAC from the network privileges. Each assignment raises a notification
        /// even if the value has not changed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)] 
        public bool IsEditable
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

        #region Operations

        /// <summary>
        /// To check if any prop of this grp vm produced a Validation error
        /// </summary>
        public void CheckInComplete()
        {
            try
            {
                if (this._inComplete != (null != _errors && _errors.Count > 0))
                {
                    _inComplete = (null != _errors && _errors.Count > 0);
                    RaisePropertyChanged("InComplete");

                    //fire event only if incomplete value of MG changed
                    IndividualCallSet individualCallParentModel = null;
                    // The owning set is recognised by the text of ErrObject.ToString(), which
                    // depends on that text containing the type name, as the default
                    // object.ToString does.
                    if (_errorPanelFields != null && _errorPanelFields.ErrObject != null && ((_errorPanelFields.ErrObject).ToString()).Contains("IndividualCallSet") == true)
                    {
                        individualCallParentModel = (IndividualCallSet)_errorPanelFields.ErrObject;
                    }
                    // individualCallParentModel stays null when ErrObject is not an
                    // IndividualCallSet. In that case no comparison is made and nothing is
                    // published.
                    if (individualCallParentModel != null && this._inComplete != individualCallParentModel.InComplete)
                    {
                        _eventAggregator.Publish(this);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Operations

        /// <summary>
        /// Vaildateing
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]    
        public bool IsLongNameEnabled
        {
            // Long names are enabled on the global set page, for any radio that
            // CommonFunctionalities.IsXLType accepts, and for the one radio ID named in the
            // condition; every other radio returns false.
            get
            {
                // for XG-100P avoid long names
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true) ||  CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))
                {
                    return true;
                }
                return false;
            }

        }




        /// <summary>
        /// Checking if this grpVM is a duplicate
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual bool IsDuplicate
        {
            // Write-only switch. True makes the model raise its unit id duplicate error, and false
            // makes it check and remove that error, in both cases for
            // ErrorHandlingForRadios.ALL_Radio.
            set
            {
                if (value)
                {
                    RaiseErrorForUnitID();
                }
                else
                {
                    CheckAndRemoveUnitID();
                }
            }
        }






        /// <summary>
        /// Routes through the model's IIndividualCall interface, so the error is recorded on the
        /// model and not on this view model.
        /// </summary>
        public void RaiseErrorForUnitID()
        {
            ((IIndividualCall)CurrentICallModel).RaiseErrorForUnitID(true, ErrorHandlingForRadios.ALL_Radio);
        }

        public void CheckAndRemoveUnitID()
        {
            ((IIndividualCall)CurrentICallModel).RaiseErrorForUnitID(false, ErrorHandlingForRadios.ALL_Radio);
        }

        /// <summary>
        /// Read-only; only the constructors assign the underlying field.
        /// </summary>
        public RPM2_Model.IndividualCallModel CurrentICallModel
        {
            get
            {
                return _currentICallModel;
            }
        }

        /// <summary>
        /// Gettor Wrapper for the Display String
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]        
        public bool IsDisplayEnabled
        {
            // The display selector is disabled for radios that IsXLType accepts and for the one
            // named radio ID. For every other radio it is enabled unless the call is an all call;
            // for example, a non-listed radio with Allcall true returns false.
            get
            {
                bool alphaNumeric = true;
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))
                {
                    alphaNumeric = false;
                }
                if (!Allcall && alphaNumeric)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// For V-band, OCP has no Digital Options
        /// (Visible) IsDigital
        /// This is will determine the Visible property of Digital field
        /// if Current personality belongs to XG-100p it will not get displayed
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]     
        public virtual bool IsDigitalEnabled
        {
            // Returns false only for the one named radio ID and true for every other radio.
            get
            {
                // for XG-100P avoid indiviaual call digital option
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio))                
                    return true;
                    else return false;
            }
        }

        /// <summary>
        /// This field will determine the visible property for P25WAN
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)] 
        public bool IsP25WANEnabled
        {
            // For the two named radio IDs the WAN field is always enabled. For any other radio it
            // follows Digital, so a non-digital call hides it.
            get
            {
                // for XG-100P and XTL avoid indiviaual call digital option
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTL2500))
                {
                    return Digital ? true : false;

                }
                else return true ;
                
            }
        }

        /// <summary>
        /// IsEncryptedEnabled 
        /// This field will determine the Visible Property of P25Encrytion Field
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]                  
        public virtual bool IsEncryptedEnabled
        {
            // For the two named radio IDs encryption is always enabled. For other radios it is
            // enabled on the global set page, and otherwise only when Digital is true.
            get
            {
                // for XG-100P and XTL avoid indiviaual call digital option
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XTL2500))
                {
                    if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true)
                    {
                        return true;
                    }
                    return Digital ? true : false;
                }
                else return true;

            }
        }



        //Globel set UI changes
        /// <summary>
        /// This flag will decide if a Wan name field is required to be shown to User , i.e in Global set scenario wan name would not be required to be shown
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]        
        public bool ShowP25WanName
        {
            // Each read raises its own change notification before returning. The result is false
            // on the global set page and true everywhere else, including when no synopsis view
            // model exists.
            get
            {
                NotifyOfPropertyChange("ShowP25WanName");
                if ((PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage == true))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// A plain holder; this class neither reads nor changes the stored object.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public object BaseSet
        {
            get { return _baseSetsViewmodel; }
            set { _baseSetsViewmodel = value; }
        }



        #endregion Properties

        /// <summary>
        /// Called from _Destructor_ during disposal; it currently only forwards to the base
        /// deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {            
            base.ViewModelDeactivate();
        }

        #region Validations
        /// <summary>
        /// This event will manage the future AAC restrictions , For Ex: Skyaline ones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AACLicensesChanged(object sender, EventArgs e)
        {
            try
            {                
                PersonalityViewModel tempPersonalityViewModel = null;
                RPMEventAggregator rpmEventAggregator = null;
                // get a valid copy of the PersonalityViewModel via from EventAggregator
                tempPersonalityViewModel = PersonalityDistributor._currentPersViewModel;
                // The cast gives null if the aggregator is not an RPMEventAggregator, and the next
                // line would then throw.
                rpmEventAggregator = _eventAggregator as RPMEventAggregator;
                PersonalityDistributor._currentPersViewModel = rpmEventAggregator.CurrentPersonalityViewModel as PersonalityViewModel;

                RefereshAAC();

                //restore PersonalityViewModel
                PersonalityDistributor._currentPersViewModel = tempPersonalityViewModel;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Referesh AAC 
        /// </summary>
        private void RefereshAAC()
        {
            try
            {
                if (this.P25WanData != null && !string.IsNullOrEmpty(this.P25WanData.WacnHexBase) && !string.IsNullOrEmpty(this.P25WanData.SystemIDHexBase))
                {
                    string s_waccn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.WacnHexBase);
                    string s_sysId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(P25WanData.SystemIDHexBase);
                    bool editable = AACUtility.Instance.CheckP25NetworkPrivilege(s_waccn, s_sysId, P25NetworkPrivilege.DEFAULT_CANCREATE) && AACUtility.Instance.CheckP25NetworkPrivilege(s_waccn, s_sysId, P25NetworkPrivilege.DEFAULT_CANEDIT) && AACUtility.Instance.CheckP25NetworkPrivilege(s_waccn, s_sysId, P25NetworkPrivilege.DEFAULT_CANDELETE);

                    if (editable == true)
                    {
                        IsEditable = true;
                    }
                    else
                    {
                        IsEditable = false;
                    }
                }
                else
                {
                    IsEditable = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the parent call set held by the error panel fields, if any
        /// </summary>
        private IndividualCallSet GetErrorPanelCallSet()
        {
            if (_errorPanelFields != null && _errorPanelFields.ErrObject != null && _errorPanelFields.ErrObject.ToString().Contains("IndividualCallSet"))
            {
                return (IndividualCallSet)_errorPanelFields.ErrObject;
            }
            return null;
        }

        /// <summary>
        /// Checks with the parent call set whether the P25 network may be set
        /// </summary>
        private bool CheckChangedBeforeSetting(P25NetworkViewModel field, P25NetworkViewModel value)
        {
            IndividualCallSet callSet = GetErrorPanelCallSet();
            if (callSet != null && !callSet.IsGlobalSetModified(field, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks with the parent call set whether the integer value may be set
        /// </summary>
        private bool CheckChangedBeforeSetting(int field, int value)
        {
            IndividualCallSet callSet = GetErrorPanelCallSet();
            if (callSet != null && !callSet.IsGlobalSetModified(field, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks with the parent call set whether the string value may be set
        /// </summary>
        private bool CheckChangedBeforeSetting(string field, string value)
        {
            IndividualCallSet callSet = GetErrorPanelCallSet();
            if (callSet != null && !callSet.IsGlobalSetModified(field, value))
            {
                return false;
            }
            return true;
        }
        #endregion Validations

        /// <summary>
        /// Updates the _DataErrors collection for properties where dependent properties exist that should be checked when a property changes value
        ///  (i.e. changing the MG number when the names match)
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            _dataErrors["SelectedP25Wan"] = new List<string>();
            _dataErrors["SelectedP25Wan"].Add("P25WanData");
            _dataErrors["SelectedP25Wan"].Add("SelectedP25WanName");
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _Destructor_();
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
