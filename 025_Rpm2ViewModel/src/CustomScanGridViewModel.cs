/*
 * Manages the list of custom scans in a personality for a grid view. Each CustomScan row is a
 * wrapper around a CustomScanModel that is kept in the option model's CustomScanList. Add,
 * duplicate and delete change both the view list and the model list, and they limit the grid to
 * ten scans. After a delete or duplicate, ResetOrder rebuilds the model list from the view list
 * and renumbers Order from 1 in grid order. Duplicated scans check name uniqueness through
 * viewModel_IsNameUnique, and deactivation detaches all scan handlers in one call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using Caliburn.Micro;
using System.Yaml.Serialization;
using System.Xml.Linq;

using RPM2_Model;
using RPM2_Utilities;
using CommonFunctionalities = RPM2_Utilities.CommonFunctionalities;


namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    [Export(typeof(CustomScanGridViewModel))]
    public class CustomScanGridViewModel : ErrorModelBase
    {
        #region Fields

        /// <summary>
        /// A public flag that no code in this class reads or writes.
        /// </summary>
        public bool _isValidateFlagCustomScan = false;

        private bool _enableCustomScanning = false;

        private bool _disableCustomScanning = false;

        private bool _disableTrunkedGroups = false;

        private object _selectedCustomScan;

        private ObservableCollection<object> _selectedCustomScans;

        private ObservableCollection<object> _customScanList;

        private bool _hasCustomScan = false;

        private CustomScanOptionModel _currentCustomScanOptionsModel = null;

        private IDockAwareWindowManagers _windowManager;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates or fetches the custom scan option model from the given personality. It makes
        /// that model the current element only when no option was passed in. If any step throws,
        /// the finally block disposes the instance.
        /// </summary>
        public CustomScanGridViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager) :
            base(model, option, windowManager)
        {
            bool tempActiveState = false;
            try
            {
                _selectedCustomScans = new ObservableCollection<object>();

                _windowManager = windowManager;

                _customScanList = new ObservableCollection<object>();

                CustomScanOptionModel currentCustomScanOptionsModel = model.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
                _currentCustomScanOptionsModel = currentCustomScanOptionsModel;

                if (option != null)
                {
                    tempActiveState = true;
                }
                else
                {
                    CurrentElement = currentCustomScanOptionsModel;
                    tempActiveState = true;
                }
            }
            finally
            {
                if (!tempActiveState)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Takes the option model from CurrentPersonalityModel and then sets the option model's
        /// CurrentPersonalityModel to null. The event aggregator is borrowed from the current
        /// personality view model when one exists.
        /// </summary>
        public CustomScanGridViewModel()
        {
            bool tempActiveState = false;
            try
            {
                CustomScanOptionModel currentCustomScanOptionsModel = CurrentPersonalityModel.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
                _currentCustomScanOptionsModel = currentCustomScanOptionsModel;
                currentCustomScanOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentCustomScanOptionsModel;

                _selectedCustomScans = new ObservableCollection<object>();
                _customScanList = new ObservableCollection<object>();
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                tempActiveState = true;
            }
            finally
            {
                if (!tempActiveState)
                {
                    Dispose(true);
                }
            }
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Adds a scan only while fewer than ten exist; otherwise it does nothing and shows no
        /// message.
        /// </summary>
        public void AddCustomScan()
        {
            try
            {
                if (CustomScanList.Count < 10)
                {
                    // AddCollections registers the new model in the option model's CustomScanList.
                    // It is then wrapped for the grid, given the next order number and given a
                    // unique generated name.
                    CustomScan csModel = new CustomScan(CurrentPersonalityModel.AddCollections<CustomScanModel>(CurrentCustomScanOptionsModel, CurrentCustomScanOptionsModel.CustomScanList) as CustomScanModel);
                    csModel.Order = GenerateOrder();

                    csModel.Name = generate_UniqueName();

                    csModel.ItemsCount = csModel.ItemsCount;
                    _customScanList.Add(csModel);
                    // These notifications let the add button's enabled state and the count label
                    // refresh.
                    NotifyOfPropertyChange("IsCustomScanCountReached");
                    NotifyOfPropertyChange("CustomScanListCount");
                }
            }
            catch (Exception ex)
            {
                // Every command in this class logs the method name, message and stack trace, then
                // rethrows the same exception.
                object[] args = { "AddCustomScan()", ex.Message, ex.StackTrace }; 
                Logger.Error(Logger.ScreenType.Level2, "CustomScanGridViewModel", args);

                throw;
            }
        }

        /// <summary>
        /// Removes the selected scans only when at least one is selected and the user confirms. The
        /// empty-list check, the count notification and ResetOrder still run without a confirmed
        /// delete.
        /// </summary>
        public void DeleteCustomScan()
        {
            try
            {
                if (_selectedCustomScans != null && _selectedCustomScans.Count > 0 && DeleteConfirmationDialogHandle())
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Custom Scan List(s)");

                    // For each scan, the channel models are removed from the scan model first,
                    // then the scan model from the option model, then the row from the grid.
                    // Listeners then receive a delete event carrying the removed model.
                    foreach (CustomScan csModel in _selectedCustomScans)
                    {
                        foreach (CustomScanChannel cscObj in csModel.CScanCollections)
                        {
                            CurrentPersonalityModel.RemoveOptionChildElement<CustomScanChannelModel>(csModel.CurrentCustomScansModel,
                                cscObj.CurrentCustomScanchannelModel, csModel.CurrentCustomScansModel.ChannelCollections);
                        }

                        CurrentPersonalityModel.RemoveOptionBase<CustomScanModel>(CurrentCustomScanOptionsModel, csModel.CurrentCustomScansModel, CurrentCustomScanOptionsModel.CustomScanList);

                        _customScanList.Remove(csModel);
                        ((IDisposable)csModel).Dispose();
                        _eventAggregator.Publish(new CustomScanDeleteEventAggregator(csModel.CurrentCustomScansModel));
                    }

                    ProgressBar.StopProgressbar();
                }

                // An empty grid switches custom scanning off. Setting DisableCustomScanning to
                // true also sets EnableCustomScanning to false.
                if (CustomScanList.Count == 0)
                {
                    EnableCustomScanning = false;
                    DisableCustomScanning = true;
                }

                RaisePropertyChanged("IsCustomScanCountReached");

                // Rebuilds the model list from the remaining rows so that orders stay contiguous.
                // With rows A, B and C and B deleted, A keeps order 1 and C moves from 3 to 2.
                ResetOrder();
            }
            catch (Exception ex)
            {
                object[] args = { "DeleteCustomScan()", ex.Message, ex.StackTrace }; 
                Logger.Error(Logger.ScreenType.Level2, "CustomScanGridViewModel", args);

                throw;
            }
        }

        /// <summary>
        /// Copies each selected scan with its channels, giving each copy a fresh order, a generated
        /// name and a uniqueness check.
        /// </summary>
        public void DuplicateCustomScan()
        {
            CustomScanModel csModel = null;
            CustomScan cscan = null;
            IEnumerator<ChildDataElementModel> ieCSCIDs = null;
            CustomScanChannel cscChn = null;
            CustomScanChannelModel csChModel = null;

            try
            {
                if (_selectedCustomScans != null && _selectedCustomScans.Count > 0)
                {
                    // The total after duplication may not pass ten. With 8 scans, 2 selected are
                    // allowed (8 + 2 = 10), but 3 selected are refused (8 + 3 = 11).
                    if ((CustomScanList.Count < 10) && (CustomScanList.Count + _selectedCustomScans.Count <= 10))
                    {
                        ProgressBar.ShowProgressBar("Duplicating Selected Custom Scan List(s)");
                        foreach (CustomScan selCSCan in _selectedCustomScans)
                        {
                            csModel = CurrentPersonalityModel.DuplicateCustomScan<CustomScanModel>(selCSCan.CurrentCustomScansModel, _currentCustomScanOptionsModel.CustomScanList, ImportViewModel.ImportInitiated, "CSCAN") as CustomScanModel;
                            cscan = new CustomScan(csModel);
                            cscan._eventAggregator = _eventAggregator;
                            cscan.Order = GenerateOrder();
                            
                            cscan.Name = generate_UniqueName();

                            // Hooks the name check so that later renames of the copy are tested
                            // against every other scan in this grid.
                            cscan.IsNameUnique += viewModel_IsNameUnique;
                            cscan.ValidateSystems();

                            // Wraps each channel model of the duplicated scan model as a row of
                            // the new scan.
                            ieCSCIDs = csModel.ChannelCollections.GetEnumerator();
                            while (ieCSCIDs.MoveNext())
                            {
                                csChModel = (CustomScanChannelModel)ieCSCIDs.Current;
                                cscChn = new CustomScanChannel(csChModel);
                                cscan.CScanCollections.Add(cscChn);
                            }
                            _customScanList.Add(cscan);
                        }
                        ProgressBar.StopProgressbar();
                        RaisePropertyChanged("IsCustomScanCountReached");
                    }
                    else
                    {
                        // Shows the limit message and returns at once, so ResetOrder is skipped
                        // for a refused duplicate.
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToExceedCScanLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        return;
                    }
                }
                ResetOrder();
            }
            catch (Exception ex)
            {
                object[] args = { "DuplicateCustomScan()", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.Level2, "CustomScanGridViewModel", args);

                throw;
            }
        }


        /// <summary>
        /// Gives the next 1-based position, so it must be called before the new row is added. With
        /// 3 scans it returns 4.
        /// </summary>
        public int GenerateOrder()
        {
            return _customScanList.Count + 1;
        }

        /// <summary>
        /// Clears the model's CustomScanList and refills it in grid order, setting each Order to
        /// its index plus 1. The scan's _validationflag is true only while Order is being assigned.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                CurrentCustomScanOptionsModel.CustomScanList.Clear();
                foreach (CustomScan cs in _customScanList)
                {
                    int currIndex = _customScanList.IndexOf(cs);
                    cs._validationflag = true;
                    cs.Order = currIndex + 1;
                    cs._validationflag = false;
                    CurrentCustomScanOptionsModel.CustomScanList.Add(cs.CurrentCustomScansModel);
                }
            }
            catch (Exception ex)
            {
                object[] args = { "ResetOrder()", ex.Message, ex.StackTrace }; 
                Logger.Error(Logger.ScreenType.Level2, "CustomScanGridViewModel", args);

                throw;
            }
        }

        /// <summary>
        /// Looks up the option model's scans by the clicked row's name and makes the match the
        /// selected scan and the breadcrumb name. If several scans share the name, the last match
        /// wins.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                if (CurrentCustomScanOptionsModel.CustomScanList.Count > 0 && clicked != null)
                {
                    foreach (CustomScanModel model in CurrentCustomScanOptionsModel.CustomScanList)
                    {
                        if (model.Name == (clicked as CustomScan).Name)
                        {
                            SelectedCustomScanData = model;
                            (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).Level4Name = model.Name;
                        }
                    }
                }

                // The detailed-view request is published even when the click is null or no scan
                // matched.
                _eventAggregator.Publish(ViewModelEnum.CurrCustomScanDetailedView);
            }
            catch (Exception ex)
            {
                object[] args = { "HyperLinkClick(Object ^clicked)", ex.Message, ex.StackTrace }; 
                Logger.Error(Logger.ScreenType.Level2, "CustomScanGridViewModel", args);

                throw;
            }
        }

        /// <summary>
        /// A name is valid unless another scan in the grid, compared by reference against the
        /// sender, has exactly the same name. The comparison is invariant-culture and
        /// case-sensitive, so "CSCAN001" and "cscan001" both pass.
        /// </summary>
        public void viewModel_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            e.Valid = true;
            for (int i = 0; i < _customScanList.Count; i++)
            {
                CustomScan customScanTemp = (CustomScan)_customScanList[i];
                if ((customScanTemp != sender) && 
                    (string.Compare(e.Name, customScanTemp.Name, StringComparison.InvariantCulture) == 0))
                {
                    e.Valid = false;
                    break;
                }
            }
        }

        #endregion Methods
        /// <summary>
        /// Deactivates every scan and then unsubscribes all their handlers in one bulk call, keyed
        /// by the scan type's name.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool isEventSubscribed = false;
            foreach (CustomScan cscan in this.CustomScanList)
            {
                cscan.ViewModelDeactivate(true);
                // We need to unsubscribe all the handlers of all the custom scans.
                // This is done at the end of function.
                isEventSubscribed = true;
            }
            // The flag is set only when the loop ran, which guards the index 0 access on an empty
            // list.
            if (isEventSubscribed)
            {
                _eventAggregator.BulkUnSubscribe(this.CustomScanList[0].GetType().Name);
            }
            base.ViewModelDeactivate();
        }

        #region Properties

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool EnableCustomScanning
        {
            get
            {
                return _enableCustomScanning;
            }

            // The new value is stored and announced, but it is forced back to false when the grid
            // has no scans.
            set
            {
                _enableCustomScanning = value;
                RaisePropertyChanged("EnableCustomScanning");

                if (CustomScanList.Count == 0)
                {
                    _enableCustomScanning = false;
                }

                // Assigning the property to itself raises a SelectedCustomScan change, so bindings
                // that depend on it are evaluated again.
                SelectedCustomScan = SelectedCustomScan;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DisableCustomScanning
        {
            get
            {
                return _disableCustomScanning;
            }

            set
            {
                _disableCustomScanning = value;
                RaisePropertyChanged("DisableCustomScanning");

                // Disabling always clears the enable flag as well. Clearing the disable flag
                // leaves the enable flag unchanged.
                if (_disableCustomScanning)
                {
                    EnableCustomScanning = false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DisableTrunkedGroups
        {
            get
            {
                return _disableTrunkedGroups;
            }

            set
            {
                _disableTrunkedGroups = value;
                RaisePropertyChanged("DisableTrunkedGroups");
            }
        }
 
        public ObservableCollection<object> CustomScanList
        {
            get
            {
                return _customScanList;
            }
        }

        /// <summary>
        /// Returns true while fewer than ten scans exist and false once ten or more exist, so it
        /// can drive the add button's enabled state directly.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCustomScanCountReached
        {
            get
            {
                if (CustomScanList != null && CustomScanList.Count >= 10)
                {
                    return false;
                }
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedCustomScans
        {
            get
            {
                return _selectedCustomScans;
            }

            set
            {
                _selectedCustomScans = value;
                RaisePropertyChanged("SelectedCustomScans");
            }
        }

        public object SelectedCustomScan
        {
            get
            {
                return _selectedCustomScan;
            }

            set
            {
                _selectedCustomScan = value;
                RaisePropertyChanged("SelectedCustomScan");
            }
        }

        /// <summary>
        /// Reads and writes the selected scan held by the option model. The setter raises a change
        /// for SelectedCustomScan, not for this property.
        /// </summary>
        public OptionsBase SelectedCustomScanData
        {
            get
            {
                return CurrentCustomScanOptionsModel.SelectedCustomScan;
            }

            set
            {
                CurrentCustomScanOptionsModel.SelectedCustomScan = value;
                NotifyOfPropertyChange("SelectedCustomScan");
            }

        }

        /// <summary>
        /// Shows the count in parentheses, for example "(3)" for three scans, and gives an empty
        /// string when there are none.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string CustomScansCollectionCount
        {
            get
            {
                if (_customScanList != null && _customScanList.Count > 0)
                {
                    return "(" + Convert.ToString(_customScanList.Count) + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// True when the active radio type's ID is one of the listed radio types or IsXLType
        /// accepts it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX2500 || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX7000XE || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX8000XE
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX8000 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX7500
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.P25_9600 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX7000HDXE
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX6000XE || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.P25_9450
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX6500 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX7000
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.APX900)
                {
                    return true;
                }
                return false;
            }
        }

        public CustomScanOptionModel CurrentCustomScanOptionsModel
        {
            get
            {
                return _currentCustomScanOptionsModel;
            }
        }
        #endregion Properties

        #region Private Member functions

        /// <summary>
        /// Asks for confirmation only when the shared setting requires it, after clearing the
        /// synopsis DeleteCheckFlag. A Yes answer returns true, any other answer returns false, and
        /// with the setting off it returns true without asking.
        /// </summary>
        private bool DeleteConfirmationDialogHandle()
        {
            bool returnObj;
            string deleteConfDlgText;
            deleteConfDlgText = Translator.Translate.Translate("AreYouSureSetDelMsg").ToString();
            returnObj = false;

            if (CommonFunctionalities.ShowDeleteConfirmation)
            {
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteCheckFlag = false;
                if ((CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteConfirmShow(deleteConfDlgText) == MessageBoxResult.Yes)
                    returnObj = true;
            }
            else
                returnObj = true;

            return returnObj;
        }

        /// <summary>
        /// With no scans the first name is "CSCAN001". Otherwise GetUniqueName receives a copy of
        /// the current rows, the base "CSCAN" and the value 3.
        /// </summary>
        string generate_UniqueName()
        {
            CommonFunctionalities commonUtility = new CommonFunctionalities();
            string csName = "CSCAN";
            if (CustomScanList.Count > 0)
            {
                ObservableCollection<object> updatedList = new ObservableCollection<object>();

                foreach (CustomScan csItem in CustomScanList)
                {
                    updatedList.Add(csItem);
                }

                csName = CommonFunctionalities.GetUniqueName(updatedList, csName, 3);
            }
            else
            {
                csName = csName + "001";
            }


            return csName;
        }
        #endregion Private Member functions



        /// <summary>
        /// Fills the error panel fields so that errors point at this grid as the error object, with
        /// no child object and an empty child GUID.
        /// </summary>
        void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "CustomScan";
            _errorPanelFields.Name = "CustomScan";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
    }
}
