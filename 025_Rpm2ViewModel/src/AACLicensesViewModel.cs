/*
 * Lists the licenses reported by a license manager as AACLicenses rows and drives the password
 * dialogs that authenticate them. The constructor creates the manager, subscribes to its change
 * event and builds the list; on each change the handler snapshots the old rows, rebuilds, and
 * ValidateLic compares both lists to prompt for licenses that need a password. The password path
 * runs AACPasswordShow, then AACAuthenticate, which reopens the dialog on a wrong password or
 * moves on to SecurityKeysPasswordShow and SecurityKeyAuthenticate; each authenticate step ends by
 * rebuilding the list. The first entry of SelectedLicenseList is the license the dialogs act on,
 * and AACUtility.Instance.IsPersEditable is shared state set while listing and validating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using static Jalvelin.AAC.AacClientComponent;
using InvalidCastException = System.InvalidCastException;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;
using AACComponent;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [Export(typeof(AACLicensesViewModel))]
    public partial class AACLicensesViewModel : ViewModelBase
    {
        #region Private Member Variables

        /// <summary>
        /// Source of the IAacLicense objects; every lookup here calls GetLicenses again instead of
        /// caching the result.
        /// </summary>
        IAacLicenseManager licenseManager;
        private static AacLicenseManagerFactory factory;
        private ObservableCollection<AACLicenses> _licensesList;
        /// <summary>
        /// Its first element is the row acted on by AACPasswordShow and read by
        /// IsAuthenticateEnable.
        /// </summary>
        private ObservableCollection<AACLicenses> _selectedLicenseList;
        private bool _isLaunchingFromPM;
        /// <summary>
        /// Stays null when the parameterless constructor is used; AACPasswordShow then skips its
        /// dialog.
        /// </summary>
        private IDockAwareWindowManagers _windowManager;
        #endregion Private Member Variables

        #region Public Methods

        /// <summary>
        /// Exceptions during setup are logged and not rethrown, so the instance can exist with no
        /// manager or an empty list.
        /// </summary>
        public AACLicensesViewModel(IDockAwareWindowManagers windowManager)
        {
            Exception ex = null;
            try
            {
                this._isLaunchingFromPM = false;
                this.DisplayName = RPM2_Utilities.Translator.Translate.Translate("AACLic").ToString();
                this._windowManager = windowManager;
                licenseManager = aacLicenseMgrFactory.CreateLicenseManager();
                licenseManager.LicensesChanged += new EventHandler(licenseManager_LicensesChanged);
                // The shell's static event runs the same refresh-and-validate handler as the
                // manager's LicensesChanged event.
                RPMShellViewModel.AACLicenseAunthicate += new EventHandler(licenseManager_LicensesChanged);

                this.SetLicensesData();
            }
            catch (Exception e)
            {
                ex = e;
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }

        }
        /// <summary>
        /// Unlike the other constructor, this one sets no window manager and does not subscribe to
        /// the shell event.
        /// </summary>
        public AACLicensesViewModel()
        {
            Exception ex = null;
            try
            {
                this._isLaunchingFromPM = false;
                DisplayName = RPM2_Utilities.Translator.Translate.Translate("AACLic").ToString();
                licenseManager = aacLicenseMgrFactory.CreateLicenseManager();
                licenseManager.LicensesChanged += new EventHandler(licenseManager_LicensesChanged);
                SetLicensesData();
            }
            catch (Exception e)
            {
                ex = e;
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        /// <summary>
        /// Gets the Licenses data
        /// </summary>
        public void SetLicensesData()
        {
            // Failures are shown in a message box rather than thrown, leaving LicensesList empty
            // or partly built.
            try
            {
                // Assigning an empty list first raises a change notification before the full list
                // is assigned.
                LicensesList = new ObservableCollection<AACLicenses>();
                IList<IAacLicense> licenseList = licenseManager.GetLicenses();
                AACLicenses license;

                ObservableCollection<AACLicenses> licenses = new ObservableCollection<AACLicenses>();
                foreach (IAacLicense item in licenseList)
                {
                    license = AddNewLicenseToGrid(item);
                    // Rows with a null or empty Name are dropped, e.g. a PC license "A", a Master
                    // "B" and an unnamed one give two rows.
                    if (license.Name != null && license.Name != "")
                    {

                        if (license.Type != "PC")
                        {
                            // Any kept non-PC license sets the flag to true; nothing in this
                            // method sets it back to false.
                            AACUtility.Instance.IsPersEditable = true;
                        }
                        licenses.Add(license);
                    }
                }
                LicensesList = licenses;
            }

            catch (Exception ex)
            {
                RPMMessageBox.Show(this._windowManager, ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets of LicensesList property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<AACLicenses> LicensesList
        {
            get
            {
                // Lazy creation keeps LicenseCount and HasLicense from reading a null list.
                if (_licensesList == null)
                {
                    _licensesList = new ObservableCollection<AACLicenses>();
                }
                return _licensesList;
            }

            set
            {
                _licensesList = value;
                NotifyOfPropertyChange("LicensesList");
            }
        }

        /// <summary>
        /// Gets or sets of _selectedLicenseList property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<AACLicenses> SelectedLicenseList
        {
            get
            {
                // Only the lazily created list gets the CollectionChanged handler; removing before
                // adding avoids a double subscription.
                if (_selectedLicenseList == null)
                {
                    _selectedLicenseList = new ObservableCollection<AACLicenses>();
                    _selectedLicenseList.CollectionChanged -= SelectedLicenseChanged;
                    _selectedLicenseList.CollectionChanged += SelectedLicenseChanged;
                }
                return _selectedLicenseList;
            }

            set
            {
                // The setter does not hook SelectedLicenseChanged, which is why ValidateLic
                // subscribes explicitly after assigning.
                _selectedLicenseList = value;
                NotifyOfPropertyChange("SelectedLicenseList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLaunchingFromPM
        {
            get
            {
                return _isLaunchingFromPM;
            }
            set
            {
                _isLaunchingFromPM = value;
                RaisePropertyChanged("IsLaunchingFromPM");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAuthenticateEnable
        {
            get
            {
                // Reads the field, not the property, so checking it never creates an empty
                // selection.
                if (_selectedLicenseList != null && _selectedLicenseList.Count > 0)
                {
                    // Only the text "No" enables it, i.e. authentication required, not yet done
                    // and not locked out, per AddNewLicenseToGrid.
                    return ((_selectedLicenseList[0].Authenticated == "No") ? true : false);
                }
                return false;

            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool HasLicense
        {
            get
            {
                return LicenseCount > 0;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int LicenseCount
        {
            get { return LicensesList.Count; }
        }

        /// <summary>
        /// Shows the password window for the selected license.
        /// </summary>
        public void AACPasswordShow()
        {
            // Declared outside the try so the InvalidOperationException message can name the ID;
            // it is still empty if the failure comes before it is set.
            string licenseid = "";
            try
            {
                IAacLicense foundLicense = null;
                AACAuthenticationViewModel aacAuthenticateViewModel = new AACAuthenticationViewModel();

                IList<IAacLicense> licenseList = licenseManager.GetLicenses();
                // An empty selection makes this index throw, which the general catch logs and
                // rethrows.
                AACLicenses clickedLicense = SelectedLicenseList[0];
                // Matches by Id against a fresh manager list, because the row holds only text
                // copies of the license.
                foreach (IAacLicense item in licenseList)
                {
                    if (item.Id == clickedLicense.Id)
                    {
                        foundLicense = item;
                        break;
                    }
                }

                // A locked-out license gets no dialog; its selected row is marked "Locked Out" and
                // the button state is refreshed.
                if (foundLicense != null && foundLicense.Id.Trim() != "" && foundLicense.AreSecurityKeysLockedOut)
                {
                    RPMMessageBox.Show(this._windowManager, "License has been locked out.");
                    SelectedLicenseList[0].Authenticated = "Locked Out";
                    this.NotifyOfPropertyChange("IsAuthenticateEnable");
                }
                else
                {
                    licenseid = foundLicense.Id;
                    aacAuthenticateViewModel.DongleID = foundLicense.Id;
                    // Gives the dialog the current count of wrong password attempts.
                    aacAuthenticateViewModel.Attempt = Convert.ToString(foundLicense.IncorrectPasswordAttempts);


                    aacAuthenticateViewModel.Title = RPM2_Utilities.Translator.Translate.Translate("DongleNameLable").ToString();

                    // Tells the dialog whether to offer the security key step, whose choice comes
                    // back as AuthenticateSecurityKeys.
                    if (foundLicense.SecurityKeys != null && foundLicense.SecurityKeys.Count > 0)
                    {
                        aacAuthenticateViewModel.HasSecurityKeys = true;
                    }
                    else
                    {
                        aacAuthenticateViewModel.HasSecurityKeys = false;
                    }

                    Dictionary<string, object> settings = new Dictionary<string, object>();
                    settings.Add("ShowInTaskbar", false);
                    if (_windowManager != null)
                    {
                        // ShowDialog is modal, so Result and AACPassword are read only after the
                        // dialog closes.
                        _windowManager.ShowDialog(aacAuthenticateViewModel, null, settings);
                        if (aacAuthenticateViewModel.Result == MessageBoxResult.OK)
                        {
                            AACAuthenticate(foundLicense, aacAuthenticateViewModel.AACPassword, aacAuthenticateViewModel.AuthenticateSecurityKeys);
                            // AACAuthenticate has already rebuilt LicensesList with new rows, so
                            // this updates the row object the selection still holds.
                            if (foundLicense.IsAuthenticationRequired && foundLicense.IsAuthenticated)
                            {
                                _selectedLicenseList[0].Authenticated = "Yes";
                            }
                            this.NotifyOfPropertyChange("IsAuthenticateEnable");
                        }
                    }

                }

            }
            catch (InvalidOperationException)
            {
                RPMMessageBox.Show(this._windowManager, "Dongle ID " + licenseid + " License not found or is invalid, expired or locked out!");
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                object[] msg = { "AACPasswordShow()", errorMessage };
                Logger.Error(Logger.ScreenType.Screen, "AACLicensesViewModel", msg);
                throw;
            }
        }


        /// <summary>
        /// Shows the security keys password window for the given license.
        /// </summary>
        public void SecurityKeysPasswordShow(int clickedLicenseIndex)
        {
            // Takes a row index into LicensesList and runs without a try block, so exceptions go
            // to the caller.
            IAacLicense foundLicense = null;
            AACAuthenticationViewModel aacAuthenticateViewModel = new AACAuthenticationViewModel();

            IList<IAacLicense> licenseList = licenseManager.GetLicenses();
            AACLicenses clickedLicense = LicensesList[clickedLicenseIndex];
            foreach (IAacLicense item in licenseList)
            {
                if (item.Id == clickedLicense.Id)
                {
                    foundLicense = item;
                    break;
                }
            }
            // If any listed key from a dongle other than this license's ProgrammingId has the same
            // Name as one of this license's keys, an error is shown and no dialog opens; e.g. "K1"
            // listed from dongle 7 while this license, ProgrammingId 9, also holds "K1".
            foreach (AACSecurityKey key in SecurityKeysViewModel.Instance.ScurityKeys)
            {
                foreach (IAacSecurityKey actualKey in foundLicense.SecurityKeys)
                {
                    if (foundLicense.ProgrammingId != key.DongleID && actualKey.Name == key.Name)
                    {
                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("DuplicateESKErrorMessage").ToString(), "", MessageBoxButton.OK);
                        return;
                    }
                }
            }
            if (foundLicense != null && foundLicense.Id.Trim() != "" && foundLicense.AreSecurityKeysLockedOut)
            {
                RPMMessageBox.Show(this._windowManager, "License has been locked out.");
                // Marks the row in LicensesList, not the selection, as locked out.
                LicensesList[clickedLicenseIndex].SecurityKeys = "Locked Out";
            }
            else
            {
                aacAuthenticateViewModel.DongleID = foundLicense.Id;
                // Security keys keep their own wrong-password counter, separate from the license
                // password's.
                aacAuthenticateViewModel.Attempt = Convert.ToString(foundLicense.IncorrectSecurityKeysPasswordAttempts);

                aacAuthenticateViewModel.Title = "Authenticate Security Keys of Dongle ID";

                // Set to false so this dialog does not offer the security key step again.
                aacAuthenticateViewModel.HasSecurityKeys = false;

                Dictionary<string, object> settings = new Dictionary<string, object>();
                settings.Add("ShowInTaskbar", false);
                _windowManager.ShowDialog(aacAuthenticateViewModel, null, settings);
                if (aacAuthenticateViewModel.Result == MessageBoxResult.OK)
                {
                    SecurityKeyAuthenticate(foundLicense, aacAuthenticateViewModel.AACPassword);
                }

            }
        }
        #endregion Public Methods



        /// <summary>
        /// IsAuthenticateEnable depends on the selection's first element, so any add, remove or
        /// replace re-raises it.
        /// </summary>
        public void SelectedLicenseChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange("IsAuthenticateEnable");
        }
        #region Private Methods


        /// <summary>
        /// Compares the old and new license lists and asks for authentication of new non-PC licenses.
        /// </summary>
        /// <param name="oldlicenses">Licenses before the change</param>
        /// <param name="newlicenses">Licenses after the change</param>
        private void ValidateLic(ObservableCollection<AACLicenses> oldlicenses, ObservableCollection<AACLicenses> newlicenses)
        {
            AACLicenses newlicence = null;
            IEnumerator<AACLicenses> oldListEnumerator;
            AACLicenses item = null;

            try
            {
                // A new row is prompted for unless some old row has the same Id and either one is
                // a PC license; e.g. old {A:PC, B:Master}, new {A:PC, B:Master, C:Master} prompts
                // B and C but not A.
                foreach (AACLicenses nl in newlicenses)
                {
                    {
                        newlicence = nl;

                        // to check if this license is present in the old 
                        bool isPCLicenseNotPresentAfterUpdateUser = false;
                        // Every old row is scanned, with no early exit, so the last matching row
                        // leaves the flag true only if a PC match occurred.
                        using (oldListEnumerator = oldlicenses.GetEnumerator())
                        {
                            while (oldListEnumerator.MoveNext())
                            {
                                item = oldListEnumerator.Current;
                                if (newlicence.Id == item.Id)
                                {
                                    if ((newlicence.Type == "PC") || (item.Type == "PC"))
                                    {

                                        isPCLicenseNotPresentAfterUpdateUser = true;
                                    }
                                }
                            }
                        }

                        if (!isPCLicenseNotPresentAfterUpdateUser)
                        {

                            AACUtility.Instance.IsPersEditable = false;

                            // Each candidate becomes the sole selection, so IsAuthenticateEnable
                            // and AACPasswordShow look at this row.
                            SelectedLicenseList = new ObservableCollection<AACLicenses>();
                            SelectedLicenseList.CollectionChanged -= SelectedLicenseChanged;
                            SelectedLicenseList.CollectionChanged += SelectedLicenseChanged;
                            SelectedLicenseList.Add(newlicence);
                            if (IsAuthenticateEnable)
                            {
                                // Invoke runs the dialog on the UI thread and waits for it to
                                // return, so prompts for several licenses open one after another.
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                                {
                                    AACPasswordShow();
                                }));
                            }
                        }
                    }
                }
                // Rebuilds once more after the dialogs so the grid shows any authentication they
                // changed.
                SetLicensesData();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the remaining candidates are not prompted.
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, string.Empty);

                return;
            }
        }



        private void AACAuthenticate(IAacLicense baseLicense, string password, bool authenticateSecurityKeys)
        {
            bool tmpAttemptsExceed = false;
            try
            {
                // A null license or blank Id skips authentication, but the list is still rebuilt
                // below.
                if (baseLicense != null && baseLicense.Id.Trim() != "")
                {
                    bool result = licenseManager.Authenticate(baseLicense, password, out tmpAttemptsExceed);

                    if (!result)
                    {
                        RPMMessageBox.Show(this._windowManager, "Please enter correct password.");
                        // A wrong password reopens the dialog, repeating until the password is
                        // right, the user cancels or the license locks out; each nested call
                        // rebuilds the list on return.
                        AACPasswordShow();
                    }
                    else if (authenticateSecurityKeys)
                    {
                        // SecurityKeysPasswordShow takes a LicensesList index, so the selected
                        // row's position is looked up; this runs before the rebuild below replaces
                        // the rows.
                        SecurityKeysPasswordShow(LicensesList.IndexOf(SelectedLicenseList[0]));
                    }
                }
            }
            catch (Exception)
            {
                object[] msg = { "AACAuthenticate()", "throw Exception" };
                Logger.Error(Logger.ScreenType.Screen, "AACLicensesViewModel", msg);
                object[] msg1 = { "AACAuthenticate()" };
                Logger.TraceExitMethod(Logger.ScreenType.Screen, "AACLicensesViewModel", msg1);
                // After logging, the exception is rethrown and the rebuild below does not run.
                throw;
            }
            SetLicensesData();
        }


        private void SecurityKeyAuthenticate(IAacLicense baseLicense, string password)
        {
            try
            {
                if (baseLicense != null && baseLicense.Id.Trim() != "")
                {
                    byte incorrectPasswordAttempts;
                    // Only the true or false result is used to choose between retrying and
                    // continuing.
                    bool result = licenseManager.AuthenticateSecurityKeys(baseLicense, password, out incorrectPasswordAttempts);
                    if (!result)
                    {
                        RPMMessageBox.Show(this._windowManager, "Please enter correct password.");
                        IList<IAacLicense> licenseList = licenseManager.GetLicenses();
                        // A failed key password reopens the key dialog, again through an index.
                        SecurityKeysPasswordShow(licenseList.IndexOf(baseLicense));
                    }
                }
            }
            catch (Exception)
            {
                object[] msg = { "SecurityKeyAuthenticate()", "throw Exception" };
                Logger.Error(Logger.ScreenType.Screen, "AACLicensesViewModel", msg);
                object[] msg1 = { "SecurityKeyAuthenticate()" };
                Logger.TraceExitMethod(Logger.ScreenType.Screen, "AACLicensesViewModel", msg1);
                throw;
            }
            SetLicensesData();
        }
        private void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            // Both snapshots copy the row references, so rebuilding LicensesList cannot change the
            // old snapshot before it is compared.
            ObservableCollection<AACLicenses> oldLicenseList = new ObservableCollection<AACLicenses>(LicensesList);
            SetLicensesData();
            ObservableCollection<AACLicenses> newLiceneseList = new ObservableCollection<AACLicenses>(LicensesList);
            ValidateLic(oldLicenseList, newLiceneseList);
        }

        /// <summary>
        /// Builds one grid row from a license, as the PC license info window does: a license still
        /// to be authenticated or locked out shows "N/A" for expiry and limits.
        /// </summary>
        private AACLicenses AddNewLicenseToGrid(IAacLicense license)
        {
            AACLicenses row = new AACLicenses { Name = license.Name, Id = license.Id, Type = license.Type, IncorrectPasswordAttempts = Convert.ToString(license.IncorrectPasswordAttempts) };
            // Lock-out wins over everything; otherwise "N/A" when no authentication is required,
            // else "Yes" or "No".
            row.Authenticated = license.IsLockedOut ? "Locked Out" : (!license.IsAuthenticationRequired ? "N/A" : (license.IsAuthenticated ? "Yes" : "No"));
            // Rows that cannot be used yet show "N/A" for expiry, write and load, and keep no
            // warning icon.
            if ((license.IsAuthenticationRequired && !license.IsAuthenticated) || license.IsLockedOut)
            {
                row.ExpirationDate = row.Write = row.Load = "N/A";
            }
            else
            {
                DateTime? expiration = license.Expiration;
                // "Expired" needs at least one whole day past expiry; a date passed 12 hours ago
                // gives Days 0 and still shows the date.
                row.ExpirationDate = !expiration.HasValue ? "N/A" : (DateTime.Now.Subtract(expiration.Value).Days > 0 ? "Expired" : expiration.Value.ToShortDateString());
                DateTime date;
                // The shown text is parsed back, so "Expired" and "N/A" fail and give no warning;
                // a date 10 days ahead gives Days at most 9, below 14, and warns.
                row.WarningImage = DateTime.TryParse(row.ExpirationDate, out date) && date.Subtract(DateTime.Now).Days < 14;
                row.ImageToolTip = row.WarningImage ? "Soon to expire" : null;
                string type = license.Type.ToUpperInvariant();
                // PC and MASTER, in any letter case, are unrestricted; otherwise secondary
                // distribution shows "N/A", then an unrestricted flag, else the numeric limit.
                row.Write = (type == "PC" || type == "MASTER") ? "Unrestricted" : (license.IsSecondaryDistribution ? "N/A" : (!license.IsWritePersonalityRestricted ? "Unrestricted" : license.WritePersonalityLimit.ToString()));
            }
            // Checks run in order: no keys, keys locked out, dongle not authenticated, then
            // whether the keys are authenticated.
            row.SecurityKeys = license.SecurityKeys.Count == 0 ? "None" : (license.AreSecurityKeysLockedOut ? "Locked Out" : ((license.IsAuthenticationRequired && !license.IsAuthenticated) ? "Dongle Not Authenticated" : (license.AreSecurityKeysAuthenticated ? "Authenticated" : "Authenticate")));
            return row;
        }

        /// <summary>
        /// Shows the given view model modally through the window manager with the given settings.
        /// </summary>
        private void ShowDiag(AACAuthenticationViewModel vm, object obj, Dictionary<string, object> sett)
        {
            _windowManager.ShowDialog(vm, null, sett);

        }
        #endregion Private Methods
    }
}
