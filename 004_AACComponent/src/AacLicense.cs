using System;
using System.Collections.Generic;
using System.Linq;

namespace AACComponent
{
    public interface IAacLicense
    {
        /// <summary>
        /// Represents whether this license has a valid license in memory. If the license XML is invalid,
        /// the object will still be created however the IsValid flag will be false.
        /// </summary>
        bool IsValid { get; }

        System.Nullable<bool> IsLicensedForRpm2 { get; }

        System.Nullable<bool> IsLicensedForRpm { get; }

        /// <summary>
        /// Gets a printable string of what the license's product is
        /// (e.g., PC, Master, etc)
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Unique ID of the license (GUID)
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Name of the licensee
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Security keys defined in the license file
        /// </summary>
        IList<IAacSecurityKey> SecurityKeys { get; }

        /// <summary>
        /// Represents whether the user has been successfully authenticated in Desaware's API. This occurs upon
        /// library initialization if a password is assigned to the license file or if a user selects a user role that
        /// has a password assigned to it
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// Raise IsAuthenticatedChanged event.
        /// </summary>
        void RaiseIsAuthenticatedChanged();

        /// <summary>
        /// Represents whether the user has been successfully authenticated in Desaware's API with security keys. This occurs upon
        /// library initialization if a password is assigned to the security keys or if a user selects a user role that
        /// has a password assigned to it
        /// </summary>
        bool AreSecurityKeysAuthenticated { get; }

        /// <summary>
        /// Raise IsSecurityKeyAuthenticatedChanged event.
        /// </summary>
        void RaiseIsSecurityKeyAuthenticatedChanged();

        /// <summary>
        /// If this property is true, the library must be initialized with a validAuthenticationXXX overload or set this way
        /// before any security key validation, admin mode functionality and determining if the license is locked.
        /// IsAuthenticated property will not be valid until this is true.
        /// </summary>
        bool IsAuthenticationRequired { get; }

        /// <summary>
        /// Represents how many incorrect password tries to a user role there have been
        /// </summary>
        int IncorrectPasswordAttempts { get; }

        /// <summary>
        /// Represents how many incorrect password tries to a security keys role there have been
        /// </summary>
        byte IncorrectSecurityKeysPasswordAttempts { get; }

        /// <summary>
        /// Represents if the license has been initialized in Restricted License Authentication Restricted Mode.
        /// This is only enabled if the library is init'd via ValidateSecurityKeys(RestrictedModeTypes)
        /// </summary>
        bool IsConventionalOnly { get; }

        /// <summary>
        /// Represents if the security role has been locked out in the license file.
        /// </summary>
        bool IsLockedOut { get; }

        /// <summary>
        /// Represents if the security keys role has been locked out in the license file.
        /// </summary>
        bool AreSecurityKeysLockedOut { get; }

        /// <summary>
        /// Represents if any type of expiration (Custom or Calendar) is in effect.
        /// </summary>
        bool HasExpiration { get; }

        /// <summary>
        /// Represents whether the license is calendar or custom expired
        /// </summary>
        bool IsExpired { get; }

        /// <summary>
        /// Represents the license expiration date. If the license is custom and has a stricter limit, this will return it.
        /// </summary>
        System.Nullable<System.DateTime> Expiration { get; }

        /// <summary>
        /// Represents secondary distribution states. If the license is turned into aac.exe and saved, it will be a
        /// secondary master license that cannot write more than what is read in the license's WritePersonalityLimit.
        /// When the APIs are open, DVM will problemmatically report the PersonalityUsageLimit as 0.
        /// </summary>
        bool IsSecondaryDistribution { get; }

        /// <summary>
        /// Represents if restricted personality count is in effect by security key restrictions. The actual WritePersonalityLimit property
        /// contains the value.
        /// </summary>
        bool IsWritePersonalityRestricted { get; }

        /// <summary>
        /// Represents the total amount of personalities allowed to be written. Only available after the library is authenticated.
        /// See IsWritePersonalityRestricted and DoWritePersonalityLimitFetch.
        /// </summary>
        ushort WritePersonalityLimit { get; }

        /// <summary>
        /// Sets the value of the WritePersonalityLimit field of the license object and raises WritePersonalityLimitChanged
        /// </summary>
        void SetWritePersonalityLimit(ushort limit);

