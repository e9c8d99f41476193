/*
 * Performs the security-key copy to a single destination dongle and reports its progress. State
 * starts at Waiting, and Copy moves it to Processing and then Complete, while ChangeToFailedState
 * lets the caller mark it Failed. Each change re-raises all the boolean flags the UI binds to. Id
 * and Name are read from the destination.
 */
using AACComponent;
using System;
using System.Windows.Threading;

namespace AACAdmin.ViewModels
{
    public sealed class SecurityKeyCopyViewModel : ViewModel
    {
        private Dispatcher dispatcher;
        private SecurityKeysPasswordsViewModel passwords;
        private LicenseViewModel destination;
        private ILicense source;
        private DongleOperationState state;

        public SecurityKeyCopyViewModel(Dispatcher dispatcher, ILicense source, LicenseViewModel destination)
        {
            this.dispatcher = dispatcher;
            this.source = source;
            this.destination = destination;
        }

        /// <summary>
        /// Write-only, and must be set before Copy, which reads both passwords from it.
        /// </summary>
        internal SecurityKeysPasswordsViewModel PasswordsViewModel
        {
            set
            {
                passwords = value;
            }
        }

        /// <summary>
        /// Called from a background thread, and the copy runs on that calling thread. The
        /// destination refresh is then marshalled to the dispatcher thread with Invoke, which
        /// blocks until it has run. If anything throws, the exception propagates and the state
        /// stays Processing until the caller sets Failed.
        /// </summary>
        internal void Copy()
        {
            ChangeToProcessingState();
            destination.CopySecurityKeysFrom(source, passwords.AdminPassword, passwords.UserPassword);
            destination.IsCopyingSecurityKeys = true;
            dispatcher.Invoke(
                DispatcherPriority.Normal,
                new Action(
                () =>
                {
                    destination.UpdateSecurityKeysFromLicense();
                }));

            ChangeToCompleteState();
        }

        private void ChangeToCompleteState()
        {
            State = DongleOperationState.Complete;
        }

        internal void ChangeToFailedState()
        {
            State = DongleOperationState.Failed;
        }

        private void ChangeToProcessingState()
        {
            State = DongleOperationState.Processing;
        }

        public string Id
        {
            get
            {
                return destination.Id;
            }
        }

        public bool IsComplete
        {
            get
            {
                return state == DongleOperationState.Complete;
            }
        }

        /// <summary>
        /// True for either end state, so a finished row shows as done whether it failed or
        /// completed.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return IsFailed || IsComplete;
            }
        }

        public bool IsFailed
        {
            get
            {
                return state == DongleOperationState.Failed;
            }
        }

        public bool IsProcessing
        {
            get
            {
                return state == DongleOperationState.Processing;
            }
        }

        public bool IsWaiting
        {
            get
            {
                return state == DongleOperationState.Waiting;
            }
        }

        public string Name
        {
            get
            {
                return destination.Name;
            }
        }

        /// <summary>
        /// Every flag is derived from the one state field, so each flag is notified on every
        /// change.
        /// </summary>
        private DongleOperationState State
        {
            set
            {
                state = value;
                RaisePropertyChanged("IsComplete");
                RaisePropertyChanged("IsFailed");
                RaisePropertyChanged("IsProcessing");
                RaisePropertyChanged("IsWaiting");
                RaisePropertyChanged("IsDone");
            }
        }

        /// <summary>
        /// Waiting is the first member, so a new instance reads as Waiting before Copy is called.
        /// </summary>
        private enum DongleOperationState
        {
            Waiting,
            Processing,
            Failed,
            Complete
        }
    }
}
