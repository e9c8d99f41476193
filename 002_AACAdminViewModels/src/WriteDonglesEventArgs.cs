/*
 * Carries to an event's handlers the list of license view models whose dongles are to be written.
 */
using System;
using System.Collections.Generic;

namespace AACAdmin.ViewModels
{
    public sealed class WriteDonglesEventArgs : EventArgs
    {
        private IList<LicenseViewModel> donglesToWrite;

        public WriteDonglesEventArgs(IList<LicenseViewModel> donglesToWrite)
        {
            this.donglesToWrite = donglesToWrite;
        }

        public IList<LicenseViewModel> DonglesToWrite
        {
            get
            {
                return this.donglesToWrite;
            }
        }
    }
}
