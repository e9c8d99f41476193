// Stand-in for the Desaware Licensing System 4.0 client library (Desaware.MachineLicense40: licence
// files bound to a machine or dongle, online licence server). The vendor library is not served, so
// this stand-in always refuses: no licence verifies, no installation code is valid, no server answers.
// Only the members AACComponent calls, written from its callers.
using System;
using System.Collections;
using System.Xml;

namespace Desaware.MachineLicense40
{
    public enum InstallErrorResults { Success, LicenseExistsContinuing, TooManyInstallations, NoLicenseServer }
    public enum InstallationModes { Online }
    public enum VerificationModes { Offline }
    public enum TimeServerOptions { DisableTimeServer }
    // Invalid: the stand-in's only answer.
    public enum ValidationStatus { Ok, LicenseValid, Deferred, Invalid }

    public class SystemIdentifierInfo
    {
        public string Name { get; }
        public string Value { get; }
    }

    public interface ISystemIdentifier
    {
        string Name { get; }
        string[] Values { get; }
    }

    public interface ISystemMatch
    {
        bool CheckDemoMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries);
        bool CheckInstallationMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries);
    }

    public static class SystemMatch
    {
        public static void RegisterMatchProcess(string applicationName, ISystemMatch match) { }
    }

    public class ClientLicense : IDisposable
    {
        public ClientLicense(string applicationName) { ApplicationName = applicationName; }

        public string ApplicationName { get; }
        public string LicenseFilePath { get; set; }
        public bool ExcludeDefaultSystemIdentifiers { get; set; }
        public ISystemIdentifier[] AdditionalSystemIdentifiers { get; set; }
        public int ServerTimeout { get; set; }
        public VerificationModes VerificationMode { get; set; }
        public TimeServerOptions TimerServerSettings { get; set; }
        public bool Licensed => false;
        public bool DeferredLicense => false;
        public IDictionary ServerMetaData => null;

        public InstallErrorResults InstallLicense(string installationCode, InstallationModes mode) => InstallErrorResults.NoLicenseServer;
        public InstallErrorResults UpdateLicense(bool throwExceptions) => InstallErrorResults.NoLicenseServer;
        public ValidationStatus VerifyLicense(bool throwExceptions) => ValidationStatus.Invalid;
        public ValidationStatus VerifyLicense(bool throwExceptions, XmlDocument license) => ValidationStatus.Invalid;
        public bool VerifyInstallationCode(string installationCode) => false;
        public string GetResultDescription(InstallErrorResults result) => "no licence server (licensing library not present)";
        public void Dispose() { }
    }
}
