/*
 * Backs the dialog that creates or changes the admin and user passwords for a dongle's security
 * keys. Each password setter checks its value with PasswordViewModel.ValidatePassword and against
 * its confirm field, records or clears a per-field error, and then recomputes ArePasswordsValid.
 * The mode is create when neither IsAdminChanging nor IsUserChanging is true, and change
 * otherwise. OnCreate writes the new passwords to the license. OnChange authenticates the current
 * admin password, counts wrong attempts against a cap of ten, erases the keys at the cap and saves
 * the change. Both ask the view to close the dialog through events.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace AACAdmin.ViewModels
{
    public class SecurityKeysPasswordsViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// Used both for the " n / 10" attempts display and as the threshold at which OnChange
        /// stops allowing retries.
        /// </summary>
        private const byte MaxIncorrectPasswordAttempts = 10;

        private Dispatcher dispatcher;
        private ICommand createSecurityKeysPasswords;
        private ICommand changeSecurityKeysPasswords;
        private LicenseViewModel licenseViewModel;
        /// <summary>
        /// Written by ValidatePasswords after every password setter runs.
        /// </summary>
        private bool arePasswordsValid;
        private bool disposed;
        private bool isAdminVisible;
        /// <summary>
        /// Together with isUserChanging, this selects the mode. Both false, as set in the
        /// constructor, means new passwords are being created.
        /// </summary>
        private bool isAdminChanging;
        private bool isUserChanging;
        private bool isCreateButtonEnabled;
        private bool isUserVisible;
        private string adminPassword;
        private string adminPasswordConfirm;
        private string createSecurityKeyTitle;
        private string currentAdminPassword;
        private string currentUserPassword;
        private string passwordType;
        private string userPassword;
        private string userPasswordConfirm;
        /// <summary>
        /// Lets create proceed even when the dongle already has security keys.
        /// </summary>
        private bool isImporting;
        /// <summary>
        /// When set, the create command is always enabled and OnCreate writes nothing to the
        /// license. The entered values stay on this object, where SecurityKeyCopyViewModel reads
        /// AdminPassword and UserPassword.
        /// </summary>
        private bool isCopying;
        private string windowTitle;

        public event EventHandler RequestPerformChange;

        public event EventHandler RequestPerformCreate;

        public event EventHandler RequestCloseSecurityKeysPasswordsDialog;

        public event EventHandler RequestCancelSecurityKeysPasswordsDialog;

        public event EventHandler RequestFocusChangePasswordCurrentAdminPassword;

        /// <summary>
        /// Starts in create mode with both password areas visible and no errors. Every password
        /// string starts empty rather than null, so the setters' first comparisons and emptiness
        /// checks have a value to work with.
        /// </summary>
        public SecurityKeysPasswordsViewModel(Dispatcher dispatcher, LicenseViewModel sourceDongle, bool importing = false)
        {
            this.dispatcher = dispatcher;
            licenseViewModel = sourceDongle;
            isImporting = importing;
            isAdminVisible = true;
            isUserVisible = true;
            windowTitle = StringsResource.res_CreateSecurityKeysPasswordsWindow;
            createSecurityKeyTitle = StringsResource.res_PasswordRules;
            adminPassword = string.Empty;
            adminPasswordConfirm = string.Empty;
            currentAdminPassword = string.Empty;
            currentUserPassword = string.Empty;
            passwordType = string.Empty;
            userPassword = string.Empty;
            userPasswordConfirm = string.Empty;

            arePasswordsValid = false;
            isAdminChanging = false;
            isUserChanging = false;
            isCreateButtonEnabled = false;
        }

        ~SecurityKeysPasswordsViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal has happened; the finalizer and Dispose both end here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                disposed = true;
            }
        }

        public string AdminPassword
        {
            get
            {
                return adminPassword;
            }
            // Order: validate this value, compare it with the confirm field, then recompute
            // overall validity and notify. An empty value clears the error instead of flagging it,
            // so a blank field shows no message, though ValidatePasswords still rejects blanks.
            // Example with two values A and B that both pass validation: with confirm set to A,
            // setting B gives this field a mismatch error, and setting A again clears it and the
            // confirm field's error.
            set
            {
                adminPassword = value;
                if (PasswordViewModel.ValidatePassword(adminPassword))
                {
                    ClearError("AdminPassword");
                    if (adminPassword == adminPasswordConfirm)
                    {
                        ClearError("AdminPasswordConfirm");
                        // Re-raising the confirm property lets its binding re-read its now cleared
                        // error.
                        RaisePropertyChanged("AdminPasswordConfirm");
                    }
                    else if (!string.IsNullOrEmpty(adminPassword) && !string.IsNullOrEmpty(adminPasswordConfirm))
                    {
                        SetError("AdminPassword", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(adminPassword))
                {
                    SetError("AdminPassword", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("AdminPassword");
                }

                ValidatePasswords();
                RaisePropertyChanged("AdminPassword");
            }
        }

        public string AdminPasswordConfirm
        {
            get
            {
                return adminPasswordConfirm;
            }
            // Mirrors the AdminPassword setter, but the validity test is applied to adminPassword.
            // The confirm field gets an invalid-password error only when the main field fails
            // validation and the confirm is not empty.
            set
            {
                adminPasswordConfirm = value;
                if (PasswordViewModel.ValidatePassword(adminPassword))
                {
                    ClearError("AdminPasswordConfirm");
                    if (adminPassword == adminPasswordConfirm)
                    {
                        ClearError("AdminPassword");
                        // Re-raising AdminPassword lets its binding re-read the error cleared just
                        // above.
                        RaisePropertyChanged("AdminPassword");
                    }
                    else if (!string.IsNullOrEmpty(adminPassword) && !string.IsNullOrEmpty(adminPasswordConfirm))
                    {
                        SetError("AdminPasswordConfirm", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(adminPasswordConfirm))
                {
                    SetError("AdminPasswordConfirm", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("AdminPasswordConfirm");
                }

                ValidatePasswords();
                RaisePropertyChanged("AdminPasswordConfirm");
            }
        }

        public bool ArePasswordsValid
        {
            get
            {
                return arePasswordsValid;
            }
            // The internal setter lets other code in this assembly set the flag directly, outside
            // ValidatePasswords.
            internal set
            {
                arePasswordsValid = value;
                RaisePropertyChanged("ArePasswordsValid");
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards. Its enabled state comes from OnCanChange.
        /// </summary>
        public ICommand ChangeSecurityKeysPasswords
        {
            get
            {
                if (changeSecurityKeysPasswords == null)
                {
                    changeSecurityKeysPasswords = new RelayCommand(OnChange, OnCanChange);
                }
                return changeSecurityKeysPasswords;
            }
        }

        public ICommand CreateSecurityKeysPasswords
        {
            get
            {
                if (createSecurityKeysPasswords == null)
                {
                    createSecurityKeysPasswords = new RelayCommand(OnCreate, OnCanCreate);
                }
                return createSecurityKeysPasswords;
            }
        }

        public string CreateSecurityKeyTitle
        {
            get
            {
                return createSecurityKeyTitle;
            }
            set
            {
                createSecurityKeyTitle = value;
                RaisePropertyChanged("CreateSecurityKeyTitle");
            }
        }

        public string CurrentAdminPassword
        {
            get
            {
                return currentAdminPassword;
            }
            // Unlike the new-password fields, an empty value is not special-cased: it is flagged
            // whenever ValidatePassword rejects it.
            set
            {
                currentAdminPassword = value;
                if (PasswordViewModel.ValidatePassword(currentAdminPassword))
                {
                    ClearError("CurrentAdminPassword");
                }
                else
                {
                    SetError("CurrentAdminPassword", StringsResource.res_InvalidPassword);
                }

                ValidatePasswords();
                RaisePropertyChanged("CurrentAdminPassword");
            }
        }

        public string CurrentUserPassword
        {
            get
            {
                return currentUserPassword;
            }
            set
            {
                currentUserPassword = value;
                if (PasswordViewModel.ValidatePassword(currentUserPassword))
                {
                    ClearError("CurrentUserPassword");
                }
                else
                {
                    SetError("CurrentUserPassword", StringsResource.res_InvalidPassword);
                }

                ValidatePasswords();
                RaisePropertyChanged("CurrentUserPassword");
            }
        }

        /// <summary>
        /// Shows the admin count in admin mode, the user count in user mode and 0 in create mode.
        /// The text has a leading space, for example " 3 / 10".
        /// </summary>
        public string IncorrectPasswordAttempts
        {
            get
            {
                byte attempts = 0;
                if (isAdminChanging)
                {
                    attempts = licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts;
                }
                else if (IsUserChanging)
                {
                    attempts = licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts;
                }
                return string.Format(" {0} / {1}", attempts, MaxIncorrectPasswordAttempts);
            }
        }

        public bool IsAdminVisible
        {
            get
            {
                return isAdminVisible;
            }
            set
            {
                isAdminVisible = value;
                RaisePropertyChanged("IsAdminVisible");
            }
        }

        /// <summary>
        /// Write-only; read only by OnCanCreate and OnCreate.
        /// </summary>
        public bool IsCopying
        {
            set
            {
                isCopying = value;
            }
        }

        public bool IsCreateButtonEnabled
        {
            get
            {
                return isCreateButtonEnabled;
            }
            set
            {
                isCreateButtonEnabled = value;
                RaisePropertyChanged("IsCreateButtonEnabled");
            }
        }

        public bool IsAdminChanging
        {
            get
            {
                return isAdminChanging;
            }
            // Setting either mode flag sets the other to its opposite, so through these setters
            // exactly one mode is on. Create mode, with both off, exists only from the
            // constructor.
            set
            {
                isAdminChanging = value;
                isUserChanging = !value;
                RaisePropertyChanged("IsAdminChanging");
                RaisePropertyChanged("IsUserChanging");
            }
        }

        public bool IsUserChanging
        {
            get
            {
                return isUserChanging;
            }
            set
            {
                isUserChanging = value;
                isAdminChanging = !value;
                RaisePropertyChanged("IsUserChanging");
                RaisePropertyChanged("IsAdminChanging");
            }
        }

        public bool IsUserVisible
        {
            get
            {
                return isUserVisible;
            }
            set
            {
                isUserVisible = value;
                RaisePropertyChanged("IsUserVisible");
            }
        }

        public string PasswordType
        {
            get
            {
                return passwordType;
            }
            set
            {
                passwordType = value;
                RaisePropertyChanged("PasswordType");
            }
        }

        public string UserPassword
        {
            get
            {
                return userPassword;
            }
            // Same rules as AdminPassword, applied to the user pair.
            set
            {
                userPassword = value;
                if (PasswordViewModel.ValidatePassword(userPassword))
                {
                    ClearError("UserPassword");
                    if (userPassword == userPasswordConfirm)
                    {
                        ClearError("UserPasswordConfirm");
                        RaisePropertyChanged("UserPasswordConfirm");
                    }
                    else if (!string.IsNullOrEmpty(userPassword) && !string.IsNullOrEmpty(userPasswordConfirm))
                    {
                        SetError("UserPassword", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(userPassword))
                {
                    SetError("UserPassword", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("UserPassword");
                }

                ValidatePasswords();
                RaisePropertyChanged("UserPassword");
            }
        }

        public string UserPasswordConfirm
        {
            get
            {
                return userPasswordConfirm;
            }
            set
            {
                userPasswordConfirm = value;
                // As for the admin confirm field, validity is tested on the main userPassword
                // value.
                if (PasswordViewModel.ValidatePassword(userPassword))
                {
                    ClearError("UserPasswordConfirm");
                    if (userPassword == userPasswordConfirm)
                    {
                        ClearError("UserPassword");
                        RaisePropertyChanged("UserPassword");
                    }
                    else if (!string.IsNullOrEmpty(userPassword) && !string.IsNullOrEmpty(userPasswordConfirm))
                    {
                        SetError("UserPasswordConfirm", StringsResource.res_ThePasswordsDoNotMatch);
                    }
                }
                else if (!string.IsNullOrEmpty(userPasswordConfirm))
                {
                    SetError("UserPasswordConfirm", StringsResource.res_InvalidPassword);
                }
                else
                {
                    ClearError("UserPasswordConfirm");
                }

                ValidatePasswords();
                RaisePropertyChanged("UserPasswordConfirm");
            }
        }

        /// <summary>
        /// Computed from the mode flags on each read: the change title in either change mode, and
        /// the create title otherwise.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                string title = string.Empty;
                if (IsAdminChanging || IsUserChanging)
                {
                    title = StringsResource.res_ChangeSecurityKeysPassword;
                }
                else
                {
                    title = StringsResource.res_CreateSecurityKeysPasswordsWindow;
                }
                return title;
            }
        }

        /// <summary>
        /// Enabled only when no field has an error, the dongle already has passwords set, and it is
        /// admin-authenticated.
        /// </summary>
        private bool OnCanChange(object obj)
        {
            bool canChange = false;
            if (!HasErrors && licenseViewModel.AreSecurityKeysPasswordsSet && licenseViewModel.IsSecurityKeysAdminAuthenticated)
            {
                canChange = true;
            }

            return canChange;
        }

        /// <summary>
        /// In admin mode the stored admin attempt count is raised before authentication, so the cap
        /// check includes this try, and a success resets it to 0. Example: 9 earlier misses plus a
        /// wrong password give 10, which meets the cap and erases the keys. The authentication
        /// condition also requires admin mode, so in user mode execution goes straight to the
        /// success branch and saves the new user password.
        /// </summary>
        private void OnChange(object obj)
        {
            string passwordConfirm;
            string currentPassword;
            string validationMessage = string.Empty;
            byte incorrectPasswordAttempts = 0;

            if (isAdminChanging)
            {
                licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts++;
                currentPassword = this.currentAdminPassword;
                passwordConfirm = this.adminPasswordConfirm;
                incorrectPasswordAttempts = licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts;
            }
            else
            {
                currentPassword = this.currentUserPassword;
                passwordConfirm = this.userPasswordConfirm;
                incorrectPasswordAttempts = licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts;
            }

            // Check to see if the password entered is the matching user/admin password
            if (isAdminChanging && !licenseViewModel.License.AuthenticateSecurityKeys(currentPassword, IsAdminChanging))
            {
                // After a failed authentication, the change is saved with a null password. If that
                // save fails, the user is warned, the license view model's admin count property is
                // raised and the dialog is asked to close. The method still goes on to the cap
                // check.
                if (!licenseViewModel.SaveSecurityKeysPasswordChanges(isAdminChanging, null))
                {
                    validationMessage = string.Format(StringsResource.res_UnableToSaveChangesToDongle_0 + " " + StringsResource.res_UnableToAuthenticateDongle, licenseViewModel.Id);
                    RaiseRequestShowMessageBox(validationMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
                    licenseViewModel.IncorrectSecurityKeysAdminPasswordAttempts++;
                    RaiseRequestCloseSecurityKeysPasswordsDialog();
                }

                // incorrectPasswordAttempts was captured after the increment above, so this
                // comparison includes the current try.
                if (incorrectPasswordAttempts >= MaxIncorrectPasswordAttempts)
                {
                    if (IsAdminChanging)
                    {
                        // If Admin password reaches max, destroy the Security Keys and inform the user.
                        licenseViewModel.EraseSecurityKeys();
                        RaisePropertyChanged("HasSecurityKeys");
                        RaisePropertyChanged("AreSecurityKeysPasswordsSet");
                        RaiseRequestShowMessageBox(StringsResource.res_ExceededSecKeysAdminPasswordAttempt, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        // Otherwise, inform the admin that the user has been locked out.
                        RaiseRequestShowMessageBox(StringsResource.res_UserIsCurrentlyLockedOut, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // Execution then continues to the final notifications, which ask again for the
                    // dialog to close.
                    RaiseRequestCloseSecurityKeysPasswordsDialog();
                }
                else
                {
                    // Below the cap: refresh the displayed count, warn, and return so the dialog
                    // stays open for another try.
                    RaisePropertyChanged("IncorrectPasswordAttempts");
                    validationMessage = IsAdminChanging ? StringsResource.res_SecKeysCurrentAdminPasswordIsIncorrect : StringsResource.res_SecKeysUserPasswordIsIncorrect;
                    RaiseRequestShowMessageBox(validationMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // success
            else
            {
                validationMessage = string.Empty;
                // Resets only the counter of the mode being changed.
                if (isAdminChanging)
                {
                    validationMessage = StringsResource.res_AdminPasswordSuccessfullyChanged;
                    licenseViewModel.License.IncorrectSecurityKeysAdminPasswordAttempts = 0;
                }
                else
                {
                    validationMessage = StringsResource.res_UserPasswordSuccessfullyChanged;
                    licenseViewModel.License.IncorrectSecurityKeysUserPasswordAttempts = 0;
                }

                // The confirm field's value is what gets saved as the new password.
                licenseViewModel.SaveSecurityKeysPasswordChanges(isAdminChanging, passwordConfirm);
                RaiseRequestShowMessageBox(validationMessage, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // Reached after a success and after the cap branch, so listeners refresh the password
            // state, the attempt count and whether keys remain.
            RaisePropertyChanged("AreSecurityKeysPasswordsSet");
            RaisePropertyChanged("IncorrectPasswordAttempts");
            RaisePropertyChanged("HasSecurityKeys");
            RaiseRequestCloseSecurityKeysPasswordsDialog();
        }

        private void RaiseRequestCancelSecurityKeysPasswordsDialog()
        {
            if (RequestCancelSecurityKeysPasswordsDialog != null)
            {
                RequestCancelSecurityKeysPasswordsDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestCloseSecurityKeysPasswordsDialog()
        {
            if (RequestCloseSecurityKeysPasswordsDialog != null)
            {
                RequestCloseSecurityKeysPasswordsDialog(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPerformChange()
        {
            if (RequestPerformChange != null)
            {
                RequestPerformChange(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestPerformCreate()
        {
            if (RequestPerformCreate != null)
            {
                RequestPerformCreate(this, EventArgs.Empty);
            }
        }

        private void RaiseRequestFocusChangePasswordCurrentAdminPassword()
        {
            if (RequestFocusChangePasswordCurrentAdminPassword != null)
            {
                RequestFocusChangePasswordCurrentAdminPassword(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When copying, always enabled. Otherwise it needs no field errors and no passwords yet
        /// set on the dongle, and then only if importing or the dongle has no security keys.
        /// </summary>
        private bool OnCanCreate(object obj)
        {
            bool canCreate = false;
            if (isCopying)
            {
                canCreate = true;
            }
            else if (!HasErrors && !licenseViewModel.AreSecurityKeysPasswordsSet)
            {
                // If dongle is being imported or is currently not paired, create when the pass area is not filled out
                if (isImporting || !licenseViewModel.HasSecurityKeys)
                {
                    canCreate = true;
                }
            }

            return canCreate;
        }

        private void OnCreate(object obj)
        {
            if (!isCopying)
            {
                // Writes straight to the license and marks the admin side as authenticated. It
                // then raises the names of the affected properties so bound views refresh.
                licenseViewModel.License.IsSecurityKeysAdminAuthenticated = true;
                licenseViewModel.License.SecurityKeysAdminPassword = AdminPassword;
                licenseViewModel.License.SecurityKeysUserPassword = UserPassword;
                RaisePropertyChanged("AreSecurityKeysPasswordsSet");
                RaisePropertyChanged("IsSecurityKeysAdminAuthenticated");
                RaisePropertyChanged("HasChanges");
            }

            // Closing is requested in both cases, including when copying and nothing was written.
            RaiseRequestCloseSecurityKeysPasswordsDialog();
        }

        /// <summary>
        /// Starts from the four new-password fields having no errors, then adds the mode's
        /// emptiness rules, where whitespace-only counts as empty. Admin change also needs the
        /// current admin password error-free and all three admin fields filled. User change needs
        /// both user fields filled, and create needs all four filled. Example: in create mode,
        /// admin A and A with an empty user password gives false.
        /// </summary>
        private void ValidatePasswords()
        {
            bool passwordsValid = false;

            passwordsValid = !HasError("AdminPassword")
                && !HasError("AdminPasswordConfirm")
                && !HasError("UserPassword")
                && !HasError("UserPasswordConfirm");

            if (isAdminChanging)
            {
                passwordsValid = passwordsValid
                    && !HasError("CurrentAdminPassword")
                    && !string.IsNullOrWhiteSpace(currentAdminPassword)
                    && !string.IsNullOrWhiteSpace(adminPassword)
                    && !string.IsNullOrWhiteSpace(adminPasswordConfirm);
            }
            else if (isUserChanging)
            {
                // User password should not be empty
                passwordsValid = passwordsValid
                    && !string.IsNullOrWhiteSpace(userPassword)
                    && !string.IsNullOrWhiteSpace(userPasswordConfirm);
            }
            else
            {
                // Creating new passwords, neither can be empty
                passwordsValid = passwordsValid
                    && !string.IsNullOrWhiteSpace(adminPassword)
                    && !string.IsNullOrWhiteSpace(adminPasswordConfirm)
                    && !string.IsNullOrWhiteSpace(userPassword)
                    && !string.IsNullOrWhiteSpace(userPasswordConfirm);
            }

            arePasswordsValid = passwordsValid;
            // Raised directly because the field above was assigned, not the property setter.
            RaisePropertyChanged("ArePasswordsValid");
        }
    }
}
