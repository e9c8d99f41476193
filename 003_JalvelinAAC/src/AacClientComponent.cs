using System.Linq;
using AACComponent;

namespace Jalvelin.AAC
{
    /// <summary>
    /// Process-wide access to the AAC licences for the code loader, the radio operations and the
    /// view models: one shared licence-manager factory, and per-licence answers looked up by ID.
    /// Every answer comes from AACComponent's licence manager; an unknown ID is refused.
    /// </summary>
    public class AacClientComponent
    {
        public static AacLicenseManagerFactory aacLicenseMgrFactory = new AacLicenseManagerFactory();

        private static AacClientComponent instance;

        public static AacClientComponent Instance => instance ?? (instance = new AacClientComponent());

        private static IAacLicenseManager Manager => aacLicenseMgrFactory.CreateLicenseManager();

        private static IAacLicense FindLicense(string licenseId) =>
            Manager.GetLicenses().FirstOrDefault(l => l.Id == licenseId?.Trim());

        // Fingerprint comparison is only open while no write restricted licence is in force.
        private static IAacLicense FingerprintLicense =>
            Manager.IsWritePersonalityRestricted ? null : Manager.GetFingerprintLicense();

        public bool IsLicensesAvailable() => Manager.IsLicensePresent;

        /// <summary>"Name (Type)" of every licence, comma separated, for the event log.</summary>
        public string GetLicensesNameandType() =>
            string.Join(", ", Manager.GetLicenses().Select(l => l.Name + " (" + l.Type + ")"));

        public string GetLicenseType(string licenseId) => FindLicense(licenseId)?.Type ?? string.Empty;

        public bool DecrementLoadCode(string licenseId)
        {
            IAacLicense license = FindLicense(licenseId);
            return license != null && Manager.DecrementLoadCode(license);
        }

        public bool DecrementWritePersonality(string licenseId)
        {
            IAacLicense license = FindLicense(licenseId);
            return license != null && Manager.DecrementWritePersonality(license);
        }

        public string GetElectronicFingerPrint() => FingerprintLicense?.Id ?? string.Empty;

        public string GetElectronicFingerPrintLicenseType() => FingerprintLicense?.Type ?? string.Empty;

        /// <summary>An unknown licence counts as conventional only, like the manager with no licence.</summary>
        public bool IsLicenseConventionalOnly(string licenseId) => FindLicense(licenseId)?.IsConventionalOnly ?? true;
    }
}
