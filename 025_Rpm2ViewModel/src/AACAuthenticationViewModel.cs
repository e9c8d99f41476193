using Caliburn.Micro;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Password dialog for one dongle licence (AACAuthenticationView). The caller fills in the
    /// dongle, the count of wrong attempts and the title, shows it, then reads Result and the
    /// password and hands them to the licence manager; this dialog checks nothing itself.
    /// </summary>
    public class AACAuthenticationViewModel : Screen
    {
        private MessageBoxResult _result = MessageBoxResult.Cancel;
        private string _dongleID;
        private string _attempt;
        private string _aacPassword;
        private bool _hasSecurityKeys;
        private bool _authenticateSecurityKeys;

        public string Title
        {
            get { return DisplayName; }
            set { DisplayName = value; }
        }

        public string DongleID
        {
            get { return _dongleID; }
            set { _dongleID = value; NotifyOfPropertyChange("DongleID"); }
        }

        /// <summary>Wrong password attempts so far, as shown.</summary>
        public string Attempt
        {
            get { return _attempt; }
            set { _attempt = value; NotifyOfPropertyChange("Attempt"); }
        }

        public string AACPassword
        {
            get { return _aacPassword; }
            set { _aacPassword = value; NotifyOfPropertyChange("AACPassword"); }
        }

        /// <summary>The licence has security keys, so the dialog offers to authenticate them too.</summary>
        public bool HasSecurityKeys
        {
            get { return _hasSecurityKeys; }
            set { _hasSecurityKeys = value; NotifyOfPropertyChange("HasSecurityKeys"); }
        }

        public bool AuthenticateSecurityKeys
        {
            get { return _authenticateSecurityKeys; }
            set { _authenticateSecurityKeys = value; NotifyOfPropertyChange("AuthenticateSecurityKeys"); }
        }

        /// <summary>Cancel unless OK was pressed, so closing the window any other way cancels.</summary>
        public MessageBoxResult Result
        {
            get { return _result; }
            set { _result = value; NotifyOfPropertyChange("Result"); }
        }

        public void Btnok()
        {
            Result = MessageBoxResult.OK;
            TryClose(true);
        }

        public void BtnCancel()
        {
            Result = MessageBoxResult.Cancel;
            TryClose(false);
        }
    }
}
