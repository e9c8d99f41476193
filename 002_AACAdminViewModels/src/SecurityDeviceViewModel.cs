/*
 * Backs a password dialog that imports security keys from a smart card into a license. When the OK
 * command runs, OnEnterPasswordOK opens a new device and initializes it with settings built from
 * two fixed numbers. It then authenticates with the entered password and calls ReadSecurityKeys,
 * which merges the card's keys into both the license view model's SecurityKeys and
 * License.SecurityKeys. Each stage runs only if the one before it succeeded, and each failure is
 * reported through a message box. On a successful import the license is refreshed and the dialog
 * is asked to close. ValidatePassword is a separate static strength check.
 */
using AACComponent;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using TinyLogLib;

namespace AACAdmin.ViewModels
{
    public sealed class SecurityDeviceViewModel : ViewModel
    {
        /// <summary>
        /// Set only while OnEnterPasswordOK runs and cleared at its end. ReadSecurityKeys relies on
        /// it being open and authenticated.
        /// </summary>
        private SecurityDevice.ISecurityDeviceInterface securityDevice;
        private LicenseViewModel license;
        private string password;
        private ICommand enterPasswordOKCommand;
        /// <summary>
        /// Combined with the next field by bitwise OR in OnEnterPasswordOK to form the device
        /// settings string.
        /// </summary>
        private long securityDeviceIdentifier1 = 2319424452257927248L;
        private long securityDeviceIdentifier2 = 290777948938766850L;

        /// <summary>
        /// Raised only after keys were imported, so the view can close the dialog.
        /// </summary>
        public event EventHandler RequestCloseEnterPasswordDialog;

        /// <summary>
        /// Accepts 8 to 127 characters that include at least three of the four classes digit,
        /// upper-case letter, lower-case letter and other character. The four alternatives are the
        /// four three-class combinations. For example, abcDEF12 matches with lower, upper and
        /// digit, while abcdefgh1 fails because it has only two classes.
        /// </summary>
        private static Regex passwordExpression = new Regex(@"(?=^.{8,127}$)((?=.*\d)(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[^A-Za-z0-9])(?=.*[a-z])|(?=.*[^A-Za-z0-9])(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[A-Z])(?=.*[^A-Za-z0-9]))^.*", RegexOptions.Singleline);

        public SecurityDeviceViewModel(LicenseViewModel license)
        {
            this.license = license;
        }

        /// <summary>
        /// Always true; the value never changes, and the same holds for the next property.
        /// </summary>
        public bool IsAuthenticating
        {
            get
            {
                return true;
            }
        }

        public bool IsSecurityDeviceAuthenticating
        {
            get
            {
                return true;
            }
        }

        public string EnterPasswordText
        {
            get
            {
                return StringsResource.res_EnterPasswordSecurityDevice;
            }
        }

