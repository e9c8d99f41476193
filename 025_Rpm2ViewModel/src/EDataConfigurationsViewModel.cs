/*
 * Keeps a list of encrypted data configuration entries in step with the grid models held by the
 * personality's EDataConfigurationModel option, and lets the user add, insert, duplicate, delete
 * and import entries up to a limit of 25. Each entry is an EDataConfiguration that wraps an
 * EDataConfigurationGridModel. After a change, ResetOrder renumbers Order from 1 and rebuilds the
 * option's EDataConfigs in view order. Import runs in two steps: CompleteImport stages the
 * imported entries in _selectedEDataConfigs and counts name clashes, then Duplicate(true) either
 * overrides the matching entries or adds copies. Every change to the list publishes this view
 * model through the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Serves as the ImportExport target for this option and receives EdataEA messages through the
    /// Caliburn.Micro event aggregator.
    /// </summary>
    public class EDataConfigurationsViewModel : ErrorModelBase, ImportExport, Caliburn.Micro.IHandle<EdataEA>
    {
        #region Variables

        /// <summary>
        /// Option model whose EDataConfigs list holds the grid models; ResetOrder and the
        /// EDataConfigs setter copy the view list into it.
        /// </summary>
        private EDataConfigurationModel _currentEDataConfigurationModel;

        /// <summary>
        /// Holds the user's selection, and CompleteImport also uses it as a staging list for
        /// imported entries before Duplicate(true) runs; it is cleared after both.
        /// </summary>
        ObservableCollection<object> _selectedEDataConfigs;

        /// <summary>
        /// Elements are typed as object but are cast to EDataConfiguration everywhere below, so any
        /// other type added here raises InvalidCastException in those loops.
        /// </summary>
        ObservableCollection<object> _eDataConfigs;

        private bool _hasEDataConfigs;

        private bool _isMessageShown;
        private int _eDataConfigsCount;
        /// <summary>
        /// Number of staged import entries whose names match existing ones; Duplicate subtracts it
        /// from the current count for the limit check, because those entries overwrite instead of
        /// adding.
        /// </summary>
        private int _eDataOverrideCount;

        #endregion

        #region ConstructorDestructor

        public EDataConfigurationsViewModel()
        {
            try
            {
                _currentEDataConfigurationModel = CurrentPersonalityModel.CreateOption<EDataConfigurationModel>(ViewModelEnum.ENCRYPTEDDATACONFIGURATIONS);/*HWCheck*/
                _currentEDataConfigurationModel.CurrentPersonalityModel = null;/*HWCheck*/
                CurrentElement = _currentEDataConfigurationModel;
                _eDataConfigs = new ObservableCollection<object>();/*HWCheck*/
                _selectedEDataConfigs = new ObservableCollection<object>();/*HWCheck*/
                // Every add, remove, insert or clear on the list publishes this view model;
                // Dispose detaches this handler.
                _eDataConfigs.CollectionChanged += new NotifyCollectionChangedEventHandler(EDataConfigCollection_Changed);/*HWCheck*/
            }
            catch
            {
                // On a failed construction, releases what the base class set up and rethrows the
                // original exception.
                base.Dispose(true);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }

        #endregion

        #region Deconstructor

        /// <summary>
        /// Dispose method to un register messages and event handlers
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes base.Dispose(true) run even if unsubscribing or
                // detaching the handler throws.
                try
                {
                    _eventAggregator.Unsubscribe(this);
                    // Removing a new delegate instance works because delegate equality compares
                    // target and method, so this detaches the handler added in the constructor.
                    _eDataConfigs.CollectionChanged -= new NotifyCollectionChangedEventHandler(EDataConfigCollection_Changed);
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
        #endregion

        #region Methods

        /// <summary>
        /// With no entries this returns "EDATA001". Otherwise it copies the entries into a new list
        /// and lets CommonFunctionalities.GetUniqueName build the name from the "EDATA" prefix and
        /// the value 3.
        /// </summary>
        public string generate_UniqueName()
        {
            string uniqueName = "EDATA";
            CommonFunctionalities commonFunctionalities = new CommonFunctionalities();
            if (EDataConfigs.Count > 0)
            {
                ObservableCollection<object> eDataConfigurationList = new ObservableCollection<object>();

                foreach (EDataConfiguration eDataConfiguration in EDataConfigs)/*HWCheck*/
                {
                    eDataConfigurationList.Add(eDataConfiguration);/*HWCheck*/
                }
                uniqueName = CommonFunctionalities.GetUniqueName(eDataConfigurationList, uniqueName, 3);
            }
            else
            {
                uniqueName = uniqueName + "001";
            }

            return uniqueName;/*HWCheck*/
        }


        /// <summary>
        /// Checks whether the name entered is unique among the configurations
        /// </summary>
        public void viewModel_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            try
            {
                // The name is valid unless the loop finds a case-insensitive clash outside file
                // opening.
                e.Valid = true;
                EDataConfiguration eDataConfigModel = sender as EDataConfiguration;
                EDataConfiguration eDataConfiguration = null;
                EDataConfiguration eDataConfiguration1 = null;
                int i = 0;
                for (int j = 0; j < (_eDataConfigs).Count; j++)
                {
                    eDataConfiguration = (EDataConfiguration)_eDataConfigs[j];
                    if (eDataConfiguration != eDataConfigModel)/*HWCheck*/
                    {
                        // Both names are uppercased, then compared with the invariant culture, so
                        // "edata001" clashes with "EDATA001"; a null e.Name skips this check.
                        if (e.Name != null && String.Compare((e.Name).ToUpper(), (eDataConfiguration.Name).ToUpper(), StringComparison.InvariantCulture) == 0)/*HWCheck*/
                        {
                            if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
                            {
                                eDataConfiguration.Name = generate_UniqueName();/*HWCheck*/
                            }
                            else
                            {
                                e.Valid = false;
                                eDataConfiguration.CheckAndRemoveName(true);/*HWCheck*/
                            }
                        }
                        else if (eDataConfigModel.Name != null && eDataConfiguration.Name == eDataConfigModel.Name)/*HWCheck*/
                        {
                            eDataConfiguration1 = eDataConfiguration;
                            i++;
                        }
                    }

                }
                // Only when exactly one other entry shares the sender's name is its flag cleared;
                // with two or more, nothing is cleared.
                if (i == 1)/*HWCheck*/
                {
                    eDataConfiguration1.CheckAndRemoveName(false);/*HWCheck*/
                }

            }
            catch (Exception ex)/*HWCheck*/
            {
                // Logs the method name, message and stack trace, then rethrows so the caller still
                // sees the failure.
                object[] obj = new object[3] { "viewModel_IsNameUnique()", ex.Message, ex.StackTrace };/*HWCheck*/
                Logger.Error(Logger.ScreenType.LIFECYCLE, "EDataConfigurationsViewModel", obj);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }

        /// <summary>
        /// Only messages flagged Isedata are checked. The result goes back to the sender through
        /// message.ValidateString.Valid.
        /// </summary>
        public virtual void Handle(EdataEA message)
        {
            if(message.Isedata)
                viewModel_IsNameUnique(message.EDataConfig, message.ValidateString);
        }

        /// <summary>
        /// Duplicate EDataConfiguration and add it to EDataConfigurations list.
        /// </summary>
        public void Duplicate(bool bImportOperation)
        {
            ObservableCollection<object> selectedEDataConfig;

            selectedEDataConfig = _selectedEDataConfigs;

            if (selectedEDataConfig != null && selectedEDataConfig.Count > 0)/*HWCheck*/
            {
                // Both the current count and the count after this operation must stay within 25,
                // with overridden entries not counted as new. Example: 20 entries and 8 staged, 3
                // of them clashing, gives 20 - 3 + 8 = 25, which passes. With no clashes the total
                // is 28, so the limit message is shown.
                if (EDataConfigs.Count <= EDataConfigsLimit && ((EDataConfigs.Count - EDataOverrideCount) + _selectedEDataConfigs.Count) <= EDataConfigsLimit)
                {
                    EDataConfiguration currEDataCfg = null;

                    if (ImportViewModel.ImportInitiated)
                    {
                        ProgressBar.ShowProgressBar("Importing Encrypted Data Configuration(s)");/*HWCheck*/
                    }
                    else
                    {
                        ProgressBar.ShowProgressBar("Duplicating Selected Encrypted Data Configuration(s)");/*HWCheck*/
                    }

                    // Each staged or selected entry takes one of three paths. An import entry with
                    // no name becomes a copy with a generated name and a uniqueness handler. A
                    // named import entry either overwrites an existing entry of the same name or
                    // is copied under its imported name. A non-import duplicate is copied through
                    // DuplicateEdata with a generated name and handler.
                    foreach (EDataConfiguration eDataConfigData in _selectedEDataConfigs)
                    {
                        currEDataCfg = null;
                        var status = false;

                        if (ImportViewModel.ImportInitiated)
                        {
                            //Handling the scenario for importing old 5.2 MPC file with EDATA configuration with no name.
                            if (string.IsNullOrEmpty(eDataConfigData.Name))/*HWCheck*/
                            {
                                currEDataCfg = new EDataConfiguration((EDataConfigurationGridModel)CurrentPersonalityModel.DuplicateOptionChildElement<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, eDataConfigData.CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs, ImportViewModel.ImportInitiated));/*HWCheck*/
                                if (eDataConfigData.Name != null) eDataConfigData.Name.Trim();/*HWCheck*/
                                currEDataCfg.Name = generate_UniqueName();/*HWCheck*/
                                currEDataCfg.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);/*HWCheck*/
                            }
                            else
                            {
                                //Checking for existing configuration with the same name.
                                if (bImportOperation)/*HWCheck*/
                                {
                                    // The first existing entry with an exactly equal name receives
                                    // the imported values through SetOverrideProperty, and status
                                    // marks it so nothing is appended below.
                                    foreach (var item in EDataConfigs)/*HWCheck*/
                                    {
                                        if (((EDataConfiguration)item).Name == eDataConfigData.Name)/*HWCheck*/
                                        {
                                            RPM2_Utilities.ImportBase.SetOverrideProperty(item, eDataConfigData, GetType());/*HWCheck*/
                                            status = true;
                                            break;
                                        }
                                    }

                                    //Add it as a new configuration unless an existing one was updated.
                                    if (!status)/*HWCheck*/
                                    {
                                        // This copy keeps its imported name, and no IsNameUnique
                                        // handler is attached to it here.
                                        currEDataCfg = new EDataConfiguration((EDataConfigurationGridModel)CurrentPersonalityModel.DuplicateOptionChildElement<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, eDataConfigData.CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs, ImportViewModel.ImportInitiated));/*HWCheck*/
                                    }
                                }
                            }
                        }
                        else
                        {
                            currEDataCfg = new EDataConfiguration((EDataConfigurationGridModel)CurrentPersonalityModel.DuplicateEdata<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, eDataConfigData.CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs, ImportViewModel.ImportInitiated, "EDATA"));/*HWCheck*/
                            currEDataCfg.Name = generate_UniqueName();/*HWCheck*/
                            currEDataCfg.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);/*HWCheck*/
                        }
                        // Only entries that were not merged into an existing one are appended.
                        if (!status)
                        {
                            EDataConfigs.Add(currEDataCfg);/*HWCheck*/
                        }
                        // Count, order and the option's grid list are refreshed after each entry,
                        // so the option model matches the view even partway through the loop.
                        NotifyOfPropertyChange("IsEDataConfigsCountReached");/*HWCheck*/
                        EDataConfigsCount = _eDataConfigs.Count;/*HWCheck*/
                        ResetOrder();/*HWCheck*/
                        // Resetting to 0 here limits the override count to the limit check of this
                        // one call.
                        EDataOverrideCount = 0;/*HWCheck*/
                    }
                    ProgressBar.StopProgressbar();/*HWCheck*/
                }
                else/*HWCheck*/
                {
                    // In this branch nothing is added and no progress bar was started.
                    RPMMessageBox.Show((Translator.Translate.Translate("TryToExceedEntriesLimit25")).ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    object[] obj = new object[2] { "Duplicate()", "Encrypted Data Configurations Count exceeding the limit: 25" };
                    Logger.Debug(Logger.ScreenType.USERACTION, "Encrypted Data Configurations", obj);/*HWCheck*/
                }
            }
            else
            {
                // With an empty or null selection this only stops a progress bar that may still be
                // showing.
                ProgressBar.StopProgressbar();/*HWCheck*/
            }
        }
        #region IImportExport Members

        /// <summary>
        /// The ImportExport entry point passes false, so named import entries are not matched
        /// against existing ones on this path; ImportViewModel.ImportInitiated still selects the
        /// import or duplicate branches.
        /// </summary>
        public void Duplicate()
        {
            Duplicate(false);
        }

        /// <summary>
        /// Add method to create a new encrypted data configuration
        /// </summary>      
        public virtual object AddData()
        {
            if (EDataConfigs.Count < EDataConfigsLimit)/*HWCheck*/
            {
                Add();/*HWCheck*/
                return EDataConfigs[EDataConfigs.Count - 1];/*HWCheck*/
            }

            return null;/*HWCheck*/
        }

        /// <summary>
        /// data must be a PersonalityModel, or the cast throws and the exception is logged and
        /// rethrown. Each imported grid model is wrapped in a new EDataConfiguration and staged. A
        /// name clash with an existing entry sets status, which stays set, and bumps
        /// EDataOverrideCount. Example: existing "EDATA001" and "EDATA002", imported "EDATA002" and
        /// "EDATA005" gives an override count of 1 and a prompt to the user.
        /// </summary>
        public virtual void CompleteImport(object data)
        {
            try
            {
                // Clearing first means the user's earlier selection is not mixed into the import.
                _selectedEDataConfigs.Clear();/*HWCheck*/

                bool status = false;
                EDataOverrideCount = 0;

                foreach (EDataConfigurationGridModel eDataConfigGridData in ((PersonalityModel)data).GetOption<EDataConfigurationModel>(ViewModelEnum.ENCRYPTEDDATACONFIGURATIONS).EDataConfigs)/*HWCheck*/
                {
                    foreach (EDataConfiguration item in EDataConfigs)/*HWCheck*/
                    {
                        if (item.Name == eDataConfigGridData.Name)/*HWCheck*/
                        {
                            status = true;
                            EDataOverrideCount = EDataOverrideCount + 1;
                            break;
                        }
                    }
                    EDataConfiguration eDataConfigData = new EDataConfiguration(eDataConfigGridData);/*HWCheck*/
                    _selectedEDataConfigs.Add(eDataConfigData);/*HWCheck*/
                }

                if (status)/*HWCheck*/
                {
                    MessageBoxResult result = RPMMessageBox.Show("One or more eData configuration(s) already exist in this file. Would you like to overwrite those existing configuration(s)?", "Radio Personality Manager 2", MessageBoxButton.YesNo);/*HWCheck*/

                    // Any answer but Yes abandons this option's import. Each staged wrapper is
                    // removed from the list and the option model and disposed, and the method
                    // returns before Duplicate runs.
                    if (result != MessageBoxResult.Yes)/*HWCheck*/
                    {
                        foreach (EDataConfiguration eDataConfigData in _selectedEDataConfigs)
                        {
                            EDataConfigs.Remove(eDataConfigData);
                            CurrentPersonalityModel.RemoveOptionChildElement<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, eDataConfigData.CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs);
                            eDataConfigData.Dispose();
                        }

                        _selectedEDataConfigs.Clear();/*HWCheck*/
                        return;
                    }
                }
                // Overrides the matching entries and adds the rest, then empties the staging list
                // so it does not remain as the selection.
                Duplicate(true);/*HWCheck*/
                _selectedEDataConfigs.Clear();/*HWCheck*/
                _isMessageShown = false;
            }
            catch (Exception ex)/*HWCheck*/
            {
                object[] obj = new object[3] { "CompleteImport()", ex.Message, ex.StackTrace };/*HWCheck*/
                Logger.Error(Logger.ScreenType.LIFECYCLE, "EDataConfigurationsViewModel", obj);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }
        #endregion

        /// <summary>
        /// Remove method to delete list of selected EDataConfiguration
        /// </summary>
        public void Remove()
        {
            try
            {
                ObservableCollection<object> selectedEDataConfig;

                selectedEDataConfig = _selectedEDataConfigs;

                if (selectedEDataConfig != null && selectedEDataConfig.Count > 0)/*HWCheck*/
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Encrypted Data Configuration(s)");/*HWCheck*/
                    foreach (EDataConfiguration eDataConfigData in _selectedEDataConfigs)
                    {
                        EDataConfigs.Remove(eDataConfigData);/*HWCheck*/
                        CurrentPersonalityModel.RemoveOptionChildElement<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, eDataConfigData.CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs);/*HWCheck*/
                        eDataConfigData.Dispose();/*HWCheck*/
                        NotifyOfPropertyChange("IsEDataConfigsCountReached");/*HWCheck*/
                        EDataConfigsCount = _eDataConfigs.Count;/*HWCheck*/
                        ResetOrder();/*HWCheck*/
                    }

                    ProgressBar.StopProgressbar();/*HWCheck*/
                }
                // Runs even when nothing was selected, so the publish happens on every call.
                if (EDataConfigsCount > 0)/*HWCheck*/
                {
                    _eventAggregator.Publish(ViewModelEnum.ENCRYPTEDDATACONFIGURATIONS);/*HWCheck*/
                }
                else
                {

                    _eventAggregator.Publish(ViewModelEnum.ENCRYPTEDDATACONFIGURATION);/*HWCheck*/
                }

            }
            catch (Exception ex)/*HWCheck*/
            {
                object[] obj = new object[3] { "Remove()", ex.Message, ex.StackTrace };/*HWCheck*/
                Logger.Error(Logger.ScreenType.LIFECYCLE, "EDataConfigurationsViewModel", obj);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }

        /// <summary>
        /// Asks for delete confirmation when it is enabled in the preferences
        /// </summary>
        public Boolean DeleteConfirmationDialogHandle()
        {
            Boolean deleteConfirmed;/*HWCheck*/
            string messageBoxText = (Translator.Translate.Translate("AreYouSureRefDelMsg")).ToString();/*HWCheck*/
            deleteConfirmed = false;
            if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference)/*HWCheck*/
            {

                PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;/*HWCheck*/
                if (Convert.ToInt16(PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(messageBoxText)) == Convert.ToInt16(MessageBoxResult.Yes))/*HWCheck*/
                {
                    deleteConfirmed = true;
                }
            }
            else
            {
                deleteConfirmed = true;
            }
            return deleteConfirmed;/*HWCheck*/
        }

        /// <summary>
        /// Add method to create a new encrypted data configuration
        /// </summary>
        public void Add()
        {
            if (EDataConfigs.Count < EDataConfigsLimit)/*HWCheck*/
            {
                EDataConfiguration currEDataCfg
                                                = new EDataConfiguration((EDataConfigurationGridModel)CurrentPersonalityModel.AddCollections<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, CurrentEDataConfigurationModel.EDataConfigs));/*HWCheck*/
                currEDataCfg.Name = generate_UniqueName();/*HWCheck*/
                currEDataCfg.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);/*HWCheck*/
                // Set before the add, so a list of 3 gives Order 4, the position the entry will
                // take.
                currEDataCfg.Order = _eDataConfigs.Count + 1;/*HWCheck*/
                //Default values for new data configuration
                currEDataCfg.SelectedDeliveryMode = "BEST EFFORT";
                currEDataCfg.MNP = "1000";
                currEDataCfg.GatewayIPAddr = "10.128.0.99";
                currEDataCfg.RadioTxtIPAddress0 = 10;
                currEDataCfg.RadioTxtIPAddress1 = 128;
                currEDataCfg.RadioTxtIPAddress2 = 0;
                currEDataCfg.RadioTxtIPAddress3 = 99;
                currEDataCfg.UDPPort = "64490";
                currEDataCfg.KeyNum = "0";
                EDataConfigs.Add(currEDataCfg);/*HWCheck*/
                NotifyOfPropertyChange("IsEDataConfigsCountReached");/*HWCheck*/
                EDataConfigsCount = _eDataConfigs.Count;/*HWCheck*/
                // Right after the add the list is non-empty, so ENCRYPTEDDATACONFIGURATIONS is the
                // event published here.
                if (EDataConfigs.Count > 0)/*HWCheck*/
                {
                    _eventAggregator.Publish(ViewModelEnum.ENCRYPTEDDATACONFIGURATIONS);/*HWCheck*/
                }
                else
                {
                    _eventAggregator.Publish(ViewModelEnum.ENCRYPTEDDATACONFIGURATION);/*HWCheck*/
                }
            }
            else
            {

                // During import the limit message is suppressed, but the limit is still logged.
                if (!ImportViewModel.ImportInitiated)
                {
                    RPMMessageBox.Show((Translator.Translate.Translate("TryToExceedEntriesLimit25")).ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                }
                object[] obj = new object[2] { "Add()", "Encrypted Data Configurations Count exceeding the limit: " + EDataConfigsLimit };/*HWCheck*/
                Logger.Debug(Logger.ScreenType.USERACTION, "Encrypted Data Configurations", obj);/*HWCheck*/
            }
        }

        /// <summary>
        /// Insert method to Insert selected EDataConfiguration in the list box
        /// </summary>
        public void Insert()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.USERACTION, "Encrypted Data Configurations", "Insert()");

                // Needs fewer than 25 entries, a non-null selection and at least one entry; an
                // empty list or a null selection also leads to the limit message in the else
                // branch.
                if (EDataConfigs.Count < 25 && this.SelectedEDataConfigs != null && EDataConfigs.Count > 0)/*HWCheck*/
                {
                    int minPos = 0;
                    var sizeOfArray = EDataConfigs.Count;
                    int pos = 0;
                    // Sized by the list count and filled with each selected item's index from
                    // IndexOf.
                    int[] positions = new int[sizeOfArray];
                    int count = 0;
                    foreach (var item in SelectedEDataConfigs)
                    {
                        positions[pos] = EDataConfigs.IndexOf(item);/*HWCheck*/
                        pos++;
                    }

                    count = pos;
                    pos = 0;
                    // Finds the smallest selected index. Example: selected indices 4, 1 and 3 give
                    // minPos 1, and the copy of entry 1 goes in at index 1. With an empty
                    // selection positions[0] stays 0, so the first entry is copied to the front.
                    minPos = positions[0];
                    while (count-- > 0)
                    {
                        int temp = positions[pos];
                        minPos = (temp < minPos) ? temp : minPos;
                        pos++;
                    }

                    // The new entry is built on a copy of the model of the entry at minPos, as
                    // Duplicate does. The copy then gets a fresh name and its own uniqueness
                    // handler before insertion.
                    EDataConfiguration currEDataCfg = new EDataConfiguration((EDataConfigurationGridModel)CurrentPersonalityModel.DuplicateEdata<EDataConfigurationGridModel>(CurrentEDataConfigurationModel, ((EDataConfiguration)EDataConfigs[minPos]).CurrentEDataConfigurationGridModel, CurrentEDataConfigurationModel.EDataConfigs, ImportViewModel.ImportInitiated, "EDATA"));/*HWCheck*/
                    currEDataCfg.Name = generate_UniqueName();/*HWCheck*/
                    currEDataCfg.IsNameUnique += new EventHandler<ValidStringEventArgs>(viewModel_IsNameUnique);/*HWCheck*/
                    EDataConfigs.Insert(minPos, currEDataCfg);/*HWCheck*/
                    NotifyOfPropertyChange("IsEDataConfigsCountReached");/*HWCheck*/
                    EDataConfigsCount = _eDataConfigs.Count;/*HWCheck*/
                    // Renumbers Order after the insert shifted later entries, and rebuilds the
                    // option's grid list in the new order.
                    ResetOrder();/*HWCheck*/
                }

                else
                {
                    RPMMessageBox.Show((Translator.Translate.Translate("TryToExceedEntriesLimit25")).ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);/*HWCheck*/
                    object[] obj = new object[2] { "Insert()", "Encrypted Data Configurations Count exceeding the limit: 25" };/*HWCheck*/
                    Logger.Debug(Logger.ScreenType.USERACTION, "Encrypted Data Configurations", obj);/*HWCheck*/
                }

                Logger.TraceExitMethod(Logger.ScreenType.USERACTION, "Encrypted Data Configurations", "Insert()");

            }
            catch (Exception ex)/*HWCheck*/
            {
                object[] obj = new object[3] { "Insert()", ex.Message, ex.StackTrace };/*HWCheck*/
                Logger.Error(Logger.ScreenType.LIFECYCLE, "EDataConfigurationsViewModel", obj);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }

        /// <summary>
        /// Rebuilds the option's grid list from scratch in view order and sets each Order to its
        /// index plus 1. Example: a view order [B, A, C] gives Orders 1, 2, 3 and a model list of
        /// B, A, C grid models. IndexOf makes this quadratic, but the list holds at most 25
        /// entries.
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                // The model list must be cleared first, or the grid models would be appended
                // twice.
                CurrentEDataConfigurationModel.EDataConfigs.Clear();/*HWCheck*/
                foreach (object var in _eDataConfigs)
                {
                    EDataConfiguration eDataConfig = (EDataConfiguration)var;
                    eDataConfig.Order = (_eDataConfigs.IndexOf(var) + 1);
                    CurrentEDataConfigurationModel.EDataConfigs.Add(eDataConfig.CurrentEDataConfigurationGridModel);/*HWCheck*/
                }
            }
            catch (Exception ex)/*HWCheck*/
            {
                object[] obj = new object[3] { "ResetOrder()", ex.Message, ex.StackTrace };/*HWCheck*/
                Logger.Error(Logger.ScreenType.LIFECYCLE, "EDataConfigurationsViewModel", obj);/*HWCheck*/
                throw;/*HWCheck*/
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting this also notifies HasEDataConfigs, because that property has no setter and is
        /// computed from the list.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public int EDataConfigsCount
        {
            get { return _eDataConfigsCount; }
            set
            {
                _eDataConfigsCount = value;
                RaisePropertyChanged("EDataConfigsCount");/*HWCheck*/
                NotifyOfPropertyChange("HasEDataConfigs");/*HWCheck*/
            }
        }
        /// <summary>
        /// Plain value with no change notification; it is set only by CompleteImport and Duplicate.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public int EDataOverrideCount
        {
            get
            {
                return _eDataOverrideCount;/*HWCheck*/
            }
            set
            {
                _eDataOverrideCount = value;
            }
        }

        /// <summary>
        /// Computed from the live list on each read; the field just holds the last result.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool HasEDataConfigs
        {
            get
            {
                if (EDataConfigs.Count > 0)/*HWCheck*/
                {
                    _hasEDataConfigs = true;
                }
                else
                {
                    _hasEDataConfigs = false;
                }

                return _hasEDataConfigs;/*HWCheck*/
            }
        }

        /// <summary>
        /// Selected EDataConfiguration
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedEDataConfigs
        {
            get { return _selectedEDataConfigs; }
            set
            {
                _selectedEDataConfigs = value;
                RaisePropertyChanged("SelectedEDataConfigs");/*HWCheck*/
            }
        }

        /// <summary>
        /// List of EDataConfigurations
        /// </summary>
        public ObservableCollection<object> EDataConfigs
        {
            get { return _eDataConfigs; }
            set
            {
                _eDataConfigs = value;
                if (value.Count > 0)/*HWCheck*/
                {
                    CurrentEDataConfigurationModel.EDataConfigs.Clear();/*HWCheck*/
                    foreach (EDataConfiguration item in _eDataConfigs)
                    {
                        CurrentEDataConfigurationModel.EDataConfigs.Add(item.CurrentEDataConfigurationGridModel);/*HWCheck*/
                    }
                }
            }
        }

        /// <summary>
        /// True when the active radio ID equals one of the listed Radios values or
        /// CommonFunctionalities.IsXLType accepts it; false otherwise.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                if (PersonalityDistributor._currentPersViewModel.perSynop.
                    ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RADIO_XG100M) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XG100P) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XL185P) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XL200P) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XG75M) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XG75P) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XL200M) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XL185P_PLUS) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XP200) &&/*HWCheck*/
                    PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.
                    RadioID != Convert.ToInt32(Radios.RADIO_XG25P) &&/*HWCheck*/
                    !CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID))/*HWCheck*/
                {
                    return false;/*HWCheck*/
                }
                else
                {
                    return true;/*HWCheck*/
                }
            }
        }

        /// <summary>
        /// Fixed limit used by Add, AddData and Duplicate; Insert and IsEDataConfigsCountReached
        /// compare against the literal 25.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public int EDataConfigsLimit
        {
            get
            {
                return 25;
            }
        }

        /// <summary>
        /// Returns false once the list holds 25 or more entries, and true while under that or when
        /// the list is null, so true means another entry can be added.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsEDataConfigsCountReached
        {
            get
            {
                if (_eDataConfigs != null && _eDataConfigs.Count >= 25)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This method is called when the ViewModel is deactivated. Used to dispose the ViewModel's subscribable variables in children
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool isUnsubscribedFromEventAggregator = false;
            foreach (var viewModel in EDataConfigs)
            {
                (viewModel as ErrorModelBase).ViewModelDeactivate(true);/*HWCheck*/
                isUnsubscribedFromEventAggregator = true;
            }
            //Unsubscribe from event aggregator if any of the views are messages are subscribed based on the flag
            if (isUnsubscribedFromEventAggregator)
            {
                _eventAggregator.BulkUnSubscribe("EDataConfiguration");
            }
            base.ViewModelDeactivate();/*HWCheck*/
        }

        /// <summary>
        ///  Current eDataConfiguration Model 
        /// </summary>
        public EDataConfigurationModel CurrentEDataConfigurationModel
        {
            get
            {
                return _currentEDataConfigurationModel;
            }
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Publishes the view model itself as the message for every kind of collection change,
        /// including Clear, so subscribers must re-read its state.
        /// </summary>
        private void EDataConfigCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            _eventAggregator.Publish(this);
        }
        #endregion
    }
}
