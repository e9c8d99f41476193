/*
 * Static helper hub shared by the rest of the program. It sorts Radios values into XL, XG,
 * portable, mobile and firmware families, opens file dialogs whose starting folder comes from
 * static default-path settings, and reads and writes the packaged file formats. Settings such as
 * the default folders, TrackDirectory and RadioID live in private static fields behind public
 * properties, so whatever one caller sets is seen by every later dialog or check. The file helpers
 * pair up: WriteGZipFile and ReadGZipFile are inverses, and ExportRadioReadyVACFile writes the
 * SHA-1-prefixed VAC file that GenerateAPZPackageForRadio must find before it builds a tar.gz
 * package. ExtractXMLFromXMZFile checks the same 20-byte hash layout before decompressing. The
 * remaining members generate unique names, convert numbers and enum descriptions, search the WPF
 * visual and logical trees, and marshal collection changes onto the UI dispatcher.
 */
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using VoiceAnnunciationUtilities;

namespace RPM2_Utilities
{
    /// <summary>
    /// Every member except AddNewSetsFunVerification is static, so the fields and properties below
    /// hold one process-wide copy of each setting, read and written by all callers without any
    /// locking.
    /// </summary>
    public class CommonFunctionalities
    {
        public static readonly int MaxUPCount = 10;
        public static readonly int MinimumVolumeUp = 18;
        public static readonly int MinimumVolumeDown = 0;
        /// <summary>
        /// Public mutable statics that any caller may change at any time; nothing here resets them,
        /// so they keep whatever value was last assigned.
        /// </summary>
        public static int UseMimicRadio;
        public static bool IsRadio02ExportInitiated = false;
        public static Radios VirtualRadioType;
        public static bool IsRadio02Export = false;
        /// <summary>
        /// IsUserProfileSupported parses this build string with RPM2Version.GetVersion and compares
        /// against it; when the radio's own build string does not parse, it falls back to comparing
        /// against UPFirmwareFirstVersionDate.
        /// </summary>
        public const string UPFirmwareFirstVersion = "R04A03";
        public const double RPM2_R7MajorVersion = 7d;
        public static readonly int MaxVACCount = 5;
        public static readonly int MaxPersCount = 10;
        public static readonly int MaxUPCountWithCovertNone = 12;
        public static readonly int MaxUPCountWithCovert = 11;
        public static readonly int MaxIdenSetChannelCount = 16;
        public static readonly int MaxPersUPNameLength = 16;
        public static readonly int MaxPriorityValue = 24;
        public static readonly string Covert = "Covert";
        public static readonly string None = "None";
        public static readonly int NumberOfOverrideParams = 12;
        public static readonly int MaxSiteListChannelCount = 512;
        public static readonly int DefaultVisualColor = 255;
        public static readonly int MaxSystemCount = 512;
        public static readonly int MaxICALLCount = 15;
        public static readonly string PRSExtenstion = ".prs";
        public static readonly string FrequencyDecimalNotation = ".00000";
        public static readonly int MaxPortMacConfigurationCount = 512;
        public static readonly DateTime UPFirmwareFirstVersionDate = new DateTime(2016, 12, 16);
        public static readonly string VAExpandedDirBeforeWrite = "VAConfigFiles";
        public static readonly string VATemporaryDir = "VATemp";
        /// <summary>
        /// Each entry is a one-character string because the validators test currChar.ToString()
        /// against these arrays; ASCII letters and digits are accepted separately, so only
        /// punctuation and space belong in these lists.
        /// </summary>
        public static string[] AllowedSplChars = new string[] { "@", "*", "(", ")", "_", "+", "\\", "/", "<", ">", ".", "-", "=", " ", "&" };
        public static string[] AllowedSplCharsForGlobalSets = new string[] { "@", "(", ")", "_", "+", ".", "-", "=", " " };
        public static string[] AllowedSplCharsForImport = new string[] { "@", "*", "(", ")", "_", "+", "\\", "/", "<", ">", ".", "-", "=", " " };
        /// <summary>
        /// ValidateSpecialCharactersForPassword uses this narrower set in place of AllowedSplChars.
        /// </summary>
        public static string[] AllowedSplCharsForMaintaincePassword = new string[] { "#", "*" };
        public static readonly string FeatureFileName = "featureset.fss";
        public static readonly string ExtractFeatureFileName = "feature_file.fss";
        public static readonly int NameLength = 8;
        public static readonly int LongNameLength = 16;
        /// <summary>
        /// These timeouts are in milliseconds: 38 * 60 * 1000 = 2,280,000 ms, and 11.5 minutes
        /// becomes 690,000 ms after the int cast on the port LPK value.
        /// </summary>
        public static readonly int MaxTimeLimitForLoadcode = 38 * 60 * 1000;
        public static readonly int MaxTimeLimitForLoadcodeXLP = 10 * 60 * 1000;
        public static readonly int MaxTimeLimitForLoadPortLPKCode = (int)(11.5 * 60 * 1000);
        public static readonly int MaxTimeLimitForLoadMobLPKCode = 15 * 60 * 1000;
        public static readonly int MaxUserAliasCount = 5000;
        public static readonly string Alias_List_Default_Name = "UASL";
        /// <summary>
        /// GetChannelGuardMaxValue returns MaxCG_XL for any XL radio ID and MaxCG_XG for every
        /// other ID.
        /// </summary>
        public static readonly double MaxCG_XG = 250.3;
        public static readonly double MaxCG_XL = 254.1;
        public static readonly int UNIT_ID_MIN = 1;
        public static readonly int UNIT_ID_MAX = 16777211;
        public static readonly bool PersTimeLoggingEnable = false;
        public static readonly int CH100_PartNumber = 12099;
        /// <summary>
        /// The pattern expands to "(12099)-\d{4}\s", so it matches the part number, a dash, exactly
        /// four digits and one whitespace character, for example "12099-0001 ".
        /// </summary>
        public static readonly string CH100_RegexPattern = @"(" + CH100_PartNumber + @")-\d{4}\s";
        public static readonly string SingleBandVHF = "VHF";
        public static readonly string SingleBandUHF = "UHF";
        public static readonly string SingleBand900 = "900";
        public static readonly int Button_MIN = 11;
        public static readonly int Button_MAX = 17;
        public static string CurrentPersFilePath = string.Empty;
        public static readonly string I_CALL_ALARM_1 = "I-Call Alarm 1";
        public static readonly string I_CALL_ALARM_2 = "I-Call Alarm 2";
        public static readonly string I_CALL_ALARM_3 = "I-Call Alarm 3";
        public static readonly string AUXILIARY_1 = "Auxiliary 1";
        public static readonly string AUXILIARY_2 = "Auxiliary 2";
        public static readonly string AUXILIARY_3 = "Auxiliary 3";
        public static readonly string EMERGENCY_1 = "Emergency 1";
        public static readonly string EMERGENCY_2 = "Emergency 2";
        public static readonly string EMERGENCY_3 = "Emergency 3";
        public static readonly string EXTERNAL_MUTE = "External Mute";
        public static readonly string ENCRYPTION_ENABLED = "Encryption Enabled";
        public static readonly string ENCRYPTION_RECEIVED = "Encryption Received";
        public static readonly string EXTERNAL_TX_INDICATOR = "External Tx Indicator";
        public static readonly string LOW = "Low";
        public static readonly string HIGH = "High";
        public static readonly string DISABLED = "Disabled";
        public static readonly string CUSTOM = "Custom";
        public static readonly string NUMBER_0 = "0";
        public static readonly string NUMBER_1 = "1";
        public static readonly string NUMBER_2 = "2";
        public static readonly string NUMBER_3 = "3";
        public static readonly string NUMBER_4 = "4";
        public static readonly string SECOND_PULSE_8 = "8 sec. pulse";
        public static readonly string SECOND_PULSE_1 = "One 1 sec. pulse";
        public static readonly string SECOND_PULSE_35 = "Three .5 sec. pulses";
        public static readonly string ECiT_1 = "Emergency Check-In Timer1";
        public static readonly string ECiT_2 = "Emergency Check-In Timer2";
        public static readonly string ECiT_3 = "Emergency Check-In Timer3";
        public static readonly string OVERRIDE_HEADER_ESN = "ESN";
        public static readonly string OVERRIDE_HEADER_BEON_UNITID = "BeOnHomeUnitID";
        public static readonly string OVERRIDE_HEADER_CONV_MDCID = "ConvMDCID(Hex)";
        public static readonly string OVERRIDE_HEADER_EDACS_LID = "EdacsLID";
        public static readonly string OVERRIDE_HEADER_EDACS_IPLID = "EdacsIpLID";
        public static readonly string OVERRIDE_HEADER_P25_MDCID = "P25ConvMDCID(Hex)";
        public static readonly string OVERRIDE_HEADER_P25_UNITID = "P25ConvUnitID";
        public static readonly string OVERRIDE_HEADER_TRUNK_UNITID = "P25TrunkUnitID";
        public static readonly string OVERRIDE_HEADER_RSI = "MiscIndvRSI";
        public static readonly string OVERRIDE_HEADER_ADDRESS = "MiscRadioIpAddr";
        public static readonly string OVERRIDE_HEADER_GSTAR_OPTION = "GStarOption(Value: STD or EXT)";
        public static readonly string OVERRIDE_HEADER_GSTARID = "GStarID";
        public static readonly string NOTAPPLICABLE = "not applicable";
        public static readonly string ECP_XGP = "ecp/xgp";
        public static readonly string DES_MODULE = "des load module";
        public static readonly string AES_MODULE = "aes load module";
        public static readonly string CHANKNOB_GROUP_STR = "GROUP";
        public static readonly string CHANKNOB_SYS_STR = "SYSTEM";
        /// <summary>
        /// CheckIsValidBMPForSplashScreen sets this flag. It is true only when the image had the
        /// required size for its radio type but failed the header byte checks, which lets callers
        /// tell that case apart from an unreadable file or wrong dimensions.
        /// </summary>
        public static bool IsPixelIss = false;

        /// <summary>
        /// Backing fields for the static properties further down. Their setters do no validation,
        /// and the values persist until the next assignment.
        /// </summary>
        private static string loadcodeFilePath;
        private static string defaultPersonlaityPath;
        private static string defaultUserProfilePath;
        private static string defaultVACPath;
        private static string defaultSplashScreenDir;
        private static bool isFirmwareVersionRead;
        private static bool isP25GrpSetChanged = false;
        /// <summary>
        /// When true, every dialog helper skips creating default folders and leaves
        /// InitialDirectory unset.
        /// </summary>
        private static bool trackDirectory;
        private static bool calculatePersonalitySize;
        private static bool uniqueFrequency = false;
        private static string defaultGlobalSetDir;
        private static string defaultExportDir;
        private static string radioFirmwareDir;
        /// <summary>
        /// CanOverrideFrequencyValidation returns true only when this holds exactly "SKR".
        /// </summary>
        private static string meeralFrequency;
        private static bool useNPSPAC;
        private static bool isRangeNew;
        private static bool isRangeOld;
        private static bool showDeleteConfirmation;
        private static bool enableSC5Files;
        private static int radioID;
        private static bool isSystemRefered;
        private static bool isFromErrorPanel;
        private static Radios defaultRadio;
        /// <summary>
        /// The DefaultBandsplit getter returns only the first three characters of this value, so it
        /// must be set to a string of at least three characters before being read.
        /// </summary>
        private static string defaultbandsplit;
        private static bool updateRequired;


