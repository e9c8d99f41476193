/*
 * Presents a radio personality's programmable status icons as three editable lists (top display,
 * front display and a mobile front display), each wrapping items of one options model in per-icon
 * view models. Construction creates that options model from the personality and fills three
 * default name tables. The parameterised constructor then builds each list from stored model items
 * or, when the model holds none, from new model items named from those tables. Add and remove
 * commands keep top and front positions numbered from 1 and refresh counts and toolbar flags.
 * Validation events from icon view models reach the duplicate-name checks through Handle, and
 * Dispose empties and disposes the lists before base disposal.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using Caliburn.Micro;
    using RPM2_Model;
    using RPM2_Utilities;
    using System.Yaml.Serialization;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using static RPM2_Utilities.Translator;
    using System.Windows;

    /// <summary>
    /// This class handles UI controls for Status Icons Name  
    /// </summary>
    [DefaultMember("Item")]
    public class ProgrammableStatusIconsOptionsViewModel : ErrorModelBase
                                                          , IHandle<AddedRadioBandSplitDefinitionsViewModel>
                                                          , IHandle<EventTopFrontDisplay>
    {
        /// <summary>
        /// Raised only through UpdateView, which passes the current IsXLMobile value to each
        /// subscriber.
        /// </summary>
        public event StatusScreenUpdateDelegate RadioChanged;
        
        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe between the
        /// check and the call cannot turn the invocation into a null call.
        /// </summary>
        protected void raise_RadioChanged(bool value0)
        {
            StatusScreenUpdateDelegate radioChanged = this.RadioChanged;
            if (radioChanged != null)
            {
                radioChanged(value0);
            }
        }

        /// <summary>
        /// Holds the last value computed by HasTopDisplay; the getter recomputes it on every read,
        /// so nothing else needs to keep it in step.
        /// </summary>
        private bool _hasTopDisplay;
        private int _topDisplayCount;
        /// <summary>
        /// Holds the last value computed by IsEnableToolBarButtons; it is rewritten on each read
        /// from the selection count.
        /// </summary>
        private bool _isEnableToolBarButtons;

        private bool _hasFrontDisplay;
        /// <summary>
        /// Backing value for FrontDisplayCount; CleanUp resets it to zero, and OnAddFront and
        /// OnRemoveFront set it from the front list size.
        /// </summary>
        private int _frontDisplayCount;
        private bool _isEnableToolBarButtonsforFront;
        /// <summary>
        /// Mobile front list, kept separate from _frontDisplay and filled by
        /// LoadFrontListForMobile; CleanUp disposes and empties it together with the front list.
        /// </summary>
        private ObservableCollection<ProgrammableStatusIconsOptionViewModel> _frontDisplayForMobile;
        
        /// <summary>
        /// Backing list for TopDisplay; after ResetStatusIconPosition each item's
        /// StatusIconPosition equals its index plus one.
        /// </summary>
        private ObservableCollection<ProgrammableStatusIconsOptionViewModel> _topDisplay;
        /// <summary>
        /// Top items picked in the view; OnRemove disposes and removes these from TopDisplay.
        /// </summary>
        private ObservableCollection<ProgrammableStatusIconsOptionViewModel> _selectedTopDisplay;
        private ObservableCollection<ProgrammableStatusIconsOptionViewModel> _frontDisplay;
        /// <summary>
        /// Front items picked in the view; OnRemoveFront disposes and removes these from
        /// FrontDisplay.
        /// </summary>
        private ObservableCollection<ProgrammableStatusIconsOptionViewModel> _selectedFrontDisplay;

        /// <summary>
        /// Options model for this screen; each list here wraps items of one of its collections
        /// (TopDisplay, FrontDisplay or FrontDisplayForMobile).
        /// </summary>
        ProgrammableStatusIconsOptionsModel _currentProgrammableStatusIconsOptionsModel = null;
        /// <summary>
        /// Front icon limit: LoadFrontList wraps at most this many stored items,
        /// IsFrontDisplayCountReached turns false at this count, and a stored front list longer
        /// than this makes LoadFrontListForMobile build the mobile list from front items.
        /// </summary>
        private int NUM_PORT_ICONS = 10;
        /// <summary>
        /// Equals the number of entries in frontForMobile; a stored front list longer than this
        /// makes LoadFrontListForMobile skip the first NUM_PORT_ICONS front items.
        /// </summary>
        private int NUM_MOB_ICONS = 16;

        /// <summary>
        /// Constructor - common
        /// </summary>
        /// <param name="options"> PersonalityModel binding in view.</param>
        public ProgrammableStatusIconsOptionsViewModel(PersonalityModel options, OptionsBase option
            , IDockAwareWindowManagers _windowManager)
            : base(options, option, _windowManager)
        {
            // Set true only as the last step of the try; if any step throws, finally still sees
            // false and calls base.Dispose(true) before the exception leaves the constructor.
            bool dispose = false;
            try
            {
                _currentProgrammableStatusIconsOptionsModel
                            = options.CreateOption<ProgrammableStatusIconsOptionsModel>(ViewModelEnum.ProgrammableStatusIconsOptionsModel);
                _topDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _selectedTopDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _frontDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _selectedFrontDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _frontDisplayForMobile = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                // The name tables load before the lists because the default-fill branches index
                // top, front and frontForMobile by position; LoadTopDictionary also reads
                // IsXLMobile, so the personality's radio must already be set.
                LoadTopDictionary();
                LoadFrontDictionary();
                LoadFrontDictionaryForMobile();
                // LoadFrontList runs before LoadFrontListForMobile, which chooses its branch from
                // the size of the model's FrontDisplay.
                LoadTopList();
                LoadFrontList();
                LoadFrontListForMobile();
                // Runs the model's business rule only once all three lists are built.
                CurrentProgrammableStatusIconsOptionsModel.RunBusinessRule();
                // Lets bindings re-read IsXLMobile, which the radio held by the personality
                // decides.
                NotifyOfPropertyChange("IsXLMobile");
                dispose = true;
            }
            catch (Exception ex)
            {
                // Logs the failure and the method exit, then rethrows with the original stack; the
                // finally block still disposes the base.
                Logger.Error(Logger.ScreenType.ViewModel, "ProgrammableStatusIconsOptionsViewModel", "ProgrammableStatusIconsOptionsViewModel()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "ProgrammableStatusIconsOptionsViewModel", "ProgrammableStatusIconsOptionsViewModel()");
                throw;
            }
            finally
            {
                if (!dispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Parameterless form that takes the personality from the base CurrentPersonalityModel,
        /// clears the new model's own personality reference and makes the model the CurrentElement.
        /// Only the name tables are filled here; the three lists stay empty unless the Load*List
        /// methods are called afterwards.
        /// </summary>
        public ProgrammableStatusIconsOptionsViewModel()
        {
            bool dispose = false;

            try
            {
                var model = CurrentPersonalityModel.CreateOption<ProgrammableStatusIconsOptionsModel>(ViewModelEnum.ProgrammableStatusIconsOptionsModel);
                _currentProgrammableStatusIconsOptionsModel = model;
                model.CurrentPersonalityModel = null;
                CurrentElement = _currentProgrammableStatusIconsOptionsModel;
                _topDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _selectedTopDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _frontDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _frontDisplayForMobile = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();
                _selectedFrontDisplay = new ObservableCollection<ProgrammableStatusIconsOptionViewModel>();

                //Radio Band Split fix
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID = CommonFunctionalities.RadioID;

                // The tables are filled after RadioID is assigned, since the seventh top entry
                // depends on IsXLMobile, which reads that RadioID.
                LoadTopDictionary();
                LoadFrontDictionary();
                LoadFrontDictionaryForMobile();
                // Raises RadioChanged with the IsXLMobile value for the radio just assigned.
                UpdateView();
                NotifyOfPropertyChange("IsXLMobile");
                dispose = true;
            }
            finally
            {
                if (!dispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// CleanUp
        /// </summary>
        private void CleanUp()
        {
            // Disposes and removes items one at a time from index 0 until each list is empty; null
            // entries are removed without Dispose. Both counts end at zero and are announced, and
            // the mobile list is emptied under the front count.
            if(true)
            {
                if(_topDisplay.Count>0)
                {
                    do
                    {
                        IDisposable tmpTopDispaly = _topDisplay[0];
                        if (tmpTopDispaly != null)
                        {
                            tmpTopDispaly.Dispose();
                        }
                        _topDisplay.RemoveAt(0);
                    } while (_topDisplay.Count > 0);
                }
                TopDisplayCount = _topDisplay.Count;
                NotifyOfPropertyChange("TopDisplayCount");
            }
           
            if (true)
            {
                if(_frontDisplay.Count>0)
                {
                    do
                    {
                        IDisposable tmpFrontDisplay = _frontDisplay[0];
                        if (tmpFrontDisplay != null)
                        {
                            tmpFrontDisplay.Dispose();
                        }
                        _frontDisplay.RemoveAt(0);
                    } while (_frontDisplay.Count > 0);
                }
                if (_frontDisplayForMobile.Count > 0)
                {
                    do
                    {
                        IDisposable tmpFrontDisplay = _frontDisplayForMobile[0];
                        if (tmpFrontDisplay != null)
                        {
                            tmpFrontDisplay.Dispose();
                        }
                        _frontDisplayForMobile.RemoveAt(0);
                    } while (_frontDisplayForMobile.Count > 0);
                }
                FrontDisplayCount = 0;
                NotifyOfPropertyChange("FrontDisplayCount");
            }
            
        }
                        
        /// <summary>
        /// Routes a validation event to the top or front duplicate check by IsTopDisplay, passing
        /// KeyNameList as the sender; the checks act only when that object is an item of the
        /// matching list.
        /// </summary>
        public virtual void Handle(EventTopFrontDisplay message)
        {
            try
            {
               // Code to handle event
                if (message.IsTopDisplay)
                {
                    IsStatusNamePresent(message.KeyNameList, message.ValidateSubGroup);
                }
                else
                {
                    IsStatusNamePresentforFront(message.KeyNameList, message.ValidateSubGroup);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// After a band split change, reruns the business rule, raises RadioChanged and refreshes
        /// both radio-type flags. The lists and name tables are not rebuilt here.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            CurrentProgrammableStatusIconsOptionsModel.RunBusinessRule();
            UpdateView();
            NotifyOfPropertyChange("IsXLMobile");
            NotifyOfPropertyChange("IsUnityPortableTypeAndXLType");
        }
        /// <summary>
        /// SetDefaultErrorFields to handle error, called by Field Sets when errors needs to be set
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Names this screen in the error panel and clears the child fields, so the entry
            // refers to the screen as a whole rather than to one icon.
            _errorPanelFields.Element = "Programmable Status Icons Options";
            _errorPanelFields.Name = "Programmable Status Icons Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        #region Bindable fields

        /// <summary>
        /// True for Unity_Portable or for any radio that CommonFunctionalities.IsXLType accepts; it
        /// is not serialized.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityPortableType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable)
                    || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID));
            }
        }

        /// <summary>
        /// True for Unity_Portable or for the radio IDs listed below; unlike IsUnityPortableType it
        /// does not consult IsXLType. Handle for band split changes re-announces it.
        /// </summary>
        public bool IsUnityPortableTypeAndXLType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Unity_Portable)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 146
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 199
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 265);
            }
        }

        /// <summary>
        /// Raises RadioChanged with IsXLMobile; both constructors and the band split handler call
        /// it.
        /// </summary>
        public void UpdateView()
        {
            this.raise_RadioChanged(IsXLMobile);
        }

        /// <summary>
        /// The setter swaps the collection without raising a property change, unlike
        /// SelectedTopDisplay.
        /// </summary>
        public ObservableCollection<ProgrammableStatusIconsOptionViewModel> TopDisplay
        {
            get
            {
                return _topDisplay;
            }
            set
            {
                _topDisplay = value;
            }
        }

        /// <summary>
        /// The setter swaps the collection without raising a property change and does not touch the
        /// model's FrontDisplayForMobile.
        /// </summary>
        public ObservableCollection<ProgrammableStatusIconsOptionViewModel> FrontDisplayForMobile
        {
            get
            {
                return _frontDisplayForMobile;
            }
            set
            {
                _frontDisplayForMobile = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ProgrammableStatusIconsOptionViewModel> SelectedTopDisplay
        {
            get
            {
                return _selectedTopDisplay;
            }
            set
            {
                _selectedTopDisplay = value;
                RaisePropertyChanged("SelectedTopDisplay");
            }
        }

        /// <summary>
        /// Computed from TopDisplay.Count on each read, not from TopDisplayCount. Reading it raises
        /// IsTopDisplayCountReached, so when the TopDisplayCount setter announces HasTopDisplay and
        /// a binding re-reads it, the limit flag refreshes as well.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasTopDisplay
        {
            get
            {
                NotifyOfPropertyChange("IsTopDisplayCountReached");
                if (TopDisplay.Count > 0)
                {
                    _hasTopDisplay = true;
                }
                else
                {
                    _hasTopDisplay = false;
                }
                return _hasTopDisplay;
            }
        }

        /// <summary>
        /// Set by OnAdd, OnRemove and CleanUp; the setter announces both this value and
        /// HasTopDisplay.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int TopDisplayCount
        {
            get { return _topDisplayCount; }
            set
            {
                _topDisplayCount = value;
                RaisePropertyChanged("TopDisplayCount");
                RaisePropertyChanged("HasTopDisplay");
            }
        }

        /// <summary>
        /// True when at least one top item is selected; OnAdd and OnRemove announce it so toolbar
        /// buttons re-evaluate.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            get
            {
                if (SelectedTopDisplay.Count > 0)
                {
                    _isEnableToolBarButtons = true;
                }
                else
                {
                    _isEnableToolBarButtons = false;
                }
                return _isEnableToolBarButtons;
            }
        }

        /// <summary>
        /// True while fewer than seven top items exist and false at seven or more; a null list
        /// counts as below the limit.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTopDisplayCountReached
        {
            get
            {
                // should disable remove when count = 7 as we have fixed icons in Unity
                if (TopDisplay != null && TopDisplay.Count >= 7)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Delegates to CommonFunctionalities.IsXLMobile for the personality's active radio;
        /// LoadTopDictionary and UpdateView read it.
        /// </summary>
        public bool IsXLMobile
        {
            get
            {
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public bool IsXLPortable
        {
            get
            {
                return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Besides replacing the list, the setter rebuilds the model's TopDisplay and FrontDisplay
        /// from StatusNameList, split by IsTopDisplay and kept in order; for flags true, false,
        /// true the first and third items go to TopDisplay and the second to FrontDisplay. An empty
        /// StatusNameList leaves both model lists as they were, and the new list value itself is
        /// not used in the rebuild.
        /// </summary>
        public ObservableCollection<ProgrammableStatusIconsOptionViewModel> FrontDisplay
        {
            get { return _frontDisplay; }
            set
            {
                _frontDisplay = value;
                if (_currentProgrammableStatusIconsOptionsModel.StatusNameList.Count > 0)
                {
                    _currentProgrammableStatusIconsOptionsModel.TopDisplay.Clear();
                    _currentProgrammableStatusIconsOptionsModel.FrontDisplay.Clear();

                    foreach (ProgrammableStatusIconsOptionModel psio in _currentProgrammableStatusIconsOptionsModel.StatusNameList)
                    {
                        if (psio.IsTopDisplay)
                        {
                            _currentProgrammableStatusIconsOptionsModel.TopDisplay.Add(psio);
                        }
                        else
                        {
                            _currentProgrammableStatusIconsOptionsModel.FrontDisplay.Add(psio);
                        }
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ProgrammableStatusIconsOptionViewModel> SelectedFrontDisplay
        {
            get { return _selectedFrontDisplay; }
            set
            {
                _selectedFrontDisplay = value;
                RaisePropertyChanged("SelectedFrontDisplay");
            }
        }

        /// <summary>
        /// False only when both the front list and the mobile front list are empty; like
        /// HasTopDisplay, reading it raises IsFrontDisplayCountReached.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasFrontDisplay
        {
            get
            {
                NotifyOfPropertyChange("IsFrontDisplayCountReached");
                if (FrontDisplay.Count == 0 && FrontDisplayForMobile.Count == 0)
                {
                    _hasFrontDisplay = false;
                }
                else
                {
                    _hasFrontDisplay = true;
                }
                return _hasFrontDisplay;
            }
        }

        /// <summary>
        /// Set by OnAddFront, OnRemoveFront and CleanUp; the setter also announces HasFrontDisplay.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int FrontDisplayCount
        {
            get { return _frontDisplayCount; }
            set
            {
                _frontDisplayCount = value;
                RaisePropertyChanged("FrontDisplayCount");
                RaisePropertyChanged("HasFrontDisplay");
            }
        }

        /// <summary>
        /// True when at least one front item is selected; OnAddFront announces it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtonsforFront
        {
            get
            {
                if (SelectedFrontDisplay.Count > 0)
                {
                    _isEnableToolBarButtonsforFront = true;
                }
                else
                {
                    _isEnableToolBarButtonsforFront = false;
                }
                return _isEnableToolBarButtonsforFront;
            }
        }

        /// <summary>
        /// True while the front list has fewer than NUM_PORT_ICONS (10) items, false from ten on; a
        /// null list counts as below the limit.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsFrontDisplayCountReached
        {
            get
            {
                if (FrontDisplay != null && FrontDisplay.Count >= NUM_PORT_ICONS)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region Overridable Methods

        /// <summary>
        /// ViewModelDeactivate
        /// </summary>
        public override void ViewModelDeactivate()
        {

            // Each top item is deactivated first; a bulk unsubscribe by the item type name follows
            // only if the list had at least one item.
            bool _tpResubscribeEvents = false;
            foreach (ProgrammableStatusIconsOptionViewModel toRemove in TopDisplay)
            {
                toRemove.ViewModelDeactivate(true);
                _tpResubscribeEvents = true;
            }
            if (_tpResubscribeEvents)
            {
                _eventAggregator.BulkUnSubscribe("ProgrammableStatusIconsOptionViewModel");
            }
            bool _fdResubscribeEvents = false;
            // The same pattern for the front list, so when both lists are non-empty the bulk
            // unsubscribe runs twice with the same key. Mobile list items are not deactivated
            // here.
            foreach (ProgrammableStatusIconsOptionViewModel toRemove in FrontDisplay)
            {
                toRemove.ViewModelDeactivate(true);
                _fdResubscribeEvents = true;
            }
            if (_fdResubscribeEvents)
            {
                _eventAggregator.BulkUnSubscribe("ProgrammableStatusIconsOptionViewModel");
            }
            base.ViewModelDeactivate();
        }

        #endregion

        public ProgrammableStatusIconsOptionsModel CurrentProgrammableStatusIconsOptionsModel
        {
            get { return _currentProgrammableStatusIconsOptionsModel; }
        }

        /// <summary>
        /// Marks the proposed name valid, then acts only if the sender is in the top list. For
        /// every other item whose name and the proposed name are both not "NONE", a match raises an
        /// error on that item and marks the proposal invalid. Otherwise items sharing the sender's
        /// current name are counted, and if exactly one does, it gets CheckAndRemoveStatusName.
        /// Example: names A, B, A with the first changing to B gives an error on the second item
        /// and, with one other A, a call on the third.
        /// </summary>
        public void IsStatusNamePresent(Object sender, ValidateSubGroupOfMGEventArgs sub)
        {
            try
            {
                sub.Valid = true;

                ProgrammableStatusIconsOptionViewModel vm = sender as ProgrammableStatusIconsOptionViewModel;
                ProgrammableStatusIconsOptionViewModel selectedVm = null;

                if (_topDisplay != null && _topDisplay.Count > 0 && _topDisplay.Contains(vm))
                {
                    int sameNameCount = 0;
                    foreach (ProgrammableStatusIconsOptionViewModel pvm in _topDisplay)
                    {
                        if (pvm != vm)
                        {
                            if (pvm.StatusName != "NONE" && sub.StatusName != "NONE")
                            {
                                if (pvm.StatusName == sub.StatusName)
                                {
                                    pvm.RaiseErrorForStatusName();
                                    sub.Valid = false;
                                }
                                else if (pvm.StatusName == vm.StatusName)
                                {
                                    selectedVm = pvm;
                                    sameNameCount++;
                                }
                            }
                            else if (pvm.StatusName == vm.StatusName)
                            {
                                selectedVm = pvm;
                                sameNameCount++;
                            }
                        }
                    }
                    if (sameNameCount == 1)
                    {
                        selectedVm.CheckAndRemoveStatusName();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a model item through AddCollections on the model's TopDisplay and wraps it. Its
        /// position is computed before the add, so with five items it gets 6. The seven-item limit
        /// is exposed through IsTopDisplayCountReached rather than checked here.
        /// </summary>
        public void OnAdd()
        {
            ProgrammableStatusIconsOptionModel psom = (CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.TopDisplay)) as ProgrammableStatusIconsOptionModel;
            ProgrammableStatusIconsOptionViewModel psoVM = new ProgrammableStatusIconsOptionViewModel(psom);
            psoVM.IsTopDisplay = true;
            psoVM.StatusIconPosition = GenerateStatusIconPosition();
            TopDisplay.Add(psoVM);
            TopDisplayCount = _topDisplay.Count;
            RaisePropertyChanged("IsTopDisplayCountReached");
            RaisePropertyChanged("IsEnableToolBarButtons");
        }

        /// <summary>
        /// Removes only when something is selected and DeleteConfirmationDialogHandle agrees; each
        /// selected item is disposed, then dropped from TopDisplay. Counts, flags and positions are
        /// refreshed even when nothing was removed.
        /// </summary>
        public void OnRemove()
        {
            if (_selectedTopDisplay != null && _selectedTopDisplay.Count > 0 && DeleteConfirmationDialogHandle())
            {
                        foreach (ProgrammableStatusIconsOptionViewModel vm in _selectedTopDisplay)
                        {
                            ProgrammableStatusIconsOptionViewModel viewmodel = vm;
                            if (vm != null)
                            {
                                vm.Dispose();
                            }
                            TopDisplay.Remove(vm);
                        }
            }

            TopDisplayCount = _topDisplay.Count;
            RaisePropertyChanged("IsTopDisplayCountReached");
            RaisePropertyChanged("IsEnableToolBarButtons");
            
            // Renumbers the remaining items in list order; removing position 2 from positions 1 to
            // 5 turns 1, 3, 4, 5 into 1, 2, 3, 4.
            ResetStatusIconPosition();
        }

        //Reusing Translate Key used in Channel Folder
        public bool DeleteConfirmationDialogHandle()
        {
            // With delete confirmation enabled in preferences, clears DeleteCheckFlag, shows the
            // dialog and returns true only for Yes. With it disabled, returns true without asking.
            bool removeItem;
            string msg = RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg").ToString();
            removeItem = false;
            if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference)
            {
                PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                if ((PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(msg)) == MessageBoxResult.Yes)
                {

                    removeItem = true;
                }
            }
            else
            {
                removeItem = true;
            }
            return removeItem;
        }

        /// <summary>
        /// Next position is one past the current count, so it is only correct while positions run
        /// 1..n, which ResetStatusIconPosition restores after removals.
        /// </summary>
        public int GenerateStatusIconPosition()
        {
            return (_topDisplay.Count + 1);
        }

        /// <summary>
        /// Assigns positions 1..n in list order.
        /// </summary>
        public void ResetStatusIconPosition()
        {
            int iIconPosition = 1;
            foreach (ProgrammableStatusIconsOptionViewModel vm in _topDisplay)
            {
                vm.StatusIconPosition = iIconPosition;
                iIconPosition++;
            }
        }

        /// <summary>
        /// Stored top items are wrapped as they are, keeping their own names and positions. An
        /// empty model gets seven new items at positions 1 to 7, named top[1] to top[7].
        /// </summary>
        public void LoadTopList()
        {
            ProgrammableStatusIconsOptionViewModel vm;
            int i;
            if (CurrentProgrammableStatusIconsOptionsModel.TopDisplay.Count > 0)
            {
                foreach (ProgrammableStatusIconsOptionModel monitoringmodel in _currentProgrammableStatusIconsOptionsModel.TopDisplay)
                {
                    vm = new ProgrammableStatusIconsOptionViewModel(monitoringmodel);
                    vm.IsTopDisplay = true;
                    _topDisplay.Add(vm);
                }
            }
            else
            {
                for(i = 1; i < 8; i++)
                {
                    vm = new ProgrammableStatusIconsOptionViewModel(CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.TopDisplay) as ProgrammableStatusIconsOptionModel);
                    vm._validationflag = true;
                    vm.IsTopDisplay = true;
                    vm.StatusIconPosition = i;
                    // Change notification is switched off while the default name is written and
                    // back on right after, with _validationflag held true until the item is in the
                    // list.
                    FireRaisePropertyChange = false;
                    vm.StatusName = top[i];
                    FireRaisePropertyChange = true;
                    TopDisplay.Add(vm);
                    vm._validationflag = false;
                }
            }
        }

        /// <summary>
        /// Stored front items are wrapped up to NUM_PORT_ICONS: the post-increment compares 1 after
        /// the first item and 10 after the tenth, which stops the loop. An empty model gets items
        /// at positions 1 to Button_MIN - 1 named from front.
        /// </summary>
        public void LoadFrontList()
        {
            ProgrammableStatusIconsOptionViewModel vm = null;

            try
            {
                vm = null;
                if (CurrentProgrammableStatusIconsOptionsModel.FrontDisplay.Count > 0)
                {
                    int iPortCounter = 1;
                    foreach (ProgrammableStatusIconsOptionModel monitoringmodel in _currentProgrammableStatusIconsOptionsModel.FrontDisplay)
                    {
                        vm = new ProgrammableStatusIconsOptionViewModel(monitoringmodel);
                        vm.IsTopDisplay = false;
                        _frontDisplay.Add(vm);
                        if (iPortCounter++ >= NUM_PORT_ICONS)
                            break;
                    }
                }
                else
                {
                    int i = 1;
                    // front holds keys 1 to 10, so a Button_MIN above 11 makes the name lookup
                    // throw KeyNotFoundException.
                    for (i = 1; i < CommonFunctionalities.Button_MIN; i++)
                    {

                        ProgrammableStatusIconsOptionModel psom = (CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.FrontDisplay)) as ProgrammableStatusIconsOptionModel;
                        vm = new ProgrammableStatusIconsOptionViewModel(psom);
                        vm._validationflag = true;
                        vm.IsTopDisplay = false;
                        vm.StatusIconPosition = i;
                        FireRaisePropertyChange = false;
                        vm.StatusName = front[i];
                        FireRaisePropertyChange = true;
                        FrontDisplay.Add(vm);
                        vm._validationflag = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses among three sources: stored mobile items, the model's front items when there are
        /// more than NUM_PORT_ICONS of them, or new defaults named from frontForMobile. Any failure
        /// is logged with its message and rethrown.
        /// </summary>
        public void LoadFrontListForMobile()
        {
            try
            {
                ProgrammableStatusIconsOptionViewModel vm = null;
                ProgrammableStatusIconsOptionViewModel tmpPortBtn = null;
                if (CurrentProgrammableStatusIconsOptionsModel.FrontDisplayForMobile.Count > 0)
                {
                    foreach (ProgrammableStatusIconsOptionModel monitoringmodel in _currentProgrammableStatusIconsOptionsModel.FrontDisplayForMobile)
                    {
                        vm = new ProgrammableStatusIconsOptionViewModel(monitoringmodel);
                        vm.IsTopDisplay = false;
                        _frontDisplayForMobile.Add(vm);
                    }
                }
                else if (CurrentProgrammableStatusIconsOptionsModel.FrontDisplay.Count > this.NUM_PORT_ICONS)
                {
                    int definedPortCount = 0;
                    int i = 0;
                    int iBtnMax = CommonFunctionalities.Button_MAX;
                    // With more than NUM_MOB_ICONS front items, the first NUM_PORT_ICONS are
                    // skipped and the upper bound moves up by the same amount. Example: 20 front
                    // items copy indices 10 to 19, capped by 10 + Button_MAX.
                    if ((CurrentProgrammableStatusIconsOptionsModel.FrontDisplay.Count) > this.NUM_MOB_ICONS)
                    {
                        definedPortCount = this.NUM_PORT_ICONS;
                        iBtnMax = (definedPortCount + iBtnMax);
                    }
                    else
                    {
                        definedPortCount = 0;
                    }
                    // Each copied front item is wrapped and also added to the model's
                    // FrontDisplayForMobile, so later loads take the first branch.
                    for (i = definedPortCount; ((i < iBtnMax)
                                && (i < CurrentProgrammableStatusIconsOptionsModel.FrontDisplay.Count)); i++)
                    {
                        ProgrammableStatusIconsOptionModel monitoringmodel = (ProgrammableStatusIconsOptionModel)_currentProgrammableStatusIconsOptionsModel.FrontDisplay[i];
                        vm = new ProgrammableStatusIconsOptionViewModel(monitoringmodel);
                        vm.IsTopDisplay = false;
                        _frontDisplayForMobile.Add(vm);
                        CurrentProgrammableStatusIconsOptionsModel.FrontDisplayForMobile.Add(monitoringmodel);
                    }
                    // When fewer than NUM_MOB_ICONS items were copied, new items fill up to the
                    // bound with position and name index i - definedPortCount. That index must
                    // fall within frontForMobile's keys 1 to 16, or the lookup throws.
                    if ((i - definedPortCount) < NUM_MOB_ICONS)
                    {
                        for (; (i < iBtnMax); i++)
                        {
                            ProgrammableStatusIconsOptionModel psom = (CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.FrontDisplayForMobile)) as ProgrammableStatusIconsOptionModel;
                            tmpPortBtn = new ProgrammableStatusIconsOptionViewModel(psom);
                            tmpPortBtn._validationflag = true;
                            tmpPortBtn.IsTopDisplay = false;
                            tmpPortBtn.StatusIconPosition = i - definedPortCount;
                            FireRaisePropertyChange = false;
                            tmpPortBtn.StatusNameForMobile = frontForMobile[i - definedPortCount];
                            FireRaisePropertyChange = true;
                            FrontDisplayForMobile.Add(tmpPortBtn);
                            tmpPortBtn._validationflag = false;
                        }

                    }
                }
                else
                {
                    vm = null;
                    // Default mobile items take positions 1 to Button_MAX - 1 and names from
                    // frontForMobile at the same key.
                    for (int i = 1; i < CommonFunctionalities.Button_MAX; i++)
                    {
                        ProgrammableStatusIconsOptionModel psom = (CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.FrontDisplayForMobile)) as ProgrammableStatusIconsOptionModel;
                        vm = new ProgrammableStatusIconsOptionViewModel(psom);
                        vm._validationflag = true;
                        vm.IsTopDisplay = false;
                        vm.StatusIconPosition = i;
                        FireRaisePropertyChange = false;
                        vm.StatusNameForMobile = frontForMobile[i];
                        FireRaisePropertyChange = true;
                        FrontDisplayForMobile.Add(vm);
                        vm._validationflag = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ProgrammableStatusIconsOptionsViewModel", ex.Message);
                throw;
            }
        }
      
        
        /// <summary>
        /// Default names keyed by 1-based position; only the default-fill branches of the Load*List
        /// methods read these.
        /// </summary>
        public Dictionary<int, string> top;
        public Dictionary<int, string> front;
        public Dictionary<int, string> frontForMobile;
        
        /// <summary>
        /// The seventh entry is "NONE" for XL mobile radios and "BATTERY CAP" otherwise, so this
        /// must run after the radio ID is in place.
        /// </summary>
        public void LoadTopDictionary()
        {
            top = new Dictionary<int, string>();
            top.Add(1, "SIGNAL STRENGTH");
            top.Add(2, "SCAN MODE");
            top.Add(3, "EMERGENCY");
            top.Add(4, "ENCRYPTION");
            top.Add(5, "TALKAROUND");
            top.Add(6, "BLUETOOTH");
            if (this.IsXLMobile)
            {
                top.Add(7, "NONE");
            }
            else
            {
                top.Add(7, "BATTERY CAP");
            }

        }
        public void LoadFrontDictionary()
        {
            front = new Dictionary<int, string>();
            front.Add(1, "SIGNAL STRENGTH");
            front.Add(2, "TRANSMIT DISABLED");
            front.Add(3, "PTT DISABLED");
            front.Add(4, "SPEAKER MUTE");
            front.Add(5, "TRANSMIT POWER");
            front.Add(6, "ENCRYPTED TRAFFIC");
            front.Add(7, "ALERTS");
            front.Add(8, "TALKAROUND");
            front.Add(9, "BLUETOOTH");
            front.Add(10, "BATTERY CAP");

        }

        /// <summary>
        /// Sixteen entries, matching NUM_MOB_ICONS, with "NONE" at positions 3 and 10.
        /// </summary>
        public void LoadFrontDictionaryForMobile()
        {
            frontForMobile = new Dictionary<int, string>();
            frontForMobile.Add(1, "SIGNAL STRENGTH");
            frontForMobile.Add(2, "TRANSMIT DISABLED");
            frontForMobile.Add(3, "NONE");
            frontForMobile.Add(4, "SPEAKER MUTE");
            frontForMobile.Add(5, "TRANSMIT POWER");
            frontForMobile.Add(6, "ENCRYPTED TRAFFIC");
            frontForMobile.Add(7, "ALERTS");
            frontForMobile.Add(8, "TALKAROUND");
            frontForMobile.Add(9, "BLUETOOTH");
            frontForMobile.Add(10, "NONE");
            frontForMobile.Add(11, "DATA TRAFFIC");
            frontForMobile.Add(12, "WIFI");
            frontForMobile.Add(13, "WIFI AP");
            frontForMobile.Add(14, "OTAR");
            frontForMobile.Add(15, "GPS");
            frontForMobile.Add(16, "EMERGENCY");
        }

        /// <summary>
        /// Applies the same rules as IsStatusNamePresent to the front list, raising errors through
        /// RaiseErrorForStatusName1; items in the mobile list are not checked.
        /// </summary>
        public void IsStatusNamePresentforFront(Object sender, ValidateSubGroupOfMGEventArgs sub)
        {
            try
            {
                sub.Valid = true;

                ProgrammableStatusIconsOptionViewModel vm = sender as ProgrammableStatusIconsOptionViewModel;
                ProgrammableStatusIconsOptionViewModel selectedVm = null;

                if (_frontDisplay != null && _frontDisplay.Count > 0 && _frontDisplay.Contains(vm))
                {
                    int sameNameCount = 0;
                    foreach (ProgrammableStatusIconsOptionViewModel pvm in _frontDisplay)
                    {
                        if (pvm != vm)
                        {
                            if (pvm.StatusName != "NONE" && sub.StatusName != "NONE")
                            {
                                if (pvm.StatusName == sub.StatusName)
                                {
                                    pvm.RaiseErrorForStatusName1();
                                    sub.Valid = false;
                                }
                                else if (pvm.StatusName == vm.StatusName)
                                {
                                    selectedVm = pvm;
                                    sameNameCount++;
                                }
                            }
                            else if (pvm.StatusName == vm.StatusName)
                            {
                                selectedVm = pvm;
                                sameNameCount++;
                            }
                        }
                    }
                    if (sameNameCount == 1)
                    {
                        selectedVm.CheckAndRemoveStatusName();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a model item through AddCollections on the model's FrontDisplay and appends it
        /// at count plus one. The NUM_PORT_ICONS limit is exposed through
        /// IsFrontDisplayCountReached rather than checked here.
        /// </summary>
        public void OnAddFront()
        {
            ProgrammableStatusIconsOptionModel psom = (CurrentPersonalityModel.AddCollections<ProgrammableStatusIconsOptionModel>(CurrentProgrammableStatusIconsOptionsModel, CurrentProgrammableStatusIconsOptionsModel.FrontDisplay)) as ProgrammableStatusIconsOptionModel;
            ProgrammableStatusIconsOptionViewModel psoVM = new ProgrammableStatusIconsOptionViewModel(psom);
            psoVM.IsTopDisplay = false;
            psoVM.StatusIconPosition = GenerateStatusIconPositionforFront();
            FrontDisplay.Add(psoVM);
            FrontDisplayCount = _frontDisplay.Count;
            RaisePropertyChanged("IsFrontDisplayCountReached");
            RaisePropertyChanged("IsEnableToolBarButtonsforFront");
        }

        /// <summary>
        /// Same flow as OnRemove for the front list; the mobile list is left as it is.
        /// </summary>
        public void OnRemoveFront()
        {
            if (_selectedFrontDisplay != null && _selectedFrontDisplay.Count > 0 && DeleteConfirmationDialogHandle())
            {
                foreach (ProgrammableStatusIconsOptionViewModel vm in _selectedFrontDisplay)
                {
                    ProgrammableStatusIconsOptionViewModel viewmodel = vm;
                    if (vm != null)
                    {
                        vm.Dispose();
                    }
                    FrontDisplay.Remove(vm);
                }
            }

            // Counts and the limit flag are refreshed and positions renumbered even when nothing
            // was removed.
            FrontDisplayCount = _frontDisplay.Count;
            RaisePropertyChanged("IsFrontDisplayCountReached");
            RaisePropertyChanged("IsEnableToolBarButtons");

            ResetStatusIconPositionforFront();
        }

        /// <summary>
        /// One past the current front count, relying on ResetStatusIconPositionforFront to keep
        /// positions at 1..n.
        /// </summary>
        public int GenerateStatusIconPositionforFront()
        {
            return (_frontDisplay.Count + 1);
        }

        /// <summary>
        /// Assigns front positions 1..n in list order.
        /// </summary>
        public void ResetStatusIconPositionforFront()
        {
            int iIconPosition = 1;
            foreach (ProgrammableStatusIconsOptionViewModel vm in _frontDisplay)
            {
                vm.StatusIconPosition = iIconPosition;
                iIconPosition++;
            }
        }

        /// <summary>
        /// On the disposing path, CleanUp empties and disposes the lists, and finally makes sure
        /// base.Dispose(true) runs even if an item's Dispose throws. The other path skips CleanUp
        /// and calls only base.Dispose(false).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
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
