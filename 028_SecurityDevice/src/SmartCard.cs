#region Using Directives

using System;
using System.Configuration.Install;
using System.Globalization;
using System.Text;
using System.Collections;
using System.IO;

#endregion

namespace SecurityDevice
{
    /// <summary>
    /// This class provides interface for operating on the SecurityDevice SmartCard.
    /// </summary>
    public class SmartCard : MarshalByRefObject, ISecurityDeviceInterface, IDisposable
    {
        /// <summary>
        /// Attribute bit set on directories and files made by SetupDataCommon, and EraseDevice
        /// erases only root directories carrying it. EraseDevice tests it with "== 1", which works
        /// only while this value is bit 0.
        /// </summary>
        private static readonly UInt16 PRIVONEX_DEFINED_ITEM                    = 0x01;                     // Represents the Privonex Defined structure attribute.
        private static readonly int MIN_SSKVALUE                             = 0;
        private static readonly int MAX_SSKVALUE                             = 0xffff;
        private static readonly string UNDEFINEDSSKDESCR                     = "Unknown";
        
        private static readonly string IDS_ADMINSUFFIX                       = "Admin";
        private static readonly string IDS_USERSUFFIX                        = "User";
        /// <summary>
        /// Passwords are always handled as exactly 8 bytes. Shorter ones are space-padded, and
        /// GetPasswordBytes rejects longer ones.
        /// </summary>
        private static readonly byte   PWDINPUTLENGTH                        = 0x08;                     // represents the length of password allowed to be input with login screen.
        private static readonly int    SCPATHLENGTH                          = 32;                       // represents the max path length allowed for SC folders and files...
        /// <summary>
        /// Three header bytes (length msb, length lsb, mode flag) plus the 8 password bytes: 3 + 8
        /// = 11.
        /// </summary>
        private static readonly int    KEYMATERIALSIZE                       = 11;
        /// <summary>
        /// Buffer for a password file. CreateKptFile writes only its first 14 bytes.
        /// </summary>
        private static readonly int    KPTDATASIZE                           = 30;
        /// <summary>
        /// Holds the 85 bytes of rules CreateAclFile builds; the rest is zero-filled.
        /// </summary>
        private static readonly int    ACLDATASIZE                           = 120;
        private static readonly int    MAXPWDRETRIES                         = 10;
        private static readonly int    UNDEFINEDSSKVALUE                     = 0;
        private static readonly int    MAXSSKCOUNT                           = 23;                       // Represents the max number of SSKs we will deal with...
        private static readonly int    MAXDESCRLENGTH                        = 8;                        // Represents the max length in bytes a SSK Description in the SD will be stored...
        /// <summary>
        /// 23 keys × (8 description bytes + 3) + 2 = 255. Each key record is one length byte, up to
        /// 8 description bytes and two value bytes, which is 11 bytes. 255 is also the largest
        /// value the byte-sized length arguments of the card read and write calls can carry.
        /// </summary>
        private static readonly int    DATASIZE                              = (MAXSSKCOUNT * (MAXDESCRLENGTH + 3) + 2);
        /// <summary>
        /// 120 is 15 DES blocks, so every full chunk stays block-aligned and its length fits the
        /// byte-sized size argument of the crypto calls.
        /// </summary>
        private static readonly UInt16 ENCRYPTSIZE                           = 120;                      // Represents the amount of data we should encrypt at a time...
        private static readonly string BASEACCOUNT                           = "base";                   // Represents the base account inside of a SC...
        private static readonly int    CM_DES                                = 0x00000090;               // Represents the DES crypto mode being used in all crypto operations.
        private static readonly int    MODE_DES_ECB                          = 0x00;                     // Represents ECB mode in all crypto operations...
        private static readonly int    MODE_DES_DECRYPT                      = 0x20;                     // represents decrypt in all crypto operationss...
        private static readonly UInt16 SCW_FILEATTR_DIRF                     = 0x8000;                   // Represents the SC Dir attribute...
        private static readonly byte   SCW_RESOURCETYPE_FILE                  = 0x00;
        private static readonly byte   SCW_RESOURCETYPE_DIR                   = 0x10;
        private static readonly byte   SCW_RESOURCETYPE_ANY                   = 0xe0;
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_READ        = (byte)(SCW_RESOURCETYPE_FILE | 0x01);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_WRITE       = (byte)(SCW_RESOURCETYPE_FILE | 0x02);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_EXTEND      = (byte)(SCW_RESOURCETYPE_FILE | 0x04);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_DELETE      = (byte)(SCW_RESOURCETYPE_FILE | 0x05);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_GETATTRIBUTES = (byte)(SCW_RESOURCETYPE_FILE | 0x06);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_SETATTRIBUTES = (byte)(SCW_RESOURCETYPE_FILE | 0x07);
        private static readonly byte   SCW_RESOURCEOPERATION_FILE_CRYPTO      = (byte)(SCW_RESOURCETYPE_FILE | 0x08);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_ACCESS       = (byte)(SCW_RESOURCETYPE_DIR | 0x01);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_CREATEFILE   = (byte)(SCW_RESOURCETYPE_DIR | 0x02);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_ENUM         = (byte)(SCW_RESOURCETYPE_DIR | 0x03);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_DELETE       = (byte)(SCW_RESOURCETYPE_DIR | 0x04);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_GETATTRIBUTES = (byte)(SCW_RESOURCETYPE_DIR | 0x05);
        private static readonly byte   SCW_RESOURCEOPERATION_DIR_SETATTRIBUTES = (byte)(SCW_RESOURCETYPE_DIR | 0x06);
        private static readonly byte   SCW_RESOURCEOPERATION_SETACL           = (byte)(SCW_RESOURCETYPE_ANY | 0x1d);
        private static readonly byte   SCW_RESOURCEOPERATION_GETACL           = (byte)(SCW_RESOURCETYPE_ANY | 0x1e);
        private static readonly byte   SCW_RESOURCEOPERATION_ANY              = (byte)(SCW_RESOURCETYPE_ANY | 0x1f);
        /// <summary>
        /// Static, so the chosen card name and list are shared by every instance in the process.
        /// Once a name is set, later instances skip card discovery.
        /// </summary>
        private static string CARDNAME = "";
        private static ArrayList CARDLIST = new ArrayList();

        private bool disposed;

        private string strAppName;                                              // Will contain the app name we are currently authenticated in...
        private string strFilePath;                                             // Will contain the path+file name for the data file were dealing with...
        private bool EncryptEnabled;                                            // Will contain whether encryption is to be used in the data files...
        private bool AdminAuthenticated;                                       // Lets us know whether admin or user file currently open...
        private string strAdminPwd;                                             // Will contain the password for opening Admin files in the current SC application...
        private string strUserPwd;                                              // will contain the password for opening User file in the current SC application...
        protected internal bool Modified;                                      // Lets us know whether a value has been changed...
        private SecurityKeyCollection eSecurityKeyItems;                       // Will hold all the security key items ...
        private WfSCWrapper wrapper_ = new WfSCWrapper();                       // the wrapper object used by all SC methods.
        public SmartCard()
        {
            eSecurityKeyItems = new SecurityKeyCollection();
            // Modified starts true because nothing has been read from the card yet.
            Modified = true;
            AdminAuthenticated = false;
            EncryptEnabled= true;
        }
        /// <summary>
        /// Close goes through Dispose(), which sets disposed and suppresses finalization. The
        /// Dispose(false) that follows then finds disposed set and does nothing.
        /// </summary>
        ~SmartCard()
        {
            Close();
            Dispose(false);
        }



        #region Public Interface

        /// <summary>
        /// Initializes SmartCard with password and GUI
        /// </summary>
        /// <param name="passWord">card password</param>
        /// <param name="showGui">GUI flag</param>
        public void InitializeDevice(string passWord, bool showGui)
        {
            // Reset so an instance closed by an earlier failure can be initialized again; Dispose
            // does its cleanup only while this is false.
            disposed = false;
            try
            {
                byte[] byData = new byte[PWDINPUTLENGTH];                                      // Create array for getting password.

                // Discovery runs only while no card has been chosen. After that, every call
                // attaches straight to CARDNAME.
                if (CARDNAME.Length == 0) // If they havent been using just a card list then we should initialize the static object lists and try to determine the right card to use...
                {
                    CARDLIST = getCardNames();      // Populate the card list with all the installed smart cards...

                    // Check to see how many cards are installed...
                    if (CARDLIST.Count == 1)   // there is only 1 card...
                    {
                        CARDNAME = CARDLIST[0].ToString();      // make sure we work with that 1 card...
                    }
                    else if (CARDLIST.Count > 1)   // there is more than one card...
                    {
                        // With several readers, the password is tried on each card's base account.
                        // A card is chosen automatically only when exactly one accepts it;
                        // otherwise the user picks from the list.
                        int iPWDAuth = 0;
                        int iAuthCard = 0;
                        for (int i = 0; i < CARDLIST.Count; i++)     // iterate thru all cards to see if the compatiable SD
                        {
                            // An error on one card is swallowed so the remaining cards are still
                            // probed.
                            try
                            {
                                if (this.AttachToCard(CARDLIST[i].ToString(), showGui))       // first attach to the card
                                {
                                    if (this.GetPasswordBytes(passWord, ref byData)) // Convert password
                                    {
                                        uint result = 0;

                                        result = wrapper_.hScwAuthenticateName(BASEACCOUNT, byData, PWDINPUTLENGTH);      // See if the password is correct

                                        if (!this.Failed(result))
                                        {
                                            iPWDAuth++;
                                            iAuthCard = i;
                                        }
                                    }
                                }
                            }
                            catch (SecurityDeviceException)     // Just continue as we will throw an error if we dont figure it out...
                            { }
                        }
                        if (iPWDAuth == 1)
                        {
                            CARDNAME = CARDLIST[iAuthCard].ToString();
                        }
                        else  // ok its still to be determined so just go and get card name with card selection list...
                        {
                            CARDNAME = this.getCardName(CARDLIST);
                        }
                    }
                }

                // AttachToCard never returns false, because a failed connect arrives as a
                // SmartCardException thrown from inside it.
                if (this.AttachToCard(CARDNAME, showGui))  // try to attach to named card..
                {
                    if (this.GetPasswordBytes(passWord, ref byData)) // Convert password
                    {
                        uint returnValue = 0;

                        // Call API function to authenticate password via SD base account.
                        returnValue = wrapper_.hScwAuthenticateName(BASEACCOUNT, byData, PWDINPUTLENGTH);

                        // Check result of API call - if its a failure throw an exception...
                        if (this.Failed(returnValue))
                        {
                            throw new SmartCardException("Error in Initialize", null, returnValue);
                        }
                    }
                    else
                    {
                        throw new SecurityObjectException("Error in Initialize", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                    }
                }
                else
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDSESSION);      // If not successfull connecting to card
                }
            }
            catch (SecurityDeviceException)
            {
                // Close deauthenticates, disconnects and clears the session fields before the
                // error is rethrown.
                this.Close();
                throw;
            }
        }
        private ArrayList getCardNames()
        {
            return wrapper_.getCardNames(); 
        }

        private string getCardName(ArrayList cardList)
        {
            return wrapper_.getCardName(cardList);
        }

        public void AuthenticateUser(string application, string fileName, string password, bool admin)
        {
            // Reading the key list is best effort. A data file not in the key-record layout, such
            // as one written through WriteBytes, must not fail the login. Its errors are dropped,
            // and the cached key list may then be stale or only partly filled.
            AuthenticateUserEX(application, fileName, password, admin);
            try
            {
                this.ReadValuesFromSD();   // Update our SSK values stored in memory...
            }
            catch (SecurityDeviceException) { }     // Swallow up old exceptions in favor of new ones..
        }