        /// <summary>
        /// The int ID is cast to Radios and checked through IsXLType, which covers XL portable, XL
        /// mobile and XL CH values; every other ID, including undefined ones, gets the XG limit.
        /// </summary>
        public static double GetChannelGuardMaxValue(int RadioID)
        {
           if (IsXLType(RadioID))
                return MaxCG_XL;
           else
                return MaxCG_XG;
        }

        /// <summary>
        /// Returns false for a path that does not exist. Any() stops at the first entry, so a large
        /// directory is not fully enumerated.
        /// </summary>
        public static bool GetPathHasFileOrFilders(string strPath)
        {
            bool retVal = false;
            if (System.IO.Directory.Exists(strPath))
            {
                retVal = System.IO.Directory.EnumerateFileSystemEntries(strPath).Any();
            }
            return retVal;
        }

        /// <summary>
        /// Builds the user's profile folder plus AppData\Local\Temp, checks through
        /// FileAccessRights that directories and files can be created there, and returns that path
        /// with an RPMTemp subfolder and a trailing separator. An empty string means the location
        /// failed the access checks.
        /// </summary>
        public static string GetAccessiblePath()
        {
            string sessionTempPath = string.Empty;

            FileAccessRights fileAccess = null;
            // The path is assembled by hand from the user profile folder, so it does not follow
            // any TEMP environment override; GetTempFolderPath is the method that uses
            // Path.GetTempPath.
            string path = Path.DirectorySeparatorChar
                                + "AppData" + Path.DirectorySeparatorChar
                                + "Local" + Path.DirectorySeparatorChar
                                + "Temp";
                sessionTempPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            sessionTempPath += path;

            if (!string.IsNullOrEmpty(sessionTempPath) && !string.IsNullOrWhiteSpace(sessionTempPath))
            {
                fileAccess = new FileAccessRights(sessionTempPath);
            }
            // All four conditions must pass before RPMTemp is created, so a FileAccessRights error
            // or a missing create right sends the method to the empty-string return.
            if (fileAccess != null && !fileAccess.HasError && fileAccess.canCreateDirectories() && fileAccess.canCreateFiles())
            {
                //RPMTemp folder will be created in the path after confirming that its accessible
                sessionTempPath = getValidPath(sessionTempPath, "RPMTemp");
                return sessionTempPath;
            }
            // Callers such as GenerateAPZPackageForRadio concatenate this result with a file name,
            // so the empty return still produces a string and the failure surfaces later as a path
            // error.
            return string.Empty;
        }

        private static string getValidPath(string strPath, string strFolderToCreate)
        {
            //Ensure the path ends with “\”                                    
            if (strPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                //Add Session Temp Folder as a sub folder
                strPath = strPath + strFolderToCreate + Path.DirectorySeparatorChar;
            }
            else
            {
                //Add Session Temp Folder as a sub folder
                strPath = strPath + Path.DirectorySeparatorChar + strFolderToCreate + Path.DirectorySeparatorChar;
            }

            if (!string.IsNullOrEmpty(strPath) && !string.IsNullOrWhiteSpace(strPath))
            {
                try
                {
                    if (!System.IO.Directory.Exists(strPath))
                    {
                        System.IO.Directory.CreateDirectory(strPath);
                    }
                }
                catch
                {
                    // Failure to create the folder is reported in a message box but not rethrown;
                    // the method still returns the composed path, so later radio operations are
                    // the ones that fail.
                    MessageBox.Show("Error When Creating RPM Temp Directory \nRadio interaction operation may fail", "RPM Error Message", MessageBoxButton.OK);
                }
            }

            return strPath;
        }

