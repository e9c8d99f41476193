/*
 * Holds one dongle's license configuration: its license type, its WACN / system ID pairs with an
 * access policy per pair, password and security-key password hashes with their incorrect-attempt
 * counters, load-code and write-personality limits, custom expiration, notes, name and security
 * keys. Factory methods build Distribution, Master and PC instances and give every pair an initial
 * policy. The state is split across two XML formats: WriteXml/ReadXml carry notes, policies,
 * assignments, name and keys, while WriteDynamicXml/ReadDynamicXml carry expiration, passwords,
 * counters and limits. After reading, PostReadCleanup must be called with the licensed pairs so
 * that assignments match them. Equality, hashing and cloning cover most of this state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TinyLogLib;

namespace AACComponent
{
    /// <summary>
    /// The root element maps to no XML namespace; the instance can only be built through the
    /// factory methods, the private constructors or Clone.
    /// </summary>
    [XmlRoot(Namespace = "")]
    internal sealed class DongleSettings : ICloneable
    {
        /// <summary>
        /// The dynamic XML is written with version "1.2". ReadDynamicXml accepts any minor version
        /// under major "1", and minor "0" reads the attempt counter from a differently named
        /// attribute.
        /// </summary>
        private const string CurrentDynamicVersionMajor = "1";
        private const string CurrentDynamicVersionMinor = "2";

        /// <summary>
        /// The static XML is written with version "1.1". ReadXml accepts any minor under major "1",
        /// and minor "0" also allows a SecurityKeys block straight after Notes.
        /// </summary>
        private const string CurrentVersionMajor = "1";
        private const string CurrentVersionMinor = "1";

        /// <summary>
        /// IsLocked turns true once IncorrectPasswordAttempts reaches this value; for example 9
        /// attempts are not locked and 10 are.
        /// </summary>
        internal const byte MaxIncorrectPasswordAttempts = 10;
        /// <summary>
        /// IsSecurityKeysUserLocked compares only the user counter with this limit; the admin
        /// counter has no lock property in this class.
        /// </summary>
        internal const byte MaxIncorrectSecurityKeyPasswordAttempts = 10;
        /// <summary>
        /// Caps how many distinct key names ReadXmlVersion1 adds; keys read beyond this count are
        /// dropped without notice.
        /// </summary>
        private const int MaxNumberOfSecurityKeys = 16;

        /// <summary>
        /// One read-only policy instance is shared by every pair in both lists. Because the
        /// dictionary's Add throws on an existing key, a pair that appears twice, or in both lists,
        /// makes this method throw.
        /// </summary>
        public static DongleSettings CreateDistribution(string dongleId, IList<IWacnSystemIdPair> wacnSystemIdPairs, IList<IWacnSystemIdPair> interopWacnSystemIdPairs)
        {
            DongleSettings settings = new DongleSettings(dongleId, LicenseType.Distribution, wacnSystemIdPairs, interopWacnSystemIdPairs);

            // A single instance is created, so changing this policy object later changes it for
            // every pair that was assigned here.
            IAccessPolicy readOnlyPolicy = AccessPolicyFactory.CreateReadOnly();
            foreach (IWacnSystemIdPair pair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(pair, readOnlyPolicy);
            }

            // Interop pairs get the same read-only policy as the normal pairs, so PostReadCleanup
            // later finds them already assigned.
            foreach (IWacnSystemIdPair pair in interopWacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(pair, readOnlyPolicy);
            }

            return settings;
        }

        /// <summary>
        /// Every pair shares one unrestricted policy instance. No interop list is passed, so the
        /// constructor leaves the interop list empty.
        /// </summary>
        public static DongleSettings CreateMaster(string dongleId, IList<IWacnSystemIdPair> wacnSystemIdPairs)
        {
            DongleSettings settings = new DongleSettings(dongleId, LicenseType.Master, wacnSystemIdPairs);

            // The same instance is shared across pairs, in the same way as in CreateDistribution.
            IAccessPolicy unrestrictedPolicy = AccessPolicyFactory.CreateUnrestricted();
            foreach (IWacnSystemIdPair pair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(pair, unrestrictedPolicy);
            }

            return settings;
        }

        /// <summary>
        /// Builds a PC license that has no dongle id and shares one unrestricted policy across all
        /// pairs.
        /// </summary>
        public static DongleSettings CreatePC(IList<IWacnSystemIdPair> wacnSystemIdPairs)
        {
            // With an empty dongle id, HashPassword adds nothing after the password, so hashes
            // depend only on the password text.
            DongleSettings settings = new DongleSettings(string.Empty, LicenseType.PC, wacnSystemIdPairs);

            IAccessPolicy unrestrictedPolicy = AccessPolicyFactory.CreateUnrestricted();
            foreach (IWacnSystemIdPair pair in wacnSystemIdPairs)
            {
                settings.AccessPolicyAssignments.Add(pair, unrestrictedPolicy);
            }

            return settings;
        }

        /// <summary>
        /// Used only by Clone, which relies on the field initialisers below for empty lists, empty
        /// notes and the default name.
        /// </summary>
        private DongleSettings()
        {
        }

        private string notes = String.Empty;
        /// <summary>
        /// The default name comes from the string resource and is kept when the stored Name element
        /// is empty.
        /// </summary>
        private string name = StringsResource.res_MyDongle;
        private IList<IWacnSystemIdPair> wacnSystemIdPairs = new List<IWacnSystemIdPair>();
        private IList<IWacnSystemIdPair> interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();
        /// <summary>
        /// A ConcurrentDictionary seen through IDictionary: Add throws on an existing key, while
        /// the indexer used by Clone and ReadXmlVersion1 overwrites.
        /// </summary>
        private IDictionary<IWacnSystemIdPair, IAccessPolicy> accessPolicyAssignments = new ConcurrentDictionary<IWacnSystemIdPair, IAccessPolicy>();
        private IList<ISecurityKey> securityKeys = new List<ISecurityKey>();
        private byte incorrectSecurityKeysAdminPasswordAttempts;
        private byte incorrectSecurityKeysUserPasswordAttempts;
        private bool loadCodeRestricted;
        private bool writePersonalityRestricted;
        private bool isSecurityKeysUserAuthenticated;
        private LicenseType type;

        /// <summary>
        /// The interop list is optional; when it is null, the empty list from the field initialiser
        /// stays in place.
        /// </summary>
        private DongleSettings(string dongleId, LicenseType type, IList<IWacnSystemIdPair> wacnSystemIdPairs, IList<IWacnSystemIdPair> interopWacnSystemIdPairs = null)
        {
            this.dongleId = dongleId;
            this.type = type;
            // The caller's list object is stored as is, so outside changes to it show up here
            // until PostReadCleanup replaces it with a new list.
            this.wacnSystemIdPairs = wacnSystemIdPairs;

            if (interopWacnSystemIdPairs != null)
            {
                this.interopWacnSystemIdPairs = interopWacnSystemIdPairs;
            }
        }

        #region Properties

        /// <summary>
        /// Returns the live dictionary with no copy; factory methods and callers add to and remove
        /// from it directly.
        /// </summary>
        public IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments
        {
            get
            {
                return accessPolicyAssignments;
            }
        }

        #endregion

        /// <summary>
        /// Two null dictionaries count as equal and one null does not. Otherwise the counts must
        /// match, and every key of dict1 must exist in dict2 with a value that is Equals and whose
        /// Name matches, ignoring case under the current culture.
        /// </summary>
        private static bool AreAssignmentsEqual(IDictionary<IWacnSystemIdPair, IAccessPolicy> dict1, IDictionary<IWacnSystemIdPair, IAccessPolicy> dict2)
        {
            // Holds true when both dictionaries are null or both are non-null; the block below
            // then refines the non-null case.
            bool result = (dict1 != null && dict2 != null) || (dict1 == null && dict2 == null);
            if (result && (dict1 != null && dict2 != null))
            {
                result = dict1.Count == dict2.Count;
                if (result)
                {
                    // Stops at the first mismatch. For example, counts of 2 and 2 with one key
                    // missing from dict2 break out with false on that key.
                    foreach (var x in dict1)
                    {
                        result = dict2.ContainsKey(x.Key);
                        if (!result) break;

                        IAccessPolicy dict2Value = dict2[x.Key];
                        result = x.Value.Equals(dict2Value);
                        if (!result) break;

                        // The Name check runs only after Equals has passed, so a policy that is
                        // Equals but named "Read only" rather than "READ ONLY" still matches,
                        // while a name like "Custom" would not.
                        result = string.Compare(x.Value.Name, dict2Value.Name, StringComparison.CurrentCultureIgnoreCase) == 0;
                        if (!result) break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares lists as sets. Intersect returns distinct items, so the intersection size must
        /// equal both counts: [A,B] against [B,A] gives 2, 2 and 2, which is true. [A,A] against
        /// [A,A] gives 1 against counts of 2, which is false.
        /// </summary>
        private static bool AreListsEqual(IList<ISecurityKey> list1, IList<ISecurityKey> list2)
        {
            bool result = (list1 != null && list2 != null) || (list1 == null && list2 == null);
            if (result && (list1 != null && list2 != null))
            {
                // Intersect uses the key type's default equality, so what counts as the same key
                // depends on ISecurityKey's Equals and GetHashCode.
                int intersectionCount = list1.Intersect(list2).Count();
                result = intersectionCount == list1.Count && intersectionCount == list2.Count;
            }

            return result;
        }

        /// <summary>
        /// Gives each modifiable policy a new GUID Id just before writing, so that assignments can
        /// point at policies by Id. Policies that cannot be modified keep the Id they already have.
        /// </summary>
        private IEnumerable<IAccessPolicy> AssignUniqueIdToAccessPolicies()
        {
            // Distinct is lazy, so this sequence is evaluated again when WriteXml loops over it.
            // The same policy objects come back, now carrying the Ids set below.
            IEnumerable<IAccessPolicy> policies = accessPolicyAssignments.Values.Distinct(new AccessPolicyEqualityComparer());

            foreach (var policy in policies)
            {
                // Policies with CanModifyPolicy false keep their current Id; new Ids are never
                // generated for them.
                if (policy.CanModifyPolicy)
                {
                    Guid guid = Guid.NewGuid();
                    policy.Id = guid.ToString();
                }
            }

            // Returns the lazy query, not a list; each enumeration runs the comparer over the
            // current assignment values again.
            return policies;
        }

        #region ICloneable Members

        /// <summary>
        /// Policies are cloned one by one; pair keys, security keys and WACN pairs are added by
        /// reference into the clone's own new lists. isSecurityKeysUserAuthenticated is not copied,
        /// so the clone starts with it false.
        /// </summary>
        public object Clone()
        {
            // The private constructor leaves the field initialisers' empty collections in place,
            // which the loops below fill.
            DongleSettings clone = new DongleSettings();

            clone.customExpiration = this.customExpiration;
            clone.customExpirationEnabled = this.customExpirationEnabled;
            clone.dongleId = this.dongleId;
            clone.IncorrectPasswordAttempts = this.IncorrectPasswordAttempts;
            clone.LoadCodeLimit = this.LoadCodeLimit;
            clone.loadCodeRestricted = this.loadCodeRestricted;
            clone.notes = this.notes;
            clone.name = this.name;
            clone.passwordHash = this.passwordHash;
            clone.passwordProtected = this.passwordProtected;
            clone.type = this.type;
            clone.WritePersonalityLimit = this.WritePersonalityLimit;
            clone.writePersonalityRestricted = this.writePersonalityRestricted;

            // Each assignment gets its own cloned policy, so pairs that shared one policy object
            // in the source point at separate objects in the clone.
            foreach (var x in this.accessPolicyAssignments)
            {
                clone.accessPolicyAssignments[x.Key] = x.Value.Clone() as IAccessPolicy;
            }

            // The hashes are copied straight into the fields so no hashing runs, and the counters
            // are copied afterwards.
            clone.securityKeysAdminPasswordHash = this.SecurityKeysAdminPasswordHash;
            clone.IncorrectSecurityKeysAdminPasswordAttempts = this.IncorrectSecurityKeysAdminPasswordAttempts;
            clone.securityKeysUserPasswordHash = this.SecurityKeysUserPasswordHash;
            clone.IncorrectSecurityKeysUserPasswordAttempts = this.IncorrectSecurityKeysUserPasswordAttempts;
            // The clone gets a new list, but the key objects are shared, so changing a key's Value
            // through the clone also changes it in the source.
            foreach (var x in this.securityKeys)
            {
                clone.securityKeys.Add(x);
            }

            // The clone's pair lists start empty from the initialisers and receive the same pair
            // objects as the source.
            foreach (var pair in this.wacnSystemIdPairs)
            {
                clone.wacnSystemIdPairs.Add(pair);
            }

            foreach (var pair in this.interopWacnSystemIdPairs)
            {
                clone.interopWacnSystemIdPairs.Add(pair);
            }

            return clone;
        }

        #endregion

        private DateTime? customExpiration;
        /// <summary>
        /// Only a Distribution license may set this; for Master and PC the setter throws
        /// InvalidOperationException. ReadDynamicXmlVersion1 and Clone write the field directly and
        /// skip this check.
        /// </summary>
        public DateTime? CustomExpiration
        {
            get
            {
                return customExpiration;
            }

            set
            {
                if (this.type == LicenseType.Distribution)
                {
                    this.customExpiration = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Kept separate from customExpiration, so the date can be stored while the enabled flag is
        /// off.
        /// </summary>
        private bool customExpirationEnabled;

        private string dongleId;
        public string DongleId
        {
            get
            {
                return dongleId;
            }
        }

        /// <summary>
        /// Compares type, id, name, expiration fields, restriction flags and limits, notes under
        /// the current culture, then assignments and security keys. Password hashes, attempt
        /// counters and the WACN pair lists are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            DongleSettings settings = obj as DongleSettings;
            if (settings != null)
            {
                // dongleId and name use ordinal string ==, while notes use a culture-sensitive
                // compare.
                result = this.type == settings.type &&
                    this.dongleId == settings.dongleId &&
                    this.name == settings.name &&
                    this.customExpirationEnabled == settings.customExpirationEnabled &&
                    this.customExpiration == settings.customExpiration &&
                    this.loadCodeRestricted == settings.loadCodeRestricted &&
                    this.writePersonalityRestricted == settings.writePersonalityRestricted &&
                    this.LoadCodeLimit == settings.LoadCodeLimit &&
                    this.WritePersonalityLimit == settings.WritePersonalityLimit &&
                    String.Compare(this.Notes, settings.Notes, StringComparison.CurrentCulture) == 0;

                // The costlier collection comparisons run only when all the scalar fields already
                // match.
                if (result)
                {
                    result = result && AreAssignmentsEqual(this.accessPolicyAssignments, settings.accessPolicyAssignments);
                    result = result && AreListsEqual(this.securityKeys, settings.securityKeys);
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the key list with a new empty list, so callers still holding the old list keep
        /// its contents. It then clears both security-key password hashes, which also resets both
        /// attempt counters. It returns false only if one of these steps throws.
        /// </summary>
        public bool EraseSecurityKeys()
        {
            bool success = false;

            try
            {
                this.securityKeys = new List<ISecurityKey>();
                // The setter resets IncorrectSecurityKeysAdminPasswordAttempts to 0 and, because
                // the value is empty, stores an empty hash.
                this.SecurityKeysAdminPassword = String.Empty;
                this.SecurityKeysUserPassword = String.Empty;

                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// The getter returns the live list; the setter replaces it with no count limit and no null
        /// check.
        /// </summary>
        public IList<ISecurityKey> SecurityKeys
        {
            get
            {
                return this.securityKeys;
            }

            set
            {
                securityKeys = value;
            }
        }

        private string securityKeysAdminPasswordHash;
        /// <summary>
        /// Write-only: it resets the admin attempt counter, then stores the salted hash, or an
        /// empty string for a null or empty password.
        /// </summary>
        public string SecurityKeysAdminPassword
        {
            set
            {
                this.IncorrectSecurityKeysAdminPasswordAttempts = 0;

                if (!String.IsNullOrEmpty(value))
                {
                    // Salted with dongleId, so the same password on two dongles gives different
                    // hashes, and a later change to dongleId would make
                    // DoSecurityKeyPasswordsMatch fail.
                    securityKeysAdminPasswordHash = HashPassword(value, this.dongleId);
                }
                else
                {
                    securityKeysAdminPasswordHash = String.Empty;
                }
            }
        }

        /// <summary>
        /// Read-only here; the stored hash can only be replaced through SecurityKeysAdminPassword,
        /// SetSecurityKeysPasswordHashes, Clone or the dynamic XML reader.
        /// </summary>
        public string SecurityKeysAdminPasswordHash
        {
            get
            {
                return this.securityKeysAdminPasswordHash;
            }
        }

        private string securityKeysUserPasswordHash;
        /// <summary>
        /// Works like SecurityKeysAdminPassword but for the user hash and the user attempt counter.
        /// </summary>
        public string SecurityKeysUserPassword
        {
            set
            {
                this.IncorrectSecurityKeysUserPasswordAttempts = 0;

                if (!String.IsNullOrEmpty(value))
                {
                    securityKeysUserPasswordHash = HashPassword(value, this.dongleId);
                }
                else
                {
                    securityKeysUserPasswordHash = String.Empty;
                }
            }
        }

        /// <summary>
        /// The internal setter stores an already hashed value and leaves the user attempt counter
        /// alone.
        /// </summary>
        public string SecurityKeysUserPasswordHash
        {
            get
            {
                return this.securityKeysUserPasswordHash;
            }
            internal set
            {
                this.securityKeysUserPasswordHash = value;
            }
        }

        /// <summary>
        /// Takes ready-made hashes without hashing them and without resetting either attempt
        /// counter.
        /// </summary>
        internal void SetSecurityKeysPasswordHashes(string adminHash, string userHash)
        {
            this.securityKeysAdminPasswordHash = adminHash;
            this.securityKeysUserPasswordHash = userHash;
        }

        /// <summary>
        /// dongleId, notes and name must not be null, or this throws NullReferenceException. The
        /// collections add only their counts, so equal settings give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 29 + this.type.GetHashCode();
            hash = hash * 29 + this.dongleId.GetHashCode();
            hash = hash * 29 + this.customExpirationEnabled.GetHashCode();
            hash = hash * 29 + this.customExpiration.GetHashCode();
            hash = hash * 29 + this.loadCodeRestricted.GetHashCode();
            hash = hash * 29 + this.LoadCodeLimit.GetHashCode();
            hash = hash * 29 + this.notes.GetHashCode();
            hash = hash * 29 + this.name.GetHashCode();
            hash = hash * 29 + this.writePersonalityRestricted.GetHashCode();
            hash = hash * 29 + this.WritePersonalityLimit.GetHashCode();

            if (accessPolicyAssignments != null)
            {
                hash = hash * 29 + accessPolicyAssignments.Count.GetHashCode();
            }

            if (securityKeys != null)
            {
                hash = hash * 29 + securityKeys.Count.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Hashes the candidate with the same salt and compares the result ordinally with the
        /// stored hash. It does not change IncorrectPasswordAttempts, so callers must count
        /// failures themselves.
        /// </summary>
        public bool DoPasswordsMatch(string password)
        {
            string hashedPassword = HashPassword(password, this.dongleId);
            return String.Compare(this.passwordHash, hashedPassword, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// isAdmin picks the admin or the user hash to compare against. Neither attempt counter is
        /// updated here.
        /// </summary>
        public bool DoSecurityKeyPasswordsMatch(string password, bool isAdmin)
        {
            string hashedPassword = HashPassword(password, this.dongleId);
            return string.Compare(isAdmin ? this.securityKeysAdminPasswordHash : this.securityKeysUserPasswordHash, hashedPassword, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// Computes SHA-512 over the UTF-8 bytes of the password followed by the dongle id, so
        /// "abc" with id "D1" hashes the text "abcD1". The 64 hash bytes are then decoded as UTF-8
        /// text to give the stored string.
        /// </summary>
        private static string HashPassword(string password, string dongleId)
        {
            string result = string.Empty;

            byte[] hash = null;
            // On Windows NT version 5.1 the managed SHA512 class is used; every other platform
            // uses the CryptoServiceProvider class. Both produce the same SHA-512 digest.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                Environment.OSVersion.Version.Major == 5 &&
                Environment.OSVersion.Version.Minor == 1)
            {
                // workaround for MS KB942742 http://support.microsoft.com/kb/942742
                // use managed code implementation of SHA512 HashAlgorithm class
                using (System.Security.Cryptography.SHA512 managed = new System.Security.Cryptography.SHA512Managed())
                {
                    hash = managed.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password + dongleId));
                }
            }
            else
            {
                using (System.Security.Cryptography.SHA512CryptoServiceProvider sha = new System.Security.Cryptography.SHA512CryptoServiceProvider())
                {
                    hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password + dongleId));
                }
            }

            // The match methods recompute this same decoding and compare the strings ordinally, so
            // stored hashes keep working only while this decoding step stays unchanged.
            result = System.Text.Encoding.UTF8.GetString(hash);
            return result;
        }

        /// <summary>
        /// Reset to 0 by the Password setter and when password protection is turned off; IsLocked
        /// reads it against MaxIncorrectPasswordAttempts.
        /// </summary>
        public byte IncorrectPasswordAttempts
        {
            get;
            set;
        }

        /// <summary>
        /// Plain storage; no lock property checks the admin counter in this class.
        /// </summary>
        public byte IncorrectSecurityKeysAdminPasswordAttempts
        {
            get
            {
                return this.incorrectSecurityKeysAdminPasswordAttempts;
            }
            set
            {
                this.incorrectSecurityKeysAdminPasswordAttempts = value;
            }
        }

        public byte IncorrectSecurityKeysUserPasswordAttempts
        {
            get
            {
                return this.incorrectSecurityKeysUserPasswordAttempts;
            }
            set
            {
                this.incorrectSecurityKeysUserPasswordAttempts = value;
            }
        }

        /// <summary>
        /// Only stores the flag; it does not check the license type, unlike the CustomExpiration
        /// setter.
        /// </summary>
        public bool IsCustomExpirationEnabled
        {
            get
            {
                return this.customExpirationEnabled;
            }
            set
            {
                this.customExpirationEnabled = value;
            }
        }

        /// <summary>
        /// Turning the restriction off also resets LoadCodeLimit to 0; turning it on keeps whatever
        /// limit is already stored.
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get
            {
                return this.loadCodeRestricted;
            }
            set
            {
                this.loadCodeRestricted = value;
                if (!this.loadCodeRestricted)
                {
                    this.LoadCodeLimit = 0;
                }
            }
        }

        /// <summary>
        /// Derived from the counter on every read; resetting IncorrectPasswordAttempts to 0 unlocks
        /// it.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return this.IncorrectPasswordAttempts >= DongleSettings.MaxIncorrectPasswordAttempts;
            }
        }

        /// <summary>
        /// Setting false clears the hash and the attempt counter. Setting true does not set a
        /// password, so Password must be assigned separately.
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                return this.passwordProtected;
            }
            set
            {
                this.passwordProtected = value;
                if (!this.passwordProtected)
                {
                    this.passwordHash = String.Empty;
                    this.IncorrectPasswordAttempts = 0;
                }
            }
        }

        /// <summary>
        /// Runtime-only state: it is not written to either XML format, not compared in Equals and
        /// not copied by Clone.
        /// </summary>
        public bool IsSecurityKeysUserAuthenticated
        {
            get
            {
                return this.isSecurityKeysUserAuthenticated;
            }
            set
            {
                this.isSecurityKeysUserAuthenticated = value;
            }
        }

        /// <summary>
        /// True at 10 or more incorrect user attempts; the SecurityKeysUserPassword setter resets
        /// the counter and so unlocks it.
        /// </summary>
        public bool IsSecurityKeysUserLocked
        {
            get
            {
                return this.IncorrectSecurityKeysUserPasswordAttempts >= DongleSettings.MaxIncorrectSecurityKeyPasswordAttempts;
            }
        }

        /// <summary>
        /// Mirrors IsLoadCodeRestricted: turning it off resets WritePersonalityLimit to 0.
        /// </summary>
        public bool IsWritePersonalityRestricted
        {
            get
            {
                return this.writePersonalityRestricted;
            }
            set
            {
                this.writePersonalityRestricted = value;
                if (!this.writePersonalityRestricted)
                {
                    this.WritePersonalityLimit = 0;
                }
            }
        }

        /// <summary>
        /// A 0 to 65535 limit, written and read as an unsigned integer attribute in the dynamic
        /// XML.
        /// </summary>
        public ushort LoadCodeLimit
        {
            get;
            set;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                this.notes = value;
            }
        }

        private bool passwordProtected;

        /// <summary>
        /// Write-only: it resets the attempt counter and stores the salted hash, or an empty string
        /// for a null or empty value. It does not change IsPasswordProtected.
        /// </summary>
        public string Password
        {
            set
            {
                this.IncorrectPasswordAttempts = 0;

                if (!String.IsNullOrEmpty(value))
                {
                    passwordHash = HashPassword(value, this.dongleId);
                }
                else
                {
                    passwordHash = String.Empty;
                }
            }
        }

        private string passwordHash;

        /// <summary>
        /// The setter takes an already hashed value with no rehashing and no counter reset.
        /// </summary>
        public string PasswordHash
        {
            get
            {
                return passwordHash;
            }

            set
            {
                passwordHash = value;
            }
        }

        /// <summary>
        /// Call this after ReadXml with the pairs the dongle is licensed for. It copies both lists,
        /// drops assignments for unlicensed pairs, then gives each licensed pair that has no policy
        /// a new Unrestricted policy on Master or a new ReadOnly policy on Distribution. PC
        /// licenses get no policies added.
        /// </summary>
        internal void PostReadCleanup(IList<IWacnSystemIdPair> dongleWacnSystemIdPairs, IList<IWacnSystemIdPair> dongleInteropWacnSystemIdPairs)
        {
            // New lists are built, so the caller's lists are not kept and later changes to them do
            // not reach this object.
            this.wacnSystemIdPairs = new List<IWacnSystemIdPair>();
            foreach (IWacnSystemIdPair pair in dongleWacnSystemIdPairs)
            {
                this.wacnSystemIdPairs.Add(pair);
            }

            this.interopWacnSystemIdPairs = new List<IWacnSystemIdPair>();
            foreach (IWacnSystemIdPair pair in dongleInteropWacnSystemIdPairs)
            {
                this.interopWacnSystemIdPairs.Add(pair);
            }

            // remove access policy assignments if they're not included
            // in either the set of normal WACN / system ID pairs or
            // the set of interop WACN / system ID pairs
            var invalidPolicyAssignments = new List<IWacnSystemIdPair>();

            // Keys are collected first and removed in a second loop, so the dictionary is not
            // changed while it is being enumerated.
            foreach (KeyValuePair<IWacnSystemIdPair, IAccessPolicy> pair in this.accessPolicyAssignments)
            {
                if (!this.wacnSystemIdPairs.Contains(pair.Key) && !this.interopWacnSystemIdPairs.Contains(pair.Key))
                {
                    invalidPolicyAssignments.Add(pair.Key);
                }
            }

            foreach (IWacnSystemIdPair pair in invalidPolicyAssignments)
            {
                this.accessPolicyAssignments.Remove(pair);
                TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Found WACN / System ID pair {0} access policy assignment on dongle {1}; however, dongle is not licensed for that pair.  Removing the pair and its access policy from the list...", pair, this.dongleId));
            }

            // Each missing pair gets its own new policy instance, unlike the factory methods,
            // which share a single instance.
            foreach (var pair in wacnSystemIdPairs)
            {
                if (!accessPolicyAssignments.ContainsKey(pair))
                {
                    if (this.type == LicenseType.Master)
                    {
                        this.accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateUnrestricted());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, this.dongleId, "Unrestricted"));
                    }
                    else if (this.type == LicenseType.Distribution)
                    {
                        this.accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateReadOnly());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, this.dongleId, "Read Only"));
                    }
                }
            }

            // A pair already assigned through the normal list is skipped here, so a pair listed in
            // both lists gets only one assignment.
            foreach (var pair in this.interopWacnSystemIdPairs)
            {
                if (!this.accessPolicyAssignments.ContainsKey(pair))
                {
                    if (this.type == LicenseType.Master)
                    {
                        this.accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateUnrestricted());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Interop WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, this.dongleId, "Unrestricted"));
                    }
                    else if (this.type == LicenseType.Distribution)
                    {
                        this.accessPolicyAssignments.Add(pair, AccessPolicyFactory.CreateReadOnly());
                        TinyLog.Singleton.LogDebug(String.Format(CultureInfo.InvariantCulture, "Interop WACN / System ID pair {0} not assigned an access policy on dongle {1}.  Assigning '{2}' access policy...", pair, this.dongleId, "Read Only"));
                    }
                }
            }
        }

        /// <summary>
        /// Reads from the element the reader is on after MoveToContent. Nothing is read if that
        /// element has no attributes, and a major version other than "1" throws
        /// NotSupportedException.
        /// </summary>
        public void ReadDynamicXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                string version = reader.GetAttribute("version");
                // For example, "1.2" splits into major "1" and minor "2". "1" gives an empty
                // minor, and "1.2.3" also gives an empty minor because the length is not 2.
                string[] versionNumbers = version.Split('.');
                if (versionNumbers.Length >= 1)
                {
                    string majorVersion = versionNumbers[0];
                    string minorVersion = (versionNumbers.Length == 2) ?
                        versionNumbers[1] : string.Empty;

                    if (majorVersion == CurrentDynamicVersionMajor)
                    {
                        ReadDynamicXmlVersion1(reader, minorVersion);
                    }
                    else
                    {
                        throw new NotSupportedException(
                            string.Format("Dynamic Dongle Settings version {0} is not recognized.", version));
                    }
                }

                // Skips the reader forward to an end element named after the runtime type,
                // DongleSettings, or to the end of the input, whichever comes first.
                while (reader.NodeType != XmlNodeType.EndElement || reader.Name != GetType().Name)
                {
                    if (!reader.Read()) break;
                }
            }
        }

        /// <summary>
        /// Same version handling as ReadDynamicXml, but for the static format written by WriteXml.
        /// It fills notes, policies, assignments, name and keys; the WACN pair lists still need
        /// PostReadCleanup.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                string version = reader.GetAttribute("version");
                string[] versionNumbers = version.Split('.');
                if (versionNumbers.Length >= 1)
                {
                    string majorVersion = versionNumbers[0];
                    string minorVersion = (versionNumbers.Length == 2) ?
                        versionNumbers[1] : string.Empty;

                    if (majorVersion == CurrentVersionMajor)
                    {
                        ReadXmlVersion1(reader, minorVersion);
                    }
                    else
                    {
                        throw new NotSupportedException(
                            string.Format("Dongle Settings version {0} is not recognized.", version));
                    }
                }

                // Leaves the reader on the DongleSettings end tag, or at the end of the input if
                // no such tag is reached.
                while (reader.NodeType != XmlNodeType.EndElement || reader.Name != GetType().Name)
                {
                    if (!reader.Read()) break;
                }
            }
        }

        /// <summary>
        /// Each section is found by name from the current position, so a section that is missing
        /// leaves its fields unchanged. Boolean.Parse and the numeric parses throw if a required
        /// attribute is missing or malformed.
        /// </summary>
        private void ReadDynamicXmlVersion1(XmlReader reader, string minorVersion)
        {
            // The reader may already be on Expiration after MoveToContent-style positioning, so
            // the name is checked before searching forward.
            if (reader.Name == "Expiration" || reader.ReadToFollowing("Expiration"))
            {
                this.customExpirationEnabled = Boolean.Parse(reader.GetAttribute("enabled"));
                string expiration = reader.GetAttribute("expiration");
                if (!string.IsNullOrEmpty(expiration))
                {
                    // Parsed with the current culture, matching the culture-dependent ToString
                    // used in WriteDynamicXml. A null expiration writes an empty string, which is
                    // read back as null.
                    this.customExpiration = DateTime.Parse(expiration);
                }
                else
                {
                    this.customExpiration = null;
                }
            }

            if (reader.Name == "Password" || reader.ReadToFollowing("Password"))
            {
                this.passwordProtected = Boolean.Parse(reader.GetAttribute("enabled"));
                this.passwordHash = reader.GetAttribute("passwordHash");
                // Minor version "0" stored the counter under "invalidCount"; later minors use
                // "incorrectAttempts". For example, version "1.2" reads "incorrectAttempts".
                if (minorVersion == "0")
                {
                    this.IncorrectPasswordAttempts = byte.Parse(reader.GetAttribute("invalidCount"));
                }
                else
                {
                    this.IncorrectPasswordAttempts = byte.Parse(reader.GetAttribute("incorrectAttempts"));
                }
            }

            // Searches only the siblings of the current element, so OperationalCounters must come
            // after Password at the same level. A self-closing element leaves both limits
            // unchanged.
            if (reader.ReadToNextSibling("OperationalCounters") && !reader.IsEmptyElement)
            {
                if (reader.ReadToFollowing("LoadCode"))
                {
                    this.loadCodeRestricted = Boolean.Parse(reader.GetAttribute("enabled"));
                    this.LoadCodeLimit = ushort.Parse(reader.GetAttribute("limit"));
                }

                // A sibling search from LoadCode, so WritePersonality must follow it inside
                // OperationalCounters.
                if (reader.ReadToNextSibling("WritePersonality"))
                {
                    this.writePersonalityRestricted = Boolean.Parse(reader.GetAttribute("enabled"));
                    this.WritePersonalityLimit = ushort.Parse(reader.GetAttribute("limit"));
                }
            }

            // The raw hashes are read straight into the fields; a missing counter attribute
            // becomes 0, so older files without counters still load.
            if (reader.Name == "SecurityKeysPasswords" || reader.ReadToFollowing("SecurityKeysPasswords"))
            {
                if (reader.ReadToFollowing("Administrator"))
                {
                    this.securityKeysAdminPasswordHash = reader.GetAttribute("adminHash");
                    this.IncorrectSecurityKeysAdminPasswordAttempts = String.IsNullOrEmpty(reader.GetAttribute("incorrectAdminAttempts")) ? (byte)0 : byte.Parse(reader.GetAttribute("incorrectAdminAttempts"));
                }

                if (reader.ReadToNextSibling("User"))
                {
                    this.securityKeysUserPasswordHash = reader.GetAttribute("userHash");
                    this.IncorrectSecurityKeysUserPasswordAttempts = String.IsNullOrEmpty(reader.GetAttribute("incorrectUserAttempts")) ? (byte)0 : byte.Parse(reader.GetAttribute("incorrectUserAttempts"));
                }
            }
        }

        /// <summary>
        /// Walks the sections in the order WriteXml emits them. Each "if the name is not X,
        /// ReadToFollowing X" step is needed because the loop before it may already have stopped on
        /// X when it broke at an unexpected start element, and reading forward again would skip X.
        /// </summary>
        private void ReadXmlVersion1(XmlReader reader, string minorVersion)
        {
            if (reader.Name != "Notes")
            {
                reader.ReadToFollowing("Notes");
            }
            if (reader.Name == "Notes")
            {
                // ReadElementString consumes the whole Notes element and leaves the reader on the
                // next node, which the minor-version switch then looks at.
                this.notes = reader.ReadElementString("Notes");
            }

            IDictionary<string, IAccessPolicy> policies;

            // Only minor version "0" may hold SecurityKeys directly after Notes; if the next
            // element is Esks or anything else, nothing is read here.
            if (minorVersion == "0")
            {
                switch (reader.Name)
                {
                    case "Esks":
                        break;

                    // Reads keys until the first start element that is not SecurityKey, leaving
                    // the reader on that element.
                    case "SecurityKeys":
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                if (string.Compare(reader.Name, "SecurityKey", StringComparison.Ordinal) == 0)
                                {

                                    ISecurityKey securityKey = new SecurityKey();
                                    securityKey.ReadXml(reader);
                                    // Keys are matched by Name, so a repeated name updates the
                                    // stored key's Value instead of adding a second entry.
                                    var existing = this.SecurityKeys.FirstOrDefault(x => { return x.Name == securityKey.Name; });
                                    if (existing != null)
                                    {
                                        existing.Value = securityKey.Value;
                                    }
                                    else
                                    {
                                        // For example, with 16 keys already stored, a 17th key
                                        // with a new name is ignored, while one with an existing
                                        // name still updates its value.
                                        if (this.securityKeys.Count < DongleSettings.MaxNumberOfSecurityKeys)
                                        {
                                            this.securityKeys.Add(securityKey);
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        break;
                }
            }

            // Esks is written empty and only passed over here; no data is read from it.
            if (reader.Name != "Esks")
            {
                reader.ReadToFollowing("Esks");
            }

            policies = new Dictionary<string, IAccessPolicy>();
            if (reader.Name != "AccessPolicies")
            {
                reader.ReadToFollowing("AccessPolicies");
            }
            // A self-closing AccessPolicies element holds no policies, so the loop is skipped and
            // every assignment that follows will find no matching policy.
            if (reader.Name == "AccessPolicies" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (string.Compare(reader.Name, "AccessPolicy", StringComparison.Ordinal) != 0)
                        {
                            break;
                        }
                        else
                        {
                            // Moves from the AccessPolicy wrapper to its first child element,
                            // where AccessPolicyFactory.LoadFromReader expects to start.
                            do
                            {
                                reader.Read();
                            } while (reader.NodeType != XmlNodeType.Element);

                            IAccessPolicy policy = AccessPolicyFactory.LoadFromReader(reader);
                            // Also acts as a null check: a null result from the factory is not an
                            // IAccessPolicy, so it is skipped.
                            if (policy is IAccessPolicy)
                            {
                                // Dictionary.Add throws if two stored policies carry the same Id.
                                policies.Add(policy.Id, policy);
                            }
                        }
                    }
                }
            }

            if (reader.Name != "AccessPolicyAssignments")
            {
                reader.ReadToFollowing("AccessPolicyAssignments");
            }
            if (reader.Name == "AccessPolicyAssignments" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (string.Compare(reader.Name, "AccessPolicyAssignment", StringComparison.Ordinal) != 0)
                        {
                            break;
                        }
                        else
                        {
                            string wacn = reader.GetAttribute("wacn");
                            string systemId = reader.GetAttribute("systemId");
                            IWacnSystemIdPair pair = WacnSystemIdPair.Create(wacn, systemId);
                            string policyId = reader.GetAttribute("policyId");
                            // An assignment whose policyId matches no loaded policy is dropped, so
                            // that pair stays without a policy until PostReadCleanup fills it for
                            // Master or Distribution.
                            if (policies.ContainsKey(policyId))
                            {
                                // The indexer overwrites, so when a pair is listed twice the last
                                // entry wins. Pairs that name the same policyId share one policy
                                // object.
                                this.accessPolicyAssignments[pair] = policies[policyId];
                            }
                        }
                    }
                }
            }

            if (reader.Name != "Name")
            {
                reader.ReadToFollowing("Name");
            }
            // An empty Name element keeps the default name from the resource.
            if (reader.Name == "Name" && !reader.IsEmptyElement)
            {
                this.name = reader.ReadElementString("Name");
            }

            if (reader.Name != "SecurityKeys")
            {
                reader.ReadToFollowing("SecurityKeys");
            }
            // Same reading rules as the minor-version-0 block: keys are merged by Name and capped
            // at MaxNumberOfSecurityKeys.
            if (reader.Name == "SecurityKeys" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (string.Compare(reader.Name, "SecurityKey", StringComparison.Ordinal) != 0)
                        {
                            break;
                        }
                        else
                        {

                            ISecurityKey securityKey = new SecurityKey();
                            securityKey.ReadXml(reader);
                            var existing = this.SecurityKeys.FirstOrDefault(x => { return x.Name == securityKey.Name; });
                            if (existing != null)
                            {
                                existing.Value = securityKey.Value;
                            }
                            else
                            {
                                if (this.securityKeys.Count < DongleSettings.MaxNumberOfSecurityKeys)
                                {
                                    this.securityKeys.Add(securityKey);
                                }
                            }
                        }
                    }
                }
            }
        }

        public LicenseType Type
        {
            get
            {
                return this.type;
            }
        }

        public ushort WritePersonalityLimit
        {
            get;
            set;
        }

        /// <summary>
        /// Emits the mutable state in the order ReadDynamicXmlVersion1 looks for it: Expiration,
        /// Password, then OperationalCounters with LoadCode before WritePersonality, then
        /// SecurityKeysPasswords with Administrator before User.
        /// </summary>
        public void WriteDynamicXml(XmlWriter writer)
        {
            writer.WriteStartElement("DynamicDongleSettings");
            writer.WriteAttributeString("version", string.Format("{0}.{1}", CurrentDynamicVersionMajor, CurrentDynamicVersionMinor));

            writer.WriteStartElement("Expiration");
            writer.WriteAttributeString("enabled", this.customExpirationEnabled.ToString(CultureInfo.InvariantCulture));
            // Nullable ToString writes an empty string for null and otherwise the current
            // culture's date format, which is why ReadDynamicXmlVersion1 parses it with the
            // current culture too.
            writer.WriteAttributeString("expiration", this.customExpiration.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("Password");
            writer.WriteAttributeString("enabled", this.passwordProtected.ToString(CultureInfo.InvariantCulture));
            // The stored hash is written as is, and the same hash is expected back on read so that
            // DoPasswordsMatch keeps working.
            writer.WriteAttributeString("passwordHash", this.passwordHash);
            writer.WriteAttributeString("incorrectAttempts", this.IncorrectPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            // Both counters sit in one parent element, because the reader finds LoadCode by a
            // forward search and WritePersonality by a sibling search from it.
            writer.WriteStartElement("OperationalCounters");

            writer.WriteStartElement("LoadCode");
            writer.WriteAttributeString("enabled", this.loadCodeRestricted.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("limit", this.LoadCodeLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            writer.WriteStartElement("WritePersonality");
            writer.WriteAttributeString("enabled", this.writePersonalityRestricted.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("limit", this.WritePersonalityLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Only the hashes and counters are written; the security keys themselves are written
            // by WriteXml.
            writer.WriteStartElement("SecurityKeysPasswords");
            writer.WriteStartElement("Administrator");
            writer.WriteAttributeString("adminHash", this.securityKeysAdminPasswordHash);
            writer.WriteAttributeString("incorrectAdminAttempts", this.IncorrectSecurityKeysAdminPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("User");
            writer.WriteAttributeString("userHash", this.securityKeysUserPasswordHash);
            writer.WriteAttributeString("incorrectUserAttempts", this.IncorrectSecurityKeysUserPasswordAttempts.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Emits notes, an empty Esks, policies, assignments, name and keys in the order
        /// ReadXmlVersion1 reads them. The WACN pair lists are not written; they come back later
        /// through PostReadCleanup.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("DongleSettings");
            // Written as "1.1", so on read the minor version is "1" and the SecurityKeys block is
            // expected only after Name.
            writer.WriteAttributeString("version", string.Format("{0}.{1}", CurrentVersionMajor, CurrentVersionMinor));

            writer.WriteElementString("Notes", this.notes);
            // The empty Esks element keeps the layout readers expect, including the
            // minor-version-0 switch that can stop on Esks.
            writer.WriteElementString("Esks", string.Empty);

            // Ids must be assigned before either block is written, because each assignment below
            // refers to its policy by Id.
            IEnumerable<IAccessPolicy> policies = AssignUniqueIdToAccessPolicies();
            writer.WriteStartElement("AccessPolicies");
            foreach (var policy in policies)
            {
                writer.WriteStartElement("AccessPolicy");
                AccessPolicyFactory.SaveToWriter(writer, policy);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Each pair is written with its WACN, its system ID and its policy's Id;
            // ReadXmlVersion1 rebuilds the pair from these same two attributes.
            writer.WriteStartElement("AccessPolicyAssignments");
            foreach (var x in accessPolicyAssignments)
            {
                writer.WriteStartElement("AccessPolicyAssignment");
                writer.WriteAttributeString("wacn", x.Key.Wacn);
                writer.WriteAttributeString("systemId", x.Key.SystemId);
                // Refers to the Id assigned above, or to the existing Id for policies that cannot
                // be modified.
                writer.WriteAttributeString("policyId", x.Value.Id);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Written after the assignments because ReadXmlVersion1 looks for Name only once the
            // assignments have been read.
            writer.WriteElementString("Name", this.name);

            // Each key writes its own content inside a SecurityKey wrapper, which matches the loop
            // in ReadXmlVersion1 that hands each wrapper to SecurityKey.ReadXml.
            writer.WriteStartElement("SecurityKeys");
            foreach (ISecurityKey securityKey in this.securityKeys)
            {
                writer.WriteStartElement("SecurityKey");
                securityKey.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
