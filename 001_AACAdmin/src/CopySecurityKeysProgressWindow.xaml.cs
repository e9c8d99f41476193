/*
 * Shows the progress of a security-key copy run by a CopySecurityKeysProgressViewModel from the
 * caller. The view model becomes the data context and starts its work after the first render. It
 * raises PropertyChanged for IsDone, and a sound plays when that becomes true. OnClosing refuses
 * to close while IsDone is false. OnClosed records that the window really closed, so the close
 * button knows when it may dispose the view model.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Media;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for CopySecurityKeysProgressWindow.xaml</summary>
    public partial class CopySecurityKeysProgressWindow : Window
    {
        private CopySecurityKeysProgressViewModel viewModel;

        /// <summary>
        /// Set only in OnClosed. It is read right after Close returns to tell whether OnClosing
        /// allowed the close.
        /// </summary>
        private bool closed;

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            this.closed = true;
        }

        public CopySecurityKeysProgressWindow(CopySecurityKeysProgressViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;

            this.viewModel.PropertyChanged += this.viewModel_PropertyChanged;
            this.DataContext = viewModel;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();

            // Disposal depends on the closed flag, not on IsDone directly. A close that OnClosing
            // cancelled therefore leaves the view model alive and still bound.
            if (this.closed && this.viewModel != null)
            {
                viewModel.Dispose();
                viewModel = null;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!this.viewModel.IsDone)
            {
                MessageBox.Show(
                    this,
                    StringsResource.res_PleaseWaitForTheDongleCopyOperationToFinish,
                    Application.Current.MainWindow.Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                // Cancelling after base.OnClosing keeps the window open while the copy runs. The
                // message text comes from the string resources, and the main window's title is
                // used as the caption.
                e.Cancel = true;
            }
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            // Starts the copy only after the window's content has been rendered.
            this.viewModel.Initialize();
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDone")
            {
                if (this.viewModel.IsDone)
                {
                    SystemSounds.Exclamation.Play();
                }
            }
        }
    }
}
