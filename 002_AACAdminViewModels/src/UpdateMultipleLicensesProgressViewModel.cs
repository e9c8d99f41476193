/*
 * Updates several licenses one after another on a background thread and exposes a progress entry
 * per license for binding. The constructor wraps each license in an UpdateLicenseViewModel that
 * shares the dispatcher. Initialize starts the worker, DoWork calls Update on each entry in list
 * order, and RunWorkerCompleted sets IsDone after the loop. An exception from one update marks
 * only that entry failed. Dispose releases the worker, so Initialize must be called first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    public sealed class UpdateMultipleLicensesProgressViewModel : ViewModel, IDisposable
    {
        private Dispatcher dispatcher;
        /// <summary>
        /// Filled once in the constructor. An empty input list gives a run that completes with
        /// IsDone true and no entries.
        /// </summary>
        private ObservableCollection<UpdateLicenseViewModel> updates = new ObservableCollection<UpdateLicenseViewModel>();
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        private bool isDone;
        private bool disposed;
        internal UpdateMultipleLicensesProgressViewModel(Dispatcher dispatcher, IList<LicenseViewModel> licensesToUpdate)
        {
            this.dispatcher = dispatcher;

            foreach (LicenseViewModel license in licensesToUpdate)
            {
                UpdateLicenseViewModel updateLicenseViewModel = new UpdateLicenseViewModel(this.dispatcher, license);
                updates.Add(updateLicenseViewModel);
            }
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
        }

        ~UpdateMultipleLicensesProgressViewModel()
        {
            Dispose(false);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (UpdateLicenseViewModel updateLicenseViewModel in this.updates)
            {
                try
                {
                    updateLicenseViewModel.Update();
                }
                catch (Exception ex)
                {
                    // Update sets Processing before it can throw, so this step moves the entry to
                    // Failed and makes its IsDone true. The error is logged with the license Id.
                    updateLicenseViewModel.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format("Unable to update license {0}:{1}{2}", updateLicenseViewModel.Id, Environment.NewLine, ex));
                }
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns, on the thread that called RunWorkerAsync when that thread
            // has a synchronization context.
            this.IsDone = true;
        }

        public ObservableCollection<UpdateLicenseViewModel> Updates
        {
            get
            {
                return this.updates;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path passes false and only sets the flag. The worker is disposed and
        /// nulled once, and only through Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (this.backgroundWorker != null)
                    {
                        this.backgroundWorker.Dispose();
                        this.backgroundWorker = null;
                    }
                }
            }
        }

        public void Initialize()
        {
            this.backgroundWorker.RunWorkerAsync();
        }

        public bool IsDone
        {
            get
            {
                return this.isDone;
            }

            set
            {
                this.isDone = value;
                this.RaisePropertyChanged("IsDone");
            }
        }
    }
}
