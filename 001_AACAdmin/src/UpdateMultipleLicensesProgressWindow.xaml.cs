/*
 * Shows the progress of a multi-license update run by an UpdateMultipleLicensesProgressViewModel
 * from the caller. The view model is bound, started after the first render, and reports completion
 * through IsDone. When IsDone turns true, command states are refreshed and a sound plays.
 * OnClosing blocks closing while the work runs. Otherwise OnClosing disposes the view model
 * itself, so closing by the button or the title bar both release it.
 */
using AACAdmin.ViewModels;
using System.ComponentModel;
using System.Media;
using System.Windows;
using System.Windows.Input;

namespace AACAdmin
{
    /// <summary>Interaction logic for UpdateMultipleLicensesProgressWindow.xaml</summary>
    public sealed partial class UpdateMultipleLicensesProgressWindow : Window
    {
        public UpdateMultipleLicensesProgressWindow(UpdateMultipleLicensesProgressViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;

            this.viewModel.PropertyChanged += this.viewModel_PropertyChanged;
            this.DataContext = viewModel;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!this.viewModel.IsDone)
            {
                MessageBox.Show(
                    this,
                    "Please wait for the License Update operation to finish.",
                    Application.Current.MainWindow.Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                e.Cancel = true;
                // Returning here keeps the still-running view model from being disposed below.
                return;
            }

            // Disposal happens only after the cancel check has passed, so it runs exactly when the
            // close goes ahead. The field is then cleared.
            this.viewModel.Dispose();
            this.viewModel = null;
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
                    // Makes WPF re-query CanExecute on every command, so command-bound controls
                    // reflect the finished state without waiting for user input.
                    CommandManager.InvalidateRequerySuggested();
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        private UpdateMultipleLicensesProgressViewModel viewModel;
    }
}
