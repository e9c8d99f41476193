using AACComponent;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// The view-model for handling WACN-system ID pairs associated with a license.
    /// </summary>
    public sealed class WacnSystemIdViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// Guards Dispose so a second call does nothing.
        /// </summary>
        private bool disposed;
        private IWacnSystemIdPair pair;
        private LicenseViewModel license;
        /// <summary>
        /// Fallback for Policy, PendingPolicy, HasErrors and HasChanges while no option is
        /// selected. These dereference it directly, so it must be non-null. The rebuild's name
        /// filter also reads it.
        /// </summary>
        private AccessPolicyViewModel initialAssignedPolicy;
        /// <summary>
        /// The selected option. It stays null until a rebuild or AssignDefaultPolicy assigns one.
        /// </summary>
        private AccessPolicyAssignmentOptionViewModel policy;
        /// <summary>
        /// Owns its options: each one is disposed when the list is rebuilt or this instance is
        /// disposed.
        /// </summary>
        private SuspendableObservableCollection<AccessPolicyAssignmentOptionViewModel> applicablePolicyOptions =
            new SuspendableObservableCollection<AccessPolicyAssignmentOptionViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="WacnSystemIdViewModel"/> class.
        /// </summary>
        /// <param name="pair">The WACN-system ID pair this view-model is to represent.</param>
        /// <param name="license">The license view-model.</param>
        /// <param name="initialAssignedPolicy">The initial assigned policy.</param>
        public WacnSystemIdViewModel(IWacnSystemIdPair pair, LicenseViewModel license, AccessPolicyViewModel initialAssignedPolicy, bool isInterop = false)
        {
            this.pair = pair;
            this.license = license;
            // The license now holds a reference to this instance until Dispose(true) detaches the
            // handler. The finalizer path does not unsubscribe. No options exist until the license
            // raises "ApplicablePolicies".
            this.license.PropertyChanged += this.license_PropertyChanged;
            this.initialAssignedPolicy = initialAssignedPolicy;
            this.IsInterop = isInterop;
        }

        /// <summary>
        /// Performs cleanup of resources.
        /// </summary>
        ~WacnSystemIdViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets or sets the access policy this pair is to be assigned.
        /// </summary>
        /// <value>The access policy.</value>
        public AccessPolicyAssignmentOptionViewModel AccessPolicy
        {
            get { return this.policy; }
            set
            {
                // The duplicate-name prompt only appears when switching between two non-null
                // options whose pending policies differ by Equals. First assignment, clearing to
                // null and restoring from null skip it.
                if (value != null && this.policy != null &&
                    !this.policy.Policy.PendingPolicy.Equals(value.Policy.PendingPolicy))
                {
                    // we're changing to a whole new policy/assignment; see if this new policy is going to cause
                    // more than one policy with the same name; if so, warn the operator and stop the change if they say no
                    if (this.license.WillAssignmentResultInMoreThanOnePolicyWithSameName(this, value.Policy))
                    {
                        if (this.RaiseRequestShowMessageBox(StringsResource.res_SelectionResultsInDifferentPoliciesWithSameNamePrompt,
                            MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                        {
                            // revert back to the currently selected category via async call; binding behaves badly without it, and ends up
                            // never reverting back to the current value...
                            var tmpAccessPolicy = this.policy;

                            // The deferred revert passes through null so the binding sees a real
                            // change. Neither step triggers the prompt, because one side is null
                            // each time. Restoring recomputes the old option's HasChanges, since
                            // the null step reset it.
                            this.license.Dispatcher.BeginInvoke(new ThreadStart(() =>
                                {
                                    this.AccessPolicy = null;
                                    this.AccessPolicy = tmpAccessPolicy;
                                })
                            );

                            // Leaves this.policy untouched and raises nothing; the deferred call
                            // restores the view.
                            return; // stop!
                        }
                    }
                }

                // Reassigning the same instance keeps its HasChanges flag.
                if (this.policy != null && !object.ReferenceEquals(this.policy, value))
                {
                    // require checking each time we're being set to see whether changes 
                    // were made; we want fresh detection of those changes each time the user
                    // selects a new policy...
                    this.policy.HasChanges = false;
                }

                this.policy = value;

                if (this.policy != null)
                {
                    // this property is not in the list of properties that trigger license validation, so we 
                    // need to manually trigger this here; we do it before the fire for property changed
                    // below so that we don't get two validation checks in a row...
                    this.policy.HasChanges = this.license.HasChangesComparedToOriginalPolicy(this);

                    // Runs on every non-null assignment, including reassigning the same option.
                    this.license.UpdateAccessPolicyAssignment(this.pair, this.PendingPolicy);
                }

                // AccessPolicy is raised even for null, but the derived flags are raised only once
                // an option is selected.
                RaisePropertyChanged("AccessPolicy");
                if (this.policy != null)
                {
                    RaisePropertyChanged("HasErrors");
                    RaisePropertyChanged("HasChanges");
                    RaisePropertyChanged("HasChangesInPolicy");
                }
            }
        }

        /// <summary>
        /// Relays the selected option's flags as this pair's own properties. Only options created
        /// by the rebuild are subscribed.
        /// </summary>
        private void AccessPolicyAssignmentOptionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasErrors")
            {
                RaisePropertyChanged("HasErrors");
            }
            else if (e.PropertyName == "HasChanges")
            {
                RaisePropertyChanged("HasChanges");
            }
            else if (e.PropertyName == "HasChangesInPolicy")
            {
                RaisePropertyChanged("HasChangesInPolicy");
            }
        }

        /// <summary>
        /// Gets the list of applicable policy assignment options.
        /// </summary>
        /// <value>The list of applicable policy assignment options.</value>
        public System.Collections.ObjectModel.ObservableCollection<AccessPolicyAssignmentOptionViewModel> ApplicablePolicyOptions
        {
            get { return applicablePolicyOptions; }
        }

        /// <summary>
        /// Assigns the default access policy.
        /// </summary>
        internal void AssignDefaultPolicy()
        {
            // Needs the options to be built already. First throws InvalidOperationException when
            // no option of the required source exists.
            this.AccessPolicy = this.GetDefaultAccessPolicyOptionForLicenseType();
        }

        /// <summary>
        /// Rebuilds the options from license.ApplicablePolicies and reselects an option matching
        /// the previous selection or the initial policy. It is triggered only by the license's
        /// "ApplicablePolicies" change.
        /// </summary>
        private void DetermineApplicablePolicyAssignmentOptions()
        {
            // remember if policy was assigned to anything to begin with
            bool initiallyAssigned = this.AccessPolicy == null;

            // suspend notifications so that the binding does not overwrite the bound value
            this.applicablePolicyOptions.SuspendCollectionChangedNotifications();

            try
            {
                // deallocate any existing options
                foreach (var option in this.applicablePolicyOptions)
                {
                    // Disposed options stay in the list until Clear, and this.policy may still
                    // point at one until reassigned below.
                    option.Dispose();
                }

                // clear the list of options
                this.applicablePolicyOptions.Clear();

                // determine the applicable polices which this pair can use
                foreach (var policyvm in this.license.ApplicablePolicies)
                {
                    // is this a dongle policy?
                    bool isDonglePolicy = policyvm.License == null;
                    // is this a not-dongle policy, but issued by this same license?
                    bool isNonDonglePolicyBelongingToLicense = policyvm.License != null && policyvm.License.Id == this.license.Id;

                    // Dongle policies (null License) are always offered. This license's own
                    // policies are offered only when their name matches the initial policy,
                    // ignoring case in the current culture. For example, with an initial name
                    // "Fleet", a license policy "fleet" is added and "Other" is not.
                    if (isDonglePolicy || (isNonDonglePolicyBelongingToLicense &&
                        string.Compare(this.initialAssignedPolicy.Name, policyvm.Name, StringComparison.CurrentCultureIgnoreCase) == 0))
                    {
                        // add this policy since it's from the dongle or it's from the license and with same name as
                        // the initially assigned policy; put into options given the issuer
                        var policyOption = new AccessPolicyAssignmentOptionViewModel(policyvm, this.license);
                        policyOption.PropertyChanged += AccessPolicyAssignmentOptionViewModel_PropertyChanged;
                        this.applicablePolicyOptions.Add(policyOption);
                    }
                }

                // figure out what the current policy is
                if (initiallyAssigned)
                {
                    // nothing was assigned to the pair; so see if we have a policy with the initially assigned name and if it
                    // has the same permissions as the one that was assigned within the bundle...
                    var sameAssigned = this.applicablePolicyOptions.FirstOrDefault(
                        x => x.Policy == this.initialAssignedPolicy);

                    if (sameAssigned == null)
                    {
                        // nope, no policy with the same name as the initially assigned policy; gather a list of
                        // any policies with the matched name and grab the first one if any found
                        var matchedPolicies = this.applicablePolicyOptions.Where(x =>
                            string.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                            x.Policy.Equals(this.Policy)).ToList();

                        // Preference order: the first non-Custom match, otherwise the first match.
                        // With no match sameAssigned stays null.
                        if (matchedPolicies.Count > 1)
                        {
                            // there's more than one matching; we want to grab one which is not the custom policy
                            sameAssigned = matchedPolicies.FirstOrDefault(x => x.AccessPolicySource != AccessPolicyViewModelSource.Custom);

                            if (sameAssigned == null)
                            {
                                // nope, could be a case of the license having two restricted policies that are equal but not the same...just
                                // grab the first matching policy
                                sameAssigned = matchedPolicies[0];
                            }
                        }
                        else if (matchedPolicies.Count == 1)
                        {
                            // just one match; use it
                            sameAssigned = matchedPolicies[0];
                        }
                    }

                    // if the dongle has different rights, or data slots; use the custom policy only
                    this.AccessPolicy = sameAssigned;

                    // this property is not in the list of properties that trigger license validation, so we 
                    // need to manually trigger this here...
                    this.AccessPolicy.HasChanges = this.license.HasChangesComparedToOriginalPolicy(this);

                    if (this.AccessPolicy.HasChanges)
                    {
                        this.license.UpdateAccessPolicyAssignment(this.pair, this.AccessPolicy.Policy.PendingPolicy);
                    }
                }
                else
                {
                    // something (like dongle policy) was assigned to the pair; so see if we have a policy with the same name as it
                    // and has the same permissions; if we can match it we'll chose that one instead of the one we received...
                    var matchedPolicies = this.applicablePolicyOptions.Where(x =>
                        string.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                        x.Policy.Equals(this.Policy)).ToList();

                    // grab the first one if we found any
                    AccessPolicyAssignmentOptionViewModel sameAssigned = null;

                    if (matchedPolicies.Count > 1)
                    {
                        // there's more than one matching; we want to grab one which is not the custom policy
                        sameAssigned = matchedPolicies.FirstOrDefault(x => x.AccessPolicySource != AccessPolicyViewModelSource.Custom);

                        if (sameAssigned == null)
                        {
                            // nope, could be a case of the license having two restricted policies that are equal but not the same...just
                            // grab the first matching policy
                            sameAssigned = matchedPolicies[0];
                        }
                    }
                    else if (matchedPolicies.Count == 1)
                    {
                        // just one match; use it
                        sameAssigned = matchedPolicies[0];
                    }

                    // did not find duplicate from policies that were to begin with; use as default the most conservative default 
                    // which is Unrestricted
                    if (sameAssigned == null)
                    {
                        // Read-only licenses get the ReadOnly option, others the Unrestricted one.
                        // This throws if that option is absent.
                        sameAssigned = this.GetDefaultAccessPolicyOptionForLicenseType();
                    }

                    this.AccessPolicy = sameAssigned;
                }
            }
            finally
            {
                // Runs even when selection throws, so notifications never stay suspended.
                this.applicablePolicyOptions.ResumeCollectionChangedNotifications(true);
            }
        }

        #region IDisposable Implementation

        /// <summary>
        /// Releases resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed is set first so re-entry does nothing. The finalizer path touches no managed
        /// objects. Afterwards ApplicablePolicyOptions returns null.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                if (disposing)
                {
                    if (this.license != null)
                    {
                        this.license.PropertyChanged -= this.license_PropertyChanged;
                        this.license = null;
                    }

                    if (this.applicablePolicyOptions != null)
                    {
                        foreach (var option in this.applicablePolicyOptions)
                        {
                            option.Dispose();
                        }

                        this.applicablePolicyOptions = null;
                    }
                }
            }
        }

        #endregion

        private AccessPolicyAssignmentOptionViewModel GetDefaultAccessPolicyOptionForLicenseType()
        {
            AccessPolicyAssignmentOptionViewModel policyOption = null;

            // Decides which single source the default must come from. First throws if no option
            // has that source.
            if (this.license.License.LicenseType == LicenseType.ReadOnly)
            {
                // read-only license; unrestricted policy not legal, grab the license's read only policy instead
                policyOption = this.applicablePolicyOptions.First(x => x.AccessPolicySource == AccessPolicyViewModelSource.ReadOnly);
            }
            else
            {
                // not a readonly license; grab the unrestricted policy
                policyOption = this.applicablePolicyOptions.First(x => x.AccessPolicySource == AccessPolicyViewModelSource.Unrestricted);
            }

            return policyOption;
        }

        /// <summary>
        /// Gets the dongle access policy option for the currently selected policy option.  For example, if
        /// the currently selected policy is for a distribution license, then this call will find a policy option
        /// with the same name but which is for a dongle.
        /// </summary>
        /// <returns>The access policy option for the dongle; <b>null</b> if no policy found with matched name.</returns>
        internal AccessPolicyAssignmentOptionViewModel GetDongleAccessPolicyForCurrentAccessPolicy()
        {
            AccessPolicyAssignmentOptionViewModel typeMatchedPolicy = null;

            // Returns null when the selected policy cannot be modified. AccessPolicy must be
            // non-null here.
            if (this.AccessPolicy.Policy.PendingPolicy.CanModifyPolicy)
            {
                if (this.AccessPolicy.Policy.License == null)
                {
                    // this wacn id pair has "custom" selected for this selected policy; to find a match, look
                    // for a policy (dongle policy, not custom) with same name
                    typeMatchedPolicy = this.applicablePolicyOptions.FirstOrDefault(x =>
                        x.Policy.License != null &&
                        string.Compare(x.Policy.Name, this.Policy.Name, StringComparison.CurrentCultureIgnoreCase) == 0);
                }
                else
                {
                    // ok, selected policy belongs to dongle already
                    typeMatchedPolicy = this.AccessPolicy;
                }
            }

            return typeMatchedPolicy;
        }

        /// <summary>
        /// Whether this ViewModel has errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                bool hasErrors = false;

                if (this.policy != null)
                {
                    hasErrors = this.policy.HasErrors;
                }
                else // didn't instantiate the policy list
                {
                    // With no selection, the flag comes from the initial policy.
                    hasErrors = this.initialAssignedPolicy.HasErrors;
                }

                return hasErrors;
            }
        }

        /// <summary>
        /// Gets whether this pair has changes.
        /// </summary>
        /// <value><b>true</b> if this pair has changes; otherwise, <b>false</b>.</value>
        public bool HasChanges
        {
            get
            {
                bool hasChanges = false;

                if (this.policy != null)
                {
                    hasChanges = this.policy.HasChanges;
                }
                else // didn't instantiate the policy list
                {
                    hasChanges = this.initialAssignedPolicy.HasChanges;
                }

                return hasChanges;
            }
        }

        /// <summary>
        /// Gets whether this pair's access policy has changes.
        /// </summary>
        /// <value><b>true</b> if the pair has changes in its access policy; otherwise, <b>false</b>.</value>
        public bool HasChangesInPolicy
        {
            get
            {
                bool hasChanges = false;

                // With no selection this is false, unlike HasChanges, which falls back to the
                // initial policy.
                if (this.policy != null)
                {
                    hasChanges = this.policy.HasChangesInPolicy;
                }

                return hasChanges;
            }
        }

        /// <summary>
        /// Gets whether this WACN-system ID pair is editable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this WACN-system ID pair is editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditable
        {
            get
            {
                // can edit other masters with distribution licenses that have a compatible master
                bool isEditable = false;

                // Non-distribution licenses are never editable. Interop pairs are checked per
                // pair, others by one license-wide flag.
                if (this.license.IsDistribution)
                {
                    if (IsInterop)
                    {
                        isEditable = this.license.IsMasterAvailableForInteropNetwork(this);
                    }
                    else
                    {
                        isEditable = this.license.IsCompatibleMasterAvailable;
                    }
                }

                return isEditable;
            }
        }

        /// <summary>
        /// Gets whether this pair is to be used with an interop network.
        /// </summary>
        public bool IsInterop { get; private set; }

        private void license_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property name rebuilds the options; other license changes are ignored
            // here.
            if (e.PropertyName == "ApplicablePolicies")
            {
                // the applicable policies changed, redetermine...
                this.DetermineApplicablePolicyAssignmentOptions();
            }
        }

        /// <summary>
        /// Gets the WACN-system ID pair associated with this object.
        /// </summary>
        internal IWacnSystemIdPair Pair
        {
            get { return this.pair; }
        }

        private AccessPolicyViewModel Policy
        {
            get
            {
                AccessPolicyViewModel policy = null;

                // Falls back to initialAssignedPolicy when nothing is selected, which the
                // rebuild's matching relies on.
                if (this.AccessPolicy != null && this.AccessPolicy.Policy != null)
                {
                    policy = this.AccessPolicy.Policy;
                }
                else // got nothing assigned to policy, just grab initially assigned one
                {
                    policy = this.initialAssignedPolicy;
                }

                return policy;
            }
        }

        /// <summary>
        /// Gets the access policy which is to be used.
        /// </summary>
        /// <value>The pending access policy.</value>
        internal IAccessPolicy PendingPolicy
        {
            get
            {
                IAccessPolicy pending = null;

                // This is what UpdateAccessPolicyAssignment receives whenever a non-null option is
                // assigned.
                if (this.policy != null)
                {
                    pending = this.policy.Policy.PendingPolicy;
                }
                else // not editing, get default policy
                {
                    pending = this.initialAssignedPolicy.PendingPolicy;
                }

                return pending;
            }
        }

        /// <summary>
        /// Gets the system ID.
        /// </summary>
        public string SystemId
        {
            get { return this.pair.SystemId; }
        }

        /// <summary>
        /// Gets the WACN ID.
        /// </summary>
        public string Wacn
        {
            get { return this.pair.Wacn; }
        }
    }
}