        /// <summary>
        /// Performs authentication to start a session with standard security device.
        /// </summary>
        /// <param name="application">name of application</param>
        /// <param name="fileName">name of file</param>
        /// <param name="password">account password</param>
        /// <param name="admin">admin or user</param>
        public void AuthenticateUserEX(string application, string fileName, string password, bool admin)
        {
            uint returnValue = 0;

            string accessRulesFile;
            string tempPwd;

            // The account name doubles as the password file name: "app" with admin gives
            // "appAdmin", whose password file is /s/k/appAdmin. It is computed before the try so
            // the catch can deauthenticate it.
            accessRulesFile = this.GetAccountName(application, admin);

            try
            {
                byte[] byData = new byte[PWDINPUTLENGTH];

                // GetPasswordBytes fills exactly 8 bytes, so the length passed below is always 8.
                // A password longer than 8 characters ends in INVALIDACCOUNT.
                if (this.GetPasswordBytes(password, ref byData))
                {
                    // Call API function to Authenticate Account with password...
                    returnValue = wrapper_.hScwAuthenticateName(accessRulesFile, byData, (byte)byData.Length);

                    // Check to see if the API call failed...
                    if (this.Failed(returnValue))
                    {
                        throw new SmartCardException("Error-AuthenticateUserEx", null, returnValue);
                    }
                }
                else
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                }

                // All later data reads and writes go to "/<application>/<fileName>".
                this.strFilePath = String.Format(CultureInfo.InvariantCulture, "/{0}/{1}", application, fileName);
                this.strAppName = application;

                if (admin)
                {
                    this.strAdminPwd = this.GetPasswordString(password);
                    this.AdminAuthenticated = true;

                    // An admin session still needs the user password, because all data-file
                    // encryption is keyed from strUserPwd. It is read back from the user's
                    // password file.
                    string path = String.Format(CultureInfo.InvariantCulture, "/s/k/{0}", GetAccountName(application, false));

                    byte[] byKptData = new byte[PWDINPUTLENGTH];
                    byte nBytesRead = 0;

                    // Offset 6 skips the six header bytes CreateKptFile writes (two zero bytes,
                    // version, retry count, max retries, length) and lands on the 8 password
                    // bytes.
                    returnValue = wrapper_.hScwReadFileByName(path, ref byKptData, 6, PWDINPUTLENGTH, ref nBytesRead);

                    if (this.Failed(returnValue))
                    {
                        throw new SmartCardException("Error-AuthenticateUserEx", null, returnValue);
                    }
                    else if (nBytesRead == PWDINPUTLENGTH)
                    {
                        tempPwd = String.Empty;
                        for (int i = 0; i < PWDINPUTLENGTH; i++)
                        {
                            tempPwd += Convert.ToChar(byKptData[i], CultureInfo.InvariantCulture).ToString();
                        }
                        tempPwd = tempPwd.PadRight(PWDINPUTLENGTH, '\0');
                        // The stored bytes were space-padded by GetPasswordBytes, so this equals
                        // GetPasswordString of the original password, for example "abc" → "abc
                        // ". The old-password comparisons in ChangePassword rely on that.
                        this.strUserPwd = GetPasswordString(tempPwd);
                    }
                    else
                    {
                        throw new SecurityObjectException("Error-AuthenticateUserEx", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDFILEFORMAT);
                    }
                }
                else
                {
                    this.AdminAuthenticated = false;
                    this.strUserPwd = GetPasswordString(password);
                }
            }
            catch (SecurityDeviceException)
            {
                // Reset all of our current values to make sure we are not authenticated as this account.
                this.AdminAuthenticated = false;
                this.strAdminPwd = string.Empty;
                this.strUserPwd = string.Empty;
                this.strAppName = string.Empty;
                this.strFilePath = string.Empty;
                // A failure after authentication succeeded, for example an unreadable user
                // password file, still logs that account out.
                wrapper_.hScwDeauthenticateName(accessRulesFile);
                throw;
            }
        }

        /// <summary>
        /// Creates the setup data in SC security device.
        /// </summary>
        /// <param name="application">name of application</param>
        /// <param name="fileName">name of file</param>
        /// <param name="userPassword">password for user</param>
        /// <param name="adminPassword">password for admin</param>
        public void SetupData(string application, string fileName, string userPassword, string adminPassword)
        {
            try
            {
                this.SetupDataCommon(application, fileName, userPassword, adminPassword);

                // Authenticating as admin loads both passwords and the (empty) key list into
                // memory. Any failure erases the half-built application so it can be set up again.
                this.AuthenticateUser(application, fileName, adminPassword, true);

                // Update our modified flag since we authenticated with default values into memory...
                this.Modified = false;
            }
            catch (SecurityDeviceException)
            {
                // Erasing on failure leaves no password or ACL files that would block a retry.
                this.EraseApplication(application);
                throw;
            }
        }
        /// <summary>
        /// Creates the setup data and connect to an ACE
        /// Used for user/admin login with standard card
        /// </summary>
        /// <param name="application">name of application</param>
        /// <param name="fileName">name of file</param>
        /// <param name="userPassword">password for user</param>
        /// <param name="adminPassword">password for admin</param>
        public void SetupDataEX(string application, string fileName, string userPassword, string adminPassword)
        {
            try
            {
                this.SetupDataCommon(application, fileName, userPassword, adminPassword);

                this.AuthenticateUserEX(application, fileName, adminPassword, true);

                // Update our modified flag since we authenticated with default values into memory...
                this.Modified = false;
            }
            catch (SecurityDeviceException)
            {
                this.EraseApplication(application);
                throw;
            }
        }

        // help method for SetupData and SetupDataEx
        private void SetupDataCommon(string application, string fileName, string userPassword, string adminPassword)
        {
            try
            {
                // Erasing first removes leftovers of an earlier or failed setup. EraseApplication
                // ignores missing items, so this also runs on a fresh card.
                this.EraseApplication(application);

                uint returnValue;

                // Order matters. Password files come first because authenticating as <app>Admin
                // and the UID lookups in CreateAclFile need them. The ACL file comes next because
                // the directory and data file are created with it as their ACL. The attribute
                // flags come last so EraseDevice can find the directory.
                string tempStrPath = "/s/a/" + application;                                 // get path to ACL file...
                string strPath = "/" + application;
                string strPathFile = strPath + "/" + fileName;                              // Get path to user file...
                string strKPTPath = "/s/k/";                                                // Get path to admin KPT file...
                strKPTPath += this.GetAccountName(application, true);
                string strKPTPath_User = "/s/k/";                                          // Get path to user KPT file...
                strKPTPath_User += this.GetAccountName(application, false);
                                                                                            // Create the passwords files...
                this.CreateKptFile(strKPTPath, adminPassword);                              // Create the admin password file...
                // The user password file is built from the user password and is later read back at
                // offset 6 to key data encryption.
                this.CreateKptFile(strKPTPath_User, userPassword);                            // create the user password file...

                byte[] byData = new byte[PWDINPUTLENGTH];
                if (this.GetPasswordBytes(adminPassword, ref byData))
                {
                    // The new admin account is authenticated so the ACL file, directory and data
                    // file below are created under it.
                    returnValue = wrapper_.hScwAuthenticateName(this.GetAccountName(application, true), byData, PWDINPUTLENGTH);
                    if (this.Failed(returnValue))
                    {
                        throw new SmartCardException("Error-SetupDataEX", null, returnValue);
                    }
                }
                else
                {
                    throw new SecurityObjectException("Error-SetupDataEX", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                }

                this.CreateAclFile(application);                                            // Create the ACL file...

                returnValue = wrapper_.hScwCreateDirectory(strPath, tempStrPath);           // Create the default directory in /s/a for the new app...
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, returnValue);
                }

                // The attribute marks the directory as one EraseDevice may remove.
                returnValue = wrapper_.hScwSetFileAttributes(strPath, PRIVONEX_DEFINED_ITEM); // Mark the default directory as a PRIVONEX attribute
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, returnValue);
                }
                // Only an empty file is needed. The handle is closed at once, and all later access
                // is by name.
                byte destHandle = 0;
                returnValue = wrapper_.hScwCreateFile(strPathFile, tempStrPath, ref destHandle);           // Finally create the user file on the SC in the new directory...
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, returnValue);
                }
                else
                {
                    // Successfully created file...
                    wrapper_.hScwCloseFile(destHandle);
                }
                // The data file carries the same marker attribute as its directory.
                returnValue = wrapper_.hScwSetFileAttributes(strPathFile, PRIVONEX_DEFINED_ITEM); // Mark the user file as a PRIVONEX attribute
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error-SetupDataCommon", null, returnValue);
                }
            }
            catch (SecurityDeviceException)
            {
                this.EraseApplication(application);
                throw;
            }
        }

        /// <summary>
        /// This method is used to switch to a Admin profile from user profile using 
        /// old password for authentication. This method can be also used for changing the password of a 
        /// profile if you know the old password and want to change that profile to new password.
        /// </summary>
        /// <param name="newPassword">new password for new user</param>
        /// <param name="oldPassword">old password for user exiting</param>
        /// <param name="admin">profile type</param>
        public void ChangePassword(string newPassword, string oldPassword, bool admin)
        {
            // There are three cases. A user session first switches to admin, using the admin
            // password from its password file, and then changes the user password. An admin
            // session with admin set changes only the admin password. An admin session with admin
            // clear changes the user password. In the user-password cases the data is read under
            // the old key and rewritten under the new one, because file encryption is keyed by the
            // user password.
            bool AdminSwitch = false;
            int lIndexSlash = 0;

            string strPassFile;
            bool UpdatePassword = false;
            bool writeNowCompleted = false;

            // The buffer holds the plaintext between the read under the old password and the
            // rewrite. The catch block reuses it to write the data back.
            byte[] byData = new byte[DATASIZE];
            int lNumberBytes = 0;

            string strNewPassword = this.GetPasswordString(newPassword);
            string strOldPassword = this.GetPasswordString(oldPassword);

            try
            {
                /* We can perform the switch in two manners.  One manner relies on us being authenticated as an 
				 * Admin User, the other calls for us to switch to us to the Admin user.  Either way, we must enter
				 * and verify the original password before we allow the change.
				 */
                if (!this.AdminAuthenticated)
                {
                    //	<<---------------------Switch from one user to another now ------------------>>  
                    // Have to switch profiles....
                    // Grab the admin name for the application...
                    string passwordData;
                    // Reads the admin password from /s/k/<app>Admin into passwordData and
                    // strAdminPwd. This is what lets a user session switch to admin without the
                    // caller supplying the admin password.
                    this.GetAdminName(this.strAppName, out passwordData);

                    // Since they are currently authenticated as User then lets deauth it...
                    if (this.strAppName != null)    // This user shouldnt be NULL but just in case deauth it...
                    {
                        wrapper_.hScwDeauthenticateName(this.GetAccountName(strAppName, false));      // Deauthenticate account of user
                    }

                    // Splits "/app/file" at the last slash to recover "file" for the
                    // re-authentication.
                    lIndexSlash = this.strFilePath.LastIndexOf('/');                    // get last index of '/'...
                    strPassFile = this.strFilePath.Substring(lIndexSlash + 1, (strFilePath.Length - lIndexSlash - 1));      // Remainder of string is filename...

                    // AuthenticateUser as admin also recovers strUserPwd from the user password
                    // file, which the comparison below relies on.
                    this.AuthenticateUser(this.strAppName, strPassFile, passwordData, true);
                    if (strOldPassword == this.strUserPwd)
                    {
                        // The read decrypts with the old user password, so strUserPwd must still
                        // hold it here. The new password is assigned only after the read.
                        this.GetGeneralData(ref byData, ref lNumberBytes);       // Get the current General data...
                        this.strUserPwd = strNewPassword;                           // Assign new user password...
                        UpdatePassword = true;

                        if (lNumberBytes > 0)
                        {
                            // Writing after the assignment re-encrypts the same plaintext under
                            // the new password. With lNumberBytes of 0 (an empty file) there is
                            // nothing to rewrite.
                            this.WriteGeneralData(byData, lNumberBytes);     // write its original value to ensure theyr looking at smame data...
                        }
                        // From here a failure leaves the data file keyed differently from the
                        // password file, so the catch must write the data back.
                        writeNowCompleted = true;
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                    }

                    if (this.strAppName != null)    // This user shouldnt be NULL but just in case deauth it...
                    {
                        wrapper_.hScwDeauthenticateName(this.GetAccountName(strAppName, true));      // Deauthenticate admin account
                    }

                    AdminSwitch = true;
                }
                else if (admin)  // We are authenticated with Admin user...
                {
                    // Check to see if correct old password is given
                    if (strOldPassword == this.strAdminPwd)
                    {
                        this.strAdminPwd = strNewPassword;              // Assign new Admin password...
                        UpdatePassword = true;
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                    }
                }
                else if (strOldPassword == this.strUserPwd)
                {
                    this.GetGeneralData(ref byData, ref lNumberBytes);       // Get the current User data...
                    this.strUserPwd = strNewPassword;                           // Assign new user password...
                    UpdatePassword = true;
                    if (lNumberBytes > 0)
                    {
                        this.WriteGeneralData(byData, lNumberBytes);     // write its original value back out...
                    }
                    writeNowCompleted = true;
                }
                else
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                }

                if (UpdatePassword)
                {
                    /* If I am stupid and try to make the password change without the knowledge about the 
                     * current profile that I am in will not have any information about which set of values
                     * to change, Admin or User values, so it is up to the program looking 
                     * for the change to know the exact profile to be in at all times.    	
                     */
                    string path = "/s/k/";
                    path += this.GetAccountName(strAppName, admin);
                    // The password file is rewritten only after the data has been re-encrypted.
                    this.CreateKptFile(path, admin ? strAdminPwd : strUserPwd);

                    // Authenticate new account with new password...
                    if (AdminSwitch)
                    {
                        lIndexSlash = this.strFilePath.LastIndexOf('/');                    // get last index of '/'...
                        strPassFile = this.strFilePath.Substring(lIndexSlash + 1, (strFilePath.Length - lIndexSlash - 1)); // Remainder of string is filename...
                        // Returns to a user session under the new password, since the call started
                        // in one.
                        this.AuthenticateUser(this.strAppName, strPassFile, strUserPwd, false);                      // Switch back to new user password...
                    }
                }
            }
            catch (SecurityDeviceException)
            {
                if (admin)
                {
                    strAdminPwd = strOldPassword;
                }
                else
                {
                    strUserPwd = strOldPassword;
                }
                // The saved plaintext is written back with whatever password strUserPwd now holds.
                // If even that fails, the original error is replaced by SD_ERROR_INTERNALERROR.
                if(writeNowCompleted)
                {
                    try
                    {
                        if (lNumberBytes > 0)
                        {
                            //write its original value back out...
                            this.WriteGeneralData(byData, lNumberBytes);
                        }
                    }
                    catch (SecurityDeviceException)
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INTERNALERROR);
                    }

                }
                throw;
            }
        }

        /// <summary>
        /// This method is used to switch to a Admin profile from user profile using 
        /// old password for authentication. This method can be also used for changing the password of a 
        /// profile if you know the old password and want to change that profile to new password.
        /// </summary>
        /// <param name="newPassword"></param>
        /// <param name="oldPassword"></param>
        /// <param name="admin"></param>
        public void ChangePasswordEX(string newPassword, string oldPassword, bool admin)
        {
            bool AdminSwitch = false;
            int lIndexSlash = 0;

            string strPassFile;
            bool UpdatePassword = false;
            bool writeNowCompleted = false;

            // byData stays null until ReadBytes runs. writeNowCompleted is set only after that, so
            // the catch never reads byData while it is null.
            byte[] byData = null;

            string strNewPassword = this.GetPasswordString(newPassword);
            string strOldPassword = this.GetPasswordString(oldPassword);

            try
            {
                string passwordData;
                /* We can perform the switch in two manners.  One manner relies on us being authenticated as an 
				 * Admin User, the other calls for us to switch to us to the Admin user.  Either way, we must enter
				 * and verify the original password before we allow the change.
				 */
                if (!this.AdminAuthenticated)
                {
                    //	<<---------------------Switch from one user to another now ------------------>>  
                    // Have to switch profiles....
                    // Grab the admin name for the application...
                    this.GetAdminName(this.strAppName, out passwordData);

                    // Since they are currently authenticated as User then lets deauth it...
                    if (this.strAppName != null)    // This user shouldnt be NULL but just in case deauth it...
                    {
                        wrapper_.hScwDeauthenticateName(this.GetAccountName(strAppName, false));      // Deauthenticate account of user
                    }

                    lIndexSlash = this.strFilePath.LastIndexOf('/');                    // get last index of '/'...
                    strPassFile = this.strFilePath.Substring(lIndexSlash + 1, (strFilePath.Length - lIndexSlash - 1));      // Remainder of string is filename...

                    this.AuthenticateUserEX(this.strAppName, strPassFile, passwordData, true);
                    if (strOldPassword == this.strUserPwd)
                    {
                        // ReadBytes reads the whole file, unlike GetGeneralData. The WriteBytes
                        // that follows needs an admin session, which every path through this
                        // method has at that point.
                        this.ReadBytes(out byData);     // Get the current BYTE data...
                        this.strUserPwd = strNewPassword;                           // Assign new user password...
                        UpdatePassword = true;
                        // An empty file yields a zero-length array, and nothing is rewritten.
                        if (byData.Length != 0)
                        {
                            this.WriteBytes(byData);    // write its original value to ensure theyr looking at smame data...
                        }
                        writeNowCompleted = true;
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                    }

                    if (this.strAppName != null)    // This user shouldnt be NULL but just in case deauth it...
                    {
                        wrapper_.hScwDeauthenticateName(this.GetAccountName(this.strAppName, true));      // Deauthenticate admin account
                    }

                    AdminSwitch = true;
                }
                else if (admin)  // We are authenticated with Admin user...
                {
                    // Check to see if correct old password is given
                    if (strOldPassword == this.strAdminPwd)
                    {
                        this.strAdminPwd = strNewPassword;              // Assign new Admin password...
                        UpdatePassword = true;
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                    }
                }
                else if (strOldPassword == this.strUserPwd)
                {
                    this.ReadBytes(out byData);     // Get the current User data...
                    this.strUserPwd = strNewPassword;                           // Assign new user password...
                    UpdatePassword = true;
                    if (byData.Length != 0)
                    {
                        this.WriteBytes(byData);     // write its original value back out...
                    }
                    writeNowCompleted = true;
                }
                else
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT); // nope old password not applicable...
                }

                if (UpdatePassword)
                {
                    string path = "/s/k/";
                    path += this.GetAccountName(this.strAppName, admin);
                    this.CreateKptFile(path, admin ? strAdminPwd : strUserPwd);

                    // Authenticate new account with new password...
                    if (AdminSwitch)
                    {
                        lIndexSlash = this.strFilePath.LastIndexOf('/');                    // get last index of '/'...
                        strPassFile = this.strFilePath.Substring(lIndexSlash + 1, (strFilePath.Length - lIndexSlash - 1)); // Remainder of string is filename...
                        this.AuthenticateUserEX(this.strAppName, strPassFile, strUserPwd, false);                      // Switch back to new user password...
                    }
                }
            }
            catch (SecurityDeviceException)
            {
                if (admin)
                {
                    this.strAdminPwd = strOldPassword;
                }
                else
                {
                    this.strUserPwd = strOldPassword;
                }

                if (writeNowCompleted)
                {
                    try
                    {
                        if (byData.Length != 0)
                        {
                            //write its original value back out...
                            this.WriteBytes(byData);
                        }
                    }
                    catch (SecurityDeviceException)
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INTERNALERROR);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Erases the all data in the data file, the data found in the app for the established connection.
        /// </summary>		
        public void EraseData(bool clearCache)
        {
            uint returnValue;

            uint returnValue2 = (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDFILEFORMAT; // give it a error value until we know for sure what happened...

            // User has to be authenticated as an admin in order to allow any of this to be done.
            if (!this.AdminAuthenticated)
            {
                // Only an admin session may truncate the data file. WriteGeneralData ignores this
                // error, while WriteBytes and EraseApplication let it through.
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
            }
            else
            {
                byte destHandle = 0;			// destination handle...
                string strType = null;

                returnValue = wrapper_.hScwCreateFile(this.strFilePath, strType, ref destHandle);
                if (this.Failed(returnValue)) // returned an error - we are done...
                {
                    throw new SmartCardException("Error", null, returnValue);
                }

                returnValue2 = wrapper_.hScwSetFileLength(destHandle, 0);
                // The handle is closed before the result is checked, so a failed truncation does
                // not leave it open.
                wrapper_.hScwCloseFile(destHandle);

                if (this.Failed(returnValue2))
                {
                    throw new SmartCardException("Error", null, returnValue2);
                }

                // With clearCache the cached keys are dropped because their stored copy is gone.
                // Without it they are kept and Modified is set, so a later CommitValuesToSD can
                // write them back.
                if (clearCache)
                {
                    this.eSecurityKeyItems.ClearAllSecKeys();	// Wipe out all SSK values since they are basically deleted...
                    this.Modified = false;
                }
                else
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Erases all the application data found on the SD...
        /// </summary>
        public void EraseDevice()
        {
            uint returnValue;
            string fileName = "/";
            StringBuilder tempSPath = new StringBuilder(SCPATHLENGTH);
            // nIndex is the enumeration cursor that hScwEnumFile advances. The loop ends on the
            // first nonzero return, which includes the end of the listing.
            UInt16 nIndex = 0;

            uint returnValue2;
            do
            {
                returnValue = wrapper_.hScwEnumFile(fileName, ref nIndex, tempSPath, (byte)tempSPath.Capacity);
                if (this.Succeeded(returnValue))
                {
                    // Enumeration returns bare names, so "/" is prepended to address them from the
                    // root.
                    string tempStr = "/" + tempSPath;        // Form the value of the full path to pass back one more time into the function...

                    UInt16 attribute = 0;
                    returnValue2 = wrapper_.hScwGetFileAttributes(tempStr, ref attribute);
                    if (this.Failed(returnValue2))
                    {
                        throw new SmartCardException("Error", null, returnValue2);
                    }

                    // Only directories carrying the marker attribute, the ones SetupDataCommon
                    // makes, are erased. Plain files and unmarked directories are left alone.
                    if (((attribute & PRIVONEX_DEFINED_ITEM) == 1) && ((attribute & SCW_FILEATTR_DIRF) == SCW_FILEATTR_DIRF))	// Check to see if its a PRIVONEX Directory...
                    {
                        // OK its privonex know erase the app completely...
                        this.EraseApplication(tempSPath.ToString());
                    }
                }
            } while (returnValue == 0);         // while no error...
        }

        /// <summary>
        /// Commits to SD all the current vales stored in SecurityKeyCollection object.
        /// </summary>
        public void CommitValuesToSD()
        {
            // Layout written: [count][len][description bytes][value low][value high] per key. For
            // example, one key "ab" with value 0x1234 gives 01 02 61 62 34 12.
            byte[] byData = new byte[DATASIZE];
            int nIndex = 0;

            // Check to see if there are any SS Keys if there is chuck back an error...
            if ((byData[nIndex++] = (byte)(this.eSecurityKeyItems.SecurityKeyCount)) == 0)	// stored in byte array...
            {
                // The count is stored in one byte. An empty key list throws here, and nothing is
                // written.
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDNAME);
            }

            foreach (SecurityKeyItem keyItem in this.eSecurityKeyItems)
            {
                int nLength = keyItem.Description.Length;		// Get the length of the Description..
                byData[nIndex++] = (byte)nLength;			// Save it stored in byte array 
                for (int i = 0; i < keyItem.Description.Length; i++)
                {
                    // Convert.ToByte throws OverflowException for characters above U+00FF.
                    byData[nIndex++] = Convert.ToByte(keyItem.Description[i], CultureInfo.InvariantCulture);	// Convert it to null terminated string and store in byte array...
                }
                byData[nIndex++] = (byte)keyItem.SecurityValue;		// Get low order Security value from SSK Object...
                byData[nIndex++] = (byte)((keyItem.SecurityValue >> 8) & 0xFF);	// Get high order security value from SSK Object.

            }

            // Write the General Data to the security device via a call to the writeGeneralData method...
            this.WriteGeneralData(byData, nIndex);
            // Modified is cleared only after WriteGeneralData returns without throwing.
            this.Modified = false;		// Show not modified...
        }

        /// <summary>
        /// Reads all the values from SD and updates SecurityKeyCollection object with those 
        /// values.
        /// </summary>
        public void ReadValuesFromSD()
        {
            byte[] byData = new byte[DATASIZE];
            int size = 0;

            // GetGeneralData runs before the cache is cleared, so a read failure leaves the cached
            // keys as they were.
            this.GetGeneralData(ref byData, ref size);

            this.eSecurityKeyItems.ClearAllSecKeys();		// Make sure its cleared out for adding..

            if (size > 0)
            {
                // Wipe out the SSK Item collection and convert the values from the SD to Security Key Items...
                int i = 0;					// Reset the counters...
                int descriptionLength = 0;
                SecurityKeyItem nextItem = new SecurityKeyItem();				// new object to store in SSK Collection...
                byte[] abyData = new byte[2];				// temporarily holds SSK value...
                // j is the stored count, and i walks the buffer in the same layout
                // CommitValuesToSD writes.
                for (int j = byData[i++], k = 0; k < j; k++)							// First get the number of SSK Items returned
                {
                    string strTemp = string.Empty;
                    descriptionLength = byData[i++];

                    // Convert Value of SSK Description..
                    for (int t = i; (t < descriptionLength + i); t++)	// iterate length of SSK Desciption starting where we left off last...
                    {
                        strTemp += Convert.ToChar(byData[t], CultureInfo.InvariantCulture).ToString();
                    }
                    strTemp.PadRight(descriptionLength, '\0');
                    nextItem.Description = strTemp;

                    // Convert Value of SSK Value..
                    i += descriptionLength;						// Increment the index count to include what we already read...
                    abyData[0] = byData[i++];							// Get low order byte...
                    abyData[1] = byData[i++];							// get high order byte...
                    // Little-endian: the bytes 34 12 give 0x1234.
                    nextItem.SecurityValue = (UInt16)(abyData[0] | (abyData[1] << 8));	// convert from 2 bytes

                    this.eSecurityKeyItems.AddSecKey(nextItem);							// Add Security Key to SSK Collection in memory...
                    // The bounds check runs after the record has been added, so a record that
                    // overruns the data is already in the collection when the error is thrown.
                    if ((i) > size)						// Make sure we are not done before we load this index...
                    {
                        // Shouldn't happen here..
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDPATH);
                    }
                }
            }
            this.Modified = false;	// lets reset the modified flag now since we have updated from the SD..
        }

        /// <summary>
        /// <para>Retrieves the encryption status of the security device.</para>
        /// </summary>
        /// <param name="encrypt">
        /// <para><see langword="true"/> if encryption is on;</para>
        /// <para><see langword="false"/> if encryption is off.</para>
        /// </param>
        public void get_EncryptEnable(out bool encrypt)
        {
            encrypt = this.EncryptEnabled;
        }

        /// <summary>
        /// <para>Sets the encryption status of the security device for subsequent writes.</para>
        /// </summary>
        /// <param name="enable">
        /// <para><see langword="true"/> if encryption is on;</para>
        /// <para><see langword="false"/> if encryption is off.</para>
        /// </param>
        public void put_EncryptEnable(bool enable)
        {
            this.EncryptEnabled = enable;
        }
        /// <summary>
        /// <para>Gets the portion of the application allocated for storing varied data stored
        /// in a string format.</para>
        /// </summary>
        /// <param name="generalData">
        /// <para>This argument gets the general data.</para>
        /// </param>
        public void get_GeneralData(out string generalData)
        {
            int size = 0;
            generalData = string.Empty;

            byte[] byData = new byte[DATASIZE];
            this.GetGeneralData(ref byData, ref size);			// Get the Data...	

            // Each byte becomes the character with the same code (0..255), the inverse of
            // put_GeneralData.
            for (int i = 0; i < size; i++)
            {
                generalData += Convert.ToChar(byData[i], CultureInfo.InvariantCulture).ToString();
            }
        }

        /// <summary>
        /// Reads the data file with one read of at most 255 bytes from offset 0, so longer files
        /// need ReadBytes. On success with data, byData is replaced by a new array of exactly size
        /// bytes. When the file is empty, byData is left as passed and size is 0.
        /// </summary>
        private void GetGeneralData(ref byte[] byData, ref int size)
        {
            uint returnValue;
            bool bDone = false;
            int idx = 0;
            ArrayList vFinalArray = new ArrayList();

            // A prior authentication is required. AuthenticateUserEX sets strFilePath and
            // strUserPwd, and both are null before it and after Dispose.
            if (this.strFilePath.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDNAME);
            }

            if (this.strUserPwd.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
            }

            ArrayList vReadArray = new ArrayList();
            byte[] byTempData = new byte[DATASIZE];
            byte nBytesToRead = (byte)DATASIZE;
            byte nBytesRead = 0;

            returnValue = wrapper_.hScwReadFileByName(this.strFilePath, ref byTempData, 0, nBytesToRead, ref nBytesRead);
            if (this.Failed(returnValue))
            {
                throw new SmartCardException("Error", null, returnValue);
            }

            if (nBytesRead > 0)
            {
                bool bFlag = false;
                // Byte 0 is the flag written by WriteGeneralData and WriteBytes. Only the value 1
                // triggers decryption; any other value returns the payload as stored.
                if (byTempData[0] == 1)	// index 0 tells us encrypted...
                {
                    bFlag = true;
                }

                // The flag byte is dropped. For example, 17 bytes read leave 16 bytes of payload,
                // which is two DES blocks.
                int val1 = nBytesRead - 1;		// Dont take the first nibble since it is "FLAG" nibble...
                byte[] byTempData1 = new byte[val1];		// Copy the remaining values into local array...
                for (int i = 0; i < val1; i++)
                {
                    byTempData1[i] = byTempData[i + 1];
                }

                vReadArray.AddRange(byTempData1);
                size = val1;

                if (bFlag)		// If the data is encrypted we have to decrypt it..
                {
                    // Let the decrypting begin...
                    byte[] pTemp = null;
                    byte[] byIV = new byte[PWDINPUTLENGTH];
                    if (!this.GetPasswordBytes(this.strUserPwd, ref byIV))
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                    }

                    // Setup Crypto Init call for later
                    byte[] byKeyMaterial = new byte[KEYMATERIALSIZE];	// Set the IV byte values...
                    byKeyMaterial[0] = 0x00;	// IV Length msb
                    // The key material is 00 09 20 followed by the 8 password bytes. Length 9
                    // covers the mode byte plus the 8 password bytes. Mode 0x20 (ECB | decrypt)
                    // here pairs with mode 0x00 on the write side, and both sides use the same
                    // password bytes.
                    byKeyMaterial[1] = (byte)(1 + PWDINPUTLENGTH);		// IV Length lsb including flag - which is 0
                    byKeyMaterial[2] = (byte)(MODE_DES_ECB | MODE_DES_DECRYPT); // Flag - ECB Mode...
                    byIV.CopyTo(byKeyMaterial, 3);		// Copy IV bytes in...

                    byte nBytes_Out;				// Use same unsigned object for the rest of the function...

                    if (vReadArray.Count > ENCRYPTSIZE)		// if the size of data is > than trunk size loop thru this process again...
                    {
                        byte[] tempData = new byte[ENCRYPTSIZE];
                        bDone = false;
                        idx = 0;
                        nBytes_Out = 0;
                        int nSizeDecrypted = 0;
                        nBytes_Out = (byte)ENCRYPTSIZE;
                        pTemp = new byte[ENCRYPTSIZE];
                        bool bLastChunk = false;

                        while (!bDone)			// (again if length > trunk size); we will break out at end of loop...)
                        {
                            // The crypto state is initialized again for every chunk with the same
                            // key material, so each chunk is processed on its own. Because ECB
                            // handles each 8-byte block independently and 120 is a multiple of 8,
                            // the result equals a single pass over the data.
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize
                            vReadArray.CopyTo(idx, tempData, 0, ENCRYPTSIZE);		// copy trunk of the read array we need to decrypt into temp array
                            returnValue = wrapper_.hScwCryptoAction(tempData, (byte)tempData.Length, ref pTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final array...

                            for (int i = 0; i < nBytes_Out; i++)
                            {
                                vFinalArray.Add(pTemp[i]);		// Add to final array piece by piece until done...
                            }

                            nSizeDecrypted += nBytes_Out;		// Add to our read count..
                            idx = idx + ENCRYPTSIZE;			// goto next trunk of data..
                            // The loop stops once 120 bytes or fewer remain, and those go through
                            // the final call below. For example, 200 bytes give one 120-byte chunk
                            // and then 80 bytes. 240 bytes give one chunk in the loop and the
                            // second 120 in the final call.
                            bLastChunk = (vReadArray.Count - idx) > ENCRYPTSIZE;

                            bDone = (idx > vReadArray.Count) || !bLastChunk;		// are we done...
                        }

                        // We should have one chunk left to decrypt so do it now...

                        int NOTDONE = vReadArray.Count - idx;
                        byte[] pFinTemp = null;
                        byte[] pFinFTemp = null;
                        if (NOTDONE > 0)
                        {
                            pFinTemp = new byte[NOTDONE];
                            pFinFTemp = new byte[NOTDONE];
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize
                            nBytes_Out = (byte)NOTDONE;
                            vReadArray.CopyTo(idx, pFinTemp, 0, NOTDONE);		// Set it...
                            returnValue = wrapper_.hScwCryptoAction(pFinTemp, (byte)pFinTemp.Length, ref pFinFTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final arrayy...
                            if (this.Failed(returnValue))
                            {
                                throw new SmartCardException("Error", null, returnValue);
                            }
                        }

                        nSizeDecrypted += nBytes_Out;


                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pFinFTemp[i]);		// Add to final array piece by piece until done...
                        }
                    }
                    else			// We can do this in one call no looping necessary...
                    {
                        returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize

                        pTemp = new byte[vReadArray.Count];
                        nBytes_Out = (byte)vReadArray.Count;
                        byte[] TempRArray = new byte[vReadArray.Count];
                        vReadArray.CopyTo(TempRArray);
                        returnValue = wrapper_.hScwCryptoAction(TempRArray, (byte)TempRArray.Length, ref pTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final arrayy...
                        if (this.Failed(returnValue))
                        {
                            throw new SmartCardException("Error", null, returnValue);
                        }

                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pTemp[i]);		// Add to final array piece by piece until done...
                        }
                    }

                    // Now that we have decrypted remove space padding off the back end...
                    byte[] tmpArry = new byte[vFinalArray.Count];
                    vFinalArray.CopyTo(tmpArry, 0); // Transfer to Byte Array to work with it...

                    // Only trailing 0x20 bytes are removed. Those are the padding added on write,
                    // but trailing spaces that belonged to the data are removed as well, so "ab  "
                    // comes back as "ab". If the last byte is not a space, count stays 0 and
                    // nothing is removed.
                    int start = 0, count = 0;
                    bool bFlag1 = false;

                    // Search for space padding without using time to move huge arrays around...
                    if (tmpArry[tmpArry.Length - 1] == 32)	// Last byte is 20 is there a sign of padding...
                    {
                        for (int i = tmpArry.Length - 1; i >= 0 && !bFlag1; i--)		// cause index to assoc with tmpArray...
                        {
                            if (tmpArry[i] == 32)		// space found
                            {
                                start = i;			// Save the starting spot for removing spaces (so we dont lose data in middle of array...
                                count++;			// grab the last index so we can start removing from there...
                            }
                            else
                            {
                                bFlag1 = true;		// done here..
                            }
                        }
                    }

                    vFinalArray.RemoveRange(start, count);	// remove space padding now from transferred array

                    byData = new byte[vFinalArray.Count];
                    vFinalArray.CopyTo(byData, 0);	// Transfer into output array
                    size = byData.Length;
                }
                else	// its not encrypted...
                {
                    byData = new byte[vReadArray.Count];
                    vReadArray.CopyTo(byData);
                }
            }
            else
            {
                size = 0;
            }
        }

        /// <summary>
        /// Sends the general data to the security device.
        /// </summary>
        /// <param name="generalData">
        /// <para>Data to write.</para>
        /// </param>
        public void put_GeneralData(string generalData)
        {
            // At most 254 characters, each below U+0100. When encryption is on, WriteGeneralData
            // further limits this to 248 through its padding check.
            if (generalData.Length >= DATASIZE)
            {
                throw new SecurityObjectException("Error-put_GeneralData", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDSIZE);
            }

            byte[] byData = new byte[DATASIZE];
            for (int i = 0; i < generalData.Length; i++)
            {
                byData[i] = Convert.ToByte(generalData[i], CultureInfo.InvariantCulture);
            }
            byData[generalData.Length] = (byte)'\0';

            this.WriteGeneralData(byData, generalData.Length);
        }

        public void WriteGeneralData(byte[] byData, int size)
        {
            int idx = 0;							// counter for loops..
            uint returnValue = 0;					// return value from SD...

            try
            {
                // size must be 1..254, leaving room for the flag byte in a 255-byte write.
                if ((size <= 0) || (size > (DATASIZE - 1)))
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDOPERAND);
                }
                byte[] abyTmpData = null;			// copy buffer
                int i_WriteSize = 0;				// Size of data

                // Create an ArrayList to hold Padding + Data to Encrypt now...
                ArrayList vEncryptedArray = new ArrayList();
                ArrayList vFinalArray = new ArrayList();
                if (this.EncryptEnabled)				// Configured for Encryption...
                {
                    byte nPaddingSize = 0;
                    // --------------------------------
                    // set padding for write data
                    if ((size % 8) > 0)						// Not divisble by 8
                    {
                        // DES works on 8-byte blocks, so the data is padded with spaces (0x20).
                        // For example, size 13 gets 3 spaces and becomes 16 bytes.
                        nPaddingSize = (byte)(8 - (size % 8));		// add the necessary padding onto the data..
                    }
                    // With padding the total must still fit in 255 bytes, so encrypted general
                    // data is at most 248 bytes. 248 needs no padding, but 249 pads to 256 and is
                    // rejected with INVALIDSIZE. byData must not be longer than 255 bytes for this
                    // copy.
                    byte[] byIOBuffer = new byte[DATASIZE];
                    byData.CopyTo(byIOBuffer, 0);

                    // Do Padding Now here...
                    if ((size + nPaddingSize) <= DATASIZE)			// Check if data and IV fit into buffer...
                    {
                        for (int l=0; l<nPaddingSize; l++)		//loop to nPaddingSize
                        {
                            // Insert padding
                            byIOBuffer[size + l] = 32;
                        }

                        i_WriteSize = size + nPaddingSize;		// the size we have to encrypt..
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDSIZE);
                    }

                    // Encryption process starts here...
                    // copy buffer
                    byte[] byTmpData2 = new byte[i_WriteSize];
                    for (idx = 0; idx < i_WriteSize; idx++)	// copies data we are about to encrypt into temp array
                    {
                        byTmpData2[idx] = byIOBuffer[idx];
                    }

                    //Set IV initial values
                    byte[] abyData = new byte[PWDINPUTLENGTH];
                    // The key always comes from the user password, even in an admin session. That
                    // is why AuthenticateUserEX recovers strUserPwd for admins. An empty
                    // strUserPwd means there is no key, so the write is refused.
                    if ((this.strUserPwd.Length == 0) || (!this.GetPasswordBytes(this.strUserPwd, ref abyData)))
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                    }

                    byte[] aby_Key_Material = new byte[KEYMATERIALSIZE];
                    aby_Key_Material[0] = 0x00;	// IV Length msb
                    aby_Key_Material[1] = (byte)(1 + PWDINPUTLENGTH);		// IV Length lsb including flag - which is 0
                    // Mode 0x00 is ECB encrypt. The read paths use 0x20 with the same password
                    // bytes, so data written here can only be read back while strUserPwd holds the
                    // same password.
                    aby_Key_Material[2] = (byte)MODE_DES_ECB; // Flag ECB mode...
                    abyData.CopyTo(aby_Key_Material, 3);		// Copy IV bytes in...

                    byte[] pTemp = null;
                    byte nBytes_Out = 0;

                    if (byTmpData2.Length > ENCRYPTSIZE)		// the size of data is more than trunk size...
                    {
                        byte[] tempData = new byte[ENCRYPTSIZE];
                        pTemp = new byte[ENCRYPTSIZE];
                        vEncryptedArray.AddRange(byTmpData2);
                        bool bDone = false;
                        idx = 0;
                        int nSizeEncrypted = 0;
                        nBytes_Out = (byte)ENCRYPTSIZE;
                        bool bLastChunk = false;
                        while (!bDone)			// loop until encrypt all in trunks of max buffer size if needed...
                        {
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, aby_Key_Material);
                            vEncryptedArray.CopyTo(idx, tempData, 0, ENCRYPTSIZE);
                            returnValue = wrapper_.hScwCryptoAction(tempData, (byte)tempData.Length, ref pTemp, ref nBytes_Out); // the size of data is more than trunk size...
                            for (int i = 0; i < nBytes_Out; i++)
                            {
                                vFinalArray.Add(pTemp[i]);				// Add to final array piece by piece until done...
                            }

                            nSizeEncrypted += nBytes_Out;		// Add to our total count...

                            idx += ENCRYPTSIZE;			// Increment the index for the next trunk of ENRYPTSIZE...
                            bLastChunk = (byTmpData2.Length - idx) > ENCRYPTSIZE;
                            bDone = (idx > byIOBuffer.Length) || !bLastChunk;
                        }
                        int NOTDONE = byTmpData2.Length - idx;
                        byte[] pFinTemp = null;
                        byte[] pFinFTemp = null;
                        if (NOTDONE > 0)			// there is some left to encrypt not ENCRYPTSIZE in ByteTmpData2...
                        {
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, aby_Key_Material);
                            pFinTemp = new byte[NOTDONE];
                            pFinFTemp = new byte[NOTDONE];
                            nBytes_Out = (byte)NOTDONE;
                            vEncryptedArray.CopyTo(idx, pFinTemp, 0, NOTDONE);	// get the bytes we need...
                            returnValue = wrapper_.hScwCryptoAction(pFinTemp, (byte)pFinTemp.Length, ref pFinFTemp, ref nBytes_Out);
                        }

                        nSizeEncrypted += nBytes_Out;

                        // final append
                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pFinFTemp[i]);				// Add to final array piece by piece until done...
                        }				// Copy in remainder of final stages..
                    }
                    else			// We can do this in one call no looping necessary...
                    {
                        returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, aby_Key_Material);	// initialize

                        nBytes_Out = (byte)byTmpData2.Length;
                        pTemp = new byte[nBytes_Out];
                        returnValue = wrapper_.hScwCryptoAction(byTmpData2, (byte)byTmpData2.Length, ref pTemp, ref nBytes_Out);  // Does encryption on whole padded data buffer...
                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pTemp[i]);				// Add to final array piece by piece until done...
                        }

                    }

                    // We always have some form of data in the file prepend flag byte to the action...
                    abyTmpData = new byte[vFinalArray.Count + 1];		// Add room for flag
                    // Stored file layout: [flag][payload]. Flag 1 means encrypted and 0 means
                    // plain. GetGeneralData and ReadBytes decide on decryption from this first
                    // byte alone.
                    abyTmpData[0] = 1;				// the flag - encrypted..

                    vFinalArray.CopyTo(abyTmpData, 1);		// start at index1 since 0 is the flag...
                    i_WriteSize = abyTmpData.Length;
                }
                else			// encryption not enabled..
                {
                    abyTmpData = new byte[size + 1];		// Add room for flag
                    abyTmpData[0] = 0;				// the flag - not encrypted..

                    for (idx = 0; idx < size; idx++)	// Place data straight after the flag nothing else...
                    {
                        abyTmpData[idx + 1] = byData[idx];
                    }
                    i_WriteSize = 1 + size;
                }

                // Clear out any stale data before the file write now...
                try
                {
                    // Truncation needs an admin session. For a user session EraseData throws, that
                    // error is ignored here, and the write goes ahead without truncating first.
                    this.EraseData(false);
                }
                catch (SecurityDeviceException) { }

                // i_WriteSize is at most 249 encrypted (248 + flag) or 255 plain (254 + flag), so
                // the byte cast below does not wrap.
                byte nBytesWritten = 0;					// bytes written out of the SD

                // Write Data out to SD...
                returnValue = wrapper_.hScwWriteFileByName(this.strFilePath, abyTmpData, 0, (byte)i_WriteSize, ref nBytesWritten);
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error", null, returnValue);
                }
            }
            catch (SecurityDeviceException) 
            {
                throw;
            }

        }

        /// <summary>
        /// Reads the bytes from the data file.
        /// </summary>
        /// <param name="byData">
        /// <para>This argument is an empty array passed in and the values found in the data file 
        /// will be sent out in this argument.</para>
        /// </param>
        public void ReadBytes(out byte[] byData)
        {
            uint returnValue;
            ushort nOffSet = 0;
            bool bDone = false;
            bool bFlag = false;
            bool bFlag1 = false;
            ArrayList vFinalArray = new ArrayList();

            if (this.strFilePath.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDNAME);
            }

            if (this.strUserPwd.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
            }

            ArrayList vReadArray = new ArrayList();

            byte[] byTempData = new byte[DATASIZE];
            byte nBytesToRead = (byte)DATASIZE;
            byte nBytesRead = 0;

            while (!bDone)
            {
                returnValue = wrapper_.hScwReadFileByName(this.strFilePath, ref byTempData, nOffSet, nBytesToRead, ref nBytesRead);

                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error", null, returnValue);
                }
                if (nBytesRead > 0)
                {
                    // The flag byte exists only at file offset 0, so only the first piece drops
                    // it.
                    if (!bFlag)		// flag errors out for the last iteration of while loop if data file was >256 bytes..
                    {
                        if (byTempData[0] == 1)	// index 0 tells us encrypted...
                        {
                            bFlag1 = true;
                        }

                        for (int i = 0; i < ((nBytesRead) - 1); i++)		// Eliminate the flag from the first nibble since we havent hit the ivbyte yet...
                        {
                            vReadArray.Add(byTempData[i + 1]);
                        }

                        bFlag = true;
                    }
                    else if (nBytesRead != nBytesToRead)
                    {
                        // just add the data together..
                        for (int i = 0; i < nBytesRead; i++)
                        {
                            vReadArray.Add(byTempData[i]);
                        }
                    }
                    else
                    {
                        // A full 255-byte piece is appended whole; only a short final piece is
                        // copied byte by byte.
                        vReadArray.AddRange(byTempData);
                    }

                    // nOffSet counts file bytes including the flag byte, and it is the offset for
                    // the next read.
                    nOffSet += nBytesRead;		// how many we have gotten up to this point...

                    bDone = nBytesRead < nBytesToRead;		// We are done Flag...
                }
                else
                {
                    bDone = true;		// We are done...
                }

            }
            int nSizeRead = nOffSet;

            if (nSizeRead > 0)
            {
                if (bFlag1)		// If the data is encrypted we have to decrypt it..
                {
                    // Let the decrypting begin...
                    byte[] pTemp = null;
                    byte[] byIV = new byte[PWDINPUTLENGTH];
                    if (!this.GetPasswordBytes(this.strUserPwd, ref byIV))
                    {
                        throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                    }

                    // Setup Crypto Init call for later
                    byte[] byKeyMaterial = new byte[KEYMATERIALSIZE];	// Set the IV byte values...
                    byKeyMaterial[0] = 0x00;	// IV Length msb
                    byKeyMaterial[1] = (byte)(1 + PWDINPUTLENGTH);		// IV Length lsb including flag - which is 0
                    byKeyMaterial[2] = (byte)(MODE_DES_ECB | MODE_DES_DECRYPT); // Flag - ECB Mode...
                    byIV.CopyTo(byKeyMaterial, 3);		// Copy IV bytes in...

                    byte nBytes_Out;				// Use same unsigned object for the rest of the function...

                    if (vReadArray.Count > ENCRYPTSIZE)		// if the size of data is > than trunk size loop thru this process again...
                    {
                        byte[] tempData = new byte[ENCRYPTSIZE];
                        bDone = false;
                        // nOffSet is reused from here on as the position inside the payload, not
                        // the file offset.
                        nOffSet = 0;
                        nBytes_Out = 0;
                        int nSizeDecrypted = 0;
                        nBytes_Out = (byte)ENCRYPTSIZE;
                        pTemp = new byte[ENCRYPTSIZE];
                        bool bLastChunk = false;

                        while (!bDone)			// (again if length > trunk size); we will break out at end of loop...)
                        {
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize
                            vReadArray.CopyTo(nOffSet, tempData, 0, ENCRYPTSIZE);		// copy trunk of the read array we need to decrypt into temp array
                            returnValue = wrapper_.hScwCryptoAction(tempData, (byte)tempData.Length, ref pTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final array...

                            for (int i = 0; i < nBytes_Out; i++)
                            {
                                vFinalArray.Add(pTemp[i]);		// Add to final array piece by piece until done...
                            }

                            nSizeDecrypted += nBytes_Out;		// Add to our read count..
                            nOffSet += ENCRYPTSIZE;			// goto next trunk of data..
                            bLastChunk = (vReadArray.Count - nOffSet) > ENCRYPTSIZE;

                            bDone = (nOffSet > vReadArray.Count) || !bLastChunk;		// are we done...
                        }

                        // We should have one chunk left to decrypt so do it now...

                        int NOTDONE = vReadArray.Count - nOffSet;
                        byte[] pFinTemp = null;
                        byte[] pFinFTemp = null;
                        if (NOTDONE > 0)
                        {
                            pFinTemp = new byte[NOTDONE];
                            pFinFTemp = new byte[NOTDONE];
                            returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize
                            nBytes_Out = (byte)NOTDONE;
                            vReadArray.CopyTo(nOffSet, pFinTemp, 0, NOTDONE);		// Set it...
                            returnValue = wrapper_.hScwCryptoAction(pFinTemp, (byte)pFinTemp.Length, ref pFinFTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final arrayy...
                            if (this.Failed(returnValue))
                            {
                                throw new SmartCardException("Error", null, returnValue);
                            }
                        }

                        nSizeDecrypted += nBytes_Out;


                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pFinFTemp[i]);		// Add to final array piece by piece until done...
                        }
                    }
                    else			// We can do this in one call no looping necessary...
                    {
                        returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize

                        pTemp = new byte[vReadArray.Count];
                        nBytes_Out = (byte)vReadArray.Count;
                        byte[] tempVal = new byte[vReadArray.Count];
                        vReadArray.CopyTo(tempVal);
                        returnValue = wrapper_.hScwCryptoAction(tempVal, (byte)tempVal.Length, ref pTemp, ref nBytes_Out);  // Decrypts trunk it places in the temp so we have to copy it into final arrayy...
                        if (this.Failed(returnValue))
                        {
                            throw new SmartCardException("Error", null, returnValue);
                        }

                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pTemp[i]);		// Add to final array piece by piece until done...
                        }
                    }

                    // Now that we have decrypted remove space padding off the back end...
                    byte[] tmpArry = new byte[vFinalArray.Count];
                    vFinalArray.CopyTo(tmpArry, 0); // Transfer to Byte Array to work with it...

                    // Same trailing-space removal as in GetGeneralData. Data whose last bytes are
                    // 0x20 is returned shorter than it was written.
                    int start = 0, count = 0;
                    bool bFlag2 = false;

                    // Search for space padding without using time to move huge arrays around...
                    if (tmpArry[tmpArry.Length - 1] == 32)	// Last byte is 20 is there a sign of padding...
                    {
                        for (int i = tmpArry.Length - 1; i >= 0 && !bFlag2; i--)		// cause index to assoc with tmpArray...
                        {
                            if (tmpArry[i] == 32)		// space found
                            {
                                start = i;			// Save the starting spot for removing spaces (so we dont lose data in middle of array...
                                count++;			// grab the last index so we can start removing from there...
                            }
                            else
                            {
                                bFlag2 = true;		// done here..
                            }
                        }

                    }

                    vFinalArray.RemoveRange(start, count);	// remove space padding now from transferred array

                    byData = new byte[vFinalArray.Count];
                    vFinalArray.CopyTo(byData, 0);	// Transfer into output array
                    nSizeRead = byData.Length;
                }
                else	// its not encrypted...
                {
                    byData = new byte[vReadArray.Count];
                    vReadArray.CopyTo(byData);
                }
            }
            else
            {
                // An empty file yields a zero-length array, never null, so callers can test
                // Length.
                nSizeRead = 0;
                byData = new byte[nSizeRead];
            }
        }

        /// <summary>
        /// Writes the bytes to the data file.
        /// </summary>
        /// <param name="byData">
        /// <para>This argument holds the byte array to written to the data file stored on the 
        /// SD...</para>
        /// </param>
        public void WriteBytes(byte[] byData)
        {
            uint returnValue = 0;
            int idx = 0;				// counter for loops..
            int lLengthOverallOut;
            // Empty input is rejected before anything on the card is touched.
            if (byData.Length == 0)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDOPERAND);
            }

            // Create an ArrayList to hold Padding + Data to Encrypt now...
            ArrayList vEncryptedArray = new ArrayList();
            ArrayList vFinalArray = new ArrayList();

            byte[] abyTmpData;

            if (this.EncryptEnabled)				// Configured for Encryption...
            {
                int nPaddingSize = 0;

                // set padding for write data
                if ((byData.Length % 8) > 0)		// Not divisble by 8
                {
                    // There is no 255-byte ceiling here as there is in WriteGeneralData; for
                    // example, 300 bytes pad to 304 and go through the chunked path.
                    nPaddingSize = 8 - (byData.Length % 8);		// add the necessary padding onto the data..
                }

                byte[] byTempData = new byte[byData.Length + nPaddingSize];
                byData.CopyTo(byTempData, 0);

                // Do Padding Now here...
                for (int l=0; l<nPaddingSize; l++)
                {
                    // Insert padding
                    byTempData[byData.Length + l] = 32;
                }

                // Encryption process starts here...

                //Set IV initial values
                byte[] byIV = new byte[PWDINPUTLENGTH];
                if ((this.strUserPwd.Length == 0) || (!this.GetPasswordBytes(this.strUserPwd, ref byIV)))
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
                }

                byte[] byKeyMaterial = new byte[KEYMATERIALSIZE];
                byKeyMaterial[0] = 0x00;						// IV Length msb
                byKeyMaterial[1] = (byte)(1 + PWDINPUTLENGTH);	// IV + flag
                byKeyMaterial[2] = (byte)MODE_DES_ECB;			// Flag - ECB Mode...
                byIV.CopyTo(byKeyMaterial, 3);		// Copy IV bytes in...

                byte[] pTemp = null;
                byte nBytes_Out = 0;

                if (byTempData.Length > ENCRYPTSIZE)		// the size of data is > than trunk size...
                {
                    byte[] TempData = new byte[ENCRYPTSIZE];
                    pTemp = new byte[ENCRYPTSIZE];
                    vEncryptedArray.AddRange(byTempData);
                    bool bDone = false;
                    idx = 0;
                    int nSizeEncrypted = 0;
                    nBytes_Out = (byte)ENCRYPTSIZE;
                    bool bLastChunk;
                    while (!bDone)			// loop until encrypt all in trunks of max buffer size if needed...
                    {
                        returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
                        vEncryptedArray.CopyTo(idx, TempData, 0, ENCRYPTSIZE);
                        returnValue = wrapper_.hScwCryptoAction(TempData, (byte)TempData.Length, ref pTemp, ref nBytes_Out); // the size of data is > than trunk size...
                        for (int i = 0; i < nBytes_Out; i++)
                        {
                            vFinalArray.Add(pTemp[i]);				// Add to final array piece by piece until done...
                        }

                        nSizeEncrypted += nBytes_Out;		// Add to our total count...

                        idx += ENCRYPTSIZE;			// Increment the index for the next trunk of ENRYPTSIZE...
                        bLastChunk = (byTempData.Length - idx) > ENCRYPTSIZE;
                        bDone = (idx > byTempData.Length) || !bLastChunk;// break out if done..
                    }
                    int NOTDONE = byTempData.Length - idx;
                    byte[] pFinTemp = null;
                    byte[] pFinFTemp = null;
                    if (NOTDONE > 0)			// there is some left to encrypt not ENCRYPTSIZE in byTempData...
                    {
                        returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
                        pFinTemp = new byte[NOTDONE];
                        pFinFTemp = new byte[NOTDONE];
                        nBytes_Out = (byte)NOTDONE;
                        vEncryptedArray.CopyTo(idx, pFinTemp, 0, NOTDONE);	// get the bytes we need...
                        returnValue = wrapper_.hScwCryptoAction(pFinTemp, (byte)pFinTemp.Length, ref pFinFTemp, ref nBytes_Out);
                    }

                    nSizeEncrypted += nBytes_Out;

                    // final append
                    for (int i = 0; i < nBytes_Out; i++)
                    {
                        vFinalArray.Add(pFinFTemp[i]);				// Add to final array piece by piece until done...
                    }				// Copy in remainder of final stages..
                }
                else			// We can do this in one call no looping necessary...
                {
                    returnValue = wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);	// initialize

                    pTemp = new byte[byData.Length + nPaddingSize];
                    nBytes_Out = (byte)(byData.Length + nPaddingSize);
                    returnValue = wrapper_.hScwCryptoAction(byTempData, (byte)byTempData.Length, ref pTemp, ref nBytes_Out);  // Does encryption on whole data size buffer...
                    for (int i = 0; i < nBytes_Out; i++)
                    {
                        vFinalArray.Add(pTemp[i]);				// Add to final array piece by piece until done...
                    }

                }
            }
            else			// encryption not enabled..
            {
                vFinalArray.AddRange(byData);		// Place data straight onto array nothing else...
            }

            // We always have some form of data in the file prepend flag byte to the action...
            abyTmpData = new byte[vFinalArray.Count + 1];		// Add room for flag

            if (this.EncryptEnabled)	// the flag..
            {
                abyTmpData[0] = 1;
            }
            else
            {
                abyTmpData[0]= 0;
            }

            vFinalArray.CopyTo(abyTmpData, 1);		// start at index1 since 0 is the flag...

            // Write Data out to SD...
            returnValue = 0;					// Start at 0 or lose 1 byte at beginning...
            lLengthOverallOut = abyTmpData.Length;
            // Unlike in WriteGeneralData, the error from EraseData is not caught here, so
            // WriteBytes requires an admin session.
            this.EraseData(false);					// Must clear our any stale data before the rest of the file write now...

            byte[] aByTempBuffer = new byte[DATASIZE];
            byte nTempBufferSize = 0;
            // Files longer than 255 bytes go out as 255-byte writes and then one shorter write.
            // For example, 600 bytes are written at offsets 0 and 255, then the last 90 bytes at
            // 510.
            if (lLengthOverallOut > DATASIZE)			// depending on size of encrypted is there any remaining data - lets write it 
            { 
                ushort nOffset = 0;
                bool bFlag = false;
                ArrayList vTmpFinishedArray = new ArrayList();
                vTmpFinishedArray.AddRange(abyTmpData);

                // keep incrementing offset until we have written all the data we read..
                while (!bFlag)
                {
                    vTmpFinishedArray.CopyTo(nOffset, aByTempBuffer, 0, DATASIZE);	// Could have left over not written
                    returnValue = wrapper_.hScwWriteFileByName(this.strFilePath, aByTempBuffer, nOffset, (byte)DATASIZE, ref nTempBufferSize); 
                    if (this.Failed(returnValue))
                    {
                        throw new SmartCardException("Error", null, returnValue);
                    }

                    nOffset += nTempBufferSize;

                    // The loop stops once another full piece would pass the end. A total of
                    // exactly 510 bytes ends after two pieces with nothing left for the short
                    // write.
                    bFlag = (nOffset + DATASIZE) > lLengthOverallOut;
                }

                if (nOffset < lLengthOverallOut)		// there is some left lets write it with small buffer...
                {
                    byte[] tempBuffer = new byte[lLengthOverallOut - nOffset];
                    vTmpFinishedArray.CopyTo(nOffset, tempBuffer, 0, lLengthOverallOut - nOffset);	// Could have left over not written
                    returnValue = wrapper_.hScwWriteFileByName(this.strFilePath, tempBuffer, nOffset, (byte)(lLengthOverallOut - nOffset), ref nTempBufferSize); 
                    if (this.Failed(returnValue))
                    {
                        throw new SmartCardException("Error", null, returnValue);
                    }
                }
            }
            else		// everything can be written at once...
            {
                returnValue = wrapper_.hScwWriteFileByName(this.strFilePath, abyTmpData, 0, (byte)lLengthOverallOut, ref nTempBufferSize);
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error", null, returnValue);
                }
            }
        }

        /// <summary>
        /// Gets the security key count.
        /// </summary>
        /// <param name="count">
        /// Argument gets the security key count.
        /// </param>
        public void get_ValueCount(out short count)
        {
            count = (short)(this.eSecurityKeyItems.SecurityKeyCount);
        }

        /// <summary>
        /// <para>Gets the text associated with a given key value which is stored in the security 
        /// device.</para>
        /// </summary>
        /// <param name="index">
        /// <para>The key index in the SSK list.</para>
        /// </param>
        /// <param name="description">
        /// <para>The key description.</para>
        /// </param>
        public void get_SSKDescription(short index, out string description)
        {
            // Valid indexes are 0..count-1. Out-of-range reads report INVALIDNAME, while the
            // setters report INVALIDINDEX.
            if (index < 0 || index >= this.eSecurityKeyItems.SecurityKeyCount)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDNAME);
            }

            description = this.eSecurityKeyItems[index].Description;
        }

        /// <summary>
        /// <para>Sets the text associated with a given key.</para>
        /// </summary>
        /// <param name="index">
        /// <para>The key index in the SSK list.</para>
        /// </param>
        /// <param name="newValue">
        /// <para>The key description.</para>
        /// </param>
        public void put_SSKDescription(short index, string newValue)
        {
            // index may equal the current count, which appends a key. At most 23 keys are allowed,
            // indexes 0..22.
            if (index < 0 || index > this.eSecurityKeyItems.SecurityKeyCount || index >= MAXSSKCOUNT)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDINDEX);
            }
            // At most 8 characters, the same limit as the description bytes of a stored record.
            if (newValue.Length > MAXDESCRLENGTH)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDLENGTH);
            }

            Int16 count;
            this.get_ValueCount(out count);			// Get the count...
            if (index == count)			// if we are updating the last index - just add a new one of they havent configured the card yet...
            {
                SecurityKeyItem securityKey = new SecurityKeyItem();
                // A new key gets value 0 until put_SSKValue sets it.
                securityKey.SecurityValue = (UInt16)UNDEFINEDSSKVALUE;
                securityKey.Description = newValue;
                this.eSecurityKeyItems.AddSecKey(securityKey);
            }
            else    // We have to change the description of one of the SSKs
            {
                UInt16 SSKValue = this.eSecurityKeyItems[index].SecurityValue;
                // The whole item is replaced and keeps its existing value.
                SecurityKeyItem securityKey = new SecurityKeyItem(newValue, SSKValue);      // Create a new security key with the value we want to change..
                this.eSecurityKeyItems[index] = securityKey;		// Write the changes to the  index...
            }

            this.Modified = true;	// show something has changed..
        }

        /// <summary>
        /// <para>Gets the value of a security device key at a given index.</para>
        /// </summary>
        /// <param name="index">
        /// <para>The index of the key value to retrieve.</para>
        /// </param>
        /// <param name="eskValue">
        /// <para>The key value.</para>
        /// </param>
        public void get_SSKValue(short index, out long eskValue)
        {
            // Cant go any further confirm the index is valid...
            if (index < 0 || index >= this.eSecurityKeyItems.SecurityKeyCount)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDNAME);
            }

            eskValue = this.eSecurityKeyItems[index].SecurityValue;
        }
        /// <summary>
        /// <para>Sets the value of a security device key at a given index.</para>
        /// </summary>
        /// <param name="index">
        /// <para>The key index in the SSK list.</para>
        /// </param>
        /// <param name="setValue">
        /// <para>New security device key value.</para>
        /// </param>
        public void put_SSKValue(short index, long setValue)
        {
            // The range is 0..0xFFFF, so the UInt16 casts below lose nothing.
            if (setValue < MIN_SSKVALUE || setValue > MAX_SSKVALUE)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDLENGTH);
            }

            if (index < 0 || index > this.eSecurityKeyItems.SecurityKeyCount || index >= MAXSSKCOUNT)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDINDEX);
            }

            Int16 count;
            this.get_ValueCount(out count);

            if (index == count) // If the index is in the list in memory we transact differently if its outside of list so add it...
            {
                // An appended key gets the description "Unknown", 7 characters and within the
                // 8-byte limit.
                SecurityKeyItem newItem = new SecurityKeyItem(UNDEFINEDSSKDESCR, (UInt16)setValue);

                this.eSecurityKeyItems.AddSecKey(newItem);
            }
            else if (index >= 0 && index < this.eSecurityKeyItems.SecurityKeyCount)
            {
                string description = this.eSecurityKeyItems[index].Description;
                SecurityKeyItem newItem = new SecurityKeyItem(description, (UInt16)setValue);
                this.eSecurityKeyItems[index] = newItem;
            }

            this.Modified = true;//show something has changed..
        }

        /// <summary>
        /// Determines if a key value occurs anywhere in the security device key value list.
        /// </summary>
        /// <param name="keyValue">
        /// <para>The key value to compare with the stored values.</para>
        /// </param>
        /// <param name="match">
        /// <para><see langword="true"/> if match is found; 
        /// <see langword="false"/> if match is not found .</para>
        /// </param>
        public void get_SSKMatch(long keyValue, out bool match)
        {
            match = false;		// Assume fail

            try
            {
                // Iterate through SSKvalue List looking for match
                foreach (SecurityKeyItem keyItem in this.eSecurityKeyItems)
                {
                    // The cast keeps only the low 16 bits, so 0x10001 matches a stored 1 and -1
                    // matches 0xFFFF.
                    if (keyItem.SecurityValue == (ushort)keyValue)
                    {
                        match = true;
                        break;
                    }
                }
            }
            catch (SecurityDeviceException)
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDFILEFORMAT);
            }
        }
        #endregion

        #region Protected Methods
        protected internal string GetAccountName(string application, bool admin)
        {
            //There is a problem with runtime to do the null checking for the out string so lets do it here...if this method is
            // being used correctly but still getting a null.
            if (application == null)
            {
                System.ArgumentNullException excep = new System.ArgumentNullException("application has null value.");
                throw excep;
            }
                
            // "app" gives "appAdmin" or "appUser". The name is both the card account and the
            // password file name under /s/k/.
            return application + (admin ? IDS_ADMINSUFFIX : IDS_USERSUFFIX);
        }

        /// <summary>
        /// Gets the password as byte.
        /// </summary>
        /// <param name="passWord">Argument to convert to bytes.</param>
        /// <param name="byData">Returns as a byte array.</param>
        protected internal bool GetPasswordBytes(string passWord, ref byte[] byData)
        {
            if(passWord == null)
            {
                System.ArgumentNullException e = new System.ArgumentNullException("Null passWord passed in.");
                throw e;
            }

            // byData must have at least 8 elements. Strings of 0..8 characters succeed; longer
            // ones return false and leave byData untouched. For example, "abc" gives 61 62 63 20
            // 20 20 20 20, and "" gives eight 0x20 bytes.
            bool bSuccess = false;

            if (passWord.Length >= 0 && passWord.Length <= PWDINPUTLENGTH)
            {
                bSuccess = true;
                for (int i = 0; i < PWDINPUTLENGTH; i++)
                {
                    byData[i] = 0x20;
                }

                for (int i = 0; i < passWord.Length; i++)
                {
                    // Characters above U+00FF make Convert.ToByte throw OverflowException.
                    byData[i] = Convert.ToByte(passWord[i], CultureInfo.InvariantCulture);
                }
            }
            return bSuccess;
        }
        /// <summary>
        /// This method concatenates string to make it 8 character string.
        /// For password purpose the string length must to be 8.
        /// </summary>
        /// <param name="password">password string</param>
        protected internal string GetPasswordString(string password)
        {
            if (password == null)
            {
                System.ArgumentNullException e = new System.ArgumentNullException("Null password passed in.");
                throw e;
            }
            string aStrPassword = String.Copy(password);
            // "abc" becomes "abc     " and longer strings are returned unchanged. An empty string
            // stays empty, so the Length == 0 checks elsewhere treat it as no password.
            if (password.Length > 0)
            {
                aStrPassword = aStrPassword.PadRight(PWDINPUTLENGTH,' ');
            }
            return aStrPassword;
        }

        protected internal void CreateAclFile(string application)
        {
            uint returnValue, returnValue2, returnValue3;

            byte destHandle = 0;			// destination handle...

            try
            {
                // Format the file name and ACL name into a string...
                string destFile = "/s/a/";
                destFile += application;
                // The ACL file itself is created under /s/a/root; it becomes the ACL of the
                // application's directory and data file.
                string strAcl = "/s/a/root";


                // Create the file
                returnValue = wrapper_.hScwCreateFile(destFile, strAcl, ref destHandle);
                if (this.Failed(returnValue))
                {
                    throw new SmartCardException("Error", null, returnValue);
                }

                // Now create all the necessary values to write into the ACL File
                byte resIndex1, resIndex2, rootIndex;
                // The UIDs are looked up by account name, so both password files must already
                // exist; SetupDataCommon creates them first.
                resIndex1 = resIndex2 = rootIndex = 0;

                // Get the Resource and ROOT Indices
                uint returnCode1 = wrapper_.hScwGetPrincipalUID(this.GetAccountName(application, true), ref resIndex1);		// Admin Account - application admin
                uint returnCode2 = wrapper_.hScwGetPrincipalUID(this.GetAccountName(application, false), ref resIndex2);	// User Account - application User
                uint returnCode3 = wrapper_.hScwGetPrincipalUID(BASEACCOUNT, ref rootIndex);   // base account to all.

                if (this.Failed(returnCode1) || this.Failed(returnCode2) || this.Failed(returnCode3))
                {
                     throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_DATAINTEGRITYERROR);
                }

                // Create Buffer
                byte[] abyData = new byte[ACLDATASIZE];
                // Each rule is [operation][argument byte][n][n bytes], so rows with n = 5, 3 and 2
                // take 8, 6 and 5 bytes. The fifteen rows total 85 bytes, which fits ACLDATASIZE.
                byte index = 0;			// index is used to create our ACL File Values...

                //	 => rootfile_read - {Root OR Resource2}	   
                abyData[index] = SCW_RESOURCEOPERATION_FILE_READ;
                abyData[++index] = 1;		// Only 1 Item Equals by default...
                abyData[++index] = 5;		// 5 recs for this row...
                abyData[++index] = 1;		// AND"ed with all others
                abyData[++index] = rootIndex;		// Root account can do anything they want in folder!!!
                abyData[++index] = 2;		// OR Clause
                abyData[++index] = resIndex1;		// Index in security card map for admin Account
                abyData[++index] = resIndex2;		// Index in security card map for user Account
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_WRITE;

                //	 => rootfile_write
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 3;		// 3 recs for this row...
                abyData[++index] = 2;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = resIndex1;		//
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_EXTEND;

                //	 => rootfile_extend
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 3;		// 3 recs for this row...
                abyData[++index] = 2;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = resIndex1;		//
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_DELETE;

                //	 => rootfile_delete
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_GETATTRIBUTES;

                //	 => rootfile_gettattribute
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_SETATTRIBUTES;

                //	 => rootfile_setattribute
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_FILE_CRYPTO;

                //	 => rootfile_crypto
                abyData[++index] = 1;		// Only 1 Item Equals by default...
                abyData[++index] = 5;		// 5 recs for this row...
                abyData[++index] = 1;		// AND"ed with all others
                abyData[++index] = rootIndex;		// Root account can do anything they want in folder!!!
                abyData[++index] = 2;		// OR Clause
                abyData[++index] = resIndex1;		// Index in security card map for admin Account
                abyData[++index] = resIndex2;		// Index in security card map for user Account
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_ACCESS;

                //	 => rootdir_access
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_CREATEFILE;

                //	 => rootdir_createfile
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 3;		// 3 recs for this row...
                abyData[++index] = 2;		// AND each value...
                abyData[++index] = rootIndex;		// Nothing can create a file within the folder...
                abyData[++index] = resIndex1;		// Everything must only read/write files in this folder...
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_ENUM;

                //	 => rootdir_enum
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_DELETE;

                //	 => rootdir_delete
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_GETATTRIBUTES;

                //	 => rootdir_gettattribute
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_DIR_SETATTRIBUTES;

                //	 => rootdir_setattribute
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_SETACL;

                //	 => rootfile_setacl
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 2;		// 2 recs for this row...
                abyData[++index] = 1;		// OR (Either resource Account (admin/user) or root can do it...
                abyData[++index] = rootIndex;		// Index in security card map for root Account
                abyData[++index] = SCW_RESOURCEOPERATION_GETACL;

                //	 => rootfile_getacl
                abyData[++index] = 0;		// No Extra Arguments;
                abyData[++index] = 3;		// 3 recs for this row...
                abyData[++index] = 2;		// AND each value...
                abyData[++index] = rootIndex;		// Nothing can create a file within the folder...
                abyData[++index] = resIndex1;		// Everything must only read/write files in this folder...

                // Clear out rest of buffer for clean write
                for (int i = index + 1; i < ACLDATASIZE; i++)	// Loop thru the remainder of the array
                {
                    abyData[i] = 0;
                }

                // Write out to file..
                wrapper_.hScwSetFileLength(destHandle, 0);		// Make sure the file is blank

                byte nBytesWritten = 0;

                returnValue2 = wrapper_.hScwWriteFile(destHandle, abyData, index, ref nBytesWritten);			// Write the data we prepared earlier into the file...

                wrapper_.hScwCloseFile(destHandle);

                if (this.Failed(returnValue2))
                {
                    throw new SmartCardException("Error", null, returnValue2);
                }

                // Every requested byte must have been written, otherwise the file is reported as
                // malformed.
                if (nBytesWritten != index)
                {
                    throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDFILEFORMAT);
                }

                // Now walk thru all the files or directories needed to apply the ACL permissions...

                // first we have to apply these ACL permissions to the created file
                returnValue3 = wrapper_.hScwSetFileACL(destFile, destFile);
                if (this.Failed(returnValue3))
                {
                    throw new SmartCardException("Error", null, returnValue3);
                }
            }
            finally
            {
                // Closing again in finally covers a throw between the create and the explicit
                // close above.
                wrapper_.hScwCloseFile(destHandle);                      // Must close file...
            }

        }

        /// <summary>
        /// This method creates a default KPT file used as a defalut admin Password file.
        /// </summary>
        /// <param name="fileName">name of KPT file</param>
        /// <param name="password">Default Admin Password file</param>
        protected internal void CreateKptFile(string fileName, string password)
        {
            uint returnValue;

            byte destHandle = 0;			// destination handle...
            byte[] byBuffer = new byte[KPTDATASIZE];
            byte nIndex = 0;

            // Password file layout: 00 00 | 01 version | 0x0A retries | 0x0A max retries | 0x08
            // length | 8 password bytes, 14 bytes in all. AuthenticateUserEX and GetAdminName read
            // the password back at offset 6, so any change to this header must move their offsets
            // too.
            byBuffer[nIndex++] = 0;
            byBuffer[nIndex++] = 0;

            // KPT Version - always 1...
            byBuffer[nIndex++] = 1;

            // Pwd retry / max retry both set to 10 now....
            byBuffer[nIndex++] = (byte)MAXPWDRETRIES;
            // Both the current and the maximum retry count start at 10 (0x0A).
            byBuffer[nIndex++] = (byte)MAXPWDRETRIES;

            // Set the length of the password...
            byBuffer[nIndex++] = PWDINPUTLENGTH;

            // Zero out the rest of the byte array...
            for (int i = nIndex; i < KPTDATASIZE; i++)
            {
                byBuffer[i] = 0;
            }

            // copy password info into its respective array...
            byte[] byPassword = new byte[PWDINPUTLENGTH];
            // A password longer than 8 characters fails here with INVALIDACCOUNT before anything
            // is written to the card.
            if (!this.GetPasswordBytes(password, ref byPassword))
            {
                throw new SecurityObjectException("Error", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDACCOUNT);
            }
            // After the header nIndex is 6, so the password fills bytes 6..13 and nIndex ends at
            // 14. That is the count written below; the rest of the 30-byte buffer is not written.
            byPassword.CopyTo(byBuffer, nIndex);
            nIndex += PWDINPUTLENGTH;

            // write out to file..
            string strAcl = "/s/a/root";          // This is the basic view...
            returnValue = wrapper_.hScwCreateFile(fileName, strAcl, ref destHandle);
            wrapper_.hScwCloseFile(destHandle);

            byte nFileSize = 0;
            // The file is written by name after its handle has been closed.
            returnValue = wrapper_.hScwWriteFileByName(fileName, byBuffer, 0, nIndex, ref nFileSize);
            if (this.Failed(returnValue))
            {
                throw new SmartCardException("Error", null, returnValue);
            }
        }
        /// <summary>
        /// This method erases all data of an application.
        /// It is basically removes the whole application data.
        /// </summary>
        /// <param name="application">Application name</param>
        public void EraseApplication(string application)
        {
            // Starts at a value the final check tolerates, so an empty or missing application
            // folder does not make this method throw.
            uint returnValue = 0x80000087;
            uint returnValue2 = 0x80000086;
            uint returnValue1 = 0;

            string filePath = "/" + application;
            string thePath = string.Empty;
            StringBuilder path1 = new StringBuilder(SCPATHLENGTH);
            UInt16 nIndex = 0;

            // Enumerate thru all of the files in the file found...
            do
            {
                returnValue1 = wrapper_.hScwEnumFile(filePath, ref nIndex, path1, (byte)path1.Capacity);
                if (this.Succeeded(returnValue1))
                {
                    thePath = filePath + "/" + path1.ToString();		// Format into a path for rest of method...

                    // Check to see if any of the files we are authenticated to...
                    if (this.strFilePath != null)
                    {
                        // If the session's own data file is inside the application, it is emptied
                        // and the cached keys are cleared first. That needs an admin session;
                        // otherwise EraseData throws out of this method.
                        if (thePath.CompareTo(this.strFilePath) == 0)	// matches current authenticated file
                        {
                            this.EraseData(true);                        // erase all uses of the current authenticated file...
                        }
                    }

                    if (String.Compare(filePath.Replace(@"/", String.Empty), application, true, CultureInfo.InvariantCulture) == 0)
                    {
                        returnValue = wrapper_.hScwDeleteFile(thePath);    // Delete the file...
                        break;
                    }
                }
            } while (returnValue1 == 0);        // loop until done enumerating files found in app folder...

            // also need to delete folder of application now (it is empty now...)
            wrapper_.hScwDeleteFile(filePath);

            // Delete the Admin and User Profiles that were built when application was created...
            string path = "/s/k/";
            // The deletes below ignore their results, so a partly built application, or a fresh
            // card in SetupDataCommon, can still be cleaned up.
            path += GetAccountName(application, true);
            wrapper_.hScwDeleteFile(path);

            path = "/s/k/";
            path += GetAccountName(application, false);
            wrapper_.hScwDeleteFile(path);

            // Remove the ACL file since its a PRIVONEX file we need to delete manually...
            path = "/s/a/";
            path += application;
            wrapper_.hScwDeleteFile(path);

            // Master Erase Method in the PDD has to throw an error if deletion fails so confirm it here...
            if (this.Failed(returnValue))
            {
                if (returnValue != 0x80000087) //Can return a failure now if the path is different in the SD...
                {
                    throw new SmartCardException("Error", null, returnValue);
                }
            }

            // Master Erase Method in the PDD has to throw an error if deletion fails so confirm it here...
            if (this.Failed(returnValue2))
            {
                if ((returnValue2 != 0x80000086) && (returnValue2 != 0x80000087))	//Can return a failure now if the path is different in the SD...
                {
                    throw new SmartCardException("Error", null, returnValue2);
                }
            }

        }

        /// <summary>
        /// Returns password of the admin.
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="password">Administrator password</param>
        protected internal void GetAdminName(string fileName, out string password)
        {
            uint returnValue;
            // Reads the admin password from /s/k/<fileName>Admin at offset 6, the password bytes
            // of the file CreateKptFile writes. It also stores the padded value in strAdminPwd.
            string strKPTPath = string.Format(CultureInfo.InvariantCulture, "/s/k/{0}", GetAccountName(fileName, true));
            byte[] byData = new byte[PWDINPUTLENGTH];
            byte nBytesRead = 0;
            returnValue = wrapper_.hScwReadFileByName(strKPTPath, ref byData, 6, PWDINPUTLENGTH, ref nBytesRead);

            if (this.Failed(returnValue))
            {
                throw new SmartCardException("Error-GetAdminName", null, returnValue);
            }

            // A short read means the file does not have the layout CreateKptFile writes.
            if (nBytesRead == PWDINPUTLENGTH)
            {
                password = string.Empty;
                for (int i = 0; i < PWDINPUTLENGTH; i++)
                {
                    password += Convert.ToChar(byData[i], CultureInfo.InvariantCulture).ToString();
                }
                password = password.PadRight(PWDINPUTLENGTH, '\0');
                this.strAdminPwd = GetPasswordString(password);
            }
            else
            {
                throw new SecurityObjectException("Error-GetAdminName", null, (uint)SecurityObjectResultCodes.SD_ERROR_INVALIDFILEFORMAT);
            }
        }

        public bool ApplicationExists(string application)
        {
            string fileName = "/";
            bool bFound = false;					// Flag for when we have found the directory we want...
            StringBuilder tempSPath = new StringBuilder(SCPATHLENGTH);
            UInt16 nIndex = 0;

            // Loop through and get all the files...
            uint returnValue;
            do
            {
                // Matches root entry names exactly (ordinal, case-sensitive). It stops at the
                // first match or the first nonzero enumeration result.
                returnValue = wrapper_.hScwEnumFile(fileName, ref nIndex, tempSPath, (byte)tempSPath.Capacity);
                if (this.Succeeded(returnValue))
                {
                    // Compare the app and the ACL files found on the SD with current and if there is a match we are done lets break...
                    if (application == tempSPath.ToString())
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            while (returnValue == 0 && !bFound);

            return bFound;
        }

        #endregion
        #region Smart Card Wrapper Functions
        /// <summary>
        /// This method will disconnect from the smart card device.
        /// </summary>
        public void Close()
        {
            // Close and Dispose are the same operation here.
            this.Dispose();
        }

        /// <summary>
        /// <para>Attaches to the smart card device with help of wrapper and initializes the card.</para>
        /// </summary>
        /// <param name="cardName">Name of the card to find...</param>
        /// <param name="showGui">GUI construct that determines if we use the gui at all.</param>
        /// <returns><b>True</b> if attached successfully.</returns>
        /// <exception cref="SmartCardException">
        /// <para> This exception is thrown if the device can no longer 
        /// be accessed or the device was not found.</para>
        /// </exception>
        public bool AttachToCard(string cardName, bool showGui)
        {
            int errorVal = wrapper_.Connect(cardName, showGui);

            if (!WinscardReturnCodes.IsSuccessfulReturnCode(errorVal))
            {
                // The BitConverter round trip reinterprets the int bits as uint, so -1 becomes
                // 0xFFFFFFFF instead of failing a checked cast.
                uint ret = BitConverter.ToUInt32(BitConverter.GetBytes(errorVal), 0);  // converting the error from int to uint...
                throw new SmartCardException("Error", null, ret);
            }
            // This method never returns false; it either returns true or throws.
            return true;
        }
        /// <summary>
        /// <para>Use this method to close security system handle and other 
        /// related connections.</para>
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Deauthenticate Current Session if needed...
                if (this.strAppName != null)
                {
                    // Both accounts are logged out because the session may be either one.
                    wrapper_.hScwDeauthenticateName(GetAccountName(strAppName, true));
                    wrapper_.hScwDeauthenticateName(GetAccountName(strAppName, false));
                }

                wrapper_.Disconnect();

                this.strAppName = null;
                this.Modified = true;
                this.AdminAuthenticated = false;
                // The fields go back to their constructor values so the instance can be
                // initialized again.
                this.EncryptEnabled = true;
                this.eSecurityKeyItems.ClearAllSecKeys();
                this.strAdminPwd = null;
                this.strUserPwd = null;
                this.strAppName = null;
                this.strFilePath = null;

                if (disposing)
                {
                    if (wrapper_ != null)
                    {
                        wrapper_.Dispose();
                    }
                }
            }
            // Set outside the check, so any second Dispose call does nothing.
            disposed = true;
        }
        /// <summary>
        /// <para>Determines a error and reports it for Smart Cards...</para>
        /// </summary>
        /// <param name="inValue">Value received from Smart Card.</param>
        /// <remarks>
        /// <para>Privonex Smart Card usually provides 0 (Zero) as "SC API command completed successfully"
        /// for a successful command...</para>
        /// </remarks>
        /// <returns>True if a error condition has occured.</returns>
        private bool Failed(uint inValue)
        {
            // Any nonzero card code counts as a failure.
            return (inValue != 0);
        }

        private bool Succeeded(uint inValue)
        {
            return !this.Failed(inValue);
        }

        #endregion
    }

}
