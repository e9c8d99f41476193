/*
 * Shows the progress of writing a list of dongles. The window builds its own
 * WriteDonglesProgressViewModel from its Dispatcher and the given licenses. The view model starts
 * after the first render, and closing is blocked until IsDone is true. On completion the window
 * refreshes command states and plays a sound. Closing does not dispose the view model; only the
 * window's IDisposable implementation releases it.
 */
using AACAdmin.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Windows;
using System.Windows.Input;

namespace AACAdmin
{
    /// <summary>Interaction logic for WriteDonglesProgressWindow.xaml</summary>
    public partial class WriteDonglesProgressWindow : Window, IDisposable
    {
        public WriteDonglesProgressWindow(IList<LicenseViewModel> donglesToWrite)
        {
            InitializeComponent();

            // The window creates and owns this view model, and it is handed this window's
            // Dispatcher together with the list.
            this.viewModel = new WriteDonglesProgressViewModel(this.Dispatcher, donglesToWrite);
            this.viewModel.PropertyChanged += this.viewModel_PropertyChanged;
            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// The finalizer passes false, which only marks the window disposed. The managed view model
        /// is never touched from the finalizer thread.
        /// </summary>
        ~WriteDonglesProgressWindow()
        {
            this.Dispose(false);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OnClosing reads viewModel without a null check, and Dispose clears it. Dispose is
        /// therefore meant to run only after the window has closed. SuppressFinalize then skips the
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag is set before any release, so repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                this.disposed = true;

                if (disposing)
                {
                    if (this.viewModel != null)
                    {
                        this.viewModel.Dispose();
                        this.viewModel = null;
                    }
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // If the write is still running, the close is cancelled after base.OnClosing has
            // already raised Closing.
            if (!this.viewModel.IsDone)
            {
                MessageBox.Show(
                    this,
                    "Please wait for the Dongle Write operation to finish.",
                    Application.Current.MainWindow.Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                e.Cancel = true;
            }
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            this.viewModel.Initialize();
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDone")
            {
                if (this.viewModel.IsDone)
                {
                    // Re-queries CanExecute on all commands so that command-bound buttons update
                    // as soon as the write finishes.
                    CommandManager.InvalidateRequerySuggested();
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        private bool disposed;
        private WriteDonglesProgressViewModel viewModel;
    }
}
