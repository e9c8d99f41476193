/*
 * Shows the licenses and P25 network entitlements returned by an IAacLicenseManager in data grids,
 * and runs password authentication either for a dongle license or for its security keys. On Loaded
 * the observable collections are created and filled. Each IAacLicense becomes an AACLicense row
 * whose status texts come from its lock, authentication, expiry and write-limit flags, and its
 * authenticated security keys are appended to a shared key collection. Selecting a row stores it
 * in selectedAACLicense and enables the Authenticate button only for unauthenticated licenses.
 * That button, or a click on an 'Authenticate' security-key cell, opens AACPCPassword and passes
 * the entered password to the manager. The manager's lists are cached so that grid rows can be
 * mapped back to their IAacLicense by ID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;


namespace Jalvelin.AAC
{
    /// <summary>
    /// Interaction logic for AacPCLicenseInfo.xaml
    /// </summary>
    public partial class AacPCLicenseInfo : Window
    {
        /// <summary>
        /// Created in the constructor from the factory held by AacClientComponent; every license
        /// query, P25 query and authentication call goes through it.
        /// </summary>
        private AACComponent.IAacLicenseManager licenseManager;
        private IList<AACComponent.IAacP25Network> cachedP25Networks = null;
        /// <summary>
        /// Last license list returned by the manager; LoadAuthenticateDlg looks up a grid row's
        /// license here by ID, so a fill by UpdateLicenseInfo or SetLicensesData must come first.
        /// </summary>
        private IList<AACComponent.IAacLicense> cachedLicenses = null;
        /// <summary>
        /// Set once a network with WACN and system ID both 'all' is seen, after which later
        /// networks are left out of the grid; nothing resets it between refreshes.
        /// </summary>
        private bool isAllExist;
        private bool isP25Changed;
        private bool isLicenseChanged;
        private delegate void SetLicensesDataDelegate();
        /// <summary>
        /// Grid sources are created in the Loaded handler; a refresh that runs before Loaded hits a
        /// null collection and ends in its empty catch block.
        /// </summary>
        private ObservableCollection<AACLicense> aacCollection;
        private ObservableCollection<AACP25Network> aacP25NetworkCollection;
        /// <summary>
        /// Appended to by LoadSecurityKeys; the refresh methods do not clear it.
        /// </summary>
        public ObservableCollection<AACSecurityKey> aacSecurityKeyCollection;
      
        private DataTable dtP25Network = null;
        private bool isLaunchingFromPM;
        private string m_helpFileName;
        public bool subscribeLicEvent;
        /// <summary>
        /// Row chosen in the licenses grid, set by AuthenticateVisible; LoadAuthenticateDlg writes
        /// the new status texts into this row, not into its argument.
        /// </summary>
        private AACLicense selectedAACLicense = null;
        private string aacpass;

        public AacPCLicenseInfo()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(AacPCLicenseInfo_Loaded);
            try
            {
                isLaunchingFromPM = false;
                // If creating the manager throws InvalidOperationException, the message is shown
                // and licenseManager stays null, so later license queries throw into their empty
                // catch blocks.
                AACComponent.AacLicenseManagerFactory licMgrFactory =  AacClientComponent.aacLicenseMgrFactory;
                licenseManager = licMgrFactory.CreateLicenseManager();
                isAllExist = false;
                isP25Changed = false;
                isLicenseChanged = false;
                AppDomain AppDom = AppDomain.CurrentDomain;
                m_helpFileName = AppDom.BaseDirectory + "radpersmgr.chm";
            }
            catch (InvalidOperationException mex)
            {
             MessageBox.Show(mex.Message, "License Details");
            }
        }

        /// <summary>
        /// Selecting the row first raises SelectionChanged, which updates selectedAACLicense; the
        /// dialog then opens in security-key mode only when the cell reads 'Authenticate'.
        /// </summary>
        private void SecurityKeysHandler(object sender, MouseButtonEventArgs e)
        {
            AACLicense adc = (sender as DataGridCell).DataContext as AACLicense;
            this.dgAACLicenses.SelectedItem = adc;
            if (adc.SecurityKeys == "Authenticate")
            {
                LoadAuthenticateDlg(adc, true);
            }
        }

        /// <summary>
        /// Shows the password dialog for one license and passes the password to the manager;
        /// isSecurityKey chooses between AuthenticateSecurityKeys and Authenticate, and also picks
        /// the prompt text.
        /// </summary>
        private void LoadAuthenticateDlg(AACLicense selectedItem, bool isSecurityKey)
        {
            bool authenticateResult = false;
            bool authenticateResultSecKeys = false;
            bool isCancel = false;
            bool isLocked = false;
            bool isLicenseLocked = false;

            byte attempts;
            AACPCPassword passwordDialog = new AACPCPassword();
            passwordDialog.LicenseID = selectedItem.ID;
            passwordDialog.LicenseName = selectedItem.Name;
            passwordDialog.DongleInfo = isSecurityKey ? "Authenticate Security Keys of Dongle ID" : "Please enter the Password for Dongle ID ";
            AACComponent.IAacLicense selectedLicense = null;
            // Finds the manager's license for the grid row by ID; a locked-out license skips the
            // loop entirely.
            foreach (AACComponent.IAacLicense license in cachedLicenses)
            {
                if (license.Id == selectedItem.ID)
                {
                    selectedLicense = license;
                    if (license.IsLockedOut)
                    {
                        isLicenseLocked = true;
                        break;
                    }
                    else
                        break;
                }
            }
            // The loop ends on success, on cancel, or on the first rejected password, because each
            // rejection also sets isCancel; one call therefore allows one attempt.
            while (!authenticateResult && !isCancel && !isLicenseLocked && !isLicenseLocked && !authenticateResultSecKeys)
            {
                passwordDialog.Attempts = selectedLicense.IncorrectPasswordAttempts;
                // Below 10 incorrect attempts the dialog is shown; at 10 or more it is not, and
                // leaving the loop depends on the dialog's IsCancel flag.
                if (selectedLicense.IncorrectPasswordAttempts < 10)
                {
                    passwordDialog.ShowDialog();
                    if (passwordDialog.PasswordResult == MessageBoxResult.OK)
                    {
                        aacpass = passwordDialog.AACPassword;
                        string password = passwordDialog.PASSWORD;
                        try
                        {
                            if (isSecurityKey)
                            {
                                authenticateResultSecKeys = licenseManager.AuthenticateSecurityKeys(selectedLicense, password, out attempts);
                                if (!authenticateResultSecKeys)
                                {
                                    MessageBox.Show("Please enter correct security key password.", "Radio Personality Manager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    passwordDialog.TxtClean();
                                    isCancel = true;
                                }
                            }
                            else
                            {
                                authenticateResult = licenseManager.Authenticate(selectedLicense, password, out isLocked);
                                if (!authenticateResult)
                                {
                                    MessageBox.Show("Please enter correct password.", "Radio Personality Manager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    isCancel = true;
                                    passwordDialog.TxtClean();
                                }
                                
                            }
                        }
                        catch (Exception ex)
                        {
                            // A manager error is shown but leaves both results false and isCancel
                            // unchanged, so the loop shows the dialog again.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else if (passwordDialog.PasswordResult == MessageBoxResult.Cancel || passwordDialog.PasswordResult == MessageBoxResult.None)
                    {
                        isCancel = true;
                    }

                    // On success the row's Authenticated text becomes 'Yes' if the manager now
                    // reports the license authenticated, and its key text is recomputed, for
                    // example from 'Dongle Not Authenticated' to 'Authenticate'.
                    if (authenticateResult)
                    {
                        if (selectedLicense.IsAuthenticated)
                            selectedAACLicense.Authenticated = "Yes";

                        SetSecurityKeyLicense(selectedLicense, selectedAACLicense);
                    }
                    // Once the keys are accepted, the row reads 'Authenticated' and the license's
                    // keys are appended to the key grid's collection.
                    if (authenticateResultSecKeys)
                    {
                        SetSecurityKeyLicense(selectedLicense, selectedAACLicense);

                        LoadSecurityKeys(selectedLicense);
                    }
                }
                else
                    isCancel = passwordDialog.IsCancel;
            }
        }

        /// <summary>
        /// Appends one AACSecurityKey per key, tagged with the license's Id and Name, but only when
        /// the manager reports the keys authenticated; otherwise nothing is added.
        /// </summary>
        private void LoadSecurityKeys(AACComponent.IAacLicense selectedLicense)
        {
            if (selectedLicense.AreSecurityKeysAuthenticated)
            {
                foreach (AACComponent.IAacSecurityKey Key in selectedLicense.SecurityKeys)
                {
                    AACSecurityKey SecKey = new AACSecurityKey();
                    SecKey.Name = Key.Name;
                    SecKey.Value = Key.Value;
                    SecKey.DongleID = selectedLicense.Id;
                    SecKey.DongleName = selectedLicense.Name;
                    SecKey.IsAvailable = false;
                    aacSecurityKeyCollection.Add(SecKey);
                }
            }
        }

        /// <summary>
        /// Each change notification rebuilds the license grid from the manager.
        /// </summary>
        private void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            SetLicensesData();
        }

        private void license_LoadLimitChanged(object sender, EventArgs e)
        {
            SetLicensesData();
        }

        private void license_WritePersonalityLimitChanged(object sender, EventArgs e)
        {
            SetLicensesData();
        }

        /// <summary>
        /// Reloads licenses and rebuilds the grid rows; the steps match UpdateLicenseInfo except
        /// that ItemsSource is cleared instead of DataContext. Any exception is swallowed, leaving
        /// the rows built so far.
        /// </summary>
        public void SetLicensesData()
        {
            try
            {
                if (cachedLicenses != null)
                    cachedLicenses.Clear();

                cachedLicenses = this.licenseManager.GetLicenses();
                dgAACLicenses.ItemsSource = null;

                aacCollection.Clear();
                foreach (AACComponent.IAacLicense license in cachedLicenses)
                {
                    AddNewLicenseToGrid(license);
                }
                SetLicenseDataSource();
                // The Authenticate button stays disabled after each rebuild until a new selection
                // lets AuthenticateVisible enable it.
                btnAuthenticate.IsEnabled = false;
            }
            catch (Exception)
            {
            }
        }

        private void AacPCLicenseInfo_Loaded(object sender, RoutedEventArgs e)
        {
            // Created here, before the first fill, because every grid-building method adds to
            // these collections.
            aacCollection = new ObservableCollection<AACLicense>();
            aacP25NetworkCollection = new ObservableCollection<AACP25Network>();
            aacSecurityKeyCollection = new ObservableCollection<AACSecurityKey>();
            UpdateLicenseInfo();
            UpdateP25NetworkInfo();
            isP25Changed = true;
        }

        private void UpdateLicenseInfo()
        {
            try
            {
                if (cachedLicenses != null)
                    cachedLicenses.Clear();

                cachedLicenses = this.licenseManager.GetLicenses();
                dgAACLicenses.DataContext = null;
               
                aacCollection.Clear();
                foreach (AACComponent.IAacLicense license in cachedLicenses)
                {
                    AddNewLicenseToGrid(license);
                }
                SetLicenseDataSource();
                btnAuthenticate.IsEnabled = false;
            }
            catch (Exception)
            {
            }
        }
      
        /// <summary>
        /// Reloads P25 networks; an all/all wildcard entry clears the rows added before it and
        /// blocks later ones. For example, networks A, all/all, B give a single all/all row.
        /// </summary>
        private void UpdateP25NetworkInfo()
        {
            try
            {
                if (cachedP25Networks != null)
                    cachedP25Networks.Clear();

                cachedP25Networks = this.licenseManager.GetP25Networks();
                dgP25Systems.ItemsSource = null;
                aacP25NetworkCollection.Clear();
                foreach (AACComponent.IAacP25Network p25Network in this.cachedP25Networks)
                {
                    if (p25Network.Network.Wacn.ToString().ToLower() == "all" && p25Network.Network.SystemId.ToString().ToLower() == "all")
                    {
                        this.aacP25NetworkCollection.Clear();
                        AddNewP25NetworkToGrid(p25Network);
                        isAllExist = true;
                    }
                    if (!this.isAllExist)
                    {
                        AddNewP25NetworkToGrid(p25Network);
                    }
                }
                SetP25NetworkDataSource();
            }
            catch (Exception)
            {
            }
        }
       
        private void SetP25NetworkDataSource()
        {
            try
            {
                // Rebinds the P25 grid to the collection filled by AddNewP25NetworkToGrid.
                this.dgP25Systems.ItemsSource = this.aacP25NetworkCollection;
            }
            catch (Exception eAddCol)
            {
                MessageBox.Show(eAddCol.Message, "License Details");
            }
        }

        private void SetLicenseDataSource()
        {
            try
            {
                // UpdateLayout makes the grid apply the new rows at once.
                dgAACLicenses.ItemsSource = aacCollection;
                dgAACLicenses.UpdateLayout(); 
            }
            catch (Exception eAddCol)
            {
                MessageBox.Show(eAddCol.Message, "License Details");
            }
        }

        private void SetSecurityKeyDataSource()
        {
           try
            {
                this.dgSecurityKeys.ItemsSource = this.aacSecurityKeyCollection;
            }
            catch (Exception eAddCol)
            {
                MessageBox.Show(eAddCol.Message, "License Details");
            }
        }

        /// <summary>
        /// Maps one network to a display row: a wildcard shows 'All' for both IDs, the edit flags
        /// become 'Unrestricted' or 'ReadOnly', and unit IDs of exactly 'None' become 'ReadOnly'.
        /// The row is still added if a property read throws, with the fields set up to that point.
        /// </summary>
        private void AddNewP25NetworkToGrid(AACComponent.IAacP25Network p25Network)
        {
            AACP25Network newRow = new AACP25Network();
            try
            {
                if (p25Network.Network.IsWildcard)
                {
                    newRow.WACN = "All";
                    newRow.SystemId = "All";
                }
                else
                {
                    newRow.WACN = p25Network.Network.Wacn.ToString();
                    newRow.SystemId = p25Network.Network.SystemId.ToString();
                }
                newRow.Privilege = p25Network.Privilege;
                if (p25Network.UnitIds == "None")
                {
                    newRow.UnitId = "ReadOnly";
                }
                else
                {
                    newRow.UnitId = p25Network.UnitIds;
                }
                if (p25Network.UnitIds.ToUpperInvariant() == "NONE")
                {
                    newRow.TalkGrpID = "ReadOnly";
                }
                else
                {
                    newRow.TalkGrpID = p25Network.TalkGroupIds;
                }
                
                if (p25Network.CanEditTrunkedFrequencySet)
                {
                    newRow.TrunkSet = "Unrestricted";
                }
                else
                {
                    newRow.TrunkSet = "ReadOnly";
                }

                if (p25Network.CanEditIdenSet)
                {
                    newRow.IdenSet = "Unrestricted";
                }
                else
                {
                    newRow.IdenSet = "ReadOnly";
                }
            }
            catch (Exception)
            {
              
            }
            aacP25NetworkCollection.Add(newRow);
          
        }

        /// <summary>
        /// Builds one grid row and also loads the license's security keys into the shared key
        /// collection, rebinding the key grid each time.
        /// </summary>
        private void AddNewLicenseToGrid(AACComponent.IAacLicense license)
        {
            AACLicense newRow = new AACLicense();
            newRow.Name = license.Name;
            newRow.ID = license.Id;
            newRow.Type = license.Type;

            // Lock-out takes precedence, then 'Yes' or 'No' for licenses that need authentication,
            // and 'N/A' for the rest; AuthenticateVisible enables the button only for 'No'.
            if (license.IsLockedOut)
            {
                newRow.Authenticated = "Locked out";
            }
            else if (license.IsAuthenticationRequired)
            {
                if (license.IsAuthenticated)
                {
                    newRow.Authenticated = "Yes";
                }
                else
                {
                    newRow.Authenticated = "No";
                }
            }
            else
            {
                newRow.Authenticated = "N/A";
            }
 
            // A license that is locked out or still needs authentication has its details hidden as
            // 'N/A'.
            if ((license.IsAuthenticationRequired && !license.IsAuthenticated) || license.IsLockedOut)
            {
                newRow.ExpirationDate = "N/A";
                newRow.WarningImage = false;
                newRow.Write = "N/A";
                newRow.Load = "N/A";
            }
            else
            {
                string expirationDate = string.Empty;
                DateTime? licenseExpiration = license.Expiration;
                DateTime currentDateTime = DateTime.Now;
             
                if (licenseExpiration.HasValue)
                {
                    // Days counts whole days, so a license reads 'Expired' only a full day after
                    // its expiration time; on the expiry day itself the date is still shown.
                    if ((currentDateTime.Subtract(licenseExpiration.Value)).Days > 0)
                    {
                        expirationDate = "Expired";
                    }
                    else
                    {
                        expirationDate = licenseExpiration.Value.ToShortDateString();
                    }
                }
                else
                {
                    expirationDate = "N/A";
                }
                // The displayed text is parsed again, so 'Expired' and 'N/A' never produce a
                // warning.
                if (IsLicenseExpiringSoon(expirationDate))
                {
                    newRow.ImageToolTip = "Soon to expire";
                    newRow.WarningImage = true;
                }
                else
                {
                    newRow.ImageToolTip = null;
                    newRow.WarningImage = false;
                }

                newRow.ExpirationDate = expirationDate;

                // PC and MASTER types, matched case-insensitively, are unrestricted; a
                // secondary-distribution license shows 'N/A'; otherwise the limit number appears
                // only when writing is restricted.
                if (license.Type.ToUpperInvariant() == "PC" || license.Type.ToUpperInvariant() == "MASTER")
                {
                    newRow.Write = "Unrestricted";
                }
                else if (license.IsSecondaryDistribution)
                {
                    newRow.Write = "N/A";
                }
                else if (!license.IsWritePersonalityRestricted)
                {
                    newRow.Write = "Unrestricted";
                }
                else
                {
                    newRow.Write = license.WritePersonalityLimit.ToString();
                }
            }
            SetSecurityKeyLicense(license, newRow);

            LoadSecurityKeys(license);

            SetSecurityKeyDataSource();
            
            this.aacCollection.Add(newRow);
        }

        /// <summary>
        /// Key text is 'None' when there are no keys, then 'Locked Out', then 'Dongle Not
        /// Authenticated' while the dongle still needs its password, and finally 'Authenticated' or
        /// 'Authenticate'.
        /// </summary>
        private static void SetSecurityKeyLicense(AACComponent.IAacLicense license, AACLicense aac)
        {
            if (license.SecurityKeys.Count > 0)
            {
                if (license.AreSecurityKeysLockedOut)
                {
                    aac.SecurityKeys = "Locked Out";
                }
                else if (license.IsAuthenticationRequired && (!license.IsAuthenticated))
                {
                    aac.SecurityKeys = "Dongle Not Authenticated";
                }
                else
                {
                    if (license.AreSecurityKeysAuthenticated)
                    {
                        aac.SecurityKeys = "Authenticated";
                    }
                    else
                    {
                        aac.SecurityKeys = "Authenticate";
                    }
                }
            }
            else
            {
                aac.SecurityKeys = "None";
            }
        }

        /// <summary>
        /// Returns true when the parsed date is less than 14 whole days away, past dates included.
        /// Example: midnight 10 days ahead minus midday now is 9.5 days, so Days is 9 and the
        /// result is true; 20 days ahead gives false.
        /// </summary>
        private bool IsLicenseExpiringSoon(String strDate)
        {
            bool is30DaysLeft = false;
            if (strDate != null && strDate.Trim() != string.Empty)
            {
                DateTime expirationDate = DateTime.Now;
                if (DateTime.TryParse(strDate, out expirationDate))
                {
                    DateTime compareDate = DateTime.Now;
                    if (expirationDate.Subtract(compareDate).Days < 14)
                    {
                        is30DaysLeft = true;
                    }
                }
            } 
            return is30DaysLeft;
        }

        private void btnAuthenticate_Click(object sender, RoutedEventArgs e)
        {
            // Uses the row stored by the last selection change, not the grid's current
            // SelectedItem.
            LoadAuthenticateDlg(selectedAACLicense, false);
        }

        private void dgAACLicenses_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AuthenticateVisible();
        }

        /// <summary>
        /// Only a row reading 'No' enables Authenticate, while 'Yes', 'Locked out' and 'N/A'
        /// disable it; an empty selection leaves the button and the stored row unchanged.
        /// </summary>
        private void AuthenticateVisible()
        {
            try
            {
                if (this.dgAACLicenses.SelectedItems.Count > 0)
                {
                    selectedAACLicense = this.dgAACLicenses.SelectedItem as AACLicense;
                    if (selectedAACLicense.Authenticated == "No")
                    {
                        btnAuthenticate.IsEnabled = true;
                    }
                    else
                    {
                        btnAuthenticate.IsEnabled = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void Border_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, hence the check.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

   

    /// <summary>
    /// Display row for the P25 grid; every value is a ready-made string such as 'All', 'ReadOnly'
    /// or 'Unrestricted'.
    /// </summary>
    public class AACP25Network
    {
        public string WACN { get; set; }
        public string SystemId { get; set; }
        public string Privilege { get; set; }
        public string UnitId { get; set; }
        public string TalkGrpID { get; set; }
        public string TrunkSet { get; set; }
        public string IdenSet { get; set; }
    }
}
