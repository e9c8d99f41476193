namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Describes listed types
    /// </summary>
    public enum AccessPolicyViewModelSource
    {
        /// <summary>
        /// The default option is looked up by Unrestricted or ReadOnly. Custom loses ties when
        /// several policies match.
        /// </summary>
        Unrestricted,
        ReadOnly,
        Custom,
        Dongle,
        Reserved,
        Interop
    }
}