        /// <summary>
        /// Raise WritePersonalityLimitChanged event.
        /// </summary>
        void RaiseWritePersonalityLimitChanged();

        /// <summary>
        /// Represents if Maximum load code files restriction is in effect by security key restrictions.
        /// </summary>
        bool IsLoadCodeRestricted { get; }

        /// <summary>
        /// Represents the total amount of load codes allowed to be written. Zero means unlimited.
        /// </summary>
        ushort LoadCodeLimit { get; }

        /// <summary>
        /// Sets the value of the LoadCodeLimit field of the license object and raises LoadCodeLimitChanged
        /// </summary>
        void SetLoadCodeLimit(ushort limit);

        /// <summary>
        /// Raise LoadCodeLimitChanged event.
        /// </summary>
        void RaiseLoadCodeLimitChanged();

        /// <summary>
        /// Represents if a dongle license is present.
        /// </summary>
        bool HasDongle { get; }

        /// <summary>
        /// The string used to perform voltage programming.
        /// </summary>
        string ProgrammingId { get; }

        /// <summary>
        /// Set the string used to perform voltage programming.
        /// </summary>
        void SetProgrammingId(string programmingId);

        bool IsWriteOnlyLicense { get; }

        /// <summary>
        /// Raised when specific license events occur.
        /// </summary>
        event EventHandler RefreshLicense;

        /// <summary>
        /// Raise RefreshLicense event.
        /// </summary>
        void RaiseRefreshLicense();

        event EventHandler IsAuthenticatedChanged;

        event EventHandler IsSecurityKeyAuthenticatedChanged;

        event EventHandler WritePersonalityLimitChanged;

        event EventHandler LoadCodeLimitChanged;

        /// <summary>
        /// Checks for a key by both its name and its value.
        /// </summary>
        bool HasSecurityKey(string name, long value);
    }

    /// <summary>
    /// Wraps an ILicense for the UI. The security keys are copied once at construction, so later
    /// changes to the wrapped license's keys are not seen here.
    /// </summary>
    internal class AacLicense : IAacLicense
    {
        public event EventHandler IsAuthenticatedChanged;
        public event EventHandler IsSecurityKeyAuthenticatedChanged;
        public event EventHandler WritePersonalityLimitChanged;
        public event EventHandler LoadCodeLimitChanged;
        public event EventHandler RefreshLicense;

        private ILicense license;
        private string programmingId;
        private IList<IAacSecurityKey> aacSecurityKeys;

        public AacLicense(ILicense license)
        {
            this.license = license;
            // The programming id starts as the license id and can then be replaced through
            // SetProgrammingId without changing the license.
            programmingId = license.Id;

            aacSecurityKeys = new List<IAacSecurityKey>();
            foreach (var key in license.SecurityKeys)
            {
                aacSecurityKeys.Add(new AacSecurityKey(key.Name, key.Value));
            }
        }

        /// <summary>
        /// Represents whether a particular security key is defined in the license.
        /// </summary>
        public bool HasSecurityKey(string name, long value)
        {
            bool hasSecurityKey = false;
            AacSecurityKey securityKeyToFind = new AacSecurityKey(name, value);

            if (aacSecurityKeys.FirstOrDefault<IAacSecurityKey>(x => x.Equals(securityKeyToFind)) != null)
            {
                hasSecurityKey = true;
            }

            return hasSecurityKey;
        }

        public bool IsValid { get { return license.IsValid; } }

        public System.Nullable<bool> IsLicensedForRpm2 { get { return license.IsLicensedForRpm2; } }

        public System.Nullable<bool> IsLicensedForRpm { get { return license.IsLicensedForRpm; } }

        /// <summary>
        /// Example: a Master secondary distribution that fails validation reads "Master - Secondary
        /// (invalid)".
        /// </summary>
        public string Type
        {
            get
            {
                string type = license.LicenseType.ToString();
                if (license.IsSecondaryDistribution)
                {
                    type += " - Secondary";
                }
                if (!license.IsValid)
                {
                    type += " (invalid)";
                }
                return type;
            }
        }

        public string Id { get { return license.Id; } }

        public string Name { get { return license.Name; } }

        public IList<IAacSecurityKey> SecurityKeys { get { return aacSecurityKeys; } }