        /// <summary>
        /// Plain setter with no change notification. OnEnterPasswordOK reads this value when the
        /// command runs and does not apply ValidatePassword to it.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        public ICommand EnterPasswordOKCommand
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command.
                // Its can-execute check always returns true.
                if (enterPasswordOKCommand == null)
                {
                    enterPasswordOKCommand = new RelayCommand(OnEnterPasswordOK, OnCanEnterPasswordOK);
                }
                return enterPasswordOKCommand;
            }
        }

        private bool OnCanEnterPasswordOK(object obj)
        {
            return true;
        }

        /// <summary>
        /// Handles enter password ok.
        /// </summary>
        /// <param name="obj">parameter to method, usually null.</param>
        /// <exception cref="System.Exception">Thrown when an Exception error condition occurs.</exception>
        private void OnEnterPasswordOK(object obj)
        {
            // Gate flag. It is set only after initialization succeeds and cleared if
            // authentication fails, so each later stage runs only when all earlier ones passed.
            bool tryToImportKeys = false;
            string keysSection = "SSKValues";

            // Create an instance of security device.
            this.securityDevice = new SecurityDevice.SmartCard();
            try
            {
                // Generate Security device settings.
                long deviceID = this.securityDeviceIdentifier2 | this.securityDeviceIdentifier1;

                // Convert DeviceID to Byte and then Char.
                StringBuilder osb = new StringBuilder();
                // Each byte of the OR-ed 64-bit value, in BitConverter's machine byte order,
                // becomes one character. This gives an eight-character string for
                // InitializeDevice.
                foreach (byte curByte in BitConverter.GetBytes(deviceID))
                {
                    osb.Append(Convert.ToChar(curByte, CultureInfo.InvariantCulture));
                }

                // Initialize security device with device settings.
                securityDevice.InitializeDevice(osb.ToString(), false);
                tryToImportKeys = true;
            }
            catch (Exception)
            {
                // Security device could not be initialized.
                this.RaiseRequestShowMessageBox(StringsResource.res_NoValidSecurityDeviceFound, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }

            if (tryToImportKeys)
            {
                try
                {
                    // Try to Authenticate current user.
                    // Smart Card does not accept empty "sSectionName" value so use a non empty value.
                    securityDevice.AuthenticateUser("SSK", keysSection, this.password, true);
                }
                catch (Exception)
                {
                    // A failed authentication stops the import but still falls through to Close
                    // below.
                    this.RaiseRequestShowMessageBox(StringsResource.res_ThePasswordIsIncorrectOrAuthFailed, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    tryToImportKeys = false;
                }
            }

            if (tryToImportKeys)
            {
                try
                {
                    // Read security keys and add them to license file memory.
                    if (!this.ReadSecurityKeys())
                    {
                        // False means no key was added or replaced, including when reading the
                        // card failed or the user declined every overwrite.
                        this.RaiseRequestShowMessageBox(StringsResource.res_UnableToImportSecurityKeys, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        // The license is refreshed and SecurityKeysCountMessage is announced
                        // before the close request, which is made only on a successful import.
                        this.license.Refresh();

                        this.RaisePropertyChanged("SecurityKeysCountMessage");

                        this.RaiseRequestCloseEnterPasswordDialog();
                    }
                }
                catch (Exception ex)
                {
                    this.RaiseRequestShowMessageBox(StringsResource.res_UnableToReadTheSecurityKeys, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    TinyLogLib.TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToReadTheSecurityKeysException, ex.Message));
                }
            }

            // Reached after the stages whether or not they succeeded, so the device is closed and
            // the field cleared each time the command runs.
            securityDevice.Close();
            securityDevice = null;
        }

        /// <summary>
        /// Reads security keys.
        /// </summary>
        /// <exception cref="System.Exception">Thrown when an Exception error condition occurs.</exception>
        private bool ReadSecurityKeys()
        {
            // All keys are read from the card into content before the license is touched, so a
            // read error part-way through leaves the license unchanged.
            short keyCount = 0;
            string keyName = string.Empty;
            long keyValue = 0;
            IList<ISecurityKey> content = new List<ISecurityKey>();
            bool keysWereAdded = false;
            ISecurityKey add = null;

            license.SecurityKeys.Count();

            // Read the SecurityKeys content.
            try
            {
                securityDevice.get_ValueCount(out keyCount);

                for (short sKeyIndex = 0; sKeyIndex < keyCount; sKeyIndex++)
                {
                    securityDevice.get_SSKDescription(sKeyIndex, out keyName);
                    securityDevice.get_SSKValue(sKeyIndex, out keyValue);

                    add = new SecurityKey(keyName, keyValue);
                    content.Add(add);
                }
            }
            catch (Exception ex)
            {
                TinyLogLib.TinyLog.Singleton.LogError(string.Format(StringsResource.res_UnableToReadKeysFromTheSecurityDeviceException, ex.Message));
                // Zeroing the count discards any keys already read, so nothing is merged after a
                // failed read.
                keyCount = 0;
            }

            if (keyCount > 0)
            {
                // Assumption: if overwrite is needed, then when the first causality point was found, that means that all the
                // rest of the keys will also have to be overwritten; instead of performing checking for each individuale key,
                // if it already exists or not.
                bool keysOverwriteAccepted = false;
                // After a Yes, the question is not asked again. After a No, both flags stay false,
                // so the question is repeated for the next duplicate name, and each declined
                // duplicate is skipped.
                bool overwriteKeysAccepted = false;
                foreach (ISecurityKey sKey in content)
                {
                    // Checked for each key against the live count. A new key raises the count by
                    // one, while a replaced key leaves it unchanged. For example, with 15 keys
                    // present and three new names on the card, the first is added to reach 16. The
                    // second then hits the limit, shows the message and ends the loop.
                    if (license.SecurityKeys.Count < SecurityKeyViewModel.MaxNumberOfSecurityKeys)
                    {
                        string keyValuename = sKey.Name;
                        // Names are matched with a current-culture, case-sensitive comparison, so
                        // keys that differ only in case are both kept.
                        if (license.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyValuename, StringComparison.CurrentCulture) == 0) != null)
                        {
                            if (!keysOverwriteAccepted)
                            {
                                if (this.RaiseRequestShowMessageBox(StringsResource.res_SomeOfTheKeysAreAlreadyPresentDoYouWishToOverwrite, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                                {
                                    keysOverwriteAccepted = true;
                                    overwriteKeysAccepted = true;
                                }
                            }

                            if (overwriteKeysAccepted)
                            {
                                //remove duplicate
                                SecurityKeyViewModel dup = license.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyValuename, StringComparison.CurrentCulture) == 0);
                                // The replacement is made in both the view model list and
                                // License.SecurityKeys so that the two stay in step.
                                license.SecurityKeys.Remove(dup);

                                //add new value
                                license.SecurityKeys.Add(new SecurityKeyViewModel(sKey));

                                ISecurityKey dup1 = license.License.SecurityKeys.FirstOrDefault(x => string.Compare(x.Name, keyValuename, StringComparison.CurrentCulture) == 0);
                                license.License.SecurityKeys.Remove(dup1);
                                license.License.SecurityKeys.Add(sKey);

                                keysWereAdded = true;
                            }
                        }
                        else
                        {
                            license.SecurityKeys.Add(new SecurityKeyViewModel(sKey));
                            license.License.SecurityKeys.Add(sKey);

                            keysWereAdded = true;
                        }
                    }
                    else
                    {
                        this.RaiseRequestShowMessageBox(string.Format(StringsResource.res_KeysExceedingInNumberHaveNotBeenAdded, SecurityKeyViewModel.MaxNumberOfSecurityKeys), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                        break;
                    }
                }
            }
            // True when at least one key was added or replaced.
            return keysWereAdded;
        }

        /// <summary>
        /// Raises the <see cref="RequestCloseEnterPasswordDialog"/> event.
        /// </summary>
        public void RaiseRequestCloseEnterPasswordDialog()
        {
            if (this.RequestCloseEnterPasswordDialog != null)
            {
                this.RequestCloseEnterPasswordDialog(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns false for null or empty input; otherwise returns whether passwordExpression
        /// matches.
        /// </summary>
        internal static bool ValidatePassword(string sPassword)
        {
            bool success = false;
            if (!string.IsNullOrEmpty(sPassword))
            {
                Match match = passwordExpression.Match(sPassword);
                success = match.Success;
            }
            return success;
        }

        public string WindowTitle
        {
            get { return StringsResource.res_PasswordWindowTitle2; }
        }

        public string WindowHelpTopic
        {
            get
            {
                string helpTopicId = "Set Password";
                return helpTopicId;
            }
        }
    }
}
