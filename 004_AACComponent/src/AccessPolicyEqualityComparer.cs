using System;
using System.Collections.Generic;

namespace AACComponent
{
    internal sealed class AccessPolicyEqualityComparer : IEqualityComparer<IAccessPolicy>
    {
        #region - IEqualityComparer<IAccessPolicy> Implementation -

        /// <summary>
        /// Two policies are equal only when Equals holds and their names match ignoring case under
        /// the current culture.
        /// </summary>
        public bool Equals(IAccessPolicy x, IAccessPolicy y)
        {
            bool result = x.Equals(y);
            if (result)
            {
                result = String.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase) == 0;
            }

            return result;
        }

        /// <summary>
        /// The name hash ignores case under the current culture, matching Equals; a null name
        /// hashes as 0.
        /// </summary>
        public int GetHashCode(IAccessPolicy obj)
        {
            return (17 * 29 + obj.GetHashCode()) * 29 + (obj.Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Name));
        }
        #endregion
    }
}
