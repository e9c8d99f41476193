/*
 * Binds the General Options page to the personality's GeneralOptionsModel. Most properties pass
 * their values straight through and raise a change notice. The SC5 file, ESN and lock-out setters
 * also run validation that sets or clears field errors. Both constructors get the model with
 * CreateOption and call Init, which fills the error-panel fields, loads the write-only licences
 * into two parallel lists and subscribes to AACUtility's LicensesChanged. Dispose removes that
 * handler and unsubscribes from the aggregator. Changes to the NPSPAC override publish this view
 * model through the aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows;
using AACComponent;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    /// <summary>
    /// General Options page of a personality (OptionsGeneralOptionsView) over its
    /// GeneralOptionsModel: language, LID ranges, NPSPAC, the SC5 file and personality access
    /// (personality lock-out to a licence in force, P25 WAN lock-out). The channel view models
    /// receive it through the event aggregator when the NPSPAC override changes.
    /// </summary>
    public class OptionsGeneralOptionsViewModel : ErrorModelBase
    {
        /// <summary>
        /// Static, so every instance of the page binds the same five entries.
        /// </summary>
        private static readonly List<string> _languageList = new List<string>
        {
            "English (en_US)", "Portuguese (pt_BR)", "French (fr_CA)", "Hebrew (he_IL)", "Spanish (es_MX, es_CO, es_PE)"
        };
        public GeneralOptionsModel _CurrentGeneralOptionsModel;
        /// <summary>
        /// When true, ValidateSC5FileName ends with NotifyOfPropertyChange instead of
        /// RaisePropertyChanged.
        /// </summary>
        public bool _validationFlag;
        /// <summary>
        /// This flag is kept only in the view model; unlike the override itself, it is not stored
        /// in the model.
        /// </summary>
        private bool _optsGOOverrideNPSPACEnabled;
        /// <summary>
        /// These two lists are parallel: name i in _lockToLicenseList is the Name of licence i in
        /// _licensesList. LockToLicense rebuilds both together, and the LockToLicenses setter
        /// relies on the shared index.
        /// </summary>
        private ObservableCollection<string> _lockToLicenseList = new ObservableCollection<string>();
        private List<IAacLicense> _licensesList = new List<IAacLicense>();

        public OptionsGeneralOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            _CurrentGeneralOptionsModel = options.CreateOption<GeneralOptionsModel>(ViewModelEnum.GeneralOptions);
            if (option == null)
                CurrentElement = _CurrentGeneralOptionsModel;
            // Init fills the licence lists before the page is shown, so PersonalityLockOut and
            // LockToLicenses can look up licences straight away.
            Init();
        }

        public OptionsGeneralOptionsViewModel()
            : base()
        {
            _CurrentGeneralOptionsModel = CurrentPersonalityModel.CreateOption<GeneralOptionsModel>(ViewModelEnum.GeneralOptions);
            this.CurrentElement = this._CurrentGeneralOptionsModel;
            Init();
        }

        private void Init()
        {
            SetDefaultErrorFields();
            LockToLicense();
            // The event keeps a reference to this instance until Dispose removes the handler.
            // Without that removal, the singleton would keep every closed page alive.
            AACUtility.Instance.LicensesChanged += LicensesChanged;
        }

        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "General Options";
            _errorPanelFields.Name = "General Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        public GeneralOptionsModel CurrentGeneralOptionsModel
        {
            get { return _CurrentGeneralOptionsModel; }
        }

        #region General

        public List<string> LanguageList
        {
            get { return _languageList; }
        }

        public string SelectedLanguage
        {
            get { return CurrentGeneralOptionsModel.SelectedLanguage; }
            set { CurrentGeneralOptionsModel.SelectedLanguage = value; RaisePropertyChanged("SelectedLanguage"); }
        }

        public bool EDACSDynamicRegroup
        {
            get { return CurrentGeneralOptionsModel.EDACSDynamicRegroup; }
            set { CurrentGeneralOptionsModel.EDACSDynamicRegroup = value; RaisePropertyChanged("EDACSDynamicRegroup"); }
        }

        public bool AllowP25TUDR
        {
            get { return CurrentGeneralOptionsModel.AllowP25TUDR; }
            set { CurrentGeneralOptionsModel.AllowP25TUDR = value; RaisePropertyChanged("AllowP25TUDR"); }
        }

        public bool Rxlow
        {
            get { return CurrentGeneralOptionsModel.Rxlow; }
            set { CurrentGeneralOptionsModel.Rxlow = value; RaisePropertyChanged("Rxlow"); }
        }

        /// <summary>Channels cache this flag, so every change is published to them.</summary>
        public bool OptsGOOverrideNPSPAC
        {
            // The override is published on every set, including a set to the same value, so the
            // channel view models can refresh their cached copy.
            get { return CurrentGeneralOptionsModel.OverrideDefaultNPSPAC; }
            set
            {
                CurrentGeneralOptionsModel.OverrideDefaultNPSPAC = value;
                RaisePropertyChanged("OptsGOOverrideNPSPAC");
                if (_eventAggregator != null)
                    _eventAggregator.Publish(this);
            }
        }

        /// <summary>Set by the view from the application's NPSPAC preference.</summary>
        public bool OptsGOOverrideNPSPACEnabled
        {
            get { return _optsGOOverrideNPSPACEnabled; }
            set { _optsGOOverrideNPSPACEnabled = value; NotifyOfPropertyChange("OptsGOOverrideNPSPACEnabled"); }
        }

        public bool LinearTRSwitch
        {
            get { return CurrentGeneralOptionsModel.LinearTRSwitch; }
            set { CurrentGeneralOptionsModel.LinearTRSwitch = value; RaisePropertyChanged("LinearTRSwitch"); }
        }

        public bool UseSystemDirect
        {
            get { return CurrentGeneralOptionsModel.UseSystemDirect; }
            set { CurrentGeneralOptionsModel.UseSystemDirect = value; RaisePropertyChanged("UseSystemDirect"); }
        }

        public bool IsSuppressMicrophoneClick
        {
            get { return CurrentGeneralOptionsModel.IsSuppressMicrophoneClick; }
            set { CurrentGeneralOptionsModel.IsSuppressMicrophoneClick = value; RaisePropertyChanged("IsSuppressMicrophoneClick"); }
        }

        public bool IsDisableCanBusTerm
        {
            get { return CurrentGeneralOptionsModel.IsDisableCanBusTerm; }
            set { CurrentGeneralOptionsModel.IsDisableCanBusTerm = value; RaisePropertyChanged("IsDisableCanBusTerm"); }
        }

        // The model checks each range when a bound is set.
        public string EDACSMinimumLID
        {
            get { return CurrentGeneralOptionsModel.EDACSMinimumLID; }
            set { CurrentGeneralOptionsModel.EDACSMinimumLID = value; RaisePropertyChanged("EDACSMinimumLID"); }
        }

        public string EDACSMaximumLID
        {
            get { return CurrentGeneralOptionsModel.EDACSMaximumLID; }
            set { CurrentGeneralOptionsModel.EDACSMaximumLID = value; RaisePropertyChanged("EDACSMaximumLID"); }
        }

        public string EDACSIPMinimumLID
        {
            get { return CurrentGeneralOptionsModel.EDACSIPMinimumLID; }
            set { CurrentGeneralOptionsModel.EDACSIPMinimumLID = value; RaisePropertyChanged("EDACSIPMinimumLID"); }
        }

        public string EDACSIPMaximumLID
        {
            get { return CurrentGeneralOptionsModel.EDACSIPMaximumLID; }
            set { CurrentGeneralOptionsModel.EDACSIPMaximumLID = value; RaisePropertyChanged("EDACSIPMaximumLID"); }
        }

        public string ProjectP25MinimumLID
        {
            get { return CurrentGeneralOptionsModel.ProjectP25MinimumLID; }
            set { CurrentGeneralOptionsModel.ProjectP25MinimumLID = value; RaisePropertyChanged("ProjectP25MinimumLID"); }
        }

        public string ProjectP25MaximumLID
        {
            get { return CurrentGeneralOptionsModel.ProjectP25MaximumLID; }
            set { CurrentGeneralOptionsModel.ProjectP25MaximumLID = value; RaisePropertyChanged("ProjectP25MaximumLID"); }
        }

        /// <summary>
        /// The setter raises no notice itself; ValidateSC5FileName does it, checking against the
        /// personality view model held in PersonalityDistributor._currentPersViewModel.
        /// </summary>
        public string SC5FileName
        {
            get { return CurrentGeneralOptionsModel.SC5FileName; }
            set
            {
                CurrentGeneralOptionsModel.SC5FileName = value;
                ValidateSC5FileName(PersonalityDistributor._currentPersViewModel);
            }
        }

        public void btnClearFile()
        {
            // Clearing goes through the setter, and an empty name always passes validation, so any
            // earlier SC5 error is removed.
            SC5FileName = string.Empty;
        }

        /// <summary>
        /// While SC5 files are enabled in the preferences, a named SC5 file must exist.
        /// </summary>
        public void ValidateSC5FileName(PersonalityViewModel personality)
        {
            // The old error is removed first so that a corrected name clears it. A name that does
            // not exist, while SC5 files are enabled, gets a FileNotFound message formatted with
            // that name. An empty name, SC5 files disabled or a null personality or synopsis leave
            // no error.
            RemoveFieldDataError("SC5FileName");
            string file = CurrentGeneralOptionsModel.SC5FileName;
            if (personality != null && personality.perSynop != null && personality.perSynop.IsSC5FilesEnabledInPreferences
                && !string.IsNullOrEmpty(file) && !File.Exists(file))
            {
                SetFieldDataError("SC5FileName", string.Format(Translate.Translate("FileNotFound").ToString(), file));
            }
            if (_validationFlag)
                NotifyOfPropertyChange("SC5FileName");
            else
                RaisePropertyChanged("SC5FileName");
        }

        #endregion General

        #region Personality access

        /// <summary>
        /// Locking needs a licence in force to lock to; with none the lock is turned back off.
        /// Unlocking also turns off overrides and clears the ESN.
        /// </summary>
        public bool PersonalityLockOut
        {
            get { return CurrentGeneralOptionsModel.PersonalityLockOut; }
            set
            {
                // The warning appears before anything is stored, and only when locking.
                if (value)
                    RPMMessageBox.Show(Translate.Translate("PersonalityLockOutWarningMsg").ToString(), "Warning", MessageBoxButton.OK);
                CurrentGeneralOptionsModel.PersonalityLockOut = value;
                // The licence list is refreshed first, so locking sees the licences in force at
                // that moment.
                LockToLicense();
                if (value)
                {
                    if (_lockToLicenseList.Count > 0)
                    {
                        // The first licence is chosen by default, through the LockToLicenses
                        // setter, which copies its type, programming ID, ID and name into the
                        // model.
                        LockToLicenses = _lockToLicenseList[0];
                    }
                    else
                    {
                        RPMMessageBox.Show("No active licenses present in the PC to lock the personality.", "Radio Personality Manager 2", MessageBoxButton.OK);
                        // The model is reset directly. The notices below then make the checkbox
                        // show unlocked, although the confirmation warning was already shown.
                        CurrentGeneralOptionsModel.PersonalityLockOut = false;
                    }
                }
                else
                {
                    // The empty ESN goes through the ESN setter. An empty ESN never counts as bad,
                    // so ValidateESNFields clears both the ESN and the WANESN errors.
                    CurrentGeneralOptionsModel.AllowOverrides = false;
                    ESN = "";
                }
                RaisePropertyChanged("PersonalityLockOut");
                RaisePropertyChanged("P25WANLockout");
                RaisePropertyChanged("LockToLicenses");
                RaisePropertyChanged("AllowOverrides");
                RaisePropertyChanged("ESN");
            }
        }

        public bool AllowOverrides
        {
            get { return CurrentGeneralOptionsModel.AllowOverrides; }
            set { CurrentGeneralOptionsModel.AllowOverrides = value; RaisePropertyChanged("AllowOverrides"); }
        }

        /// <summary>Names of the licences in force that a personality can be locked to.</summary>
        public ObservableCollection<string> LockToLicenseList
        {
            get { return _lockToLicenseList; }
        }

        /// <summary>
        /// The chosen licence's type (PC 0, Master 1, Distribution 2), programming ID and ID are
        /// stored with the personality; a name not in the list clears them.
        /// </summary>
        public string LockToLicenses
        {
            get { return CurrentGeneralOptionsModel.LockToLicense; }
            set
            {
                CurrentGeneralOptionsModel.LockToLicense = value;
                // Worked example: with names ["A", "B"], the value "B" gives index 1 and so
                // _licensesList[1]; a null value or a name not in the list gives -1 and takes the
                // clearing branch.
                int index = value == null ? -1 : _lockToLicenseList.IndexOf(value);
                if (index >= 0)
                {
                    IAacLicense license = _licensesList[index];
                    // "Master" maps to 1. A type string outside the three leaves LicenseType at
                    // its old value, while the other licence fields are still overwritten.
                    int type = Array.IndexOf(new[] { "PC", "Master", "Distribution" }, license.Type);
                    if (type >= 0)
                        CurrentGeneralOptionsModel.LicenseType = type;
                    CurrentGeneralOptionsModel.LicenseProgId = license.ProgrammingId;
                    CurrentGeneralOptionsModel.LicenseId = license.Id;
                    CurrentGeneralOptionsModel.LicenseName = license.Name;
                }
                else
                {
                    CurrentGeneralOptionsModel.LicenseName = null;
                    CurrentGeneralOptionsModel.LicenseType = -1;
                    CurrentGeneralOptionsModel.LicenseProgId = null;
                    CurrentGeneralOptionsModel.LicenseId = null;
                }
                RaisePropertyChanged("LockToLicenses");
            }
        }

        public string ESN
        {
            get { return CurrentGeneralOptionsModel.ESN; }
            // ESN raises no notice itself; ValidateESNFields raises both ESN and WANESN after it
            // rechecks them.
            set { CurrentGeneralOptionsModel.ESN = value; ValidateESNFields(); }
        }

        public bool P25WANLockout
        {
            get { return CurrentGeneralOptionsModel.P25WANLockout; }
            set
            {
                // Whether the WANESN error shows depends on this flag, so the ESN fields are
                // rechecked after each change.
                CurrentGeneralOptionsModel.P25WANLockout = value;
                ValidateESNFields();
                RaisePropertyChanged("P25WANLockout");
                RaisePropertyChanged("PersonalityLockOut");
            }
        }

        /// <summary>The same ESN as ESN, checked against the WAN lock-out.</summary>
        public string WANESN
        {
            get { return CurrentGeneralOptionsModel.WANESN; }
            set { CurrentGeneralOptionsModel.WANESN = value; ValidateESNFields(); }
        }

        /// <summary>
        /// The personality's P25 networks licensed on this PC, each ticked when it is in the
        /// locked list.
        /// </summary>
        public ObservableCollection<P25WANLockoutItem> WANList
        {
            get
            {
                // A new collection of new items is built on every read, so ticking an item changes
                // only that instance. The lasting state is the model's LockedWANs, which
                // AddToListOfLockedWANs and RemoveFromListOfLockedWANs update.
                var list = new ObservableCollection<P25WANLockoutItem>();
                ObservableCollection<ChildDataElementModel> networks = CurrentPersonalityModel == null ? null : CurrentPersonalityModel.GetNetworks();
                if (networks == null)
                    return list;
                foreach (P25NetworkModel network in networks.OfType<P25NetworkModel>())
                {
                    // Networks without a WACN are skipped, and of the rest only those licensed on
                    // this machine are listed.
                    if (string.IsNullOrEmpty(network.WacnHexBase))
                        continue;
                    var item = new P25WANLockoutItem(network.Name, network.WacnHexBase, CurrentGeneralOptionsModel.LockedWANs.Contains(network.Name));
                    if (item.IsLicensedOnThisMachine)
                        list.Add(item);
                }
                return list;
            }
        }

        /// <summary>
        /// A null item is ignored. Otherwise the item is ticked for the view and its name is added
        /// to the model's locked list.
        /// </summary>
        public void AddToListOfLockedWANs(P25WANLockoutItem network)
        {
            if (network == null)
                return;
            network.IsSelectedForLockout = true;
            CurrentGeneralOptionsModel.AddWANToLockedList(network.P25WANName);
        }

        public void RemoveFromListOfLockedWANs(P25WANLockoutItem network)
        {
            if (network == null)
                return;
            network.IsSelectedForLockout = false;
            CurrentGeneralOptionsModel.RemoveWANFromLockedList(network.P25WANName);
        }

        /// <summary>
        /// A locked personality needs a 12 character ESN starting with A4 ("Virtual Radio" also
        /// passes), for either lock-out.
        /// </summary>
        private void ValidateESNFields()
        {
            string esn = CurrentGeneralOptionsModel.ESN;
            // Worked examples: "A40123456789" and "a40123456789" pass (12 characters, A4 after
            // upper-casing). "A4123" fails on length and "B40123456789" fails on prefix. Empty
            // passes, and only the exact "Virtual Radio" passes as text. Both errors are judged
            // from the model's ESN, not from WANESN.
            bool bad = !string.IsNullOrEmpty(esn) && esn != "Virtual Radio" && (esn.Length != 12 || !esn.ToUpper().StartsWith("A4"));
            RemoveFieldDataError("ESN");
            RemoveFieldDataError("WANESN");
            // A bad ESN is reported only on the field whose lock-out is switched on; with both
            // lock-outs off, no error shows.
            if (bad && CurrentGeneralOptionsModel.PersonalityLockOut)
                SetFieldDataError("ESN", Translate.Translate("ESNErrMsg").ToString());
            if (bad && CurrentGeneralOptionsModel.P25WANLockout)
                SetFieldDataError("WANESN", Translate.Translate("ESNErrMsg").ToString());
            RaisePropertyChanged("ESN");
            RaisePropertyChanged("WANESN");
        }

        /// <summary>Rebuilds the licence names from the licences now in force.</summary>
        private void LockToLicense()
        {
            // Each call asks a new licence manager for the write-only licences. The name
            // collection is cleared and refilled in place because the view binds to this same
            // instance through LockToLicenseList.
            _licensesList = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager().GetWriteOnlyLicenses().ToList();
            _lockToLicenseList.Clear();
            foreach (IAacLicense license in _licensesList)
                _lockToLicenseList.Add(license.Name);
        }

        private void LicensesChanged(object sender, EventArgs e)
        {
            LockToLicense();
            // WANList lists only networks licensed on this machine, so the view re-reads it when
            // the licences change.
            RaisePropertyChanged("WANList");
        }

        #endregion Personality access

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// The handler is removed and the aggregator unsubscribed inside a try, so
        /// base.Dispose(true) runs even if either step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    AACUtility.Instance.LicensesChanged -= LicensesChanged;
                    this._eventAggregator.Unsubscribe(this);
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
