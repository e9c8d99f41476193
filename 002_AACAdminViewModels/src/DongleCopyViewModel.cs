using System;
using AACComponent;
using TinyLogLib;
using System.Globalization;
using System.Windows.Threading;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Progress row for copying the source license onto one destination dongle. Copy runs on the
    /// background thread.
    /// </summary>
    public sealed class DongleCopyViewModel : ViewModel
    {
        /// <summary>
        /// Defines the DongleOperationState type to make it easier to switch on and track the state that the dongle is currently in.
        /// </summary>
        private enum DongleOperationState
        {
            Waiting,
            Processing,
            Failed,
            Complete
        }

        private Dispatcher dispatcher;
        /// <summary>
        /// The same source object is passed to every row of one copy run.
        /// </summary>
        private ILicense source;
        private LicenseViewModel destination;
        
        private DongleOperationState state;

        internal DongleCopyViewModel(Dispatcher dispatcher, ILicense source, LicenseViewModel destination)
        {
            this.dispatcher = dispatcher;
            this.source = source;
            this.destination = destination;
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
        /// The destination is re-read from its dongle first. Nothing is copied or written unless
        /// CanProceedWithWrite is then true.
        /// </summary>
        internal void Copy(bool passwordProtected, string password, bool copySecurityKeys)
        {
            // Update the state to "Processing".
            this.ChangeToProcessingState();

            //dongle refresh
            this.destination.RefreshStateFromDongle();

            // Check if license file is "stable" (i.e. not displaying unsaved data). If it is, then we can do the write.
            if (this.destination.CanProceedWithWrite)
            {
                // Copy the settings from source to license file view model
                this.destination.CopySettingsFrom(this.source, passwordProtected, password, copySecurityKeys);

                // If Write was successful
                if (LicenseManager.WriteAllDongleSettingsFor(destination.License))
                {
                    this.ChangeToCompleteState();
                }
                else
                {
                    this.ChangeToFailedState();                    
                }

                // Runs after success and failure alike, because CopySettingsFrom has already
                // changed the destination view model on the worker thread. Invoke blocks the
                // worker until the UI thread is done.
                this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    destination.RefreshName();
                    destination.UpdateWacnSystemIdListFromLicense();
                }));
            }
            // If the license is not allowed to be written, there's no point of continuing. Because the license in memory is different from the
            // one in the dongle (possible the user removed and replaced it with a different dongle), so left the write state in failed.
            else
            {
                // Nothing is copied in this branch, so the destination keeps its previous
                // settings.
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, "Unable to write to dongle {0} because its state has changed.", this.destination.Id));
                this.ChangeToFailedState();

                this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    destination.Refresh();
                }));
            }
        }

        public string Id
        {
            get
            {
                return this.destination.Id;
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
                // True for either end state, success or failure.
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
                return this.destination.Name;
            }
        }

        /// <summary>
        /// Sets the state of the write.
        /// </summary>
        private DongleOperationState State
        {
            // Every transition raises all five flags, because one change can flip several of them
            // at once.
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
    }
}
