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

        public int GetHashCode(IAccessPolicy obj)
        {
            return (17 * 29 + obj.GetHashCode()) * 29 + obj.Name.GetHashCode();
        }
        #endregion
    }
}
