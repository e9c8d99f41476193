/*
 * Copies security keys from one source dongle to each chosen destination on a BackgroundWorker,
 * and reports progress through one SecurityKeyCopyViewModel per destination. The constructor
 * builds those children, which all share the same dispatcher and passwords object, and hooks up
 * the worker. Initialize then starts the run. When every destination has been tried, IsDone turns
 * true and raises a change notification.
 */
using AACComponent;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    public sealed class CopySecurityKeysProgressViewModel : ViewModel
    {
        /// <summary>
        /// Holds one child per destination, filled in the constructor in the order given. The UI
        /// binds to it through Copies, and DoWork copies in this same order.
        /// </summary>
        private ObservableCollection<SecurityKeyCopyViewModel> copyViewModels = new ObservableCollection<SecurityKeyCopyViewModel>();
        private Dispatcher dispatcher;
        private bool disposed;
        private bool isDone;

        public CopySecurityKeysProgressViewModel(Dispatcher dispatcher, ILicense sourceDongle, IList<LicenseViewModel> destinationDongles, SecurityKeysPasswordsViewModel passwords)
        {
            this.dispatcher = dispatcher;

            foreach (LicenseViewModel dongleViewModel in destinationDongles)
            {
                SecurityKeyCopyViewModel model = new SecurityKeyCopyViewModel(dispatcher, sourceDongle, dongleViewModel);
                model.PasswordsViewModel = passwords;
                copyViewModels.Add(model);
            }

            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this worker already exists when
        /// the constructor attaches its handlers.
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();

        /// <summary>
        /// Must be called once after construction to start the copies. RunWorkerAsync throws if the
        /// worker is still busy, and after Dispose the field is null.
        /// </summary>
        public void Initialize()
        {
            backgroundWorker.RunWorkerAsync();
        }

        ~CopySecurityKeysProgressViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposed is set first, so a second call does nothing. A finalizer call, with disposing
        /// false, only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                disposed = true;
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    if (backgroundWorker != null)
                    {
                        // Dispose managed resources.
                        backgroundWorker.Dispose();
                        backgroundWorker = null;
                    }
                }
            }
        }

        public ObservableCollection<SecurityKeyCopyViewModel> Copies
        {
            get
            {
                return copyViewModels;
            }
        }

        /// <summary>
        /// Runs on a worker thread. An exception is caught per destination, which is then marked
        /// Failed and logged with its Id, a newline and the exception, so one failing dongle does
        /// not stop the rest.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (SecurityKeyCopyViewModel vm in copyViewModels)
            {
                try
                {
                    vm.Copy();
                }
                catch (Exception ex)
                {
                    vm.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToCopySecurityKeyContentsToDongleException, vm.Id, Environment.NewLine, ex));
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context that was current when
        /// RunWorkerAsync ran, after every destination has been tried.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsDone = true;
        }

        public bool IsDone
        {
            get
            {
                return isDone;
            }
            set
            {
                isDone = value;
                RaisePropertyChanged("IsDone");
            }
        }
    }
}