        public bool IsAuthenticated { get { return license.IsAuthenticated; } }

        public bool AreSecurityKeysAuthenticated { get { return license.IsSecurityKeysUserAuthenticated; } }

        public void RaiseIsAuthenticatedChanged()
        {
            this.IsAuthenticatedChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseIsSecurityKeyAuthenticatedChanged()
        {
            this.IsSecurityKeyAuthenticatedChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsAuthenticationRequired { get { return license.IsPasswordProtected; } }

        public int IncorrectPasswordAttempts { get { return license.IncorrectPasswordAttempts; } }

        public byte IncorrectSecurityKeysPasswordAttempts { get { return license.IncorrectSecurityKeysUserPasswordAttempts; } }

        public bool IsConventionalOnly { get { return license.IsConventionalOnly; } }

        public bool IsLockedOut { get { return license.IsLocked; } }

        public bool AreSecurityKeysLockedOut { get { return license.IsSecurityKeysUserLocked; } }

        /// <summary>
        /// Demo licenses always count as expiring. Otherwise an expiration exists only when custom
        /// expiration is enabled and has a date.
        /// </summary>
        public bool HasExpiration
        {
            get
            {
                if (license.IsDemo)
                {
                    return true;
                }
                else if (license.IsCustomExpirationEnabled)
                {
                    return license.CustomExpiration.HasValue;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsExpired { get { return (license.IsDemo && license.IsDemoExpired) || license.IsCustomExpired; } }

        public System.Nullable<DateTime> Expiration
        {
            get
            {
                System.Nullable<DateTime> result = null;

                // When both dates apply, the earlier one wins. Example: custom expiry on the 10th
                // and demo expiry on the 5th gives the 5th.
                if (license.IsCustomExpirationEnabled && license.CustomExpiration != null)
                {
                    // try to use custom license expiration if defined
                    if (license.IsDemo)
                    {
                        // use the "earlier" date of the two
                        result = license.CustomExpiration < license.DemoExpiration ? license.CustomExpiration : license.DemoExpiration;
                    }
                    else
                    {
                        result = license.CustomExpiration;
                    }
                }
                else if (license.IsDemo)
                {
                    result = license.DemoExpiration;
                }

                return result;
            }
        }

        public bool IsSecondaryDistribution { get { return license.IsSecondaryDistribution; } }
        public bool IsWritePersonalityRestricted { get { return license.IsWritePersonalityRestricted; } }
        public ushort WritePersonalityLimit { get { return license.WritePersonalityLimit; } }

        public void SetWritePersonalityLimit(ushort limit)
        {
            license.WritePersonalityLimit = limit;
            this.RaiseWritePersonalityLimitChanged();
        }

        public void RaiseWritePersonalityLimitChanged()
        {
            this.WritePersonalityLimitChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoadCodeRestricted { get { return license.IsLoadCodeRestricted; } }
        public ushort LoadCodeLimit { get { return license.LoadCodeLimit; } }

        public void SetLoadCodeLimit(ushort limit)
        {
            license.LoadCodeLimit = limit;
            this.RaiseLoadCodeLimitChanged();
        }

        public void RaiseLoadCodeLimitChanged()
        {
            this.LoadCodeLimitChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool HasDongle { get { return license.HasDongleLicense; } }

        public string ProgrammingId { get { return programmingId; } }

        public void SetProgrammingId(string programmingId)
        {
            this.programmingId = programmingId;
        }

        /// <summary>
        /// True only for primary licenses of type PC, Master or Distribution; any secondary
        /// distribution is excluded.
        /// </summary>
        public bool IsWriteOnlyLicense
        {
            get
            {
                return (!license.IsSecondaryDistribution &&
                        (license.LicenseType == LicenseType.PC
                        || license.LicenseType == LicenseType.Master
                        || license.LicenseType == LicenseType.Distribution));
            }
        }

        /// <summary>
        /// Aac.exe uses the same LicenseType enum, but internal only
        /// </summary>
        internal LicenseType LicenseType
        {
            get
            {
                return license.LicenseType;
            }
        }

        public void RaiseRefreshLicense()
        {
            this.RefreshLicense?.Invoke(this, EventArgs.Empty);
        }
    }
}
