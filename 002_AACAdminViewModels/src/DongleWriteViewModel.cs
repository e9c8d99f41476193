using System;
using System.Windows.Threading;
using AACComponent;

using TinyLogLib;
using System.Globalization;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Progress row for writing one dongle. Write runs on the background thread, and changes to the
    /// license view model go through the dispatcher to the UI thread.
    /// </summary>
    public sealed class DongleWriteViewModel : ViewModel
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
        private LicenseViewModel dongleToWrite;

        private DongleOperationState state;

        internal DongleWriteViewModel(Dispatcher dispatcher, LicenseViewModel dongleToWrite)
        {
            this.dispatcher = dispatcher;
            this.dongleToWrite = dongleToWrite;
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

        internal void Write()
        {
            // Update the state to "Processing".
            this.ChangeToProcessingState();
            
            //dongle refresh
            this.dongleToWrite.RefreshStateFromDongle();

            // Check if license file is "stable" (i.e. not displaying unsaved data). If it is, then we can do the write.
            if (this.dongleToWrite.CanProceedWithWrite)
            {
                // An exception from the refresh or from this write propagates to the caller's
                // loop, which marks the row Failed and logs it.
                if (LicenseManager.WriteAllDongleSettingsFor(dongleToWrite.License))
                {
                    // Here the row turns Complete before ApplyWrite runs on the UI thread. Invoke
                    // then blocks the worker until ApplyWrite finishes, so the next dongle starts
                    // afterwards.
                    this.ChangeToCompleteState();

                    this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        dongleToWrite.ApplyWrite();
                    }));
                }
                else
                {
                    this.ChangeToFailedState();

                    this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        dongleToWrite.Refresh();
                    }));
                }
            }
            // If the license is not allowed to be written, there's no point of continuing. Because the license in memory is different from the
            // one in the dongle (possible the user removed and replaced it with a different dongle), so left the write state in failed.
            else
            {
                TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture, "Unable to write to dongle {0} because its state has changed.", dongleToWrite.Id));
                this.ChangeToFailedState();

                this.dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    dongleToWrite.Refresh();
                }));
            }
        }

        public string Id
        {
            get
            {
                return this.dongleToWrite.Id;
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
                return this.dongleToWrite.Name;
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

        public string Type
        {
            get
            {
                return dongleToWrite.Type;
            }
        }
    }
}
