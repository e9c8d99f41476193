using Desaware.MachineLicense40;

namespace AACComponent
{
    /// <summary>
    /// Represents the security key interface 
    /// </summary>
    public interface IAacSecurityKey
    {
        /// <summary>
        /// Name assigned to a security key in the form of Key(x), where x is the bit position
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// Value assigned to a security key in the form of bytes (1 | 2 | 4 | 8 | 16 | 32 | 64 | 128 ...)
        /// </summary>
        long Value { get; }
    }

    /// <summary>
    /// Implements the security key interface
    /// </summary>
    internal class AacSecurityKey : IAacSecurityKey
    {
        private string name;
        private long value;

        /// <summary>
        /// Copy constructor that takes the fields straight from the other key.
        /// </summary>
        public AacSecurityKey(AacSecurityKey aacSecurityKey)
        {
#pragma warning disable IDE0017 // Simplify object initialization
            name = aacSecurityKey.name;
#pragma warning restore IDE0017 // Simplify object initialization
            value = aacSecurityKey.value;
        }

        public AacSecurityKey(string name, long value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// The name comparison uses the current culture and ignores case, so equality can vary with
        /// the machine's culture. The value must match exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            var securityKey = obj as IAacSecurityKey;

            if (securityKey != null)
            {
                isEqual = string.Compare(securityKey.Name, name, System.StringComparison.CurrentCultureIgnoreCase) == 0;
                if (isEqual)
                {
                    isEqual = securityKey.Value == value;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// The name hash ignores case under the current culture, matching Equals. A null name
        /// throws here.
        /// </summary>
        public override int GetHashCode()
        {
            return (17 * 29 + System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.name)) * 29 + this.value.GetHashCode();
        }

        #region IAacSecurityKey Members

        public string Name
        {
            get { return name; }
        }

        public long Value
        {
            get { return value; }
        }

        #endregion
    }
}
