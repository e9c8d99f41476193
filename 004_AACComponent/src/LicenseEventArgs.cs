using System;

namespace AACComponent
{
    /// <summary>
    /// Carries the license involved in an event; the reference is passed as is and may be null.
    /// </summary>
    public sealed class LicenseEventArgs : EventArgs
    {
        private ILicense license;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseEventArgs" /> class.
        /// </summary>
        /// <param name="license">The license.</param>
        public LicenseEventArgs(ILicense license)
        {
            this.license = license;
        } // ctor()

        public ILicense License { get { return license; } }
    } // LicenseEventArgs
}
