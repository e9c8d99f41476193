using BusinessEngineRules_Helper;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Base for every screen view model: builds the business rules from the current personality,
    /// links to that personality's event aggregator and holds view state that is shared across
    /// screens.
    /// </summary>
    public class ViewModelBase : Screen, IViewModelBase
    {
        /// <summary>
        /// Static, so one value is shared by every view model instance and every personality.
        /// </summary>
        public static object _defaultRadio;

        /// <summary>
        /// Never serialized: the rules object is rebuilt from the personality synopsis each time a
        /// view model is constructed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public BusinessRules bRule;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public IRPMEventAggregator _eventAggregator;

        /// <summary>
        /// THIS IS A SPECIAL VARIABLE AS SN=CURRENT VIEW STATE IS TO BE PERSISITED.
        /// WE HAVE IMPLEMENTED THIS USING SINGLETON SO THAT IT IS AVAILABLE IF WE WANT 
        /// TO AUTOMATE THE STATE MECHANISMS FOR OTHER USECASES IN FUTURE
        /// </summary>
        public static ExpanderCollection _expanderCollection;

        /// <summary>
        /// Holds the last per-screen expander map looked up by IsViewExpanded; it is overwritten on
        /// every read of that property.
        /// </summary>
        public Dictionary<string, Dictionary<string, bool>> _expanderPers;
        protected IDockAwareWindowManagers _dockAwareWindowManager;
        private List<ViewModelFunctionalityEnum> setViewModelFunctionality;

        private bool _isDetailedViewExpanded;
        private bool _isSecurityKeysChanged;
        /// <summary>
        /// Static, so every constructor resets it to true for all view models, and a false value
        /// set by one screen also suppresses notifications on every other screen.
        /// </summary>
        private static bool _fireRaisePropertyChange;

        /// <summary>
        /// CurrentPersonalityModel where it is associated which enables to subscribe for further changes.
        /// </summary>
        private PersonalityModel _currentPersonalityModel;

        /// <summary>
        /// This constructor sets the personality model and binds to the personality event aggregator for receiving system change event
        /// </summary>
        /// <param name="model"></param>
        public ViewModelBase(DataElementModel model)
        {
            // The model's CurrentPersonalityModel may be null; every later step checks for this,
            // and without a synopsis the rules fall back to the default BusinessRules.
            _currentPersonalityModel = model.CurrentPersonalityModel;
            // Create BusinessRule Object with the current personality synopsis model               
            if (_currentPersonalityModel != null && _currentPersonalityModel.PersonalitySynopsisModel != null)
            {
                bRule = new BusinessRules(_currentPersonalityModel.PersonalitySynopsisModel);
            }
            else
            {
                bRule = new BusinessRules();
            }

            if (_currentPersonalityModel != null)
            {
                _eventAggregator = _currentPersonalityModel.PersonalityEventAggregator;
            }

            // Subscription happens only when the personality asks for it, so a view model on a
            // personality without IsEventAggNeeded gets no published messages, although it still
            // holds the aggregator.
            if ((_currentPersonalityModel != null) && (_currentPersonalityModel.IsEventAggNeeded))
            {
                if (_eventAggregator != null) _eventAggregator.Subscribe(this);
            }

            _isDetailedViewExpanded = true;
            _fireRaisePropertyChange = true;
        }

        /// <summary>
        /// This constructor sets the personality model and binds to the personality event aggregator for receiving system change event
        /// This constructor is added for docking, there the models are not registered with PDist class
        /// </summary>
        /// <param name="model"></param>
        public ViewModelBase(PersonalityModel model, IDockAwareWindowManagers windowManager)
        {
            // Unlike the other constructors, the aggregator is taken and GetActivePageEvent is
            // hooked only when a synopsis model exists; a personality without a synopsis gets
            // neither.
            _currentPersonalityModel = model;
            if (model != null && model.PersonalitySynopsisModel != null)
            {
                bRule = new BusinessRules(_currentPersonalityModel.PersonalitySynopsisModel);

                _eventAggregator = _currentPersonalityModel.PersonalityEventAggregator;

                if (_currentPersonalityModel.IsEventAggNeeded)
                {
                    if (_eventAggregator != null) _eventAggregator.Subscribe(this);
                }
                // This handler keeps the view model reachable from the personality until
                // ViewModelDeactivate or UnSubscribeGetActivePageEvent removes it.
                _currentPersonalityModel.GetActivePageEvent += OnGetActivePageEvent;
            }
            else
            {
                bRule = new BusinessRules();
            }
            _dockAwareWindowManager = windowManager;

            _isDetailedViewExpanded = true;
            _fireRaisePropertyChange = true;
        }

        /// <summary>
        /// This constructor sets the default personality model based on Distributor, since there are 
        /// strick access limitations in DataElementModel to sniff this, we would have no choice than to 
        /// copy this loss of code here.
        /// </summary>
        /// <returns></returns>
        public ViewModelBase()
        {
            // Takes the distributor's static current personality, so the result depends on which
            // personality was current at the moment of construction.
            _currentPersonalityModel = PersonalityDistributor._currentPersModel;
            if (_currentPersonalityModel != null && _currentPersonalityModel.PersonalitySynopsisModel != null)
            {
                bRule = new BusinessRules(_currentPersonalityModel.PersonalitySynopsisModel);
                // The aggregator is stored here but never subscribed, so this constructor's view
                // models do not receive published messages.
                _eventAggregator = _currentPersonalityModel.PersonalityEventAggregator;
            }
            else
            {
                bRule = new BusinessRules();
            }
            _isDetailedViewExpanded = true;
            _fireRaisePropertyChange = true;
            // Only this constructor sets the static expander collection; AddExpander does nothing
            // until some view model has been built this way.
            _expanderCollection = ExpanderCollection.Instance;
        }

        /// <summary>
        /// This function is being overridden by the sets view models to get the selected sets and cast it to ISetViewModel before being returned
        /// </summary>
        /// <returns></returns>
        public virtual ViewModelBase GetSelectedSet()
        {
            return null;
        }

        /// <summary>
        /// This function is being used to get the selected sets from the system synopsis grid
        /// </summary>
        /// <returns></returns>
        public virtual ObservableCollection<object> GetSelectedSets()
        {
            return null;
        }

        /// <summary>
        /// This function is being used to get channels collection from the radio configuration view model
        /// </summary>
        /// <returns></returns>
        public virtual ObservableCollection<object> GetChannelsList()
        {
            return null;
        }

        /// <summary>
        /// This function is being used to get the selected factory presets channel or default channel view model
        /// </summary>
        /// <returns></returns>
        public virtual ObservableCollection<object> GetSelectedChannelsList()
        {
            return null;
        }

        /// <summary>
        /// This function overrides the notification function so that the call goes to the extended notification function.
        /// </summary>
        /// <param name="propertyname"></param>
        public override void NotifyOfPropertyChange(String propertyname)
        {
            // Sends every notification through NotifyWithoutRaise, so a plain change notice never
            // marks the personality as edited; Notify adds that step.
            NotifyWithoutRaise(propertyname);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddDetailedSetGridHeader(List<string> pHeader)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddSetData(List<string> pSetData)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddChannelSetData(List<string> pChannelSetData)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
        {
            return false;
        }

        /// <summary>
        /// This function is being invoked when the user supplies excel file without having selected any sets/channels
        /// ViewModelAutomationBaseClass->ProcessRowForGenericSetsAndChannelsView.
        /// </summary>
        public virtual object DispNoSetSelectedErrMsg()
        {
            return null;
        }

        public virtual object DispNoSetChnSelectedErrMsg()
        {
            return null;
        }

        /// <summary>
        /// Raises the change and marks the synopsis as edited, publishing PersonalityStatus.edited.
        /// With no current personality, nothing happens at all, not even the change notice.
        /// </summary>
        public virtual void Notify(object propertyName)
        {
            // A null property name still marks the personality as edited, but raises no change
            // notice.
            if (CurrentPersonalityModel != null)
            {
                if (propertyName != null)
                {
                    NotifyOfPropertyChange(propertyName.ToString());
                }

                PersonalitySynopsisViewModel synopsisModel = CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                if (synopsisModel != null)
                {
                    synopsisModel.IsEdited = true;
                    if (synopsisModel._eventAggregator != null)
                        synopsisModel._eventAggregator.Publish(PersonalityStatus.edited);
                }
            }
        }

        /// <summary>
        /// The Notification function
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyWithoutRaise(object propertyName)
        {
            // A null name is ignored instead of being passed to ToString.
            if (propertyName != null)
            {
                base.NotifyOfPropertyChange(propertyName.ToString());
            }
        }

        /// <summary>
        /// Unubscribe specific handled for PersonalityViewModels. Other functions can override this function according to their needs
        /// </summary>
        public void UnSubscribeGetActivePageEvent()
        {
            if (_currentPersonalityModel != null)
            {
                _currentPersonalityModel.GetActivePageEvent -= OnGetActivePageEvent;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<ViewModelFunctionalityEnum> SetViewModelFunctionality
        {
            get { return setViewModelFunctionality; }
            set { setViewModelFunctionality = value; }
        }

        /// <summary>
        /// Returning the dictionary of the subscribed expanders
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Dictionary<string, bool> IsViewExpanded
        {
            // Returns null when no personality is registered, when the current personality has no
            // entry, or when this screen's DisplayName has no entry, so callers must handle null.
            get
            {
                if (ExpanderCollection.Personality != null)
                {
                    if (ExpanderCollection.Personality.ContainsKey(CurrentPersonalityModel))
                    {
                        // Lookup is keyed first by the personality instance, then by DisplayName,
                        // so renaming a screen loses its saved expander state.
                        _expanderPers = ExpanderCollection.Personality[CurrentPersonalityModel];
                        if (_expanderPers.ContainsKey(DisplayName))
                        {
                            return _expanderPers[DisplayName];
                        }
                    }
                }
                // Should not be the case
                return null;
            }
        }

        /// <summary>
        /// A model specific member
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDetailedViewExpanded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isDetailedViewExpanded; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isDetailedViewExpanded = value;
            }
        }

        /// <summary>
        /// If this model expander is used to indicate certain flag, in this case it indicates
        /// if securkity keys have been changed.
        /// Implememted specifically for ID button in NSO TX Page
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSecurityKeysChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isSecurityKeysChanged; }
            [param: MarshalAs(UnmanagedType.U1)]
            set 
            { 
                _isSecurityKeysChanged = value;
                // Unlike the other flag setters, this one raises a change notice, and the notice
                // goes through NotifyWithoutRaise, so the personality is not marked edited.
                NotifyOfPropertyChange("IsSecurityKeysChanged");
            }
        }

        /// <summary>
        /// Some property change events can be stopped, which arise of some 
        /// automate mechanisms where the following update within, due to the
        /// the normalization of code behind mechanism causes an unnecessary event
        /// to be caught in the trigger part XAML and hence unnecessary update. This
        /// property is meant for thatpurpose only.
        /// Note that this property will be checked in the DataIdentifierProperty Setter in the UIConverterBase
        /// or for textbox use use the SourceUpdated event of the Binding to implement
        /// same logic.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool FireRaisePropertyChange
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _fireRaisePropertyChange; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _fireRaisePropertyChange = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public PersonalityModel CurrentPersonalityModel
        {
            set { _currentPersonalityModel = value; }
            get { return _currentPersonalityModel; }
        }
        /// <summary>
        /// Viewmodel cleanup
        /// Overrides Caliburn.Micro's Viemodel cleanup
        /// Cleanup for all the viewmodels called from here
        /// </summary>
        /// <param name="isBulkUnSubscribe"></param>
        public virtual void ViewModelDeactivate([MarshalAs(UnmanagedType.U1)] bool isBulkUnSubscribe)
        {
            // The bulk flag is ignored; both overloads do the same cleanup.
            ViewModelDeactivate();
        }

        /// <summary>
        /// Derived screens should call this base method when overriding, or the aggregator and the
        /// personality event keep references to the view model.
        /// </summary>
        public virtual void ViewModelDeactivate()
        {
            if (_eventAggregator != null)
            {
                _eventAggregator.Unsubscribe(this);
            }
            if (_currentPersonalityModel != null)
            {
                _currentPersonalityModel.GetActivePageEvent -= OnGetActivePageEvent;
            }
        }
        /// <summary>
        /// Re Add a view from where in runtime
        /// </summary>
        /// <param name="nameCopy"></param>
        public virtual void AddExpander(string nameCopy)
        {
            if (nameCopy != null && _expanderCollection != null)
            {
                // Marks the named expander as expanded for this personality and screen.
                _expanderCollection[CurrentPersonalityModel, DisplayName, nameCopy] = true;
                //Based on the inheritance, for FD page, NsoRxview gets updated.
                //This function is to udpate the corresponding view.
                NotifyOfPropertyChange("IsViewExpanded");
            }
        }
        /// <summary>
        /// This Event is useful to set the screenviemodel of the global pages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnGetActivePageEvent(object sender, NotifyToGetActivePageArgs e)
        {
            // Each subscribed handler overwrites ActiveScreenViewModel, so after the event is
            // raised it holds whichever subscriber ran last.
            e.ActiveScreenViewModel = this;
        }

        /// <summary>
        /// Subscribe this event only for global pages
        /// </summary>
        /// <param name="registerEvent"></param>
        public void RegisterActivatedGlobalPage([MarshalAs(UnmanagedType.U1)] bool registerEvent)
        {
            // Needs a non-null current personality. Registering twice adds the handler twice, and
            // each add needs its own removal.
            if (registerEvent)
            {
                _currentPersonalityModel.GetActivePageEvent += OnGetActivePageEvent;
            }
            else
            {
                _currentPersonalityModel.GetActivePageEvent -= OnGetActivePageEvent;
            }
        }

        /// <summary>
        /// Releases what a view model holds; the view models that hold something override it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Routes through Notify, so a derived class raising a change through this method also
        /// marks the personality as edited.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            Notify(propertyName);
        }

        /// <summary>The same, naming the property by a lambda (() => Property).</summary>
        protected void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            RaisePropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        /// <summary>The same, naming the property by a one-parameter lambda (p => Property).</summary>
        protected void RaisePropertyChanged(System.Linq.Expressions.Expression<Func<object, object>> property)
        {
            var body = property.Body is System.Linq.Expressions.UnaryExpression u ? u.Operand : property.Body;
            RaisePropertyChanged(((System.Linq.Expressions.MemberExpression)body).Member.Name);
        }

        /// <summary>
        /// Checks if system is open or not, considering the PEC SKY RELAY and be a feasible source for XL RELAY to get reassigned. Initiated for DelSys command
        /// </summary>
        /// <param name="selSystems"></param>
        /// <param name="isPersonalityModel"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool IsOpenSkySysDelete(ObservableCollection<RPM2_Model.DataElementModel> selSystems, [MarshalAs(UnmanagedType.U1)] bool isPersonalityModel)
        {
            // Decides whether deleting the selected systems leaves a SKY_SR system open. Only the
            // first two entries of SystemsList are inspected for a single selection.
            bool IsSysFound = false;
            bool IsSRSpecial = false;
            bool isOpenSystem = false;
            int initIndex = 0, lastIndex = 0;

            // Single selection: the result is true only if the selected system is first in the
            // list and the second system is SKY_SR. For example, with [selected, SKY_SR, ...] the
            // result is true.
            if (selSystems.Count == 1)
            {
                foreach (DataElementModel selItem in selSystems)
                {
                    int count = 1;
                    foreach (RPM2_Model.SystemModel item in CurrentPersonalityModel.SystemsList)
                    {
                        if (count == 1)
                        {
                            if (IsSysFound || item.Equals(selItem))
                            {
                                IsSysFound = true;
                            }
                        }
                        else if (count == 2)
                        {
                            IsSRSpecial |= item.Type == ModelSystemType.SKY_SR;
                        }
                        count++;
                    }
                    // Only the first selected item is examined.
                    break;
                }

                if (IsSysFound)
                {
                    isOpenSystem |= IsSRSpecial;
                }

                return isOpenSystem;
            }

            // Selecting as many systems as the list holds, or more, always returns false.
            if (selSystems.Count >= CurrentPersonalityModel.SystemsList.Count)
            {
                return isOpenSystem;
            }

            foreach (RPM2_Model.DataElementModel selItem in selSystems)
            {
                int count = 1;
                foreach (RPM2_Model.SystemModel item in CurrentPersonalityModel.SystemsList)
                {
                    if (count == 1)
                    {
                        if (IsSysFound || item.Equals(selItem))
                        {
                            IsSysFound = true;
                            initIndex = CurrentPersonalityModel.SystemsList.IndexOf(item);
                        }
                        else
                        {
                            // If the first system in the list is not the current selection, the
                            // scan for this selection stops at once.
                            break;
                        }
                    }
                    else if (count >= 2)
                    {
                        if (item.Equals(selItem))
                        {
                            IsSysFound = true;
                            initIndex = CurrentPersonalityModel.SystemsList.IndexOf(item);
                        }
                        else
                        {
                            if (item.Type == ModelSystemType.SKY_SR)
                            {
                                IsSRSpecial = true;
                                // The position of the first SKY_SR found after the first system;
                                // it is used to measure the selection against the span before the
                                // relay.
                                lastIndex = CurrentPersonalityModel.SystemsList.IndexOf(item);
                                break;
                            }
                        }
                    }
                    count++;
                }
            }

            if (IsSRSpecial && lastIndex > initIndex)
            {
                // For example, with the first SKY_SR at index 5, a selection of up to 3 systems
                // returns false.
                if (selSystems.Count <= lastIndex - 2)
                {
                    return isOpenSystem;
                }
            }

            if (IsSysFound)
            {
                if (IsSRSpecial)
                {
                    isOpenSystem = true;
                }
            }

            return isOpenSystem;
        }

        /// <summary>
        /// Checks if system is open or not, considering the PEC SKY RELAY and be a feasible source for XL RELAY to get reassigned. Initiated for DelSys command
        /// </summary>
        /// <param name="selSystems"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool IsOpenSkySysDelete(ObservableCollection<object> selSystems)
        {
            // Each element must be a BaseSystem, or the cast throws InvalidCastException.
            ObservableCollection<RPM2_Model.DataElementModel> selSysModelColln = new ObservableCollection<RPM2_Model.DataElementModel>();
            foreach (object baseSys in selSystems)
            {
                selSysModelColln.Add(((BaseSystem)baseSys).CurrentSystemModel);                
            }

            return IsOpenSkySysDelete(selSysModelColln, true);
        }

        /// <summary>
        /// Function which assigns the personalityModel passed to it to the _currentPersonalityModel. DO NOT USE THIS FUNCTION TO CHANGE THE MODEL.
        /// </summary>
        /// <param name="personalityModel"></param>
        internal void AssignCurrentPersonalityForSynopsis(PersonalityModel personalityModel)
        {
            // Replaces the model reference only; it does not subscribe to or unsubscribe from the
            // aggregator or GetActivePageEvent.
            _currentPersonalityModel = personalityModel;
        }
    }
}
