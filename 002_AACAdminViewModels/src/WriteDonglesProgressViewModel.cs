/*
 * Writes each license's settings to its dongle on a background thread, one after another, and
 * exposes a DongleWriteViewModel per dongle for binding. The constructor builds the entries.
 * Initialize starts the worker, DoWork calls Write on each entry in list order, and
 * RunWorkerCompleted sets IsDone once the loop ends. An exception from one write marks only that
 * entry failed. Dispose releases the worker, so Initialize has to be called before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;

using TinyLogLib;

namespace AACAdmin.ViewModels
{
    public sealed class WriteDonglesProgressViewModel : ViewModel, IDisposable
    {
        private Dispatcher dispatcher;
        /// <summary>
        /// Filled only in the constructor, in the order of writeDongles. An empty list gives a run
        /// that ends at once with IsDone true.
        /// </summary>
        private ObservableCollection<DongleWriteViewModel> writes = new ObservableCollection<DongleWriteViewModel>();
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        private bool isDone;
        private bool disposed;

        public WriteDonglesProgressViewModel(Dispatcher dispatcher, IList<LicenseViewModel> writeDongles)
        {
            this.dispatcher = dispatcher;

            foreach (LicenseViewModel write in writeDongles)
            {
                DongleWriteViewModel dongleWriteViewModel = new DongleWriteViewModel(this.dispatcher, write);
                writes.Add(dongleWriteViewModel);
            }
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
        }

        ~WriteDonglesProgressViewModel()
        {
            Dispose(false);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (DongleWriteViewModel write in this.writes)
            {
                try
                {
                    write.Write();
                }
                catch (Exception ex)
                {
                    // Write sets Processing before anything can throw, so this step moves the
                    // entry to Failed and makes its IsDone true. It then logs the dongle Id and
                    // continues with the next entry.
                    write.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format("Unable write contents to dongle {0}:{1}{2}", write.Id, Environment.NewLine, ex));
                }
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.IsDone = true;
        }

        public ObservableCollection<DongleWriteViewModel> Writes
        {
            get
            {
                return this.writes;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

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
            // BackgroundWorker throws if started again while still busy, and this call fails after
            // Dispose has nulled the worker.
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