        /// <summary>
        /// Accepts a splash screen bitmap only if it decodes, has the size required by the XL radio
        /// family named in radioType, and has specific values at fixed offsets in its first 65
        /// bytes. Any non-XL type is rejected.
        /// </summary>
        public static bool CheckIsValidBMPForSplashScreen(string strPath, string radioType)
        {
            byte[] rgb = new byte[65];
            FileStream fs = null;
            System.Drawing.Bitmap image = null;
            // Reset on every call so the flag reflects only this file's result.
            IsPixelIss = false;
            try
            {
                // Constructing the Bitmap throws for a missing or undecodable file; the catch
                // below turns that into false with IsPixelIss still false.
                image = new System.Drawing.Bitmap(strPath);
                fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                // The raw header is read through a separate stream because the byte checks below
                // look at the file bytes themselves, not at the decoded image.
                fs.Read(rgb, 0, rgb.Length);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }


            // XL portable images must be 320x200 and XL mobile images 220x480. The radioType
            // string is matched against the translated labels from GetXLTypeFromEnum, so it must
            // be one of those labels.
            if ((IsXLPortable(radioType) && (image.Width != 320 || image.Height != 200))
                || (IsXLMobile(radioType) && (image.Width != 220 || image.Height != 480))
                || (!IsXLType(radioType)))
            {
                return false;
            }
            else if (BitConverter.ToInt32(rgb, 2) > 128000 && rgb[28] == 16 && rgb[30] == 3 && rgb[55] == 248
                                                                       && rgb[58] == 224 && rgb[59] == 7 && rgb[62] == 31)
            {
                image.Dispose();
                return true;
            }
            image.Dispose();
            // Reaching this line means the size was right but the header bytes were not, which is
            // the one case IsPixelIss reports.
            IsPixelIss = true;
            return false;
        }
        /// <summary>
        /// The "N" format gives 32 lowercase hexadecimal digits with no hyphens or braces.
        /// </summary>
        public static string GenerateUniqueID()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Called as a set grid starts adding or duplicating sets of the given type; it records
        /// that entry in the trace log.
        /// </summary>
        public void AddNewSetsFunVerification(RPMDataType dataType)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Sets, "CommonFunctionalities", "AddNewSetsFunVerification()", dataType);
        }

        /// <summary>
        /// Decides user profile support from the firmware build string when RPM2Version reports it
        /// valid, using RPM2Version's &gt;= comparison against UPFirmwareFirstVersion. Otherwise it
        /// decides from the firmware date.
        /// </summary>
        public static bool IsUserProfileSupported(DateTime firmwareDate, string firmwareBuild)
        {
            RPM2Version requiredFirmware = RPM2Version.GetVersion(UPFirmwareFirstVersion);
            RPM2Version currentFirmware = RPM2Version.GetVersion(firmwareBuild);
            if (currentFirmware.IsValid)
            {
                return (currentFirmware >= requiredFirmware);
            }
            else
            {
                // CompareTo returns a negative number when the constant date is earlier, so the
                // fallback is true only when firmwareDate is strictly later than
                // UPFirmwareFirstVersionDate; the same day returns false.
                return UPFirmwareFirstVersionDate.CompareTo(firmwareDate) < 0;
            }
        }

        /// <summary>
        /// Converts a decimal string to uppercase hexadecimal padded to at least two digits. For
        /// example, "255" gives "FF" and "10" gives "0A". Null, "0", negatives and any non-numeric
        /// text all give "00".
        /// </summary>
        public static string ConvertStringToHex(string value)
        {
            string retVal = "00";
            if (value == null || value == "0")
                return retVal;
            try
            {
                ulong number = 0;
                if (ulong.TryParse(value, out number))
                {
                    // The "X2" format pads to a minimum of two digits and never truncates, so 4096
                    // gives "1000".
                    return number.ToString("X2", CultureInfo.CurrentUICulture);
                }
                if (value.Length > 0)
                {
                    return retVal;
                }
            }
            catch { return retVal; }
            return retVal;
        }
        /// <summary>
        /// Inverse of ConvertStringToHex. For example, "FF" and "ff" both give "255". Null, "00"
        /// and text that is not a hexadecimal ulong all give "0", and a "0x" prefix is rejected by
        /// HexNumber parsing.
        /// </summary>
        public static string ConvertHexToString(string value)
        {
            string retVal = "0";
            if (value == null || value == "00")
                return retVal;
            try
            {
                ulong number = 0;
                if (ulong.TryParse(value, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out number))
                {
                    return number.ToString(CultureInfo.CurrentUICulture);
                }
                if (value.Length > 0)
                {
                    return retVal;
                }
            }
            catch { return retVal; }
            return retVal;
        }

        /// <summary>
        /// Scales a 0–100 percentage onto 0..max. For example, pcnt 50 with max 255 gives 0.5001 *
        /// 255 = 127.5255, and RoundPositiveNumber turns that into 128.
        /// </summary>
        public static int ConvertPercentToValue(int pcnt, int max)
        {

            double percent = (double)pcnt / 100;
            // The 0.0001 nudge pushes exact .5 results above the halfway point, because
            // RoundPositiveNumber rounds an exact half down.
            percent += .0001;
            percent = percent * max;
            // The nudge can lift 100% slightly above max (100% of 255 gives 255.0255), so the
            // value is clamped back to max.
            if (percent > max)
                percent = max;

            return RoundPositiveNumber(percent);
        }

        /// <summary>
        /// Reverse scaling without the nudge. For example, 128 of 255 gives 50.196, which rounds to
        /// 50. A negative val gives 0 through RoundPositiveNumber.
        /// </summary>
        public static int ConvertValueToPercent(int val, int max)
        {
            double value = val;

            return RoundPositiveNumber((value / max) * 100);
        }

        /// <summary>
        /// Rounds to the nearest int, with exact halves going down (2.5 gives 2, 2.6 gives 3) and
        /// any negative input giving 0.
        /// </summary>
        public static int RoundPositiveNumber(double value)
        {
            if (value < 0)
                return 0;

            int val = (int)value;
            double flr = Math.Floor(value);
            double cel = Math.Ceiling(value);
            // For a whole number, floor and ceiling are equal and both differences are 0, so val
            // stays as the truncated value.
            if (value - flr > cel - value)
                val++;

            return val;
        }
        public static string LoadCodeFilePath
        {
            get
            {
                return loadcodeFilePath;
            }
            set
            {
                loadcodeFilePath = value;
            }
        }

        /// <summary>
        /// Uses the system temp path, unlike GetAccessiblePath, which builds its own folder under
        /// the user profile and adds RPMTemp.
        /// </summary>
        public static string GetTempFolderPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Returns defaultName followed by the lowest free number among existing names of the form
        /// defaultName+digits, zero-padded to decimalcount digits. For example, names Set1, Set2
        /// and Set4 with "Set" and decimalcount 3 give "Set003".
        /// </summary>
        public static string GetUniqueName(List<string> inputString, string defaultName, int decimalcount, int startrange = 1, int maxrange = 0)
        {
            try
            {
                List<int> index = new List<int>();
                if (inputString != null && !string.IsNullOrEmpty(defaultName))
                {
                    foreach (var s in inputString)
                    {
                        // Contains is used, but the numeric suffix is then cut at
                        // defaultName.Length from the start of s. A name that holds defaultName
                        // later in the string, such as "MySet1" for "Set", therefore yields a
                        // non-numeric remainder ("et1") and is ignored.
                        if (s.Contains(defaultName))
                        {
                            string prefix = s.Substring(defaultName.Length, s.Length - defaultName.Length);

                            // Only suffixes of one to four digits count. For example, "Set12345"
                            // is ignored, and an empty suffix (the bare defaultName) adds nothing
                            // to the index list.
                            if (!string.IsNullOrEmpty(prefix) && Regex.IsMatch(prefix, "^[0-9]*$") && prefix.Length < 5)
                            {
                                int val = maxrange + 1;
                                if (int.TryParse(prefix, out val))
                                {
                                    index.Add(val);
                                }
                            }
                        }
                    }
                }
                string append = "";
                int tempIndex = 1;
                if (index.Count > 0)
                {
                    List<int> temp = new List<int>();
                    int s = 1;
                    // If some name already ends in 0, numbering is considered to start at 0, so
                    // both the gap check and the count below include 0.
                    if (index.Contains(0))
                        s = 0;
                    // maxrange caps how far the expected sequence runs. With maxrange 0, the
                    // highest existing number is the limit.
                    int MaxIndex = index.Max() ;
                    if (maxrange != 0 && MaxIndex > maxrange)
                        MaxIndex = maxrange;
                    for (int i = s; i <= MaxIndex; i++)
                    {
                        temp.Add(i);
                    }
                    index.Sort();
                    temp.Sort();
                    // Compares the sorted distinct numbers with the full run s..MaxIndex. For
                    // example, [1,2,4] against [1,2,3,4] differs, so there is a gap to fill.
                    if (!index.Distinct().SequenceEqual(temp))
                    {
                        // Takes the first number from startrange onward that is not in use. For
                        // [1,2,4] with startrange 1, Range(1,4) is 1..4, minus the existing
                        // numbers, leaves 3.
                        tempIndex = Enumerable.Range(startrange, MaxIndex).Except(index).ToList()[0];
                    }
                    else
                    {
                        // With no gaps, the next number is one past the run. For example, [1,2,3]
                        // gives 3 + 1 = 4, and [0,1] gives 2 + 0 = 2.
                        tempIndex = index.Distinct().Count() + s;
                    }
                }
                else
                    tempIndex = startrange;

                // Prepends zeros until the number has decimalcount digits. For example, 3 with
                // decimalcount 3 loops twice and gives "003", while decimalcount 0 adds nothing.
                if (tempIndex.ToString().Length <= decimalcount)
                {
                    for (int i = 0; i <= decimalcount - tempIndex.ToString().Length - 1; i++)
                    {
                        append += 0;
                    }
                }

                append += tempIndex;
                return defaultName + append;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starting folder for CCH and PRSX save dialogs and for OpenDlgFileName when ext is
        /// "*.CCH".
        /// </summary>
        public static string DefaultPersonalityPath
        {
            get
            {
                return defaultPersonlaityPath;
            }
            set
            {
                defaultPersonlaityPath = value;
            }
        }

        /// <summary>
        /// Starting folder used by UPCSaveDlg for .upc user profile files.
        /// </summary>
        public static string DefaultUserProfilePath
        {
            get
            {
                return defaultUserProfilePath;
            }
            set
            {
                defaultUserProfilePath = value;
            }
        }

        /// <summary>
        /// Starting folder for VASaveDlg, both OpenDlg overloads, OpenDlgFileNames and the non-CCH
        /// case of OpenDlgFileName; those helpers read the backing field directly.
        /// </summary>
        public static string DefaultVACPath
        {
            get
            {
                return defaultVACPath;
            }
            set
            {
                defaultVACPath = value;
            }
        }

        public static string DefaultSplashScreenDir
        {
            get
            {
                return defaultSplashScreenDir;
            }
            set
            {
                defaultSplashScreenDir = value;
            }
        }

        public static bool IsFirmwareVersionRead
        {
            get
            {
                return isFirmwareVersionRead;
            }
            set
            {
                isFirmwareVersionRead = value;
            }
        }

        public static bool IsP25GrpSetChanged
        {
            get
            {
                return isP25GrpSetChanged;
            }
            set
            {
                isP25GrpSetChanged = value;
            }
        }

        /// <summary>
        /// Setting this to true makes every dialog helper here leave InitialDirectory unset and
        /// skip folder creation.
        /// </summary>
        public static bool TrackDirectory
        {
            get
            {
                return trackDirectory;
            }
            set
            {
                trackDirectory = value;
            }
        }

        public static bool CalculatePersonalitySize
        {
            get
            {
                return calculatePersonalitySize;
            }
            set
            {
                calculatePersonalitySize = value;
            }
        }

        public static bool UniqueFrequency
        {
            get
            {
                return uniqueFrequency;
            }
            set
            {
                uniqueFrequency = value;
            }
        }

        public static string DefaultGlobalSetDir
        {
            get
            {
                return defaultGlobalSetDir;
            }
            set
            {
                defaultGlobalSetDir = value;
            }
        }

        /// <summary>
        /// Used as the CSV save and open folder, and as the output folder for
        /// ExportRadioReadyVACFile and GenerateAPZPackageForRadio, which create it if it is
        /// missing.
        /// </summary>
        public static string DefaultExportDir
        {
            get
            {
                return defaultExportDir;
            }
            set
            {
                defaultExportDir = value;
            }
        }

        /// <summary>
        /// OpenDlg starts in this folder when isDefault is false and the folder exists.
        /// </summary>
        public static string RadioFirmwareDir
        {
            get
            {
                return radioFirmwareDir;
            }
            set
            {
                radioFirmwareDir = value;
            }
        }

        public static string MeeralFrequency
        {
            get
            {
                return meeralFrequency;
            }
            set
            {
                meeralFrequency = value;
            }
        }

        public static bool UseNPSPAC
        {
            get
            {
                return useNPSPAC;
            }
            set
            {
                useNPSPAC = value;
            }
        }

        public static bool IsRangeNew
        {
            get
            {
                return isRangeNew;
            }
            set
            {
                isRangeNew = value;
            }
        }

        public static bool IsRangeOld
        {
            get
            {
                return isRangeOld;
            }
            set
            {
                isRangeOld = value;
            }
        }

        public static bool ShowDeleteConfirmation
        {
            get
            {
                return showDeleteConfirmation;
            }
            set
            {
                showDeleteConfirmation = value;
            }
        }

        public static bool EnableSC5Files
        {
            get
            {
                return enableSC5Files;
            }
            set
            {
                enableSC5Files = value;
            }
        }

        /// <summary>
        /// Shows a VAC save dialog and returns the chosen path, or "" on cancel. With isDefault, it
        /// starts in defaultVACPath and creates that folder if missing.
        /// </summary>
        public static string VASaveDlg(string filename, bool isDefault, string savepath)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.DefaultExt = ".VAC";
            dlg.Filter = "Audio Config File |*.VAC";
            dlg.Title = "Save File As";
            dlg.CheckPathExists = true;
            // Later assignments win: the default VAC folder is set first, then the folder of
            // savepath replaces it when savepath is not empty.
            if (!TrackDirectory)
            {
                if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == false)
                {
                    Directory.CreateDirectory(defaultVACPath);
                    dlg.InitialDirectory = defaultVACPath;
                }
                if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == true)
                {
                    dlg.InitialDirectory = defaultVACPath;
                }
                if (savepath != "")
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(savepath);
                }
            }

            dlg.FileName = filename;
            // ShowDialog returns null or false on cancel, and both lead to the empty string.
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                return dlg.FileName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Open dialog whose starting folder depends on the flags. isDefault uses defaultVACPath
        /// and creates it if needed; a non-default call uses RadioFirmwareDir, or DefaultExportDir
        /// when the filter is exactly the CSV filter string.
        /// </summary>
        public static string OpenDlg(bool isDefault, string filterPath)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = filterPath;
            if (!TrackDirectory)
            {
                if (isDefault && defaultVACPath != string.Empty && !Directory.Exists(defaultVACPath))
                {
                    Directory.CreateDirectory(defaultVACPath);
                    dlg.InitialDirectory = defaultVACPath;
                }
                if (isDefault && defaultVACPath != string.Empty && Directory.Exists(defaultVACPath))
                {
                    dlg.InitialDirectory = defaultVACPath;
                }

                if (!isDefault && RadioFirmwareDir != string.Empty && Directory.Exists(RadioFirmwareDir))
                {
                    dlg.InitialDirectory = RadioFirmwareDir;
                }

                // The filter must match this literal exactly for the export folder to be chosen.
                // Because it comes after the RadioFirmwareDir branch, it overrides that choice for
                // CSV opens.
                if (filterPath == "CSV files (*.CSV)|*.csv" && !isDefault && DefaultExportDir != string.Empty && Directory.Exists(DefaultExportDir))
                {
                    dlg.InitialDirectory = DefaultExportDir;
                }
            }
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                return dlg.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same as OpenDlgCommon with defaultVACPath as the starting folder.
        /// </summary>
        public static string OpenDlg(bool isDefault, string filterPath, string ext)
        {
            return OpenDlgCommon(isDefault, filterPath, ext, defaultVACPath);
        }

        /// <summary>
        /// Unlike the other dialogs, this sets InitialDirectory to filePath even when isDefault is
        /// false. The folder is created only when isDefault is true and it does not exist yet.
        /// </summary>
        public static string OpenDlgCommon(bool isDefault, string filterPath, string ext, string filePath)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = filterPath;
            dlg.DefaultExt = ext;
            if (!TrackDirectory)
            {
                if (isDefault && !string.IsNullOrEmpty(filePath) && !Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                dlg.InitialDirectory = filePath;
            }
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                return dlg.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Multi-select open dialog. The result holds at most one entry, mapping the array of full
        /// paths to the array of bare file names, and is empty on cancel.
        /// </summary>
        public static Dictionary<string[], string[]> OpenDlgFileNames(bool isDefault, string filterPath, string ext)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = filterPath;
            dlg.DefaultExt = ext;
            dlg.Multiselect = true;

            if (!TrackDirectory)
            {
                if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == false)
                {
                    Directory.CreateDirectory(defaultVACPath);
                    dlg.InitialDirectory = defaultVACPath;
                }
                if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == true)
                {
                    dlg.InitialDirectory = defaultVACPath;
                }
            }
            Dictionary<string[], string[]> dict = new Dictionary<string[], string[]>();
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                // The key is an array, so dictionary lookup uses reference equality; callers have
                // to enumerate the dictionary rather than look up by a new array.
                dict.Add(dlg.FileNames, dlg.SafeFileNames);
            }
            return dict;
        }
        /// <summary>
        /// Single-select open dialog returning a dictionary from full path to bare file name, empty
        /// on cancel. The starting folder is the personality folder for "*.CCH" and the VAC folder
        /// otherwise.
        /// </summary>
        public static Dictionary<string, string> OpenDlgFileName(bool isDefault, string filterPath, string ext)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = filterPath;
            dlg.DefaultExt = ext;
            if (!TrackDirectory)
            {
                // The comparison is against "*.CCH" after ToUpper, so ext must include the
                // wildcard, such as "*.cch"; ".cch" alone takes the VAC branch.
                if (ext.ToUpper() != "*.CCH")
                {
                    if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == false)
                    {
                        Directory.CreateDirectory(defaultVACPath);
                        dlg.InitialDirectory = defaultVACPath;
                    }
                    if (isDefault && defaultVACPath != "" && Directory.Exists(defaultVACPath) == true)
                    {
                        dlg.InitialDirectory = defaultVACPath;
                    }
                }
                else
                {
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == false)
                    {
                        Directory.CreateDirectory(defaultPersonlaityPath);
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == true)
                    {
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                }
            }
            Dictionary<string, string> dict = new Dictionary<string, string>();
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                dict.Add(dlg.FileName, dlg.SafeFileName);
            }
            return dict;
        }
        /// <summary>
        /// Returns the indexes of the array elements that contain value, using case-sensitive
        /// ordinal Contains. For example, ["ab","cd","abc"] with "ab" gives [0,2]. It returns null,
        /// not an empty list, when nothing matches.
        /// </summary>
        public static List<int> GetIndexListFromStringArrayForValue(string[] inputArray, string value)
        {
            List<int> inputIndex = null;
            if (inputArray.ToList().Any(s => s.Contains(value)))
            {
                inputIndex = inputArray.Select((s, i) => new { i, s }).
                    Where(t => t.s.Contains(value)).Select(t => t.i).ToList();

            }
            return inputIndex;
        }

        /// <summary>
        /// List version of GetIndexListFromStringArrayForValue with the same rules, including null
        /// when nothing matches.
        /// </summary>
        public static List<int> GetIdxListFromStrListForVal(List<string> inputList, string value)
        {
            List<int> inputIdx = null;
            if (inputList.Any(s => s.Contains(value)))
            {
                inputIdx = inputList.Select((s, i) => new { i, s }).
                    Where(t => t.s.Contains(value)).Select(t => t.i).ToList();

            }
            return inputIdx;
        }
        /// <summary>
        /// Shows a WinForms folder browser starting at C:\ and returns the chosen folder, or an
        /// empty string when the dialog is not confirmed.
        /// </summary>
        public static string OpenFolder()
        {
            System.Windows.Forms.FolderBrowserDialog dlg1 = new System.Windows.Forms.FolderBrowserDialog();
            dlg1.SelectedPath = "C:\\";
            System.Windows.Forms.DialogResult result
                = dlg1.ShowDialog();

            string selectedPath = string.Empty;

            // DialogResult.OK converts to the text "OK", so this is the same as comparing with
            // DialogResult.OK.
            if (result.ToString() == "OK")
            {
                // Open document
                selectedPath = dlg1.SelectedPath;
            }
            return selectedPath;
        }

        /// <summary>
        /// Save dialog configured by type. "CSV" is matched case-sensitively, while CCH, PRSX and
        /// UPC are case-insensitive; any other type leaves the dialog with no filter or default
        /// extension.
        /// </summary>
        public static string SaveDlg(string filename, bool isDefault, string savepath, string type)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            dlg.FileName = filename;
            if (type == "CSV")
            {
                dlg.DefaultExt = ".csv";
                dlg.Filter = @"CSV File|*.csv";
                if (!TrackDirectory)
                {
                    if (isDefault && defaultExportDir != "" && Directory.Exists(defaultExportDir) == false)
                    {
                        Directory.CreateDirectory(defaultExportDir);
                        dlg.InitialDirectory = defaultExportDir;
                    }
                    if (isDefault && defaultExportDir != "" && Directory.Exists(defaultExportDir) == true)
                    {
                        dlg.InitialDirectory = defaultExportDir;
                    }
                    if (savepath != "")
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName(savepath);
                    }
                }
            }
            else if (type.ToUpper() == "CCH")
            {
                dlg.DefaultExt = ".cch";
                dlg.Filter = @"CCH File|*.cch";

                if (!TrackDirectory)
                {
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == false)
                    {
                        Directory.CreateDirectory(defaultPersonlaityPath);
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == true)
                    {
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                    // As in VASaveDlg, a non-empty savepath replaces the default folder with the
                    // folder of the earlier file.
                    if (savepath != "")
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName(savepath);
                    }
                }
            }
            else if (type.ToUpper() == "PRSX")
            {
                dlg.DefaultExt = ".prsx";
                dlg.Filter = @"Personality File|*.prsx";

                if (!TrackDirectory)
                {
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == false)
                    {
                        Directory.CreateDirectory(defaultPersonlaityPath);
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                    if (isDefault && defaultPersonlaityPath != "" && Directory.Exists(defaultPersonlaityPath) == true)
                    {
                        dlg.InitialDirectory = defaultPersonlaityPath;
                    }
                }
            }
            else if (type.ToUpper() == "UPC")
            {
                UPCSaveDlg(isDefault, dlg);
            }

            // FileName is assigned again after the branches, so the caller's file name is what the
            // dialog shows.
            dlg.FileName = filename;
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                return dlg.FileName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Configures the caller's dialog in place for .upc files. It does not show the dialog;
        /// SaveDlg does that afterwards.
        /// </summary>
        private static void UPCSaveDlg(bool isDefault, SaveFileDialog dlg)
        {
            dlg.DefaultExt = ".upc";
            dlg.Filter = @"User Profile File|*.upc";

            if (!TrackDirectory)
            {
                if (isDefault && !string.IsNullOrEmpty(defaultUserProfilePath) && !Directory.Exists(defaultUserProfilePath))
                {
                    Directory.CreateDirectory(defaultUserProfilePath);
                    dlg.InitialDirectory = defaultUserProfilePath;
                }
                if (isDefault && !string.IsNullOrEmpty(defaultUserProfilePath) && Directory.Exists(defaultUserProfilePath))
                {
                    dlg.InitialDirectory = defaultUserProfilePath;
                }
            }
        }

        /// <summary>
        /// Converts the string to bytes through BinaryStringConvertions.StringToBinary, then writes
        /// it with the byte overload.
        /// </summary>
        public static void WriteGZipFile(string inputXMLString, string filePath)
        {
            BinaryStringConvertions binaryConverter = new BinaryStringConvertions();
            CommonFunctionalities.WriteGZipFile(binaryConverter.StringToBinary(inputXMLString), filePath);
        }

        /// <summary>
        /// Gzip-compresses the bytes, passes the stream through GZipUtility.RemoveGZipHeader,
        /// Base64-encodes the result and writes it as UTF-16 text. ReadGZipFile reverses these
        /// steps, so the two must stay in step.
        /// </summary>
        public static void WriteGZipFile(byte[] fileContents, string filePath)
        {
            GZipUtility GZ = new GZipUtility();
            MemoryStream writeStream = GZ.CompressBytesToGzip(fileContents);
            string xmlData = Convert.ToBase64String(GZ.RemoveGZipHeader(writeStream).ToArray());
            File.WriteAllText(filePath, xmlData, Encoding.Unicode);
        }

        /// <summary>
        /// Reads the UTF-16 Base64 text written by WriteGZipFile, decodes it, decompresses it with
        /// GZipUtility and decodes the resulting bytes as UTF-16. Content written through the byte
        /// overload must therefore be UTF-16 encoded to read back correctly.
        /// </summary>
        public static string ReadGZipFile(string filePath)
        {

            string retString = "";

            using (MemoryStream memXmlStream = new MemoryStream(Convert.FromBase64String(File.ReadAllText(filePath))))
            {
                GZipUtility GZ = new GZipUtility();
                using (Stream xmlStream = new MemoryStream(GZ.DecompressBytesToBytesOfGzip(memXmlStream)))
                {
                    using (StreamReader xmlReader = new StreamReader(xmlStream, Encoding.Unicode))
                    {
                        retString = xmlReader.ReadToEnd();
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// These overloads read each object's Name property by reflection and pass the values to
        /// the list-based GetUniqueName. The parameterless form uses no zero padding.
        /// </summary>
        public static string GetUniqueName(ObservableCollection<object> inputObject, string defaultName)
        {
            return GetUniqueName(inputObject, defaultName, 0);
        }

        public static string GetUniqueName(ObservableCollection<object> inputObject, string defaultName, int decimalcount)
        {
            return (GetUniqueName(inputObject, defaultName, "Name", decimalcount, 1, 0));
        }

        public static string GetUniqueName(ObservableCollection<object> inputObject, string defaultName, int decimalcount, int maxRange = 0)
        {
            return (GetUniqueName(inputObject, defaultName, "Name", decimalcount, 1, maxRange));
        }

        public static string GetUniqueFileName(ObservableCollection<object> inputObject, string defaultName, string fieldName, int decimalcount, string ext)
        {
            return GetUniqueFileName(inputObject, defaultName, fieldName, decimalcount, ext, 1);
        }

        /// <summary>
        /// Same numbering as GetUniqueName, but ext is first removed from each property value so
        /// that, for example, "Set2.vac" counts as Set2. An object whose property is missing or
        /// null throws, and the exception is rethrown.
        /// </summary>
        public static string GetUniqueFileName(ObservableCollection<object> inputObject, string defaultName, string fieldName, int decimalcount, string ext, int startrange = 1)
        {
            List<string> list = new List<string>();
            try
            {
                foreach (object s in inputObject)
                {
                    // Replace removes every occurrence of ext in the value, not just a trailing
                    // one.
                    list.Add(s.GetType().GetProperty(fieldName).GetValue(s).ToString().Replace(ext, ""));
                }
                return (GetUniqueName(list, defaultName, decimalcount, startrange, 0));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes DefaultExportDir\&lt;vacFname&gt;.VAC.sha2 as the 20-byte SHA-1 hash of vacData
        /// followed by vacData itself, creating the folder if needed. It returns false and logs on
        /// any failure.
        /// </summary>
        public static bool ExportRadioReadyVACFile(byte[] vacData, string vacFname)
        {
            bool success = true;

            try
            {
                System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                byte[] hashValue = sha1.ComputeHash(vacData);

                List<byte> vacFileFData = new List<byte>();
                vacFileFData.AddRange(hashValue);
                vacFileFData.AddRange(vacData);

                string expPath = DefaultExportDir;
                if (Directory.Exists(expPath) == false)
                {
                    Directory.CreateDirectory(expPath);
                }

                // FileMode.Create overwrites an earlier export of the same name.
                // GenerateAPZPackageForRadio builds the same path, so both must agree on
                // DefaultExportDir and vacFname.
                using (FileStream fs = new FileStream(expPath + "\\" + vacFname + ".VAC.sha2", FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                {
                    byte[] sList = vacFileFData.ToArray();
                    fs.Write(sList, 0, sList.Length);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Error, "Unable to create SHA-2 VAC file for export.", ex.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Packs the exported VAC file and its audio files into
        /// DefaultExportDir\&lt;vacFname&gt;.apz as tar.gz. ExportRadioReadyVACFile must have run
        /// first with the same vacFname, or the method logs and returns false.
        /// </summary>
        public static bool GenerateAPZPackageForRadio(List<string> ilbcFileNames, string vacFname, bool cleanupVAC = true)
        {
            bool success = true;

            try
            {
                string expPath = DefaultExportDir;
                string vacFilePath = expPath + "\\" + vacFname + ".VAC.sha2";
                FileInfo vacFile = new FileInfo(vacFilePath);

                if (vacFile.Exists == true)
                {
                    // The staging folder is RPMTemp\<vacFname> under GetAccessiblePath. It is
                    // emptied of files when it already exists and is not removed afterwards.
                    string tempDir = GetAccessiblePath() + "\\" + vacFname;
                    DirectoryInfo tempDirInfo = new DirectoryInfo(tempDir);
                    if (tempDirInfo.Exists)
                    {
                        foreach (FileInfo file in tempDirInfo.GetFiles())
                        {
                            file.Delete();
                        }
                    }
                    else
                    {
                        tempDirInfo.Create();
                    }

                    // This inserts into the caller's list, so the caller's ilbcFileNames gains the
                    // VAC path at index 0 as a side effect.
                    ilbcFileNames.Insert(0, vacFilePath);
                    List<string> wavFileNames = new List<string>();

                    foreach (var name in ilbcFileNames)
                    {
                        string filePath = name;
                        FileInfo file = new FileInfo(filePath);

                        // A missing audio file is rebuilt from a .wav with the same name. The path
                        // is lowercased before the replacement so ".ILBC" is also matched, and the
                        // encoder returns the path of the file it created.
                        if (file.Exists == false)
                        {
                            string wavName = filePath.ToLower().Replace(".ilbc", ".wav");
                            string ilbcTemp = new ILBCEncodeDecode().Encode(wavName);
                            if (string.IsNullOrEmpty(ilbcTemp))
                            {
                                // ilbc encode failed or the file does not exist
                                Logger.Log(RPMLogType.Error,
                                             "GenerateAPZPackageForRadio()",
                                             "File " + name + " referenced in VAC file not found and could not be created!");
                                success = false;
                                // One failed encode stops the loop, leaves the staged files partly
                                // copied and skips building the archive.
                                break;
                            }

                            // Encoded files are tracked so they can be deleted after packing,
                            // whether or not packing ran.
                            wavFileNames.Add(ilbcTemp);
                            filePath = ilbcTemp;
                            file = new FileInfo(filePath);
                        }
                        file.CopyTo(tempDir + "\\" + file.Name, true);
                    }

                    if (success)
                        CreateTarGZ(expPath + "\\" + vacFname + ".apz", tempDir);

                    foreach (var name in wavFileNames)
                    {
                        FileInfo wavFile = new FileInfo(name);
                        if (wavFile.Exists)
                            wavFile.Delete();
                    }

                    // The VAC file is deleted only after a successful package, and only when
                    // cleanupVAC is true, so a failed run can be retried from the same export.
                    if (success && cleanupVAC)
                    {
                        FileInfo fi = new FileInfo(vacFilePath);
                        if (fi.Exists)
                            fi.Delete();
                    }
                }
                else
                {
                    Logger.Log(RPMLogType.Error,
                                    "GenerateAPZPackageForRadio()",
                                    "Unable to generate APZ file. " + vacFilePath + " does not exist.");
                    success = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Error, "Unable to generate APZ file for export.", ex.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes every file directly inside sourceDirectory into a gzip-compressed tar, replacing
        /// any existing archive. Subfolders are not included.
        /// </summary>
        public static void CreateTarGZ(string tgzFilename, string sourceDirectory)
        {
            FileInfo tgzFileInfo = new FileInfo(tgzFilename);
            if (tgzFileInfo.Exists)
                tgzFileInfo.Delete();

            using (Stream outStream = File.Create(tgzFilename))
            {
                using (Stream gzoStream = new GZipOutputStream(outStream))
                {
                    TarArchive tarArchive = TarArchive.CreateOutputTarArchive(gzoStream);

                    // RootPath uses forward slashes with no trailing slash so that SharpZipLib
                    // strips that prefix and stores entries by bare file name.
                    tarArchive.RootPath = sourceDirectory.Replace('\\', '/');
                    if (tarArchive.RootPath.EndsWith("/"))
                        tarArchive.RootPath = tarArchive.RootPath.Remove(tarArchive.RootPath.Length - 1);

                    AddDirectoryFilesToTar(tarArchive, sourceDirectory, false);

                    tarArchive.Close();
                }
            }
        }

        /// <summary>
        /// Writes each file in sourceDirectory as a tar entry, then descends into subfolders only
        /// when recurse is true.
        /// </summary>
        private static void AddDirectoryFilesToTar(TarArchive tarArchive, string sourceDirectory, bool recurse)
        {
            foreach (string filename in Directory.GetFiles(sourceDirectory))
            {
                TarEntry tarEntry = TarEntry.CreateEntryFromFile(filename);
                tarArchive.WriteEntry(tarEntry, true);
            }

            if (recurse)
            {
                // Recursively add sub-folders
                foreach (string directory in Directory.GetDirectories(sourceDirectory))
                    AddDirectoryFilesToTar(tarArchive, directory, recurse);
            }
        }

        /// <summary>
        /// Reads fieldName by reflection from each object, skips null values, and lets the
        /// list-based GetUniqueName choose the next free number. A type without that property
        /// throws, and the exception is rethrown.
        /// </summary>
        public static string GetUniqueName(ObservableCollection<object> inputObject, string defaultName, string fieldName, int decimalcount, int startrange = 1, int maxrange = 0)
        {
            List<string> list = new List<string>();
            try
            {
                if (inputObject != null)
                {
                    foreach (object s in inputObject)
                    {
                        if (s.GetType().GetProperty(fieldName).GetValue(s) != null)
                        {
                            list.Add(s.GetType().GetProperty(fieldName).GetValue(s).ToString());
                        }
                    }
                }
                return GetUniqueName(list, defaultName, decimalcount, startrange, maxrange);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sorts by a property read through reflection. The values must be mutually comparable, and
        /// every object must have that property.
        /// </summary>
        public static List<object> OrderByAscending(ObservableCollection<object> inputObject, string field)
        {
            return inputObject.OrderBy(o => o.GetType().GetProperty(field).GetValue(o, null))
                .ToList();
        }

        public static List<object> OrderByDescending(ObservableCollection<object> inputObject, string field)
        {
            return inputObject.OrderByDescending(o => o.GetType().GetProperty(field).GetValue(o, null))
                .ToList();
        }

        public static List<object> FilterByType(ObservableCollection<object> inputObject, string field)
        {
            return inputObject.Where(w => w.GetType().GetProperty(field).GetValue(w, null).ToString() == "field")
                            .ToList();
        }

        /// <summary>
        /// Sorts with the default culture-sensitive string comparer and returns a new list, leaving
        /// the input unchanged.
        /// </summary>
        public static List<string> SortObserverCollection(List<string> inputObject)
        {
            return inputObject.OrderBy(i => i).ToList();
        }

        /// <summary>
        /// Splits a comma-separated list, sorts it descending and rebuilds it with "," and no
        /// spaces. The rebuild places the first descending item second, so "A, B, C" gives "B,C,A"
        /// and "A, B" gives "B,A". Null gives an empty string.
        /// </summary>
        public static string ParseAndOrderTheString(string radios)
        {
            string parsedString = "";

            if (radios != null)
            {
                // The split needs a comma followed by at least one whitespace character, so "A,B"
                // stays one item. A quoted run before such a comma is kept as its own captured
                // piece, and empty pieces are dropped.
                string[] parse = Regex.Split(radios, @"(?:,\s+)|(['""].+['""])(?:,\s+)").Where(s2 => !string.IsNullOrEmpty(s2)).ToArray();
                List<string> list = new List<string>();
                foreach (string radio in parse)
                {
                    list.Add(radio);
                }
                list.Sort();
                list.Reverse();

                int count = list.Count();
                int localCount = 0;

                // Every item but the last is prepended with a trailing comma, and the last is
                // appended. A single item is returned as is.
                foreach (string radio in list)
                {
                    if (count > 1)
                    {
                        if (localCount == (count - 1))
                        {
                            parsedString = parsedString + radio;
                        }
                        else
                        {
                            parsedString = radio + "," + parsedString;
                            localCount++;
                        }
                    }
                    else
                    {
                        parsedString = radio;
                    }
                }
            }

            return parsedString;
        }

        /// <summary>
        /// Returns the value's DescriptionAttribute text, or the enum name when there is none.
        /// GetField finds nothing for combined or undefined values, which then throws.
        /// </summary>
        public static string GetDescriptionFromEnumValue(Enum value)
        {
            DescriptionAttribute attribute = value.GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                .SingleOrDefault() as DescriptionAttribute;

            if (attribute != null) return attribute.Description;
            return value.ToString();
        }

        /// <summary>
        /// All XL portable IDs map to one translated "XLPortable" label and the XL mobile and CH
        /// IDs to one "XLMobile" label. Every other value, including ID_XL200M_Radio_OLD and
        /// Radio02, uses its description. The string-based type checks below compare against these
        /// labels.
        /// </summary>
        public static string GetXLTypeFromEnum(Radios value)
        {
            if (value == Radios.ID_XL200_Radio || value == Radios.ID_XL200_Radio_OLD
                || value == Radios.ID_XL200P_NoRFDSP_Radio)
                return Translator.Translate.Translate("XLPortable").ToString();
            if (value == Radios.ID_XL200M_Radio || value == Radios.ID_XLCH200_Radio
                || value == Radios.ID_XL200M_NoRFDSP_Radio || value == Radios.ID_XL200CH_NoRFDSP_Radio)
                return Translator.Translate.Translate("XLMobile").ToString();
            return GetDescriptionFromEnumValue(value);
        }

        /// <summary>
        /// Matches the description text of ID_RADIO02_Radio, because GetXLTypeFromEnum has no label
        /// branch for it.
        /// </summary>
        public static bool IsRadio02(string value)
        {
            if (value == GetXLTypeFromEnum(Radios.ID_RADIO02_Radio))
            {
                return true;
            }
            return false;
        }

        public static bool IsRadio02(int value)
        {
            var radioType = (Radios)value;
            if (IsRadio02(radioType))
            {
                return true;
            }
            return false;
        }
        public static bool IsRadio02(Radios value)
        {
            if (value == Radios.ID_RADIO02_Radio)
            {
                return true;
            }
            return false;
        }

        public static bool IsNoRFDSPType(Radios value)
        {
            if (value == Radios.ID_XL200P_NoRFDSP_Radio || value == Radios.ID_XL200M_NoRFDSP_Radio || value == Radios.ID_XL200CH_NoRFDSP_Radio)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// LPK covers the portable and mobile no-RFDSP IDs; the CH no-RFDSP ID is classed under
        /// IsHPKAndLPKFirmwareType instead.
        /// </summary>
        public static bool IsLPKFirmwareType(Radios value)
        {
            if (value == Radios.ID_XL200P_NoRFDSP_Radio || value == Radios.ID_XL200M_NoRFDSP_Radio)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// HPK covers the standard XL portable, old portable, standard mobile and Radio02 IDs.
        /// </summary>
        public static bool IsHPKFirmwareType(Radios value)
        {
            if (value == Radios.ID_XL200_Radio || value == Radios.ID_XL200_Radio_OLD
                || value == Radios.ID_XL200M_Radio || IsRadio02(value))
                return true;
            return false;
        }

        public static bool IsHPKAndLPKFirmwareType(Radios value)
        {
            if (value == Radios.ID_XLCH200_Radio || value == Radios.ID_XL200CH_NoRFDSP_Radio)
            {
                return true;
            }
            return false;
        }

        public static bool IsXLPortable(int value)
        {
            var radioType = (Radios)value;
            if (IsXLPortable(radioType))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Portable XL includes Radio02, so Radio02 also counts as XL in IsXLType and as portable
        /// in IsPortableType.
        /// </summary>
        public static bool IsXLPortable(Radios value)
        {
            if (value == Radios.ID_XL200_Radio
                || value == Radios.ID_XL200P_NoRFDSP_Radio || value == Radios.ID_XL200_Radio_OLD
                 || IsRadio02(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The three XL IDs all translate to the same portable label, so this matches that label or
        /// the Radio02 description.
        /// </summary>
        public static bool IsXLPortable(string value)
        {
            if (value == GetXLTypeFromEnum(Radios.ID_XL200_Radio)
                || value == GetXLTypeFromEnum(Radios.ID_XL200P_NoRFDSP_Radio) || value == GetXLTypeFromEnum(Radios.ID_XL200_Radio_OLD)
                 || IsRadio02(value))
            {
                return true;
            }
            return false;
        }

        public static bool IsXLMobile(int value)
        {
            var radioType = (Radios)value;
            if (IsXLMobile(radioType))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The enum form includes ID_XL200M_Radio_OLD, which the string form cannot match because
        /// that value has no XL label.
        /// </summary>
        public static bool IsXLMobile(Radios value)
        {
            if (value == Radios.ID_XL200M_Radio || value == Radios.ID_XL200M_NoRFDSP_Radio
                || value == Radios.ID_XL200M_Radio_OLD)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The "XLMobile" label is shared with the CH IDs, so the string form also accepts CH
        /// radios, unlike the enum form.
        /// </summary>
        public static bool IsXLMobile(string value)
        {
            if (value == GetXLTypeFromEnum(Radios.ID_XL200M_Radio))
            {
                return true;
            }
            return false;
        }

        public static bool IsXLMobileCH(int value)
        {
            var radioType = (Radios)value;
            if (IsXLMobileCH(radioType))
            {
                return true;
            }
            return false;
        }
        public static bool IsXLMobileCH(Radios value)
        {
            if (value == Radios.ID_XLCH200_Radio || value == Radios.ID_XL200CH_NoRFDSP_Radio)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Radio02 is excluded here even though IsXLPortable accepts it.
        /// </summary>
        public static bool IsXLTypeWithoutRadio02(string value)
        {
            if ((IsXLPortable(value) || IsXLMobile(value)) && !IsRadio02(value))
                return true;
            return false;
        }
        public static bool IsXLTypeWithoutRadio02(int value)
        {
            var radioType = (Radios)value;
            if (IsXLTypeWithoutRadio02(radioType))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the string overload, this includes the CH IDs explicitly.
        /// </summary>
        public static bool IsXLTypeWithoutRadio02(Radios value)
        {
            if ((IsXLPortable(value) || IsXLMobile(value) || IsXLMobileCH(value)) && !IsRadio02(value))
                return true;
            return false;
        }
        /// <summary>
        /// Through the shared mobile label, this string form also accepts CH labels.
        /// </summary>
        public static bool IsXLType(string value)
        {
            if (IsXLPortable(value) || IsXLMobile(value))
                return true;
            return false;
        }

        public static bool IsXLType(int value)
        {
            var radioType = (Radios)value;
            if (IsXLType(radioType))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// XL means portable (including Radio02), mobile (including old) or CH.
        /// </summary>
        public static bool IsXLType(Radios value)
        {
            if (IsXLPortable(value) || IsXLMobile(value) || IsXLMobileCH(value))
                return true;
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXL200M_VCH_CH(Radios value)
        {
            if (IsXLMobile(value) || IsXLMobileCH(value))
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXL200M_VCH_CH(int value)
        {
            return IsXL200M_VCH_CH((Radios)value);
        }

        public static bool IsUnityMobile(int value)
        {
            return IsUnityMobile((Radios)value);
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsUnityMobile(Radios value)
        {
            // The enum form matches the two XG100M IDs.
            if (value == Radios.ID_XG100M_CH100_Radio || value == Radios.ID_XG100M_CH721_Radio)
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsUnityMobile(string value)
        {
            if (IsXLMobile(value))
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXGMobileType(Radios value)
        {
            if (value == Radios.ID_XG75M_Radio || value == Radios.ID_XG25M_Radio)
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXGMobileType(int value)
        {
            return IsXGMobileType((Radios)value);
        }

        public static bool IsXGMobileOldType(Radios value)
        {
            // These IDs are not part of IsXGType or IsMobileType.
            if (value == Radios.ID_M7300_Radio || value == Radios.ID_M7200_Radio || value == Radios.ID_M7100_Radio
                || value == Radios.ID_M5300_Radio || value == Radios.ID_JAGUAR_725M_TU_Radio || value == Radios.ID_JAGUAR_725M_Radio)
                return true;
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXGPortableType(int value)
        {
            return IsXGPortableType((Radios)value);
        }

        public static bool IsXGPortableType(Radios value)
        {
            if (value == Radios.ID_XG15_SYS_Radio || value == Radios.ID_XG25_SCAN_Radio ||
                value == Radios.ID_XG25_SYS_Radio || value == Radios.ID_XG75_SYS_Radio ||
                value == Radios.ID_XG75_SCAN_Radio || value == Radios.ID_XG75PE_SCAN_Radio ||
                value == Radios.ID_XG75PE_SYS_Radio)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every XG portable ID except XG15.
        /// </summary>
        public static bool IsXGPortableTypeNoXG15(Radios value)
        {
            if (IsXGPortableType(value) && value != Radios.ID_XG15_SYS_Radio)
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsXGPortableTypeNoXG15(int value)
        {
            return IsXGPortableTypeNoXG15((Radios)value);
        }

        /// <summary>
        /// XG includes the two XG100M IDs counted by IsUnityMobile.
        /// </summary>
        public static bool IsXGType(Radios value)
        {
            if (IsXGMobileType(value) || IsXGPortableType(value) || IsUnityMobile(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mobile covers XL mobile, XL CH, XG100M and XG mobile IDs, but not the IDs accepted by
        /// IsXGMobileOldType.
        /// </summary>
        public static bool IsMobileType(Radios value)
        {
            if (IsXLMobile(value) || IsXLMobileCH(value) || IsUnityMobile(value) || IsXGMobileType(value))
            {
                return true;
            }
            return false;
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsMobileType(int value)
        {
            return IsMobileType((Radios)value);
        }

        //Behavior:Just to reduce number of methods as two enums have same functions
        public static bool IsPortableType(int value)
        {
            return IsPortableType((Radios)value);
        }
        /// <summary>
        /// Portable covers XL portable (including Radio02) and XG portable IDs.
        /// </summary>
        public static bool IsPortableType(Radios value)
        {
            if (IsXLPortable(value) || IsXGPortableType(value))
            {
                return true;
            }
            return false;
        }

        public static int RadioID
        {
            get
            {
                return CommonFunctionalities.radioID;
            }
            set
            {
                CommonFunctionalities.radioID = value;
            }
        }

        public static bool IsSystemRefered
        {
            get
            {
                return isSystemRefered;
            }
            set
            {
                isSystemRefered = value;
            }
        }

        public static bool IsFromErrorPanel
        {
            get
            {
                return isFromErrorPanel;
            }
            set
            {
                isFromErrorPanel = value;
            }
        }

        /// <summary>
        /// Returns the enum member whose DescriptionAttribute text equals description exactly, or
        /// default(T) when none does, which is the member with value 0 if the enum has one. Throws
        /// when T is not an enum.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new ArgumentException();
            var field = type.GetFields()
                            .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false), (f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att).Description == description).FirstOrDefault();
            // GetRawConstantValue returns the boxed underlying value, which is unboxed straight to
            // T.
            return field == null ? default(T) : (T)field.Field.GetRawConstantValue();
        }

        /// <summary>
        /// Swaps two items using two Move calls so that each raises a collection change. For
        /// example, [A,B,C,D] swapping 1 and 3: Move(1,3) gives [A,C,D,B], then Move(2,1) gives
        /// [A,D,C,B]. Equal indexes do nothing.
        /// </summary>
        public static void Swap(ObservableCollection<object> collection, int firstIndex, int secondIndex)
        {
            List<int> index = new List<int> { firstIndex, secondIndex };
            if (index[0] == index[1])
                return;
            index.Sort();
            collection.Move(index[0], index[1]);
            collection.Move(index[1] - 1, index[0]);
        }

        /// <summary>
        /// Uppercase hexadecimal with no padding: 255 gives "FF", and a negative value gives its
        /// two's-complement form, such as -1 giving "FFFFFFFF".
        /// </summary>
        public static string ConvertIntegerToHex(int value)
        {
            return value.ToString("X", CultureInfo.CurrentUICulture);
        }

        public static void StatusPlaySound()
        {
            System.Media.SystemSounds.Beep.Play();
        }

        public static void StatusFailSound()
        {
            System.Media.SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// Returns the files in path whose text after the last dot, lowercased, is in extensions,
        /// so extensions must be lowercase and without dots. Results are sorted by that extension,
        /// descending.
        /// </summary>
        public static string[] GetGlobalSetFileNames(string path, string[] extensions)
        {
            return Directory.GetFiles(path, "*.*")
                            .Where(f => extensions.Contains(f.Split('.').Last().ToLower()))
                            .OrderByDescending(f => f.Substring(f.LastIndexOf('.') + 1))
                            .ToArray();
        }

        /// <summary>
        /// Enum.GetNames returns the names ordered by their numeric value.
        /// </summary>
        public static List<string> GetIntelligentLighting()
        {
            return Enum.GetNames(typeof(IntelligentLighting)).ToList();
        }

        public static bool CanOverrideFrequencyValidation()
        {
            return !string.IsNullOrEmpty(MeeralFrequency) && MeeralFrequency == "SKR";
        }

        /// <summary>
        /// Strips the directory and the last extension, so "C:\a\b.c.txt" gives "b.c". Null or
        /// empty gives an empty string.
        /// </summary>
        public static string RemoveExtension(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return string.Empty;
            filePath = Path.GetFileName(filePath);
            return filePath.Contains(".") ? filePath.Substring(0, filePath.LastIndexOf('.')) : filePath;
        }

        /// <summary>
        /// Keeps the directory and removes everything from the last dot in the whole path, so
        /// "C:\a\b.xmz.sha" gives "C:\a\b.xmz".
        /// </summary>
        public static string RemoveExtensionOnly(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return string.Empty;
            return filePath.Contains(".") ? filePath.Substring(0, filePath.LastIndexOf('.')) : filePath;
        }

        /// <summary>
        /// Returns true when at least one Allow rule grants Write to an account the current user
        /// belongs to and no matching rule denies Write. Inherited rules are included.
        /// UnauthorizedAccessException gives false; other exceptions are not caught.
        /// </summary>
        public static bool HasWritePermissionOnDir(string path)
        {
            try
            {
                bool canWrite = false;
                bool explicitlyDenied = false;
                DirectorySecurity ds = Directory.GetAccessControl(path);
                if (ds == null)
                    return false;
                AuthorizationRuleCollection dsAccessRulesCol = ds.GetAccessRules(true, true, typeof(NTAccount));
                if (dsAccessRulesCol == null)
                    return false;
                WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());

                foreach (FileSystemAccessRule fsar in dsAccessRulesCol)
                {
                    NTAccount ntAccount = fsar.IdentityReference as NTAccount;

                    // A rule counts only when it names an NTAccount the user is in and includes
                    // every Write bit; a partial Write mask is skipped.
                    if (ntAccount == null || !wp.IsInRole(ntAccount.Value) || FileSystemRights.Write != (FileSystemRights.Write & fsar.FileSystemRights))
                        continue;
                    if (fsar.AccessControlType == AccessControlType.Allow)
                        canWrite = true;
                    else if (fsar.AccessControlType == AccessControlType.Deny)
                        explicitlyDenied = true;
                }
                // An explicit deny wins over any number of allows.
                return canWrite && !explicitlyDenied;
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(RPMLogType.Error, "Unauthorized access to the path", ex.Message);
                return false;
            }
        }

        public static Radios DefaultRadio
        {
            get
            {
                return defaultRadio;
            }
            set
            {
                defaultRadio = value;
            }
        }

        /// <summary>
        /// The getter returns only the first three characters of the stored value; the setter
        /// stores the full string.
        /// </summary>
        public static string DefaultBandsplit
        {
            get
            {
                return defaultbandsplit.Substring(0, 3);
            }
            set
            {
                defaultbandsplit = value;
            }
        }

        public static bool UIUpdateRequired
        {
            get
            {
                return updateRequired;
            }
            set
            {
                updateRequired = value;
            }
        }

        /// <summary>
        /// Groups enum values by display text into a dictionary from text to the values that share
        /// it. For Radios, the text comes from GetXLTypeFromEnum, so all XL portable IDs end up
        /// under the one translated portable label.
        /// </summary>
        public static Dictionary<string, List<T>> GetEnumListBasedOnDescriptions<T>()
        {
            var type = typeof(T);
            Array enumValues = Enum.GetValues(type);
            Dictionary<string, List<T>> dict = new Dictionary<string, List<T>>(enumValues.Length);

            foreach (T item in enumValues)
            {
                DescriptionAttribute attribute = null;
                string description = string.Empty;
                if (typeof(Radios) == type)
                {
                    description = GetXLTypeFromEnum((Radios)Enum.Parse(typeof(Radios), item.ToString()));
                }
                else
                {
                    attribute = item.GetType()
                                .GetField(item.ToString())
                                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                                .SingleOrDefault() as DescriptionAttribute;
                    description = attribute == null ? item.ToString() : attribute.Description;
                }

                // Values whose text is empty are left out. Members that share a number are parsed
                // back by name, so aliases land under the same value.
                if (!string.IsNullOrEmpty(description))
                {
                    if (!dict.ContainsKey(description))
                    {
                        dict.Add(description, new List<T>());
                    }
                    dict[description].Add((T)Enum.Parse(type, item.ToString()));
                }
            }

            return dict;
        }

        /// <summary>
        /// Lists all values of enum T. It throws ArgumentException for a non-enum type.
        /// </summary>
        public static List<T> EnumToList<T>()
        {
            Type enumType = typeof(T);
            if (enumType.BaseType != typeof(Enum))
            {
                throw new ArgumentException("T must be of type System.Enum");
            }

            Array enumValArray = Enum.GetValues(enumType);
            List<T> enumValList = new List<T>(enumValArray.Length);

            // Unboxing each value to int requires an int-based enum; an enum with another
            // underlying type throws InvalidCastException here.
            foreach (int val in enumValArray)
            {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }

            return enumValList;
        }

        /// <summary>
        /// Walks visual parents upward, starting at the child's parent rather than the child
        /// itself, and returns the nearest one of type T, or null at the root.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            //we've reachd the end of the tree
            if (parentObject == null)
                return null;
            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            return FindParent<T>(parentObject);
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T, checking each child and
        /// then that child's whole subtree before moving to the next sibling. Null input gives
        /// null.
        /// </summary>
        public static T GetChildOfType<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }

            return null;
        }

        /// <summary>
        /// Searches descendants depth-first for the first FrameworkElement whose Name equals name,
        /// then casts it to T.
        /// </summary>
        public static T GetChildOfTypeName<T>(DependencyObject depObj, string name) where T : DependencyObject
        {
            DependencyObject found = null;
            if (depObj == null) return null;
            var count = VisualTreeHelper.GetChildrenCount(depObj);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);
                if (child is FrameworkElement)
                {
                    if ((child as FrameworkElement).Name.Equals(name))
                        found = child;
                    else
                        found = GetChildOfTypeName<T>(child, name);
                }
                else
                {
                    found = GetChildOfTypeName<T>(child, name);
                }
                // The first element with that name ends the search. If it is not a T, the result
                // is null even when a later element would match.
                if (found != null)
                    return found as T;
            }

            return null;
        }

        /// <summary>
        /// Same depth-first search as GetChildOfType but without a null check on _obj.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject _obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(_obj, i);
                if (child != null && child is T)
                    return (T)child;
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Lazy preorder enumeration of every descendant of type T. Each match is yielded before
        /// its own descendants, and nested matches are included.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                        yield return (T)child;

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the screen flagged primary, or null if none is.
        /// </summary>
        public static System.Windows.Forms.Screen GetPrimaryScreen()
        {
            System.Windows.Forms.Screen primaryScreen = null;
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.Primary)
                {
                    primaryScreen = screen;
                    break;
                }
            }
            return primaryScreen;
        }

        /// <summary>
        /// Adds on the UI thread through a synchronous Dispatcher.Invoke. If that throws, including
        /// when Application.Current is null, it adds directly on the calling thread. It returns
        /// false only when both attempts fail.
        /// </summary>
        public static bool AddToListFromOtherThread<T>(ObservableCollection<T> list, T value)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    list.Add(value);
                }));
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    list.Add(value);
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same dispatcher-then-direct fallback as AddToListFromOtherThread. A value not in the
        /// list still returns true.
        /// </summary>
        public static bool RemoveFromListFromOtherThread<T>(ObservableCollection<T> list, T value)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (list.Contains(value))
                    {
                        list.Remove(value);
                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    if (list.Contains(value))
                    {
                        list.Remove(value);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// On the UI thread, finds the first list item equal to value under == and copies value's
        /// AdditionalErrorString onto it. Any failure, including one raised inside the action,
        /// returns false.
        /// </summary>
        public static bool UpdateAdditionalErrorStringUsingThread(ObservableCollection<ErrorPanelFields> list, ErrorPanelFields value)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (ErrorPanelFields currItem in list)
                    {
                        if (currItem == value)
                        {
                            currItem.AdditionalErrorString = value.AdditionalErrorString;
                            break;
                        }
                    }
                }));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// UTF-8 uses one byte per character only for ASCII, so this is true when every character
        /// is below 128. For example, "é" counts 2 bytes for 1 character and fails. Null and empty
        /// pass.
        /// </summary>
        public static bool IsInSupportedLanguage(string value)
        {
            return string.IsNullOrEmpty(value) || Encoding.UTF8.GetByteCount(value) == value.Length;
        }

        /// <summary>
        /// Clears attributes such as read-only first, because File.Delete fails on a read-only
        /// file. A missing file returns true; failures are logged and return false.
        /// </summary>
        public static bool DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    FileAttributes attributes = FileAttributes.Normal;
                    File.SetAttributes(filePath, attributes);
                    File.Delete(filePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                string exceptionString = "Error in Delete File" + "\n" + ex.Message + "\n" + "Inner Exception :" + "\n" + ex.InnerException + "\n" + "Stack Trace : " + "\n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "DeleteFile", exceptionString);
                return false;
            }
        }

        /// <summary>
        /// Resets the folder's and each contained file's attributes to Normal so the recursive
        /// delete is not blocked by read-only files. A missing folder returns true.
        /// </summary>
        public static bool DeleteFolder(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    DirectoryInfo directory = new DirectoryInfo(folderPath)
                    {
                        Attributes = FileAttributes.Normal
                    };

                    foreach (FileSystemInfo file in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
                    {
                        if (File.Exists(file.FullName))
                        {
                            file.Attributes = FileAttributes.Normal;
                        }
                    }
                    directory.Delete(true);
                }
                return true;
            }
            catch (Exception ex)
            {
                string exceptionString = "Error in Delete Folder" + "\n" + ex.Message + "\n" + "Inner Exception :" + "\n" + ex.InnerException + "\n" + "Stack Trace : " + "\n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "DeleteFolder", exceptionString);
                return false;
            }
        }

        /// <summary>
        /// Looks for the help file next to the entry assembly. On failure it falls back to the
        /// current directory with the fixed name "RPM2.chm", regardless of the argument.
        /// </summary>
        public static string HelpFilePath(string HelpFileName = "RPM2.chm")
        {
            try
            {
                return new FileInfo(Assembly.GetEntryAssembly().Location).Directory + "\\" + HelpFileName;
            }
            catch (Exception ex)
            {
                string exceptionString = "Error in Getting Help file path" + "\n" + ex.Message + "\n" + "Inner Exception :" + "\n" + ex.InnerException + "\n" + "Stack Trace : " + "\n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "HelpFilePath", exceptionString);
                return System.Environment.CurrentDirectory + "\\" + "RPM2.chm";
            }
        }

        /// <summary>
        /// True when at least one character is a letter or digit, including non-ASCII ones. Null
        /// and empty give false.
        /// </summary>
        public static bool AtleastOneAlphaNumeric(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            else
                return value.ToCharArray().AsEnumerable().Where(c => char.IsLetterOrDigit(c)).Any();
        }

        /// <summary>
        /// Characters above 127 are not checked at all, so accented or other non-ASCII text passes
        /// here; IsInSupportedLanguage is the check that rejects it. Null passes.
        /// </summary>
        public static bool ValidateSpecialCharacters(string value)
        {
            bool isValid = true;
            if (value != null)
            {
                foreach (char currChar in value)
                {
                    if (currChar <= 127)
                    {
                        if (!(char.IsLetterOrDigit(currChar) || AllowedSplChars.Contains(currChar.ToString())))
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Same rule as ValidateSpecialCharacters, with the password character list.
        /// </summary>
        public static bool ValidateSpecialCharactersForPassword(string value)
        {
            bool isValid = true;
            if (value != null)
            {
                foreach (char currChar in value)
                {
                    if (currChar <= 127)
                    {
                        if (!(char.IsLetterOrDigit(currChar) || AllowedSplCharsForMaintaincePassword.Contains(currChar.ToString())))
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Maps a byte code through fixed tables. Codes in the first set pass through unchanged,
        /// codes in the second set and any unlisted code become 0, and each later pair collapses to
        /// one shared value. For example, 0x26 and 0x25 both give 0x25.
        /// </summary>
        public static byte ConvertRPM1EnumtoRPM2Enum(byte switchvalue)
        {
            if (switchvalue == 0x05 || switchvalue == 0x06 || switchvalue == 0x2F
                           || switchvalue == 0x2E || switchvalue == 0x10 || switchvalue == 0x1B
                           || switchvalue == 0x61 || switchvalue == 0x62 || switchvalue == 0x63
                           || switchvalue == 0x64 || switchvalue == 0x65 || switchvalue == 0xDC
                           || switchvalue == 0xDD || switchvalue == 0xDE || switchvalue == 0xDF
                           || switchvalue == 0xE0 || switchvalue == 0xE1 || switchvalue == 0xE2
                           || switchvalue == 0xE3 || switchvalue == 0xE4 || switchvalue == 0xE5)
            {
                return switchvalue;
            }
            else if (switchvalue == 0x0D || switchvalue == 0x27 || switchvalue == 0x0F ||
                     switchvalue == 0x01 || switchvalue == 0x02 || switchvalue == 0x0A ||
                     switchvalue == 0x0B || switchvalue == 0x04 || switchvalue == 0x3E || switchvalue == 0x08)
                return 0;// 01 Null
            else if (switchvalue == 0x0C || switchvalue == 0xA3)
                return 0xA3;
            else if (switchvalue == 0x26 || switchvalue == 0x25)
                return 0x25;
            else if (switchvalue == 0x0E || switchvalue == 0xB2)
                return 0xB2;
            else if (switchvalue == 0x03 || switchvalue == 0x92)
                return 0x92;
            else if (switchvalue == 0x3D || switchvalue == 0x3C)
                return 0x3C;
            else if (switchvalue == 0x07 || switchvalue == 0xBC)//maintnce
                return 0xBC;
            else
                return 0; //01 null
        }

        /// <summary>
        /// Compares the entry assembly's file name without extension, uppercased, with "RPM2". An
        /// empty location gives false.
        /// </summary>
        public static bool IsRPM2()
        {
            string path = Assembly.GetEntryAssembly().Location;
            return string.IsNullOrEmpty(path) ? false : Path.GetFileNameWithoutExtension(path).ToUpper().Equals("RPM2");
        }

        /// <summary>
        /// Reads an executable path from a fixed HKCU registry value, opens that executable's
        /// configuration, and returns the AudioAndConfigDir user setting. Any failure is logged and
        /// gives an empty string.
        /// </summary>
        public static string GetConfiguredAudioDataDirPath()
        {
            string dataDir = string.Empty;
            try
            {
                string path;
                using (RegistryKey ky = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Jalvelin\\ProMan\\Paths Dialog"))
                {
                    if (ky != null)
                    {
                        path = ky.GetValue("RPM2").ToString();
                        if (!string.IsNullOrEmpty(path))
                        {
                            Configuration cfg = ConfigurationManager.OpenExeConfiguration(path);
                            if (cfg != null)
                            {
                                ClientSettingsSection clientsettingsSection = (ClientSettingsSection)cfg.GetSection("userSettings/RPM2_View.Properties.Settings");
                                SettingElement element = new SettingElement();
                                if (clientsettingsSection != null)
                                {
                                    element = clientsettingsSection.Settings.Get("AudioAndConfigDir");
                                }
                                // Without the settings section, element stays a new SettingElement
                                // with no value, so this line throws and the catch returns the
                                // empty string.
                                dataDir = element.Value.ValueXml.LastChild.InnerText.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(RPMLogType.Error, "GetConfiguredAudioDataDirPath", e.Message);
            }
            return dataDir;
        }

        /// <summary>
        /// Parses radioID as uppercase hexadecimal. Empty, whitespace or non-matching text,
        /// including lowercase hex, gives ID_XL200_Radio. The old mobile ID is promoted to
        /// ID_XL200M_Radio, and any number that is not a defined Radios value becomes
        /// ID_RADIO02_Radio.
        /// </summary>
        public static Radios SetXLRadioType(string radioID)
        {
            Radios currentRadio = Radios.ID_XL200_Radio;
            if (!string.IsNullOrWhiteSpace(radioID) && Regex.IsMatch(radioID, "^[A-F0-9]*$"))
            {
                // More than eight hex digits overflow Convert.ToInt32 and throw, because the regex
                // does not limit the length.
                if (Convert.ToInt32(radioID, 16) == Convert.ToInt32(Radios.ID_XL200M_Radio_OLD))
                {
                    currentRadio = Radios.ID_XL200M_Radio;
                }
                else
                {
                    currentRadio = Enum.IsDefined(typeof(Radios), Convert.ToInt32(radioID, 16))
                                    ? (Radios)Convert.ToInt32(radioID, 16)
                                    : Radios.ID_RADIO02_Radio;
                }
            }
            return currentRadio;
        }

        /// <summary>
        /// Zero-pads an integer string to digits places using a custom format of repeated zeros.
        /// For example, "42" with 5 gives "00042" and "-42" gives "-00042". Non-integer text gives
        /// null.
        /// </summary>
        public static string ConvertToMaskedNumber(string value, int digits)
        {
            int number = 0;
            if (Int32.TryParse(value, out number))
            {
                StringBuilder mask = new StringBuilder(string.Empty, digits);
                for (int i = 0; i < digits; i++)
                {
                    mask.Append("0");
                }
                return number.ToString(mask.ToString());
            }
            return null;
        }

        /// <summary>
        /// Like FindParent, but GetParentObject also steps through content elements and logical
        /// parents, so it can climb from elements that are not in the visual tree.
        /// </summary>
        public static T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = GetParentObject(child);

            if (parentObject == null) return null;

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            return TryFindParent<T>(parentObject);
        }

        /// <summary>
        /// Tries the content parent, then the FrameworkContentElement logical parent, for content
        /// elements. For visuals, it tries the FrameworkElement logical parent before falling back
        /// to the visual parent.
        /// </summary>
        public static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null) return null;

            ContentElement contentElement = child as ContentElement;

            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null) return parent;

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            FrameworkElement frameworkElement = child as FrameworkElement;
            if (frameworkElement != null)
            {
                DependencyObject parent = frameworkElement.Parent;
                if (parent != null) return parent;
            }

            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Index of the first item that starts with searchText under culture-sensitive comparison,
        /// or -1 when the list is null or nothing matches.
        /// </summary>
        public static int FindIndex(List<string> items, string searchText)
        {
            int value = -1;
            if (items != null)
            {
                value = items.FindIndex(x => x.StartsWith(searchText));
            }
            return value;
        }

        /// <summary>
        /// Parses hexadecimal into an unsigned decimal string. For example, "1F" gives "31". A
        /// failed parse leaves 0, so invalid text gives "0".
        /// </summary>
        public static string ConvertHexToStringP25WANPrivilege(string value)
        {
            uint privilege = 0;
            uint.TryParse(value,
                         NumberStyles.HexNumber,
                         CultureInfo.CurrentUICulture,
                         out privilege);
            return privilege.ToString();
        }

        /// <summary>
        /// A .prs file always counts as old. Otherwise the method scans the first five lines for
        /// "Version:" and reports old when the major number is below compareVersion. A missing
        /// file, or no version line in those lines, gives false.
        /// </summary>
        public static bool IsOldPersonality(double compareVersion, string fileName)
        {
            string strData = string.Empty;
            bool retStatus = false;

            if (File.Exists(fileName))
            {
                if (Path.GetExtension(fileName).ToLower() == PRSExtenstion)
                    retStatus = true;
                else
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        int count = 0;
                        // count runs 0 through 4, so at most five lines are read before giving up.
                        while ((strData = sr.ReadLine()) != null && count <= 4)
                        {
                            if (strData.IndexOf("Version:") >= 0)
                            {
                                // Takes the text after the first colon. For example, "Version:
                                // 6.2.1" becomes "6.2.1", then "6" after the cut below, and 6 < 7
                                // marks the file old.
                                strData = strData.Substring(strData.IndexOf(":") + 1).Trim();
                                //Remove build number if any
                                strData = strData.Substring(0, strData.IndexOf("."));
                                if (Convert.ToDouble(strData) < compareVersion)
                                {
                                    retStatus = true;
                                }
                                break;
                            }
                            count++;
                        }
                    }
                }
            }
            return retStatus;
        }

        public static bool IsRadio02Type(int value)
        {
            if (value==(int)Radios.ID_RADIO02_Radio)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Maps a firmware minor version to a letter. For majors up to 10 and for 11.0, minor is
        /// shifted by one: 10.0 gives "A", 11.0 gives "A" and 10.2 gives "C". For later majors, the
        /// minor maps directly (12.3 gives "C"). 11.1 is shifted to 11 and gives "NA".
        /// </summary>
        public static string NumericToAlphabet(int majVer, int minorVer)
        {
            string ConvertedChar = "";
            //Excluding firmware version 11.1 and 11.2 come under ascii 75 so increasing 10 more for those firmwares.
            if (majVer == 11 && minorVer == 1)
            {
                minorVer = minorVer + 10;
            }
            //Incrementing +1 because skipping 11.2 firmware version
            if (majVer <= 10 || (majVer == 11 && minorVer == 0))
            {
                minorVer = minorVer + 1;
            }
            // Only 1 to 10 map to letters A to J; every other value gives "NA".
            switch (minorVer)
            {
                case 1:
                    ConvertedChar = "A";
                    break;
                case 2:
                    ConvertedChar = "B";
                    break;
                case 3:
                    ConvertedChar = "C";
                    break;
                case 4:
                    ConvertedChar = "D";
                    break;
                case 5:
                    ConvertedChar = "E";
                    break;
                case 6:
                    ConvertedChar = "F";
                    break;
                case 7:
                    ConvertedChar = "G";
                    break;
                case 8:
                    ConvertedChar = "H";
                    break;
                case 9:
                    ConvertedChar = "I";
                    break;
                case 10:
                    ConvertedChar = "J";
                    break;
                default:
                    ConvertedChar = "NA";
                    break;

            }
            return ConvertedChar;
        }

        /// <summary>
        /// Turns a hashed, gzip-compressed XML file into an XmlDocument through two intermediate
        /// files written next to the input, both deleted at the end. Any failure is logged, not
        /// thrown, and leaves an empty XmlDocument.
        /// </summary>
        public static XmlDocument ExtractXMLFromXMZFile(string filePath, bool isMobile = false, bool isImport = false)
        {
            XmlDocument retVal = new XmlDocument();
            FileStream fileStream = null;
            FileStream fileStreamOut = null;

            byte[] fileContents = null;

            string dehashedFilePath = string.Empty;

            try
            {
                fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                // Import files have no 20-byte hash header, so their whole content is copied as
                // is.
                if (!isImport)
                {
                    int checkSumByteCount = 20; //SHA1 always returns 20 bytes

                    byte[] checkSumRead = new byte[checkSumByteCount];
                    fileContents = new byte[(int)fileStream.Length - checkSumByteCount];

                    fileStream.Read(checkSumRead, 0, checkSumByteCount);
                    fileStream.Read(fileContents, 0, fileContents.Length);

                    var sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                    byte[] checkSumLocal = sha1.ComputeHash(fileContents);
                    sha1.Dispose();
                    bool isCorrupt = false;

                    // Every byte is compared rather than stopping at the first mismatch; any
                    // mismatch marks the file corrupt.
                    for (int i = 0; i < checkSumByteCount; i++)
                    {
                        if (checkSumRead[i] != checkSumLocal[i])
                            isCorrupt = true;
                    }

                    if (isCorrupt)
                    {
                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                        // The exception is caught by this method's own catch, so a corrupt file
                        // leaves dehashedFilePath empty, the later steps fail and log, and the
                        // caller receives an empty document.
                        throw new Exception("File corrupt");
                    }
                }
                else
                {
                    fileContents = new byte[(int)fileStream.Length];
                    fileStream.Read(fileContents, 0, fileContents.Length);
                }

                // create file without the checksum header
                dehashedFilePath = RemoveExtensionOnly(filePath);


                // The intermediate file always ends in .xmz. For example, "D:\x\a.xmz.sha" becomes
                // "D:\x\a.xmz" and "D:\x\a.dat" becomes "D:\x\a.xmz".
                if (!dehashedFilePath.ToLower().EndsWith(".xmz"))
                {
                    dehashedFilePath += ".xmz";
                }
                fileStreamOut = new FileStream(dehashedFilePath, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                fileStreamOut.Write(fileContents, 0, fileContents.Length);
            }
            catch (Exception ex)
            {

                Logger.Log(RPMLogType.Error, "Unable to open/de-hash file : " + filePath, ex.Message);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
                if (fileStreamOut != null)
                {
                    fileStreamOut.Close();
                    fileStreamOut.Dispose();
                }
            }

            string decompressedFilePath = string.Empty;
            try
            {
                // Decompress the newly created file to extract XML
                if (isMobile)
                {
                    // For mobile files, the dehashed file is read directly as XML with no
                    // decompression step.
                    decompressedFilePath = dehashedFilePath;
                }
                else
                {
                    decompressedFilePath = RemoveExtensionOnly(dehashedFilePath) + ".xml";
                    // In process, as GZipUtility does it: the external gzip utility is not shipped.
                    File.WriteAllBytes(decompressedFilePath, new GZipUtility().DecompressBytesToBytesOfGzip(new GZipUtility().RemoveGZipHeader(new MemoryStream(File.ReadAllBytes(dehashedFilePath)))));
                }
            }
            catch (Exception ex)
            {
                // A partly written .xml is removed and the path set to null, so the read step
                // below fails and logs instead of loading stale content.
                DeleteFile(decompressedFilePath);
                Logger.Log(RPMLogType.Error, "Unable to decompress file : " + decompressedFilePath, ex.Message);
                decompressedFilePath = null;
            }
            finally
            {
                // Cleanup the de-hashed intermediate file
                if (!isMobile && !isImport)
                    DeleteFile(dehashedFilePath);
            }

            // Now the de-compressed XML file is ready. Read it into memory
            StreamReader reader = null;
            string outXml = null;
            try
            {
                reader = new StreamReader(decompressedFilePath);
                outXml = reader.ReadToEnd();
                retVal.LoadXml(outXml);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Error, "Unable to Load XML from decompress file : " + decompressedFilePath, ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                // Removes the decompressed file in every case, which for mobile input is the
                // dehashed copy itself.
                DeleteFile(decompressedFilePath);
            }
            return retVal;
        }
    }
}
