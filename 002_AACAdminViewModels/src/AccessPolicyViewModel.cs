/*
 * Backs the editing screen for one access policy by wrapping an IAccessPolicy, keeping an editable
 * clone beside the stored original when the policy can be modified, and exposing its flags, name,
 * privilege and lists of unit ID and talk group ID ranges for binding. Range entry goes through
 * four text properties that validate into two scratch ranges; the add commands then order,
 * optionally merge and sort those ranges into both the bound collections and the pending policy.
 * Apply promotes the pending clone to the original and Cancel restores from it, while Save, Delete
 * and EnsureSavedFileIsPresent manage an XML file named after the policy. Name uniqueness is
 * decided by whoever handles IsNameUnique, and a license-backed instance forwards its license's
 * name changes.
 */
using AACComponent;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Edits go to the pending policy while the original stays untouched until Apply, so HasChanges
    /// can compare the two and Cancel can rebuild from the original.
    /// </summary>
    public sealed class AccessPolicyViewModel : ViewModel
    {
        #region Private Constants

        /// <summary>
        /// Inclusive bounds that RangeSet checks each typed unit ID against; the value is also used
        /// in the error message through string.Format.
        /// </summary>
        private const uint MaxUnitId = 0xFFFFFB;
        private const uint MinUnitId = 0x1;
        /// <summary>
        /// RangeCanAdd disables the unit ID add command once the collection reaches this many
        /// entries, for example 32 stored ranges means no further add until one is removed or a
        /// merge shrinks the list.
        /// </summary>
        private const int MaxUnitIdRanges = 32;

        /// <summary>
        /// Inclusive talk group bounds, so a typed value of 70000 is above 65535 and is rejected
        /// with res_InvalidTalkGroupId.
        /// </summary>
        private const uint MaxTalkGroupId = 0xFFFF;
        private const uint MinTalkGroupId = 0x0;
        private const int MaxTalkGroupIdRanges = 32;

        /// <summary>
        /// Longest accepted name, counted after trimming, in ValidateName.
        /// </summary>
        private const int MaxNameLength = 32;

        #endregion

        #region Private Fields

        /// <summary>
        /// Commands are created lazily by their property getters and then reused.
        /// </summary>
        private ICommand unitIdAddCommand;
        private ICommand unitIdRemoveCommand;

        private ICommand talkGroupIdAddCommand;
        private ICommand talkGroupIdRemoveCommand;

        /// <summary>
        /// True until the first Apply; a new policy reports changes unconditionally and has no file
        /// of its own to delete or rename.
        /// </summary>
        private bool newPolicy;
        /// <summary>
        /// Pending policy that all setters write to; when the policy cannot be modified it is the
        /// same object as policyOriginal.
        /// </summary>
        private IAccessPolicy policy;
        /// <summary>
        /// Last applied state, used for change detection, for the old file name on rename and
        /// delete, and as the source for Cancel.
        /// </summary>
        private IAccessPolicy policyOriginal;
        private LicenseViewModel licenseViewModel;
        private bool hasChanges;
        private AccessPolicyViewModelSource viewModelAccessPolicySource;
        private ObservableCollection<RangeViewModel> unitIds = new ObservableCollection<RangeViewModel>();
        private ObservableCollection<RangeViewModel> talkGroupIds = new ObservableCollection<RangeViewModel>();
        /// <summary>
        /// Scratch range bound to the NewUnitIdMin and NewUnitIdMax text fields; RangeAdd replaces
        /// it after each add.
        /// </summary>
        private IRange newUnitIdRange;
        /// <summary>
        /// Scratch range bound to the NewTalkGroupIdMin and NewTalkGroupIdMax text fields.
        /// </summary>
        private IRange newTalkGroupIdRange;
        private RangeViewModel selectedUnitId;
        private RangeViewModel selectedTalkGroupId;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Asked by ValidateName whether a name is free; with no handler every name counts as
        /// unique, and with several handlers the last handler's answer is the one used, as with any
        /// multicast delegate that returns a value.
        /// </summary>
        internal event Func<string, AccessPolicyViewModel, bool> IsNameUnique;
        /// <summary>
        /// Raised after the talk group add command finishes, whether or not a range was actually
        /// added.
        /// </summary>
        internal event EventHandler TalkGroupIdAdded;
        internal event EventHandler UnitIdAdded;

        #endregion

        #region Constructors

        /// <summary>
        /// Used for policies that already exist, so newPolicy is false and HasChanges starts from a
        /// comparison with the original.
        /// </summary>
        internal AccessPolicyViewModel(IAccessPolicy policy, AccessPolicyViewModelSource viewModelAccessPolicySource)
            : this(policy, viewModelAccessPolicySource, false)
        {
            ParseRanges();
        }

        /// <summary>
        /// When the policy can be modified, edits go to a clone so the original keeps the applied
        /// state; otherwise both fields point at the same object.
        /// </summary>
        internal AccessPolicyViewModel(
            IAccessPolicy policy,
            AccessPolicyViewModelSource viewModelAccessPolicySource,
            bool newPolicy)
        {
            this.policy = policyOriginal = policy;
            if (this.policy.CanModifyPolicy)
            {
                this.policy = policy.Clone() as IAccessPolicy;
            }

            this.viewModelAccessPolicySource = viewModelAccessPolicySource;
            this.newPolicy = newPolicy;
            if (newPolicy)
            {
                hasChanges = true;
            }

            // Fills the bound collections from the pending policy, which is the clone when one was
            // made.
            ParseRanges();
            // Both scratch ranges start at the lowest allowed ID so the entry fields hold valid
            // numbers underneath.
            newUnitIdRange = AccessPolicyFactory.CreateAccessPolicyRange(MinUnitId, MinUnitId);
            newTalkGroupIdRange = AccessPolicyFactory.CreateAccessPolicyRange(MinTalkGroupId, MinTalkGroupId);

            // Registering an empty pending text for each entry field makes them display blank and
            // keeps the add commands disabled, since RangeCanAdd checks HasInvalidValue, until the
            // user types a value.
            SetInvalidValue(nameof(NewUnitIdMax), string.Empty);
            SetInvalidValue(nameof(NewUnitIdMin), string.Empty);
            SetInvalidValue(nameof(NewTalkGroupIdMax), string.Empty);
            SetInvalidValue(nameof(NewTalkGroupIdMin), string.Empty);
        }

        /// <summary>
        /// Dongle policies are not cloned, so policy and policyOriginal are one object, and
        /// IsEditable is false whenever a license view model is given.
        /// </summary>
        internal AccessPolicyViewModel(IAccessPolicy policy, LicenseViewModel licenseViewModel)
        {
            this.policy = policyOriginal = policy;
            viewModelAccessPolicySource = AccessPolicyViewModelSource.Dongle;
            this.licenseViewModel = licenseViewModel;
            if (this.licenseViewModel != null)
            {
                // Lets this instance raise DongleName whenever the license's Name changes.
                this.licenseViewModel.PropertyChanged += licenseViewModel_PropertyChanged;
            }

            ParseRanges();
            newUnitIdRange = AccessPolicyFactory.CreateAccessPolicyRange(MinUnitId, MinUnitId);
            newTalkGroupIdRange = AccessPolicyFactory.CreateAccessPolicyRange(MinTalkGroupId, MinTalkGroupId);

            SetInvalidValue(nameof(NewUnitIdMax), string.Empty);
            SetInvalidValue(nameof(NewUnitIdMin), string.Empty);
            SetInvalidValue(nameof(NewTalkGroupIdMax), string.Empty);
            SetInvalidValue(nameof(NewTalkGroupIdMin), string.Empty);
        }

        #endregion Constructors

        #region Public Properties

        public AccessPolicyViewModelSource AccessPolicySource { get { return viewModelAccessPolicySource; } }

        /// <summary>
        /// ReadOnly and Reserved both display as "Reserved", Dongle as "Dongle", and any other
        /// source, such as Custom, as an empty string.
        /// </summary>
        public string AccessPolicySourceString
        {
            get
            {
                string source = string.Empty;
                if (viewModelAccessPolicySource == AccessPolicyViewModelSource.ReadOnly
                    || viewModelAccessPolicySource == AccessPolicyViewModelSource.Reserved)
                {
                    source = "Reserved";
                }
                else if (viewModelAccessPolicySource == AccessPolicyViewModelSource.Dongle)
                {
                    source = "Dongle";
                }

                return source;
            }
        }

        /// <summary>
        /// Without a license there is nothing to gate on and the policy always shows; otherwise the
        /// license decides, and UpdateCanShow lets the owner refresh this value.
        /// </summary>
        public bool CanShow
        {
            get
            {
                bool show = true;
                if (licenseViewModel != null)
                {
                    show = licenseViewModel.CanRevealErrorsAndChanges;
                }

                return show;
            }
        }

        /// <summary>
        /// Null when there is no license, so callers must handle a missing list.
        /// </summary>
        public IList<IWacnSystemIdPair> CurrentDongleAccessPolicyP25Networks
        {
            get
            {
                IList<IWacnSystemIdPair> p25Networks = null;
                if (licenseViewModel != null)
                {
                    p25Networks = licenseViewModel.GetCurrentP25NetworksAssignedTo(this);
                }

                return p25Networks;
            }
        }

        /// <summary>
        /// Dongle policies append the license ID in parentheses, for example "Policy (42)", so two
        /// dongles with the same policy name stay distinguishable.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string name = policy.Name;
                if (licenseViewModel != null)
                {
                    name = string.Format("{0} ({1})", name, licenseViewModel.Id);
                }

                return name;
            }
        }

        public string DongleId
        {
            get
            {
                string id = string.Empty;
                if (licenseViewModel != null)
                {
                    id = licenseViewModel.Id;
                }

                return id;
            }
        }

        /// <summary>
        /// A non-numeric license ID leaves the id at 0 because uint.TryParse writes 0 on failure,
        /// so such dongles sort first alongside policies that have no dongle.
        /// </summary>
        public uint DongleIdForSorting
        {
            get
            {
                uint id = 0;
                if (HasDongle)
                {
                    uint.TryParse(licenseViewModel.Id, out id);
                }

                return id;
            }
        }

        public string DongleName
        {
            get
            {
                string name = string.Empty;
                if (licenseViewModel != null)
                {
                    name = licenseViewModel.Name;
                }

                return name;
            }
        }

        public bool HasChanges
        {
            get
            {
                // Recomputes the flag on every read; the private setter only stores a value and
                // raises the notification, and the next read replaces it.
                bool canModify = policy.CanModifyPolicy;
                if (canModify && newPolicy)
                {
                    // New policie always has changes
                    hasChanges = true;
                }
                else if (canModify)
                {
                    // When Equals reports no difference, the following case-sensitive comparison
                    // still flags a rename that only changes letter case, for example "Alpha" to
                    // "alpha".
                    hasChanges = !policyOriginal.Equals(policy);
                    if (!hasChanges)
                    {
                        // Check name separately, check only case changes
                        hasChanges = (0 != string.Compare(policy.Name, policyOriginal.Name, StringComparison.CurrentCulture));
                    }
                }
                else
                {
                    // Policies that cannot be modified never report changes, which also keeps
                    // CanApply and CanCancel false for them.
                    hasChanges = false;
                }

                return hasChanges;
            }

            private set
            {
                hasChanges = value;
                RaisePropertyChanged(nameof(HasChanges));
            }
        }

        public bool HasDongle
        {
            get { return (licenseViewModel != null); }
        }

        /// <summary>
        /// A policy tied to a license is shown read-only even when its own CanModifyPolicy is true.
        /// </summary>
        public bool IsEditable => policy.CanModifyPolicy && licenseViewModel == null;

        public bool IsIdenSetEditAllowed
        {
            get { return policy.IsIdenSetEditAllowed; }
            // Each flag setter writes straight to the pending policy and raises HasChanges so the
            // bound view re-evaluates the comparison with the original.
            set
            {
                policy.IsIdenSetEditAllowed = value;
                RaisePropertyChanged(nameof(IsIdenSetEditAllowed));
                RaisePropertyChanged(nameof(HasChanges));
            }
        }

        public bool IsTalkGroupEditAllowed
        {
            get { return policy.IsTalkGroupEditAllowed; }
            set
            {
                policy.IsTalkGroupEditAllowed = value;
                RaisePropertyChanged(nameof(IsTalkGroupEditAllowed));
                // The talk group entry fields depend on this flag, so their enabled state is
                // refreshed together with it.
                RaisePropertyChanged(nameof(IsTalkGroupIdRestrictionsEntryEnabled));
                RaisePropertyChanged(nameof(HasChanges));

                // Clear any errors that might be present if IsTalkGroupEditAllowed is disabled
                if (!policy.IsTalkGroupEditAllowed)
                {
                    // Assigning the minimum as text passes RangeSet's checks, which clears both
                    // the stored invalid text and the error and sets that end of the scratch range
                    // to the minimum.
                    if (HasError(nameof(NewTalkGroupIdMax)))
                    {
                        // No need to clear out the error explicitly, we just need to
                        // Set the value to something valid
                        NewTalkGroupIdMax = MinTalkGroupId.ToString();
                    }

                    if (HasError(nameof(NewTalkGroupIdMin)))
                    {
                        // No need to clear out the error explicitly, we just need to
                        // Set the value to something valid
                        NewTalkGroupIdMin = MinTalkGroupId.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Talk group ranges can be added or removed only when the policy is editable and talk
        /// group edits are allowed; both command CanExecute checks start with this.
        /// </summary>
        public bool IsTalkGroupIdRestrictionsEntryEnabled
        {
            get { return IsEditable && policy.IsTalkGroupEditAllowed; }
        }

        public bool IsTrunkedFrequencySetEditAllowed
        {
            get { return policy.IsTrunkedFrequencySetEditAllowed; }
            set
            {
                policy.IsTrunkedFrequencySetEditAllowed = value;
                RaisePropertyChanged(nameof(IsTrunkedFrequencySetEditAllowed));
                RaisePropertyChanged(nameof(HasChanges));
            }
        }

        public bool IsUnitIdEditOverrideAllowed
        {
            get { return policy.IsUnitIdEditOverrideAllowed; }
            set
            {
                policy.IsUnitIdEditOverrideAllowed = value;
                RaisePropertyChanged(nameof(IsUnitIdEditOverrideAllowed));
                RaisePropertyChanged(nameof(IsUnitIdRestrictionsEntryEnabled));
                RaisePropertyChanged(nameof(HasChanges));

                // Clear any errors that might be present if IsUnitIdEditOverride Allowed is disabled
                if (!policy.IsUnitIdEditOverrideAllowed)
                {
                    if (HasError(nameof(NewUnitIdMax)))
                    {
                        // No need to clear out the error explicitly, we just need to
                        // Set the value to something valid
                        NewUnitIdMax = MinUnitId.ToString();
                    }

                    if (HasError(nameof(NewUnitIdMin)))
                    {
                        // No need to clear out the error explicitly, we just need to
                        // Set the value to something valid
                        NewUnitIdMin = MinUnitId.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Unit ID ranges can be added or removed only when the policy is editable and unit ID
        /// overrides are allowed.
        /// </summary>
        public bool IsUnitIdRestrictionsEntryEnabled
        {
            get { return IsEditable && policy.IsUnitIdEditOverrideAllowed; }
        }

        public LicenseViewModel LicenseViewModel { get { return licenseViewModel; } }

        public string Name
        {
            get { return policy.Name; }
            set
            {
                // The trimmed name is what gets validated and stored, so "  Alpha " is saved as
                // "Alpha" and its file name follows that form.
                value = value.Trim();
                // The error is recorded but the name is still written to the pending policy, so an
                // invalid name stays visible and blocks CanApply through HasErrors.
                SetError(nameof(Name), ValidateName(value));
                policy.Name = value;
                RaisePropertyChanged(nameof(Name));
                RaisePropertyChanged(nameof(HasChanges));
                // DisplayName is built from the name, so it must be refreshed as well.
                RaisePropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// The four entry properties share RangeGetMax, RangeGetMin, RangeSetMax and RangeSetMin
        /// and differ only in the scratch range, the bounds and the error text they pass.
        /// </summary>
        public string NewTalkGroupIdMax
        {
            get { return RangeGetMax(nameof(NewTalkGroupIdMax), newTalkGroupIdRange); }
            set
            {
                RangeSetMax(
                    nameof(NewTalkGroupIdMax),
                    value,
                    newTalkGroupIdRange,
                    MinTalkGroupId,
                    MaxTalkGroupId,
                    StringsResource.res_InvalidTalkGroupId);
            }
        }

        public string NewTalkGroupIdMin
        {
            get { return RangeGetMin(nameof(NewTalkGroupIdMin), newTalkGroupIdRange); }
            set
            {
                RangeSetMin(
                    nameof(NewTalkGroupIdMin),
                    value,
                    newTalkGroupIdRange,
                    MinTalkGroupId,
                    MaxTalkGroupId,
                    StringsResource.res_InvalidTalkGroupId);
            }
        }

        public string NewUnitIdMax
        {
            get { return RangeGetMax(nameof(NewUnitIdMax), newUnitIdRange); }
            set
            {
                RangeSetMax(
                    nameof(NewUnitIdMax),
                    value,
                    newUnitIdRange,
                    MinUnitId,
                    MaxUnitId,
                    StringsResource.res_InvalidUnitId);
            }
        }

        public string NewUnitIdMin
        {
            get { return RangeGetMin(nameof(NewUnitIdMin), newUnitIdRange); }
            set
            {
                RangeSetMin(
                    nameof(NewUnitIdMin),
                    value,
                    newUnitIdRange,
                    MinUnitId,
                    MaxUnitId,
                    StringsResource.res_InvalidUnitId);
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification;
        /// MatchesSelectedDongleAccessPolicyP25Network reads it.
        /// </summary>
        public IWacnSystemIdPair SelectedP25Network { get; set; }

        public RangeViewModel SelectedTalkGroupId
        {
            get { return selectedTalkGroupId; }
            set
            {
                selectedTalkGroupId = value;
                RaisePropertyChanged(nameof(SelectedTalkGroupId));
            }
        }

        public RangeViewModel SelectedUnitId
        {
            get { return selectedUnitId; }
            set
            {
                selectedUnitId = value;
                RaisePropertyChanged(nameof(SelectedUnitId));
            }
        }

        public ICommand TalkGroupIdAddCommand
        {
            get
            {
                if (talkGroupIdAddCommand == null)
                {
                    talkGroupIdAddCommand = new RelayCommand(OnTalkGroupIdAdd, OnCanTalkGroupIdAdd);
                }

                return talkGroupIdAddCommand;
            }
        }

        public ICommand TalkGroupIdRemoveCommand
        {
            get
            {
                if (talkGroupIdRemoveCommand == null)
                {
                    talkGroupIdRemoveCommand = new RelayCommand(OnTalkGroupIdRemove, OnCanTalkGroupIdRemove);
                }

                return talkGroupIdRemoveCommand;
            }
        }

        public ObservableCollection<RangeViewModel> TalkGroupIds => talkGroupIds;

        /// <summary>
        /// Empty for ReadOnly and Reserved sources; otherwise, for example, "3 of 32 restrictions",
        /// refreshed by the add and remove handlers.
        /// </summary>
        public string TalkGroupIdsRestrictionCountMessage
        {
            get
            {
                string message = string.Empty;
                if (AccessPolicySource != AccessPolicyViewModelSource.ReadOnly
                    && AccessPolicySource != AccessPolicyViewModelSource.Reserved)
                {
                    message = string.Format("{0} of {1} restrictions", talkGroupIds.Count, MaxTalkGroupIdRanges);
                }

                return message;
            }
        }

        /// <summary>
        /// Any error anywhere in this view model makes the DisplayName column report the summary
        /// error, so a list of policies can flag the whole entry.
        /// </summary>
        public override string this[string propName]
        {
            get
            {
                if (nameof(DisplayName) == propName && HasErrors)
                {
                    return StringsResource.res_AccessPolicyHasErrors;
                }
                else
                {
                    return base[propName];
                }
            }
        }

        public AccessPolicyPrivilege Privilege
        {
            get { return policy.Privilege; }
            // Privilege affects which entries can be edited, so the dependent enabled states and
            // HasChanges are re-raised.
            set
            {
                policy.Privilege = value;
                RaisePropertyChanged(nameof(Privilege));
                RaisePropertyChanged("IsUnitIdEditOverrideAllowedEnabled");
                RaisePropertyChanged(nameof(IsUnitIdRestrictionsEntryEnabled));
                RaisePropertyChanged(nameof(IsTalkGroupIdRestrictionsEntryEnabled));
                RaisePropertyChanged(nameof(HasChanges));
            }
        }

        public ICommand UnitIdAddCommand
        {
            get
            {
                if (unitIdAddCommand == null)
                {
                    unitIdAddCommand = new RelayCommand(OnUnitIdAdd, OnCanUnitIdAdd);
                }

                return unitIdAddCommand;
            }
        }

        public ICommand UnitIdRemoveCommand
        {
            get
            {
                if (unitIdRemoveCommand == null)
                {
                    unitIdRemoveCommand = new RelayCommand(OnUnitIdRemove, OnCanUnitIdRemove);
                }

                return unitIdRemoveCommand;
            }
        }

        public ObservableCollection<RangeViewModel> UnitIds => unitIds;

        public string UnitIdsRestrictionCountMessage
        {
            get
            {
                string message = string.Empty;
                if (AccessPolicySource != AccessPolicyViewModelSource.ReadOnly
                    && AccessPolicySource != AccessPolicyViewModelSource.Reserved)
                {
                    message = string.Format("{0} of {1} restrictions", unitIds.Count, MaxUnitIdRanges);
                }

                return message;
            }
        }


        #endregion Public Properties

        #region Internal Properties

        /// <summary>
        /// Null when this policy is not tied to a license.
        /// </summary>
        internal ILicense License
        {
            get
            {
                ILicense license = null;
                if (licenseViewModel != null)
                {
                    license = licenseViewModel.License;
                }

                return license;
            }
        }

        /// <summary>
        /// The pending copy holding unapplied edits.
        /// </summary>
        internal IAccessPolicy PendingPolicy { get { return policy; } }

        /// <summary>
        /// Returns the last applied state, falling back to the pending policy only if no original
        /// is set.
        /// </summary>
        internal IAccessPolicy Policy
        {
            get
            {
                if (policyOriginal != null)
                {
                    return policyOriginal;
                }

                // Not applied yet, pull from pending policy
                return policy;
            }
        }

        #endregion Internal Properties

        #region Private Properties

        /// <summary>
        /// Case-insensitive, so a case-only rename returns false and Apply keeps the old file; new
        /// and non-editable policies never report a name change here.
        /// </summary>
        private bool HasChangesToName
        {
            get
            {
                bool hasChangesInName = false;
                if (IsEditable && !newPolicy)
                {
                    if (0 != string.Compare(policyOriginal.Name, policy.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        hasChangesInName = true;
                    }
                }

                return hasChangesInName;
            }
        }

        internal bool New { get { return newPolicy; } }

        /// <summary>
        /// Applying needs an editable policy, at least one change and no validation errors.
        /// </summary>
        internal bool CanApply => IsEditable && HasChanges && !HasErrors;

        /// <summary>
        /// New policies cannot be cancelled because there is no applied state to go back to.
        /// </summary>
        internal bool CanCancel => (IsEditable) && !New && HasChanges;

        internal bool CanCopy => policy.CanModifyPolicy;

        #endregion Internal Properties

        #region Internal Methods

        /// <summary>
        /// Does not write the new file itself; it only deletes the file under the old name when the
        /// name changed and then makes the pending policy the applied one.
        /// </summary>
        internal void Apply(string storageDirectory)
        {
            if (!New && HasChangesToName)
            {
                // Remove old file, as this will be a new file due to the name change
                string fileName = String.Format(@"{0}\{1}.xml", storageDirectory, policyOriginal.Name);
                // A failed delete is logged and ignored so that the apply still completes.
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    TinyLog.Singleton.LogWarning(
                        string.Format("Unable to delete old access policy:  {0}", fileName));
                    TinyLog.Singleton.LogException(ex);
                }
            }

            // The edited object becomes the original and a fresh clone becomes the pending copy,
            // so later edits again start from a snapshot that matches the applied state.
            policyOriginal = policy;
            policy = policy.Clone() as IAccessPolicy;
            newPolicy = false;
            // Sets the field and raises the notification; the getter will recompute false anyway
            // now that both copies are equal.
            HasChanges = false;
        }

        /// <summary>
        /// Does nothing for a new policy, which has no applied state to restore.
        /// </summary>
        internal void Cancel()
        {
            if (!New)
            {
                // Roll back pending changes
                policy = policyOriginal.Clone() as IAccessPolicy;
                // Rebuilds the bound range collections, since they hold ranges from the discarded
                // pending policy.
                ParseRanges();
                HasChanges = false;

                // Clear invalid values and errors since we basically reset.
                ClearInvalidValues();
                // Clearing every invalid value also removed the blank entry markers, which are
                // restored next so the add commands stay disabled until new input.
                ClearErrors();

                // Add back in invalid value for ranges (we can't enter ranges anyway if we can't edit)
                SetInvalidValue(nameof(NewUnitIdMax), string.Empty);
                SetInvalidValue(nameof(NewUnitIdMin), string.Empty);
                SetInvalidValue(nameof(NewTalkGroupIdMax), string.Empty);
                SetInvalidValue(nameof(NewTalkGroupIdMin), string.Empty);

                // Name may have reverted, so the DisplayName binding has to re-read it.
                RaisePropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Uses the applied name, since the file on disk carries the name from the last apply; new
        /// policies have no file and are skipped.
        /// </summary>
        internal void Delete(string directory)
        {
            if (!New)
            {
                string fileName = string.Format(@"{0}\{1}.xml", directory, policyOriginal.Name);
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    TinyLog.Singleton.LogWarning(
                        string.Format("Unable to delete access policy:  {0}", fileName));
                    TinyLog.Singleton.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Checks for the file under the pending name and writes it only when it is absent, so an
        /// existing file is left as it is.
        /// </summary>
        internal void EnsureSavedFileIsPresent(string directory)
        {
            if (!File.Exists(String.Format(@"{0}\{1}.xml", directory, policy.Name)))
            {
                Save(directory);
            }
        }

        /// <summary>
        /// Returns null when the factory cannot load the file; loaded policies are treated as
        /// existing Custom policies.
        /// </summary>
        internal static AccessPolicyViewModel LoadFrom(string fileName)
        {
            AccessPolicyViewModel accessPolicyViewModel = null;
            IAccessPolicy loadedPolicy = AccessPolicyFactory.LoadFromFile(fileName);
            if (loadedPolicy != null)
            {
                accessPolicyViewModel = new AccessPolicyViewModel(loadedPolicy, AccessPolicyViewModelSource.Custom);
            }

            return accessPolicyViewModel;
        }

        /// <summary>
        /// Writes the pending policy to "&lt;directory&gt;\&lt;name&gt;.xml", so the file name
        /// depends on the current name.
        /// </summary>
        internal void Save(string directory)
        {
            AccessPolicyFactory.SaveToFile(String.Format(@"{0}\{1}.xml", directory, policy.Name), policy);
        }

        internal void UpdateCanShow()
        {
            RaisePropertyChanged(nameof(CanShow));
        }

        /// <summary>
        /// Re-runs the check on the current name, for example after another policy's name changed
        /// and uniqueness may differ.
        /// </summary>
        internal void ValidateName()
        {
            SetError(nameof(Name), ValidateName(Name));
        }

        /// <summary>
        /// Returns an empty string when the name is valid, otherwise the message for the first
        /// failed rule.
        /// </summary>
        private string ValidateName(string name)
        {
            string nameErrorMessage = string.Empty;

            // Only validate inputs
            if (!string.IsNullOrWhiteSpace(name))
            {
                name = name.Trim();
                // Length is checked before uniqueness, so a 40-character name reports the length
                // error without asking the handlers.
                if (name.Length <= MaxNameLength)
                {
                    if (!RaiseIsNameUnique(name))
                    {
                        nameErrorMessage = StringsResource.res_AccessPolicyNameNotUnique;
                    }
                }
                else
                {
                    nameErrorMessage = StringsResource.res_AccessPolicyNameLengthIncorrect;
                }
            }
            else
            {
                // Null, empty or whitespace-only names get the same length error as names that are
                // too long.
                nameErrorMessage = StringsResource.res_AccessPolicyNameLengthIncorrect;
            }

            return nameErrorMessage;
        }
        #endregion Internal Methods

        #region Public Methods

        /// <summary>
        /// True only when a network is selected and both its WACN and system ID match the given
        /// strings exactly.
        /// </summary>
        public bool MatchesSelectedDongleAccessPolicyP25Network(string wacn, string systemId)
        {
            return (SelectedP25Network != null
                && SelectedP25Network.Wacn == wacn
                && SelectedP25Network.SystemId == systemId);
        }

        #endregion Public Methods
        #region Private Methods

        /// <summary>
        /// Returns the merge with the first existing range that Merge accepts and names that range
        /// in mergedWith; returns null with mergedWith null when none accepts or the collection is
        /// empty.
        /// </summary>
        private static IRange MergeNewRangeIntoExistingOne(
            IRange newRange,
            ObservableCollection<RangeViewModel> existingRanges,
            out RangeViewModel mergedWith)
        {
            mergedWith = null;
            IRange mergedRange = null;

            foreach (var existingRange in existingRanges)
            {
                mergedRange = newRange.Merge(existingRange.Range);
                if (mergedRange != null)
                {
                    mergedWith = existingRange;
                    break;
                }
            }

            return mergedRange;
        }

        /// <summary>
        /// With no handler attached every name passes.
        /// </summary>
        private bool RaiseIsNameUnique(string name)
        {
            return (IsNameUnique == null
                || IsNameUnique(name, this));
        }

        private void RaiseTalkGroupIdAdded()
        {
            if (TalkGroupIdAdded != null)
            {
                TalkGroupIdAdded(this, EventArgs.Empty);
            }
        }

        private void RaiseUnitIdAdded()
        {
            if (UnitIdAdded != null)
            {
                UnitIdAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the scratch range to a bound collection and mirrors the result into the policy
        /// list, then gives the entry fields a new scratch range; the caller passes the field by
        /// reference so it can be replaced.
        /// </summary>
        private void RangeAdd(
            string maxPropertyName,
            string minPropertyName,
            uint rangeMin,
            ObservableCollection<RangeViewModel> ranges,
            IList<IRange> policyRanges,
            ref IRange range)
        {
            // Ensure min/max are in the correct order now.
            if (range.Min > range.Max)
            {
                // A reversed entry is swapped instead of rejected, so min 20 and max 10 are stored
                // as 10 to 20 and both fields are refreshed to show it.
                uint temp = range.Min;
                range.Min = range.Max;
                range.Max = temp;
                RaisePropertyChanged(minPropertyName);
                RaisePropertyChanged(maxPropertyName);
            }

            // Check to see if we can meld ranges together
            RangeViewModel mergedWith = null;
            IRange mergedRange = MergeNewRangeIntoExistingOne(range, ranges, out mergedWith);
            if (mergedRange != null)
            {
                // Merging changes existing entries, so the user is asked first.
                var result = RaiseRequestShowMessageBox(StringsResource.res_PromptUserToMergeRanges, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    IRange mergedRangeBacking = mergedRange;
                    // After each merge the wider range may meet another stored range, so the loop
                    // removes the range just merged and tries again until nothing merges, then
                    // adds the final range once; if Merge joins overlaps, stored 1–5 and 10–15
                    // plus an entered 4–11 become 1–11 and then 1–15.
                    do
                    {
                        ranges.Remove(mergedWith);
                        mergedRange = MergeNewRangeIntoExistingOne(mergedRangeBacking, ranges, out mergedWith);
                        if (mergedRange == null)
                        {
                            ranges.Add(new RangeViewModel(mergedRangeBacking));
                        }
                        else
                        {
                            mergedRangeBacking = mergedRange;
                        }
                    }
                    while (mergedRange != null);
                }
                else
                {
                    // Declining leaves the collections and the entry fields untouched, so the user
                    // can adjust the values and try again.
                    return;
                }
            }
            else
            {
                // Ranges are distinct, add this new one
                ranges.Add(new RangeViewModel(range));
            }

            // Orders by RangeViewModel's own comparison, then rebuilds the bound collection and
            // the policy list together so both hold the same ranges in the same order.
            List<RangeViewModel> sortedRanges = (from x in ranges orderby x select x).ToList();
            ranges.Clear();
            policyRanges.Clear();
            foreach (var eachRange in sortedRanges)
            {
                policyRanges.Add(eachRange.Range);
                ranges.Add(eachRange);
            }

            // The range just added is now referenced from the collections, so the entry fields get
            // a new object with the same values rather than continuing to edit that one.
            range = AccessPolicyFactory.CreateAccessPolicyRange(range.Min, range.Max);

            // Reset the bindings to min/max
            SetInvalidValue(maxPropertyName, string.Empty);
            SetInvalidValue(minPropertyName, string.Empty);
            RaisePropertyChanged(maxPropertyName);
            RaisePropertyChanged(minPropertyName);
            RaisePropertyChanged(nameof(HasChanges));
        }

        /// <summary>
        /// Adding is allowed only below the range limit and when both entry fields hold parsed,
        /// in-range values with no error.
        /// </summary>
        private bool RangeCanAdd(
            int maxRanges,
            string minPropertyName,
            string maxPropertyName,
            ObservableCollection<RangeViewModel> ranges)
        {
            bool canAdd = (ranges.Count < maxRanges);
            if (canAdd)
            {
                canAdd = !HasInvalidValue(minPropertyName)
                    && !HasError(minPropertyName)
                    && !HasInvalidValue(maxPropertyName)
                    && !HasError(maxPropertyName);
            }

            return canAdd;
        }

        private string RangeGetMax(string propertyName, IRange range)
        {
            // Text that failed validation, or a blank entry, is shown as typed rather than the
            // number stored in the range.
            string invalidValue = GetInvalidValue(propertyName);
            if (invalidValue != null)
            {
                return invalidValue;
            }

            return range.Max.ToString(CultureInfo.CurrentCulture);
        }

        private string RangeGetMin(string propertyName, IRange range)
        {
            string invalidValue = GetInvalidValue(propertyName);
            if (invalidValue != null)
            {
                return invalidValue;
            }

            return range.Min.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Blank text is held as pending without an error message; text that does not parse as uint
        /// or falls outside min to max is held with a formatted error; only valid text updates the
        /// range and clears both. For example "0" for a unit ID is below the minimum of 1 and is
        /// rejected, and "-5" fails to parse.
        /// </summary>
        private void RangeSet(
           string propertyName,
           string value,
           IRange range,
           uint min,
           uint max,
           string errorMessage,
           bool setMax)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                SetInvalidValue(propertyName, value);
                ClearError(propertyName);
            }
            else
            {
                uint newValue;
                if (uint.TryParse(value, out newValue))
                {
                    if (newValue >= min && newValue <= max)
                    {
                        if (setMax)
                        {
                            // Only one end is written, so Min may temporarily exceed Max; RangeAdd
                            // puts them in order when the range is added.
                            range.Max = newValue;
                        }
                        else
                        {
                            range.Min = newValue;
                        }

                        ClearInvalidValue(propertyName);
                        ClearError(propertyName);

                    }
                    else
                    {
                        SetInvalidValue(propertyName, value);
                        SetError(propertyName, string.Format(errorMessage, min, max));
                    }
                }
                else
                {
                    SetInvalidValue(propertyName, value);
                    SetError(propertyName, string.Format(errorMessage, min, max));
                }
            }

            RaisePropertyChanged(propertyName);
        }

        private void RangeSetMax(
            string propertyName,
            string value,
            IRange range,
            uint min,
            uint max,
            string errorMessage)
        {
            RangeSet(propertyName, value, range, min, max, errorMessage, true);
        }

        private void RangeSetMin(
            string propertyName,
            string value,
            IRange range,
            uint min,
            uint max,
            string errorMessage)
        {
            RangeSet(propertyName, value, range, min, max, errorMessage, false);
        }
        #endregion Private Methods

        #region Commands Handling

        private bool OnCanTalkGroupIdAdd(object obj)
        {
            return IsTalkGroupIdRestrictionsEntryEnabled &&
                RangeCanAdd(MaxTalkGroupIdRanges, nameof(NewTalkGroupIdMin), nameof(NewTalkGroupIdMax), talkGroupIds);
        }

        private bool OnCanTalkGroupIdRemove(object obj)
        {
            return IsTalkGroupIdRestrictionsEntryEnabled &&
                SelectedTalkGroupId != null;
        }

        private bool OnCanUnitIdAdd(object obj)
        {
            return IsUnitIdRestrictionsEntryEnabled &&
                RangeCanAdd(MaxUnitIdRanges, nameof(NewUnitIdMin), nameof(NewUnitIdMax), unitIds);
        }

        private bool OnCanUnitIdRemove(object obj)
        {
            return IsUnitIdRestrictionsEntryEnabled &&
                SelectedUnitId != null;
        }

        private void OnTalkGroupIdAdd(object obj)
        {
            RangeAdd(nameof(NewTalkGroupIdMax), nameof(NewTalkGroupIdMin), MinTalkGroupId, talkGroupIds, policy.TalkGroupIds, ref newTalkGroupIdRange);
            RaisePropertyChanged(nameof(TalkGroupIdsRestrictionCountMessage));
            RaiseTalkGroupIdAdded();
        }

        /// <summary>
        /// Removes the selected range from both the policy list and the bound collection, then
        /// selects the item before it, or the new first item when the first was removed: removing
        /// index 3 of 5 selects index 2, and removing index 0 selects what was the second.
        /// </summary>
        private void OnTalkGroupIdRemove(object obj)
        {
            int selectedIndex = talkGroupIds.IndexOf(SelectedTalkGroupId);
            // The policy list is searched by the range object the view model wraps, so both lists
            // must keep holding the same objects, as RangeAdd and ParseRanges arrange.
            policy.TalkGroupIds.Remove(SelectedTalkGroupId.Range);
            talkGroupIds.Remove(SelectedTalkGroupId);
            if (talkGroupIds.Count > 0)
            {
                if (selectedIndex > 0)
                {
                    selectedIndex--;
                }

                SelectedTalkGroupId = talkGroupIds[selectedIndex];
            }
            else
            {
                SelectedTalkGroupId = null;
            }

            RaisePropertyChanged(nameof(HasChanges));
            RaisePropertyChanged(nameof(TalkGroupIdsRestrictionCountMessage));
        }

        private void OnUnitIdAdd(object obj)
        {
            RangeAdd(nameof(NewUnitIdMax), nameof(NewUnitIdMin), MinUnitId, unitIds, policy.UnitIds, ref newUnitIdRange);
            RaisePropertyChanged(nameof(UnitIdsRestrictionCountMessage));
            RaiseUnitIdAdded();
        }

        private void OnUnitIdRemove(object obj)
        {
            // Same removal and reselection as the talk group handler, applied to unit ID ranges.
            int selectedIndex = unitIds.IndexOf(SelectedUnitId);
            policy.UnitIds.Remove(SelectedUnitId.Range);
            unitIds.Remove(SelectedUnitId);
            if (unitIds.Count > 0)
            {
                if (selectedIndex > 0)
                {
                    selectedIndex--;
                }

                SelectedUnitId = unitIds[selectedIndex];
            }
            else
            {
                SelectedUnitId = null;
            }

            RaisePropertyChanged(nameof(HasChanges));
            RaisePropertyChanged(nameof(UnitIdsRestrictionCountMessage));
        }

        /// <summary>
        /// Only Name is forwarded; other license property changes are ignored here.
        /// </summary>
        private void licenseViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LicenseViewModel.Name))
            {
                RaisePropertyChanged(nameof(DongleName));
            }
        }

        #endregion Commands Handling

        #region Parse Ranges

        /// <summary>
        /// Replaces the bound collections with view models wrapping the range objects of the
        /// current pending policy, which keeps remove operations able to find those same objects in
        /// the policy lists.
        /// </summary>
        private void ParseRanges()
        {
            // Add in the restricted ranges
            talkGroupIds.Clear();
            foreach (var range in policy.TalkGroupIds)
            {
                talkGroupIds.Add(new RangeViewModel(range));
            }

            unitIds.Clear();
            foreach (var range in policy.UnitIds)
            {
                unitIds.Add(new RangeViewModel(range));
            }
        }

        #endregion Parse Ranges
    }

    public static class AccessPolicyPrivilegeEnumExtension
    {
        /// <summary>
        /// Values other than the three handled privileges map to an empty string.
        /// </summary>
        public static string GetString(this AccessPolicyPrivilege privilege)
        {
            string privilegeString = string.Empty;
            switch (privilege)
            {
                case AccessPolicyPrivilege.CreateAndEdit:
                    privilegeString = StringsResource.res_CreateAndEdit;
                    break;
                case AccessPolicyPrivilege.Edit:
                    privilegeString = StringsResource.res_Edit;
                    break;
                case AccessPolicyPrivilege.ReadOnly:
                    privilegeString = StringsResource.res_ReadOnly;
                    break;
            }

            return privilegeString;
        }
    }
}
