/*
 * Read-only view model that exposes a security key's Name and Value for display.
 */
using AACComponent;

namespace AACAdmin.ViewModels
{
    public sealed class SecurityKeyViewModel : ViewModel
    {
        /// <summary>
        /// Upper limit on keys per license, checked when ReadSecurityKeys imports keys.
        /// </summary>
        public const int MaxNumberOfSecurityKeys = 16;
        private ISecurityKey securityKey;

        internal SecurityKeyViewModel(ISecurityKey securityKey)
        {
            this.securityKey = securityKey;
        }

        public string Name
        {
            get
            {
                return this.securityKey.Name;
            }
        }

        public long Value
        {
            get
            {
                return this.securityKey.Value;
            }
        }
    }
}
