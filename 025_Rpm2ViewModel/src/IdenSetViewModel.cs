/*
 * Presents one IDEN set of a personality as a grid of IdenElementViewModel rows in _idenChannels,
 * kept in step with the ListOfChannelOrGroup of the DefaultChannelIdenSetModel behind it. Adds,
 * duplicates, removals and imports call CurrentPersonalityModel first (AddChannel,
 * DuplicateChannel, RemoveChannel), then wrap the returned element model in a row view model,
 * attach this set's IsOrderPresent and FrequencyChanged handlers where shown, and add it to
 * _idenChannels. OnAdd, OnDuplicate and DuplicateChannels cap the set at 16 entries. While
 * NoOfSystemRef is above zero, base frequencies are mirrored into the personality's
 * unique-frequency collection under a key built from the set name and the row order. Error state
 * comes from _errors, and this set is published on the Caliburn.Micro event aggregator whenever
 * its incomplete flag flips.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Yaml.Serialization;

using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Caliburn.Micro;

using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Receives row and name-holder messages from the event aggregator, and implements ImportExport
    /// so that an import can copy entries in through AddData and CompleteImport.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class IdenSetViewModel : BaseSetViewModel, IHandle<IdenElementViewModel>, IHandle<NameHolder>, ImportExport
    {
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public PropVsRadioCollection _propertyVsRadioColl;

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public int txLowDbl;

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public int txHighDbl;

        /// <summary>
        /// Backing value for ItemsCount; the getter overwrites it with the model's entry count on
        /// every read, so a value stored here only lasts until the next read.
        /// </summary>
        private string _itemsCount;
        private string _activeRadioType;
        /// <summary>
        /// Last incomplete state that was published; CheckInComplete and RaiseErrorsChangedChild
        /// publish only when this flips.
        /// </summary>
        private bool _inComplete;
        private bool _isEditable;
        private PropVsRadioCollection _propVsRadioCollection;
        private string _bandSplit;
        /// <summary>
        /// Single current row; OnRemove and OnDuplicate act on it, while bulk delete and duplicate
        /// use _selectedIdenChannels instead.
        /// </summary>
        private IdenElementViewModel _selectedIdenChannel;

        /// <summary>
        /// Set model whose ListOfChannelOrGroup holds the element models; ResetOrder rebuilds that
        /// list in the same order as _idenChannels.
        /// </summary>
        private DefaultChannelIdenSetModel _currentIdenSetModel;

        /// <summary>
        /// Grid rows, typed as object for binding; every cast in this class assumes each item is an
        /// IdenElementViewModel.
        /// </summary>
        private ObservableCollection<object> _idenChannels;
        /// <summary>
        /// Multi-selection used by RemoveChannels and DuplicateChannels; CompleteImport points it
        /// at another set's rows.
        /// </summary>
        private ObservableCollection<object> _selectedIdenChannels;

        /// <summary>
        /// When above zero, frequency edits, duplicates and single removals update the
        /// personality's unique-frequency collection.
        /// </summary>
        private int _noOfSystemRef;

        /// <summary>
        /// Wraps an existing set model. A set that is not a DefaultChannelIdenSetModel leaves
        /// _currentIdenSetModel null, and the subscription below then throws
        /// NullReferenceException. Rows are not built here; GetChannelsList or
        /// ModelPropertiesChanged fill _idenChannels later.
        /// </summary>
        public IdenSetViewModel(SetModel set)
            : base(set)
        {
            _selectedIdenChannels = new ObservableCollection<object>();
            DerivedSetName = "Default Channel IDEN";
            Type = SetType.IDEN;
            _currentIdenSetModel = set as DefaultChannelIdenSetModel;
            _idenChannels = new ObservableCollection<object>();
            // Listening to the model list keeps ItemsCount current when entries are added or
            // removed at model level; ViewModelDeactivate removes this handler.
            CurrentIdenSetModel.ListOfChannelOrGroup.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_Changed);
            _isEditable = true;
            Type = SetType.IDEN;
        }

        /// <summary>
        /// Creates a new IDEN set in the current personality through AddSet and makes it both the
        /// current set and the current element, then clears the set model's
        /// CurrentPersonalityModel. No event handlers are attached on this path.
        /// </summary>
        public IdenSetViewModel()
        {
            _currentIdenSetModel = (DefaultChannelIdenSetModel)CurrentPersonalityModel.AddSet<DefaultChannelIdenSetModel>("IDEN", false);
            CurrentSetModel = _currentIdenSetModel;
            _currentIdenSetModel.CurrentPersonalityModel = null;
            CurrentElement = CurrentIdenSetModel;
            _idenChannels = new ObservableCollection<object>();
            _selectedIdenChannels = new ObservableCollection<object>();
        }

        /// <summary>
        /// Copy constructor: the row view models are rebuilt from the source rows, and every copy
        /// shares this set's _nameHolder. Only IsOrderPresent is hooked on the copied rows.
        /// SubscribeEvents runs last because it hooks the CollectionChanged of the new
        /// _idenChannels and needs the event aggregator assigned above.
        /// </summary>
        public IdenSetViewModel(IdenSetViewModel copyset, string name)
            : base(copyset, name)
        {
            // The copied rows receive this same name holder, so pointing it at this instance makes
            // them refer to the new set rather than the source.
            _nameHolder.@object = this;
            _noOfSystemRef = 0;
            // Runs before the errors are copied, so the error-panel template carries this copy's
            // Name and Guid.
            SetDefaultErrorFields();

            _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
            _propertyVsRadioColl = copyset._propertyVsRadioColl;
            txLowDbl = copyset.txLowDbl;
            txHighDbl = copyset.txHighDbl;
            _itemsCount = copyset._itemsCount;
            _inComplete = copyset._inComplete;
            _propVsRadioCollection = copyset._propVsRadioCollection;
            _bandSplit = copyset._bandSplit;
            DerivedSetName = "Default Channel IDEN";
            _isEditable = copyset._isEditable;
            _idenChannels = new ObservableCollection<object>();
            foreach (IdenElementViewModel elem in copyset._idenChannels)
            {
                IdenElementViewModel secondElement = new IdenElementViewModel(elem, _nameHolder);
                secondElement.IsOrderPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);
                _idenChannels.Add(secondElement);
            }
            CopyErrorFromParent(copyset._guid, this);
            UpdateNameInErrorPanel(this.Name);

            try
            {
                // The selection is mapped by position. If the source had its third of five rows
                // selected, the copy selects its own third row, because both lists were filled in
                // the same order.
                if (null != copyset._selectedIdenChannel)
                {
                    ObservableCollection<object> _selectedIdenChannelVar = copyset._idenChannels;
                    if (null != _selectedIdenChannelVar && !(_selectedIdenChannelVar.Count == 0) && copyset._idenChannels.Contains(copyset._selectedIdenChannel))
                    {
                        _selectedIdenChannel = (IdenElementViewModel)_idenChannels[copyset._idenChannels.IndexOf(copyset._selectedIdenChannel)];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while mapping the selection is reduced to a console line, and
                // _selectedIdenChannel stays null.
                Console.WriteLine(ex.Source);
            }
            _selectedIdenChannels = new ObservableCollection<object>();
            // Taken from the source's row count; the ItemsCount getter replaces it with the model
            // count on the next read.
            _itemsCount = copyset._idenChannels.Count.ToString();
            SubscribeEvents();
            IsSetDuplicate = false;
        }

        /// <summary>
        /// Undoes SubscribeEvents; called only from Dispose(true).
        /// </summary>
        private void ReleaseResources()
        {
            UnSubscribeEvents();
        }

        /// <summary>
        /// Replaces the held reference only when the incoming holder compares equal to the current
        /// one, so holders belonging to other sets are ignored.
        /// </summary>
        public virtual void Handle(NameHolder message)
        {
            if (_nameHolder.Equals(message))
            {
                _nameHolder = message;
            }
        }

        /// <summary>
        /// The count is refreshed only for rows belonging to this set, but
        /// IdenChannelElementModelList is re-notified for every message received.
        /// </summary>
        public virtual void Handle(IdenElementViewModel message)
        {
            if (_idenChannels.Contains(message))
            {
                ItemsCount = Convert.ToString(_idenChannels.Count);
            }
            NotifyOfPropertyChange("IdenChannelElementModelList");
        }

        /// <summary>
        /// Raised by a row whose order changed. Each other row with a non-"0" order is checked. A
        /// row whose Order equals args.GroupId gets an order error and makes args.Valid false.
        /// Otherwise, rows sharing the caller's Order are counted, and CheckAndOrder runs only when
        /// exactly one matches. Example: caller "03", GroupId "05". The row at "05" is flagged. A
        /// single other row at "03" is re-checked; two such rows are both left alone.
        /// </summary>
        public void IsOrderPresent(object sender, ValidateSubGroupOfMGEventArgs args)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VIEW, "IdenSetViewModel", "IsOrderPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
            args.Valid = true;
            string _grpId = args.GroupId;
            IdenElementViewModel _elemCaller = sender as IdenElementViewModel;
            IdenElementViewModel _elemUpdated = null;
            ObservableCollection<object> _grpElements = _idenChannels;
            if (null != _grpElements && _grpElements.Count > 0)
            {
                int _dupOrderCount = 0;
                foreach (IdenElementViewModel elem in _idenChannels)
                {
                    if (elem != _elemCaller && elem.Order != "0")
                    {
                        if (elem.Order == _grpId)
                        {
                            elem.RaiseErrorForOrder();
                            args.Valid = false;
                        }
                        else if (_elemCaller.Order != null && elem.Order == _elemCaller.Order)
                        {
                            _elemUpdated = elem;
                            ++_dupOrderCount;
                        }
                    }
                }
                if (_dupOrderCount == 1)
                {
                    _elemUpdated.CheckAndOrder();
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.VIEW, "IdenSetViewModel", "IsOrderPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
        }

        /// <summary>
        /// Resets the error-panel template to this set with every child field blank. RadioType is
        /// filled only when the current personality view model's set page is the global page.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Default Channel IDEN";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";

            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage == true)
            {
                _errorPanelFields.RadioType = RadioTypeForGS;
            }
            else
            {
                _errorPanelFields.RadioType = "";
            }
        }

        /// <summary>
        /// ImportExport entry point. OnAdd applies the global-set check and the 16-entry limit, so
        /// this only compares row counts before and after to tell whether an entry was added.
        /// </summary>
        public virtual object AddData()
        {
            object _lData;
            try
            {
                int countBefore = IdenChannels.Count;
                OnAdd();
                ItemsCount = IdenChannels.Count.ToString();
                // The entry just added is the last one in the list, so it is returned as the new
                // row. If the add was refused, this is null.
                _lData = IdenChannels.Count == countBefore ? null : IdenChannels[IdenChannels.Count - 1];
            }
            catch (Exception)
            {
                throw;
            }
            return _lData;
        }

        /// <summary>
        /// data must be a PersonalityViewModel. Its first IDEN set's rows become the selection and
        /// are copied in through DuplicateChannels(true), after which the source set is disposed.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                SelectedIdenChannels = ((IdenSetViewModel)((PersonalityViewModel)data).DefaultChannelIDENSetGridViewModel.IdenSets[0]).IdenChannels;
                DuplicateChannels(true);
                ItemsCount = IdenChannels.Count.ToString();
                IdenSetViewModel tempIdenSetViewModel = (IdenSetViewModel)((PersonalityViewModel)data).DefaultChannelIDENSetGridViewModel.IdenSets[0];
                if (tempIdenSetViewModel != null)
                {
                    ((IDisposable)tempIdenSetViewModel).Dispose();
                }
                // SelectedIdenChannels now refers to the source set's own IdenChannels collection,
                // so this clears that collection rather than a copy of it.
                SelectedIdenChannels.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends the set name and the translated set-type label as two columns; returns false
        /// only when the list is null.
        /// </summary>
        public override bool AddSetData(List<string> pSetData)
        {
            bool _lsDataSucccessfullyAdded = false;
            if (null != pSetData)
            {
                pSetData.Add(Name);			//// adding Set Name
                pSetData.Add(Translate.Translate("DefIDENSp").ToString());
                _lsDataSucccessfullyAdded = true;
            }
            return _lsDataSucccessfullyAdded;
        }

        /// <summary>
        /// Appends the set name and an empty second column; returns false only when the list is
        /// null.
        /// </summary>
        public override bool AddChannelSetData(List<string> pChannelSetData)
        {
            bool _lsDataSucccessfullyAdded = false;
            if (null != pChannelSetData)
            {
                pChannelSetData.Add(Name);
                pChannelSetData.Add("");
                _lsDataSucccessfullyAdded = true;
            }
            return _lsDataSucccessfullyAdded;
        }

        /// <summary>
        /// Six column headers, in the same order AddChannelData writes each row's values.
        /// </summary>
        public override bool AddChannelGridHeader(List<string> pChannelHeader)
        {
            bool _lsDataSucccessfullyAdded = false;
            if (null != pChannelHeader)
            {
                pChannelHeader.Add(Translate.Translate("IdenEntries").ToString());
                pChannelHeader.Add(Translate.Translate("BaseFrequency").ToString());
                pChannelHeader.Add(Translate.Translate("TxOffset").ToString());
                pChannelHeader.Add(Translate.Translate("ChannelSpacing").ToString());
                pChannelHeader.Add(Translate.Translate("IDENBW").ToString());
                pChannelHeader.Add(Translate.Translate("IDENType").ToString());
                _lsDataSucccessfullyAdded = true;
            }
            return _lsDataSucccessfullyAdded;
        }

        /// <summary>
        /// The cast is explicit, so a non-IDEN channel throws InvalidCastException; a null channel
        /// or null list returns false.
        /// </summary>
        public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
        {
            IdenElementViewModel iChannel;
            bool _lsDataSucccessfullyAdded = false;
            iChannel = (IdenElementViewModel)pChannel;
            if (null != iChannel && null != pChannelData)
            {
                pChannelData.Add(iChannel.Order);
                pChannelData.Add(iChannel.BaseFrequency);
                pChannelData.Add(iChannel.TxOffset);
                pChannelData.Add(iChannel.SelectedChannelSpacing);
                pChannelData.Add(iChannel.BandWidth);
                pChannelData.Add(iChannel.SelectedType);
                _lsDataSucccessfullyAdded = true;
            }
            return _lsDataSucccessfullyAdded;
        }

        /// <summary>
        /// Rebuilds every row from the changed model, which must be a DefaultChannelIdenSetModel.
        /// The set's model errors are removed first, and each element model is re-linked to this
        /// set and personality and re-runs its business rule. _validationflag stays true for the
        /// whole rebuild.
        /// </summary>
        public override void ModelPropertiesChanged(object sender, EventArgs e)
        {
            _validationflag = true;
            base.ModelPropertiesChanged(sender, e);
            CurrentPersonalityModel.RemoveElementModelErrors<DefaultChannelIdenSetModel>(CurrentIdenSetModel);
            IdenChannels.Clear();
            using (IEnumerator<ChildDataElementModel> iter = (sender as DefaultChannelIdenSetModel).ListOfChannelOrGroup.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    DefaultChannelIdenElementModel idenChannelModel = (DefaultChannelIdenElementModel)iter.Current;
                    IdenElementViewModel idenChannelViewModel = new IdenElementViewModel(idenChannelModel);
                    idenChannelViewModel.ParentObject = this;
                    IdenChannels.Add(idenChannelViewModel);
                    idenChannelModel.ParentModel = CurrentIdenSetModel;
                    idenChannelModel.CurrentPersonalityModel = CurrentPersonalityModel;
                    idenChannelModel.RunBusinessRule();
                }
            }
            // Every row refreshes all of its bindings, and the selection is reassigned on each
            // pass. It ends on the last row, and an empty list leaves the previous selection
            // untouched.
            using (IEnumerator<object> idxIter = IdenChannels.GetEnumerator())
            {
                while (idxIter.MoveNext())
                {
                    IdenElementViewModel idenElem = (IdenElementViewModel)idxIter.Current;
                    idenElem.NotifyOfPropertyChange("");
                    SelectedIdenChannel = idenElem;
                }
            }
            // An empty name tells bindings that every property changed; IdenChannels is then
            // notified by name as well.
            NotifyOfPropertyChange("");
            NotifyOfPropertyChange("IdenChannels");
            _validationflag = false;
        }

        /// <summary>
        /// Rebuilds the rows from the current set model as plain wrappers, with no handlers or
        /// parent attached. The same collection instance is returned, so bound views see the
        /// change.
        /// </summary>
        public override ObservableCollection<object> GetChannelsList()
        {
            IdenChannels.Clear();
            using (IEnumerator<ChildDataElementModel> channelEnumerator = CurrentIdenSetModel.ListOfChannelOrGroup.GetEnumerator())
            {
                while (channelEnumerator.MoveNext())
                {
                    DefaultChannelIdenElementModel newChannelModel = (DefaultChannelIdenElementModel)channelEnumerator.Current;
                    IdenChannels.Add(new IdenElementViewModel(newChannelModel));
                }
            }
            return IdenChannels;
        }

        /// <summary>
        /// Returns the live selection collection, not a snapshot.
        /// </summary>
        public override ObservableCollection<object> GetSelectedChannelsList()
        {
            return SelectedIdenChannels;
        }

        /// <summary>
        /// Public entry point for the private RunBusinessRules.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public void RunGlobalSetBussinessRules()
        {
            try
            {
                RunBusinessRules();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// True while IdenChannels is null or holds fewer than 16 rows, and false at 16 or more.
        /// Every add, duplicate and remove raises a change for it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsChannelsCountReached
        {
            get
            {
                if ((null == IdenChannels) || (IdenChannels.Count < 16))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Read from CurrentElement.HasError, not from _inComplete.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool InComplete
        {
            get
            {
                return CurrentElement.HasError;
            }
        }

        [CompareProperty("Default Channel IDEN", 8, false, "", "Order", true)]
        public ObservableCollection<object> IdenChannels
        {
            get { return _idenChannels; }
            set
            {
                _idenChannels = value;
                NotifyOfPropertyChange("IdenChannels");
            }
        }

        /// <summary>
        /// OnAdd, OnDuplicate and OnRemove set this; OnRemove moves it to a neighbouring row after
        /// a delete.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public IdenElementViewModel SelectedIdenChannel
        {
            get { return _selectedIdenChannel; }
            set
            {
                _selectedIdenChannel = value;
                NotifyOfPropertyChange("SelectedIdenChannel");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<object> SelectedIdenChannels
        {
            get { return _selectedIdenChannels; }
            set
            {
                _selectedIdenChannels = value;
                RaisePropertyChanged("SelectedIdenChannels");
            }
        }

        /// <summary>
        /// The getter always reports the model's entry count, whatever was stored. The setter
        /// raises the change, so assigning any value just makes bindings re-read. Example: setting
        /// "5" while the model holds 4 entries still reads "4".
        /// </summary>
        [DefaultValue("0")]
        public string ItemsCount
        {
            get
            {
                _itemsCount = CurrentIdenSetModel.ListOfChannelOrGroup.Count.ToString();
                return _itemsCount;
            }
            set
            {
                _itemsCount = value;
                RaisePropertyChanged("ItemsCount");
            }
        }

        /// <summary>
        /// Editability is computed from the Iden network privilege on each read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEditable
        {
            get
            {
                return IsEditableBasedOnAAC(P25NetworkPrivilege.Iden);
            }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        /// <summary>
        /// Publishes this set only on a transition. The first error sets the flag and publishes;
        /// further errors do not publish again; clearing all errors resets the flag and publishes
        /// once more. InComplete is notified on every call.
        /// </summary>
        public void RaiseErrorsChangedChild(string propname)
        {
            if ((null != _errors) && (_errors.Count > 0))
            {
                if (!_inComplete)
                {
                    _inComplete = true;
                    _eventAggregator.Publish(this);
                }
            }
            else
            {
                if (_inComplete)
                {
                    _inComplete = false;
                    _eventAggregator.Publish(this);
                }
            }
            RaisePropertyChanged("InComplete");
        }

        /// <summary>
        /// True when the active radio ID matches the listed Radios value or
        /// CommonFunctionalities.IsXLType accepts it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsUnityPortableType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.UnityGTR8000)) || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Runs only when IsGlobalSetModified returns true. The element model is created in the
        /// personality first, then wrapped, wired to this set and added. At the 16-entry limit, it
        /// sets IsItemsCountExceeded and the translated message instead of showing a dialog.
        /// </summary>
        public void OnAdd()
        {
            try
            {
                if (IsGlobalSetModified())
                {
                    if (_idenChannels.Count < 16)
                    {
                        IdenElementViewModel _lfChannelElementViewModel = new IdenElementViewModel(CurrentPersonalityModel.AddChannel<DefaultChannelIdenElementModel>(CurrentIdenSetModel));
                        _lfChannelElementViewModel.BaseSet = BaseSet;
                        _lfChannelElementViewModel.CurrentPersonalityModel = CurrentPersonalityModel;
                        _lfChannelElementViewModel.ParentObject = this;
                        _idenChannels.Add(_lfChannelElementViewModel);
                        _lfChannelElementViewModel.IsOrderPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);
                        _lfChannelElementViewModel.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
                        if (_idenChannels.Count > 0)
                        {
                            // The count already includes the new row, so this is its 1-based
                            // position. With three rows, the new one becomes "04".
                            _lfChannelElementViewModel.Order = (_idenChannels.Count).ToString("00");
                        }
                        else
                        {
                            _lfChannelElementViewModel.Order = "01";
                        }
                        SelectedIdenChannel = _lfChannelElementViewModel;
                        RaisePropertyChanged("IsChannelsCountReached");
                    }
                    else
                    {
                        IsItemsCountExceeded = true;
                        ItemsCountExceededMsg = Translate.Translate("TryToExceedEntriesLimit").ToString();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Needs a selection and a confirmed delete dialog. The entry is removed from the model,
        /// the row is removed and disposed, and the selection moves to the row now at the same
        /// index, or to the first row. Example: removing index 2 of 5 selects the former fourth
        /// row; removing index 4 of 5 selects the first row. Remaining orders are not renumbered
        /// here.
        /// </summary>
        public void OnRemove(object parameter)
        {
            try
            {
                if (null != SelectedIdenChannel && _idenChannels.Count > 0 && ((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandleDelMsg())
                {
                    int _lIndex = _idenChannels.IndexOf(SelectedIdenChannel);
                    IdenElementViewModel iIdenViewModel;
                    iIdenViewModel = SelectedIdenChannel;
                    if (NoOfSystemRef > 0)
                    {
                        // The key must match the one used when the frequency was added in
                        // DuplicateChannels and updated in FrequencyChanged, so it is built from
                        // the same set name and order.
                        PersonalityDistributor._currentPersViewModel.RemoveFrmUniqueFrequencyCollection(Convert.ToDouble(iIdenViewModel.BaseFrequency), ",Iden Set," + Name + "," + SelectedIdenChannel.Order + ",Base Frequency");
                    }
                    CurrentPersonalityModel.RemoveChannel<DefaultChannelIdenElementModel>(CurrentIdenSetModel, SelectedIdenChannel.CurrentIdenChannelModel);
                    _idenChannels.Remove(iIdenViewModel);
                    if (iIdenViewModel != null)
                    {
                        ((IDisposable)iIdenViewModel).Dispose();
                    }
                    RaisePropertyChanged("IsChannelsCountReached");
                    if (_idenChannels.Count > _lIndex)
                    {
                        SelectedIdenChannel = _idenChannels[_lIndex] as IdenElementViewModel;
                    }
                    else if (_idenChannels.Count > 0)
                    {
                        SelectedIdenChannel = _idenChannels[0] as IdenElementViewModel;
                    }
                    else
                    {
                        SelectedIdenChannel = null;
                    }
                    IdenElementViewModel selectedChannel = SelectedIdenChannel;
                    if (selectedChannel != null && !_idenChannels.Contains(selectedChannel))
                    {
                        ((IDisposable)selectedChannel).Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Bulk delete of the multi-selection, gated by IsGlobalSetModified and the confirmation
        /// dialog. Each selected entry is removed from the model and the grid and then disposed.
        /// Every remaining element model then runs OrderValidation. Start and end times are logged
        /// only when performance logging is enabled.
        /// </summary>
        public void RemoveChannels()
        {
            try
            {
                if (IsGlobalSetModified())
                {
                    DateTime starttime;
                    if (CommonFunctionalities.PersTimeLoggingEnable)
                    {
                        starttime = DateTime.Now;
                        Logger.Log(RPMLogType.Performance, "IDEN channel delete start time : ", starttime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                    }
                    if (SelectedIdenChannels != null && (SelectedIdenChannels.Count > 0) && ((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandleDelMsg())
                    {
                        ProgressBar.ShowProgressBar("Deleting Selected Channel(s)");
                        foreach (IdenElementViewModel channel in SelectedIdenChannels)
                        {
                            CurrentPersonalityModel.RemoveChannel<DefaultChannelIdenElementModel>(CurrentIdenSetModel, channel.CurrentIdenChannelModel);
                            _idenChannels.Remove(channel);
                            if (channel != null)
                            {
                                ((IDisposable)channel).Dispose();
                            }
                        }

                        // Runs after all removals so order checks see the final set of entries.
                        foreach (IdenElementViewModel channel in _idenChannels)
                        {
                            DefaultChannelIdenElementModel mChannel = channel.CurrentIdenChannelModel;
                            mChannel.OrderValidation();
                        }
                        ProgressBar.StopProgressbar();

                        RaisePropertyChanged("IsChannelsCountReached");
                        if (CommonFunctionalities.PersTimeLoggingEnable)
                        {
                            starttime = DateTime.Now;
                            Logger.Log(RPMLogType.Performance, "IDEN channel delete end time : ", starttime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the single selected row without the IsGlobalSetModified check used by OnAdd and
        /// DuplicateChannels. At 16 rows, a message box is shown instead.
        /// </summary>
        public void OnDuplicate(object parameter)
        {
            try
            {
                if (_idenChannels.Count < 16)
                {
                    if (null != SelectedIdenChannel && _idenChannels.Count > 0)
                    {
                        int index = _idenChannels.IndexOf(SelectedIdenChannel);

                        IdenElementViewModel newIdenChanViewModel = new IdenElementViewModel(CurrentPersonalityModel.DuplicateChannel<DefaultChannelIdenElementModel>(CurrentIdenSetModel, (_idenChannels[index] as IdenElementViewModel).CurrentIdenChannelModel) as DefaultChannelIdenElementModel);
                        newIdenChanViewModel.IsOrderPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);
                        if (_idenChannels.Count > 0)
                        {
                            // Set before the Add, so Count + 1 is the new row's position: with
                            // four rows, the copy becomes "05".
                            newIdenChanViewModel.Order = (_idenChannels.Count + 1).ToString("00");
                        }
                        else
                        {
                            newIdenChanViewModel.Order = "01";
                        }
                        newIdenChanViewModel.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
                        _idenChannels.Add(newIdenChanViewModel);
                        RaisePropertyChanged("IsChannelsCountReached");
                        SelectedIdenChannel = _idenChannels[_idenChannels.Count - 1] as IdenElementViewModel;
                    }
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("TryToExceedEntriesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the multi-selection into this set; bImportOperation only changes the progress
        /// text. The upfront check refuses the whole batch when it would pass 16. Example: 10 rows
        /// plus 7 selected is refused, while 10 plus 6 is allowed. Inside the loop, the limit is
        /// checked again per copy.
        /// </summary>
        public void DuplicateChannels(bool bImportOperation)
        {
            DateTime starttime;
            if (CommonFunctionalities.PersTimeLoggingEnable)
            {
                starttime = DateTime.Now;
                Logger.Log(RPMLogType.Performance, "IDEN channel duplicate start time : ", starttime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
            }
            if (IsGlobalSetModified())
            {
                int channelCount = _idenChannels.Count;
                if ((SelectedIdenChannels != null) && (SelectedIdenChannels.Count > 0))
                {
                    if ((channelCount > 16) || ((SelectedIdenChannels.Count + channelCount) > 16))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToExceedEntriesLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                }

                try
                {
                    if (bImportOperation)
                        ProgressBar.ShowProgressBar("Importing Channel(s)");
                    else
                        ProgressBar.ShowProgressBar("Duplicating Selected Channel(s)");

                    foreach (IdenElementViewModel channel in SelectedIdenChannels)
                    {
                        channelCount = _idenChannels.Count;
                        if (channelCount < 16)
                        {
                            // ImportViewModel.ImportInitiated is handed to the model, so
                            // duplication behaves differently during an import.
                            ChildDataElementModel Duplicatechannel = CurrentPersonalityModel.DuplicateChannel<DefaultChannelIdenElementModel>(CurrentIdenSetModel, channel.CurrentIdenChannelModel, ImportViewModel.ImportInitiated);
                            DefaultChannelIdenElementModel idenChannel = Duplicatechannel as DefaultChannelIdenElementModel;
                            IdenElementViewModel newIdenChanViewModel = new IdenElementViewModel(idenChannel);
                            newIdenChanViewModel.IsOrderPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);

                            if (_idenChannels.Count > 0)
                            {
                                newIdenChanViewModel.Order = (_idenChannels.Count + 1).ToString("00");
                            }
                            else
                            {
                                newIdenChanViewModel.Order = "01";
                            }
                            newIdenChanViewModel.FrequencyChanged += new EventHandler<FrequencyChangedEventArgs>(FrequencyChanged);
                            // The order must be set before registering, because the order is part
                            // of the unique-frequency key.
                            if (NoOfSystemRef > 0)
                            {
                                PersonalityDistributor._currentPersViewModel.AddToUniqueFrequencyCollection(Convert.ToDouble(newIdenChanViewModel.BaseFrequency), ",Iden Set," + Name + "," + newIdenChanViewModel.Order + ",Base Frequency");
                            }

                            _idenChannels.Add(newIdenChanViewModel);
                            RaisePropertyChanged("IsChannelsCountReached");
                        }
                    }
                    ProgressBar.StopProgressbar();
                }
                catch (Exception)
                {
                    throw;
                }

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    starttime = DateTime.Now;
                    Logger.Log(RPMLogType.Performance, "IDEN channel duplicate end time : ", starttime.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Non-import overload; the progress text reads as duplication.
        /// </summary>
        public void DuplicateChannels()
        {
            try
            {
                DuplicateChannels(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Hooked both to the model list and, through SubscribeEvents, to _idenChannels, so a
        /// change in either refreshes the count, which is always taken from the model.
        /// </summary>
        public void Channels_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            ItemsCount = Convert.ToString(CurrentIdenSetModel.ListOfChannelOrGroup.Count);
            RaisePropertyChanged("IdenChannels");
        }

        /// <summary>
        /// Set from outside this class; the frequency bookkeeping in OnRemove, DuplicateChannels
        /// and FrequencyChanged runs only while this is above zero.
        /// </summary>
        [DefaultValue(0)]
        public int NoOfSystemRef
        {
            get
            {
                return _noOfSystemRef;
            }
            set
            {
                _noOfSystemRef = value;
            }
        }

        /// <summary>
        /// Forwards the old and new values under a key built from the set name, the row order and
        /// the changed field. Example: set "A", order "03", field "Base Frequency" gives ",Iden
        /// Set,A,03,Base Frequency".
        /// </summary>
        public void FrequencyChanged(object sender, FrequencyChangedEventArgs args)
        {
            try
            {
                if (_noOfSystemRef > 0)
                {
                    IdenElementViewModel iChannel = (IdenElementViewModel)sender;
                    PersonalityDistributor._currentPersViewModel.UpdateUniqueFrequencyCollection(args.OldValue, args.NewValue, ",Iden Set," + Name + "," + iChannel.Order + "," + args.Field);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the model list in the grid's current order and renumbers rows from their
        /// positions. Three rows become "01", "02" and "03", and the model list then holds their
        /// models in that order.
        /// </summary>
        public void ResetOrder(object parameter)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VIEW, "IdenSetViewModel", "ResetOrder(Object^ object)");
            try
            {
                CurrentIdenSetModel.ListOfChannelOrGroup.Clear();
                foreach (object channel in _idenChannels)
                {
                    IdenElementViewModel idenChannel = (IdenElementViewModel)channel;
                    idenChannel.Order = (_idenChannels.IndexOf(channel) + 1).ToString("00");
                    CurrentIdenSetModel.ListOfChannelOrGroup.Add(idenChannel.CurrentIdenChannelModel);
                }
            }
            catch (Exception)
            {
                throw;
            }
            Logger.TraceExitMethod(Logger.ScreenType.VIEW, "IdenSetViewModel", "ResetOrder(Object^ object)");
        }

        /// <summary>
        /// Assigned only in the constructors; there is no setter.
        /// </summary>
        public DefaultChannelIdenSetModel CurrentIdenSetModel
        {
            get
            {
                return _currentIdenSetModel;
            }
        }

        /// <summary>
        /// Exposes the model's list directly; Handle(IdenElementViewModel) raises its change
        /// notification.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> IdenChannelElementModelList
        {
            get
            {
                return CurrentIdenSetModel.ListOfChannelOrGroup;
            }
        }

        /// <summary>
        /// Removes the model-list handler added by the set-model constructor; removing a delegate
        /// that was never added does nothing.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            _currentIdenSetModel.ListOfChannelOrGroup.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
        }

        /// <summary>
        /// Same transition logic as RaiseErrorsChangedChild, reached through IsErrorCountChanged.
        /// </summary>
        private void CheckInComplete()
        {
            if ((null != _errors) && (_errors.Count > 0))
            {
                if (!_inComplete)
                {
                    _inComplete = true;
                    _eventAggregator.Publish(this);
                }
            }
            else
            {
                if (_inComplete)
                {
                    _inComplete = false;
                    _eventAggregator.Publish(this);
                }
            }
            RaisePropertyChanged("InComplete");
        }

        private void ErrCountChanged(object sender, EventArgs e)
        {
            CheckInComplete();
        }

        /// <summary>
        /// Hooks row-list changes, error-count changes and the aggregator, so the Handle methods
        /// receive messages. _eventAggregator must already be assigned. Calls must be paired with
        /// UnSubscribeEvents to avoid duplicate handlers.
        /// </summary>
        private void SubscribeEvents()
        {
            _idenChannels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_Changed);
            IsErrorCountChanged += new EventHandler(ErrCountChanged);
            _eventAggregator.Subscribe(this);
        }

        private void UnSubscribeEvents()
        {
            _idenChannels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_Changed);
            IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Handlers are detached while every model entry is re-linked to this set and personality
        /// and wrapped in a temporary view model that is not added to _idenChannels. Assigning
        /// Order and BaseFrequency to themselves runs their setters with the current values before
        /// CheckInComplete.
        /// </summary>
        private void RunBusinessRules()
        {
            try
            {
                UnSubscribeEvents();
                using (IEnumerator<ChildDataElementModel> idxIter = CurrentIdenSetModel.ListOfChannelOrGroup.GetEnumerator())
                {
                    while (idxIter.MoveNext())
                    {
                        DefaultChannelIdenElementModel hGrpdata = (DefaultChannelIdenElementModel)idxIter.Current;
                        hGrpdata.CurrentPersonalityModel = CurrentPersonalityModel;
                        hGrpdata.ParentModel = CurrentIdenSetModel;
                        IdenElementViewModel hGrpElementViewModel = new IdenElementViewModel(hGrpdata);
                        hGrpElementViewModel.UnSubscribeEvents();
                        // Removing before adding keeps a single IsOrderPresent handler on the
                        // temporary row.
                        hGrpElementViewModel.IsOrderPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);
                        hGrpElementViewModel.IsOrderPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsOrderPresent);
                        hGrpElementViewModel.Order = hGrpElementViewModel.Order;
                        hGrpElementViewModel.BaseFrequency = hGrpElementViewModel.BaseFrequency;
                        hGrpElementViewModel.CheckInComplete();
                        hGrpElementViewModel.SubscribeEvents();
                    }
                }
                SubscribeEvents();
                // Assigning the property to itself raises the ItemsCount change with the model's
                // current count.
                ItemsCount = ItemsCount;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Releases subscriptions only on an explicit dispose. The finally block makes
        /// base.Dispose(true) run even if unsubscribing throws; the finalizer path goes straight to
        /// the base.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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
