/*
 * Caliburn.Micro screen behind a delete confirmation dialog, titled from the translated
 * "DeleteHeader" text. It holds the message, the chosen MessageBoxResult, whether yes/no buttons
 * show, and a checkbox. Ticking that checkbox switches off the delete-confirm preference on the
 * current personality view model, which it reaches through PersonalityDistributor.
 */
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using System.Windows;

namespace RPM2_ViewModel
{
    public class DeleteConfirmWindowViewModel : Screen
    {
        private MessageBoxResult result;
        bool _deleteCheckBox;
        string _showMessage;
        bool _showYeNoBtn;
        Visibility _deleteCheckBoxVisibility;

        public DeleteConfirmWindowViewModel(bool showYeNoBtn)
        {
            DisplayName = Translate.Translate("DeleteHeader").ToString();
            _showYeNoBtn = showYeNoBtn;
        }

        public DeleteConfirmWindowViewModel()
        {
            DisplayName = Translate.Translate("DeleteHeader").ToString();
            // The parameterless constructor shows the yes/no buttons by default.
            _showYeNoBtn = true;
        }

        public MessageBoxResult Result
        {
            get { return result; }
            set { result = value; NotifyOfPropertyChange("Result"); }
        }

        public bool ShowYeNoButton
        {
            get { return _showYeNoBtn; }
            // ShowYeNoButton, ShowMessage and DeleteCheckboxVisibility raise no notification from
            // their setters, so a bound view is not told of later changes.
            set { _showYeNoBtn = value; }
        }

        public string ShowMessage
        {
            get
            {
                return _showMessage;
            }
            set
            {
                _showMessage = value;
            }
        }

        public bool DeleteCheckBox
        {
            get
            {
                return _deleteCheckBox;
            }
            set
            {
                _deleteCheckBox = value;
                // Acts only when the box is ticked and both the static view model and its perSynop
                // exist; unticking never turns the preference back on.
                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.perSynop != null && _deleteCheckBox == true)
                {
                    PersonalityDistributor._currentPersViewModel.perSynop.IsDeleteConfirmEnabledInPreference = false;
                }
                NotifyOfPropertyChange("DeleteCheckBox");
            }
        }

        public Visibility DeleteCheckboxVisibility
        {
            get { return _deleteCheckBoxVisibility; }
            set { _deleteCheckBoxVisibility = value; }
        }
    }
}
