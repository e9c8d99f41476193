using System;
using System.ComponentModel;
using System.Linq;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Encapsulates an access policy and its association with
    /// a license, including whether its association with a
    /// license has been modified from its original.
    /// </summary>
    public sealed class AccessPolicyAssignmentOptionViewModel : ViewModel, IDisposable
    {
        private bool disposed;
        private AccessPolicyViewModel policy;
        private LicenseViewModel license;
        private bool hasChanges;

        /// <summary>
        /// Initializes a new instance of AccessPolicyAssignmentOptionViewModel.
        /// </summary>
        /// <param name="policy">An instance of AccessPolicyViewModel.</param>
        /// <param name="license">An instance of LicenseViewModel.</param>
        internal AccessPolicyAssignmentOptionViewModel(AccessPolicyViewModel policy, LicenseViewModel license)
        {
            this.policy = policy;
            // The policy's event holds a reference to this instance, keeping it reachable while
            // the policy is; Dispose must be called to detach it.
            this.policy.PropertyChanged += AccessPolicyViewModel_PropertyChanged;
            this.license = license;
        }

        /// <summary>
        /// Finalizes this instance.
        /// </summary>
        ~AccessPolicyAssignmentOptionViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets a newly-created, managed copy of the associated policy.
        /// </summary>
        public AccessPolicyViewModelSource AccessPolicySource
        {
            get { return policy.AccessPolicySource; }
        }

        /// <summary>
        /// Handles a property changed occurring in the associated policy.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Contains event data.</param>
        private void AccessPolicyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Policy changes are re-raised under the same names so views bound to this option
            // update as well.
            switch (e.PropertyName)
            {
                case "DisplayName":
                    RaisePropertyChanged("DisplayName");
                    break;

                case "HasErrors":
                    RaisePropertyChanged("HasErrors");
                    break;

                case "HasChanges":
                    AccessPolicyViewModel vm = sender as AccessPolicyViewModel;
                    // The object casts force a reference comparison, so only pairs assigned to
                    // this exact policy instance match, whatever equality the types define.
                    foreach (WacnSystemIdViewModel item in from x in license.WacnSystemIdPolicies
                                                           where (object)x.AccessPolicy.Policy == (object)vm
                                                           select x)
                    {
                        // Each matching item overwrites the flag, so the last match decides it;
                        // with no match the previous value is kept.
                        HasChanges = license.HasChangesComparedToOriginalPolicy(item);
                        license.UpdateAccessPolicyAssignment(item.Pair, item.PendingPolicy);
                    }
                    // These are raised even when nothing matched, so bindings to this option
                    // always refresh after the policy's change state moves.
                    RaisePropertyChanged("HasErrors");
                    RaisePropertyChanged("HasChanges");
                    RaisePropertyChanged("HasChangesInPolicy");
                    break;
            }
        }

        /// <summary>
        /// Gets the displayable name of the associated policy.
        /// </summary>
        public string DisplayName
        {
            get { return policy.DisplayName; }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <param name="disposing">Whether this instance is being disposed explicitly.</param>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set before cleanup, so repeated Dispose calls do nothing.
                disposed = true;

                // On the finalizer path the policy is left alone, since other managed objects may
                // already have been finalized.
                if (disposing)
                {
                    if (policy != null)
                        policy.PropertyChanged -= AccessPolicyViewModel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Gets whether the policy has errors.
        /// </summary>
        public override bool HasErrors
        {
            get { return policy.HasErrors; }
        }

        /// <summary>
        /// Gets or sets whether the association between the underlying policy
        /// and the license is different from the as-loaded association.
        /// </summary>
        public bool HasChanges
        {
            get { return hasChanges; }
            set
            { 
                // Notification is raised even when the value is unchanged.
                hasChanges = value;
                RaisePropertyChanged("HasChanges");
            }
        }

        /// <summary>
        /// Gets whether the policy is different from the as-loaded policy.
        /// </summary>
        public bool HasChangesInPolicy
        {
            get { return policy.HasChanges; }
        }

        /// <summary>
        /// Gets the associated license.
        /// </summary>
        public LicenseViewModel License
        {
            get { return license; }
        }

        /// <summary>
        /// Gets the associated policy.
        /// </summary>
        public AccessPolicyViewModel Policy
        {
            get { return policy; }
        }
    }
}
