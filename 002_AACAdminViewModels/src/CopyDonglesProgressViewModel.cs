/*
 * Copies one source dongle's settings onto several destination dongles on a background thread and
 * exposes a progress entry per destination for binding. The constructor wraps each destination in
 * a DongleCopyViewModel, and all entries share the source, the dispatcher and the copy options.
 * Initialize starts the worker. Its DoWork copies the destinations one after another, and
 * RunWorkerCompleted sets IsDone once that loop ends. A failure on one destination marks only that
 * entry failed. Dispose releases the worker, so Initialize has to be called before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using AACComponent;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    public sealed class CopyDonglesProgressViewModel : ViewModel, IDisposable
    {
        private Dispatcher dispatcher;
        /// <summary>
        /// Filled only in the constructor, in the order of destinationDongles, so the worker
        /// enumerates a fixed set. An empty list gives a run that ends at once with IsDone true.
        /// </summary>
        private ObservableCollection<DongleCopyViewModel> copies = new ObservableCollection<DongleCopyViewModel>();
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        private bool isDone;
        private bool disposed;
        /// <summary>
        /// These copy options are captured at construction and passed unchanged to every entry's
        /// Copy call.
        /// </summary>
        private bool passwordProtected;
        private string password;
        private bool copySecurityKeys;

        public CopyDonglesProgressViewModel(Dispatcher dispatcher, ILicense sourceDongle, IList<LicenseViewModel> destinationDongles, bool passwordProtected = false, string password = null, bool copySecurityKeys = false)
        {
            this.dispatcher = dispatcher;
            
            foreach (LicenseViewModel destination in destinationDongles)
            {
                DongleCopyViewModel dongleCopyViewModel = new DongleCopyViewModel(this.dispatcher, sourceDongle, destination);
                copies.Add(dongleCopyViewModel);
            }
            this.passwordProtected = passwordProtected;
            this.password = password;
            this.copySecurityKeys = copySecurityKeys;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
        }

        ~CopyDonglesProgressViewModel()
        {
            Dispose(false);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (DongleCopyViewModel copy in this.copies)
            {
                try
                {
                    copy.Copy(this.passwordProtected, this.password, this.copySecurityKeys);
                }
                catch (Exception ex)
                {
                    // Copy sets Processing before it can throw, so this step moves the entry to
                    // Failed and makes its IsDone true. The error is logged with the destination
                    // Id, and the loop continues with the next dongle.
                    copy.ChangeToFailedState();
                    TinyLog.Singleton.LogError(string.Format("Unable copy dongle contents to dongle {0}:{1}{2}", copy.Id, Environment.NewLine, ex));
                }
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns, on the thread that called RunWorkerAsync when that thread
            // has a synchronization context, so IsDone becomes true only after every entry was
            // tried.
            this.IsDone = true;
        }

        public ObservableCollection<DongleCopyViewModel> Copies
        {
            get
            {
                return this.copies;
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
