/*
 * Defines a cloneable license covering several areas: password and security-key authentication
 * with attempt counters and lock state, and demo, custom and dongle-related expiry and settings
 * read and written through XML readers and writers. It also holds write-personality and load-code
 * limits, RPM flags, and the WACN/system ID pairs and access policies the license grants. Merge
 * and CopyDynamicSettingsStateFrom combine or carry state between licenses, and the compatibility
 * checks relate master and distribution licenses to each other.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AACComponent
{
    // This interface is to design out the platform specific issues with license objects, so we
    // don't have to worry about the PC, Car or Mobile versions of this as we write the license
    // generator applications.
    public interface ILicense : ICloneable
    {
        bool AreSecurityKeysPasswordsSet { get; }
        /// <summary>
        /// Keys are IWacnSystemIdPair objects, so lookups go through their Equals and GetHashCode,
        /// which WacnSystemIdPair overrides.
        /// </summary>
        IDictionary<IWacnSystemIdPair, IAccessPolicy> AccessPolicyAssignments { get; }

        bool Authenticate(string password);
        /// <summary>
        /// Takes an isAdmin flag alongside the password; the contract keeps separate admin and user
        /// security-key hashes, attempt counters and authenticated flags.
        /// </summary>
        bool AuthenticateSecurityKeys(string password, bool isAdmin);
        void CopyDynamicSettingsStateFrom(ILicense copyFrom, bool copyDistributionParameters);
        DateTime? CustomExpiration { get; set; }
        DateTime? DemoExpiration { get; }
        bool DoPasswordsMatch(string password);
        bool DoSecurityKeyPasswordsMatch(string password, bool isAdmin);
        bool EraseSecurityKeys();
        bool HasSecurityKeys { get; }
        bool HasDongleLicense { get; set; }
        string Id { get; }
        /// <summary>
        /// These attempt counters, like IncorrectPasswordAttempts below, are bytes, so they range
        /// from 0 to 255.
        /// </summary>
        byte IncorrectSecurityKeysAdminPasswordAttempts { get; set; }
        byte IncorrectSecurityKeysUserPasswordAttempts { get; set; }
        IList<IWacnSystemIdPair> InteropWacnSystemIdPairs { get; }
        bool IsAuthenticated { get; set; }
        bool IsSecurityKeysAdminAuthenticated { get; set; }
        bool IsSecurityKeysUserAuthenticated { get; set; }
        bool IsSecurityKeysUserLocked { get; }
        bool IsCompatibleMasterAvailable(IEnumerable<ILicense> licenses);
        bool IsCompatibleMasterFor(ILicense distributionLicense);
        bool IsDistributionCompatible(ILicense distributionLicense, IEnumerable<ILicense> masterLicenses);
        bool IsConventionalOnly { get; set; }
        bool IsCustomExpirationEnabled { get; set; }
        bool IsCustomExpired { get; }
        bool IsDemo { get; }
        bool IsDemoExpired { get; }
        /// <summary>
        /// Nullable, so null is a third state apart from true and false; the two RPM flags below
        /// are typed the same way.
        /// </summary>
        bool? IsDongleBatteryDead { get; set; }
        bool IsDongleCorrupted { get; }
        bool IsLocked { get; }
        byte IncorrectPasswordAttempts { get; set; }
        bool? IsLicensedForRpm { get; set; }
        bool? IsLicensedForRpm2 { get; set; }
        bool IsLoadCodeRestricted { get; set; }
        bool IsPasswordProtected { get; set; }
        bool IsSecondaryDistribution { get; set; }
        bool IsUnsupported { get; }
        bool IsValid { get; set; }
        bool IsWritePersonalityRestricted { get; set; }
        DateTime? LastDongleDate { get; set; }
        LicenseType LicenseType { get; }
        ushort LoadCodeLimit { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ILicense Merge(ILicense license);
        /// <summary>
        /// Write-only; only the stored hash can be read back, through PasswordHash, and the two
        /// security-key passwords follow the same pattern.
        /// </summary>
        string Password { set; }
        string PasswordHash { get; set; }
        void ReadDongleSettings(XmlReader reader);
        void ReadDynamicDongleSettings(XmlReader reader);
        void ResetDongleSettings();
        IList<ISecurityKey> SecurityKeys { get; set; }
        string SecurityKeysAdminPassword { set; }
        string SecurityKeysAdminPasswordHash { get; }
        string SecurityKeysUserPassword { set; }
        string SecurityKeysUserPasswordHash { get; }
        /// <summary>
        /// Copies the security-key password hashes from another license; it is the only member here
        /// that sets them, since their hash properties have no setters.
        /// </summary>
        void SetSecurityKeysPasswordHashes(ILicense sourceDongle);
        bool SupportsCustomExpiration { get; }
        bool SupportsDongleSettings { get; }
        IList<IWacnSystemIdPair> WacnSystemIdPairs { get; }
        void WriteDongleSettings(XmlWriter writer);
        void WriteDynamicDongleSettings(XmlWriter writer);
        ushort WritePersonalityLimit { get; set; }
    }
}
