using Caliburn.Micro;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Asks whether a newly chosen audio config file updates the existing configuration, clears
    /// it, or is cancelled (UpdateClearConfirmView). The caller reads Result after the dialog.
    /// </summary>
    public class UpdateClearConfirmViewModel : Screen
    {
        private VACFileChangeMode _result = VACFileChangeMode.Cancel;
        private string _showMessage;

        public string ShowMessage
        {
            get { return _showMessage; }
            set { _showMessage = value; NotifyOfPropertyChange("ShowMessage"); }
        }

        /// <summary>Cancel unless Update or Clear was pressed.</summary>
        public VACFileChangeMode Result
        {
            get { return _result; }
            set { _result = value; NotifyOfPropertyChange("Result"); }
        }

        public void btnUpdate()
        {
            Result = VACFileChangeMode.Update;
            TryClose(true);
        }

        public void btnClear()
        {
            Result = VACFileChangeMode.Clear;
            TryClose(true);
        }

        public void btnCancel()
        {
            Result = VACFileChangeMode.Cancel;
            TryClose(false);
        }
    }
}
