/*
 * Holds the APN options of the current personality view model, up to eight entries, along with the
 * subset the user has selected. The constructor shares the personality's event aggregator,
 * subscribes to it and registers this instance as the personality's apnConfigOpts; Dispose
 * unsubscribes again. The add, remove and duplicate handlers change the collection and keep each
 * option's Order running from 1 to the count. They raise HasAPNOption so the view can refresh.
 * Every read of APNOptionsCollection recomputes IsAPNConfigEnabled, so that flag follows the count
 * whenever the collection is read.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Inherits _eventAggregator, _errorPanelFields, Guid, the property change helpers and the base
    /// Dispose from ErrorModelBase.
    /// </summary>
    [DefaultMember("Item")]
    public class APNConfigurationViewModel : ErrorModelBase
    {
        #region Private Fields

        /// <summary>
        /// Cache written by the HasAPNOption getter each time it is read; it is never read
        /// directly.
        /// </summary>
        private bool _hasAPNOption;
        private bool _isAPNConfigEnabled;
        /// <summary>
        /// Keeps the last known count, so APNCount returns the previous value (0 at first) if the
        /// collection is ever null.
        /// </summary>
        private int _apnCount;
        private ObservableCollection<APNOption> _apnOptionsCollection;
        private ObservableCollection<APNOption> _selectedAPNOptions;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="APNConfigurationViewModel"/> class.
        /// </summary>
        public APNConfigurationViewModel()
        {
            // This flag becomes true only after every setup step has run, so the finally block can
            // tell whether construction failed.
            bool hasLoadedLocalizedItems = false;

            try
            {
                // PersonalityDistributor._currentPersViewModel must already be set, because its
                // Name and aggregator are read here.
                RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.APNConfig, "APNConfigurationViewModel", PersonalityDistributor._currentPersViewModel.Name, "APNConfigurationViewModel()");

                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                // Lets the owning personality view model reach this instance through its
                // apnConfigOpts member.
                PersonalityDistributor._currentPersViewModel.apnConfigOpts = this;
                _eventAggregator.Subscribe(this);

                RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.APNConfig, "APNConfigurationViewModel", PersonalityDistributor._currentPersViewModel.Name, "Subscribed APNConfigurationViewModel()");

                this.SetDefaultErrorFields();

                // Both collections are created here and are not null after construction.
                _apnOptionsCollection = new ObservableCollection<APNOption>();
                _selectedAPNOptions = new ObservableCollection<APNOption>();

                RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.APNConfig, "APNConfigurationViewModel", PersonalityDistributor._currentPersViewModel.Name, "APNConfigurationViewModel is created with Initial Default Values");

                RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.APNConfig, "APNConfigurationViewModel", PersonalityDistributor._currentPersViewModel.Name, "APNConfigurationViewModel()");
                hasLoadedLocalizedItems = true;
            }
            finally
            {
                if (!hasLoadedLocalizedItems)
                {
                    // Construction failed, so the base Dispose is called directly, bypassing the
                    // override below; the exception still propagates.
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Unsubscribes from the event aggregator.
        /// </summary>
        private void Cleanup()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "APNConfigurationViewModel()");
            // Called only from Dispose(true).
            _eventAggregator.Unsubscribe(this);
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "APNConfigurationViewModel()");
        }

        /// <summary>
        /// Sets default values to the error fields.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "SetDefaultErrorFields()");
            // The error panel entries point at this view model as a whole, with no child object or
            // child guid.
            _errorPanelFields.Element = "APN";
            _errorPanelFields.Name = "APN";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "SetDefaultErrorFields()");
        }

        /// <summary>
        /// Returns true when delete confirmation is turned off in preferences, or when the user
        /// answers Yes to the dialog; any other answer returns false.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            bool retVal = false;
            Exception delException = null;
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "DeleteConfirmationDialogHandle()");
                string msg = Translate.Translate("AreYouSureRefDelMsg").ToString();
                retVal = false;

                if (PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference)
                {
                    // The delete check flag is cleared before the dialog is shown.
                    PersonalityDistributor._currentPersViewModel.perSynop.DeleteCheckFlag = false;
                    if (PersonalityDistributor._currentPersViewModel.perSynop.DeleteConfirmShow(msg) == MessageBoxResult.Yes)
                    {
                        retVal = true;
                    }
                }
                else
                {
                    retVal = true;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                delException = ex;
                Logger.Error(Logger.ScreenType.APNConfig, "APNConfigurationViewModel", "DeleteConfirmationDialogHandle()", ex.Message, ex.StackTrace);
                // Rethrows after logging, so callers such as OnRemoveAPNData see the original
                // exception.
                throw;
            }
        }

        public void OnAddAPNData()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnAddAPNData()");
                // Adds one blank option only while fewer than eight exist. If SelectedAPNOptions
                // has been set to null, the limit message is shown here as well.
                if (this.APNCount < 8 && this._selectedAPNOptions != null)
                {
                    APNOption apNOption = new APNOption();
                    // Order is computed before the Add. With 3 options present, the new option
                    // gets Order 4, which matches its position.
                    apNOption.Order = this.GenerateAPNElementOrder();
                    // Reading the property re-evaluates IsAPNConfigEnabled from the count before
                    // this addition.
                    this.APNOptionsCollection.Add(apNOption);
                    this.RaisePropertyChanged("HasAPNOption");
                }
                else
                {
                    RPMMessageBox.Show(Translate.Translate("APNMLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    Logger.Debug(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "AddCall()", "APN exceed the limit: 8");
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnAddAPNData()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.APNConfig, "APNConfigurationViewModel", "OnAddAPNData()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void OnRemoveAPNData()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnRemoveAPNData()");
                ObservableCollection<APNOption> options = this._selectedAPNOptions;
                // Short-circuit order means the confirmation dialog only appears when at least one
                // option is selected.
                if (options != null && options.Count > 0 && DeleteConfirmationDialogHandle())
                {
                    ProgressBar.ShowProgressBar("Deleting Selected APN(s)");
                    foreach (APNOption option in this._selectedAPNOptions)
                    {
                        // Each selected option is disposed through IDisposable before it is
                        // removed from the main collection.
                        if (option != null)
                        {
                            ((IDisposable)option).Dispose();
                        }
                        this.APNOptionsCollection.Remove(option);
                    }
                    ProgressBar.StopProgressbar();
                }
                // These run even when nothing was removed. After a removal, for example when
                // Orders 1,2,3,4 lose 2, the rest are renumbered from 1,3,4 to 1,2,3.
                this.RaisePropertyChanged("HasAPNOption");
                this.ResetAPNElementOrder();
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnRemoveAPNData()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.APNConfig, "APNConfigurationViewModel", "OnRemoveAPNData()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void OnDuplicateAPNData()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnDuplicateAPNData()");
                // A null selection does nothing here and shows no message.
                if (this._selectedAPNOptions != null)
                {
                    // Duplicates only if every copy fits. With 6 options, 2 selected gives 8 and
                    // is allowed, while 3 selected gives 9 and is rejected. The APNCount < 8 test
                    // also rejects the case of 8 options and an empty selection, which would
                    // otherwise pass as 0 + 8 ≤ 8.
                    if (this.APNCount < 8 && (this._selectedAPNOptions.Count + this.APNCount) <= 8)
                    {
                        ProgressBar.ShowProgressBar("Duplicating Selected APN(s)");
                        foreach (APNOption selectedOption in this._selectedAPNOptions)
                        {
                            APNOption clonedOption = new APNOption(selectedOption);
                            // The count grows with each Add, so with 6 options the two clones get
                            // Orders 7 and 8.
                            clonedOption.Order = this.GenerateAPNElementOrder();
                            this.APNOptionsCollection.Add(clonedOption);
                        }
                        ProgressBar.StopProgressbar();
                        this.RaisePropertyChanged("HasAPNOption");
                    }
                    else
                    {
                        RPMMessageBox.Show(Translate.Translate("APNMLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "AddCall()", "APN exceed the limit: 8");
                    }
                }
                Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "OnDuplicateAPNData()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.APNConfig, "APNConfigurationViewModel", "OnDuplicateAPNData()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Determines the Element order count and sets to element order
        /// </summary>		
        public int GenerateAPNElementOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "GenerateAPNElementOrder()");
            // Assumes existing Orders run from 1 to the count, which ResetAPNElementOrder
            // restores; the value is not checked against existing Orders.
            return this._apnOptionsCollection.Count + 1;
        }
        /// <summary>
        /// Resets the element order.
        /// </summary>
        public void ResetAPNElementOrder()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "ResetAPNElementOrder()");
            int elementOrder = 1;
            // Numbers the options from 1 in their current collection order.
            foreach (APNOption option in _apnOptionsCollection)
            {
                option.Order = elementOrder;
                elementOrder++;
            }
            Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "APNConfigurationViewModel", "ResetAPNElementOrder()");
        }
        #endregion Public Functions


        #region Properties

        public ObservableCollection<APNOption> APNOptionsCollection
        {
            get
            {
                ObservableCollection<APNOption> apnOptions = this._apnOptionsCollection;
                // The getter has a side effect. At 8 or more options it turns IsAPNConfigEnabled
                // off, otherwise on, and raises that property's change notification on every read.
                // There is no setter, so the instance created in the constructor is the only one.
                if (apnOptions != null && apnOptions.Count >= 8)
                {
                    this.IsAPNConfigEnabled = false;
                }
                else
                {
                    this.IsAPNConfigEnabled = true;
                }
                return this._apnOptionsCollection;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<APNOption> SelectedAPNOptions
        {
            get
            {
                return _selectedAPNOptions;
            }
            set
            {
                // The view can replace the selection, and null is accepted. A null selection makes
                // remove and duplicate do nothing and makes add show the limit message.
                _selectedAPNOptions = value;
                this.RaisePropertyChanged("SelectedAPNOptions");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasAPNOption
        {
            get
            {
                
                // Derived from the collection on each read, so the UI only sees a change when the
                // handlers raise HasAPNOption explicitly.
                if (this.APNOptionsCollection != null && this.APNOptionsCollection.Count > 0)
                {
                    _hasAPNOption = true;
                }
                else
                {
                    _hasAPNOption = false;
                }
                return _hasAPNOption;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAPNConfigEnabled
        {
            get
            {
                return _isAPNConfigEnabled;
            }
            set
            {
                _isAPNConfigEnabled = value;
                NotifyOfPropertyChange("IsAPNConfigEnabled");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int APNCount
        {
            get
            {
                // Refreshes the cached count from the collection whenever it exists.
                ObservableCollection<APNOption> apnCollection = this._apnOptionsCollection;
                if (apnCollection != null)
                {
                    _apnCount = apnCollection.Count;
                }

                return _apnCount;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cleanup unsubscribes from the aggregator. The finally block runs the base
                // disposal even if unsubscribing throws, and the return skips base.Dispose(false).
                try
                {
                    this.Cleanup();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // When not disposing, only the base disposal runs, without unsubscribing.
            base.Dispose(false);
        }

        #endregion Properties
    }
}
