/*
 * Wraps one license (PC, master or distribution) for a WPF admin screen. It holds two ILicense
 * objects: licenseOriginal, the state last read from or written to the dongle, and license, a
 * working clone that every setter edits. HasChanges compares the two, and Cancel, ApplyWrite,
 * UpdateLicense and UpdateLicenseFromOriginal re-clone one from the other. From the working
 * license it builds a view model for each WACN/System ID pair and each security key, and it
 * registers dongle-owned access policies in the shared policies collection. It listens to the
 * shared licenses and policies collections so that master-dependent states such as
 * IsCompatibleMasterAvailable are re-raised when dongles come and go.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using AACComponent;
using LicenseManager = AACComponent.LicenseManager;

namespace AACAdmin.ViewModels
{
    public sealed class LicenseViewModel : ViewModel, IDisposable
    {
        #region Constants

        /// <summary>
        /// Upper bound on distinct Custom and Dongle access policies per distribution dongle.
        /// WacnSystemIdCustomPolicyCount shows the count against it and sets an error when the
        /// count goes above it.
        /// </summary>
        private const int MaxCustomAndDonglePolicies = 20;
        /// <summary>
        /// Used only as the maximum shown in NotesCharactersRemaining.
        /// </summary>
        private const int MaxNotesLength = 300;
        /// <summary>
        /// Bounds of a new security key value, used in the validation error text. The value setters
        /// compare against the literals 0x0001 and 0xFFFF, which equal these.
        /// </summary>
        private const ushort MaxSecurityKeyValue = 0xFFFF;
        private const ushort MinSecurityKeyValue = 0x0001;

        #endregion Constants

        #region Fields

        bool disposed;
        /// <summary>
        /// Set by CopySecurityKeysFrom. While true, CanWrite skips the distribution-dongle
        /// requirement for a compatible master or an editable network.
        /// </summary>
        bool isCopyingSecurityKeys;
        Dispatcher dispatcher;
        /// <summary>
        /// Rebuilt by DetermineApplicablePolicies from the shared policies collection.
        /// </summary>
        IList<AccessPolicyViewModel> _applicablePolicies = new List<AccessPolicyViewModel>();
        /// <summary>
        /// Baseline copy: the state last read from or written to the dongle. HasChanges compares
        /// the working copy against it, and Cancel clones it back.
        /// </summary>
        ILicense licenseOriginal;
        /// <summary>
        /// Working copy that all setters edit. It is always a clone, so edits never touch
        /// licenseOriginal until a write succeeds.
        /// </summary>
        ILicense license;
        ObservableCollection<WacnSystemIdViewModel> _wacnSystemIdPolicies = new ObservableCollection<WacnSystemIdViewModel>();
        WacnSystemIdViewModel _selectedWacnSystemIdPair;
        ObservableCollection<LicenseViewModel> licenses;
        /// <summary>
        /// Shared with other license view models. This class adds its own dongle policies to it and
        /// removes them again by license Id when rebuilding.
        /// </summary>
        SuspendableObservableCollection<AccessPolicyViewModel> policies;
        SecurityKeyViewModel _selectedSecurityKey;
        ObservableCollection<SecurityKeyViewModel> securityKeys = new ObservableCollection<SecurityKeyViewModel>();
        string _newSecurityKeyName;
        string _newSecurityKeyValue;
        string _newSecurityKeyReenterValue;
        /// <summary>
        /// Number from the last new-key entry that passed the range and match checks.
        /// OnSecurityKeyAdd encrypts this value, not the text fields.
        /// </summary>
        long _newSecurityKeyValueLong;
        ICommand _securityKeyAddCommand;
        ICommand _securityKeyRemoveCommand;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised through Refresh. The handler does the actual refresh; this class only signals it.
        /// </summary>
        internal event EventHandler RequestRefreshLicense;
        /// <summary>
        /// Raised through ReloadViewModelFromLicense, for example after EraseSecurityKeys has
        /// written to the dongle.
        /// </summary>
        internal event EventHandler RequestReloadLicense;

        /// <summary>
        /// Raised from licenses_CollectionChanged only for single-item Remove and Add actions.
        /// </summary>
        public event EventHandler<LicenseEventArgs> LicensesCollectionLicenseRemoved;
        public event EventHandler<LicenseEventArgs> LicensesCollectionLicenseAdded;

        /// <summary>
        /// Raised each time a pair view model reports a change to its AccessPolicy property.
        /// </summary>
        public event EventHandler SelectedAccessPolicyChanged;

        #endregion Events
        
        #region Constructors

        /// <summary>
        /// Keeps the passed license as the baseline and edits a clone, so HasChanges has two
        /// objects to compare. It subscribes to both shared collections; only Dispose(true)
        /// detaches these handlers. Building the pair list can add this dongle's policies to the
        /// shared collection, which then raises one notification when its notifications resume.
        /// </summary>
        internal LicenseViewModel(Dispatcher dispatcher, ILicense license, ObservableCollection<LicenseViewModel> licenses,
            SuspendableObservableCollection<AccessPolicyViewModel> policies)
        {
            this.dispatcher = dispatcher;
            licenseOriginal = license;
            // Cloning here is what separates edits from the baseline. Without it, both fields
            // would point at one object and HasChanges could only see pair changes.
            this.license = ((ICloneable)license).Clone() as ILicense;
            this.licenses = licenses;
            this.licenses.CollectionChanged += licenses_CollectionChanged;
            this.policies = policies;
            this.policies.CollectionChanged += policies_CollectionChanged;

            UpdateWacnSystemIdListFromLicense();
            UpdateSecurityKeysFromLicense();
        }

        /// <summary>
        /// The finalizer path only marks the instance as disposed. Event handlers are detached only
        /// on the explicit Dispose path.
        /// </summary>
        ~LicenseViewModel()
        {
            Dispose(false);
        }

        #endregion Constructors
        
        #region Properties

        /// <summary>
        /// The shared policies this license may be assigned to, as chosen by
        /// DetermineApplicablePoliciesFilter. The setter raises a change so bound lists refresh.
        /// </summary>
        internal IList<AccessPolicyViewModel> ApplicablePolicies
        {
            get { return _applicablePolicies; }
            private set
            {
                _applicablePolicies = value;
                RaisePropertyChanged("ApplicablePolicies");
            }
        }
        /// <summary>
        /// Run after a write. The working copy becomes the new baseline, and a fresh clone of it
        /// becomes the working copy, so HasChanges drops to false. The pair and key view models are
        /// rebuilt from the new clone.
        /// </summary>
        internal void ApplyWrite()
        {
            licenseOriginal = ((ICloneable)license).Clone() as ILicense;
            license = ((ICloneable)license).Clone() as ILicense;
            UpdateWacnSystemIdListFromLicense();
            UpdateSecurityKeysFromLicense();
        }
        public bool AreSecurityKeysPasswordsSet
        {
            get { return license.AreSecurityKeysPasswordsSet; }
        }
        /// <summary>
        /// Returns the license's own result. It raises the authentication-dependent properties and
        /// refreshes error and change visibility only when the license now reports itself
        /// authenticated, so a failed attempt raises nothing.
        /// </summary>
        internal bool Authenticate(string password)
        {
            bool result = license.Authenticate(password);
            if (license.IsAuthenticated)
            {
                RaisePropertyChanged("IsAuthenticated");
                RaisePropertyChanged("PasswordState");
                RaisePropertyChanged("PasswordStatus");
                UpdateRevealErrorsAndChanges();
            }

            return result;
        }
        /// <summary>
        /// Always authenticates against the working license in admin mode (the true argument). Only
        /// a success raises the admin-authenticated property.
        /// </summary>
        internal bool AuthenticateSecurityKeys(string password)
        {
            bool result = license.AuthenticateSecurityKeys(password, true);
            if (result)
            {
                RaisePropertyChanged("IsSecurityKeyAdminAuthenticated");
            }

            return result;
        }
        /// <summary>
        /// Applies the dongle's current dynamic state to both copies alike, so the refresh itself
        /// never shows up as a pending change. Returns false for licenses without a dongle, or when
        /// the read returns null.
        /// </summary>
        internal bool RefreshStateFromDongle()
        {
            bool result = false;

            if (HasDongle)
            {
                // Reads current settings from the dongle
                ILicense dongle = LicenseManager.ReadLicenseInfo(Id, license.LicenseType, false);

                if (dongle != null)
                {
                    license.CopyDynamicSettingsStateFrom(dongle, false);
                    licenseOriginal.CopyDynamicSettingsStateFrom(dongle, false);

                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Affects only licenseOriginal, the copy that Cancel, UpdateLicenseFromOriginal and both
        /// Save*Changes methods clone from.
        /// </summary>
        internal void SetOriginalLicenseAuthenticate(string password)
        {
            licenseOriginal.Authenticate(password);
        }
        /// <summary>
        /// Like SetOriginalLicenseAuthenticate, this affects only the baseline copy, using the
        /// caller's admin or user choice.
        /// </summary>
        internal void SetOriginalLicenseAuthenticateSecurityKeys(string password, bool isAdmin)
        {
            licenseOriginal.AuthenticateSecurityKeys(password, isAdmin);
        }
        internal bool DoPasswordsMatch(string password)
        {
            return license.DoPasswordsMatch(password);
        }
        internal Dispatcher Dispatcher
        {
            get { return dispatcher; }
        }
        /// <summary>
        /// Inherits the gating in HasChanges, so it is false whenever CanRevealErrorsAndChanges
        /// hides the edits.
        /// </summary>
        internal bool CanCancel
        {
            get { return HasChanges; }
        }
        /// <summary>
        /// A copy source must be an intact, valid distribution dongle with no pending edits or
        /// errors. It must also be unlocked and not demo-expired, and a compatible master must be
        /// present. Example: a clean distribution dongle with no master connected returns false.
        /// </summary>
        internal bool CanCopy
        {
            get
            {
                bool canCopy = HasDongle && IsDistribution &&
                               (!IsDongleCorrupted && IsLicenseValid && !HasChanges && !HasErrors);

                if (canCopy)
                {
                    if (IsLocked || IsDemoExpired)
                    {
                        canCopy = false;
                    }
                    else if (IsDistribution)
                    {
                        canCopy = IsCompatibleMasterAvailable;
                    }
                }

                return canCopy;
            }
        }
        /// <summary>
        /// Discards edits by re-cloning the baseline and rebuilding the pair and key view models.
        /// It then clears the invalid text values and errors held by the base class, so fields such
        /// as LoadCodeLimit show the license value again instead of rejected text.
        /// </summary>
        internal void Cancel()
        {
            license = ((ICloneable)licenseOriginal).Clone() as ILicense;
            UpdateWacnSystemIdListFromLicense();
            UpdateSecurityKeysFromLicense();
            ClearInvalidValues();
            ClearErrors();
            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
        }
        /// <summary>
        /// Validity, an unexpired demo, an unlocked dongle and password protection are needed. A
        /// distribution dongle whose custom expiration has passed can also proceed only while a
        /// compatible master is available.
        /// </summary>
        internal bool CanProceedWithAuthenticate
        {
            get
            {
                // User should be able to authenticate a dongle to access advanced/restricted functionality on non-dist PC v3 and later dongles
                bool canProceed = IsLicenseValid && !IsDemoExpired && !IsLocked &&
                                  IsPasswordProtected;

                if (canProceed && IsDistribution)
                {
                    if (IsCustomExpirationExpired)
                    {
                        canProceed = IsCompatibleMasterAvailable;
                    }
                }

                return canProceed;
            }
        }
        /// <summary>
        /// Same gate as CanProceedWithAuthenticate, plus IsAuthenticated. For a distribution
        /// dongle, IsAuthenticated is also true when a compatible master is available.
        /// </summary>
        internal bool CanProceedWithConfigurePassword
        {
            get
            {
                // User should be able to configure a dongle's password if the user already has authenticated
                bool canProceed = IsLicenseValid && !IsDemoExpired && !IsLocked &&
                                  IsPasswordProtected && IsAuthenticated;

                if (canProceed && IsDistribution)
                {
                    if (IsCustomExpirationExpired)
                    {
                        canProceed = IsCompatibleMasterAvailable;
                    }
                }

                return canProceed;
            }
        }
        /// <summary>
        /// Install is offered only while the license is not valid.
        /// </summary>
        internal bool CanProceedWithInstall
        {
            get { return !IsLicenseValid; }
        }
        /// <summary>
        /// For distribution dongles a compatible master is always required. A locked one needs only
        /// that master, while an unlocked one must also not already be password protected. Other
        /// licenses must be both unlocked and unprotected.
        /// </summary>
        internal bool CanProceedWithSetPassword
        {
            get
            {
                bool canProceed = IsLicenseValid &&
                                  !IsDemoExpired;

                if (canProceed)
                {
                    if (IsDistribution)
                    {
                        if (IsLocked)
                        {
                            canProceed = IsCompatibleMasterAvailable;
                        }
                        else
                        {
                            canProceed = !IsPasswordProtected && IsCompatibleMasterAvailable;
                        }
                    }
                    else
                    {
                        canProceed = !IsLocked && !IsPasswordProtected;
                    }
                }

                return canProceed;
            }
        }
        /// <summary>
        /// Checks run in order: basic state, then the master requirement for a distribution dongle
        /// past its custom expiration, then authentication if protected. Example: an unlocked,
        /// protected master that has not been authenticated returns false.
        /// </summary>
        internal bool CanProceedWithWrite
        {
            get
            {
                bool canProceed = IsLicenseValid && !IsDemoExpired && !IsLocked;

                if (canProceed && IsDistribution)
                {
                    if (IsCustomExpirationExpired)
                    {
                        canProceed = IsCompatibleMasterAvailable;
                    }
                }

                if (canProceed && IsPasswordProtected)
                {
                    canProceed = IsAuthenticated;
                }

                return canProceed;
            }
        }
        /// <summary>
        /// Masters and PC licenses never select policies. Only distribution dongles that pass
        /// IsEditable do.
        /// </summary>
        public bool CanSelectPolicies
        {
            get
            {
                return IsDistribution && IsEditable;
            }
        }
        /// <summary>
        /// Gate for HasChanges, HasErrors and HasAccessPolicyAssignmentWithChanges. While it is
        /// false they all report false, which hides edits on locked, demo-expired or
        /// unauthenticated dongles. Unlike the CanProceed checks, it does not require a valid
        /// license.
        /// </summary>
        internal bool CanRevealErrorsAndChanges
        {
            get
            {
                bool canReveal = !IsLocked && !IsDemoExpired;

                if (canReveal)
                {
                    if (IsDistribution && IsCustomExpirationExpired)
                    {
                        canReveal = IsCompatibleMasterAvailable;
                    }

                    if (canReveal && IsPasswordProtected)
                    {
                        canReveal = IsAuthenticated;
                    }
                }

                return canReveal;
            }
        }
        /// <summary>
        /// PC licenses need only validity. Masters must be unlocked and, if protected,
        /// authenticated. Distribution dongles add one more rule: past their custom expiration they
        /// need a compatible master before the authentication check.
        /// </summary>
        public bool CanViewNotes
        {
            get
            {
                bool canView = license.IsValid;

                if (canView)
                {
                    if (IsMaster)
                    {
                        if (IsLocked)
                        {
                            canView = false;
                        }
                        else if (IsPasswordProtected)
                        {
                            canView = IsAuthenticated;
                        }
                    }
                    else if (IsDistribution)
                    {
                        if (IsLocked)
                        {
                            canView = false;
                        }
                        else if (IsCustomExpirationExpired)
                        {
                            canView = IsCompatibleMasterAvailable;
                        }

                        if (canView && IsPasswordProtected)
                        {
                            canView = IsAuthenticated;
                        }
                    }
                }
                return canView;
            }
        }
        /// <summary>
        /// Needs a valid, intact, supported license with pending changes and no errors. A
        /// distribution dongle also needs a compatible master or at least one editable network
        /// entry, unless security keys are being copied onto it.
        /// </summary>
        public bool CanWrite()
        {
            bool canWrite = IsLicenseValid && !IsDongleCorrupted && !IsUnsupported && HasChanges && !HasErrors;

            if (canWrite && IsDistribution && !IsCopyingSecurityKeys)
            {
                if (IsCompatibleMasterAvailable || IsEditableP25NetworkPresent)
                {
                    canWrite = true;
                }
                else
                {
                    canWrite = false;
                }
            }
            return canWrite;
        }
        /// <summary>
        /// Copies another dongle's settings by round-tripping them through XML in memory: dynamic
        /// settings first, then the full settings. This license's security keys are saved before
        /// the second read and restored unless copySecurityKeys is set. The result then becomes the
        /// new baseline, so HasChanges compares against the copied state.
        /// </summary>
        internal void CopySettingsFrom(ILicense otherDongle, bool passwordProtected = false, string password = null, bool copySecurityKeys = false)
        {
            byte[] stateData = null;
            // Each serialization pass gets its own stream. A new one is created before the second
            // pass so the two byte arrays hold separate documents.
            MemoryStream ms = new MemoryStream();
            using (XmlTextWriter tw = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
            {
                otherDongle.WriteDynamicDongleSettings(tw);
                tw.Flush();
                // The buffer is taken after Flush so that all XML written by the source is in
                // stateData.
                stateData = ms.ToArray();
            }

            // Load dynamic settings first so WriteSettings has most current version data
            using (XmlTextReader tr = new XmlTextReader(new MemoryStream(stateData)))
            {
                License.ReadDynamicDongleSettings(tr);
            }

            ms = new MemoryStream();

            using (XmlTextWriter tw = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
            {
                otherDongle.WriteDongleSettings(tw);
                tw.Flush();
                stateData = ms.ToArray();
            }

            // A separate list is taken so that this license's keys survive whatever
            // ReadDongleSettings does to license.SecurityKeys. It stays null if the license had no
            // key list.
            List<ISecurityKey> thisSecurityKeys = null;
            if (license.SecurityKeys != null)
            {
                thisSecurityKeys = new List<ISecurityKey>(license.SecurityKeys);
            }

            using (XmlTextReader tr = new XmlTextReader(new MemoryStream(stateData)))
            {
                License.ReadDongleSettings(tr);
            }

            if (!copySecurityKeys)
            {
                license.SecurityKeys = thisSecurityKeys;
            }
            // The caller's password choice overrides whatever flag was copied. A password is
            // assigned only when protection is requested.
            license.IsPasswordProtected = passwordProtected;

            if (passwordProtected)
            {
                license.Password = password;
            }

            // A target that does not support custom expiration cannot keep an enabled expiration
            // copied from the source, so the feature is switched off and the date cleared.
            if (!license.SupportsCustomExpiration)
            {
                if (otherDongle.IsCustomExpirationEnabled)
                {
                    license.IsCustomExpirationEnabled = false;
                    license.CustomExpiration = null;
                }
            }

            // Cloning after the copy makes the copied state the baseline, so the copy itself is
            // not reported as a change.
            licenseOriginal = ((ICloneable)license).Clone() as ILicense;
        }
        /// <summary>
        /// Replaces this license's keys with the source's keys and sets both key passwords. Unlike
        /// CopySettingsFrom it leaves licenseOriginal alone, so the copy shows as a pending change.
        /// Setting isCopyingSecurityKeys lets CanWrite accept a distribution target that has no
        /// master. license.SecurityKeys must be non-null for the Clear call.
        /// </summary>
        internal void CopySecurityKeysFrom(ILicense sourceDongle, string admin, string user)
        {
            license.SecurityKeysAdminPassword = admin;
            license.SecurityKeysUserPassword = user;
            license.SecurityKeys.Clear();
            foreach (var key in sourceDongle.SecurityKeys)
            {
                license.SecurityKeys.Add(key);
            }
            RaisePropertyChanged("AreSecurityKeysPasswordsSet");
            RaisePropertyChanged("HasSecurityKeys");
            RaisePropertyChanged("HasChanges");
            isCopyingSecurityKeys = true;
        }
        /// <summary>
        /// Hands the source dongle to the working license so it can take the source's security-key
        /// password hashes.
        /// </summary>
        void SetSecurityKeysPasswordHashes(ILicense sourceDongle)
        {
            license.SetSecurityKeysPasswordHashes(sourceDongle);
        }
        /// <summary>
        /// Every pair view model is created here so that this class hears its property changes and
        /// message box requests. UpdateWacnSystemIdListFromLicense disposes these view models
        /// before rebuilding.
        /// </summary>
        private WacnSystemIdViewModel CreateWacnSystemIdViewModel(IWacnSystemIdPair pair, AccessPolicyViewModel apViewModel, bool interop)
        {
            var result = new WacnSystemIdViewModel(pair, this, apViewModel, interop);
            result.PropertyChanged += WacnSystemIdViewModel_PropertyChanged;
            result.RequestShowMessageBox += WacnSystemIdViewModel_RequestShowMessageBox;
            return result;
        }
        /// <summary>
        /// The setter is ignored unless custom expiration is enabled, so a date picked while
        /// disabled is dropped. The IsCustomExpirationEnabled setter calls SetCustomExpiration
        /// directly when it needs to clear the date.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get
            {
                return license.CustomExpiration;
            }
            set
            {
                if (license.IsCustomExpirationEnabled)
                {
                    SetCustomExpiration(value);
                }
            }
        }
        /// <summary>
        /// Stores the date without the enabled check and raises every property derived from it,
        /// including the status text, the two-week warning and the expired flag.
        /// </summary>
        private void SetCustomExpiration(DateTime? newDate)
        {
            license.CustomExpiration = newDate;
            RaisePropertyChanged("CustomExpiration");
            RaisePropertyChanged("CustomExpirationStatus");
            RaisePropertyChanged("IsTwoWeeksToCustomExpiration");
            RaisePropertyChanged("IsCustomExpirationExpired");
            RaisePropertyChanged("HasChanges");
        }
        /// <summary>
        /// Latest date the picker allows. For a demo license that has a demo expiration it is that
        /// date; otherwise it is midnight today plus four years. Example: any time of day today
        /// gives midnight on the same month and day four years on.
        /// </summary>
        public DateTime CustomExpirationEndDate
        {
            get
            {
                DateTime now = DateTime.Now;
                return this.license.IsDemo && this.license.DemoExpiration.HasValue ? this.license.DemoExpiration.Value : new DateTime(now.Year, now.Month, now.Day).AddYears(4);
            }
        }
        /// <summary>
        /// Earliest date the picker allows: midnight yesterday, or a stored expiration if that is
        /// earlier. This keeps an existing past date inside the picker's range.
        /// </summary>
        public DateTime CustomExpirationStartDate
        {
            get
            {
                DateTime now = DateTime.Now.AddDays(-1);
                var currentDate = new DateTime(now.Year, now.Month, now.Day);
                if (license.CustomExpiration.HasValue && license.CustomExpiration.Value < currentDate)
                {
                    currentDate = license.CustomExpiration.Value;
                }
                return currentDate;
            }
        }
        /// <summary>
        /// True when the expiration falls within 14 days from now, including dates already past. No
        /// expiration gives false.
        /// </summary>
        public bool IsTwoWeeksToCustomExpiration
        {
            get
            {
                bool result = false;
                if (CustomExpiration.HasValue)
                {
                    if (CustomExpiration.Value <= DateTime.Now.AddDays(14))
                    {
                        result = true;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// 16 is the key limit, also used in OnCanSecurityKeyAdd and SecurityKeysCountMessage. This
        /// check counts the view model list, which UpdateSecurityKeysFromLicense fills from the
        /// license's list.
        /// </summary>
        public bool IsSecurityKeyAddAllowed
        {
            get { return IsMaster && SecurityKeys.Count < 16; }
        }
        public bool IsSecurityKeysAdminAuthenticated
        {
            get
            {
                return license.IsSecurityKeysAdminAuthenticated;
            }
        }
        /// <summary>
        /// Counts the view model list, not license.SecurityKeys, so it reflects the last rebuild or
        /// add/remove.
        /// </summary>
        public bool HasSecurityKeys
        {
            get { return securityKeys.Count() > 0; }
        }
        /// <summary>
        /// The date picker is enabled only when SupportsCustomExpiration holds (an editable
        /// distribution dongle whose license supports it) and the feature is switched on.
        /// </summary>
        public bool CustomExpirationSelectionEnabled
        {
            get
            {
                return SupportsCustomExpiration && license.IsCustomExpirationEnabled;
            }
        }
        /// <summary>
        /// A dead battery takes priority and shows not applicable. Demo licenses then show expired
        /// or their expiry date, and everything else shows none. An unexpired demo license must
        /// have DemoExpiration set, because its value is read directly.
        /// </summary>
        public string DemoStatus
        {
            get
            {
                string result = StringsResource.res_None;
                if ((IsDongleBatteryDead.HasValue) && (IsDongleBatteryDead.Value))
                {
                    result = StringsResource.res_NotApplicable;
                }
                else if (license.IsDemo)
                {
                    if (IsDemoExpired)
                    {
                        result = StringsResource.res_Expired;
                    }
                    else
                    {
                        result = license.DemoExpiration.Value.ToShortDateString();
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Looks only at the demo date, on any license type. It is true for dates within 14 days or
        /// already past.
        /// </summary>
        public bool IsTwoWeeksToDemoExpiration
        {
            get
            {
                bool result = false;
                if (license.DemoExpiration.HasValue)
                {
                    if (license.DemoExpiration.Value <= DateTime.Now.AddDays(14))
                    {
                        result = true;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Masters and dongles with a dead battery show not applicable. With custom expiration
        /// enabled, the text is expired or the expiry date; otherwise it is none.
        /// </summary>
        public string CustomExpirationStatus
        {
            get
            {
                string result = StringsResource.res_None;
                if (IsMaster)
                {
                    result = StringsResource.res_NotApplicable;
                }
                else if ((IsDongleBatteryDead.HasValue) && (IsDongleBatteryDead.Value))
                {
                    result = StringsResource.res_NotApplicable;
                }
                else if (IsCustomExpirationEnabled)
                {
                    if (IsCustomExpirationExpired)
                    {
                        result = StringsResource.res_Expired;
                    }
                    else
                    {
                        result = CustomExpiration.Value.ToShortDateString();
                    }
                }

                return result;
            }
        }

        #endregion Properties

        #region Private Methods
        /// <summary>
        /// Assigning through the property setter raises ApplicablePolicies for bound lists.
        /// </summary>
        private void DetermineApplicablePolicies()
        {
            ApplicablePolicies = policies.Where(DetermineApplicablePoliciesFilter).ToList();
        }
        /// <summary>
        /// PC and master licenses see only Unrestricted policies. A distribution dongle sees its
        /// own policies, matched by reference to the working license, plus ReadOnly, Interop and
        /// Custom ones. Unrestricted policies and other dongles' Dongle policies are excluded. A
        /// license of type None sees nothing.
        /// </summary>
        private bool DetermineApplicablePoliciesFilter(AccessPolicyViewModel viewModel)
        {
            bool applicable = false;
            if (license.LicenseType == LicenseType.PC || IsMaster)
            {
                applicable = viewModel.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted;
            }
            else if (IsDistribution)
            {
                if (viewModel.License == License)
                {
                    applicable = true;
                }
                else if ((viewModel.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly || viewModel.AccessPolicySource == AccessPolicyViewModelSource.Interop ||
                    viewModel.AccessPolicySource == AccessPolicyViewModelSource.Custom))
                {
                    applicable = true;
                }
            }
            return applicable;
        }
        #endregion Private Methods

        #region Public Methods
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Only the explicit path detaches from
        /// the two shared collections; the finalizer path cannot rely on them.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (policies != null)
                    {
                        policies.CollectionChanged -= policies_CollectionChanged;
                    }
                    if (licenses != null)
                    {
                        licenses.CollectionChanged -= licenses_CollectionChanged;
                    }
                }
            }
        }
        /// <summary>
        /// Clears the keys in the view list and the license, then writes all settings to the dongle
        /// at once. ApplyWrite and the reload request run whatever the write result is; that result
        /// is returned to the caller.
        /// </summary>
        internal bool EraseSecurityKeys()
        {
            securityKeys.Clear();
            License.EraseSecurityKeys();
            bool result = LicenseManager.WriteAllDongleSettingsFor(License);
            ApplyWrite();
            ReloadViewModelFromLicense();

            return result;
        }
        /// <summary>
        /// Evaluated lazily, so it reflects the pair list at enumeration time. It yields one policy
        /// per pair, so a policy shared by several changed pairs appears more than once.
        /// </summary>
        internal IEnumerable<AccessPolicyViewModel> GetAccessPolicyAssignmentsWithChanges()
        {
            return _wacnSystemIdPolicies.Where(x => x.AccessPolicy.HasChangesInPolicy)
                .Select(x => x.AccessPolicy.Policy);
        }
        /// <summary>
        /// Returns the pairs whose policy in the working license equals the given view model's
        /// policy and whose name matches exactly, using a case-sensitive current-culture
        /// comparison.
        /// </summary>
        internal IList<IWacnSystemIdPair> GetCurrentP25NetworksAssignedTo(AccessPolicyViewModel viewModel)
        {
            return license.AccessPolicyAssignments.Where(x => String.Compare(x.Value.Name, viewModel.Name, StringComparison.CurrentCulture) == 0 &&
                x.Value.Equals(viewModel.Policy)).Select(x => x.Key).ToList();
        }
        /// <summary>
        /// Hidden behind CanRevealErrorsAndChanges. Otherwise it is true as soon as one pair
        /// reports in-policy changes.
        /// </summary>
        public bool HasAccessPolicyAssignmentWithChanges
        {
            get
            {
                bool result = false;

                if (CanRevealErrorsAndChanges)
                {
                    result = _wacnSystemIdPolicies.FirstOrDefault(x => x.HasChangesInPolicy) != null;
                }

                return result;
            }
        }
        /// <summary>
        /// Edits are hidden while CanRevealErrorsAndChanges is false. Otherwise a change is either
        /// a difference between the two license copies under ILicense.Equals or a pair view model
        /// reporting changes.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                bool result = false;

                if (CanRevealErrorsAndChanges)
                {
                    result = !licenseOriginal.Equals(license) || HasWacnSystemIdPairChanges;
                }

                return result;
            }
        }
        internal bool HasChangesComparedToOriginalPolicy(WacnSystemIdViewModel viewModel)
        {
            return HasChangesComparedToOriginalPolicy(viewModel.Pair, viewModel.PendingPolicy);
        }
        /// <summary>
        /// Compares against the assignment stored in the baseline copy. A policy counts as changed
        /// if Equals fails or if the names differ under a current-culture comparison. The pair must
        /// be present among the baseline's assignments.
        /// </summary>
        internal bool HasChangesComparedToOriginalPolicy(IWacnSystemIdPair pair, IAccessPolicy policy)
        {
            return !licenseOriginal.AccessPolicyAssignments[pair].Equals(policy) ||
                    String.Compare(licenseOriginal.AccessPolicyAssignments[pair].Name, policy.Name, StringComparison.CurrentCulture) != 0;
        }
        /// <summary>
        /// True as soon as any pair view model reports HasChanges. Unlike HasChanges, this is not
        /// gated.
        /// </summary>
        public bool HasWacnSystemIdPairChanges
        {
            get
            {
                return _wacnSystemIdPolicies.FirstOrDefault(x=> x.HasChanges) != null;
            }
        }
        /// <summary>
        /// PC and None licenses have no dongle.
        /// </summary>
        public bool HasDongle
        {
            get { return IsMaster || IsDistribution; }
        }
        /// <summary>
        /// Also hidden behind CanRevealErrorsAndChanges. It combines the field errors held by the
        /// base class with errors from any pair's assigned policy; pairs without a policy are
        /// skipped.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                bool result = false;

                if (CanRevealErrorsAndChanges)
                {
                    result = base.HasErrors;
                    if (!result)
                    {
                        if (_wacnSystemIdPolicies.FirstOrDefault(x=> x.AccessPolicy != null && x.AccessPolicy.HasErrors) != null)
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Requires equal counts of pair view models, regular pairs and interop pairs. It then
        /// requires every regular and every interop pair of this license to appear in the other's.
        /// Intersect yields distinct items, so the count match relies on each list holding no
        /// repeated pair.
        /// </summary>
        public bool HaveTheSameWacnSystemIdPairs(LicenseViewModel other)
        {
            bool result = false;

            if (WacnSystemIdPolicies.Count == other.WacnSystemIdPolicies.Count &&
                license.WacnSystemIdPairs.Count == other.License.WacnSystemIdPairs.Count &&
                license.InteropWacnSystemIdPairs.Count == other.License.InteropWacnSystemIdPairs.Count)
            {
                result = license.WacnSystemIdPairs.Intersect(other.License.WacnSystemIdPairs).Count() == license.WacnSystemIdPairs.Count;
                result = result && license.InteropWacnSystemIdPairs.Intersect(other.License.InteropWacnSystemIdPairs).Count() == license.InteropWacnSystemIdPairs.Count;
            }
            
            return result;
        }
        /// <summary>
        /// The parameter hides the field, so this.License stands for the master side and the
        /// argument must be a distribution license.
        /// </summary>
        public bool IsCompatibleMasterFor(ILicense license)
        {
            bool result = false;
            if (license.LicenseType == LicenseType.Distribution && this.License.IsCompatibleMasterFor(license))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Both sides must be distribution licenses. The candidate masters are taken from the
        /// License of each given view model.
        /// </summary>
        public bool IsDistributionCompatible(ILicense distributionLicense, IEnumerable<LicenseViewModel> masterLicensesList)
        {
            bool result = false;
            IEnumerable<ILicense> masterLicenses = masterLicensesList.Select(x => x.License);
            if (IsDistribution && distributionLicense.LicenseType == LicenseType.Distribution && License.IsDistributionCompatible(distributionLicense, masterLicenses))
            {
                result = true;
            }
            return result;
        }
        #endregion Public Methods
        
        #region Public Properties

        public string Id
        {
            get { return license.Id; }
        }
        /// <summary>
        /// Numeric Id used for sorting. It is zero for licenses without a dongle and for Ids that
        /// do not parse as unsigned integers, because TryParse then writes zero. Example: "00123"
        /// sorts as 123.
        /// </summary>
        public uint IdForSorting
        {
            get
            {
                uint result = 0;

                if (HasDongle)
                {
                    UInt32.TryParse(Id, out result);
                }

                return result;
            }
        }
        public bool IsDistribution
        {
            get { return license.LicenseType == LicenseType.Distribution; }
        }
        public bool IsMaster
        {
            get { return license.LicenseType == LicenseType.Master; }
        }
        public bool? IsDongleBatteryDead
        {
            get { return license.IsDongleBatteryDead; }
        }
        public bool IsDongleCorrupted
        {
            get { return license.IsDongleCorrupted; }
        }
        /// <summary>
        /// Predicts whether UpdateAccessPolicyReferencesForDelete would change any pair that uses
        /// the policy. A pair is affected if it has no fallback dongle policy, or if the fallback
        /// differs from the baseline assignment. The loop stops at the first affected pair.
        /// </summary>
        internal bool IsAffectedByDelete(AccessPolicyViewModel policy)
        {
            bool result = false;
            foreach (WacnSystemIdViewModel data in _wacnSystemIdPolicies)
            {
                if (data.AccessPolicy.Policy == policy)
                {
                    AccessPolicyAssignmentOptionViewModel fallBackAssignment = data.GetDongleAccessPolicyForCurrentAccessPolicy();
                    if (fallBackAssignment != null)
                    {
                        if (HasChangesComparedToOriginalPolicy(data.Pair, fallBackAssignment.Policy.PendingPolicy))
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        result = true;
                        break;
                    }
                }
            }
            
            return result;
        }
        /// <summary>
        /// Asks the working license whether any license in the shared list is a compatible master.
        /// Masters and PC licenses always get false.
        /// </summary>
        public bool IsCompatibleMasterAvailable
        {
            get
            {
                bool isEditable = false;

                if (this.IsDistribution)
                {
                    IEnumerable<ILicense> availableLicenses = this.licenses.Select(x => x.License);
                    isEditable = this.license.IsCompatibleMasterAvailable(availableLicenses);
                }

                return isEditable;
            }
        }
        public bool IsConventionalOnly
        {
            get { return license.IsConventionalOnly; }
        }
        public bool IsCopyingSecurityKeys
        {
            get { return isCopyingSecurityKeys; }
            set { isCopyingSecurityKeys = value; }
        }
        /// <summary>
        /// Enabling with no stored date sets midnight tomorrow through the CustomExpiration setter,
        /// which now passes its enabled check. Disabling clears the date through
        /// SetCustomExpiration, because the public setter would ignore the change once disabled.
        /// </summary>
        public bool IsCustomExpirationEnabled
        {
            get
            {
                return license.IsCustomExpirationEnabled;
            }

            set
            {
                license.IsCustomExpirationEnabled = value;

                if (license.IsCustomExpirationEnabled)
                {
                    if (!license.CustomExpiration.HasValue)
                    {
                        var now = DateTime.Now;
                        CustomExpiration = new DateTime(now.Year, now.Month, now.Day).AddDays(1);
                    }
                }
                else if (!license.IsCustomExpirationEnabled)
                {
                    DateTime? current = null;
                    SetCustomExpiration(current);
                }

                RaisePropertyChanged("IsCustomExpirationEnabled");
                RaisePropertyChanged("CustomExpirationSelectionEnabled");
                RaisePropertyChanged("HasChanges");
            }
        }
        public bool IsCustomExpirationExpired
        {
            get
            {
                return license.IsCustomExpired;
            }
        }
        public bool IsDemoExpired
        {
            get { return license.IsDemoExpired; }
        }
        /// <summary>
        /// Needs a valid license with at least one regular pair; interop pairs do not count.
        /// Protected masters must also be authenticated, and distribution dongles need a compatible
        /// master. PC licenses pass on validity and pairs alone.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                bool isEditable = license.IsValid && license.WacnSystemIdPairs.Count > 0;

                if (isEditable && IsMaster && IsPasswordProtected)
                {
                    isEditable = IsAuthenticated;
                }

                // Need to make sure user can authenticate
                if (isEditable && IsDistribution)
                {
                    isEditable = IsCompatibleMasterAvailable; 
                }

                return isEditable;
            }
        }
        /// <summary>
        /// True when any pair view model is editable. This lets CanWrite accept a distribution
        /// dongle that has no compatible master.
        /// </summary>
        internal bool IsEditableP25NetworkPresent
        {
            get
            {
                bool result = false;

                foreach (var entry in WacnSystemIdPolicies)
                {
                    if (entry.IsEditable)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }
        public bool IsLicenseValid
        {
            get { return license.IsValid; }
        }
        public bool? IsLicensedForRpm
        {
            get
            {
                return license.IsLicensedForRpm;
            }
        }
        public bool? IsLicensedForRpm2
        {
            get
            {
                return license.IsLicensedForRpm2;
            }
        }
        /// <summary>
        /// Turning the restriction off resets the limit to "0" through the LoadCodeLimit setter.
        /// That setter also clears any pending invalid text and error for the limit.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get
            {
                return license.IsLoadCodeRestricted;
            }
            set
            {
                license.IsLoadCodeRestricted = value;

                if (!license.IsLoadCodeRestricted)
                {
                    LoadCodeLimit = "0";
                }

                RaisePropertyChanged("IsLoadCodeRestricted");
                RaisePropertyChanged("IsLoadCodeLimitEnabled");
                RaisePropertyChanged("HasChanges");
            }
        }
        /// <summary>
        /// Secondary distribution dongles never get an editable load code limit, even when
        /// restricted.
        /// </summary>
        public bool IsLoadCodeLimitEnabled
        {
            get { return !license.IsSecondaryDistribution && IsLoadCodeRestricted; }
        }
        public bool IsLocked
        {
            get { return license.IsLocked; }
        }
        /// <summary>
        /// Mirrors IsLoadCodeRestricted: turning it off resets WritePersonalityLimit to "0" through
        /// its validating setter.
        /// </summary>
        public bool IsWritePersonalityRestricted
        {
            get
            {
                return license.IsWritePersonalityRestricted;
            }
            set
            {
                license.IsWritePersonalityRestricted = value;

                if (!license.IsWritePersonalityRestricted)
                {
                    WritePersonalityLimit = "0";
                }

                RaisePropertyChanged("IsWritePersonalityRestricted");
                RaisePropertyChanged("IsWritePersonalityLimitEnabled");
                RaisePropertyChanged("HasChanges");
            }
        }
        /// <summary>
        /// Changing key passwords needs admin authentication and at least one key in the view list.
        /// </summary>
        public bool CanChangeSecurityKeyPasswords
        {
            get { return IsSecurityKeysAdminAuthenticated && HasSecurityKeys; }
        }
        public bool IsWritePersonalityLimitEnabled
        {
            get { return !license.IsSecondaryDistribution && IsWritePersonalityRestricted; }
        }
        public bool IsUnsupported
        {
            get { return license.IsUnsupported; }
        }
        public ILicense License
        {
            get { return license; }
        }

        #endregion Public Properties

        #region event handlers
        /// <summary>
        /// Master-dependent properties are re-raised on every change, because adding or removing a
        /// master can flip IsCompatibleMasterAvailable. License events fire only for single-item
        /// Add or Remove; Reset, Replace and multi-item changes raise none.
        /// </summary>
        private void licenses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("IsCompatibleMasterAvailable");
            RaisePropertyChanged("PasswordStatus");
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems.Count == 1)
            {
                var oldLicense = e.OldItems.Cast<LicenseViewModel>().ToList()[0].License;
                RaiseLicensesCollectionLicenseRemoved(oldLicense);
            }

            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count == 1)
            {
                var newLicense = e.NewItems.Cast<LicenseViewModel>().ToList()[0].License;
                RaiseLicensesCollectionLicenseAdded(newLicense);
            }
        }

        private void RaiseLicensesCollectionLicenseRemoved(ILicense license)
        {
            if (LicensesCollectionLicenseRemoved != null)
            {
                var eventArgs = new LicenseEventArgs(license);
                LicensesCollectionLicenseRemoved.Invoke(this, eventArgs);
            }
        }

        private void RaiseLicensesCollectionLicenseAdded(ILicense license)
        {
            if (LicensesCollectionLicenseAdded != null)
            {
                var eventArgs = new LicenseEventArgs(license);
                LicensesCollectionLicenseAdded.Invoke(this, eventArgs);
            }
        }

        /// <summary>
        /// Demo-expired licenses and dongles with a dead battery show the unavailable text instead
        /// of the name. The stored name is left unchanged.
        /// </summary>
        public string Name
        {
            get
            {
                string result = license.Name;
                if (license.IsDemoExpired || (license.IsDongleBatteryDead == true))
                {
                    result = StringsResource.res_Unavailable;
                }

                return result;
            }

            // Any value is stored, but an empty or whitespace name is recorded as invalid with an
            // error, which HasErrors then reports.
            set
            {
                license.Name = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    ClearInvalidValue("Name");
                    ClearError("Name");
                }
                else
                {
                    SetInvalidValue("Name", value);
                    SetError("Name", StringsResource.res_PleaseEnterADongleName);
                }

                RaisePropertyChanged("Name");
                RaisePropertyChanged("HasChanges");
            }
        }
        /// <summary>
        /// Returns the unavailable text whenever CanViewNotes is false, so the stored notes are
        /// shown only to users who pass that gate.
        /// </summary>
        public string Notes
        {
            get
            {
                string result = StringsResource.res_Unavailable;
                if (CanViewNotes)
                {
                    result = license.Notes;
                }

                return result;
            }

            set
            {
                license.Notes = value;
                RaisePropertyChanged("Notes");
                RaisePropertyChanged("NotesCharactersRemaining");
                RaisePropertyChanged("HasChanges");
            }
        }
        /// <summary>
        /// Formats the length of what Notes returns against the 300-character maximum. It is empty
        /// when the notes cannot be viewed.
        /// </summary>
        public string NotesCharactersRemaining
        {
            get
            {
                string result = string.Empty;
                if (CanViewNotes)
                {
                    result = string.Format(StringsResource.res_CharsRemaining, this.Notes.Length, MaxNotesLength);
                }

                return result;
            }
        }
        /// <summary>
        /// Pending invalid text takes priority so the user keeps seeing what they typed. Otherwise
        /// the stored ushort is formatted in the current culture.
        /// </summary>
        public string LoadCodeLimit
        {
            get
            {
                string invalidValue = GetInvalidValue("LoadCodeLimit");
                if (invalidValue != null)
                {
                    return invalidValue;
                }
                return license.LoadCodeLimit.ToString(CultureInfo.CurrentCulture);
            }

            // Parsed as uint, then range-checked against 0 to 65535. Example: "70000" parses but
            // fails the range check, while "abc" or "-1" fails parsing. In both cases the license
            // value is unchanged and the text is kept as an invalid value with an error.
            set
            {
                uint number;
                if (UInt32.TryParse(value, out number))
                {
                    if (number >= ushort.MinValue && number <= ushort.MaxValue)
                    {
                        license.LoadCodeLimit = (ushort)number;
                        ClearInvalidValue("LoadCodeLimit");
                        ClearError("LoadCodeLimit");
                    }
                    else
                    {
                        SetInvalidValue("LoadCodeLimit", value);
                        SetError("LoadCodeLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, ushort.MinValue, ushort.MaxValue));
                    }
                }
                else
                {
                    SetInvalidValue("LoadCodeLimit", value);
                    SetError("LoadCodeLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, ushort.MinValue, ushort.MaxValue));
                }
                RaisePropertyChanged("LoadCodeLimit");
                RaisePropertyChanged("HasChanges");
            }
        }
        /// <summary>
        /// Non-interop pairs always return false. Otherwise it scans usable masters (valid,
        /// unlocked, and unprotected or authenticated) for a wildcard pair or a pair with the same
        /// WACN and System ID.
        /// </summary>
        internal bool IsMasterAvailableForInteropNetwork(WacnSystemIdViewModel pair)
        {
            bool result = false;
            if (pair.IsInterop)
            {
                foreach (LicenseViewModel lic in licenses.Where(x => x.IsMaster && x.IsLicenseValid && !x.IsLocked && (!x.IsPasswordProtected || x.IsAuthenticated)).ToList())
                {
                    if (lic.WacnSystemIdPolicies.Count > 0)
                    {
                        foreach (var syspair in lic.WacnSystemIdPolicies)
                        {
                            if (syspair.Pair.IsWildcard || (syspair.Wacn == pair.Wacn && syspair.SystemId == pair.SystemId))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                    // The inner break leaves only the pair loop, so the result is checked again to
                    // leave the master loop.
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A locked distribution dongle with a compatible master reports itself unprotected. The
        /// setter still writes the license flag directly and raises the password texts.
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                bool result = true;

                if (IsLocked && IsDistribution && IsCompatibleMasterAvailable)
                {
                    result = false;
                }
                else
                {
                    result = license.IsPasswordProtected;
                }

                return result;
            }
            set
            {
                license.IsPasswordProtected = value;
                RaisePropertyChanged("IsPasswordProtected");
                RaisePropertyChanged("PasswordState");
                RaisePropertyChanged("PasswordStatus");
            }
        }
        public bool IsSecondaryDistribution
        {
            get
            {
                bool result = false;
                if (IsDistribution)
                {
                    result = license.IsSecondaryDistribution;
                }
                return result;
            }
        }
        /// <summary>
        /// Negation of IsSecondaryDistribution, so it is true for every non-distribution license.
        /// </summary>
        public bool IsSecondaryDistributionNot
        {
            get
            {
                bool result = false;
                if (IsDistribution)
                {
                    result = license.IsSecondaryDistribution;
                }
                return !result;
            }
        }
        /// <summary>
        /// Write-only. The value is passed to the working license.
        /// </summary>
        public string Password
        {
            set
            {
                license.Password = value;
            }
        }
        /// <summary>
        /// A distribution dongle counts as authenticated when a compatible master is available,
        /// even if its own password was never entered.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                bool result = license.IsAuthenticated;
                if (!result && IsDistribution)
                {
                    result = IsCompatibleMasterAvailable;
                }
                return result;
            }
        }
        public byte IncorrectPasswordAttempts
        {
            get
            {
                // Only master dongles get incorrect attempts from the dongle
                return license.IncorrectPasswordAttempts;
            }
            set
            {
                license.IncorrectPasswordAttempts = value;
            }
        }
        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get
            {
                // Only master dongles get incorrect attempts from the dongle
                return license.IncorrectSecurityKeysAdminPasswordAttempts;
            }
            set
            {
                license.IncorrectSecurityKeysAdminPasswordAttempts = value;
            }
        }
        /// <summary>
        /// Only dongles get a state. Locked takes priority over the protection flag, and
        /// IsPasswordProtected already reports false for a locked distribution dongle with a
        /// master.
        /// </summary>
        public string PasswordState
        {
            get
            {
                string result = StringsResource.res_NotApplicable;

                if (HasDongle)
                {
                    if (IsLocked)
                    {
                        result = StringsResource.res_LockedOut;
                    }
                    else if (IsPasswordProtected)
                    {
                        result = StringsResource.res_Enabled;
                    }
                    else
                    {
                        result = StringsResource.res_Disabled;
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Applies only to unlocked, protected dongles. A compatible master is checked before the
        /// dongle's own authentication, so a distribution dongle with a master always shows the
        /// by-master text.
        /// </summary>
        public string PasswordStatus
        {
            get
            {
                string result = StringsResource.res_NotApplicable;

                if (HasDongle && IsPasswordProtected && !IsLocked)
                {
                    if (IsDistribution && IsCompatibleMasterAvailable)
                    {
                        result = StringsResource.res_AuthenticatedByMaster;
                    }
                    else if (IsAuthenticated)
                    {
                        result = StringsResource.res_Authenticated;
                    }
                    else
                    {
                        result = StringsResource.res_NotAuthenticated;
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Licenses with no regular or interop pairs skip the recalculation, so their
        /// ApplicablePolicies keep the last computed list.
        /// </summary>
        private void policies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if ((license.WacnSystemIdPairs.Count > 0) || (license.InteropWacnSystemIdPairs.Count > 0))
            {
                DetermineApplicablePolicies();
            }
        }

        #endregion event handlers
        private void RaiseRequestRefreshLicense()
        {
            RequestRefreshLicense?.Invoke(this, EventArgs.Empty);
        }
        private void RaiseRequestReloadLicense()
        {
            RequestReloadLicense?.Invoke(this, EventArgs.Empty);
        }
        private void RaiseSelectedAccessPolicyChanged()
        {
            SelectedAccessPolicyChanged?.Invoke(this, EventArgs.Empty);
        }
        public void Refresh()
        {
            RaiseRequestRefreshLicense();
        }
        public void RefreshName()
        {
            RaisePropertyChanged("Name");
        }
        public void RefreshSecurityKeys()
        {
            RaisePropertyChanged("SecurityKeys");
        }
        /// <summary>
        /// Requests a reload and re-raises the corruption and unsupported flags, which a reload can
        /// change.
        /// </summary>
        public void ReloadViewModelFromLicense()
        {
            RaiseRequestReloadLicense();
            RaisePropertyChanged("IsDongleCorrupted");
            RaisePropertyChanged("IsUnsupported");
        }
        /// <summary>
        /// Re-raises the aggregate properties that depend on pair assignments, including
        /// WacnSystemIdCustomPolicyCount, whose getter recomputes the count error.
        /// </summary>
        internal void RefreshAccessPolicyAssignments()
        {
            RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            RaisePropertyChanged("HasWacnSystemIdPairChanges");
            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
        }
        /// <summary>
        /// Builds the write from a clone of the baseline, not the working copy. So only the
        /// protection flag, a new password and the attempt count are written, and other pending
        /// edits stay unsaved. On success that clone becomes the baseline. On failure the working
        /// copy's flag and attempt count are reset to the baseline values.
        /// </summary>
        internal bool SavePasswordChanges(string password = null)
        {
            bool result = false;

            ILicense currentDongle = ((ICloneable)(licenseOriginal)).Clone() as ILicense;
            // Only fields that differ between the two copies are moved onto the clone.
            if (license.IsPasswordProtected != licenseOriginal.IsPasswordProtected)
            {
                currentDongle.IsPasswordProtected = license.IsPasswordProtected;
            }

            if (password != null)
            {
                currentDongle.Password = password; // Note- Password field is write-only, so must do this separately
            }

            // Only V3+ master dongles get incorrect attempts from the dongle, so don't save it
            if (license.IncorrectPasswordAttempts != licenseOriginal.IncorrectPasswordAttempts)
            {
                currentDongle.IncorrectPasswordAttempts = license.IncorrectPasswordAttempts;
            }

            // Don't write if no changes
            if (currentDongle != licenseOriginal)
            {
                // Attempt to write to dongle
                if (SaveDynamicSettings(currentDongle))
                {
                    // Successful update
                    licenseOriginal = currentDongle;
                    if (password != null)
                    {
                        license.Password = password; // Set the new password back to the license obj since the write set it to empty
                    }

                    UpdateRevealErrorsAndChanges();

                    result = true;
                }
                else
                {
                    // Could not write to dongle, restore updated values
                    IsPasswordProtected = licenseOriginal.IsPasswordProtected;
                    IncorrectPasswordAttempts = licenseOriginal.IncorrectPasswordAttempts;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Same pattern as SavePasswordChanges for one of the two key passwords, chosen by isAdmin,
        /// with the matching attempt counter. The clone of the baseline carries the change, so
        /// other pending edits are not written.
        /// </summary>
        internal bool SaveSecurityKeysPasswordChanges(bool isAdmin, string password = null)
        {
            bool result = false;

            ILicense currentDongle = ((ICloneable)(licenseOriginal)).Clone() as ILicense;
            if (isAdmin)
            {
                if (password != null)
                {
                    currentDongle.SecurityKeysAdminPassword = password; // Note- Password field is write-only, so must do this separately
                }

                // Only V3+ master dongles get incorrect attempts from the dongle, so don't save it
                if (license.IncorrectSecurityKeysAdminPasswordAttempts != licenseOriginal.IncorrectSecurityKeysAdminPasswordAttempts)
                {
                    currentDongle.IncorrectSecurityKeysAdminPasswordAttempts = license.IncorrectSecurityKeysAdminPasswordAttempts;
                }
            }
            else
            {
                if (password != null)
                {
                    currentDongle.SecurityKeysUserPassword = password; // Note- Password field is write-only, so must do this separately
                }

                // Only V3+ master dongles get incorrect attempts from the dongle, so don't save it
                if (license.IncorrectSecurityKeysUserPasswordAttempts != licenseOriginal.IncorrectSecurityKeysUserPasswordAttempts)
                {
                    currentDongle.IncorrectSecurityKeysUserPasswordAttempts = license.IncorrectSecurityKeysUserPasswordAttempts;
                }
            }

            // Don't write if no changes
            if (currentDongle != licenseOriginal)
            {
                // Attempt to write to dongle
                if (SaveDynamicSettings(currentDongle))
                {
                    // Successful update
                    licenseOriginal = currentDongle;
                    if (password != null)
                    {
                        // Set the new password back to the license obj since the write set it to empty
                        if(isAdmin)
                            license.SecurityKeysAdminPassword = password; 
                        else
                            license.SecurityKeysUserPassword = password;
                    }

                    UpdateRevealErrorsAndChanges();

                    result = true;
                }
                else
                {
                    // Could not write to dongle, restore updated values
                    IncorrectSecurityKeysAdminPasswordAttempts = licenseOriginal.IncorrectSecurityKeysAdminPasswordAttempts;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Writes only the dynamic settings of the given license, a baseline clone in both callers.
        /// The parameter hides the field. A failed write shows an error box naming the dongle Id.
        /// </summary>
        private bool SaveDynamicSettings(ILicense license)
        {
            bool result = LicenseManager.WriteDynamicDongleSettingsFor(license);
            if (!result)
            {
                RaiseRequestShowMessageBox(String.Format(StringsResource.res_UnableToWriteToTheDongle_0_Settings, license.Id),
                                           MessageBoxButton.OK,
                                           MessageBoxImage.Hand);
            }
            return result;
        }
        public ObservableCollection<SecurityKeyViewModel> SecurityKeys
        {
            get { return securityKeys; }
        }
        /// <summary>
        /// Also recomputes the remove tooltip: a master with nothing selected is prompted to select
        /// a key, and every other case gets the click-to-remove text.
        /// </summary>
        public SecurityKeyViewModel SelectedSecurityKey
        {
            get
            {
                return _selectedSecurityKey;
            }
            set
            {
                _selectedSecurityKey = value;
                RaisePropertyChanged("SelectedSecurityKey");
                SecurityKeysRemoveButtonToolTip = value == null && IsMaster ? StringsResource.res_PleaseSelectASecurityKey : StringsResource.res_ClickToRemoveSecurityKey;
                RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }
        public string NewSecurityKeyName
        {
            get
            {
                return _newSecurityKeyName;
            }
            set
            {
                    _newSecurityKeyName = value;
                    RaisePropertyChanged("NewSecurityKeyName");
                    RaisePropertyChanged("SecurityKeysAddButtonToolTip");
            }
        }
        /// <summary>
        /// Empty text clears the errors on both entry fields. Non-numeric text or a number outside
        /// 1 to 65535 sets a range error. An in-range value equal to the re-entered text clears
        /// both errors and stores the number. An in-range value that differs sets a mismatch error
        /// only when the other field has text.
        /// </summary>
        public string NewSecurityKeyValue
        {
            get
            {
                return _newSecurityKeyValue;
            }
                
            set
            {
                _newSecurityKeyValue = value;

                if (string.IsNullOrEmpty(_newSecurityKeyValue))
                {
                    ClearError("NewSecurityKeyValue");
                    ClearError("NewSecurityKeyReenterValue");
                    RaisePropertyChanged("NewSecurityKeyReenterValue");
                }
                else
                {
                    // Check to see if NewSecurityKeyValue is a valid positive integer
                    long newValue;
                    if (long.TryParse(_newSecurityKeyValue, out newValue))
                    {
                        if (newValue >= 0x0001  && newValue <= 0xFFFF)
                        {
                            // The comparison is on raw text, so "10" and "010" count as different
                            // even though both parse to 10.
                            if (_newSecurityKeyValue == _newSecurityKeyReenterValue)
                            {
                                ClearError("NewSecurityKeyValue");
                                this._newSecurityKeyValueLong = newValue;

                                // Clear "Does not match" error also when "Reenter the KeyValue" because they match
                                ClearError("NewSecurityKeyReenterValue");
                                RaisePropertyChanged("NewSecurityKeyReenterValue");
                            }
                            else
                            {
                                if (!(string.IsNullOrEmpty(_newSecurityKeyReenterValue)))
                                {
                                    SetError("NewSecurityKeyValue", StringsResource.res_ValuesDoNotMatch);
                                }
                            }
                        }
                        else
                        {
                            SetError("NewSecurityKeyValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                        }
                    }
                    else
                    {
                        SetError("NewSecurityKeyValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                    }
                }
                // Raising the tooltips here lets buttons bound to them refresh; the command checks
                // rewrite their text.
                RaisePropertyChanged("NewSecurityKeyValue");
                RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }
        /// <summary>
        /// Mirror of NewSecurityKeyValue with the two fields' roles swapped. For integers, the test
        /// &gt; 0x0000 accepts the same values as &gt;= 0x0001.
        /// </summary>
        public string NewSecurityKeyReenterValue
        {
            get
            {
                return _newSecurityKeyReenterValue;
            }
                
            set
            {
                _newSecurityKeyReenterValue = value;

                if (string.IsNullOrEmpty(_newSecurityKeyReenterValue))
                {
                    ClearError("NewSecurityKeyReenterValue");
                    ClearError("NewSecurityKeyValue");
                    RaisePropertyChanged("NewSecurityKeyValue");
                }
                else
                {
                    // Check to see if NewSecurityKeyReenterValue is a valid postive integer
                    long newValueReenter;
                    if (long.TryParse(value, out newValueReenter))
                    {
                        if ((newValueReenter > 0x0000) && (newValueReenter <= 0xFFFF))
                        {
                            if (_newSecurityKeyReenterValue == _newSecurityKeyValue)
                            {
                                ClearError("NewSecurityKeyReenterValue");
                                this._newSecurityKeyValueLong = newValueReenter;

                                // Clear "Does not match" error also when "KeyValue" because they match
                                ClearError("NewSecurityKeyValue");
                                RaisePropertyChanged("NewSecurityKeyValue");
                            }
                            else
                            {
                                if (!(string.IsNullOrEmpty(_newSecurityKeyValue)))
                                {
                                    SetError("NewSecurityKeyReenterValue", StringsResource.res_ValuesDoNotMatch);
                                }
                            }
                        }
                        else
                        {
                            SetError("NewSecurityKeyReenterValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                        }
                    }
                    else
                    {
                        SetError("NewSecurityKeyReenterValue", string.Format(StringsResource.res_ValueShouldBeBetweenXAndY, MinSecurityKeyValue, MaxSecurityKeyValue));
                    }
                }
                RaisePropertyChanged("NewSecurityKeyReenterValue");
                RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
            }
        }
        /// <summary>
        /// Created on first access and reused. The can-execute check also rewrites the add tooltip
        /// each time it runs.
        /// </summary>
        public ICommand SecurityKeyAddCommand
        {
            get { return _securityKeyAddCommand ?? (this._securityKeyAddCommand = new RelayCommand(OnSecurityKeyAdd, OnCanSecurityKeyAdd)); }
        }
        /// <summary>
        /// Besides deciding, this sets the add tooltip as a side effect. The distribution and count
        /// checks run regardless of earlier results, so each failure overwrites the message.
        /// Example: a distribution dongle already holding 16 keys shows the maximum-reached text.
        /// </summary>
        public bool OnCanSecurityKeyAdd(object obj)
        {
            bool result = true;

            // The tooltip is reset first so that a message from an earlier evaluation does not
            // stay once every check passes.
            SecurityKeysAddButtonToolTip = StringsResource.res_ClickToAddSecurityKey;

            if (this != null)
            {
                result = !IsDongleCorrupted && !IsDemoExpired && !IsLocked;

                if (IsDistribution)
                {
                    result = false;
                    SecurityKeysAddButtonToolTip = StringsResource.res_CannotAddSecurityKeysToDistDongle;
                }

                if (license.SecurityKeys.Count >= 16)
                {
                    result = false;
                    SecurityKeysAddButtonToolTip = StringsResource.res_MaxNbrOfSecurityKeysAlreadyAdded;
                }

                // The empty-field and validation-error checks run only when the dongle-level
                // checks have passed.
                if (result && (String.IsNullOrEmpty(_newSecurityKeyName) || String.IsNullOrEmpty(_newSecurityKeyValue) || String.IsNullOrEmpty(_newSecurityKeyReenterValue)))
                {
                    result = false;
                    SecurityKeysAddButtonToolTip = StringsResource.res_PleaseEnterSecurityKeyNameAndValues;
                }

                if (result && (this.HasError("NewSecurityKeyName") || this.HasError("NewSecurityKeyValue") || this.HasError("NewSecurityKeyReenterValue")))
                {
                    result = false;
                    SecurityKeysAddButtonToolTip = StringsResource.res_InvalidSecurityKeyValues;
                }
            }

            return result;
        }
        /// <summary>
        /// Names must be unique ignoring case under the current culture; a duplicate shows a
        /// warning and nothing is added. The stored value is the Encrypt result of the last
        /// validated number, added to both the view list and the license list.
        /// </summary>
        public void OnSecurityKeyAdd(object obj)
        {
            // check to ensure that the name doesn't already exist in the list of currently added security keys
            if (securityKeys.FirstOrDefault(x => String.Compare(x.Name, _newSecurityKeyName, StringComparison.CurrentCultureIgnoreCase) == 0) == null)
            {
                long encryptedValue = Encrypt(_newSecurityKeyValueLong);

                ISecurityKey securityKeyToAdd = new SecurityKey(_newSecurityKeyName, encryptedValue);
                this.securityKeys.Add(new SecurityKeyViewModel(securityKeyToAdd));
                license.SecurityKeys.Add(securityKeyToAdd);

                // The new key is selected automatically only when nothing was selected. Since
                // names are unique, Last finds exactly that key.
                if (this._selectedSecurityKey == null)
                {
                    SelectedSecurityKey = securityKeys.Where(x => String.Compare(x.Name, securityKeyToAdd.Name, StringComparison.CurrentCultureIgnoreCase) == 0).Last();
                }

                RaisePropertyChanged("HasSecurityKeys");
                RaisePropertyChanged("SecurityKeysCountMessage");
                RaisePropertyChanged("HasChanges");
                RaisePropertyChanged("IsSecurityKeyAddAllowed");
                RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");
                RaisePropertyChanged("SelectedSecurityKey");
                            
                // Clear the entry controls
                NewSecurityKeyName = string.Empty;
                NewSecurityKeyValue = string.Empty;
                NewSecurityKeyReenterValue = string.Empty;
            }
            else
            {
                RaiseRequestShowMessageBox(StringsResource.res_KeyWithNameAlreadyPresent, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        public string SecurityKeysAddButtonToolTip
        {
            get;
            internal set;
        }
        /// <summary>
        /// Pads the value's uppercase hex form to four digits, then replaces each digit using the
        /// 16-character key string. The digit's index in that string is shifted by 6, 7, 3 and 4
        /// for positions one to four, kept below 16, and replaced by the key character at the new
        /// index. The four characters are read back as hex. Input must be 0 to 0xFFFF, which the
        /// entry validation guarantees.
        /// </summary>
        long Encrypt(long iClearVal)
        {
            string encryptKey = "b5b24dd556b12cc6";
            char[] encryptKeyChars = new char[16];

            // Make everything upper case...
            encryptKey = encryptKey.ToUpper();

            for (int i = 0; i < 16; i++)
            {
                encryptKeyChars[i] = encryptKey[i];
            }

            char[] clearVal = new char[4] { '0', '0', '0', '0' };
            // Example: 0x2A gives "2A", which the loop below copies right-aligned into the buffer
            // to make "002A".
            string clearHexStr = iClearVal.ToString("X");

            int l = clearHexStr.Length;
            int j = 3;

            for (int i = l - 1; i >= 0; i--)
            {
                clearVal[j] = clearHexStr[i];
                j--;
            }

            // Encrypt....
            long keyTableSize = 16;

            char[] encryptedValue = new char[4];

            long k = 0;

            int[] ewsForPosition = new int[] { 6, 7, 3, 4 };

            for (int i = 0; i < 4; i++)
            {
                k = encryptKey.IndexOf(clearVal[i]);
                k += ewsForPosition[i];

                // Wraps the shifted index back into the table. Example: index 12 shifted by 6 is
                // 18, which becomes 2.
                if (k >= keyTableSize)
                {
                    k -= keyTableSize;
                }

                encryptedValue[i] = encryptKeyChars[k];
            }

            // Build the output
            string encryptedValueStr = string.Join("", encryptedValue);

            // The four substituted characters are read back as a base-16 number and stored as the
            // key value.
            long result = Convert.ToInt64(encryptedValueStr, 16);

            return result;
        }
        public ICommand SecurityKeyRemoveCommand
        {
            get { return _securityKeyRemoveCommand ?? (this._securityKeyRemoveCommand = new RelayCommand(OnSecurityKeyRemove, OnCanSecurityKeyRemove)); }
        }
        /// <summary>
        /// Sets the remove tooltip as a side effect. Each later check runs only while the result is
        /// still true, so the first failing reason is the one shown.
        /// </summary>
        public bool OnCanSecurityKeyRemove(object obj)
        {
            // Default the tooltip message
            bool result = true;

            SecurityKeysRemoveButtonToolTip = StringsResource.res_ClickToRemoveSecurityKey;

            if (this != null)
            {
                result = !IsDongleCorrupted && !IsDemoExpired && !IsLocked;
            }

            if (result && IsDistribution)
            {
                result = false;
                SecurityKeysRemoveButtonToolTip = StringsResource.res_CannotRemoveSecurityKeyFromDistDongle;
            }

            if (result && this._selectedSecurityKey == null)
            {
                result = false;
                SecurityKeysRemoveButtonToolTip = StringsResource.res_PleaseSelectASecurityKey;
            }
                
            return result;
        }
        /// <summary>
        /// Removes by case-insensitive name from both lists, not by reference. A key must be
        /// selected, which OnCanSecurityKeyRemove requires before the command runs.
        /// </summary>
        public void OnSecurityKeyRemove(object obj)
        {
            string selectedName = _selectedSecurityKey.Name;
            if (securityKeys.FirstOrDefault(x => String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0) != null)
            {
                this.securityKeys.Remove(securityKeys.FirstOrDefault(x => String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0));
                license.SecurityKeys.Remove(license.SecurityKeys.FirstOrDefault(x => String.Compare(x.Name, selectedName, StringComparison.CurrentCultureIgnoreCase) == 0));

                RaisePropertyChanged("SecurityKeys");
                RaisePropertyChanged("SecurityKeysCountMessage");
                RaisePropertyChanged("HasChanges");
                RaisePropertyChanged("IsSecurityKeyAddAllowed");
                RaisePropertyChanged("SecurityKeysAddButtonToolTip");
                RaisePropertyChanged("SecurityKeysRemoveButtonToolTip");

                // Falls back to the first remaining key only if the selection has become null by
                // this point; this method does not clear it itself.
                if (_selectedSecurityKey == null && securityKeys.Count > 0)
                {
                    this.SelectedSecurityKey = securityKeys.First();
                }
                RaisePropertyChanged("SelectedSecurityKey");
            }
        }
        public string SecurityKeysRemoveButtonToolTip
        {
            get;
            internal set;
        }
        /// <summary>
        /// Example: three keys formats the "X of Y" text with 3 and 16.
        /// </summary>
        public string SecurityKeysCountMessage
        {
            get
            {
                string securityKeysCountMessage = string.Empty;

                securityKeysCountMessage = string.Format(StringsResource.res_XOfYKeys, securityKeys.Count, 16);

                return securityKeysCountMessage;
            }
        }
        public WacnSystemIdViewModel SelectedWacnSystemIdPair
        {
            get { return _selectedWacnSystemIdPair; }
            set
            {
                _selectedWacnSystemIdPair = value;
                RaisePropertyChanged("SelectedWacnSystemIdPair");
            }
        }
        /// <summary>
        /// Custom expiration can be set only on an editable distribution dongle whose license
        /// supports it.
        /// </summary>
        public bool SupportsCustomExpiration
        {
            get
            {
                return IsEditable && IsDistribution && license.SupportsCustomExpiration;
            }
        }
        public bool SupportsDistributionEditing
        {
            get
            {
                return IsEditable && IsDistribution;
            }
        }
        public ObservableCollection<WacnSystemIdViewModel> WacnSystemIdPolicies
        {
            get { return _wacnSystemIdPolicies; }
        }
        /// <summary>
        /// Counts distinct Custom or Dongle policies across pairs. As a side effect of the getter
        /// it sets or clears the count error, which is why changes re-raise this property. Example:
        /// 21 pairs on their own custom policies give 21, above 20, and an error; 30 pairs sharing
        /// one policy count as 1.
        /// </summary>
        public string WacnSystemIdCustomPolicyCount
        {
            get
            {
                string result = string.Empty;

                if (IsDistribution)
                {
                    IList<AccessPolicyViewModel> policyCalc = _wacnSystemIdPolicies.Where(WacnSystemIdCustomPolicyCountFilter).Select(x => x.AccessPolicy.Policy).Distinct().ToList();
                    result = string.Format(StringsResource.res_XOfYCustomAccessPolicies, policyCalc.Count, MaxCustomAndDonglePolicies);
                    if (policyCalc.Count > MaxCustomAndDonglePolicies)
                    {
                        SetError("WacnSystemIdCustomPolicyCount", StringsResource.res_CustomAccessPoliciesPerDongle);
                    }
                    else
                    {
                        ClearError("WacnSystemIdCustomPolicyCount");
                    }
                }

                return result;
            }
        }
        bool WacnSystemIdCustomPolicyCountFilter(WacnSystemIdViewModel viewModel)
        {
            bool result = false;
            if (viewModel.AccessPolicy != null)
            {
                result = (viewModel.AccessPolicy.AccessPolicySource == AccessPolicyViewModelSource.Custom || viewModel.AccessPolicy.AccessPolicySource == AccessPolicyViewModelSource.Dongle);
            }
            return result;
        }

        public string Type
        {
            get
            {
                string result = string.Empty;
                switch (license.LicenseType)
                {
                    case LicenseType.PC:
                        result = StringsResource.res_PC;
                        break;
                    case LicenseType.Master:
                        result = StringsResource.res_Master;
                        break;
                    case LicenseType.Distribution:
                        result = StringsResource.res_Distribution;
                        break;
                    case LicenseType.None:
                    default:
                        result = StringsResource.res_None;
                        break;
                }
                return result;
            }
        }
        /// <summary>
        /// Sorts by the LicenseType enum's numeric value.
        /// </summary>
        public int TypeSortIndex
        {
            get { return (int)license.LicenseType; }
        }

        #region Public Methods
        /// <summary>
        /// Writes the working copy only, so the difference from licenseOriginal shows up in
        /// HasChanges.
        /// </summary>
        internal void UpdateAccessPolicyAssignment(IWacnSystemIdPair pair, IAccessPolicy policy)
        {
            license.AccessPolicyAssignments[pair] = policy;
        }
        /// <summary>
        /// For each pair using the deleted policy, it reverts to the dongle's fallback policy when
        /// one exists and matches what the dongle originally held. Otherwise the pair gets the
        /// default policy. IsAffectedByDelete applies the same test to predict whether this
        /// produces changes.
        /// </summary>
        internal void UpdateAccessPolicyReferencesForDelete(AccessPolicyViewModel policy)
        {
            foreach (WacnSystemIdViewModel data in _wacnSystemIdPolicies)
            {
                if (data.AccessPolicy.Policy == policy)
                {
                    AccessPolicyAssignmentOptionViewModel fallBackAssignment = data.GetDongleAccessPolicyForCurrentAccessPolicy();
                    bool hasChangesComparedToDongle = false;
                    if (fallBackAssignment != null)
                    {
                        hasChangesComparedToDongle = HasChangesComparedToOriginalPolicy(data.Pair, fallBackAssignment.Policy.PendingPolicy);
                    }
                    if (fallBackAssignment != null && !hasChangesComparedToDongle)
                    {
                        data.AccessPolicy = fallBackAssignment;
                    }
                    else
                    {
                        data.AssignDefaultPolicy();
                    }
                }
            }
        }
        /// <summary>
        /// Adopts a newly read license as the baseline, copying the old baseline's authentication
        /// flag onto it first. Without that step the new object would keep whatever authentication
        /// state it was read with. The argument itself is changed, and a clone of it becomes the
        /// working copy.
        /// </summary>
        internal void UpdateLicense(ILicense license)
        {
            license.IsAuthenticated = licenseOriginal.IsAuthenticated;
            licenseOriginal = license;
            this.license = ((ICloneable)license).Clone() as ILicense;
            UpdateWacnSystemIdListFromLicense();
            UpdateSecurityKeysFromLicense();
        }
        internal void UpdateLicenseFromOriginal()
        {
            license = ((ICloneable)licenseOriginal).Clone() as ILicense;
            UpdateWacnSystemIdListFromLicense();
            UpdateSecurityKeysFromLicense();
        }
        /// <summary>
        /// Run after authentication or password saves, which can flip CanRevealErrorsAndChanges.
        /// Each applicable policy that belongs to a license re-checks its visibility, and the gated
        /// properties are raised again.
        /// </summary>
        internal void UpdateRevealErrorsAndChanges()
        {
            // Update policies
            foreach (var policy in _applicablePolicies.Where(x=> x.License != null).ToList())
            {
                policy.UpdateCanShow();
            }

            RaisePropertyChanged("HasErrors");
            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            RaisePropertyChanged("CanRevealErrorsAndChanges");
        }
        /// <summary>
        /// Rebuilds the pair view models from the working license. It disposes and clears the old
        /// ones, removes this dongle's policies (matched by license Id) from the shared collection,
        /// then processes regular and interop pairs. Notifications stay suspended and resume in
        /// finally with a single notification, so listeners recalculate once rather than per add or
        /// remove.
        /// </summary>
        internal void UpdateWacnSystemIdListFromLicense()
        {
            foreach (var entry in this._wacnSystemIdPolicies)
            {
                entry.Dispose();
            }

            this._wacnSystemIdPolicies.Clear();
            this.policies.SuspendCollectionChangedNotifications();

            try
            {
                foreach (var pp in this.policies.Where(x=> x.License != null && x.License.Id == this.Id).ToList())
                {
                    this.policies.Remove(pp);
                }

                // Populate list of P25 network id (sid/wacn) pairs
                foreach (var pair in license.WacnSystemIdPairs)
                {
                    UpdateWacnSystemIdListFromLicense_ProcessPair(pair, false);
                }

                // Populate list of interop network id (sid/wacn) pairs
                foreach (var pair in license.InteropWacnSystemIdPairs)
                {
                    UpdateWacnSystemIdListFromLicense_ProcessPair(pair, true);
                }
            }
            finally
            {
                this.policies.ResumeCollectionChangedNotifications(raiseCollectionChangedNotification: true);
            }

            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            RaisePropertyChanged("HasWacnSystemIdPairChanges");
            RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
        }
        /// <summary>
        /// Pairs with no assignment get a view model with no policy. An unmodifiable assignment is
        /// matched by content to a shared ReadOnly or Interop policy. A modifiable one reuses this
        /// dongle's Dongle policy with the same name and content, or creates and registers a new
        /// one.
        /// </summary>
        private void UpdateWacnSystemIdListFromLicense_ProcessPair(IWacnSystemIdPair pair, bool interop)
        {
            // For each network entry, determine which policy to set it to and create custom policies if needed
            if (license.AccessPolicyAssignments.ContainsKey(pair))
            {
                // If the policy is not editable, find the policy in shared policies
                IAccessPolicy currentAssignment = license.AccessPolicyAssignments[pair];
                if (!currentAssignment.CanModifyPolicy)
                {
                    // Shared read-only and interop policies are matched by content alone, not by
                    // name.
                    AccessPolicyViewModel sharedPolicy = policies.FirstOrDefault(x => (x.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly || x.AccessPolicySource == AccessPolicyViewModelSource.Interop) && x.Policy.Equals(currentAssignment));
                    if (sharedPolicy != null)
                    {
                        var vm = this.CreateWacnSystemIdViewModel(pair, sharedPolicy, interop);
                        _wacnSystemIdPolicies.Add(vm);
                        return; // Complete
                    }
                }
                else
                {
                    // Is the policy already added as a custom policy?
                    AccessPolicyViewModel customPolicy = policies.FirstOrDefault(x => x.AccessPolicySource == AccessPolicyViewModelSource.Dongle &&
                        x.License != null && x.License.Id == Id && x.Policy.Name!= null && x.Policy.Name.Equals(currentAssignment.Name) && x.Policy.Equals(currentAssignment));

                    // Reuse requires the same source, owner Id, name and content, so renaming a
                    // dongle policy produces a new custom policy view model.
                    if (customPolicy == null)
                    {
                        customPolicy = new AccessPolicyViewModel(currentAssignment as IAccessPolicy, this);
                        policies.Add(customPolicy);   // Raises collection Changed Event which determines which policy are applicable
                        _wacnSystemIdPolicies.Add(CreateWacnSystemIdViewModel(pair, customPolicy, interop));
                        return;
                    }
                    else
                    {
                        WacnSystemIdViewModel vm = CreateWacnSystemIdViewModel(pair, customPolicy, interop);
                        _wacnSystemIdPolicies.Add(vm);
                        return;   // Complete
                    }
                }
            }
            else
            {
                // If access policy is not found in dongle assignments, create a lookup entry with no policy assigned
                _wacnSystemIdPolicies.Add(CreateWacnSystemIdViewModel(pair, null, interop));
            }
        }
        internal void UpdateSecurityKeysFromLicense()
        {
            // It's necessary to reload security keys from the dongle any time something causes the dongle viewmodel to be refreshed.
            // An example of this is commiting changes to a dongle. Changes to a dongle result in the securitykey admin access being
            // revoked. This causes the securitykey admin mode to be turned off and any key creation or removal access to be revoked.
            // This will ensure that the security key list reflects the correct state.

            bool isAdminAuthenticated = license.IsSecurityKeysAdminAuthenticated;

            // The view list is rebuilt from scratch, so a selected key view model from before is
            // no longer in it.
            this.securityKeys.Clear();

            foreach (var key in license.SecurityKeys)
            {
                this.securityKeys.Add(new SecurityKeyViewModel(key));
            }

            license.IsSecurityKeysAdminAuthenticated = isAdminAuthenticated;

            RaisePropertyChanged("SecurityKeys");
            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("IsSecurityKeysAdminAuthenticated");
        }
        /// <summary>
        /// Turns pair view model changes into this view model's aggregate properties. Property
        /// names not listed here are ignored.
        /// </summary>
        private void WacnSystemIdViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AccessPolicy")
            {
                RaiseSelectedAccessPolicyChanged();
                RaisePropertyChanged("HasErrors");
                RaisePropertyChanged("HasChanges");
                RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            }
            else if (e.PropertyName == "HasChanges")
            {
                RaisePropertyChanged("HasChanges");
                RaisePropertyChanged("WacnSystemIdCustomPolicyCount");
            }
            else if (e.PropertyName == "HasChangesInPolicy")
            {
                RaisePropertyChanged("HasAccessPolicyAssignmentWithChanges");
            }
            else if (e.PropertyName == "HasErrors")
            {
                RaisePropertyChanged("HasErrors");
            }
        }
        /// <summary>
        /// Forwards a pair's message box request through this view model and returns the user's
        /// choice in the event args.
        /// </summary>
        private void WacnSystemIdViewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            e.Result = RaiseRequestShowMessageBox(e.Message, e.Buttons, e.Image);
        }
        /// <summary>
        /// Only Custom or Dongle policies are checked. The result is true if another pair's pending
        /// policy has the same name ignoring case but different content. Example: assigning "Fleet"
        /// while another pair has a different "FLEET" pending returns true; identical content is
        /// allowed.
        /// </summary>
        internal bool WillAssignmentResultInMoreThanOnePolicyWithSameName(WacnSystemIdViewModel current, AccessPolicyViewModel apViewModel)
        {
            bool willResultInMoreThanOnePolicyWithSameName = false;

            if (apViewModel.AccessPolicySource == AccessPolicyViewModelSource.Custom ||
                apViewModel.AccessPolicySource == AccessPolicyViewModelSource.Dongle)
            {
                willResultInMoreThanOnePolicyWithSameName = WacnSystemIdPolicies.Where(x => x != current && String.Compare(x.PendingPolicy.Name, apViewModel.Name, StringComparison.OrdinalIgnoreCase) == 0 &&
                                            !x.PendingPolicy.Equals(apViewModel.PendingPolicy)).ToList().Count > 0;

            }

            return willResultInMoreThanOnePolicyWithSameName;
        }
        /// <summary>
        /// Same parse, range and invalid-text rules as LoadCodeLimit, applied to the write
        /// personality limit.
        /// </summary>
        public string WritePersonalityLimit
        {
            get
            {
                string invalidValue = GetInvalidValue("WritePersonalityLimit");
                if (invalidValue != null)
                {
                    return invalidValue;
                }
                return license.WritePersonalityLimit.ToString(CultureInfo.CurrentCulture);
            }

            set
            {
                uint number;
                if (UInt32.TryParse(value, out number))
                {
                    if (number >= ushort.MinValue && number <= ushort.MaxValue)
                    {
                        license.WritePersonalityLimit = (ushort)number;
                        ClearInvalidValue("WritePersonalityLimit");
                        ClearError("WritePersonalityLimit");
                    }
                    else
                    {
                        SetInvalidValue("WritePersonalityLimit", value);
                        SetError("WritePersonalityLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, ushort.MinValue, ushort.MaxValue));
                    }
                }
                else
                {
                    SetInvalidValue("WritePersonalityLimit", value);
                    SetError("WritePersonalityLimit", string.Format(StringsResource.res_LimitMustBeANumberFromXToY, ushort.MinValue, ushort.MaxValue));
                }
                RaisePropertyChanged("WritePersonalityLimit");
                RaisePropertyChanged("HasChanges");
            }
        }

        #endregion Public Methods
    }
}
