/*
 * Wraps a radio set model for display and editing, and tracks its name through a NameHolder that
 * is handed to the current personality view model or published on the event aggregator. Four
 * constructors cover a new set, a copy under a new name with a fresh unique ID, a wrapper around
 * an existing SetModel, and a personality-level instance. The Name setter is the main path: it
 * normalizes the text, checks uniqueness through the owning BaseSetsViewModel and, on the global
 * set page, hands off to NameChangeValidation, which asks whether to duplicate the set or rename
 * its file on disk. Other members derive set file extensions, decide editability from P25 network
 * privileges, and unsubscribe from the aggregator on dispose.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;
using System.Windows;
#endregion

namespace RPM2_ViewModel
{
    #region Class BaseSetViewModel

    [DefaultMember("Item")]
    public class BaseSetViewModel : GlobalModelBase, ICompareFilter
    {
        #region Public Method
        /// <summary>
        /// Builds a set that has no SetModel yet, so Name reads and writes the local _name field
        /// until CurrentSetModel is assigned.
        /// </summary>
        public BaseSetViewModel()
        {
            // Set the current set model
            this._nameHolder = new NameHolder();
            // The holder copies whatever guid and name exist at this point; later renames update
            // it through the Name setter.
            this._nameHolder._guid = this._guid;
            this._nameHolder._currentName = this._name;
            this._nameHolder.@object = this;

            // Registers this instance with the current synopsis and personality view models when
            // they exist, and borrows their event aggregator and owning set list; if no
            // personality view model exists, _eventAggregator stays unset.
            if(PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
                PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder = this;

            if (PersonalityDistributor._currentPersViewModel != null)
            {
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                PersonalityDistributor._currentPersViewModel.TempNameHolder = this._nameHolder;
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel != null)
                {
                    this.BaseSet = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                }
            }

            // By default we populate the Set as new Set
            IsSetDuplicate = false;
        }
        /// <summary>
        /// Copy constructor for duplication; it needs PersonalityDistributor._currentPersViewModel
        /// to be set, because its aggregator is read without a null check.
        /// </summary>
        public BaseSetViewModel(BaseSetViewModel copyset, string name)
            : base(copyset)
        {
            // Set the current set model
            IsSetDuplicate = true;

            this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

            this.Type = copyset._type;
            this.Name = name;
            // The timestamp is the short date, two spaces, then the short time, both in the
            // current culture.
            this.CreatedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();
            this.ModifiedDate = System.DateTime.Now.ToShortDateString() + "  " + System.DateTime.Now.ToShortTimeString();

            this._nameHolder = new NameHolder();
            this._nameHolder._prviousName = "";
            this._nameHolder._currentName = name;
            // A fresh ID replaces the guid taken from the source, so the copy and the original
            // keep distinct identities in the NameHolder and in the set itself.
            string id = CommonFunctionalities.GenerateUniqueID();
            this._guid = id;
            this._nameHolder._guid = id;
            this.IsEdited = true;
            // Publishing the holder lets aggregator subscribers learn the new set's name and guid.
            _eventAggregator.Publish(this._nameHolder);
        }

        /// <summary>
        /// Wraps an existing model; Name and IsHidden then read through CurrentSetModel.
        /// </summary>
        public BaseSetViewModel(SetModel set)
            : base(set)
        {
            // Set the current Set Model to globalmodel.
            this.CurrentSetModel = set;

            this._nameHolder = new NameHolder();

            this._nameHolder._guid = this._guid;
            this._nameHolder._currentName = this.CurrentSetModel.Name;

            this._itemsCountExceeded = false;
            this._itemsCountExceededMsg = string.Empty;

            // Subscribes to security key changes on the shared AACUtility instance, so IsHidden
            // bindings are refreshed when keys change.
            AACUtility.Instance.SecurityKeysChanged += new EventHandler(this.SecurityKeysChanged);
        }

        public BaseSetViewModel(PersonalityModel model, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
        }

        /// <summary>
        /// Only raises a change notice; IsHidden is re-read from the model by whoever is bound to
        /// it.
        /// </summary>
        public void SecurityKeysChanged(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange("IsHidden");
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        protected virtual void raise_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call is not invoked on a null reference.
            var handler = IsNameUnique;
            if (handler != null) handler(sender, e);
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        private void UnsubscribeEventsIfAny()
        {
            this._eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Runs after a rename on the global set page: Yes duplicates the set under the new name,
        /// No renames it in place on disk, and any other result keeps the new name without touching
        /// files. Exceptions are logged, not rethrown.
        /// </summary>
        public void NameChangeValidation(string value, bool iseditedSet, string previousName)
        {
            try
            {
                BaseSetsViewModel baseSet = this.BaseSet as BaseSetsViewModel;

                // The prompt text is a translated format string with "Set" filled in.
                var messageBoxResult = RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("SetListRenaming").ToString(), "Set"), "Global Set Save", MessageBoxButton.YesNo);

                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    // Yes branch: records the previous and current names and makes this set the
                    // only selection, so AsyncDuplicateSets acts on it alone.
                    if (this._nameHolder != null)
                    {
                        this._nameHolder._prviousName = previousName;
                        this._nameHolder._currentName = _name;
                    }
                    _noErrName = this._name;
                    baseSet.SelectedSets.Clear();
                    baseSet.SelectedSets.Add(this);
                    baseSet.AsyncDuplicateSets();
                    baseSet.PublishIndexPage();
                    // The set being renamed by the list, if any, receives the new name; the
                    // selection is cleared afterwards.
                    if (baseSet.RenamingSet != null)
                        baseSet.RenamingSet.CurrentSetModel.Name = value;
                    // IsEdited is reset only when the set was not already edited before the rename
                    // started.
                    if (!iseditedSet)
                        this.IsEdited = false;
                    baseSet.SelectedSets.Clear();
                }
                else if (messageBoxResult == MessageBoxResult.No)
                {
                    // No branch: renames in place. For a trunk set whose previous name was ALPHA,
                    // the old path is DefaultGlobalSetDir + "\ALPHA.trx".
                    CurrentSetModel.Name = value;
                    ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
                    string ext = GetGlobalSetFileExtension(this);
                    GlobalSetFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + this._nameHolder._prviousName + ext;
                    baseSet.SelectedSet = this;
                    // The set is saved before the file at the old path is removed.
                    baseSet.SaveGlobalSet(this);
                    baseSet.RemoveGlobalSet(GlobalSetFilePath);
                }
                else
                {
                    // Any other result (such as the dialog being closed) keeps the new name and
                    // records it as error-free.
                    if (this._nameHolder != null)
                    {
                        this._nameHolder._prviousName = previousName;
                        this._nameHolder._currentName = _name;
                    }
                    _noErrName = this._name;
                    if (!iseditedSet)
                        this.IsEdited = false;
                }
            }
            catch (Exception exception)
            {
                // The method name, message and stack trace go to the personality screen log.
                object[] message = new object[] { "NameChangeValidation()", exception.Message, exception.StackTrace };
                Logger.Error(Logger.ScreenType.PERSONALITY, "BaseSetViewModel", message);
            }
        }
        // Returns file extension based on set type

        private string GetGlobalSetFileExtension(object selectedSet)
        {
            // Types with no case below (GPS, AGPS, air, custom, and any value not listed) yield
            // the empty string, so file paths built from them end with no extension.
            String fileExtension = String.Empty;
            SetType selectedSetType = ((BaseSetViewModel)selectedSet).Type;
            switch (selectedSetType)
            {
                case SetType.TRUNK:
                    fileExtension = ".trx";
                    break;

                case SetType.CONV:
                    fileExtension = ".cvx";
                    break;

                case SetType.ERASSET:
                    fileExtension = ".egx";
                    break;

                case SetType.PHONE:
                    fileExtension = ".phx";
                    break;

                case SetType.ICALL:
                    fileExtension = ".icx";
                    break;

                case SetType.GPSSET:
                    break;
                case SetType.AGPSSET:
                    break;

                case SetType.AIRSET:
                    break;

                case SetType.COMPASSET:
                    fileExtension = ".pcx";
                    break;

                case SetType.GROUPSET:
                    fileExtension = ".pgx";
                    break;

                case SetType.EIDENSET:
                    fileExtension = ".eigx";
                    break;

                case SetType.CUSTOMSET:
                    break;

                case SetType.DATACONVENTIONAL:
                    fileExtension = ".dcx";
                    break;

            }

            return fileExtension;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns whatever subscribers of IsNameUnique set on the event's Valid flag for this name
        /// and set type.
        /// </summary>
        private bool RaiseIsNameUnique(string CurrentName, string Setype)
        {
            ValidStringEventArgs evt = new ValidStringEventArgs(CurrentName, Setype);
            raise_IsNameUnique(this, evt);
            return evt.Valid;
        }
        #endregion


        /// <summary>
        /// Public and excluded from YAML; shared by reference with the personality view model in
        /// the default constructor.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public NameHolder _nameHolder;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string radioType;

        private String _name;
        /// <summary>
        /// Name to fall back to when the current name has an error; RevertNameIfError restores it.
        /// </summary>
        private string _noErrName;
        private SetType _type;
        private string _setType;
        private string _derivedSetName;
        private bool _itemsCountExceeded;
        private string _itemsCountExceededMsg;

        #region Properties

        /// <summary>
        /// The attributes expose Name to import/export and to set comparison.
        /// </summary>
        [ImportExportAttributes("Name", true, "")]
        [CompareProperty("Name", 1, false, "", "", false)]
        public String Name
        {
            get
            {
                // Without a model the raw _name field is used, and the setter stores values there
                // with no normalization or notification.
                if (this.CurrentSetModel != null)
                    return this.CurrentSetModel.Name;
                else
                    return _name;

            }
            set
            {
                if (this.CurrentSetModel != null)
                {
                    String previousNameBeforeSplitGeneration = null;
                    bool iseditedSet = this.IsEdited;
                    // Empty or null input keeps the current name; otherwise the text is
                    // upper-cased and trimmed, so " alpha " becomes "ALPHA".
                    if (string.IsNullOrEmpty(value))
                        value = CurrentSetModel.Name;
                    if (value != null)
                        value = value.ToUpper().Trim();

                    // Work is done only when the name actually changes, or when an import
                    // reapplies the same name.
                    if ((ImportViewModel.ImportInitiated && value == CurrentSetModel.Name) || value != CurrentSetModel.Name)
                    {
                        if (IsGlobalSetModified(CurrentSetModel.Name, value))
                        {
                            if (!this.IsGlobalSetPage)
                            {
                                // Off the global page the model takes the new name at once.
                                // _noErrName keeps the previous error-free name only while the new
                                // one has an error; if the new name is valid it is cleared to
                                // null.
                                if (CurrentSetModel.HasPropertyError("Name") == null)
                                {
                                    _noErrName = CurrentSetModel.Name;
                                }
                                if(value != null)
                                    CurrentSetModel.Name = value;
                                if (CurrentSetModel.HasPropertyError("Name") == null)
                                {
                                    _noErrName = null;
                                }
                            }
                            else
                            {
                                // On the global page the model name is not changed here; it is set
                                // below or in NameChangeValidation.
                                this._noErrName = value;
                            }

                            BaseSetsViewModel globallist = this.BaseSet as BaseSetsViewModel;
                            ValidStringEventArgs evt = new ValidStringEventArgs(value, TypeOfSet);
                            // Outside imports, the owning list checks uniqueness first, and a
                            // duplicate name aborts the setter before the name holder or
                            // notifications are updated.
                            if (!ImportViewModel.ImportInitiated)
                            {
                                if(globallist != null)
                                {
                                    globallist.viewModel_IsNameUnique(this, evt);
                                    if (!evt.Valid)
                                        return;
                                }
                            }

                            if (this._nameHolder != null)
                            {
                                // The holder's previous name is kept for NameChangeValidation
                                // before being overwritten with the model's current name.
                                if (this._nameHolder._prviousName != null)
                                    previousNameBeforeSplitGeneration = this._nameHolder._prviousName;
                                this._nameHolder._prviousName = this.CurrentSetModel.Name;
                                this._nameHolder._guid = this.Guid;
                                this._nameHolder._currentName = value;
                                this._nameHolder._setType = this._type;
                            }

                            // Only the global page, outside page loading and imports, can start
                            // the prompt.
                            if (globallist != null && globallist.IsGlobalPage && !IsLoadingGlobalPage)
                            {
                                if (!ImportViewModel.ImportInitiated)
                                {
                                    bool globalSetFileExistsInFolder = true;
                                    // Without a previous name the file is assumed to exist;
                                    // otherwise the old set file must be on disk for a rename to
                                    // be offered.
                                    if (this._nameHolder != null && this._nameHolder._prviousName != null)
                                        globalSetFileExistsInFolder = System.IO.File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" + this._nameHolder._prviousName + GetGlobalSetFileExtension(this));
                                    // The uniqueness check here runs on the model's name as it
                                    // stands before this assignment.
                                    if (this.CurrentSetModel.Name != null && RaiseIsNameUnique(CurrentSetModel.Name, TypeOfSet) && globalSetFileExistsInFolder)
                                    {
                                        NameChangeValidation(value, iseditedSet, previousNameBeforeSplitGeneration);
                                    }
                                    else
                                    {
                                        CurrentSetModel.Name = value;
                                    }
                                }
                                else
                                    CurrentSetModel.Name = value;
                            }
                            else
                            {
                                CurrentSetModel.Name = value;
                            }

                            // InComplete is re-raised after every accepted rename.
                            this.NotifyOfPropertyChange("InComplete");

                            // _validationflag chooses which of the two notification methods is
                            // used.
                            if (_validationflag)
                                this.NotifyOfPropertyChange("Name");
                            else
                                this.RaisePropertyChanged("Name");
                        }
                    }

                }
                else
                    _name = value;

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SetType Type
        {
            get
            {
                return this._type;
            }
            // Assigning always notifies, even when the value is unchanged.
            set
            {
                _type = value;
                NotifyOfPropertyChange("Type");
            }
        }


        [System.ComponentModel.DefaultValue("")]
        public string TypeOfSet
        {
            get { return _setType; }
            // Used with the name in uniqueness checks, so a set type change also affects which
            // names count as duplicates.
            set
            {
                _setType = value;
                if (_validationflag)
                    this.NotifyOfPropertyChange("TypeOfSet");
                else
                    this.RaisePropertyChanged("TypeOfSet");
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string DerivedSetName
        {
            get { return _derivedSetName; }
            set
            {
                _derivedSetName = value;
            }
        }

        /// <summary>
        /// Resets the Name with the last error-free name
        /// </summary>
        public void RevertNameIfError()
        {
            // When _noErrName is null the setter treats it as empty and keeps the current name, so
            // nothing changes; a stored name is reapplied through the full Name setter, checks
            // included.
            if (this.Name != _noErrName)
                this.Name = _noErrName;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsHidden
        {
            // Needs CurrentSetModel; it has no fallback like Name does.
            get { return this.CurrentSetModel.IsHidden; }
            set
            {
                this.CurrentSetModel.IsHidden = value;
                this.NotifyOfPropertyChange("IsHidden");
            }
        }



        /// <summary>
        /// ValidateXL200PBandSplitRange
        /// Virtual method to validate Frequency Ranges in Band Split Set in XL-200P.  
        /// </summary>
        public virtual void ValidateXL200PBandSplitRange() { }

        /// <summary>
        /// Band split text a trunk or P25 conventional set stores. No XL-200P rule for the text is
        /// known here, so it is kept as given.
        /// </summary>
        public string ValidateImportXL200PBandSplit(string value)
        {
            // Returns the input as given; no band split rule is applied here.
            return value;
        }

        /// <summary>
        /// ConvertFrequencyWithoutDecimal
        /// Utility method to convert string frequency removing decimal part.  
        /// </summary>
        /// <param name="frequency"></param>
        /// <returns></returns>
        public static int ConvertFrequencyWithoutDecimal(string frequency)
        {
            int intValue = 0;

            if (frequency != null && !string.IsNullOrEmpty(frequency.Trim()))
            {
                intValue = (int)Convert.ToDouble(frequency.Split(new char[] { '.' })[0], System.Globalization.CultureInfo.InvariantCulture);
            }

            return intValue;
        }


        public virtual bool CanLoad
        {
            // Hidden sets cannot be loaded; this requires CurrentSetModel to be set.
            get { return !CurrentSetModel.IsHidden; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public SetModel CurrentSetModel { get; set; }

        public bool IsItemsCountExceeded
        {
            get { return _itemsCountExceeded; }
            set { _itemsCountExceeded = value; }
        }

        public string ItemsCountExceededMsg
        {
            get { return _itemsCountExceededMsg; }
            set { _itemsCountExceededMsg = value; }
        }

        /// <summary>
        /// After groups are removed the set is within its limit again: the exceeded-limit error is cleared.
        /// </summary>
        public void SetExceededGroupError()
        {
            // Clears the flag and message and notifies both, so bound views drop the
            // exceeded-count error.
            IsItemsCountExceeded = false;
            ItemsCountExceededMsg = string.Empty;
            NotifyOfPropertyChange("IsItemsCountExceeded");
            NotifyOfPropertyChange("ItemsCountExceededMsg");
        }

        #endregion

        /// <summary>
        /// Check whether the Privilege is valid or not.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsEditableBasedOnAAC(P25NetworkPrivilege privilege)
        {
            // A wildcard license allows editing right away. Otherwise each P25 trunk system whose
            // set of the requested kind is this model must grant both ADD_ONLY and that privilege,
            // outside conventional-only mode; the first system that fails returns false. Any
            // exception is logged and also returns false.
            try
            {
                if (AACUtility.Instance.IsWildCardLicenseExist)
                    return true;


                foreach (P25TrunkSystemModel mdl in CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>())
                {
                    // Systems with no selected WAN are skipped, as are systems whose WAN has an
                    // error unless the mode is conventional-only.
                    if (mdl.SelectedWAN == null)
                        continue;
                    else if (mdl.SelectedWAN.HasError && !AACUtility.Instance.IsConventionalOnly())
                        continue;
                    else
                    {
                        // WACN and system ID are converted once per system and reused for every
                        // privilege check below.
                        string hexWacn = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(mdl.SelectedWAN.WacnHexBase);
                        string hexSystemId = CommonFunctionalities.ConvertHexToStringP25WANPrivilege(mdl.SelectedWAN.SystemIDHexBase);

                        if (privilege == P25NetworkPrivilege.TDMAGROUPSET)
                        {
                            // Outside an import a system with no trunk set is skipped; during an
                            // import a null set just fails the equality test, with the same
                            // result.
                            if (mdl.TrunkSet == null && !ImportViewModel.ImportInitiated)
                            {
                                continue;
                            }
                            else if (mdl.TrunkSet != null && mdl.TrunkSet.Equals(this.CurrentSetModel))
                            {
                                if (AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.ADD_ONLY) && AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.TDMAGROUPSET) && !AACUtility.Instance.IsConventionalOnly())
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;

                                }
                            }
                        }
                        else if (privilege == P25NetworkPrivilege.IDENTISET)
                        {
                            // IDENTISET covers both the identifier set and the ICall set of a
                            // system, both checked against the IDENTISET privilege.
                            if (mdl.IdenSet == null && !ImportViewModel.ImportInitiated)
                            {
                                continue;
                            }
                            else if (mdl.IdenSet != null && mdl.IdenSet.Equals(this.CurrentSetModel))
                            {
                                if (!(AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.ADD_ONLY) && AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.IDENTISET) && !AACUtility.Instance.IsConventionalOnly()))
                                {
                                    return false;

                                }
                            }

                            // Only reached when the identifier check did not already return false;
                            // if the identifier set is null outside an import, the earlier
                            // continue also skips this ICall check for that system.
                            if (mdl.ICallSet == null && !ImportViewModel.ImportInitiated)
                            {
                                continue;
                            }
                            else if (mdl.ICallSet != null && mdl.ICallSet.Equals(this.CurrentSetModel))
                            {
                                if (AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.ADD_ONLY) && AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.IDENTISET) && !AACUtility.Instance.IsConventionalOnly())
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;

                                }
                            }
                        }
                        else if (privilege == P25NetworkPrivilege.CONVGROUPSET)
                        {
                            // Conventional group sets follow the same pattern, using the
                            // CONVGROUPSET privilege.
                            if (mdl.GroupSet == null && !ImportViewModel.ImportInitiated)
                            {
                                continue;
                            }
                            else if (mdl.GroupSet != null && mdl.GroupSet.Equals(this.CurrentSetModel))
                            {
                                if (AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.ADD_ONLY) && AACUtility.Instance.CheckP25NetworkPrivilege(hexWacn, hexSystemId, P25NetworkPrivilege.CONVGROUPSET) && !AACUtility.Instance.IsConventionalOnly())
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;

                                }
                            }
                        }
                    }
                }
                // Reached when no matching system denied the privilege, including when there are
                // no systems at all.
                return true;
            }
            catch (Exception exception)
            {
                object[] message = new object[] { "IsEditableBasedOnAAC()", exception.Message, exception.StackTrace };
                Logger.Error(Logger.ScreenType.PERSONALITY, "BaseSetViewModel", message);
                return false;
            }


        }

        internal override void UpdateDataErrorDictionary()
        {
            // Replaces any earlier entry, linking ListOfChannelOrGroup errors to ItemsCount alone.
            _dataErrors["ListOfChannelOrGroup"] = new List<string>();
            _dataErrors["ListOfChannelOrGroup"].Add("ItemsCount");
        }

        #region IDisposable Support

        /// <summary>
        /// On explicit disposal the aggregator subscription is dropped first; the finally block
        /// makes sure base disposal still runs if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    UnsubscribeEventsIfAny();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion
    }
    #endregion
}
