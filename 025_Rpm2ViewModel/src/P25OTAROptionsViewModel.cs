/*
 * Edits one personality's P25 OTAR options by wrapping a P25OTAROptionsModel and forwarding each
 * scalar setting straight to it. The model's keystore entries are exposed as P25KeystoreViewModel
 * rows for a list view. The create, delete and duplicate commands act only when
 * CommonFunctionalities.IsXLType accepts the active radio; they change the model first and then
 * the row cache. After every command, the add/delete availability flags and the list are
 * re-announced so bound controls refresh. The model holds the data, and the row collection is
 * rebuilt from it whenever KeystoreList is read.
 */
using System;
using System.Collections.ObjectModel;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class P25OTAROptionsViewModel : ErrorModelBase
    {
        /// <summary>
        /// Set by the view through SelectedKeystores; DeleteKeystore and DuplicateKeystore act on
        /// the Index of each row in it.
        /// </summary>
        private ObservableCollection<P25KeystoreViewModel> _selectedKeystores;
        /// <summary>
        /// Cache of row wrappers, emptied and refilled from the model on every KeystoreList read,
        /// so rows the commands add here are replaced by fresh instances at the next read.
        /// </summary>
        private ObservableCollection<P25KeystoreViewModel> _keystoreList;
        internal P25OTAROptionsModel _currentP25OTAROptionsModel;

        public P25OTAROptionsViewModel()

        {
            // Takes the keystore option from the current personality, detaches its personality
            // link and empties its keystore list before any rows are built.
            _currentP25OTAROptionsModel = CurrentPersonalityModel.CreateOption<P25OTAROptionsModel>(ViewModelEnum.P25KeystoreOption);
            _currentP25OTAROptionsModel.CurrentPersonalityModel = null;
            // The keystore rows read next add the file's entries (P25KeystoreViewModel()).
            _currentP25OTAROptionsModel.KeystoreList.Clear();
            CurrentElement = _currentP25OTAROptionsModel;
            _keystoreList = new ObservableCollection<P25KeystoreViewModel>();
            _selectedKeystores = new ObservableCollection<P25KeystoreViewModel>();
            // Registers this instance on the distributor's current personality view model, so that
            // object can reach it through p25OtarOpts.
            PersonalityDistributor._currentPersViewModel.p25OtarOpts = this;
        }

        /// <summary>
        /// Shows the given option, else the personality's keystore option (made on first use).
        /// </summary>
        public P25OTAROptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option ?? options.Keystore, windowManager)
        {
            // The cast assumes the base constructor set CurrentElement to a P25OTAROptionsModel;
            // any other option type throws InvalidCastException here.
            _currentP25OTAROptionsModel = (P25OTAROptionsModel)CurrentElement;
            _keystoreList = new ObservableCollection<P25KeystoreViewModel>();
            _selectedKeystores = new ObservableCollection<P25KeystoreViewModel>();
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Fills the shared error panel fields with this page's fixed label and Guid and clears the
        /// child fields, so reported errors point at the page rather than at a keystore row.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "P25 OTAR Options";
            _errorPanelFields.Name = "P25 OTAR Options";
            _errorPanelFields.Guid = this.Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        #region public variables + Objects

        public P25OTAROptionsModel CurrentP25OTAROptionsModel
        {
            get { return _currentP25OTAROptionsModel; }
        }

        public ObservableCollection<P25KeystoreViewModel> KeystoreList
        {
            get
            {
                // Cleared first so repeated reads don't pile up duplicates; each read therefore
                // yields new row objects, and rows kept from an earlier read, such as those in
                // SelectedKeystores, are not the ones now in the list.
                _keystoreList.Clear();

                foreach (ChildDataElementModel keystoreModel in _currentP25OTAROptionsModel.KeystoreList)
				{
                    // The cast throws InvalidCastException if the model list holds a child element
                    // that is not a KeystoreEntryModel.
                    P25KeystoreViewModel newKeystoreViewModel = new P25KeystoreViewModel((KeystoreEntryModel)keystoreModel);
                    _keystoreList.Add(newKeystoreViewModel);
                }
                return _keystoreList;
            }
        }

        /// <summary>
        /// Kept out of YAML serialization so the selection is not written out with the options.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<P25KeystoreViewModel> SelectedKeystores
        {
            get
            {
                return _selectedKeystores;
            }
            set
            {
                _selectedKeystores = value;
                NotifyOfPropertyChange("SelectedKeystores");
            }
        }
		
		public Boolean KeystoreAddPossible
        {
            get
            {
                bool lbPossible = false;
                // True only when the active radio is an XL type and the model reports room for
                // another keystore.
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (!_currentP25OTAROptionsModel.IsKeystoreListFull())
                    {
                        lbPossible = true;
                    }
                }
                return lbPossible;
            }
        }

        public Boolean KeystoreDeletePossible
        {
            get
            {
                bool lbPossible = false;
                if (_currentP25OTAROptionsModel != null && _currentP25OTAROptionsModel.KeystoreList != null
                    && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // More than one entry is required, so with a single keystore this flag is
                    // false and the last one is never offered for deletion.
                    if (_currentP25OTAROptionsModel.KeystoreList.Count > 1)
                    {
                        lbPossible = true;
                    }
                }
                return lbPossible;
            }
        }
        #endregion

        public void CreateNewKeystore()
        {
            // Delegates to the named overload with an empty name.
            this.CreateNewKeystore("");
        }

        public void CreateNewKeystore(string lstrName)
        {
            if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                // The model builds and stores the entry; a null result means nothing was added and
                // no row is created.
                KeystoreEntryModel newKeystoreModel = _currentP25OTAROptionsModel.NewKeystoreEntry(lstrName);

                if (newKeystoreModel != null)
                {
                    P25KeystoreViewModel newKeystoreViewModel = new P25KeystoreViewModel(newKeystoreModel);
                    _keystoreList.Add(newKeystoreViewModel);
                    RaisePropertyChanged("KeystoreList");
                }
            }

            // Raised even when nothing changed or the radio is not an XL type, so bound controls
            // re-read the current state after every call.
            NotifyOfPropertyChange("KeystoreAddPossible");
            NotifyOfPropertyChange("KeystoreDeletePossible");
            NotifyOfPropertyChange("KeystoreList");
        }

        public void DeleteKeystore()
        {
            if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                var listModified = false;
                if (_selectedKeystores != null && _selectedKeystores.Count > 0)
                {
                    // The confirmation appears only while more than one keystore exists; with one
                    // left, the prompt is skipped and each selected entry goes straight to
                    // DeleteKeystoreEntry.
                    if (KeystoreDeletePossible == false || RPMMessageBox.Show(
                        "Deleting a Keystore will remove any references to it in systems and may cause errors in the personality.  Proceed?",
                         MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        foreach (P25KeystoreViewModel keystore in _selectedKeystores)
                        {
                            // The model decides whether the entry at this Index can be removed; a
                            // true result is mirrored by removing the row from the cache.
                            Boolean deleted = _currentP25OTAROptionsModel.DeleteKeystoreEntry(keystore.Index);

                            if (deleted)
                            {
                                _keystoreList.Remove(keystore);
                                listModified = true;
                            }
                            else
                            {
                                // Re-evaluated for each row against the current model list: when a
                                // deletion is refused and the list holds one entry or fewer, the
                                // message is queued, once per such row.
                                if (KeystoreDeletePossible == false)
                                {
                                    object[] parameters = { "Can not delete the last Keystore.  There must be at least one Keystore at all times.", MessageBoxButton.OK };
                                    // Queued on the UI dispatcher rather than shown inline, so the
                                    // loop does not wait for the user to close the box.
                                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                                            new Func<string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show),
                                        parameters);
                                }
                            }
                        }
                        if (listModified)
                        {
                            RaisePropertyChanged("KeystoreList");
                        }
                    }
                }
            }
            NotifyOfPropertyChange("KeystoreAddPossible");
            NotifyOfPropertyChange("KeystoreDeletePossible");
            NotifyOfPropertyChange("KeystoreList");
        }

        public void DuplicateKeystore()
        {
            if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                var listModified = false;
                if (_selectedKeystores != null && _selectedKeystores.Count > 0)
                {
                    foreach (P25KeystoreViewModel keystore in _selectedKeystores)
                    {
                        // Rows with a data error are skipped, with one queued message per such
                        // row, while the rest of the selection is still duplicated.
                        if (keystore.HasDataError())
                        {
                            object[] parameters = { "Can Not Duplicate a Keystore with an error.", MessageBoxButton.OK };
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(
                                    new Func<string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show),
                                parameters);
                            continue;
                        }

                        // The model makes the copy from the entry at this Index; a null result
                        // means no copy exists and no row is added.
                        KeystoreEntryModel newKeystoreModel = _currentP25OTAROptionsModel.DuplicateKeystoreEntry(keystore.Index);

                        if (newKeystoreModel != null)
                        {
                            P25KeystoreViewModel newKeystoreViewModel = new P25KeystoreViewModel(newKeystoreModel);
                            _keystoreList.Add(newKeystoreViewModel);
                            listModified = true;
                        }
                    }
                    if (listModified)
                    {
                        RaisePropertyChanged("KeystoreList");
                    }
                }
            }
            NotifyOfPropertyChange("KeystoreAddPossible");
            NotifyOfPropertyChange("KeystoreDeletePossible");
            NotifyOfPropertyChange("KeystoreList");
        }

        /// <summary> Gets/Sets the CurrentP25OTAROptionsModel.IsOTAROptionsEnabled</summary>
		public Boolean IsOTAROptionsEnabled
		{
			// Like the other settings below, reads and writes go straight to the model, and the
			// setter raises no change notification itself.
			get { return CurrentP25OTAROptionsModel.IsOTAROptionsEnabled; }
			set
			{
				CurrentP25OTAROptionsModel.IsOTAROptionsEnabled = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.IndividualRSI</summary>
		public String IndividualRSI
		{
			get { return CurrentP25OTAROptionsModel.IndividualRSI; }
			set
			{
				CurrentP25OTAROptionsModel.IndividualRSI = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFRSI</summary>
		public String KMFRSI
		{
			get { return CurrentP25OTAROptionsModel.KMFRSI; }
			set
			{
				CurrentP25OTAROptionsModel.KMFRSI = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.MNP</summary>
		public String MNP
		{
			get { return CurrentP25OTAROptionsModel.MNP; }
			set
			{
				CurrentP25OTAROptionsModel.MNP = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.RetryTimer</summary>
		public String RetryTimer
		{
			get { return CurrentP25OTAROptionsModel.RetryTimer; }
			set
			{
				CurrentP25OTAROptionsModel.RetryTimer = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFIPAddr0</summary>
		public String KMFIPAddr0
		{
			get { return CurrentP25OTAROptionsModel.KMFIPAddr0; }
			set
			{
				CurrentP25OTAROptionsModel.KMFIPAddr0 = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFIPAddr1</summary>
		public String KMFIPAddr1
		{
			get { return CurrentP25OTAROptionsModel.KMFIPAddr1; }
			set
			{
				CurrentP25OTAROptionsModel.KMFIPAddr1 = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFIPAddr2</summary>
		public String KMFIPAddr2
		{
			get { return CurrentP25OTAROptionsModel.KMFIPAddr2; }
			set
			{
				CurrentP25OTAROptionsModel.KMFIPAddr2 = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFIPAddr3</summary>
		public String KMFIPAddr3
		{
			get { return CurrentP25OTAROptionsModel.KMFIPAddr3; }
			set
			{
				CurrentP25OTAROptionsModel.KMFIPAddr3 = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.KMFUDPPort</summary>
		public String KMFUDPPort
		{
			get { return CurrentP25OTAROptionsModel.KMFUDPPort; }
			set
			{
				CurrentP25OTAROptionsModel.KMFUDPPort = value;
			}
		}
	
		/// <summary> Gets/Sets the CurrentP25OTAROptionsModel.AudibleConfirmation</summary>
		public Boolean AudibleConfirmation
		{
			get { return CurrentP25OTAROptionsModel.AudibleConfirmation; }
			set
			{
				CurrentP25OTAROptionsModel.AudibleConfirmation = value;
			}
		}
	

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally block makes base.Dispose(true) run even if this class's own
                    // cleanup throws.
                    disposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // With disposing false, this class's own cleanup is skipped and only the base
                // class runs.
                base.Dispose(false);
            }
        }

        private void disposeManagedResources()
        {
        }     
    }
}
