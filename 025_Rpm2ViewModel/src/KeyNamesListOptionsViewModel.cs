/*
 * Keeps the list of key name and key number entries that belong to one personality option, and
 * keeps each view model entry in step with a child element in the option model. OnAdd creates the
 * model child through AddCollections, wraps it in an entry and appends it with the next Order
 * number. OnRemove and ClearAll remove the model child, dispose the entry and drop it from the
 * list, and OnRemove then renumbers Order. Duplicate checks arrive as EventKeyNameListOption
 * messages; Handle sends each one to a name or number comparison that writes its result onto the
 * message's event args. Dispose unsubscribes from the event aggregator before base disposal runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using RPM2_Utilities;
using RPM2_Model;
using Caliburn.Micro;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// DefaultMember marks the member named Item as the default member for reflection-based access
    /// such as InvokeMember.
    /// </summary>
    [DefaultMember("Item")]
    public class KeyNamesListOptionsViewModel : ErrorModelBase, IHandle<EventKeyNameListOption>
    {
        /// <summary>
        /// Holds the entries currently selected; IsEnableToolBarButtons reads its Count, and
        /// OnRemove removes every entry in it.
        /// </summary>
        ObservableCollection<KeyNamesListOptionViewModel> _selectedKeyNamesListOption;
        /// <summary>
        /// Backing list for KeyNamesListOptionsList; the duplicate checks read this field directly,
        /// and GenerateOrder uses its Count.
        /// </summary>
        ObservableCollection<KeyNamesListOptionViewModel> _keyNamesList;
        int _keysCount;
        /// <summary>
        /// The getter recomputes this value on each read, so the stored value is never used on its
        /// own.
        /// </summary>
        bool _isEnableToolBarButtons;
        /// <summary>
        /// The HasKeyNamesList getter overwrites this on every read; the initial false has no
        /// effect.
        /// </summary>
        bool _hasKeyNamesList = false;
        /// <summary>
        /// The option model that is passed as the parent to AddCollections and
        /// RemoveOptionChildElement whenever an entry is added or removed.
        /// </summary>
        KeyNameListOptionsModel _currentKeyNameListOptionModel;

        /// <summary>
        /// Looks up the existing Key_Names_List_Options option from the given personality model
        /// rather than creating a new one.
        /// </summary>
        public KeyNamesListOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, option, windowManager)
        {
            try
            {
                _currentKeyNameListOptionModel = model.GetOption<KeyNameListOptionsModel>(ViewModelEnum.Key_Names_List_Options);

                _selectedKeyNamesListOption = new ObservableCollection<KeyNamesListOptionViewModel>();
                _keyNamesList = new ObservableCollection<KeyNamesListOptionViewModel>();
            }
            catch
            {
                // Disposes through the base before rethrowing, because a failed constructor
                // returns no instance that a caller could dispose later.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// If CreateOption throws, the error is logged and shown instead of rethrown, and both
        /// collections stay null on the returned object.
        /// </summary>
        public KeyNamesListOptionsViewModel()
        {
            try
            {
                _currentKeyNameListOptionModel = CurrentPersonalityModel.CreateOption<KeyNameListOptionsModel>(ViewModelEnum.Key_Names_List_Options);

                //Changes made beacause if we create CurrentPersonalityModel it invokes subscriptions which are not required. Later we assign Current try used for serializing and deserializing
                _currentKeyNameListOptionModel.CurrentPersonalityModel = null;

                // The freshly created option becomes this view model's CurrentElement.
                CurrentElement = _currentKeyNameListOptionModel;

                _keyNamesList = new ObservableCollection<KeyNamesListOptionViewModel>();
                _selectedKeyNamesListOption = new ObservableCollection<KeyNamesListOptionViewModel>();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "KeyNamesListOptionsViewModel()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "KeyNamesListOptionsViewModel()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        //this method is called to Unsubscribe event subscribed to Event Aggregator
        void UnsubscribeAllEventAggregator()
        {
            // Runs from Dispose(true), so messages stop arriving once the view model is disposed.
            base._eventAggregator.Unsubscribe(this);
        }

        //Released resources
        public override void ViewModelDeactivate()
        {
            // Becomes true only when the list has at least one entry, which keeps the [0] index
            // below from running on an empty list.
            bool isViewModelDeactivated = false;
            foreach (var item in KeyNamesListOptionsList)
            {
                item.ViewModelDeactivate(true);
                isViewModelDeactivated = true;
            }
            if (isViewModelDeactivated)
            {
                // One bulk unsubscribe, keyed by the runtime type name of the first entry, covers
                // all the children after each has been deactivated.
                _eventAggregator.BulkUnSubscribe(this.KeyNamesListOptionsList[0].GetType().Name);
            }
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// The result is not returned: IsKeyNamePresent or IsKeyNumberPresent writes it to
        /// message.ValidateSubGroup.Valid.
        /// </summary>
        public virtual void Handle(EventKeyNameListOption message)
        {
            try
            {
                if (message.IsName)
                {
                    IsKeyNamePresent(message.KeyNameList, message.ValidateSubGroup);
                }
                else
                {
                    IsKeyNumberPresent(message.KeyNameList, message.ValidateSubGroup);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Points error reporting at this list as a whole: the child Guid is empty and the child
        /// object is null.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Key Names List Options";
            _errorPanelFields.Name = "Key Names List Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.ErrObject = this;
        }

        /// <summary>
        /// The setter replaces the collection without raising a change notification.
        /// </summary>
        public ObservableCollection<KeyNamesListOptionViewModel> KeyNamesListOptionsList
        {
            get
            {
                return _keyNamesList;
            }
            set
            {
                _keyNamesList = value;
            }
        }

        public ObservableCollection<KeyNamesListOptionViewModel> SelectedKeyNamesListOption
        {
            get
            {
                return _selectedKeyNamesListOption;
            }
            set
            {
                _selectedKeyNamesListOption = value;
            }
        }

        /// <summary>
        /// Each read also raises IsKeyNamesListCountReached, so anything bound to that flag
        /// re-evaluates whenever this one is read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasKeyNamesList
        {
            get
            {
                NotifyOfPropertyChange("IsKeyNamesListCountReached");

                if (KeyNamesListOptionsList.Count > 0)
                {
                    _hasKeyNamesList = true;
                }
                else
                {
                    _hasKeyNamesList = false;
                }

                return _hasKeyNamesList;
            }
        }

        /// <summary>
        /// Returns true when the active radio ID passes IsXLType or equals DAYT_UNITY_XG203. The
        /// 1/0 integer is converted to a byte and compared with zero, which gives the same result
        /// as the condition itself.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsUnityOrDaytonaType
        {
            get
            {
                int isUnityOrDaytona;

                if (CommonFunctionalities.IsXLType(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.DAYT_UNITY_XG203))
                    isUnityOrDaytona = 1;
                else
                    isUnityOrDaytona = 0;
                return Convert.ToByte(isUnityOrDaytona) != 0;
            }
        }

        /// <summary>
        /// The setter raises change notices for both KeysCount and HasSignals.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int KeysCount
        {
            get
            {
                return _keysCount;
            }
            set
            {
                _keysCount = value; 
                RaisePropertyChanged("KeysCount");
                RaisePropertyChanged("HasSignals");
            }
        }

        /// <summary>
        /// Returns true while at least one entry is selected; OnRemove raises the change notice for
        /// this property after a removal.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtons
        {
            get
            {
                if (_selectedKeyNamesListOption.Count > 0)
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
        /// Returns true while fewer than 128 entries exist: 127 entries gives true and 128 gives
        /// false. A null list also gives true.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeyNamesListCountReached
        {
            get
            {
                if (KeyNamesListOptionsList != null && KeyNamesListOptionsList.Count >= 128)
                    return false;
                return true;
            }
        }

        public KeyNameListOptionsModel CurrentKeyNameListOptionModel
        {
            get { return _currentKeyNameListOptionModel; }
        }

        //to create new keynameOption with a name and number
        public void CreateKeyNamesListOption(string name, string number, int index)
        {
            try
            {
                // OnAdd appends the new entry at the end, so index must equal the Count from
                // before the call. If OnAdd fails, the indexing below throws and the catch at the
                // end of this method handles it.
                OnAdd();
                KeyNamesListOptionsList[index].KeyName = name;

                // When ValidateOnlyNumerics rejects the number, an empty string is stored instead
                // of the rejected text.
                if (bRule.ValidateOnlyNumerics(number))
                {
                    KeyNamesListOptionsList[index].KeyNumber = number;
                }
                else
                {
                    KeyNamesListOptionsList[index].KeyNumber = "";
                }

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "CreateKeyNamesListOption(String^ name,String^ number,int index)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "CreateKeyNamesListOption(String^ name,String^ number,int index)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        public void OnAdd()
        {
            try
            {
                // The model child is created first and attached to the option's
                // KeyNamesListOptionsList, and then wrapped, so the model and view lists grow
                // together.
                KeyNamesListOptionViewModel _newItem = new KeyNamesListOptionViewModel(CurrentPersonalityModel.AddCollections
                    <KeyNameListItemsModel>(CurrentKeyNameListOptionModel, CurrentKeyNameListOptionModel.KeyNamesListOptionsList) as KeyNameListItemsModel);
                // Order is computed before Add, so the first entry gets 1 and the fifth gets 5.
                _newItem.Order = GenerateOrder();
                KeyNamesListOptionsList.Add(_newItem);
                NotifyOfPropertyChange("IsKeyNamesListCountReached");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "OnAdd()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "OnAdd()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        public void OnRemove()
        {
            try
            {
                if (_selectedKeyNamesListOption != null)
                {
                    if (_selectedKeyNamesListOption.Count > 0)
                    {
                        foreach (KeyNamesListOptionViewModel currentKeyNamesListOptionType
                            in _selectedKeyNamesListOption)
                        {

                            // The model child is removed first, then the entry is disposed, and
                            // only then is it taken out of the view list.
                            bool result = CurrentPersonalityModel.RemoveOptionChildElement<KeyNameListItemsModel>(CurrentKeyNameListOptionModel, currentKeyNamesListOptionType.CurrentKeyNameListItemModel
                                , CurrentKeyNameListOptionModel.KeyNamesListOptionsList);

                            IDisposable disposableItem = currentKeyNamesListOptionType;
                            if (disposableItem != null)
                            {
                                disposableItem.Dispose();
                            }
                            KeyNamesListOptionsList.Remove(currentKeyNamesListOptionType);
                        }
                    }
                }
                // Raised after removal, so the toolbar state is checked against the selection as
                // it stands now.
                RaisePropertyChanged("IsEnableToolBarButtons");

                NotifyOfPropertyChange("IsKeyNamesListCountReached");
                // Closes the gaps that removal leaves: for orders 1,2,3, removing 2 leaves 1,3,
                // which becomes 1,2.
                ResetOrder();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "OnRemove()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "OnRemove()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true without asking when delete confirmation is off in preferences. Otherwise it
        /// clears DeleteCheckFlag, shows the dialog, and returns true only when the answer is Yes.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            bool status;
            try
            {

                string MessageStringBoxTitle = (RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg")).ToString();

                status = false;
                if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference)
                {
                    PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                    if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(MessageStringBoxTitle) == System.Windows.MessageBoxResult.Yes)
                    {
                        status = true;
                    }
                }
                else
                    status = true;

            }
            catch
            {
                throw;
            }
            return status;
        }

        //to generate unique Unique name
        public string generate_UniqueName()
        {
            new CommonFunctionalities();
            string name = "TEST";

            // With no entries the result is "TEST001"; otherwise GetUniqueName builds the name
            // from "TEST" and the existing entries.
            if (KeyNamesListOptionsList.Count > 0)
            {
                ObservableCollection<Object> allList = new ObservableCollection<Object>();
                foreach (KeyNamesListOptionViewModel item in KeyNamesListOptionsList)
                {
                    allList.Add(item);
                }
                name = RPM2_Utilities.CommonFunctionalities.GetUniqueName(allList, name, 3);
            }
            else
            {
                name = name + "001";
            }

            return name;
        }

        //to genrate a serial number starting with 1
        public int GenerateOrder()
        {
            // Numbers are 1-based: with 4 entries the next Order is 5. This lines up with
            // ResetOrder only while the existing orders have no gaps.
            return KeyNamesListOptionsList.Count + 1;
        }

        //to reset the vale of serial numbers
        public void ResetOrder()
        {
           try
           {
              // Walks the entries in list order and writes Order only where it differs from its
              // position (1, 2, 3…).
              int order = 1;

                foreach (KeyNamesListOptionViewModel keyname in KeyNamesListOptionsList)
                {
                    if (keyname.Order != order)
                    {
                        keyname.Order = order;
                    }
                    order++;
                }
            }
            catch
            {
                throw;
            }

        }

        public void RunBusinessRule()
        {
            // Raises a change notice for InComplete so that bound rules are evaluated again.
            RaisePropertyChanged("InComplete");
        }

        public void ClearAll()
        {
            try
            {
                // Runs from the last index down, so removing entry i never shifts the indexes
                // still to be visited. A forward loop would skip every other entry.
                for (int i = KeyNamesListOptionsList.Count - 1; i >= 0; i--)
                {
                    bool result = CurrentPersonalityModel.RemoveOptionChildElement<KeyNameListItemsModel>(CurrentKeyNameListOptionModel, KeyNamesListOptionsList[i].CurrentKeyNameListItemModel, CurrentKeyNameListOptionModel.KeyNamesListOptionsList);

                    // Each entry is disposed after its model child is removed and before it leaves
                    // the view list, as in OnRemove.
                    IDisposable disposableItem = KeyNamesListOptionsList[i];
                    if (disposableItem != null)
                    {
                        disposableItem.Dispose();
                    }
                    KeyNamesListOptionsList.Remove(KeyNamesListOptionsList[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "ClearAll()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MODEL, "KeyNamesListOptionsViewModel", "ClearAll()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        //to check if the keyname is already present
        void IsKeyNamePresent(object val, ValidateSubGroupOfMGEventArgs e)
        {
            // Starts out valid. The first other entry whose non-empty KeyName equals GroupId makes
            // it invalid, and an empty GroupId is never flagged.
            e.Valid = true;
            if (_keyNamesList != null && _keyNamesList.Count > 0)
            {
                foreach (KeyNamesListOptionViewModel item in _keyNamesList)
                {
                    // The item != val test compares references, which excludes the entry being
                    // validated from matching itself.
                    if (item != val && !string.IsNullOrEmpty(item.KeyName) && !string.IsNullOrEmpty(e.GroupId))
                    {
                        if (item.KeyName == e.GroupId)
                        {
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

        //to check if the number is already present 
        void IsKeyNumberPresent(object val, ValidateSubGroupOfMGEventArgs e)
        {
            // The same check as IsKeyNamePresent, but it compares KeyNumber with GroupId.
            e.Valid = true;
            if (_keyNamesList != null && _keyNamesList.Count > 0)
            {
                foreach (KeyNamesListOptionViewModel item in _keyNamesList)
                {
                    if (item != val && !string.IsNullOrEmpty(item.KeyNumber) && !string.IsNullOrEmpty(e.GroupId))
                    {
                        if (item.KeyNumber == e.GroupId)
                        {
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On .NET Framework, the attribute lets this method's exception handling see
        /// corrupted-state exceptions.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The try/finally makes sure base disposal still runs if unsubscribing throws.
                    UnsubscribeAllEventAggregator();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
