/*
 * Shows the progress of a dongle copy run by a CopyDonglesProgressViewModel that the caller
 * supplies. The view model is bound as data context and started after the window first renders. It
 * reports completion through IsDone, which plays a sound when it turns true. Closing is refused
 * until IsDone is true.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Media;
using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for CopyDonglesProgressWindow.xaml</summary>
    public partial class CopyDonglesProgressWindow : Window
    {
        public CopyDonglesProgressWindow(CopyDonglesProgressViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;

            this.viewModel.PropertyChanged += this.viewModel_PropertyChanged;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Close runs OnClosing synchronously, so by the time the check below runs the close has
        /// either gone through or been cancelled. The IsDone test mirrors OnClosing, so the view
        /// model is disposed only when the window really closed. Clearing the field stops a second
        /// dispose.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();

            if (this.viewModel != null && this.viewModel.IsDone)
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
                    "Please wait for the Dongle Copy operation to finish.",
                    Application.Current.MainWindow.Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                // base.OnClosing has already raised the Closing event, so setting Cancel here is
                // what keeps the window open.
                e.Cancel = true;
            }
        }

        protected override void OnContentRendered(System.EventArgs e)
        {
            base.OnContentRendered(e);

            // Runs after the window's content has rendered, so the operation begins with the
            // window already on screen.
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

        private CopyDonglesProgressViewModel viewModel;
    }
}
