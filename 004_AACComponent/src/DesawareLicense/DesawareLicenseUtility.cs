/*
 * Builds licensing-library client licenses for the three product types (PC, Master, Distribution)
 * and drives install, update, import, activation and offline verification against them. Every
 * operation starts from one of the Create factories, which fix the application name and license
 * file path and register a match process for that name. Install and update first validate the code
 * with a path-less factory, then create a second license that points at the real file. Each
 * outcome goes through ProcessInstallErrorResults, which turns the library's result into a status
 * string and two flags. Logging for XML load errors goes to TinyLog.
 */
using Desaware.MachineLicense40;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DesawareLicense
{
    /// <summary>
    /// Stateless helpers; every ClientLicense created here is disposed by the method that made it,
    /// either in a using block or by an explicit Dispose after processing.
    /// </summary>
    internal static class DesawareLicenseUtility
    {
        /// <summary>
        /// The same server timeout is applied before each InstallLicense and UpdateLicense call
        /// below.
        /// </summary>
        private const int InstallServerTimeout = 30000;

        /// <summary>
        /// The PC license is the only type whose file path is fixed: the shared data folder plus
        /// the application name, so the file is always "...\AacPC.dlsc".
        /// </summary>
        public static ClientLicense CreateAacPC()
        {
            ClientLicense desawareLicense = new ClientLicense("AacPC");

            // LicenseFilePath already ends with a backslash, so plain concatenation gives a valid
            // path.
            desawareLicense.LicenseFilePath = LicenseFilePath + desawareLicense.ApplicationName + ".dlsc";
            SystemMatch.RegisterMatchProcess(desawareLicense.ApplicationName, new AACComponent.DesawareSystemMatch());

            return desawareLicense;
        }

        /// <summary>
        /// This overload sets no file path and is used by IsValidInstallationCode, where only the
        /// installation code is checked.
        /// </summary>
        public static ClientLicense CreateAacMaster(string dongleId)
        {
            ClientLicense desawareLicense = new ClientLicense("AacMaster");
            // Excluding the default identifiers binds the license to the dongle alone; the hashed
            // dongle id becomes its only system identifier.
            desawareLicense.ExcludeDefaultSystemIdentifiers = true;
            desawareLicense.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
            SystemMatch.RegisterMatchProcess(desawareLicense.ApplicationName, new AACComponent.DesawareDongleMatch());

            return desawareLicense;
        }

        /// <summary>
        /// Same as the overload above, but with an explicit license file path, for install and
        /// update.
        /// </summary>
        public static ClientLicense CreateAacMaster(string filePath, string dongleId)
        {
            ClientLicense desawareLicense = new ClientLicense("AacMaster");
            desawareLicense.LicenseFilePath = filePath;
            desawareLicense.ExcludeDefaultSystemIdentifiers = true;
            desawareLicense.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
            SystemMatch.RegisterMatchProcess(desawareLicense.ApplicationName, new AACComponent.DesawareDongleMatch());

            return desawareLicense;
        }

        /// <summary>
        /// Distribution mirrors Master, except that the dongle match process is constructed with
        /// false.
        /// </summary>
        public static ClientLicense CreateAacDistribution(string dongleId)
        {
            ClientLicense desawareLicense = new ClientLicense("AacDistribution");
            desawareLicense.ExcludeDefaultSystemIdentifiers = true;
            desawareLicense.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
            SystemMatch.RegisterMatchProcess(desawareLicense.ApplicationName, new AACComponent.DesawareDongleMatch(false));

            return desawareLicense;
        }

        /// <summary>
        /// Distribution overload with an explicit file path, used by install and update.
        /// </summary>
        public static ClientLicense CreateAacDistribution(string filePath, string dongleId)
        {
            ClientLicense desawareLicense = new ClientLicense("AacDistribution");
            desawareLicense.LicenseFilePath = filePath;
            desawareLicense.ExcludeDefaultSystemIdentifiers = true;
            desawareLicense.AdditionalSystemIdentifiers = new ISystemIdentifier[] { new DongleIdentifier(dongleId) };
            SystemMatch.RegisterMatchProcess(desawareLicense.ApplicationName, new AACComponent.DesawareDongleMatch(false));

            return desawareLicense;
        }

        /// <summary>
        /// Returns the text of the single Application/Name element, or an empty string when the
        /// file cannot be loaded or parsed, or when the element is missing or appears more than
        /// once.
        /// </summary>
        private static string ExtractLicenseType(string fileName)
        {
            string licenseType = string.Empty;

            // typical dlsc license file
            //<?xml version="1.0"?>
            //<License xmlns="">
            //  <Application>
            //    <Name>AacPC</Name>
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(fileName);

                // The relative XPath ".//" searches below the document node, so it finds Name
                // under Application at any depth.
                XmlNodeList nodes = xml.SelectNodes(".//Application/Name");
                if (nodes != null)
                {
                    if (nodes.Count == 1)
                    {
                        licenseType = (nodes[0] as XmlElement).InnerText;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged and swallowed, so callers only see an empty string and
                // decide for themselves what to do.
                TinyLogLib.TinyLog.Singleton.LogError($"LicenseUtility.ExtractLicenseType:  Error loading license XML:{System.Environment.NewLine}{ex}");
            }

            return licenseType;
        }

        /// <summary>
        /// Accepts only files whose application name begins with "AacPC", ignoring case, and throws
        /// InvalidOperationException for every other name, including an empty one from a failed
        /// load.
        /// </summary>
        internal static void ImportLicense(string fileName)
        {
            string filePath;
            string licenseType = ExtractLicenseType(fileName);

            if (licenseType.StartsWith("AacPC", true, System.Globalization.CultureInfo.InvariantCulture))
            {
                // For example, a file with Name "AacPC" is copied over any existing "<data
                // folder>AacPC.dlsc", because the copy overwrites.
                filePath = LicenseFilePath;
            }
            else
            {
                throw new System.InvalidOperationException($"\"{fileName}\" is not a recognized AAC PC license.");
            }

            // Rename the dlsc file to be the same as the product (application) so this will replace any previous files.
            System.IO.File.Copy(fileName, $"{filePath}{licenseType}.dlsc", true);

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Validates the code first; only if it is valid is a license created and installed online.
        /// The return value is the out success flag of ProcessInstallErrorResults (true for Success
        /// or LicenseExistsContinuing), while deferred receives its return value, which is true
        /// only for NoLicenseServer.
        /// </summary>
        internal static bool InstallLicense(string installationCode, AACComponent.LicenseType licenseType, string tempFilePath, string dongleID, out string installationStatus, out bool deferred)
        {
            deferred = false;
            bool dongleNeededActivation = false;

            if (IsValidInstallationCode(installationCode, licenseType, dongleID))
            {
                ClientLicense desawareLicense = null;

                // PC ignores tempFilePath and dongleID and always installs to its fixed path; any
                // other type leaves the license null.
                switch (licenseType)
                {
                    case AACComponent.LicenseType.Master:
                        desawareLicense = CreateAacMaster(tempFilePath, dongleID);
                        break;

                    case AACComponent.LicenseType.Distribution:
                        desawareLicense = CreateAacDistribution(tempFilePath, dongleID);
                        break;

                    case AACComponent.LicenseType.PC:
                        desawareLicense = CreateAacPC();
                        break;
                }

                if (desawareLicense != null)
                {
                    // create directory for the installation of the license if it doesn't yet exist
                    string fileDirectory = System.IO.Path.GetDirectoryName(desawareLicense.LicenseFilePath);
                    if (!System.IO.Directory.Exists(fileDirectory))
                    {
                        System.IO.Directory.CreateDirectory(fileDirectory);
                    }
                    desawareLicense.ServerTimeout = InstallServerTimeout;

                    InstallErrorResults installResult = desawareLicense.InstallLicense(installationCode, InstallationModes.Online);
                    deferred = ProcessInstallErrorResults(desawareLicense, installResult, AACComponent.StringsResource.res_LicenseInstallSuccess, AACComponent.StringsResource.res_LicenseInstallFailed, AACComponent.StringsResource.res_LicenseInstallFailedOther, out installationStatus, out dongleNeededActivation);

                    desawareLicense.Dispose();
                }
                else
                {
                    // Reached only for a type outside the three cases above.
                    installationStatus = $"{AACComponent.StringsResource.res_LicenseCreationFailed}";
                }
            }
            else
            {
                installationStatus = $"{AACComponent.StringsResource.res_InvalidInstallationCode}";
            }

            return dongleNeededActivation;
        }

        /// <summary>
        /// Creates a PC license but points it at the given file, so the update acts on that copy
        /// rather than on the installed one.
        /// </summary>
        internal static bool UpdateLicenseForAnotherPC(string fileName, out string installationStatus)
        {
            bool dongleNeededActivation = false;
            using (ClientLicense desawareLicense = CreateAacPC())
            {
                desawareLicense.LicenseFilePath = fileName;
                // Support offline activation.  This allows us to update to see if the license is deferred.  'false' lets us receive exceptions return the license result
                desawareLicense.ServerTimeout = InstallServerTimeout;
                InstallErrorResults results = desawareLicense.UpdateLicense(false);
                ProcessInstallErrorResults(desawareLicense, results, AACComponent.StringsResource.res_LicenseUpdateSuccess, AACComponent.StringsResource.res_LicenseUpdateFailed, AACComponent.StringsResource.res_LicenseUpdateFailedOther, out installationStatus, out dongleNeededActivation);
            }

            return dongleNeededActivation;
        }

        /// <summary>
        /// Same flow as InstallLicense but without an installation code; the NoLicenseServer flag
        /// returned by ProcessInstallErrorResults is discarded here.
        /// </summary>
        internal static bool UpdateLicense(AACComponent.LicenseType licenseType, string tempFilePath, string dongleId, out string installationStatus)
        {
            bool dongleNeededActivation = false;

            ClientLicense desawareLicense = null;

            switch (licenseType)
            {
                case AACComponent.LicenseType.Master:
                    desawareLicense = CreateAacMaster(tempFilePath, dongleId);
                    break;

                case AACComponent.LicenseType.Distribution:
                    desawareLicense = CreateAacDistribution(tempFilePath, dongleId);
                    break;

                case AACComponent.LicenseType.PC:
                    desawareLicense = CreateAacPC();
                    break;
            }


            if (desawareLicense != null)
            {
                // create directory for the installation of the license if it doesn't yet exist
                string fileDirectory = System.IO.Path.GetDirectoryName(desawareLicense.LicenseFilePath);
                if (!System.IO.Directory.Exists(fileDirectory))
                {
                    System.IO.Directory.CreateDirectory(fileDirectory);
                }
                desawareLicense.ServerTimeout = InstallServerTimeout;

                InstallErrorResults installResult = desawareLicense.UpdateLicense(false);
                ProcessInstallErrorResults(desawareLicense, installResult, AACComponent.StringsResource.res_LicenseUpdateSuccess, AACComponent.StringsResource.res_LicenseUpdateFailed, AACComponent.StringsResource.res_LicenseUpdateFailedOther, out installationStatus, out dongleNeededActivation);

                desawareLicense.Dispose();
            }
            else
            {
                installationStatus = $"{AACComponent.StringsResource.res_LicenseCreationFailed}";
            }

            return dongleNeededActivation;
        }

        /// <summary>
        /// Changes the license's verification mode to offline as a side effect; true only when the
        /// status is Deferred and the license also reports itself as deferred.
        /// </summary>
        private static bool IsDeferredLicense(ClientLicense license)
        {
            license.VerificationMode = VerificationModes.Offline;
            return (license.VerifyLicense(false) == ValidationStatus.Deferred && license.DeferredLicense);
        }

        /// <summary>
        /// A missing file returns false without calling the library at all.
        /// </summary>
        public static bool IsValidLicense(ClientLicense license)
        {
            bool fileExists = System.IO.File.Exists(license.LicenseFilePath);

            if (fileExists)
            {
                license.VerificationMode = VerificationModes.Offline;
                // Valid means all three checks pass: status Ok, licensed, and not deferred.
                fileExists = license.VerifyLicense(false) == ValidationStatus.Ok && license.Licensed && !license.DeferredLicense;
            }
            return fileExists;
        }

        /// <summary>
        /// Verifies against an XML document already in memory instead of the file on disk.
        /// </summary>
        public static bool IsValidLicense(ClientLicense license, System.Xml.XmlDocument dlsc)
        {
            // The time server is disabled here, so this check makes no time-server request.
            license.TimerServerSettings = TimeServerOptions.DisableTimeServer;
            license.VerificationMode = VerificationModes.Offline;
            return license.VerifyLicense(false, dlsc) == ValidationStatus.Ok && license.Licensed && !license.DeferredLicense;
        }

        /// <summary>
        /// Each branch uses a path-less factory, so only the code is checked against the dongle or
        /// machine identifiers; any other license type returns false.
        /// </summary>
        internal static bool IsValidInstallationCode(string installationCode, AACComponent.LicenseType licenseType, string dongleId)
        {
            bool isValid = false;
            if (licenseType == AACComponent.LicenseType.Master)
            {
                using (ClientLicense desawareLicense = CreateAacMaster(dongleId))
                {
                    isValid = desawareLicense.VerifyInstallationCode(installationCode);
                }
            }
            else if (licenseType == AACComponent.LicenseType.Distribution)
            {
                using (ClientLicense desawareLicense = CreateAacDistribution(dongleId))
                {
                    isValid = desawareLicense.VerifyInstallationCode(installationCode);
                }
            }
            else if (licenseType == AACComponent.LicenseType.PC)
            {
                using (ClientLicense desawareLicense = CreateAacPC())
                {
                    isValid = desawareLicense.VerifyInstallationCode(installationCode);
                }
            }
            return isValid;
        }

        public static string LicenseFilePath
        {
            get
            {
                // Shared per-machine data folder, for example "C:\ProgramData\Jalvelin\AAC\". The
                // trailing backslash matters, because callers append the file name directly.
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Jalvelin\AAC\";
            }
        }

        /// <summary>
        /// Only the single installed PC license is checked, so the array has either zero or one
        /// path.
        /// </summary>
        internal static string[] RetrieveDeferredLicenses()
        {
            System.Collections.Generic.List<string> licenses = new System.Collections.Generic.List<string>();

            using (ClientLicense license = CreateAacPC())
            {
                if (IsDeferredLicense(license))
                {
                    licenses.Add(license.LicenseFilePath);
                }
            }

            return licenses.ToArray();
        }

        /// <summary>
        /// Activate the AACPC license from another computer
        /// </summary>
        /// <param name="fileName">Path to the dlsc file to activate. i.e. AacPC.dlsc</param>
        public static bool ActivateLicenseForAnotherPC(string fileName, out string activationStatus)
        {
            // Same flow as UpdateLicenseForAnotherPC, but with a type check first and activation
            // messages in place of update messages.
            bool dongleNeededActivation = false;

            string licenseType = ExtractLicenseType(fileName);

            if (!licenseType.StartsWith("AacPC", true, System.Globalization.CultureInfo.InvariantCulture))
            {
                // On a non-PC file the status names the file and false is returned, so no license
                // object is created.
                activationStatus = string.Format(System.Globalization.CultureInfo.InvariantCulture, AACComponent.StringsResource.res_LicenseNotAacPC, fileName);
                return false;
            }

            using (ClientLicense desawareLicense = CreateAacPC())
            {
                desawareLicense.LicenseFilePath = fileName;
                // Support offline activation.  This allows us to update to see if the license is deferred.  'false' lets us receive exceptions return the license result
                desawareLicense.ServerTimeout = InstallServerTimeout;
                InstallErrorResults results = desawareLicense.UpdateLicense(false);
                ProcessInstallErrorResults(desawareLicense, results, AACComponent.StringsResource.res_LicenseActivateSuccess, AACComponent.StringsResource.res_LicenseActivateFailed, AACComponent.StringsResource.res_LicenseActivateFailedOther, out activationStatus, out dongleNeededActivation);
            }

            return dongleNeededActivation;
        }

        /// <summary>
        /// Supplies the dongle as a library system identifier named "DongleId", carrying a hash
        /// rather than the raw id.
        /// </summary>
        private sealed class DongleIdentifier : ISystemIdentifier
        {
            private string dongleId;

            public DongleIdentifier(string dongleId)
            {
                // A null dongleId throws at ToCharArray before any hashing happens.
                this.dongleId = GetHash256OfString(dongleId);
            }

            private static string GetHash256OfString(string source)
            {
                SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider();
                char[] chars = source.ToCharArray();
                // ASCII encoding turns each non-ASCII character into '?', so ids that differ only
                // in such characters hash the same.
                sha256.ComputeHash(System.Text.Encoding.ASCII.GetBytes(chars));
                var result = sha256.Hash;
                sha256.Clear();

                // A 32-byte SHA-256 hash becomes a 44-character Base64 string.
                return System.Convert.ToBase64String(result);
            }

            public string Name
            {
                get
                {
                    return "DongleId";
                }
            }

            public string[] Values
            {
                get
                {
                    // A new one-element array is returned on every read.
                    return new[] { dongleId };
                }
            }
        }

        /// <summary>
        /// The return value means no license server was reachable; the out parameter success means
        /// the install or update took effect.
        /// </summary>
        private static bool ProcessInstallErrorResults(ClientLicense license, InstallErrorResults results, string successMsg, string failedMsg, string failedOtherMsg, out string status, out bool success)
        {
            bool needsActivation = false;
            success = false;

            switch (results)
            {
                case InstallErrorResults.Success:
                    success = true;
                    status = successMsg;
                    break;

                // Counts as success, but the status gets a second line with the
                // approaching-installation-limit message.
                case InstallErrorResults.LicenseExistsContinuing:
                    success = true;
                    status = $"{successMsg}{System.Environment.NewLine}{AACComponent.StringsResource.res_ApproachingInstallationLimit}";
                    break;

                case InstallErrorResults.TooManyInstallations:
                    status = $"{failedMsg}{System.Environment.NewLine}{AACComponent.StringsResource.res_NoMoreInstallationsRemaining}";
                    break;

                // This is the only case that returns true, and success stays false.
                case InstallErrorResults.NoLicenseServer:
                    needsActivation = true;
                    status = $"{failedMsg}{System.Environment.NewLine}{AACComponent.StringsResource.res_NoLicenseServerAvailable}";
                    break;

                // Any other result uses the library's own description after the generic failure
                // text, with no newline between them.
                default:
                    status = failedOtherMsg + license.GetResultDescription(results);
                    break;
            }

            return needsActivation;
        }

    }
}
