/*
 * Models one license, either a PC entry or a Master or Distribution dongle. Flags such as IsValid
 * and IsDemo, and the two identifier pair lists, live on the object itself, while names,
 * passwords, limits and attempt counts live in a DongleSettings object that the LicenseType setter
 * creates. Because of this, LicenseType must be set before most other members are used.
 * Authentication checks passwords through the settings and logs each failure with a running count.
 * The compatibility methods pair a valid Distribution license with the first suitable valid,
 * unlocked and authenticated Master. Merge builds a new Master whose pairs and access policies are
 * the union of two licenses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Xml;
using TinyLogLib;

namespace AACComponent
{
    /// <summary>
    /// Clone gives the copy its own pair lists, but the pair objects in them are shared with the
    /// source, while dongleSettings is cloned through its own Clone method.
    /// </summary>
    public class License : ILicense, ICloneable
    {
        /// <summary>
        /// Backing field for LicenseType. It starts at the enum's default value and changes only
        /// through the LicenseType setter, which also creates dongleSettings.
        /// </summary>
        private LicenseType licenseType;
        /// <summary>
        /// Null until LicenseType is first set to Master, Distribution or PC. Most forwarding
        /// members below dereference it without a check, so they need a type to be set first.
        /// </summary>
        private DongleSettings dongleSettings;
        /// <summary>
        /// The same list instance is handed to the DongleSettings factory methods and to
        /// PostReadCleanup. Clone copies its items into the clone's own list.
        /// </summary>
        private IList<IWacnSystemIdPair> wacnSystemIdPairs = new List<IWacnSystemIdPair>();
        /// <summary>
        /// Passed to CreateDistribution and PostReadCleanup but not to CreateMaster. In a merged
        /// license it ends up empty, because its items are moved into the standard list.
        /// </summary>
        private IList<IWacnSystemIdPair> interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();

        /// <summary>
        /// Initializes a new instance of the <see cref="License" /> class.
        /// </summary>
        public License()
        { }

        #region ILicense Members

        /// <summary>
        /// Exposes the dictionary held by dongleSettings. CreateWildcardLicense and
        /// MergeAccessPolicies add entries through this property. It returns null while no settings
        /// exist.
        /// </summary>
        public IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments
        {
            get
            {
                if (dongleSettings != null)
                {
                    return dongleSettings.AccessPolicyAssignments;
                }

                return null;
            }
        } // AccessPolicyAssignments

        /// <summary>
        /// IsAuthenticated is cleared first, so a wrong password revokes an earlier success. An
        /// unprotected license always returns false here, because the flag is only set inside the
        /// protected branch.
        /// </summary>
        public bool Authenticate(string password)
        {
            IsAuthenticated = false;

            if (IsPasswordProtected)
            {
                if (DoPasswordsMatch(password))
                {
                    IsAuthenticated = true;
                }
                else
                {
                    // This branch only logs. The stored counter is read but not changed here, so
                    // pwCount is the stored count plus one to show which attempt this was. For
                    // example, 9 stored failures give pwCount 10, which also writes the lock entry
                    // below.
                    WindowsIdentity wi = WindowsIdentity.GetCurrent();
                    var pwCount = IncorrectPasswordAttempts + 1;

                    TinyLog.Singleton.LogWarning(String.Format("Authentication Failure:  Invalid dongle password entered{0}" +
                                                "Invalid Password Count:  {1}{0}" +
                                                "Dongle ID:  {2}{0}" +
                                                "Computer:  {3}{0}" +
                                                "User:  {4}",
                                                Environment.NewLine,
                                                pwCount,
                                                Id,
                                                Environment.MachineName,
                                                wi.Name));

                    // This threshold affects logging only; whether the dongle is actually locked
                    // is reported by dongleSettings through IsLocked.
                    if (pwCount >= 10)
                    {
                        TinyLog.Singleton.LogError(String.Format("*** Dongle Locked ***{0}" +
                                                    "Dongle ID:  {1}{0}" +
                                                    "Computer:  {2}{0}" +
                                                    "User:  {3}",
                                                    Environment.NewLine,
                                                    Id,
                                                    Environment.MachineName,
                                                    wi.Name));
                    }
                }
            }

            return IsAuthenticated;
        } // Authenticate(password)

        /// <summary>
        /// Unlike Authenticate, a failure leaves earlier flags as they were. A success sets the
        /// admin or the user flag depending on isAdmin. The user flag is stored in dongleSettings,
        /// while the admin flag is kept on this object.
        /// </summary>
        public bool AuthenticateSecurityKeys(string password, bool isAdmin)
        {
            bool result = false;

            if (DoSecurityKeyPasswordsMatch(password, isAdmin))
            {
                if (isAdmin)
                {
                    result = IsSecurityKeysAdminAuthenticated = true;
                }
                else
                {
                    result = IsSecurityKeysUserAuthenticated = true;
                }
            }
            else
            {
                WindowsIdentity wi = WindowsIdentity.GetCurrent();
                // Picks the counter that matches the password kind. With 4 stored user failures,
                // pwCount is 5, so only the warning below is written.
                var pwCount = (isAdmin ? IncorrectSecurityKeysAdminPasswordAttempts : IncorrectSecurityKeysUserPasswordAttempts) + 1;
                string passwordType = isAdmin ? " Administrator " : " User ";

                // From ten onward, only the error entry is written and the warning is dropped. An
                // admin limit is reported as erased keys and a user limit as a locked dongle.
                if (pwCount >= 10)
                {
                    string message = isAdmin ? "Security Keys Erased" : "Dongle Locked";

                    TinyLog.Singleton.LogError(String.Format("*** {4} ***{0}" +
                        "Dongle ID:  {1}{0}" +
                        "Computer:  {2}{0}" +
                        "User:  {3}",
                        Environment.NewLine,
                        Id,
                        Environment.MachineName,
                        wi.Name,
                        message));
                }
                else
                {
                    // passwordType already carries spaces on both sides and fills placeholder 5,
                    // so the text reads with Administrator or User between the surrounding words.
                    TinyLog.Singleton.LogWarning(String.Format("Authentication Failure:  Invalid dongle Security Key{5}password entered{0}" +
                                                "Invalid Password Count:  {1}{0}" +
                                                "Dongle ID:  {2}{0}" +
                                                "Computer:  {3}{0}" +
                                                "User:  {4}",
                                                Environment.NewLine,
                                                pwCount,
                                                Id,
                                                Environment.MachineName,
                                                wi.Name,
                                                passwordType));
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the flags and the type, clones dongleSettings, and copies both pair lists item by
        /// item. Name, passwords, limits and attempt counts reach the copy through the cloned
        /// settings rather than by separate assignments.
        /// </summary>
        public object Clone()
        {
            License license = new License();

            license.DemoExpiration = DemoExpiration;
            license.HasDongleLicense = HasDongleLicense;
            license.Id = Id;
            license.IsAuthenticated = IsAuthenticated;
            license.IsConventionalOnly = IsConventionalOnly;
            license.IsDemo = IsDemo;
            license.IsDemoExpired = IsDemoExpired;
            license.IsDongleBatteryDead = IsDongleBatteryDead;
            license.IsDongleCorrupted = IsDongleCorrupted;
            license.IsLicensedForRpm = IsLicensedForRpm;
            license.IsLicensedForRpm2 = IsLicensedForRpm2;
            license.IsUnsupported = IsUnsupported;
            license.IsSecondaryDistribution = IsSecondaryDistribution;
            license.IsValid = IsValid;
            license.SupportsCustomExpiration = SupportsCustomExpiration;
            license.LastDongleDate = LastDongleDate;
            // Assigned after Id. On the fresh instance dongleSettings is still null, so this
            // setter may build new settings, which the next line then replaces with the clone.
            license.LicenseType = LicenseType;
            license.dongleSettings = dongleSettings.Clone() as DongleSettings;
            // IsSecurityKeysUserAuthenticated writes into dongleSettings, so this must follow the
            // assignment of the cloned settings or the value would land in the discarded object.
            license.IsSecurityKeysAdminAuthenticated = IsSecurityKeysAdminAuthenticated;
            license.IsSecurityKeysUserAuthenticated = IsSecurityKeysUserAuthenticated;

            foreach (var pair in wacnSystemIdPairs)
            {
                license.wacnSystemIdPairs.Add(pair);
            }

            foreach (var pair in interopWacnSystemIdPairs)
            {
                license.interopWacnSystemIdPairs.Add(pair);
            }

            return license;
        } // Clone()

        /// <summary>
        /// True when any pair in the standard list reports IsWildcard. The interop list is not
        /// checked.
        /// </summary>
        private static bool ContainsWildcard(ILicense license)
        {
            return license.WacnSystemIdPairs.FirstOrDefault(x => x.IsWildcard) != null;
        }

        /// <summary>
        /// Refreshes state that can change on the device, taking it from another instance of the
        /// same license. Validity, demo flags, the last dongle date, the password hash, protection
        /// and the attempt count are always copied. The restriction settings are copied only on
        /// request.
        /// </summary>
        public void CopyDynamicSettingsStateFrom(ILicense copyFrom, bool copyDistributionParameters)
        {
            if (copyFrom == null)
            {
                throw new ArgumentNullException("copyFrom");
            }

            // Both Id and LicenseType must match. Otherwise it throws before any field is copied.
            if (Id != copyFrom.Id || LicenseType != copyFrom.LicenseType)
            {
                throw new InvalidOperationException("Copying is only allowed from the same license.");
            }

            IsValid = copyFrom.IsValid;
            IsSecondaryDistribution = copyFrom.IsSecondaryDistribution;
            IsDemo = copyFrom.IsDemo;
            IsDemoExpired = copyFrom.IsDemoExpired;
            LastDongleDate = copyFrom.LastDongleDate;

            // Compared ordinally before the overwrite, so a protected license loses its
            // authentication only when the hash really changed. An identical hash keeps the
            // current IsAuthenticated.
            bool passwordHashChanged = !string.Equals(PasswordHash, copyFrom.PasswordHash, StringComparison.Ordinal);

            PasswordHash = copyFrom.PasswordHash;
            IsPasswordProtected = copyFrom.IsPasswordProtected;
            IncorrectPasswordAttempts = copyFrom.IncorrectPasswordAttempts;

            if (IsPasswordProtected && passwordHashChanged)
            {
                IsAuthenticated = false;
            }

            // The expiration and limit settings are copied only when the caller asks for them and
            // the source is a Distribution license. Otherwise the current values stay.
            if (copyDistributionParameters && copyFrom.LicenseType == LicenseType.Distribution)
            {
                IsCustomExpirationEnabled = copyFrom.IsCustomExpirationEnabled;
                CustomExpiration = copyFrom.CustomExpiration;
                IsLoadCodeRestricted = copyFrom.IsLoadCodeRestricted;
                LoadCodeLimit = copyFrom.LoadCodeLimit;
                IsWritePersonalityRestricted = copyFrom.IsWritePersonalityRestricted;
                WritePersonalityLimit = copyFrom.WritePersonalityLimit;
            }
        }

        /// <summary>
        /// Builds the merge result used when a wildcard is involved: a Master license with fresh
        /// settings, a single default-constructed pair, and an unrestricted policy assigned to that
        /// pair.
        /// </summary>
        private static License CreateWildcardLicense()
        {
            // The type is set in the initializer because ReadDongleSettings throws on None, and
            // AccessPolicyAssignments needs dongleSettings to exist.
            License license = new License() { LicenseType = LicenseType.Master };
            // A null reader skips XML parsing but still runs PostReadCleanup on the new, empty
            // pair lists.
            license.ReadDongleSettings(null);

            WacnSystemIdPair pair = new WacnSystemIdPair();

            license.WacnSystemIdPairs.Add(pair);
            // The policy is keyed by the same pair object that was just added to the list, so
            // looking up a listed pair finds it.
            license.AccessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateUnrestricted());

            return license;
        }

        /// <summary>
        /// Read together with IsCustomExpirationEnabled by IsCustomExpired. The value itself is
        /// stored in dongleSettings.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get
            {
                return dongleSettings.CustomExpiration;
            }
            set
            {
                dongleSettings.CustomExpiration = value;
            }
        }

        public DateTime? DemoExpiration { get; set; }

        /// <summary>
        /// Both match methods delegate the comparison entirely to dongleSettings. Authenticate and
        /// AuthenticateSecurityKeys call them and add the logging and flag handling.
        /// </summary>
        public bool DoSecurityKeyPasswordsMatch(string password, bool isAdmin)
        {
            return dongleSettings.DoSecurityKeyPasswordsMatch(password, isAdmin);
        }

        public bool DoPasswordsMatch(string password)
        {
            return dongleSettings.DoPasswordsMatch(password);
        }

        /// <summary>
        /// Write-only. The plain text goes to dongleSettings, and only the hash can be read back
        /// through SecurityKeysAdminPasswordHash.
        /// </summary>
        public string SecurityKeysAdminPassword
        {
            set
            {
                dongleSettings.SecurityKeysAdminPassword = value;
            }
        }

        public string SecurityKeysAdminPasswordHash
        {
            get
            {
                return dongleSettings.SecurityKeysAdminPasswordHash;
            }
        }

        public string SecurityKeysUserPassword
        {
            set
            {
                dongleSettings.SecurityKeysUserPassword = value;
            }
        }

        public string SecurityKeysUserPasswordHash
        {
            get
            {
                return dongleSettings.SecurityKeysUserPasswordHash;
            }
        }

        /// <summary>
        /// Unlike most forwarding members, this one is null-guarded: the getter returns null and
        /// the setter does nothing while no settings exist.
        /// </summary>
        public IList<ISecurityKey> SecurityKeys
        {
            get
            {
                if (dongleSettings != null)
                {
                    return dongleSettings.SecurityKeys;
                }

                return null;
            }
            set
            {
                if (dongleSettings != null)
                {
                    dongleSettings.SecurityKeys = value;
                }
            }
        }

        /// <summary>
        /// Has no null guard, so it needs both dongleSettings and its SecurityKeys list to exist.
        /// </summary>
        public bool HasSecurityKeys
        {
            get
            {
                bool hasSecurityKeys = dongleSettings.SecurityKeys.Count > 0;

                return hasSecurityKeys;
            }
        }

        /// <summary>
        /// Compares the settings first, then the scalar fields, then both pair lists, and stops at
        /// the first mismatch. IsAuthenticated, LastDongleDate and the two security-key flags are
        /// not part of the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            License license = obj as License;

            if (license != null)
            {
                result =
                    dongleSettings.Equals(license.dongleSettings) &&

                    // Yes, all of this is needed for the nullable values
                    DemoExpiration == license.DemoExpiration &&

                    HasDongleLicense == license.HasDongleLicense &&
                    Id == license.Id &&
                    Name == license.Name &&
                    PasswordHash == license.PasswordHash &&
                    IsConventionalOnly == license.IsConventionalOnly &&
                    IsSecondaryDistribution == license.IsSecondaryDistribution &&
                    IsDemo == license.IsDemo &&
                    IsDemoExpired == license.IsDemoExpired &&
                    IsDongleCorrupted == license.IsDongleCorrupted &&
                    IsUnsupported == license.IsUnsupported &&
                    IsDongleBatteryDead == license.IsDongleBatteryDead &&
                    IsValid == license.IsValid &&
                    SupportsCustomExpiration == license.SupportsCustomExpiration &&
                    LicenseType == license.LicenseType &&
                    IsLicensedForRpm == license.IsLicensedForRpm &&
                    IsLicensedForRpm2 == license.IsLicensedForRpm2;

                if (result)
                {
                    // The standard lists are compared first, and the interop lists only when those
                    // match.
                    result &= RestrictedAccessPolicy.AreListsEqual<IWacnSystemIdPair>(wacnSystemIdPairs, license.wacnSystemIdPairs);

                    if (result)
                    {
                        result &= RestrictedAccessPolicy.AreListsEqual<IWacnSystemIdPair>(interopWacnSystemIdPairs, license.interopWacnSystemIdPairs);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns whatever dongleSettings reports. Nothing on this object, such as
        /// IsSecurityKeysAdminAuthenticated, is changed here.
        /// </summary>
        public bool EraseSecurityKeys()
        {
            bool wasErased = dongleSettings.EraseSecurityKeys();

            return wasErased;
        }

        /// <summary>
        /// Starts from 17 and, for each field, multiplies by 29 before adding that field's hash.
        /// The fields are the same ones Equals uses, with the two Rpm flags placed earlier in the
        /// sequence.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;

            hash = hash * 29 + dongleSettings.GetHashCode();
            hash = hash * 29 + DemoExpiration.GetHashCode();
            hash = hash * 29 + HasDongleLicense.GetHashCode();
            hash = hash * 29 + Id.GetHashCode();
            hash = hash * 29 + Name.GetHashCode();
            hash = hash * 29 + PasswordHash.GetHashCode();
            hash = hash * 29 + IsConventionalOnly.GetHashCode();
            hash = hash * 29 + IsSecondaryDistribution.GetHashCode();
            hash = hash * 29 + IsLicensedForRpm.GetHashCode();
            hash = hash * 29 + IsLicensedForRpm2.GetHashCode();
            hash = hash * 29 + IsDemo.GetHashCode();
            hash = hash * 29 + IsDemoExpired.GetHashCode();
            hash = hash * 29 + IsDongleCorrupted.GetHashCode();
            hash = hash * 29 + IsUnsupported.GetHashCode();
            hash = hash * 29 + IsDongleBatteryDead.GetHashCode();
            hash = hash * 29 + IsValid.GetHashCode();
            hash = hash * 29 + SupportsCustomExpiration.GetHashCode();
            hash = hash * 29 + LicenseType.GetHashCode();

            if (wacnSystemIdPairs != null)
            {
                hash = hash * 29 + wacnSystemIdPairs.GetHashCode();
            }

            if (interopWacnSystemIdPairs != null)
            {
                hash = hash * 29 + interopWacnSystemIdPairs.GetHashCode();
            }

            return hash;
        }

        public bool HasDongleLicense { get; set; }

        public string Id { get; set; }

        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Only a valid Distribution license can return true. The candidates are scanned in order,
        /// and the first valid Master with compatible pairs decides the result. If that master is
        /// demo-expired, or protected and not authenticated, the scan ends with false, and later
        /// candidates are never tried.
        /// </summary>
        public bool IsCompatibleMasterAvailable(IEnumerable<ILicense> licenses)
        {
            bool result = false;

            if (LicenseType == LicenseType.Distribution && IsValid)
            {
                foreach (var masterCandidate in licenses)
                {
                    if (masterCandidate.IsValid &&
                        masterCandidate.LicenseType == LicenseType.Master &&
                        WacnSystemIdPair.AreListsCompatible(masterCandidate.WacnSystemIdPairs, WacnSystemIdPairs))
                    {
                        ILicense license = masterCandidate;

                        if (license.IsDemoExpired)
                        {
                            break;
                        }

                        if (license.IsPasswordProtected)
                        {
                            result = license.IsAuthenticated;
                            break;
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Needs both hashes to be non-empty and not whitespace. One stored hash is not enough.
        /// </summary>
        public bool AreSecurityKeysPasswordsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(dongleSettings.SecurityKeysAdminPasswordHash) && !string.IsNullOrWhiteSpace(dongleSettings.SecurityKeysUserPasswordHash);
            }
        }

        /// <summary>
        /// Kept on this object, whereas the user counterpart below is stored in dongleSettings.
        /// </summary>
        public bool IsSecurityKeysAdminAuthenticated { get; set; }

        public bool IsSecurityKeysUserAuthenticated
        {
            get
            {
                return dongleSettings.IsSecurityKeysUserAuthenticated;
            }
            set
            {
                dongleSettings.IsSecurityKeysUserAuthenticated = value;
            }
        }

        /// <summary>
        /// Uses the same first-match scan as IsCompatibleMasterAvailable but returns the master
        /// itself. It returns null when nothing matches, or when the first match is demo-expired or
        /// protected and not authenticated.
        /// </summary>
        private ILicense GetCompatibleMaster(IEnumerable<ILicense> masterLicenses)
        {
            ILicense masterLicense = null;

            if (LicenseType == LicenseType.Distribution && IsValid)
            {
                foreach (var masterCandidate in masterLicenses)
                {
                    if (masterCandidate.IsValid &&
                        masterCandidate.LicenseType == LicenseType.Master &&
                        WacnSystemIdPair.AreListsCompatible(masterCandidate.WacnSystemIdPairs, WacnSystemIdPairs))
                    {
                        ILicense license = masterCandidate;

                        if (license.IsDemoExpired)
                        {
                            break;
                        }

                        if (license.IsPasswordProtected)
                        {
                            if (!license.IsAuthenticated)
                            {
                                break;
                            }
                            else
                            {
                                masterLicense = license;
                                break;
                            }
                        }
                        else
                        {
                            masterLicense = license;
                            break;
                        }
                    }
                }
            }
            return masterLicense;
        } // GetCompatibleMaster

        /// <summary>
        /// Treats this license as the master. It must be a valid, unlocked, non-expired Master that
        /// is unprotected or authenticated, and its pair list is passed first to
        /// AreListsCompatible, ahead of the distribution's list.
        /// </summary>
        public bool IsCompatibleMasterFor(ILicense distributionLicense)
        {
            bool result = false;

            if (LicenseType == LicenseType.Master && IsValid && !IsLocked && !IsDemoExpired)
            {
                if (!IsPasswordProtected || IsAuthenticated)
                {
                    if (WacnSystemIdPair.AreListsCompatible(WacnSystemIdPairs, distributionLicense.WacnSystemIdPairs))
                    {
                        result = true;
                    }
                }
            }
            return result;
        } // IsCompatibleMasterFor

        /// <summary>
        /// A two-stage check. First, this Distribution license must be usable on its own. Then the
        /// first compatible master in masterLicenses must accept distributionLicense through
        /// IsCompatibleMasterFor, which also checks the master's lock state.
        /// </summary>
        public bool IsDistributionCompatible(ILicense distributionLicense, IEnumerable<ILicense> masterLicenses)
        {
            bool result = false;

            if (LicenseType == LicenseType.Distribution && IsValid && !IsLocked && !IsDemoExpired)
            {
                if (!IsPasswordProtected || IsAuthenticated)
                {
                    ILicense masterLicense = GetCompatibleMaster(masterLicenses);

                    if (masterLicense != null)
                    {
                        result = masterLicense.IsCompatibleMasterFor(distributionLicense);
                    }
                }
            }
            return result;
        } // IsDistributionCompatible

        public bool IsConventionalOnly { get; set; }

        public bool IsCustomExpirationEnabled
        {
            get
            {
                return dongleSettings.IsCustomExpirationEnabled;
            }
            set
            {
                dongleSettings.IsCustomExpirationEnabled = value;
            }
        }

        /// <summary>
        /// Expired when the expiration lies before today's midnight, or before the last recorded
        /// dongle date, so a clock set back below a date already seen does not hide expiry. For
        /// example, an expiration two days before today is expired, and so is an expiration one day
        /// after today if LastDongleDate is three days after today.
        /// </summary>
        public bool IsCustomExpired
        {
            get
            {
                bool isCustomExpired = false;

                if (IsCustomExpirationEnabled)
                {
                    if (CustomExpiration.HasValue)
                    {
                        DateTime now = DateTime.Now;
                        // Dropping the time of day means an expiration dated today still counts as
                        // valid for that whole day.
                        now = new DateTime(now.Year, now.Month, now.Day); // Set to midnight

                        DateTime test = CustomExpiration.Value;

                        isCustomExpired = test.CompareTo(now) < 0;

                        if (!isCustomExpired)
                        {
                            if (LastDongleDate.HasValue)
                            {
                                test = CustomExpiration.Value;

                                // This comparison uses the full LastDongleDate, including its
                                // time. An expiration at midnight with a LastDongleDate later on
                                // that same day therefore counts as expired.
                                isCustomExpired = test.CompareTo(LastDongleDate.Value) < 0;
                            }
                        }
                    }
                }

                return isCustomExpired;
            }
        }

        public bool IsDemo { get; set; }

        public bool IsDemoExpired { get; set; }

        public Boolean? IsDongleBatteryDead { get; set; }

        public bool IsDongleCorrupted { get; internal set; }

        public bool? IsLicensedForRpm { get; set; }

        public bool? IsLicensedForRpm2 { get; set; }

        /// <summary>
        /// The lock state comes from dongleSettings, not from the failure counts logged by the
        /// authentication methods.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return dongleSettings.IsLocked;
            }
        }

        public bool IsSecurityKeysUserLocked
        {
            get
            {
                return dongleSettings.IsSecurityKeysUserLocked;
            }
        }

        /// <summary>
        /// Stored as a byte, so the range is 0 to 255. Authenticate reads this count but never
        /// writes it.
        /// </summary>
        public byte IncorrectPasswordAttempts
        {
            get
            {
                return dongleSettings.IncorrectPasswordAttempts;
            }
            set
            {
                dongleSettings.IncorrectPasswordAttempts = value;
            }
        }

        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get
            {
                return dongleSettings.IncorrectSecurityKeysAdminPasswordAttempts;
            }
            set
            {
                dongleSettings.IncorrectSecurityKeysAdminPasswordAttempts = value;
            }
        }

        public byte IncorrectSecurityKeysUserPasswordAttempts
        {
            get
            {
                return dongleSettings.IncorrectSecurityKeysUserPasswordAttempts;
            }
            set
            {
                dongleSettings.IncorrectSecurityKeysUserPasswordAttempts = value;
            }
        }

        public IList<IWacnSystemIdPair> InteropWacnSystemIdPairs
        {
            get
            {
                return interopWacnSystemIdPairs;
            }
        }

        /// <summary>
        /// A secondary distribution always reports no restriction, but the setter still writes
        /// through. The stored value is kept and shows again once IsSecondaryDistribution is false.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get
            {
                if (IsSecondaryDistribution)
                {
                    return false;
                }
                else
                {
                    return dongleSettings.IsLoadCodeRestricted;
                }
            }
            set
            {
                dongleSettings.IsLoadCodeRestricted = value;
            }
        }

        public bool IsPasswordProtected
        {
            get
            {
                return dongleSettings.IsPasswordProtected;
            }
            set
            {
                dongleSettings.IsPasswordProtected = value;
            }
        }

        public bool IsSecondaryDistribution { get; set; }

        public bool IsUnsupported { get; internal set; }

        public bool IsValid { get; set; }

        public bool IsWritePersonalityRestricted
        {
            get
            {
                if (IsSecondaryDistribution)
                {
                    return false;
                }
                else
                {
                    return dongleSettings.IsWritePersonalityRestricted;
                }
            }
            set
            {
                dongleSettings.IsWritePersonalityRestricted = value;
            }
        }

        public DateTime? LastDongleDate { get; set; }

        /// <summary>
        /// Reports 0 for a secondary distribution while the stored limit stays unchanged in
        /// dongleSettings.
        /// </summary>
        public ushort LoadCodeLimit
        {
            get
            {
                if (IsSecondaryDistribution)
                {
                    return 0;
                }
                else
                {
                    return dongleSettings.LoadCodeLimit;
                }
            }

            set
            {
                dongleSettings.LoadCodeLimit = value;
            }
        }

        public string Notes
        {
            get
            {
                return dongleSettings.Notes;
            }
            set
            {
                dongleSettings.Notes = value;
            }
        }

        /// <summary>
        /// A wildcard pair on either side makes the result the fixed wildcard license, and
        /// everything else in both inputs is ignored. Otherwise a new Master is built from both.
        /// Neither input is modified in either case.
        /// </summary>
        public ILicense Merge(ILicense license)
        {
            License mergedLicense = null;

            if (ContainsWildcard(this) || ContainsWildcard(license))
            {
                mergedLicense = CreateWildcardLicense();
            }
            else
            {
                mergedLicense = MergeLicenses(this, license);
            }

            return mergedLicense;
        }

        /// <summary>
        /// For each pair of the target: if both sources have a policy, they are merged; if one
        /// does, its policy is cloned; if neither does, the pair gets no policy. Null dictionaries
        /// count as empty. Dictionary Add throws on a key already present, so the target must start
        /// with no assignments.
        /// </summary>
        private static void MergeAccessPolicies(ILicense targetLicense, IDictionary<IWacnSystemIdPair, IAccessPolicy> license1, IDictionary<IWacnSystemIdPair, IAccessPolicy> license2)
        {
            foreach (var targetId in targetLicense.WacnSystemIdPairs)
            {
                bool license1HasIt = (license1 != null) && license1.ContainsKey(targetId);
                bool license2HasIt = (license2 != null) && license2.ContainsKey(targetId);

                if (license1HasIt && license2HasIt)
                {
                    var newPolicy = license1[targetId].Merge(license2[targetId]);

                    targetLicense.AccessPolicyAssignments.Add(targetId, newPolicy);
                }
                else if (license1HasIt)
                {
                    targetLicense.AccessPolicyAssignments.Add(targetId, (IAccessPolicy)license1[targetId].Clone());
                }
                else if (license2HasIt)
                {
                    targetLicense.AccessPolicyAssignments.Add(targetId, (IAccessPolicy)license2[targetId].Clone());
                }
            }
        }

        private static License MergeLicenses(ILicense license1, ILicense license2)
        {
            // LicenseType is set before any policies are added because that setter creates the
            // Master settings that AccessPolicyAssignments returns.
            License mergedLicense = new License();

            mergedLicense.LicenseType = LicenseType.Master;
            // Union keeps first-seen order and drops duplicates by the pairs' equality, with
            // license1's items first.
            mergedLicense.wacnSystemIdPairs = license1.WacnSystemIdPairs.Union(license2.WacnSystemIdPairs).ToList();
            mergedLicense.interopWacnSystemIdPairs = license1.InteropWacnSystemIdPairs.Union(license2.InteropWacnSystemIdPairs).ToList();

            // Now all the WacnSystemIds are in the Standard list because that is what we need for access policies
            mergedLicense.wacnSystemIdPairs = mergedLicense.WacnSystemIdPairs.Union(mergedLicense.InteropWacnSystemIdPairs).ToList();
            // Cleared after its items were folded into the standard list, so no pair sits in both
            // lists.
            mergedLicense.interopWacnSystemIdPairs.Clear();

            MergeAccessPolicies(mergedLicense, license1.AccessPolicyAssignments, license2.AccessPolicyAssignments);

            return mergedLicense;
        }

        /// <summary>
        /// A PC license shows a fixed localized name and ignores writes. Other types read and write
        /// the name stored in the settings.
        /// </summary>
        public string Name
        {
            get
            {
                string name = string.Empty;

                if (this.LicenseType == LicenseType.PC)
                {
                    name = StringsResource.res_MyComputer;
                }
                else
                {
                    name = dongleSettings.Name;
                }

                return name;
            }
            set
            {
                if (this.LicenseType != LicenseType.PC)
                {
                    this.dongleSettings.Name = value;
                }
            }
        }

        /// <summary>
        /// Write-only. The plain text goes to dongleSettings, and only PasswordHash can be read
        /// back.
        /// </summary>
        public string Password
        {
            set
            {
                dongleSettings.Password = value;
            }
        }

        public string PasswordHash
        {
            get
            {
                return dongleSettings.PasswordHash;
            }
            set
            {
                dongleSettings.PasswordHash = value;
            }
        }

        /// <summary>
        /// Throws on None and does nothing for PC. It reads only the dynamic part through
        /// ReadDynamicXml, while ReadDongleSettings reads everything.
        /// </summary>
        public void ReadDynamicDongleSettings(XmlReader reader)
        {
            if (licenseType == LicenseType.None)
            {
                throw new System.InvalidOperationException();
            }

            if (licenseType == LicenseType.Master || licenseType == LicenseType.Distribution)
            {
                dongleSettings.ReadDynamicXml(reader);
            }
        }

        /// <summary>
        /// A null reader skips the XML but still runs PostReadCleanup with both pair lists.
        /// CreateWildcardLicense depends on this.
        /// </summary>
        public void ReadDongleSettings(XmlReader reader)
        {
            if (licenseType == LicenseType.None)
            {
                throw new System.InvalidOperationException();
            }

            if (licenseType == LicenseType.Master || licenseType == LicenseType.Distribution)
            {
                if (reader != null)
                {
                    dongleSettings.ReadXml(reader);
                }
                dongleSettings.PostReadCleanup(WacnSystemIdPairs, InteropWacnSystemIdPairs);
            }
        } // ReadDongleSettings()

        public void ResetDongleSettings()
        {
            LicenseType licenseType = LicenseType;

            LicenseType = LicenseType.None;
            LicenseType = licenseType;
        }

        /// <summary>
        /// Copies only the two stored hashes from another license, so the plain passwords do not
        /// need to be known.
        /// </summary>
        public void SetSecurityKeysPasswordHashes(ILicense sourceDongle)
        {
            SetSecurityKeysPasswordHashes(sourceDongle.SecurityKeysAdminPasswordHash, sourceDongle.SecurityKeysUserPasswordHash);
        }

        private void SetSecurityKeysPasswordHashes(string adminHash, string userHash)
        {
            dongleSettings.SetSecurityKeysPasswordHashes(adminHash, userHash);
        }

        public bool SupportsCustomExpiration { get; set; }

        /// <summary>
        /// Only these two types carry dongle settings that the XML read and write methods act on.
        /// </summary>
        public bool SupportsDongleSettings
        {
            get
            {
                return licenseType == LicenseType.Master || licenseType == LicenseType.Distribution;
            }
        }

        /// <summary>
        /// Setting a new type creates settings. Master and Distribution create them only when none
        /// exist yet, so switching between those two keeps the current settings. PC creates new
        /// ones each time it is chosen. None and a repeated value create nothing. Id and the pair
        /// lists are read at this moment, so Id should be assigned before the type.
        /// </summary>
        public LicenseType LicenseType
        {
            get
            {
                return licenseType;
            }
            set
            {
                if (licenseType != value)
                {
                    if (value == LicenseType.Master || value == LicenseType.Distribution)
                    {
                        if (dongleSettings == null)
                        {
                            if (value == LicenseType.Master)
                            {
                                dongleSettings = DongleSettings.CreateMaster(Id, WacnSystemIdPairs);
                            }
                            else
                            {
                                dongleSettings = DongleSettings.CreateDistribution(Id, WacnSystemIdPairs, InteropWacnSystemIdPairs);
                            }
                        }
                    }
                    else if (value == LicenseType.PC)
                    {
                        dongleSettings = DongleSettings.CreatePC(WacnSystemIdPairs);
                    }
                }
                licenseType = value;
            }
        }

        public IList<IWacnSystemIdPair> WacnSystemIdPairs
        {
            get
            {
                return wacnSystemIdPairs;
            }
        }

        /// <summary>
        /// Does nothing for PC and None. The dynamic variant below calls WriteDynamicXml instead of
        /// WriteXml.
        /// </summary>
        public void WriteDongleSettings(XmlWriter writer)
        {
            if (licenseType == LicenseType.Master || licenseType == LicenseType.Distribution)
            {
                dongleSettings.WriteXml(writer);
            }
        }

        public void WriteDynamicDongleSettings(XmlWriter writer)
        {
            if (licenseType == LicenseType.Master || licenseType == LicenseType.Distribution)
            {
                dongleSettings.WriteDynamicXml(writer);
            }
        }

        /// <summary>
        /// Like LoadCodeLimit, this reports 0 for a secondary distribution while the setter still
        /// stores the real limit.
        /// </summary>
        public ushort WritePersonalityLimit
        {
            get
            {
                if (IsSecondaryDistribution)
                {
                    return 0;
                }
                else
                {
                    return dongleSettings.WritePersonalityLimit;
                }
            }

            set
            {
                dongleSettings.WritePersonalityLimit = value;
            }
        }

        #endregion ILicense Members
    }
}
