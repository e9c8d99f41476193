/*
 * Keeps a list of AAC licenses: one PC license read through the Desaware utility, plus one entry
 * per attached HASP HL dongle whose feature is Master or Distribution. It reads, validates,
 * installs, updates and erases the license and settings files stored on those dongles. Initialize
 * builds the list and starts a two-second one-shot timer; its handler compares the attached dongle
 * IDs with the list, removes and adds entries, and raises DongleRemoved or DongleAdded. Dongle
 * reads and writes follow one pattern: log in for the Master or Distribution feature, check
 * IsLoggedIn, read or write one of three dongle files with encryption and GZip or BZip2
 * compression, then log out. ValidateLicense checks license XML, and GetFeaturesFromLicense copies
 * server metadata flags and WACN / System ID lists into the ILicense.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Timers;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Aladdin.HASP;

using Desaware.MachineLicense40;

using DesawareLicense;

using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;

using TinyLogLib;

namespace AACComponent
{
    /// <summary>
    /// The license manager class for AAC license files
    /// </summary>
    public sealed class LicenseManager : IDisposable
    {
        #region Members

        /// <summary>
        /// The temporary license storage directory while the SafeNet SDK does not
        /// support any more than 16 bit license files.
        /// </summary>
        private static readonly string temporaryLocationUntilSafeNetGetsUsExpandedMemory
            = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"\Jalvelin\AAC\DongleSettings");

        /// <summary>
        /// The default timeout in milliseconds for the license verification
        /// </summary>
        private const int VerifyServerTimeout = 5000;

        /// <summary>
        /// The default timeout in milliseconds for the license installation
        /// </summary>
        private const int InstallServerTimeout = 30000;

        // AAC Feature IDs
        /// <summary>
        /// The feature ID for a Master license
        /// </summary>
        private const int MasterFeatureId = 2013;

        /// <summary>
        /// The feature ID for a Distribution license
        /// </summary>
        private const int DistributionFeatureId = 2014;

        /// <summary>
        /// The "dynamic" file ID
        /// </summary>
        private const int DYNAMIC_FILE_ID = 1;

        /// <summary>
        /// The "policy / eSK" file ID
        /// </summary>
        private const int POLICY_ESK_FILE_ID = 2;

        /// <summary>
        /// The vendor code provide by Jalvelin
        /// </summary>
        private const string VendorCode = "VENDOR_CODE_PLACEHOLDER";

        /// <summary>
        /// The dongle-private-communication template.
        /// We use Sentinel HASP Dongle HL
        /// </summary>
        private const string Scope = @"<?xml version=""1.0"" encoding=""UTF-8"" ?>" +
                                     @"<haspscope>" +
                                     @"    <hasp type=""HASP-HL"" >" +
                                     @"        <license_manager hostname=""localhost"" />" +
                                     @"    </hasp>" +
                                     @"</haspscope>";

        /// <summary>
        /// The list of licenses
        /// </summary>
        private IList<ILicense> licenses = new List<ILicense>();

        /// <summary>
        /// Set by the first Dispose(bool) call, so any later call, including the one from the
        /// finalizer, does nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// One-shot poll timer. The constructor creates it, Initialize first starts it, and each
        /// scan restarts it at its end. Dispose stops it and sets the field to null.
        /// </summary>
        private Timer watcherTimer;

        /// <summary>
        /// The corresponding local PC license
        /// </summary>
        private ILicense pcLicense;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseManager"/> class.
        /// </summary>
        public LicenseManager()
        {
            // A 2000 ms interval with AutoReset off means Elapsed fires once per start. The
            // handler restarts the timer in its finally block, so a slow scan (logins and file
            // reads on several keys) never overlaps the next one.
            watcherTimer = new Timer(2000);
            watcherTimer.AutoReset = false;
            // No SynchronizingObject is set, so Elapsed runs on a thread-pool thread. The scan,
            // the changes to the licenses list and the DongleAdded/DongleRemoved events all run
            // there, not on the thread that created the manager.
            watcherTimer.Elapsed += watcherTimer_Elapsed;
        }

        ~LicenseManager()
        {
            // The finalizer passes false, so only the disposed flag is set. The timer is a managed
            // object that may already have been finalized, so it is not touched here.
            Dispose(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Event triggered upon connecting a new dongle to the host PC
        /// </summary>
        public event EventHandler<LicenseEventArgs> DongleAdded;

        /// <summary>
        /// Event triggered upon removing a dongle from the host PC
        /// </summary>
        public event EventHandler<LicenseEventArgs> DongleRemoved;

        #endregion

        #region Interface Methods

        /// <summary>
        /// Activates a different PC License
        /// </summary>
        /// <param name="fileName">Name of the Input File</param>
        /// <param name="activationStatus">return message for failed or successful activation</param>
        public static bool ActivateLicenseForAnotherPC(string fileName, out string activationStatus)
        {
            // Pass-through to the Desaware utility; both the result and the status text come back
            // unchanged.
            return DesawareLicenseUtility.ActivateLicenseForAnotherPC(fileName, out activationStatus);
        }

        /// <summary>
        /// Flashes the USB lights on a Dongle for 8 seconds
        /// </summary>
        /// <param name="license">The license object</param>
        /// <remarks>This does nothing if the license class is a PC license.  For efficiency it is not checked for
        /// again.</remarks>
        public static void Blink(ILicense license)
        {
            // A null license throws before anything else is checked.
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            // Only Master and Distribution licenses can blink. A PC or None license falls through
            // without sending any request; the remarks refer to this unchecked case.
            if (license.LicenseType == LicenseType.Master || license.LicenseType == LicenseType.Distribution)
            {
                // The dongle ID goes into the blinkon query string of the license manager's action
                // page on the local host; the same page with blinkoff ends the blink later.
                var request
                    = WebRequest.Create(string.Format(CultureInfo.InvariantCulture,
                                                          "http://127.0.0.1:1947/action.html?blinkon={0}",
                                                          license.Id));
                // ConnectionGroupName carries the dongle ID into the callback. The callback gets
                // only the WebRequest back through AsyncState and reads the ID from this property
                // to build the blinkoff request.
                request.ConnectionGroupName = license.Id;
                request.Timeout = VerifyServerTimeout;
                // Returns at once. The response, the eight-second wait and the stop request all
                // happen in BlinkOnAsyncCallback on a thread-pool thread, so the caller never
                // blocks.
                request.BeginGetResponse(BlinkOnAsyncCallback, request);
            }
        }

        private static void BlinkOnAsyncCallback(IAsyncResult ar)
        {
            // AsyncState is the request passed to BeginGetResponse. The as-cast gives null for
            // anything else, and the callback then does nothing.
            var request = ar.AsyncState as WebRequest;
            if (request != null)
            {
                // End the request and get the response, swallow any exceptions
                try
                {
                    // EndGetResponse rethrows any failure of the start request. A WebException is
                    // logged and the callback returns before sleeping, so no blinkoff is sent for
                    // a blink that never started.
                    var response = request.EndGetResponse(ar);
                }
                catch (WebException wex)
                {
                    TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture,
                                                             "Unable to START blinking dongle {0}:{1}{2}",
                                                             request.ConnectionGroupName,
                                                             Environment.NewLine,
                                                             wex));
                    return;
                }

                // Sleep 8 seconds (why not? Eight is great)
                System.Threading.Thread.Sleep(8000);

                // Create the request to turn off the blinking
                try
                {
                    // The stop request is synchronous on the same callback thread and reuses
                    // VerifyServerTimeout. One blink can therefore hold a thread-pool thread for
                    // the eight-second sleep plus up to 5000 ms more.
                    var requestStopBlink
                        = WebRequest.Create(string.Format(CultureInfo.InvariantCulture,
                                                          "http://127.0.0.1:1947/action.html?blinkoff={0}",
                                                          request.ConnectionGroupName));
                    requestStopBlink.Timeout = VerifyServerTimeout;
                    requestStopBlink.GetResponse();
                }
                catch (WebException wex)
                {
                    // A failed stop request is only logged; nothing retries the blinkoff request.
                    TinyLog.Singleton.LogError(string.Format(CultureInfo.InvariantCulture,
                                                             "Unable to STOP blinking dongle {0}:{1}{2}",
                                                             request.ConnectionGroupName,
                                                             Environment.NewLine,
                                                             wex));
                }
            }
        }

        /// <summary>
        /// Forces a full collection and waits for pending finalizers. Any finalizable object still
        /// referencing a temp license file is finalized before File.Delete runs on it.
        /// </summary>
        private static void FlushGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// A light weight, synchronous way to get the ID of all attached dongles
        /// </summary>
        /// <returns>The ID, feature ID pairs of all dongles</returns>
        private IDictionary<string, int> GetAllDongleIds()
        {
            // Keys are dongle IDs and values are the feature ID that marks the license type;
            // watcherTimer_Elapsed diffs these keys against the licenses list. pcLicense.Id (the
            // machine name) is always added with feature 0, so the PC license never looks removed.
            // This is why pcLicense must be set by Initialize before the timer runs.
            IDictionary<string, int> result = new Dictionary<string, int>();

            // Add the dummy id with feature id zero
            result.Add(pcLicense.Id, 0);

            // Asks the HASP API for each key's id and type attributes and the id of every feature
            // on it, under a hasp_info root. Only the id attributes are read back below.
            string scopeSpec = @"<?xml version=""1.0"" encoding=""UTF-8"" ?>" +
                               @"<haspformat root=""hasp_info"">" +
                               @"    <hasp>" +
                               @"        <attribute name=""id"" />" +
                               @"        <attribute name=""type"" />" +
                               @"        <feature>" +
                               @"            <attribute name=""id"" />" +
                               @"        </feature>" +
                               @"    </hasp>" +
                               @"</haspformat>";

            string infoXml = null;
            // Scope limits the query to HL keys reached through the license manager on localhost.
            // infoXml is parsed only when the status is StatusOk.
            HaspStatus status = Hasp.GetInfo(Scope, scopeSpec, VendorCode, ref infoXml);
            if (HaspStatus.ScopeResultsEmpty == status)
            {
                // No dongles, just return the dummy info.
                return result;
            }

            // A status other than ScopeResultsEmpty or StatusOk also returns only the PC entry.
            // The next diff then treats every dongle in the list as removed.
            if (status == HaspStatus.StatusOk)
            {
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(infoXml)))
                {
                    var xPathDoc = new XPathDocument(xmlReader);
                    var xPathNavigator = xPathDoc.CreateNavigator();

                    // Two independent iterators in document order: one over every hasp id
                    // attribute and one over every feature id attribute.
                    var xPathIdExpression = xPathNavigator.Compile(@"hasp_info/hasp/@id");
                    var xPathIdIterator = xPathNavigator.Select(xPathIdExpression);

                    var xPathFeatureExpression = xPathNavigator.Compile(@"hasp_info/hasp/feature/@id");
                    var xPathFeatureIterator = xPathNavigator.Select(xPathFeatureExpression);

                    while (xPathIdIterator.MoveNext())
                    {
                        // Features are scanned until the first Master (2013) or Distribution
                        // (2014) ID, which is stored for the current key and ends the inner loop.
                        // If no such feature is found, nothing is added for that key.
                        while (xPathFeatureIterator.MoveNext())
                        {
                            int featureID = xPathFeatureIterator.Current.ValueAsInt;
                            if (featureID == MasterFeatureId || featureID == DistributionFeatureId)
                            {
                                result.Add(xPathIdIterator.Current.Value, featureID);
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the license information of all dongles attached to the PC
        /// </summary>
        private void GetAllDonglesInfo()
        {
            // Called from Initialize to add a License for every attached Master or Distribution
            // dongle that ReadLicenseInfo can read. A dongle whose login fails gives null and is
            // skipped. Its ID is then absent from the list, so the watcher treats it as new and
            // tries again on the next tick.
            TinyLog.Singleton.LogDebug("Inside GetAllDonglesInfo()");

            string scopeSpec = @"<?xml version=""1.0"" encoding=""UTF-8"" ?>" +
                               @"<haspformat root=""hasp_info"">" +
                               @"    <hasp>" +
                               @"        <attribute name=""id"" />" +
                               @"        <attribute name=""type"" />" +
                               @"        <feature>" +
                               @"            <attribute name=""id"" />" +
                               @"        </feature>" +
                               @"    </hasp>" +
                               @"</haspformat>";

            string infoXml = null;
            HaspStatus status = Hasp.GetInfo(Scope, scopeSpec, VendorCode, ref infoXml);
            // An empty scope means no HASP keys are attached; the list keeps only the PC license.
            if (HaspStatus.ScopeResultsEmpty == status)
            {
                // No dongles, just return.
                return;
            }

            // Other statuses are logged and no dongle is added here. The timer scans can still add
            // dongles later, once GetAllDongleIds gets StatusOk.
            if (status != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"Unable to get information about dongles attached to the PC.  Error: {status}");
                return;
            }

            using (XmlReader xmlReader = XmlReader.Create(new StringReader(infoXml)))
            {
                var xPathDoc = new XPathDocument(xmlReader);
                var xPathNavigator = xPathDoc.CreateNavigator();

                var xPathIdExpression = xPathNavigator.Compile(@"hasp_info/hasp/@id");
                var xPathIdIterator = xPathNavigator.Select(xPathIdExpression);

                var xPathFeatureExpression = xPathNavigator.Compile(@"hasp_info/hasp/feature/@id");
                var xPathFeatureIterator = xPathNavigator.Select(xPathFeatureExpression);

                while (xPathIdIterator.MoveNext())
                {
                    // Each key is paired with one feature by advancing both iterators together.
                    // The key's first feature is taken, or the next one when the first is 0, so
                    // the pairing depends on the features appearing in the same order as the keys.
                    string dongleId = xPathIdIterator.Current.Value;

                    xPathFeatureIterator.MoveNext();
                    int featureID = xPathFeatureIterator.Current.ValueAsInt;

                    // If the first feature ID is 0 then move to the next feature.
                    // This accounts for a bug where MLN dongles have a fake feature ID with value 0.
                    if (featureID == 0)
                    {
                        xPathFeatureIterator.MoveNext();
                        featureID = xPathFeatureIterator.Current.ValueAsInt;
                    }

                    // A key whose chosen feature is neither Master nor Distribution is ignored and
                    // gets no license entry.
                    if (featureID == MasterFeatureId || featureID == DistributionFeatureId)
                    {
                        // Passes the int feature ID to the private overload, which maps 2013 to
                        // Master and 2014 to Distribution and performs its own login and logout.
                        ILicense newLicense = ReadLicenseInfo(dongleId, featureID);
                        if (newLicense != null)
                        {
                            licenses.Add(newLicense);
                        }
                    }
                }
            }

            TinyLog.Singleton.LogDebug("Exiting GetAllDonglesInfo()");
        }

        /// <summary>
        /// Fills the clock and demo fields of a License while its Hasp is logged in. It is called
        /// only from LoginToDongleAndGetLicenseInfo after a StatusOk login.
        /// </summary>
        private static void GetDemoInfo(Hasp hasp, License license)
        {
            var rtcTime = new DateTime();
            // Only a NoTime status makes SupportsCustomExpiration false, and then nothing more is
            // read. Any other status, including other errors, counts as a key with a clock.
            HaspStatus status = hasp.GetRtc(ref rtcTime);
            license.SupportsCustomExpiration = !(status == HaspStatus.NoTime);

            if (license.SupportsCustomExpiration)
            {
                // Try and get the editable settings (writeable on the Master)
                // We need these to show stand alone battery state and to show a readable 
                // demo expiration date
                license.IsDongleBatteryDead = false;
                // The clock value goes through ToLocalTime before only its date part is kept, so
                // LastDongleDate is a local calendar day at midnight.
                rtcTime = rtcTime.ToLocalTime();
                license.LastDongleDate = new DateTime(rtcTime.Year, rtcTime.Month, rtcTime.Day);
                // Session-info query for the logged-in feature's license element; license_type and
                // exp_date are read from it below.
                string infoFormat = @"<?xml version=""1.0"" encoding=""UTF-8"" ?>" +
                                    @"<haspformat root=""hasp_info"">" +
                                    @"    <feature>" +
                                    @"        <attribute name=""id"" />" +
                                    @"        <element name=""license"" />" +
                                    @"        <hasp>" +
                                    @"          <attribute name=""id"" />" +
                                    @"          <attribute name=""type"" />" +
                                    @"        </hasp>" +
                                    @"    </feature>" +
                                    @"</haspformat>";
                string sessionInfo = string.Empty;
                status = hasp.GetSessionInfo(infoFormat, ref sessionInfo);
                if (status == HaspStatus.StatusOk && !string.IsNullOrEmpty(sessionInfo))
                {
                    var doc = XDocument.Parse(sessionInfo);
                    var licenseTypeElement = doc.XPathSelectElement("/hasp_info/feature/license/license_type");
                    // Only a license_type of exactly "expiration" (ordinal, case-sensitive) marks
                    // the license as a demo. Any other type leaves IsDemo and DemoExpiration as
                    // they were.
                    if (licenseTypeElement != null
                        && string.Compare("expiration", licenseTypeElement.Value, StringComparison.Ordinal) == 0)
                    {
                        license.IsDemo = true;

                        // Try and get the expiration date
                        var expirationElement = doc.XPathSelectElement("/hasp_info/feature/license/exp_date");
                        if (expirationElement != null)
                        {
                            // Parse to a datetime
                            license.DemoExpiration = new DateTime(1970, 1, 1);
                            double secondsSinceStart;
                            // exp_date is read as seconds since the Unix epoch, so a value of
                            // 86400 gives the day after the epoch. An unparsable value leaves
                            // DemoExpiration at the epoch itself rather than null.
                            if (double.TryParse(expirationElement.Value, out secondsSinceStart))
                            {
                                license.DemoExpiration = license.DemoExpiration.Value.AddSeconds(secondsSinceStart);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns information about the local PC license
        /// </summary>
        /// <returns>The new license object</returns>
        private ILicense GetPCLicense()
        {
            // Never returns null: a License with type PC and the machine name as Id is always
            // built. Only the validity check decides whether IsValid is set and the features are
            // copied.
            License newLicense = null;
            // The ClientLicense is disposed when the block ends, so the features must be copied
            // into the License inside it.
            using (var dsLicense = DesawareLicenseUtility.CreateAacPC())
            {
                newLicense = new License();
                newLicense.LicenseType = LicenseType.PC;
                newLicense.Id = Environment.MachineName;

                // use the MachineLicense40 for PC license regardless because we cannot read the License for previous versions
                if (DesawareLicenseUtility.IsValidLicense(dsLicense))
                {
                    // tell the license object that the document is valid
                    newLicense.IsValid = true;

                    // get the features from the license file
                    GetFeaturesFromLicense(newLicense, dsLicense);
                }
            }
            return newLicense;
        }

        /// <summary>
        /// Call once, before relying on Licenses or the events. It creates pcLicense (which
        /// GetAllDongleIds needs), loads every attached dongle, and only then starts the timer, so
        /// the first scan diffs against a complete list.
        /// </summary>
        public void Initialize()
        {
            pcLicense = GetPCLicense();
            if (pcLicense != null)
            {
                licenses.Add(pcLicense);
            }
            GetAllDonglesInfo();
            watcherTimer.Start();
        }

        /// <summary>
        /// Installs a license from an installation license code
        /// </summary>
        /// <param name="license">The license object</param>
        /// <param name="installCode">The installation code</param>
        /// <param name="installationStatus">The status of the installation</param>
        /// <param name="deferred">Gets a value indicating whether this is a deferred installation</param>
        /// <returns>True if the license is installed successfully, false if there was an error</returns>
        /// <remarks>This object must be initialized before using this method.  All parameters must be provided.</remarks>
        public static bool InstallLicense(ILicense license, string installCode, out string installationStatus,
                                          out bool deferred)
        {
            TinyLog.Singleton.LogDebug("Inside InstallLicense()");

            bool result = false;
            // The license must not be null; its type picks the route. PC codes go straight to the
            // Desaware utility with no target path or ID. Any other type goes through
            // InstallDongleLicense, which also writes the result to the key.
            if (license.LicenseType == LicenseType.PC)
            {
                result = DesawareLicenseUtility.InstallLicense(installCode, LicenseType.PC, null, null,
                                                               out installationStatus,
                                                               out deferred);
            }
            else
            {
                result = InstallDongleLicense(license, installCode, out installationStatus, out deferred);
            }

            TinyLog.Singleton.LogDebug("Exiting InstallLicense()");

            return result;
        }

        private static bool InstallDongleLicense(ILicense license, string installCode, out string installationStatus,
                                                 out bool deferred)
        {
            TinyLog.Singleton.LogDebug("Inside InstallDongleLicense()");

            // GetTempFileName supplies a unique name, and its name without extension is
            // concatenated directly onto LicenseFilePath. The utility writes the installed license
            // XML to that path, and the later steps read it back from there.
            string tempDongleSettingsDirectory = Path.Combine(DesawareLicenseUtility.LicenseFilePath
                                                              + Path.GetFileNameWithoutExtension(Path.GetTempFileName()));

            // Try to install the license
            bool result = DesawareLicenseUtility.InstallLicense(installCode, license.LicenseType,
                                                                tempDongleSettingsDirectory, license.Id,
                                                                out installationStatus, out deferred);
            TinyLog.Singleton.LogDebug($"License 'install' successful, is copied to {tempDongleSettingsDirectory}");

            // Write the license to the dongle
            if (result && !deferred)
            {
                // Deferred installs skip this block and nothing is written to the key.
                // ValidateLicense parses the XML to set IsValid and HasDongleLicense, and the file
                // is read again below for the bytes written to the key. If the XML does not parse,
                // dsLicense is null and the using block has nothing to dispose.
                using (var dsLicense = ValidateLicense(license, File.ReadAllText(tempDongleSettingsDirectory)))
                {
                    // IsValid reflects the newly installed XML here, because ValidateLicense has
                    // just overwritten it.
                    if (license != null && license.IsValid &&
                        (license.LicenseType == LicenseType.Master || license.LicenseType == LicenseType.Distribution))
                    {
                        // The login uses the feature that matches the license type. A failed login
                        // still returns a Hasp object, hence the IsLoggedIn check.
                        Hasp hasp = LoginToDongle(license.Id,
                                                  license.LicenseType == LicenseType.Master
                                                      ? MasterFeatureId
                                                      : DistributionFeatureId);
                        if (!hasp.IsLoggedIn())
                        {
                            result = false;
                            installationStatus
                                = $"License Installation Failed!\r\nUnable to access dongle {license.Id}.";
                            TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                        }
                        else
                        {
                            string licenseXml = File.ReadAllText(tempDongleSettingsDirectory);
                            if (!string.IsNullOrEmpty(licenseXml))
                            {
                                // WriteDongleLicense gzips, pads, encrypts and writes the XML into
                                // the key's read-write file; a false return turns the whole
                                // install into a failure.
                                if (!WriteDongleLicense(licenseXml, hasp))
                                {
                                    result = false;
                                    installationStatus
                                        = $"License Installation Failed!\r\nUnable to save license to dongle {license.Id}.";
                                }
                                else
                                {
                                    //I would rather the operator set the settings to somthing custom.  A fresh dongle doesn't have
                                    //any dynamic settings set, and there are possibly defaults upon install in non-dynamic settings.
                                    ZeroizeDongleSettings(hasp, license);
                                    // With the new license on the key, the policy file has just
                                    // been zeroed, so the next read finds no signature and loads
                                    // empty settings. Features then come from the new license, and
                                    // the in-memory settings are reset to match.
                                    GetFeaturesFromLicense(license, dsLicense);
                                    license.ResetDongleSettings();
                                }
                            }

                            // Logout is needed only on the logged-in branch.
                            hasp.Logout();
                        }
                    }
                }
            }

            // delete the temp file
            if (File.Exists(tempDongleSettingsDirectory))
            {
                // Cleanup runs on every path, including failures and deferred installs. A delete
                // that still fails is swallowed so it cannot change the install result.
                FlushGC();
                try
                {
                    File.Delete(tempDongleSettingsDirectory);
                }
                catch
                {
                }
            }

            TinyLog.Singleton.LogDebug("Exiting InstallDongleLicense()");
            return result;
        }

        /// <summary>
        /// Leaves the key without a usable license and with both settings files zeroed. It returns
        /// true only when the license write and both zeroize steps succeed, and each failure is
        /// logged. Any type other than Master logs in with the Distribution feature ID.
        /// </summary>
        public static bool EraseDongleContents(ILicense license)
        {
            bool result = false;
            Hasp hasp = LoginToDongle(license.Id,
                                      license.LicenseType == LicenseType.Master
                                          ? MasterFeatureId
                                          : DistributionFeatureId);
            if (!hasp.IsLoggedIn())
            {
                TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
            }
            else
            {
                // An empty string still goes through gzip, padding and encryption. Afterwards
                // ReadDongleLicense yields an empty string for this key, and ReadLicenseInfo skips
                // validation and settings.
                if (WriteDongleLicense(string.Empty, hasp))
                {
                    // Erase all the dynamic settings.
                    result = ZeroizeDynamicDongleSettings(hasp, license);

                    // The dynamic file is cleared first, and the policy file only when that
                    // succeeds; result is the outcome of the last step tried.
                    if (!result)
                    {
                        TinyLog.Singleton.LogError($"Could not erase settings for dongle ID {license.Id}");
                    }
                    else
                    {
                        result = ZeroizeDongleSettings(hasp, license);

                        if (!result)
                        {
                            TinyLog.Singleton.LogError($"Could not erase settings for dongle ID {license.Id}");
                        }
                    }
                }
                else
                {
                    TinyLog.Singleton.LogError($"Could not erase license for dongle ID {license.Id}");
                }
                hasp.Logout();
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified install code for a license is valid
        /// </summary>
        /// <param name="license">The license object</param>
        /// <param name="installCode">The specified install code</param>
        public static bool IsValidInstallCode(ILicense license, string installCode)
        {
            // Checks the code against the license type and ID (the machine name for a PC license)
            // without installing anything.
            return
                DesawareLicenseUtility.IsValidInstallationCode(installCode, license.LicenseType, license.Id);
        }

        /// <summary>
        /// Updates the license.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="installationStatus">The installation status.</param>
        /// <returns></returns>
        public static bool UpdateLicense(ILicense license, out string installationStatus)
        {
            TinyLog.Singleton.LogDebug("Inside UpdateLicense()");
            // An invalid license throws instead of returning false, so callers must check IsValid
            // first; UpdateDongleLicense repeats the same guard.
            if (!license.IsValid)
            {
                throw new InvalidOperationException("Cannot update an invalid license.");
            }

            bool result = false;
            if (license.LicenseType == LicenseType.PC)
            {
                // As with a PC install, the utility needs no temp path or ID for a PC update.
                result = DesawareLicenseUtility.UpdateLicense(license.LicenseType, null, null, out installationStatus);
            }
            else
            {
                result = UpdateDongleLicense(license, out installationStatus);
            }

            TinyLog.Singleton.LogDebug("Exiting UpdateLicense()");
            return result;
        }

        /// <summary>
        /// Updates the license on another PC.
        /// </summary>
        /// <param name="fileName">The source license file.</param>
        /// <param name="updateStatus">The status.</param>
        /// <returns></returns>
        public static bool UpdateLicenseForAnotherPC(string fileName, out string updateStatus)
        {
            return DesawareLicenseUtility.UpdateLicenseForAnotherPC(fileName, out updateStatus);
        }

        /// <summary>
        /// Round-trips the key's license through a temp file: read and decrypt it from the key, let
        /// the Desaware utility update that file, validate the result, write it back to the key,
        /// then reload features and settings. The same temp-file cleanup as the install runs at the
        /// end.
        /// </summary>
        private static bool UpdateDongleLicense(ILicense license, out string installationStatus)
        {
            TinyLog.Singleton.LogDebug("Inside UpdateDongleLicense()");

            if (!license.IsValid)
            {
                throw new InvalidOperationException("Cannot update an invalid license.");
            }

            // Temp directory to save the license data
            string tempDongleSettingsDirectory = Path.Combine(DesawareLicenseUtility.LicenseFilePath
                                                              + Path.GetFileNameWithoutExtension(Path.GetTempFileName()));

            // Read the dongle contents if it is a dongle
            if (license.LicenseType == LicenseType.Master || license.LicenseType == LicenseType.Distribution)
            {
                // For a type other than Master or Distribution nothing is read, and the utility
                // gets a path to which nothing has been written.
                Hasp hasp = LoginToDongle(license.Id,
                                          license.LicenseType == LicenseType.Master ? MasterFeatureId : DistributionFeatureId);
                // After a failed login the code still goes on to the utility call below, whose out
                // argument replaces installationStatus.
                if (!hasp.IsLoggedIn())
                {
                    installationStatus = $"License Update Failed!\r\nUnable to access dongle {license.Id}.";
                    TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                }
                else
                {
                    string dongleLicense = string.Empty;
                    try
                    {
                        // The ReadDongleLicense result is written as-is; it can be an empty string
                        // if the read, decrypt or gzip step failed. Logout runs even if the read
                        // or the file write throws.
                        dongleLicense = ReadDongleLicense(hasp, license);
                        File.WriteAllText(tempDongleSettingsDirectory, dongleLicense);
                    }
                    finally
                    {
                        hasp.Logout();
                    }
                }
            }

            // Pass that temp location to the library
            bool result = DesawareLicenseUtility.UpdateLicense(license.LicenseType, tempDongleSettingsDirectory,
                                                               license.Id,
                                                               out installationStatus);
            // Only a successful utility update goes on to validation and the write back to the
            // key.
            if (result)
            {
                TinyLog.Singleton.LogDebug($"License update successful, is copied to {tempDongleSettingsDirectory}");
                // Validate the license with the new data
                using (var dsLicense = ValidateLicense(license, File.ReadAllText(tempDongleSettingsDirectory)))
                {
                    if (license != null && license.IsValid &&
                        (license.LicenseType == LicenseType.Master || license.LicenseType == LicenseType.Distribution))
                    {
                        Hasp hasp = LoginToDongle(license.Id,
                                                  license.LicenseType == LicenseType.Master
                                                      ? MasterFeatureId
                                                      : DistributionFeatureId);

                        if (!hasp.IsLoggedIn())
                        {
                            result = false;
                            installationStatus = $"License Update Failed!\r\nUnable to access dongle {license.Id}.";
                            TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                        }
                        else
                        {
                            string licenseXml = File.ReadAllText(tempDongleSettingsDirectory);
                            if (!string.IsNullOrEmpty(licenseXml))
                            {
                                if (!WriteDongleLicense(licenseXml, hasp))
                                {
                                    result = false;
                                    installationStatus
                                        = $"License Update Failed!\r\nUnable to save license to dongle {license.Id}.";
                                }
                                else
                                {
                                    // Features are refreshed from the new license before the
                                    // settings are re-read, so the in-memory license matches the
                                    // key when this path completes.
                                    GetFeaturesFromLicense(license, dsLicense);
                                    try
                                    {
                                        // An EndOfStreamException or NotSupportedException from
                                        // the settings parse turns the update into a failure, even
                                        // though the new license is already on the key.
                                        ReadAllDongleSettings(hasp, license);
                                    }
                                    catch (EndOfStreamException eos)
                                    {
                                        result = false;
                                        installationStatus =
                                            $"License Update Failed!\r\nUnable to reload settings from dongle {license.Id}.";
                                        TinyLog.Singleton.LogError(
                                            $"Could not load settings from dongle with ID {license.Id}:{Environment.NewLine}{eos.Message}");
                                    }
                                    catch (NotSupportedException nse)
                                    {
                                        result = false;
                                        installationStatus =
                                            $"License Update Failed!\r\nUnable to reload settings from dongle {license.Id}.";
                                        TinyLog.Singleton.LogError(
                                            $"Could not load settings from dongle with ID {license.Id}:{Environment.NewLine}{nse.Message}");
                                    }
                                }
                            }

                            hasp.Logout();
                        }
                    }
                }
            }

            // delete the temp file
            if (File.Exists(tempDongleSettingsDirectory))
            {
                // Same cleanup as in InstallDongleLicense: run pending finalizers, then delete and
                // ignore any failure.
                FlushGC();
                try
                {
                    File.Delete(tempDongleSettingsDirectory);
                }
                catch
                {
                }
            }

            TinyLog.Singleton.LogDebug("Exiting UpdateDongleLicense()");
            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the licenses (PC, master and distribution)
        /// </summary>
        public IList<ILicense> Licenses
        {
            // Returns the live list, not a copy; the watcher timer adds and removes entries on its
            // own thread.
            get { return licenses; }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Logs into the dongle
        /// </summary>
        /// <param name="licenseId">The ID of the license on the dongle</param>
        /// <param name="featureID">The feature ID on the license</param>
        /// <returns>Returns the logged in Hasp instance</returns>
        private static Hasp LoginToDongle(string licenseId, int featureID)
        {
            // Builds a haspscope for one key ID and logs into the given feature on that key. The
            // Hasp is returned whether or not login succeeded; callers test IsLoggedIn and are
            // responsible for Logout.
            TinyLog.Singleton.LogDebug("Inside LoginToDongle()");

            // Setup the login criteria
            string loginScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope>" +
                           "    <hasp id=\" " + licenseId + "\" /></haspscope>" ?? string.Empty;
            // HaspFeature wraps the numeric feature ID, which in this class is 2013 or 2014.
            Hasp hasp = new Hasp(new HaspFeature(featureID));

            // A non-OK status is only logged here; no exception is thrown and the caller finds out
            // through IsLoggedIn.
            HaspStatus status = hasp.Login(VendorCode, loginScope);
            if (status != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"Could not log into dongle with ID {licenseId} for reason {status}");
            }

            TinyLog.Singleton.LogDebug("Exiting LoginToDongle()");
            return hasp;
        }

        // Log into the dongle, if demo or batteryDead do not get other info
        private static Hasp LoginToDongleAndGetLicenseInfo(License license, int featureID)
        {
            // Setup the login criteria
            string loginScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope>" +
                           "    <hasp id=\" " + license.Id + "\" /></haspscope>" ?? string.Empty;
            // Same login as LoginToDongle, but the status is also turned into License flags before
            // the Hasp is returned for the caller to inspect and log out.
            Hasp hasp = new Hasp(new HaspFeature(featureID));

            HaspStatus status = hasp.Login(VendorCode, loginScope);
            // An expired feature marks the license as an expired demo with a working battery;
            // ReadLicenseInfo then keeps the object but reads nothing from the key.
            if (status == HaspStatus.FeatureExpired)
            {
                license.IsDemo = license.IsDemoExpired = true;
                license.IsDongleBatteryDead = false;
            }
            else if (status == HaspStatus.NoBatteryPower)
            {
                // No battery power sets IsDongleBatteryDead and SupportsCustomExpiration;
                // ReadLicenseInfo then returns the license without reading any dongle file.
                license.IsDongleBatteryDead = true;
                license.SupportsCustomExpiration = true;
            }
            else if (status == HaspStatus.StatusOk)
            {
                // On success, the clock and demo fields are filled while the session is still
                // open.
                GetDemoInfo(hasp, license);
            }
            else
            {
                // Any other status sets no flags; the caller then sees IsLoggedIn false and
                // discards the license.
                TinyLog.Singleton.LogError($"Could not log into dongle with ID {license.Id} for reason {status}");
            }

            return hasp;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Raised from watcherTimer_Elapsed after the license has been added, so handlers already
        /// see it in Licenses.
        /// </summary>
        private void OnDongleAdded(ILicense license)
        {
            if (DongleAdded != null)
            {
                DongleAdded(this, new LicenseEventArgs(license));
            }
        }

        /// <summary>
        /// Raised after the license has been removed from Licenses; the event args carry the
        /// removed object.
        /// </summary>
        private void OnDongleRemoved(ILicense license)
        {
            if (DongleRemoved != null)
            {
                DongleRemoved(this, new LicenseEventArgs(license));
            }
        }

        /// <summary>
        /// Returns information about the specified dongle
        /// </summary>
        /// <param name="dongleId">The dongle's ID: <see cref="License.Id"/></param>
        public static ILicense ReadLicenseInfo(string dongleId, LicenseType type, bool onlyDynamicSettings = false)
        {
            // Public entry that maps a type to its feature ID. For PC or None, featureId stays 0
            // and null is returned without touching any key. onlyDynamicSettings is passed through
            // unchanged.
            int featureId = 0;
            if (type == LicenseType.Master)
            {
                featureId = MasterFeatureId;
            }
            else if (type == LicenseType.Distribution)
            {
                featureId = DistributionFeatureId;
            }

            ILicense result = null;
            if (featureId != 0)
            {
                result = ReadLicenseInfo(dongleId, featureId, onlyDynamicSettings);
            }
            return result;
        }

        private static ILicense ReadLicenseInfo(string dongleId, int featureId, bool onlyDynamicSettings = false)
        {
            License result = null;
            // Unknown feature IDs keep the type None and give null. Past that, a failed login also
            // gives null. An expired demo or dead battery still returns a license object, though
            // without license data.
            LicenseType type = LicenseType.None;
            if (featureId == MasterFeatureId)
            {
                type = LicenseType.Master;
            }
            else if (featureId == DistributionFeatureId)
            {
                type = LicenseType.Distribution;
            }
            if (type != LicenseType.None)
            {
                result = new License();
                result.Id = dongleId;
                result.LicenseType = type;

                // The login also sets IsDemo, IsDemoExpired, IsDongleBatteryDead,
                // SupportsCustomExpiration and the clock fields, which the branches below test in
                // order.
                Hasp hasp = LoginToDongleAndGetLicenseInfo(result, featureId);
                try
                {
                    // Expired demo and dead battery are tested before IsLoggedIn because both come
                    // from a login that did not return StatusOk, yet the object is still returned
                    // to report that condition.
                    if (result.IsDemoExpired)
                    {
                        TinyLog.Singleton.LogDebug($"Demo expired for dongle ID {result.Id}");
                    }
                    else if (result.IsDongleBatteryDead == true)
                    {
                        TinyLog.Singleton.LogDebug($"Battery expired for dongle ID {result.Id}");
                    }
                    else if (!hasp.IsLoggedIn())
                    {
                        TinyLog.Singleton.LogError($"Could not log into dongle ID {result.Id}");

                        // Do not return a license object if there were any
                        // errors logging-in
                        result = null;
                    }
                    else
                    {
                        string dongleLicense = null;
                        try
                        {
                            // A throw while reading marks the key as corrupted but keeps the
                            // license. The empty result then skips validation and settings.
                            dongleLicense = ReadDongleLicense(hasp, result);
                        }
                        catch (Exception exc)
                        {
                            result.IsDongleCorrupted = true;
                            TinyLog.Singleton.LogError(
                                $"Unable to read license file from dongle ID {result.Id} due to exception:{Environment.NewLine}{exc}");
                        }
                        if (!string.IsNullOrEmpty(dongleLicense))
                        {
                            // ValidateLicense sets IsValid and HasDongleLicense. It returns null
                            // for XML that does not parse, which skips both features and settings.
                            using (var dsLicense = ValidateLicense(result, dongleLicense))
                            {
                                // Read the license information
                                if (dsLicense != null)
                                {
                                    // Features are copied only when ValidateLicense marked the
                                    // license valid, but the settings below are read either way.
                                    GetFeaturesFromLicense(result, dsLicense);
                                    bool loadedDongleSettings = false;

                                    // Load the "custom" settings from the dongle
                                    try
                                    {
                                        // With onlyDynamicSettings only file 1 is read; otherwise
                                        // file 1 and then file 2. A false return still counts as
                                        // loaded; only an exception leaves loadedDongleSettings
                                        // false.
                                        if (onlyDynamicSettings)
                                        {
                                            ReadDynamicDongleSettings(hasp, result);
                                        }
                                        else
                                        {
                                            ReadAllDongleSettings(hasp, result);
                                        }
                                        loadedDongleSettings = true;
                                    }
                                    catch (NotSupportedException nse)
                                    {
                                        // A NotSupportedException from the settings parser is
                                        // reported as IsUnsupported rather than as corruption.
                                        result.IsUnsupported = true;
                                        TinyLog.Singleton.LogError(
                                            $"Could not load settings from dongle ID {result.Id} likely because it is newer than what is supported by this version of AAC Admin:{Environment.NewLine}{nse}");
                                    }
                                    catch (Exception exc)
                                    {
                                        result.IsDongleCorrupted = true;
                                        TinyLog.Singleton.LogError(
                                            $"Could not load settings from dongle ID {result.Id}:{Environment.NewLine}{exc}");
                                    }

                                    // When loading threw, the settings are reset and
                                    // ReadDongleSettings(null) applies the same empty state used
                                    // for a policy file without a signature.
                                    if (!loadedDongleSettings)
                                    {
                                        result.ResetDongleSettings();
                                        result.ReadDongleSettings(null);
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Logout runs on every branch, including expired-demo, dead-battery and
                    // failed-login keys.
                    hasp.Logout();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes all the settings from the XML stream directly to the dongle
        /// </summary>
        /// <param name="license">The license object</param>
        /// <returns>True if the dongle settings were updated successfully, false if there was an error</returns>
        public static bool WriteAllDongleSettingsFor(ILicense license)
        {
            bool result = false;

            // Only a license whose XML came from a key (HasDongleLicense, set by ValidateLicense)
            // is written; otherwise the method returns false without logging in. The dynamic file
            // is written first, and the policy file only if that worked.
            if (license.HasDongleLicense)
            {
                // Log into the dongle
                Hasp hasp = LoginToDongle(license.Id,
                                          license.LicenseType == LicenseType.Master
                                              ? MasterFeatureId
                                              : DistributionFeatureId);
                if (!hasp.IsLoggedIn())
                {
                    TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                }
                else
                {
                    // Write all the settings.
                    try
                    {
                        result = WriteDynamicDongleSettings(hasp, license);
                        if (result)
                        {
                            result = WriteDongleSettings(hasp, license);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Exceptions are logged and give false; the finally block still logs out.
                        TinyLog.Singleton.LogError(
                            $"Unable to write all dongle settings.  Exception:{Environment.NewLine}{exc}");
                    }
                    finally
                    {
                        hasp.Logout();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the dynamic settings from the XML stream directly to the dongle
        /// </summary>
        /// <param name="license">The license object</param>
        /// <returns>True if the dongle settings were updated successfully, false if there was an error</returns>
        public static bool WriteDynamicDongleSettingsFor(ILicense license)
        {
            bool result = false;

            // Same guard and login as WriteAllDongleSettingsFor, but only file 1, the dynamic
            // settings, is written.
            if (license.HasDongleLicense)
            {
                // Log into the dongle
                Hasp hasp = LoginToDongle(license.Id,
                                          license.LicenseType == LicenseType.Master
                                              ? MasterFeatureId
                                              : DistributionFeatureId);
                if (!hasp.IsLoggedIn())
                {
                    TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                }
                else
                {
                    // Write all the dynamic settings.
                    try
                    {
                        result = WriteDynamicDongleSettings(hasp, license);
                    }
                    catch (Exception exc)
                    {
                        TinyLog.Singleton.LogError(
                            $"Unable to write dynamic dongle settings.  Exception:{Environment.NewLine}{exc}");
                    }
                    finally
                    {
                        hasp.Logout();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the dongle settings from the XML stream directly to the dongle
        /// </summary>
        /// <param name="license">The license object</param>
        public static bool WriteDongleSettingsFor(ILicense license)
        {
            bool result = false;

            // Same guard and login, writing only the policy file, file 2.
            if (license.HasDongleLicense)
            {
                // Log into the dongle
                Hasp hasp = LoginToDongle(license.Id,
                                          license.LicenseType == LicenseType.Master
                                              ? MasterFeatureId
                                              : DistributionFeatureId);
                if (!hasp.IsLoggedIn())
                {
                    TinyLog.Singleton.LogError($"Could not login to dongle with ID {license.Id}");
                }
                else
                {
                    // Write the dongle settings.
                    try
                    {
                        result = WriteDongleSettings(hasp, license);
                    }
                    catch (Exception exc)
                    {
                        TinyLog.Singleton.LogError(
                            $"Unable to write dongle settings.  Exception:{Environment.NewLine}{exc}");
                    }
                    finally
                    {
                        hasp.Logout();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Determines whether the license is valid.
        /// </summary>
        /// <param name="license">Create a License object from the returned xml (haspXml) </param>
        /// <param name="licenseXml">The license xml</param>
        private static ClientLicense ValidateLicense(ILicense license, string licenseXml)
        {
            // get the license file path from Desaware
            ClientLicense dsLicense = null;

            // Picks the Desaware ClientLicense for the type, passing the key ID for dongle types.
            // For None no ClientLicense exists, so null is returned and the license is left
            // unchanged. The caller owns the returned object and disposes it.
            if (license.LicenseType == LicenseType.Master)
            {
                dsLicense = DesawareLicenseUtility.CreateAacMaster(license.Id);
            }
            else if (license.LicenseType == LicenseType.Distribution)
            {
                dsLicense = DesawareLicenseUtility.CreateAacDistribution(license.Id);
            }
            else if (license.LicenseType == LicenseType.PC)
            {
                dsLicense = DesawareLicenseUtility.CreateAacPC();
            }

            if (dsLicense != null)
            {
                var document = new XmlDocument();
                try
                {
                    // A parse failure throws XmlException before any flag is set, so
                    // HasDongleLicense and IsValid keep their earlier values and null is returned.
                    document.LoadXml(licenseXml);

                    if (license.LicenseType != LicenseType.PC)
                    {
                        // HasDongleLicense means the key held XML that parsed, whether or not it
                        // validates; the Write…DongleSettingsFor methods test this flag.
                        license.HasDongleLicense = true;
                    }

                    // use the ClientLicense class, and get the validation result
                    license.IsValid = DesawareLicenseUtility.IsValidLicense(dsLicense, document);
                }
                catch (XmlException exc)
                {
                    TinyLog.Singleton.LogDebug(exc.Message);

                    dsLicense = null;
                }
            }

            return dsLicense;
        }

        /// <summary>
        /// True only when the PC license verifies as LicenseValid and the utility reports it as
        /// deferred; any other validation status gives false.
        /// </summary>
        public static bool IsDeferredPCLicense()
        {
            bool result = false;

            // We must use the ddl because we need a ValidationStatus that is returned to us.
            using (var dsLicense = DesawareLicenseUtility.CreateAacPC())
            {
                // ServerTimeout bounds the verification with the same 5000 ms used for the blink
                // requests.
                dsLicense.ServerTimeout = VerifyServerTimeout;
                if (dsLicense.VerifyLicense(false) == ValidationStatus.LicenseValid)
                {
                    result = dsLicense.DeferredLicense;
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing for a null or invalid license, which then keeps the feature values it had.
        /// The interop list reader checks for Distribution itself.
        /// </summary>
        private static void GetFeaturesFromLicense(ILicense license, ClientLicense dsLicense)
        {
            if (license != null && license.IsValid)
            {
                // Each flag reader first resets its flag, then sets it only when the metadata
                // value is exactly the string "1"; values such as "true" or " 1" leave it false.
                GetConventionalOnlyFromLicense(license, dsLicense);

                // Only distribution dongles with the secondary flag.
                if (license.HasDongleLicense && license.LicenseType == LicenseType.Distribution)
                {
                    // The secondary flag is read only for Distribution licenses that came from a
                    // key; for any other license it is not even reset.
                    GetSecondaryDistributionFromLicense(license, dsLicense);
                }

                GetInteropWacnSystemIdPairsFromLicense(license, dsLicense);
                GetWacnSystemIdPairsFromLicense(license, dsLicense);
                GetRpmFromLicense(license, dsLicense);
                GetRpm2FromLicense(license, dsLicense);
            }
        }

        private static void GetConventionalOnlyFromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetConventionalOnlyFromLicense()");

            license.IsConventionalOnly = false;
            if (dsLicense.ServerMetaData != null && dsLicense.ServerMetaData.Contains("Conventional Only"))
            {
                var value = dsLicense.ServerMetaData["Conventional Only"].ToString();
                if (!string.IsNullOrEmpty(value) && string.Compare("1", value, StringComparison.Ordinal) == 0)
                {
                    license.IsConventionalOnly = true;
                }
            }

            TinyLog.Singleton.LogDebug("Exiting GetConventionalOnlyFromLicense()");
        }

        /// <summary>
        /// Two metadata layouts: when an RPM entry exists, it alone decides. Without one, RPM is
        /// granted unless an RPM2 entry exists, and with no metadata at all the flag stays false.
        /// For example, only RPM2="0" gives RPM false, while having neither key gives RPM true.
        /// </summary>
        private static void GetRpmFromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetRpmFromLicense()");

            license.IsLicensedForRpm = false;

            if (dsLicense.ServerMetaData != null)
            {
                // New Jalvelin license
                if (dsLicense.ServerMetaData.Contains("RPM"))
                {
                    var value = dsLicense.ServerMetaData["RPM"].ToString();
                    if (!string.IsNullOrEmpty(value) && string.Compare("1", value, StringComparison.Ordinal) == 0)
                    {
                        license.IsLicensedForRpm = true;
                    }
                }
                // Old jalvelin license
                else
                {
                    license.IsLicensedForRpm = !dsLicense.ServerMetaData.Contains("RPM2");
                }
            }

            TinyLog.Singleton.LogDebug("Exiting GetRpmFromLicense()");
        }

        private static void GetRpm2FromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetRpm2FromLicense()");

            // RPM2 needs an explicit "1". The else branch only restates the false already set
            // here.
            license.IsLicensedForRpm2 = false;

            if (dsLicense.ServerMetaData != null)
            {
                if (dsLicense.ServerMetaData.Contains("RPM2"))
                {
                    var value = dsLicense.ServerMetaData["RPM2"].ToString();
                    if (!string.IsNullOrEmpty(value) && string.Compare("1", value, StringComparison.Ordinal) == 0)
                    {
                        license.IsLicensedForRpm2 = true;
                    }
                }
                else
                {
                    license.IsLicensedForRpm2 = false;
                }
            }

            TinyLog.Singleton.LogDebug("Exiting GetRpm2FromLicense()");
        }

        private static void GetSecondaryDistributionFromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetSecondaryDistributionFromLicense()");

            license.IsSecondaryDistribution = false;
            if (dsLicense.ServerMetaData != null && dsLicense.ServerMetaData.Contains("Secondary"))
            {
                var value = dsLicense.ServerMetaData["Secondary"].ToString();
                if (!string.IsNullOrEmpty(value) && string.Compare("1", value, StringComparison.Ordinal) == 0)
                {
                    license.IsSecondaryDistribution = true;
                }
            }

            TinyLog.Singleton.LogDebug("Exiting GetSecondaryDistributionFromLicense()");
        }

        /// <summary>
        /// Only Distribution licenses take an interop list. A non-empty list is sorted and replaces
        /// the current one, with wildcard pairs dropped and a warning logged. An absent or empty
        /// list leaves the existing pairs untouched.
        /// </summary>
        private static void GetInteropWacnSystemIdPairsFromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetInteropWacnSystemIdPairsFromLicense()");
            if (license.LicenseType == LicenseType.Distribution)
            {
                if (dsLicense.ServerMetaData != null && dsLicense.ServerMetaData.Contains("Interop WACNs"))
                {
                    var wacnSystemIdPairs
                        = WacnSystemIdPair.ParseWacnSystemIdPairs(dsLicense.ServerMetaData["Interop WACNs"].ToString());

                    if (wacnSystemIdPairs != null && wacnSystemIdPairs.Count > 0)
                    {
                        // OrderBy(x => x) uses the default comparer of the pair type, so
                        // IWacnSystemIdPair instances must be comparable for a list of two or
                        // more.
                        IOrderedEnumerable<IWacnSystemIdPair> sortedList = wacnSystemIdPairs.OrderBy(x => x);
                        license.InteropWacnSystemIdPairs.Clear();
                        foreach (IWacnSystemIdPair wacnPair in sortedList)
                        {
                            if (wacnPair.IsWildcard)
                            {
                                TinyLog.Singleton.LogWarning(string.Format(CultureInfo.InvariantCulture,
                                                         "Found Wildcard interop WACN / System ID pair on dongle {0}.  Ignoring it...",
                                                         license.Id));
                            }
                            else
                            {
                                license.InteropWacnSystemIdPairs.Add(wacnPair);
                            }
                        }
                    }
                    else
                    {
                        TinyLog.Singleton.LogDebug($"Interop whitelist is empty for dongle with ID {license.Id}");
                    }
                }
            }
            TinyLog.Singleton.LogDebug("Exiting GetInteropWacnSystemIdPairsFromLicense()");
        }

        private static void GetWacnSystemIdPairsFromLicense(ILicense license, ClientLicense dsLicense)
        {
            TinyLog.Singleton.LogDebug("Inside GetWacnSystemIdPairsFromLicense()");
            // Applies to every license type. Wildcard pairs are kept for Master and PC licenses
            // but dropped for Distribution. Only a non-empty list clears and refills
            // WacnSystemIdPairs, and only then is ResetDongleSettings called; otherwise the old
            // pairs stay.
            if (dsLicense.ServerMetaData != null && dsLicense.ServerMetaData.Contains("Available WACNs"))
            {
                var wacnSystemIdPairs
                    = WacnSystemIdPair.ParseWacnSystemIdPairs(dsLicense.ServerMetaData["Available WACNs"].ToString());

                if (wacnSystemIdPairs != null && wacnSystemIdPairs.Count > 0)
                {
                    IOrderedEnumerable<IWacnSystemIdPair> sortedList = wacnSystemIdPairs.OrderBy(x => x);
                    license.WacnSystemIdPairs.Clear();
                    foreach (IWacnSystemIdPair wacnPair in sortedList)
                    {
                        if (wacnPair.IsWildcard && license.LicenseType == LicenseType.Distribution)
                        {
                            TinyLog.Singleton.LogWarning(string.Format(CultureInfo.InvariantCulture,
                                                     "Found Wildcard WACN / System ID pair on Distribution Dongle {0}.  Ignoring it...",
                                                     license.Id));
                        }
                        else
                        {
                            license.WacnSystemIdPairs.Add(wacnPair);
                        }
                    }
                    license.ResetDongleSettings();
                }
                else
                {
                    TinyLog.Singleton.LogDebug($"Whitelist is empty for dongle with ID {license.Id}");
                }
            }
            else
            {
                TinyLog.Singleton.LogDebug($"No whitelist in dongle with ID {license.Id}");
            }
            TinyLog.Singleton.LogDebug("Exiting GetWacnSystemIdPairsFromLicense()");
        }

        /// <summary>
        /// Determines whether the gzip header is present in a byte buffer
        /// </summary>
        private static bool IsGZipHeaderPresent(byte[] data)
        {
            // GZip uses a 10 byte header, but we only look for 4 bytes
            byte[] header = { 0x1f, 0x8b, 8, 0 };

            // The buffer must be strictly longer than the four header bytes, so a buffer of
            // exactly four matching bytes returns false. A null buffer throws.
            var result = data.Length > header.Length;
            if (result)
            {
                for (int i = 0; i < header.Length; i++)
                {
                    if (data[i] != header[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the license from the dongle
        /// </summary>
        /// <param name="dongle">The logged in dongle instance</param>
        /// <param name="license">The license object</param>
        private static string ReadDongleLicense(Hasp dongle, ILicense license)
        {
            // Every failure after the argument checks returns an empty string instead of throwing:
            // no login, size, read, decrypt, no gzip header or decompression. Callers treat that
            // as no license on the key.
            if (dongle == null)
            {
                throw new ArgumentNullException(nameof(dongle));
            }

            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            if (!dongle.IsLoggedIn())
            {
                TinyLog.Singleton.LogError("Not logged into dongle.");
                return string.Empty;
            }

            // Get the license file information
            HaspFile haspFile = dongle.GetFile(HaspFileId.ReadWrite);
            // The read-write file holds the license; its whole size is read and decrypted as one
            // block.
            if (!haspFile.IsLoggedIn())
            {
                TinyLog.Singleton.LogError("Not logged into HaspFile.");
                return string.Empty;
            }

            int size = 0;
            HaspStatus fileStatus = haspFile.FileSize(ref size);

            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"HaspFile FileSize() returned error {fileStatus}.");
                return string.Empty;
            }

            byte[] compressedEncryptedBuffer = new byte[size];
            // The whole file is read, including the zero padding that WriteDongleLicense appended
            // before encrypting.
            fileStatus = haspFile.Read(compressedEncryptedBuffer, 0, size);
            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"File Read() returned error {fileStatus}.");
                return string.Empty;
            }

            // Decrypt
            fileStatus = dongle.Decrypt(compressedEncryptedBuffer);
            // Decrypt works in place, so after this call compressedEncryptedBuffer holds plain
            // bytes despite its name.
            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"Dongle Decrypt() returned error {fileStatus}.");
                return string.Empty;
            }

            // Decompress
            byte[] uncompressedBuffer = null;
            try
            {
                // If the decrypted data does not start with the gzip header, the result is an
                // empty string without an exception.
                if (IsGZipHeaderPresent(compressedEncryptedBuffer))
                {
                    using (MemoryStream compressedMem = new MemoryStream(compressedEncryptedBuffer))
                    using (MemoryStream uncompressedMem = new MemoryStream())
                    {
                        using (GZipStream decompressedStream =
                            new GZipStream(compressedMem, CompressionMode.Decompress))
                        {
                            // write it to the buffer in case there happens to be 2048 bytes
                            // remaining in the decompressed stream
                            int decompressedRead = 0;
                            byte[] decompressedBuffer = new byte[512];
                            // Reads 512-byte chunks until GZipStream returns 0 and collects them
                            // in memory.
                            while ((decompressedRead = decompressedStream.Read(decompressedBuffer, 0,
                                                                               decompressedBuffer.Length)) >
                                   0)
                            {
                                uncompressedMem.Write(decompressedBuffer, 0, decompressedRead);
                            }
                        }

                        uncompressedBuffer = uncompressedMem.ToArray();
                    }
                }
                else
                {
                    TinyLog.Singleton.LogDebug($"No header found on license file for dongle {license.Id}.");
                    return string.Empty;
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogException(exc);
                return string.Empty;
            }

            // Decoded as UTF-8, matching Encoding.UTF8.GetBytes in WriteDongleLicense.
            return Encoding.UTF8.GetString(uncompressedBuffer);
        }

        /// <summary>
        /// Reads the dynamic settings from the data buffer and updates the license object
        /// </summary>
        /// <param name="hasp">The hasp</param>
        /// <param name="license">The license object</param>
        /// <returns>True if the buffer could be read</returns>
        private static bool ReadDynamicDongleSettings(Hasp hasp, ILicense license)
        {
            // Reads file 1: the whole file, decrypted in place and gzip-decompressed. It hands the
            // license an XmlTextReader positioned on the first node. An InvalidFile status is
            // logged; it and any other FileSize error return false.
            bool result = false;
            int size = 0;
            HaspFile haspFile = hasp.GetFile(DYNAMIC_FILE_ID);
            HaspStatus status = haspFile.FileSize(ref size);
            if (status == HaspStatus.StatusOk)
            {
                byte[] data = new byte[size];
                status = haspFile.Read(data, 0, data.Length);
                if (status != HaspStatus.StatusOk)
                {
                    TinyLog.Singleton.LogError($"File Read() returned error {status}.");
                    return false;
                }

                status = hasp.Decrypt(data);
                if (status != HaspStatus.StatusOk)
                {
                    TinyLog.Singleton.LogError($"Dongle Decrypt() returned error {status}.");
                    return false;
                }

                if (IsGZipHeaderPresent(data))
                {
                    using (MemoryStream compressedMem = new MemoryStream(data))
                    using (MemoryStream uncompressedMem = new MemoryStream())
                    {
                        using (GZipStream gZipStream = new GZipStream(compressedMem, CompressionMode.Decompress))
                        {
                            // write it to the buffer in case there happens to be 2048 bytes
                            // remaining in the decompressed stream
                            int readCount = 0;
                            byte[] uncompressedChunk = new byte[512];
                            while ((readCount = gZipStream.Read(uncompressedChunk, 0, uncompressedChunk.Length)) > 0)
                            {
                                uncompressedMem.Write(uncompressedChunk, 0, readCount);
                            }
                        }

                        using (XmlTextReader reader = new XmlTextReader(
                            new StringReader(Encoding.UTF8.GetString(uncompressedMem.ToArray()))))
                        {
                            // The first Read positions on the first node. An empty document, or a
                            // first node without a name, returns false and nothing is loaded.
                            if (reader.Read())
                            {
                                // Make sure something was inside
                                if (!string.IsNullOrEmpty(reader.Name))
                                {
                                    license.ReadDynamicDongleSettings(reader);
                                    result = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No gzip header after decryption: reported as success with the dynamic
                    // settings left as they are. The policy file differs here, since it calls
                    // ReadDongleSettings(null).
                    result = true;
                }
            }
            else if (status == HaspStatus.InvalidFile)
            {
                TinyLog.Singleton.LogError($"Dongle missing File ID {DYNAMIC_FILE_ID}.");
            }

            return result;
        }

        /// <summary>
        /// Reads the dongle properties
        /// </summary>
        /// <param name="hasp">The logged in hasp object</param>
        /// <param name="license">The license object</param>
        private static bool ReadAllDongleSettings(Hasp hasp, ILicense license)
        {
            // Short-circuits, so the policy file is read only when file 1 returned true.
            return ReadDynamicDongleSettings(hasp, license)
                   && ReadDongleSettings(hasp, license);
        }

        /// <summary>
        /// File 2 layout, as WriteDongleSettings writes it: bytes 0-1 hold the encrypted block
        /// length as a BitConverter UInt16, bytes 2-4 a fixed three-byte signature, and the block
        /// starts at offset 5. For example, a 300-byte block occupies bytes 5 to 304 after its
        /// length and signature.
        /// </summary>
        private static bool ReadDongleSettings(Hasp hasp, ILicense license)
        {
            bool result = false;

            int size = 0;

            // 0 - dong setting, 1 - Dynamic, 2 - Master only
            HaspFile haspFile = hasp.GetFile(POLICY_ESK_FILE_ID);
            HaspStatus status = haspFile.FileSize(ref size);
            if (status == HaspStatus.StatusOk)
            {
                // IsBZip2HeaderPresent reads the first five bytes, puts the stored length in bytes
                // and moves FilePos to 5, so the next Read starts at the encrypted block.
                ushort bytes = 0;
                if (IsBZip2HeaderPresent(hasp, haspFile, ref bytes))
                {
                    byte[] data = new byte[bytes];
                    // Only the stored length is read, so any old or zeroed bytes after the block
                    // are ignored.
                    status = haspFile.Read(data, 0, data.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Read() returned error {status}.");
                        return false;
                    }

                    // Unlike file 1, the signature is checked before decryption because it is
                    // written unencrypted, outside the block.
                    status = hasp.Decrypt(data);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Decrypt() returned error {status}.");
                        return false;
                    }

                    // Decompress
                    using (MemoryStream compressedMem = new MemoryStream(data))
                    using (MemoryStream uncompressedMem = new MemoryStream())
                    {
                        using (BZip2InputStream decompressedStream = new BZip2InputStream(compressedMem))
                        {
                            int decompressedRead = 0;
                            byte[] buffer = new byte[4096];
                            // Reads 4096-byte chunks until BZip2InputStream returns 0.
                            do
                            {
                                decompressedRead = decompressedStream.Read(buffer, 0, buffer.Length);
                                if (decompressedRead > 0)
                                {
                                    uncompressedMem.Write(buffer, 0, decompressedRead);
                                }
                            } while (decompressedRead != 0);
                        }

                        using (XmlTextReader reader = new XmlTextReader(
                            new StringReader(Encoding.UTF8.GetString(uncompressedMem.ToArray()))))
                        {
                            if (reader.Read())
                            {
                                // Make sure something was inside
                                if (!string.IsNullOrEmpty(reader.Name))
                                {
                                    license.ReadDongleSettings(reader);
                                    result = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No signature means empty settings via ReadDongleSettings(null), and the call
                    // counts as success. This covers a file zeroed by ZeroizeDongleSettings and
                    // also a failed five-byte header read.
                    result = true;
                    license.ReadDongleSettings(null);
                }
            }
            else if (status == HaspStatus.InvalidFile)
            {
                TinyLog.Singleton.LogError($"Dongle missing File ID {POLICY_ESK_FILE_ID}.");
            }
            return result;
        }

        /// <summary>
        /// Writes the dongle settings from the XML stream directly to the dongle
        /// </summary>
        /// <param name="hasp">The logged in dongle instance</param>
        /// <param name="license">The license object</param>
        private static bool WriteAllDongleSettings(Hasp hasp, ILicense license)
        {
            // Same order as WriteAllDongleSettingsFor, on a Hasp that is already logged in; each
            // writer catches its own exceptions.
            bool result = false;
            result = WriteDynamicDongleSettings(hasp, license);
            if (result)
            {
                result = WriteDongleSettings(hasp, license);
            }

            return result;
        }

        /// <summary>
        /// Serialises the dynamic settings and gzips them at level 9. The result is padded with
        /// zeros up to the current size of file 1, encrypted in place and written from the start of
        /// the file. Any exception is logged and gives false.
        /// </summary>
        private static bool WriteDynamicDongleSettings(Hasp hasp, ILicense license)
        {
            bool result = false;

            try
            {
                int size = 0;

                HaspFile haspFile = hasp.GetFile(DYNAMIC_FILE_ID);
                HaspStatus status = haspFile.FileSize(ref size);

                if (status == HaspStatus.StatusOk)
                {
                    string dongleXml = null;
                    using (StringWriter sw = new StringWriter())
                    using (XmlTextWriter tw = new XmlTextWriter(sw))
                    {
                        license.WriteDynamicDongleSettings(tw);
                        dongleXml = sw.ToString();
                    }

                    byte[] compressed = null;

                    byte[] uncompressedBuffer = Encoding.UTF8.GetBytes(dongleXml);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (GZipOutputStream os = new GZipOutputStream(ms))
                        {
                            os.SetLevel(9);
                            os.Write(uncompressedBuffer, 0, uncompressedBuffer.Length);
                        }

                        compressed = ms.ToArray();
                    }

                    // Error check old Size with new size.
                    try
                    {
                        // Padding lets a shorter stream cover the whole existing file, so no older
                        // bytes remain after the write. For example, a 180-byte stream for a
                        // 512-byte file becomes a 512-byte buffer. A longer stream is written at
                        // its full length.
                        if (compressed.Length < size)
                        {
                            int oldSize = compressed.Length;
                            Array.Resize(ref compressed, size);
                            for (int i = oldSize > 0 ? oldSize - 1 : 0; i < size; i++)
                            {
                                compressed[i] = 0;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        TinyLog.Singleton.LogError("Exception in Compress padding");
                        TinyLog.Singleton.LogException(exc);
                        return false;
                    }

                    // Encrypt changes the buffer contents in place without changing its length;
                    // ReadDynamicDongleSettings decrypts the full file size the same way.
                    status = hasp.Encrypt(compressed);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"Dongle Encrypt() returned error {status}.");
                        return false;
                    }

                    // The file session is checked only after the data is prepared; a lost session
                    // returns false before anything is written.
                    if (!haspFile.IsLoggedIn())
                    {
                        TinyLog.Singleton.LogError("Not logged into HaspFile.");
                        return false;
                    }

                    status = haspFile.Write(compressed, 0, compressed.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    result = true;
                }
                else if (status == HaspStatus.InvalidFile)
                {
                    TinyLog.Singleton.LogError($"Dongle missing File ID {DYNAMIC_FILE_ID}.");
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError($"Unable to write dynamic dongle settings:{Environment.NewLine}{exc}");
            }
            return result;
        }

        /// <summary>
        /// Writes file 2 in the layout ReadDongleSettings expects: a UInt16 length, the three
        /// signature bytes, then the encrypted BZip2 block, moving FilePos by hand between writes.
        /// No padding is added; bytes past the new block keep their old values, but the reader
        /// stops at the stored length.
        /// </summary>
        private static bool WriteDongleSettings(Hasp hasp, ILicense license)
        {
            bool result = false;

            try
            {
                int size = 0;

                // 0 - dong setting, 1 - Dynamic, 2 - Master only
                HaspFile haspFile = hasp.GetFile(POLICY_ESK_FILE_ID);
                HaspStatus status = haspFile.FileSize(ref size);
                if (status == HaspStatus.StatusOk)
                {
                    string dongleXml = null;
                    using (StringWriter sw = new StringWriter())
                    using (XmlTextWriter tw = new XmlTextWriter(sw))
                    {
                        license.WriteDongleSettings(tw);
                        dongleXml = sw.ToString();
                    }

                    byte[] compressed = null;

                    byte[] uncompressedBuffer = Encoding.UTF8.GetBytes(dongleXml);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (BZip2OutputStream os = new BZip2OutputStream(ms))
                        {
                            os.Write(uncompressedBuffer, 0, uncompressedBuffer.Length);
                        }

                        compressed = ms.ToArray();
                    }

                    status = hasp.Encrypt(compressed);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"Dongle Encrypt() returned error {status}.");
                        return false;
                    }

                    if (!haspFile.IsLoggedIn())
                    {
                        TinyLog.Singleton.LogError("Not logged into HaspFile.");
                        return false;
                    }

                    // Convert.ToUInt16 throws OverflowException for a block over 65535 bytes; the
                    // catch below turns that into false before anything is written.
                    status = haspFile.Write(BitConverter.GetBytes(Convert.ToUInt16(compressed.Length)), 0, 2);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    // FilePos is set explicitly: 2 after the length, then advanced by 3 to reach
                    // offset 5.
                    haspFile.FilePos = 2;

                    // The same three bytes that IsBZip2HeaderPresent compares at offsets 2 to 4;
                    // they are not encrypted.
                    byte[] signature = new byte[] { 0x42, 0x5A, 0x68 };
                    status = haspFile.Write(signature, 0, signature.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    // Now at offset 5, where ReadDongleSettings starts reading the encrypted
                    // block.
                    haspFile.FilePos += signature.Length;
                    status = haspFile.Write(compressed, 0, compressed.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    result = true;
                }
                else if (status == HaspStatus.InvalidFile)
                {
                    TinyLog.Singleton.LogError($"Dongle missing File ID {POLICY_ESK_FILE_ID}.");
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError($"Unable to write dongle settings:{Environment.NewLine}{exc}");
            }
            return result;
        }

        /// <summary>
        /// Writes 100 unencrypted zero bytes into file 2, so IsBZip2HeaderPresent finds no
        /// signature and the next read loads empty settings. FileSize serves only as a check that
        /// the file exists, and bytes from offset 100 onward are not touched.
        /// </summary>
        private static bool ZeroizeDongleSettings(Hasp hasp, ILicense license)
        {
            bool result = false;

            try
            {
                int size = 0;

                // 0 - dong setting, 1 - Dynamic, 2 - Master only
                HaspFile haspFile = hasp.GetFile(POLICY_ESK_FILE_ID);
                HaspStatus status = haspFile.FileSize(ref size);
                if (status == HaspStatus.StatusOk)
                {
                    byte[] zeroizeBytes = new byte[100];
                    for (int i = 0; i < zeroizeBytes.Length; i += 1)
                    {
                        zeroizeBytes[i] = 0;
                    }

                    if (!haspFile.IsLoggedIn())
                    {
                        TinyLog.Singleton.LogError("Not logged into HaspFile.");
                        return false;
                    }

                    status = haspFile.Write(zeroizeBytes, 0, zeroizeBytes.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    result = true;
                }
                else if (status == HaspStatus.InvalidFile)
                {
                    TinyLog.Singleton.LogError($"Dongle missing File ID {POLICY_ESK_FILE_ID}.");
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError($"Unable to zeroize dongle settings:{Environment.NewLine}{exc}");
            }
            return result;
        }

        /// <summary>
        /// Writes the same 100 zero bytes into file 1. The reader decrypts them, and unless the
        /// result starts with the gzip header it reports success without loading anything.
        /// </summary>
        private static bool ZeroizeDynamicDongleSettings(Hasp hasp, ILicense license)
        {
            bool result = false;

            try
            {
                int size = 0;

                HaspFile haspFile = hasp.GetFile(DYNAMIC_FILE_ID);
                HaspStatus status = haspFile.FileSize(ref size);

                if (status == HaspStatus.StatusOk)
                {
                    byte[] zeroizeBytes = new byte[100];
                    for (int i = 0; i < zeroizeBytes.Length; i += 1)
                    {
                        zeroizeBytes[i] = 0;
                    }

                    if (!haspFile.IsLoggedIn())
                    {
                        TinyLog.Singleton.LogError("Not logged into HaspFile.");
                        return false;
                    }

                    status = haspFile.Write(zeroizeBytes, 0, zeroizeBytes.Length);
                    if (status != HaspStatus.StatusOk)
                    {
                        TinyLog.Singleton.LogError($"File Write() returned error {status}.");
                        return false;
                    }

                    result = true;
                }
                else if (status == HaspStatus.InvalidFile)
                {
                    TinyLog.Singleton.LogError($"Dongle missing File ID {DYNAMIC_FILE_ID}.");
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError($"Unable to zeroize dynamic dongle settings:{Environment.NewLine}{exc}");
            }
            return result;
        }
        #endregion

        #region Dongle Scanner

        /// <summary>
        /// Handles the callback when the poll-timer pops
        /// </summary>
        private void watcherTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each scan fetches the attached IDs, drops list entries whose ID is gone, then reads
            // and adds IDs not yet in the list. For example, list {PC, A} with attached {PC:0,
            // B:2014} removes A and raises DongleRemoved, then reads B as a Distribution license
            // and raises DongleAdded.
            try
            {
                IDictionary<string, int> allDongles = GetAllDongleIds();
                // The IDs are copied into a new list first because both loops below change the
                // licenses list.
                IList<string> existingLicenseIDs = licenses.Select(x => x.Id).ToList();
                foreach (var removedLicenseId in existingLicenseIDs.Except(allDongles.Keys))
                {
                    // Only the first entry with that ID is removed, and that object is what the
                    // event carries.
                    var license = licenses.FirstOrDefault(x => x.Id == removedLicenseId);
                    if (license != null)
                    {
                        licenses.Remove(license);
                        OnDongleRemoved(license);
                    }
                }

                foreach (string newlyConnectedId in allDongles.Keys.Except(existingLicenseIDs))
                {
                    // The feature ID from the scan picks the license type. A null result, such as
                    // a failed login, is not added, so the ID still counts as new and is read
                    // again on the next tick.
                    var license = ReadLicenseInfo(newlyConnectedId, allDongles[newlyConnectedId]);
                    if (license != null)
                    {
                        licenses.Add(license);
                        OnDongleAdded(license);
                    }
                }
            }
            finally
            {
                // Restarted in finally so an exception during the scan does not stop polling; the
                // next tick comes 2000 ms after this scan ends.
                watcherTimer.Start();
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Stores license XML in the key's read-write file: UTF-8, gzip at level 9, zero padding up
        /// to the file's size, in-place encryption, then one write at the file start. Only null
        /// arguments throw; every other failure is logged and returns false. An empty string is
        /// allowed, and EraseDongleContents uses it to blank the license.
        /// </summary>
        private static bool WriteDongleLicense(string licenseXml, Hasp dongle)
        {
            if (licenseXml == null)
            {
                throw new ArgumentNullException(nameof(licenseXml));
            }

            if (dongle == null)
            {
                throw new ArgumentNullException(nameof(dongle));
            }

            if (!dongle.IsLoggedIn())
            {
                TinyLog.Singleton.LogError("Not logged into dongle.");
                return false;
            }

            byte[] compressedBuffer = null;
            byte[] uncompressedBuffer = null;

            // Compress
            try
            {
                uncompressedBuffer = Encoding.UTF8.GetBytes(licenseXml);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (GZipOutputStream os = new GZipOutputStream(ms))
                    {
                        os.SetLevel(9);
                        os.Write(uncompressedBuffer, 0, uncompressedBuffer.Length);
                    }

                    compressedBuffer = ms.ToArray();
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogException(exc);
                return false;
            }

            // Get the license file information
            int size = 0;
            // The file size is fetched after compression; it sets only the padding target, and a
            // longer buffer is never cut to fit.
            HaspFile haspFile = dongle.GetFile(HaspFileId.ReadWrite);
            HaspStatus fileStatus = haspFile.FileSize(ref size);
            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"HaspFile FileSize() returned error {fileStatus}.");
                return false;
            }

            try
            {
                // Padding makes the write cover the whole old license. For example, 900 compressed
                // bytes for a 2048-byte file become a 2048-byte buffer, and ReadDongleLicense
                // later decrypts all 2048 bytes.
                if (compressedBuffer.Length < size)
                {
                    int oldSize = compressedBuffer.Length;
                    Array.Resize(ref compressedBuffer, size);
                    for (int i = oldSize > 0 ? oldSize - 1 : 0; i < size; i++)
                    {
                        compressedBuffer[i] = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError("Exception in Compress padding");
                TinyLog.Singleton.LogException(exc);
                return false;
            }

            // Encrypt
            fileStatus = dongle.Encrypt(compressedBuffer);
            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"Dongle Encrypt() returned error {fileStatus}.");
                return false;
            }

            // The file session is checked after encryption and before the only write, so a lost
            // session leaves the key unchanged.
            if (!haspFile.IsLoggedIn())
            {
                TinyLog.Singleton.LogError("Not logged into HaspFile.");
                return false;
            }

            fileStatus = haspFile.Write(compressedBuffer, 0, compressedBuffer.Length);
            if (fileStatus != HaspStatus.StatusOk)
            {
                TinyLog.Singleton.LogError($"File Write() returned error {fileStatus}.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads five bytes from the current position and compares bytes 2 to 4 with the signature.
        /// On a match, bytes receives the UInt16 that BitConverter decodes from bytes 0-1, and
        /// FilePos moves to 5. On a mismatch or read error, bytes stays 0 and FilePos is not set
        /// here.
        /// </summary>
        private static bool IsBZip2HeaderPresent(Hasp hasp, HaspFile haspFile, ref ushort bytes)
        {
            bool result = false;
            bytes = 0;

            byte[] data = new byte[5];
            HaspStatus status = haspFile.Read(data, 0, data.Length);
            if (status == HaspStatus.StatusOk)
            {
                if (data[2] == 0x42 && data[3] == 0x5A && data[4] == 0x68)
                {
                    result = true;
                    bytes = BitConverter.ToUInt16(data, 0);
                    haspFile.FilePos = data.Length;
                }
            }
            else
            {
                TinyLog.Singleton.LogError($"File Read() returned error {status}.");
            }
            return result;
        }

        /// <summary>
        /// Writes a two-byte length prefix and then the buffer, returning the first non-OK status.
        /// It writes no signature and does not move FilePos between the two writes.
        /// </summary>
        private static HaspStatus WriteBZip2Data(HaspFile haspFile, byte[] compressedEncryptedBuffer)
        {
            HaspStatus result = haspFile.Write(BitConverter.GetBytes((ushort)compressedEncryptedBuffer.Length), 0, 2);
            if (result == HaspStatus.StatusOk)
            {
                result = haspFile.Write(compressedEncryptedBuffer, 0, compressedEncryptedBuffer.Length);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Opens a PC ClientLicense only to learn where its license file lives; the object is
        /// disposed once the path is returned.
        /// </summary>
        public static string GetPCLicenseFilePath()
        {
            using (var dsLicense = DesawareLicenseUtility.CreateAacPC())
            {
                return dsLicense.LicenseFilePath;
            }
        }

        /// <summary>
        /// Refreshes the PC License following a license update
        /// </summary>
        public void RefreshPCLicense()
        {
           // Needs Initialize to have set pcLicense. It re-checks the PC license and, if valid,
           // sets IsValid and reloads features into the object already in Licenses; an invalid
           // result leaves the existing flags and features as they are.
           using (var dsLicense = DesawareLicenseUtility.CreateAacPC())
            {
                if (DesawareLicenseUtility.IsValidLicense(dsLicense))
                {
                    // tell the license object that the document is valid
                    pcLicense.IsValid = true;

                    // get the features from the license file
                    GetFeaturesFromLicense(pcLicense, dsLicense);
                }
            }
        }

        /// <summary>
        /// Pass-through to the Desaware utility; the licenses held by this object are not updated
        /// by the import.
        /// </summary>
        public static void ImportLicense(string fileName)
        {
            DesawareLicenseUtility.ImportLicense(fileName);
        }

        /// <summary>
        /// Loads the PC license file as XML and returns the inner XML of the first GUID element at
        /// any depth. A missing element gives an empty string, and any load or parse error is
        /// logged and also gives an empty string.
        /// </summary>
        public string GetProgrammingIdForPCLicense()
        {
            string result = string.Empty;

            string licenseFile = GetPCLicenseFilePath();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(licenseFile);
                var node = xmlDoc.SelectSingleNode("descendant::GUID");
                if (node != null)
                {
                    result = node.InnerXml;
                }
            }
            catch (Exception exc)
            {
                TinyLog.Singleton.LogError($"Could not get Programming Id for PC license {exc.Message}");
            }
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // disposed is set before the work, so a repeated call returns at once. Only the
            // disposing path stops, disposes and clears the timer.
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (watcherTimer != null)
                    {
                        watcherTimer.Stop();
                        watcherTimer.Dispose();
                        watcherTimer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the resources used by this instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // The finalizer is suppressed because Dispose(true) has already done all the cleanup
            // this class performs.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
