/*
 * Backs both the password entry dialog and the configure-password dialog for one license, and its
 * mode picks the flow. In entry mode, OK either sets a first password (when the license has none),
 * checks the entered password, or checks the security keys administrator password. In configure
 * mode, OK changes or removes the password after checking the current one. Both flows count failed
 * attempts on the license, save them, and ask the views through events to close, show a message or
 * refocus a box. Validation errors set by the Password and ConfirmPassword setters feed HasErrors,
 * which the two CanExecute methods use to enable OK.
 */
namespace AACAdmin.ViewModels
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using AACComponent;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A view model for the <see cref="PasswordView"/> and the <see cref="ConfigurePasswordView"/> windows.
    /// </summary>
    // Basic UML
    //  this class : ViewModel
    public sealed class PasswordViewModel : ViewModel
    {
        #region Private Variables
        /// <summary>
        /// Shared source of all state shown here; the constructor subscribes to its collection
        /// events, so it must be non-null when passed in.
        /// </summary>
        private LicenseViewModel license;
        /// <summary>
        /// Upper bound shown next to the attempt count, and the point at which the security keys
        /// are erased in the administrator flow.
        /// </summary>
        private const byte MaxIncorrectPasswordAttempts = 10;
        /// <summary>
        /// Starts true so the configure dialog opens with Change Password selected and the
        /// current-password box enabled.
        /// </summary>
        private bool isChangePassword;
        private bool isRemovePassword;
        private string currentPassword;
        private string password;
        private string confirmPassword;
        private string removePasswordCurrentPassword;
        /// <summary>
        /// Fixed at construction; chooses between the configure dialog, password entry and security
        /// keys administrator entry.
        /// </summary>
        private PasswordViewModelMode viewModelMode;
        private ICommand configurePasswordOKCommand;
        private ICommand enterPasswordOKCommand;
        /// <summary>
        /// Accepts only passwords of 8 to 127 characters that contain at least three of the four
        /// classes: digit, upper-case letter, lower-case letter and other character, and the four
        /// alternatives cover each such triple. Example: "abcdefG1" passes (lower, upper, digit);
        /// "abcdefgh1" fails with only two classes. Singleline lets '.' match newlines too, so the
        /// length check counts every character.
        /// </summary>
        private static Regex passwordExpression = new Regex(
    @"(?=^.{8,127}$)((?=.*\d)(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[^A-Za-z0-9])(?=.*[a-z])|(?=.*[^A-Za-z0-9])(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[A-Z])(?=.*[^A-Za-z0-9]))^.*",
    RegexOptions.Singleline
);
        #endregion

        #region Events
        /// <summary>
        /// Event that's raised when the <see cref="ConfigurePasswordView"/> should close.
        /// </summary>
        public event EventHandler RequestCloseConfigurePasswordDialog;
        /// <summary>
        /// Event that's raised when the <see cref="PasswordView"/> should close.
        /// </summary>
        public event EventHandler RequestCloseEnterPasswordDialog;
        /// <summary>
        /// Event that's raised when the <see cref="ConfigurePasswordView"/> should focus on the
        /// Current Password box for Change Password.
        /// </summary>
        public event EventHandler RequestFocusChangePasswordCurrentPassword;
        /// <summary>
        /// Event that's raised when the <see cref="ConfigurePasswordView"/> should focus on the
        /// Current Password box for Remove Password.
        /// </summary>
        public event EventHandler RequestFocusRemovePasswordCurrentPassword;
        /// <summary>
        /// Event that's raised when the <see cref="ConfigurePasswordView"/> should focus on the
        /// Password box for new password.
        /// </summary>
        public event EventHandler RequestFocusPassword;
        #endregion

        #region Inherited Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordViewModel"/> class.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="viewModelMode">The view model mode.</param>
        public PasswordViewModel(LicenseViewModel license, PasswordViewModelMode viewModelMode)
            : base()
        {
            this.license = license;
            this.viewModelMode = viewModelMode;
            // These handlers keep the dialogs in step when licenses are plugged in or removed
            // while a dialog is open.
            this.license.LicensesCollectionLicenseRemoved += license_LicensesCollectionLicenseRemoved;
            this.license.LicensesCollectionLicenseAdded += license_LicensesCollectionLicenseAdded;
            this.isChangePassword = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the confirm password - the text
        /// in the confirm password control
        /// </summary>
        public string ConfirmPassword
        {
            get { return confirmPassword; }
            set
            {
                confirmPassword = value;
                // Validates the confirmation on its own, then cross-checks it against Password so
                // a mismatch error moves between the two boxes as either one is edited.
                if (ValidatePassword(confirmPassword))
                {
                    ClearError("ConfirmPassword");
                    // When the pair matches, the mismatch error that may sit on Password is
                    // cleared, and raising Password makes the binding re-read its error state.
                    if (confirmPassword == password)
                    {
                        ClearError("Password");
                        RaisePropertyChanged("Password");
                    }
                    else
                    {
                        // The mismatch is reported only once both boxes have text, so typing in
                        // the first box does not flag the still-empty second one.
                        if ((!string.IsNullOrEmpty(password)) &&
                            (!string.IsNullOrEmpty(confirmPassword)))
                        {
                            SetError("ConfirmPassword", "The passwords entered do not match");
                        }
                    }
                }
                else
                {
                    // An empty box is not flagged as invalid; OK stays disabled through the empty
                    // checks in the CanExecute methods instead.
                    if (!string.IsNullOrEmpty(confirmPassword))
                    {
                        SetError("ConfirmPassword", "Invalid password");
                    }
                    else
                    {
                        ClearError("ConfirmPassword");
                    }
                }
                // Raised on every set, even when nothing changed, so error adorners refresh.
                RaisePropertyChanged("ConfirmPassword");
            }
        }

        /// <summary>
        /// Gets the incorrect password attempts.
        /// </summary>
        public string IncorrectPasswordAttempts
        {
            get
            {
                // The security keys administrator mode has its own counter on the license; all
                // other modes show the dongle password counter.
                byte attempts = license.IncorrectPasswordAttempts;
                if (viewModelMode == PasswordViewModelMode.EnterSecurityKeyAdminDialog)
                {
                    attempts = license.IncorrectSecurityKeysAdminPasswordAttempts;
                }
                // Produces text such as " 3 / 10", with a leading space for placement after a
                // label.
                return string.Format(" {0} / {1}", attempts, MaxIncorrectPasswordAttempts);
            }
        }

        private void license_LicensesCollectionLicenseRemoved(object sender, LicenseEventArgs e)
        {
            // If the removed license is this one, both dialogs are asked to close; only the one
            // that is open has a subscriber to act on it.
            if (e.License.Id == license.Id)
            {
                RaiseRequestCloseEnterPasswordDialog();
                RaiseRequestCloseConfigurePasswordDialog();
            }
            else if ((e.License.LicenseType == LicenseType.Master) &&
                (license.IsDistribution) &&
                (!license.IsCompatibleMasterAvailable))
            {
                // A Distribution whose last compatible Master was removed can no longer skip the
                // current password check: unauthenticated, the configure dialog closes; otherwise
                // the Remove option is re-evaluated.
                if (!license.IsAuthenticated)
                {
                    RaiseRequestCloseConfigurePasswordDialog();
                }
                else
                {
                    RaisePropertyChanged("IsRemovePasswordRadioButtonAllowed");
                }
            }
        }

        private void license_LicensesCollectionLicenseAdded(object sender, LicenseEventArgs e)
		{
            // A newly added compatible Master for this Distribution lets it bypass the current
            // password, so the dependent enabled and visible states are raised again.
            if ((e.License.LicenseType == LicenseType.Master) &&
                (license.IsDistribution) &&
                (license.IsCompatibleMasterAvailable))
            {
                RaisePropertyChanged("IsRemovePasswordRadioButtonAllowed");
                RaisePropertyChanged("IsCurrentPasswordBoxEnabled");
                RaisePropertyChanged("IsRemovePasswordCurrentPasswordBoxVisible");
            }
        }

        /// <summary>
        /// Gets or sets the Password - the text
        /// in the password control
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                // Validation runs only where a new password is being chosen: always in configure
                // mode, and in entry mode only when the license has no password yet; when
                // authenticating, any entered text is accepted without errors.
                if ((viewModelMode == PasswordViewModelMode.ConfigureDialog) ||
                    ((viewModelMode == PasswordViewModelMode.EnterPasswordDialog) && this.IsSettingPassword))
                {
                    if (ValidatePassword(password))
                    {
                        ClearError("Password");
                        if (password == confirmPassword)
                        {
                            ClearError("ConfirmPassword");
                            RaisePropertyChanged("ConfirmPassword");
                        }
                        else
                        {
                            // Same rule as in ConfirmPassword: no mismatch error while either box
                            // is still empty.
                            if ((!string.IsNullOrEmpty(password)) &&
                                (!string.IsNullOrEmpty(confirmPassword)))
                            {
                                SetError("Password", "The passwords entered do not match");
                            }
                        }
                    }
                    else
                    {
                        // Non-empty but failing the rules is an error; emptying the box clears it.
                        if (!string.IsNullOrEmpty(password))
                        {
                            SetError("Password", "Invalid password");
                        }
                        else
                        {
                            ClearError("Password");
                        }
                    }
                }
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Null or empty input returns false without touching the regex; otherwise the whole string
        /// must match passwordExpression.
        /// </summary>
        internal static bool ValidatePassword(string sPassword)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(sPassword))
            {
                ret = passwordExpression.Match(sPassword).Success;
            }
            return ret;
        }

        /// <summary>
        /// Gets the enter password text.
        /// </summary>
        public string EnterPasswordText
        {
            get
            {
                // The administrator mode is checked first because IsSettingPassword and
                // IsAuthenticating depend only on the license and may also be true in that mode.
                string text = string.Empty;
                if (this.IsAuthenticatingSecurityKeysAdmin)
                {
                    text = StringsResource.res_EnterPasswordSecurityKeys;
                }
                else if (this.IsSettingPassword)
                {
                    text = StringsResource.res_EnterPasswordAPassword;
                }
                else if (this.IsAuthenticating)
                {
                    text = StringsResource.res_EnterPasswordThePassword;
                }
                return text;
            }
        }

        /// <summary>
        /// Gets the password rules.
        /// </summary>
        public string PasswordRules
        {
            get
            {
                return StringsResource.res_PasswordRules;
            }
        }

        /// <summary>
        /// Gets a value indicating if authenticating a dongle or a security keys admin.
        /// </summary>
        public bool IsAuthenticating
        {
            // True whenever the license already has a password; it is the exact opposite of
            // IsSettingPassword.
            get { return this.license.IsPasswordProtected; }
        }

        /// <summary>
        /// Gets a value indicating if authenticating a security keys' administrator.
        /// </summary>
        public bool IsAuthenticatingSecurityKeysAdmin
        {
            get
            {
                return viewModelMode == PasswordViewModelMode.EnterSecurityKeyAdminDialog;
            }
        }

        /// <summary>
        /// Gets the enter password OK command.
        /// </summary>
        public ICommand EnterPasswordOKCommand
        {
            get
            {
                if (enterPasswordOKCommand == null)
                {
                    // Created on first access and then reused, so bindings always see the same
                    // command instance.
                    enterPasswordOKCommand = new RelayCommand(OnEnterPasswordOK,
                        OnCanEnterPasswordOK);
                }
                return enterPasswordOKCommand;
            }
        }

        private bool OnCanEnterPasswordOK(object obj)
        {
            // Only the set-password case can disable OK; both authenticate cases leave it enabled
            // so an empty entry can be submitted and counted as a failed attempt.
            bool ret = true;
            
            if (this.IsAuthenticatingSecurityKeysAdmin)
            {
                ret = true;
            }
            else if (this.IsSettingPassword)
            {
                // Disabled while any validation error exists or either new-password box is empty.
                if ((HasErrors) ||
                    (string.IsNullOrEmpty(password)) ||
                    (string.IsNullOrEmpty(confirmPassword)))
                {
                    ret = false;
                }
            }
            else if (this.IsAuthenticating)
            {
                ret = true;
            }

            return ret;
        }

        private void OnEnterPasswordOK(object obj)
        {
            // The three branches mirror the mode checks in EnterPasswordText, in the same order.
            if (this.IsAuthenticatingSecurityKeysAdmin)
            {
                // Holds the counter value read right after the increment, so the erase check below
                // uses the count that includes this attempt.
                byte incorrectSecurityKeysAdminPasswordAttempts = 0;
                var isAuthenticated = license.AuthenticateSecurityKeys(password);
                if (isAuthenticated == false)
                {
                    // The failed attempt is counted before saving so the stored counter includes
                    // it.
                    license.IncorrectSecurityKeysAdminPasswordAttempts++;
                    incorrectSecurityKeysAdminPasswordAttempts = license.IncorrectSecurityKeysAdminPasswordAttempts;

                    this.RaisePropertyChanged("IncorrectPasswordAttempts");
                    // Passing null as the password here saves the updated attempt count after a
                    // failed check.
                    var hasSaved = license.SaveSecurityKeysPasswordChanges(true, null);
                    if (hasSaved == false)
                    {
                        string msg = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0 +
                            " " + StringsResource.res_UnableToAuthenticateDongle, license.Id);
                        this.RaiseRequestShowMessageBox(msg,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        license.IncorrectSecurityKeysAdminPasswordAttempts++;
                        RaiseRequestCloseEnterPasswordDialog();
                    }
                    else
                    {
                        // Example: with the counter at 9, a tenth wrong entry makes it 10, which
                        // reaches MaxIncorrectPasswordAttempts, so the security keys are erased
                        // and the dialog closes.
                        if (incorrectSecurityKeysAdminPasswordAttempts >= MaxIncorrectPasswordAttempts)
                        {
                            this.license.EraseSecurityKeys();
                            this.RaisePropertyChanged("HasSecurityKeys");
                            this.RaisePropertyChanged("AreSecurityKeysPasswordsSet");

                            this.RaiseRequestShowMessageBox(StringsResource.res_ExceededSecKeysAdminPasswordAttempt,
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            this.RaiseRequestCloseEnterPasswordDialog();
                        } 
                        else
						{
                            this.RaiseRequestShowMessageBox(StringsResource.res_SecKeysAdminPasswordIsIncorrect,
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            // The field is set directly, without the setter, so no validation or
                            // change notification happens before focus returns to the box.
                            this.password = string.Empty;
                            this.RaiseRequestFocusPassword();
                        }
                    }
                }
                else
                {
                    // On success the counter is reset and saved together with the accepted
                    // password.
                    license.SetOriginalLicenseAuthenticateSecurityKeys(password, true);
                    license.IncorrectSecurityKeysAdminPasswordAttempts = 0;
                    var hasSaved = license.SaveSecurityKeysPasswordChanges(true, password);
                    if (hasSaved == false)
                    {
                        string msg = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0,
                            license.Id);
                        this.RaiseRequestShowMessageBox(msg,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    RaiseRequestCloseEnterPasswordDialog();
                }
            }
            else if (this.IsSettingPassword)
            {
                // Checked again here because the command can run while the pair differs if the
                // mismatch error was cleared by other edits.
                if (password == confirmPassword)
                {
                    // The license is marked protected before saving so the saved state carries the
                    // new password flag.
                    license.IsPasswordProtected = true;
                    bool b = license.SavePasswordChanges(confirmPassword);
                    if (!b)
                    {
                        string msg = string.Format(
                            StringsResource.res_UnableToSaveChangesToDongle_0 +
                            " " + StringsResource.res_UnableToSetDonglePassword,
                            license.Id);
                        this.RaiseRequestShowMessageBox(msg,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        // After a successful save the license is authenticated with the new
                        // password right away, so the user is not asked for it again.
                        license.Authenticate(confirmPassword);
                        license.SetOriginalLicenseAuthenticate(confirmPassword);
                    }
                    this.RaiseRequestCloseEnterPasswordDialog();
                }
                else
                {
                    SetError("Password", StringsResource.res_PasswordsDoNotMatch);
                    SetError("ConfirmPassword", StringsResource.res_PasswordsDoNotMatch);
                }
            }
            else if (this.IsAuthenticating)
            {
                // Dongle password check; a failure counts an attempt and saves it, then picks one
                // of three outcomes.
                bool ret = this.license.Authenticate(this.password);
                if (ret == false)
                {
                    license.IncorrectPasswordAttempts++;
                    RaisePropertyChanged("IncorrectPasswordAttempts");
                    // Null again means only the updated attempt counter is saved, not a new
                    // password.
                    bool b = license.SavePasswordChanges(null);
                    if (!b)
                    {
                        string msg = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0 +
                            " " + StringsResource.res_UnableToAuthenticateDongle,
                            license.Id);
                        RaiseRequestShowMessageBox(msg, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        license.IncorrectPasswordAttempts++;
                        RaiseRequestCloseEnterPasswordDialog();
                    }
                    else if (license.IsLocked)
                    {
                        // The license reports itself locked after too many failures; the dialog
                        // closes and the license is reloaded to show its locked state.
                        RaiseRequestShowMessageBox(StringsResource.res_ExceededPasswordAttempt,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        RaiseRequestCloseEnterPasswordDialog();
                        license.Refresh();
                    }
                    else
                    {
                        RaiseRequestShowMessageBox(StringsResource.res_PasswordIsIncorrect, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        password = string.Empty;
                        RaiseRequestFocusPassword();
                    }
                }
                else
                {
                    license.Authenticate(this.password);
                    license.SetOriginalLicenseAuthenticate(this.password);
                    // A correct password resets the failed attempt counter, which is then saved to
                    // the dongle.
                    license.IncorrectPasswordAttempts = 0;
                    bool b = license.SavePasswordChanges(null);
                    if (!b)
                    {
                        string msg = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0,
                            license.Id);
                        this.RaiseRequestShowMessageBox(msg, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    RaiseRequestCloseEnterPasswordDialog();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if the dongle is being set with a password
        /// </summary>
        public bool IsSettingPassword
        {
            get
            {
                // Depends only on the license, so it becomes false as soon as a password is saved
                // and IsPasswordProtected is set.
                return !license.IsPasswordProtected;
            }
        }

        /// <summary>
        /// Raises the event for closing the <see cref="PasswordView"/>
        /// </summary>
        void RaiseRequestCloseEnterPasswordDialog()
        {
            // Each Raise method checks for subscribers first, because an event with no handlers is
            // null and invoking it would throw.
            if (RequestCloseEnterPasswordDialog != null)
            {
                RequestCloseEnterPasswordDialog(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the event to focus on the Current Password box
        /// </summary>
        void RaiseRequestFocusChangePasswordCurrentPassword()
        {
            if (RequestFocusChangePasswordCurrentPassword != null)
            {
                RequestFocusChangePasswordCurrentPassword(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the event to focus on the Current Password box
        /// </summary>
        void RaiseRequestFocusRemovePasswordCurrentPassword()
        {
            if (RequestFocusRemovePasswordCurrentPassword != null)
            {
                RequestFocusRemovePasswordCurrentPassword(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the event to focus on the password box
        /// </summary>
        void RaiseRequestFocusPassword()
        {
            if (RequestFocusPassword != null)
            {
                RequestFocusPassword(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the window title.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                // Both authenticate modes share the second title; setting a first password uses
                // the other one.
                string text = string.Empty;
                if (this.IsAuthenticatingSecurityKeysAdmin)
                {
                    text = StringsResource.res_PasswordWindowTitle2;
                }
                else if (this.IsSettingPassword)
                {
                    text = StringsResource.res_PasswordWindowTitle;
                }
                else if (this.IsAuthenticating)
                {
                    text = StringsResource.res_PasswordWindowTitle2;
                }
                return text;
            }
        }

        /// <summary>
        /// Gets the window help topic
        /// </summary>
        public string WindowHelpTopic
        {
            get
            {
                string text = string.Empty;
                // Here IsAuthenticating is tested before IsSettingPassword; since the two are
                // opposites, the order does not change the result.
                if (this.IsAuthenticatingSecurityKeysAdmin)
                {
                    text = "Security Keys Administrator Authentication";
                }
                else if (this.IsAuthenticating)
                {
                    text = "Dongle Authentication";
                }
                else if (this.IsSettingPassword)
                {
                    text = "Set Password";
                }
                return text;
            }
        }

        /// <summary>
        /// Gets the Configure Password OK command
        /// </summary>
        public ICommand ConfigurePasswordOKCommand
        {
            get
            {
                if (configurePasswordOKCommand == null)
                {
                    // Lazily created like EnterPasswordOKCommand and kept for the lifetime of this
                    // instance.
                    configurePasswordOKCommand = new RelayCommand(OnConfigurePasswordOK,
                        OnCanConfigurePasswordOK);
                }
                return configurePasswordOKCommand;
            }
        }

        /// <summary>
		/// Gets or sets the Current Password
		/// </summary>
		public string CurrentPassword
        {
            get { return currentPassword; }
            set
            {
                currentPassword = value;
                RaisePropertyChanged("CurrentPassword");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Change Password radio button is checked
        /// </summary>
        public bool IsChangePassword
        {
            get { return isChangePassword; }
            set
            {
                isChangePassword = value;
                // Choosing Change clears the Remove box, so a stale value cannot satisfy the
                // Remove checks later.
                if (isChangePassword)
                {
                    RemovePasswordCurrentPassword = string.Empty;
                }
                RaisePropertyChanged("IsChangePassword");
                RaisePropertyChanged("IsCurrentPasswordBoxEnabled");
            }
        }

        /// <summary>
        /// Gets a value indicating if the Current Password box is enabled
        /// </summary>
        public bool IsCurrentPasswordBoxEnabled
        {
            get
            {
                bool ret = false;
                // Enabled only with Change selected, and forced off when a Distribution can rely
                // on a compatible Master instead of the current password.
                ret = IsChangePassword;

                // Always return false if we have a Distribution connected and there are
                // compatible Masters available
                if (license.IsDistribution && license.IsCompatibleMasterAvailable)
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets a value indicating if there are compatible Masters available - used in binding
        /// </summary>
        public bool IsCompatibleMasterAvailable
        {
            get
            {
                return license.IsCompatibleMasterAvailable;
            }
        }

        /// <summary>
        /// Gets a value indicating if the connected license is a distribution - used in binding
        /// </summary>
        public bool IsDistribution
        {
            get
            {
                return license.IsDistribution;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Remove Password radio button is checked
        /// </summary>
        public bool IsRemovePassword
        {
            get { return isRemovePassword; }
            set
            {
                isRemovePassword = value;
                if (isRemovePassword)
                {
                    CurrentPassword = string.Empty;
                    Password = string.Empty;
                    ConfirmPassword = string.Empty;
                }
                RaisePropertyChanged("IsRemovePassword");
                RaisePropertyChanged("IsRemovePasswordCurrentPasswordBoxVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating if the Remove Password Current Password box is visible
        /// </summary>
        public bool IsRemovePasswordCurrentPasswordBoxVisible
        {
            get
            {
                // Visible by default; hidden only when the Distribution and compatible Master case
                // makes the current password unnecessary.
                bool ret = true;
                if (license != null)
                {
                    if (license.IsDistribution && license.IsCompatibleMasterAvailable)
                    {
                        ret = false;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets a value indicating if the Remove Password Radio Button is allowed to be selected
        /// </summary>
        public bool IsRemovePasswordRadioButtonAllowed
        {
            get
            {
                bool ret = true;
                if (license != null)
                {
                    // A Distribution without a compatible Master may not use Remove.
                    if (license.IsDistribution && !license.IsCompatibleMasterAvailable)
                    {
                        ret = false;
                        // Reading this property also switches the selection to Change in that
                        // case, so a binding refresh can change IsChangePassword and clear the
                        // Remove box.
                        IsChangePassword = true;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets a value indicating if the Configure Password OK command is enabled
        /// </summary>
        bool OnCanConfigurePasswordOK(object obj)
        {
            // Enabled unless one of the conditions below holds.
            bool ret = true;

            // Is the connected license a distribution and there are compatible masters available
            bool isCompatibleMasterAvailable = license.IsDistribution && license.IsCompatibleMasterAvailable;

            // OK is disabled when: there are errors; Change is selected and either the current
            // password is empty without the Distribution and Master bypass, or a new or confirm
            // box is empty; or Remove is selected without that bypass and its current password box
            // is empty. Example: Change selected, all three boxes filled and no errors gives true.
            if (HasErrors ||
                (isChangePassword && ((!isCompatibleMasterAvailable && string.IsNullOrEmpty(currentPassword)) ||
                (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(confirmPassword)))) ||
                ((isRemovePassword && (!license.IsDistribution || !license.IsCompatibleMasterAvailable)) &&
                string.IsNullOrEmpty(removePasswordCurrentPassword)))
            {
                ret = false;
            }
            return ret;
        }

        void OnConfigurePasswordOK(object obj)
        {
            // The current password is taken from the box that belongs to the selected option.
            string sTextBoxValue = currentPassword;
            if (isRemovePassword)
            {
                sTextBoxValue = removePasswordCurrentPassword;
            }
            // The dongle state is reloaded before the decision so the checks below use its present
            // state, not the one from when the dialog opened.
            license.RefreshStateFromDongle();
            
            // If the dongle state no longer allows this operation, the dialog closes, the reason
            // is logged and shown, and the license is reloaded.
            if (!license.CanProceedWithConfigurePassword)
            {
                RaiseRequestCloseConfigurePasswordDialog();
                TinyLogLib.TinyLog.Singleton.LogError(string.Format(
                    CultureInfo.InvariantCulture,
                    "Unable to change password or remove password on dongle {0} "
                    + "because its state has changed.", license.Id));
                this.RaiseRequestShowMessageBox(
                    "Unable to proceed because the dongle state has changed.",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                license.Refresh();
            }
            else if (license.DoPasswordsMatch(sTextBoxValue) ||
                (license.IsDistribution && license.IsCompatibleMasterAvailable))
            {
                // A correct current password, or the Distribution and compatible Master bypass,
                // resets the failed attempt counter before changing anything.
                license.IncorrectPasswordAttempts = 0;
                if (isChangePassword)
                {
                    // Rechecks what CanExecute checked, because the dialog stays open when nothing
                    // is saved here.
                    if (!HasErrors && !string.IsNullOrEmpty(password) &&
                        !string.IsNullOrEmpty(confirmPassword))
                    {
                        bool b = license.SavePasswordChanges(confirmPassword);
                        if (!b)
                        {
                            string msg = string.Format("Unable to save changes to dongle {0}. Unable to change password.",
                                license.Id);
                            RaiseRequestShowMessageBox(msg, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            license.Authenticate(confirmPassword);
                            license.SetOriginalLicenseAuthenticate(confirmPassword);
                        }
                        RaiseRequestCloseConfigurePasswordDialog();
                    }
                } // end if (isChangePassword)
                else
                {
                    if (isRemovePassword)
                    {
                        // Removal clears the protected flag and saves an empty password, then
                        // authenticates with an empty string so the license stays usable.
                        license.IsPasswordProtected = false;
                        bool b = license.SavePasswordChanges(string.Empty);
                        if (!b)
                        {
                            string msg = string.Format("Unable to save changes to dongle {0}. Unable to remove password.",
                                license.Id);
                            RaiseRequestShowMessageBox(msg, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            license.Authenticate(string.Empty);
                            license.SetOriginalLicenseAuthenticate(string.Empty);
                        }
                        RaiseRequestCloseConfigurePasswordDialog();
                    }
                }
            }
            else
            {
                // A wrong current password counts one attempt, raises the display and saves the
                // counter, as in the entry dialog.
                license.IncorrectPasswordAttempts++;
                RaisePropertyChanged("IncorrectPasswordAttempts");
                // On a save failure the dialog closes; if the license is now locked the user is
                // told and the license reloaded; otherwise the matching box is cleared and
                // refocused for another try.
                bool b = license.SavePasswordChanges(null);
                if (!b)
                {
                    string msg = string.Format("Unable to save changes to dongle {0}.",
                        license.Id);
                    RaiseRequestShowMessageBox(msg, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    license.IncorrectPasswordAttempts++;
                    RaiseRequestCloseConfigurePasswordDialog();
                }
                else if (license.IsLocked)
                {
                    RaiseRequestShowMessageBox("You've exceeded the maximum allowed invalid password entries. "
                        + "Please contact your license administrator to proceed further.",
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    license.Refresh();
                    RaiseRequestCloseConfigurePasswordDialog();
                }
                else
                {
                    RaiseRequestShowMessageBox("The Current Password is incorrect.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Only the box for the selected option is cleared and focused, leaving the new
                    // password boxes as typed.
                    if (isRemovePassword)
                    {
                        this.RemovePasswordCurrentPassword = string.Empty;
                        RaiseRequestFocusRemovePasswordCurrentPassword();
                    }
                    else
                    {
                        CurrentPassword = string.Empty;
                        RaiseRequestFocusChangePasswordCurrentPassword();
                    }
                }
            }
        }

        /// <summary>
        /// Raises the event for closing the <see cref="ConfigurePasswordView"/>
        /// </summary>
        void RaiseRequestCloseConfigurePasswordDialog()
        {
            // Raised in several places above, sometimes after the license was removed; only a
            // subscribed view closes.
            if (RequestCloseConfigurePasswordDialog != null)
            {
                RequestCloseConfigurePasswordDialog(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the password for removing the password
        /// </summary>
        public string RemovePasswordCurrentPassword
        {
            get { return removePasswordCurrentPassword; }
            set
            {
                // Stored without validation; it is only compared with the dongle password when OK
                // runs.
                removePasswordCurrentPassword = value;
                RaisePropertyChanged("RemovePasswordCurrentPassword");
            }
        }
        #endregion
    }
}
