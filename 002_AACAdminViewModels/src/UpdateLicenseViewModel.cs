using AACComponent;
using System;
using System.Windows.Threading;
using TinyLogLib;
using System.Globalization;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Progress row for one license update. Update runs on the background thread, and changes to
    /// the license view model go through the dispatcher to the UI thread.
    /// </summary>
    public sealed class UpdateLicenseViewModel : ViewModel
    {
        /// <summary>
        /// Defines the DongleOperationState type to make it easier to switch on and track the state that the dongle is currently in.
        /// </summary>
        private enum DongleOperationState
        {
            /// <summary>
            /// Waiting is the default value, so a new row starts there.
            /// </summary>
            Waiting,
            Processing,
            Failed,
            Complete
        }

        private Dispatcher dispatcher;
        private LicenseViewModel license;

        private DongleOperationState state;

        internal UpdateLicenseViewModel(Dispatcher dispatcher, LicenseViewModel license)
        {
            this.dispatcher = dispatcher;
            this.license = license;
        }
        
        /// <summary>
        /// Changes to complete state.
        /// </summary>
        private void ChangeToCompleteState()
        {
            this.State = DongleOperationState.Complete;
        }

        /// <summary>
        /// Changes to failed state.
        /// </summary>
        internal void ChangeToFailedState()
        {
            this.State = DongleOperationState.Failed;
        }

        /// <summary>
        /// Changes to processing state.
        /// </summary>
        private void ChangeToProcessingState()
        {
            this.State = DongleOperationState.Processing;
        }

        /// <summary>
        /// Updates the license.
        /// </summary>
        internal void Update()
        {
            // Update the state to "Processing".
            this.ChangeToProcessingState();

            //dongle refresh
            this.license.RefreshStateFromDongle();

            // Check if the license file is "stable" (i.e. not displaying unsaved data). If it is, then we can try
            // and update the license.
            if (this.license.CanProceedWithWrite)
            {
                // Exceptions from RefreshStateFromDongle or UpdateLicense propagate to the
                // caller's loop, which marks the row Failed and logs them.
                string returnMessage = string.Empty;

                if (LicenseManager.UpdateLicense(license.License, out returnMessage))
                {
                    // Invoke blocks the worker until the UI thread has reloaded the view model. So
                    // the row shows Complete only after the reload, and the next license starts
                    // after that.
                    this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // Apply the write on the license view model.
                        license.ReloadViewModelFromLicense();
                        license.Refresh();
                    }));

                    this.ChangeToCompleteState();
                }
                // Notice that in case the license was not updated, the view model license is not refreshed so the data is not lost.
                else
                {
                    this.ChangeToFailedState();

                    this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        license.Refresh();
                    }));
                }
            }
            // If the license is not allowed to be written, there's no point of continuing. Because the license in memory is different from the
            // one in the dongle (possible the user removed and replaced it with a different dongle), so left the write state in failed.
            else
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, "Unable to write to dongle {0} because its state has changed.", license.Id));
                this.ChangeToFailedState();

                this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    license.Refresh();
                }));
            }
        }

        public string Id
        {
            get
            {
                return this.license.Id;
            }
        }

        public bool IsComplete
        {
            get
            {
                return this.state == DongleOperationState.Complete;
            }
        }

        public bool IsDone
        {
            get
            {
                // True for either end state, so a row counts as done whether it succeeded or
                // failed.
                return this.IsFailed || this.IsComplete;
            }
        }

        public bool IsFailed
        {
            get
            {
                return this.state == DongleOperationState.Failed;
            }
        }

        public bool IsProcessing
        {
            get
            {
                return this.state == DongleOperationState.Processing;
            }
        }

        public bool IsWaiting
        {
            get
            {
                return this.state == DongleOperationState.Waiting;
            }
        }

        public string Name
        {
            get
            {
                return this.license.Name;
            }
        }

        /// <summary>
        /// Sets the state of the write.
        /// </summary>
        private DongleOperationState State
        {
            // Every transition raises all five flags, because one change can flip several of them
            // at once; IsDone follows from IsFailed and IsComplete.
            set
            {
                this.state = value;

                // Tell the UI to update.
                this.RaisePropertyChanged("IsComplete");
                this.RaisePropertyChanged("IsFailed");
                this.RaisePropertyChanged("IsProcessing");
                this.RaisePropertyChanged("IsWaiting");
                this.RaisePropertyChanged("IsDone");
            }
        }

        public string Type
        {
            get
            {
                return license.Type;
            }
        }
    }
}
