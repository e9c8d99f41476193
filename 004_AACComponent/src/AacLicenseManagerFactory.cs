/*
 * Lazily builds a single AacLicenseManager and hands back that same instance on every
 * CreateLicenseManager call. Disposing the factory also disposes the manager and clears the cached
 * reference.
 */
using System;

#pragma warning disable 1591

namespace AACComponent
{
    public class AacLicenseManagerFactory : IDisposable
    {
        #region - Data Members -

        /// <summary>
        /// The cached manager. The factory owns it and disposes it from Dispose.
        /// </summary>
        private IAacLicenseManager aacLicenseManager;

        private bool disposed;

        #endregion

        #region - Construction / Destruction -

        public AacLicenseManagerFactory() { }

        ~AacLicenseManagerFactory()
        {
            this.Dispose(false);
        }
        #endregion

        #region - Interface Implementations -

        #region - IDisposable Implementation -

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the explicit Dispose path (disposing is true) touches the manager, while the
        /// finalizer path just sets the flag. The disposed flag makes repeated calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing && (this.aacLicenseManager != null))
                {
                    this.aacLicenseManager.Dispose();
                    this.aacLicenseManager = null;
                }
                this.disposed = true;
            }
        }
        #endregion

        #region - Factory Methods -

        /// <summary>
        /// Builds the manager with a null argument on the first call only, and returns the cached
        /// instance on later calls.
        /// </summary>
        public IAacLicenseManager CreateLicenseManager()
        {
            if (this.aacLicenseManager == null)
                this.aacLicenseManager = new AacLicenseManager(null);

            return this.aacLicenseManager;
        }
        #endregion

        #endregion
    }
}
