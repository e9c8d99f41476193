using AACComponent;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Associates an AccessPolicyPrivilege and a human-readable name of the privilege.
    /// </summary>    
    public sealed class AccessPolicyPrivilegeViewModel
    {
        /// <summary>
        /// Both fields are set only in the constructor, so an instance never changes after
        /// creation; the name is stored as given, without a null check.
        /// </summary>
        private AccessPolicyPrivilege privilege;
        private string name;

        /// <summary>
        /// Initializes a new instance of AccessPolicyPrivilegeViewModel.
        /// </summary>
        /// <param name="privilege">The privilege value.</param>
        /// <param name="name">The privilege's displayable name.</param>
        internal AccessPolicyPrivilegeViewModel(AccessPolicyPrivilege privilege, string name)
        {
            this.privilege = privilege;
            this.name = name;
        }

        /// <summary>
        /// Gets the displayable name of the privilege.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the privilege value.
        /// </summary>
        public AccessPolicyPrivilege Privilege
        {
            get { return privilege; }
        }
    }
}
