/*
 * Runs the application's main shell window. Its constructor prepares the per-user settings: it
 * copies a user.config over from an earlier install folder, fills empty collections and roots
 * default directories on the system drive, then copies the settings into the static
 * CommonFunctionalities values. Its Loaded handler checks the licence, creates the shared view
 * model once and opens the start documents. Open commands from menus, tab menus, the command line
 * and BringToForeground end in LoadNames, OpenUserProfile, BrowseVoiceAnnunciation or OpenData,
 * which check files and pass them to the static model. Other handlers switch the Save, Save All
 * and error buttons, push preference edits into CommonFunctionalities and open personalities, and
 * size the maximised window to the monitor work area through a window hook.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Caliburn.Micro;
using Microsoft.Win32;
using RPM2_Utilities;
using RPM2_ModelHelper;
using RPM2_View.CustomControl;
using RPM2_View.Helper;
using RPM2_View.Localization;
using RPM2_View.Properties;
using RPM2_ViewModel;
using Application = System.Windows.Application;
using MessageBox=System.Windows.MessageBox;
using ProgressBar = RPM2_Utilities.ProgressBar;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for RPMShellView.xaml
    /// </summary>
    [System.CLSCompliant(false)]
    public partial class RPMShellView : RPMCustomMainWindow 
    {
        #region DLLHandle functions

        //dll import for getting the information about the active window
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);

        /// <summary>
        /// Fills a MONITORINFO for a monitor handle; passing the class form with In and Out lets
        /// the call write rcMonitor and rcWork back into the same object, which WindowProc and
        /// WmGetMinMaxInfo then read.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, [In, Out]MONITORINFO lpmi);

        /// <summary>
        /// Returns the monitor a window lies on; both callers pass 0x2, which asks for the nearest
        /// monitor when the window touches none, so a handle comes back even for a window that is
        /// off every screen.
        /// </summary>
        [DllImport("User32")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);
        #endregion

        #region constant initialisation

        /// <summary>
        /// Sent by Windows to ask for the maximised size and position and the tracking limits;
        /// WindowProc answers it only while the window is maximised.
        /// </summary>
        private const int WM_GETMINMAXINFO = 0x0024;
        /// <summary>
        /// Sent before a window's size, position or z-order changes; WindowProc rewrites the
        /// requested height while the window is maximised.
        /// </summary>
        private const int WM_WINDOWPOSCHANGING = 0x0046;

        /// <summary>
        /// Read once from the entry assembly's file version resource when the class is first used;
        /// only its company name is read, to build the recent files store below.
        /// </summary>
        static FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
        /// <summary>
        /// Static and shared by every caller: the constructor loads it, and LoadNames adds each
        /// opened personality to it together with its incomplete flag.
        /// </summary>
        public static RecentFilesManager RecentFilesManager = new RecentFilesManager(versionInfo.CompanyName, "RPM2");

        /// <summary>
        /// Raised after a file is opened or recorded; the sender is a list holding the name with
        /// its ';0' or ';1' suffix from LoadNames, or null from BrowseCode, and handlers always
        /// receive null event arguments.
        /// </summary>
        public static event EventHandler FileOpen;
        /// <summary>
        /// Raised from model_FileSaved with the list of saved file names as sender and null
        /// arguments.
        /// </summary>
        public static event EventHandler FileSave;
        /// <summary>
        /// Relayed from the view model's UpdateRecentUPData event by model_UpdateRecentUPData,
        /// keeping the original sender.
        /// </summary>
        public static event EventHandler UpdateRecentUserProfile;

        /// <summary>
        /// ViewModel Instance
        /// </summary>
        public static RPMShellViewModel model = null;

        /// <summary>
        /// Largest maximised height in pixels that WmGetMinMaxInfo has offered so far; it stays
        /// zero until the window is first maximised, and WindowProc caps the height of each
        /// maximised position change against it.
        /// </summary>
        private static int axisPointer = 0;
        /// <summary>
        /// Matches the two 32-bit coordinates of the Win32 POINT, so MINMAXINFO can be marshalled
        /// field by field.
        /// </summary>
        public struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Monitor information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// GetMonitorInfo reads this size to know which structure it is filling, so it has to
            /// be set before the call; the field initialiser does this for each new instance.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            /// <summary>
            /// Full bounds of the monitor in virtual-screen coordinates.
            /// </summary>
            public RECT rcMonitor;
            /// <summary>
            /// Monitor bounds minus the taskbar and docked bars; this is the area the maximised
            /// window is fitted to.
            /// </summary>
            public RECT rcWork;
            public int dwFlags;
        }
        /// <summary>
        /// Rectangle Structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Field order and types match the Win32 RECT, since the struct is marshalled inside
            /// MONITORINFO and WINDOWINFO.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;

            #region Static

            /// <summary>
            /// All four edges zero; ToString prints it specially and IsEmpty is true for it.
            /// </summary>
            public static readonly RECT Empty = new RECT();

            #endregion


            #region Public

            public int Width
            {
                // Example: left 100 and right 40 give 60 rather than -60.
                get { return Math.Abs(right - left); }
            }  // Abs needed for BIDI OS

            public int Height
            {
                // Example: a work area with top 0 and bottom 1040 gives 1040, the value WindowProc
                // shortens by one.
                get { return bottom - top; }
            }

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }


            /// <summary>
            /// Copies each edge of another RECT; as a struct, the result changes independently of
            /// the source.
            /// </summary>
            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }


            public bool IsEmpty
            {
                get
                {
                    // True when the rectangle has no area or is inverted; for example left 10 and
                    // right 10 is empty, and the zero-filled Empty counts as empty too.
                    return left >= right || top >= bottom;
                }
            }


            public override string ToString()
            {
                // Uses the == operator below, so any all-zero RECT prints as empty.
                if (this == Empty) { return "RECT {Empty}"; }
                return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
            }


            public override bool Equals(object obj)
            {
                // Null and boxed values of any other type are never equal to a RECT.
                if (!(obj is RECT)) { return false; }
                return (this == (RECT)obj);
            }


            /// <summary>Return the HashCode for this struct (not garanteed to be unique)</summary>
            public override int GetHashCode()
            {
                // Sum of the four edges, so (0,0,10,20) and (20,10,0,0) share a hash; equal
                // rectangles still always hash alike, which is all Equals needs.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }


            public static bool operator ==(RECT rect1, RECT rect2)
            {
                // Value equality on all four edges; Equals and != both rest on this operator.
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }


            public static bool operator !=(RECT rect1, RECT rect2) { return !(rect1 == rect2); }
            #endregion
        }
        /// <summary>
        /// Window info structure
        /// </summary>
        struct WINDOWINFO
        {
            /// <summary>
            /// Must hold the size of the struct before GetWindowInfo is called; WmGetMinMaxInfo
            /// sets it from Marshal.SizeOf.
            /// </summary>
            public uint Size;
            public RECT Window;
            public RECT Client;
            public uint Style;
            public uint ExStyle;
            public uint WindowStatus;
            public uint WindowBordersWidth;
            public uint WindowBordersHeight;
            public ushort WindowType;
            public ushort CreatorVersion;
        }

        /// <summary>
        /// Mirrors the Win32 WINDOWPOS that lParam points to during WM_WINDOWPOSCHANGING;
        /// WindowProc copies it out, edits cy and copies it back into the same memory.
        /// </summary>
        internal struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            /// <summary>
            /// Combination of SWP bits; WindowProc tests the NOMOVE bit to leave pure size or
            /// z-order changes alone.
            /// </summary>
            public int flags;
        }

        /// <summary>
        /// Set window Position values enum
        /// </summary>
        [CLSCompliant(false)]
        public enum SWP : uint
        {
            /// <summary>use current size</summary>
            NOSIZE = 0x0001,

            /// <summary>use current position</summary>
            NOMOVE = 0x0002,

            /// <summary>keep current zorder</summary>
            NOZORDER = 0x0004,

            /// <summary>not redraw if changes maden</summary>
            NOREDRAW = 0x0008,

            /// <summary>not activate window when positon chaanged</summary>
            NOACTIVATE = 0x0010,

            /// <summary>if this is not specified message WM_NCALCSIZE is send when size is changed</summary>
            FRAMECHANGED = 0x0020,

            /// <summary>show the window</summary>
            SHOWWINDOW = 0x0040,

            /// <summary>hide the window</summary>
            HIDEWINDOW = 0x0080,

            /// <summary>use current full window size form</summary>
            NOCOPYBITS = 0x0100,

            /// <summary>Always latest window z-order</summary>
            NOOWNERZORDER = 0x0200,

            /// <summary>send WM_WINDOWPOSCHANGING message</summary>
            NOSENDCHANGING = 0x0400,
        }
        #endregion

        /// <summary>
        /// Layout of the Win32 MINMAXINFO that WM_GETMINMAXINFO's lParam points to; WmGetMinMaxInfo
        /// copies it out, changes the maximised position and size, and copies it back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            /// <summary>
            /// Size the window takes when maximised; set from the work area width and its height
            /// minus one.
            /// </summary>
            public POINT ptMaxSize;
            /// <summary>
            /// Top-left of the maximised window relative to its monitor, not the virtual screen;
            /// set to the work area's offset from the monitor edge.
            /// </summary>
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };

        /// <summary>
        /// Default collection view over the translation languages; the constructor takes its
        /// current item as the starting UI language.
        /// </summary>
        public ICollectionView Languages { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public RPMShellView()
        {
            // Builds the XAML tree first, so named elements such as gripstye and RpmMainwindow
            // exist for the handlers attached at the end of the constructor.
            InitializeComponent();
            // Fills the shared recent files list before any open command can add to it.
            RecentFilesManager.Load();


            // Check whether the user.config file exists, if not check for the file from another release of the application 
            // might be its an upgrade, if found get the file and overwrite the settings values
            // To have application settings with the new version
            string configFilePath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            // Runs only when the current version has no user.config yet: the loops below search
            // each version folder of an earlier install path for files whose path contains
            // user.config, keep the one with the latest last-access time, and copy it over so
            // earlier preferences carry forward.
            if (File.Exists(configFilePath) == false)
            {
                // file name of the previous release of the application
                string releaseConfigFileName = String.Empty;
                // date of the release of previous release of the application
                DateTime releaseDate = new DateTime(2000, 1, 1);

                // Get the release version of one of the setting file from previous release
                // this is used to find the release version
                string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Jalvelin");
                // When the earlier install folders do not exist, nothing is copied and the
                // built-in defaults apply.
                if (Directory.Exists(appDataFolder))
                {
                    string companyFolder = Path.Combine(appDataFolder, "RPM2.exe_StrongName_zjn0kn2rvxxqobmf1h42nmlmdtafpj15");
                    if (Directory.Exists(companyFolder))
                    {
                        // get all version folder of the application
                        string[] versionFolders = Directory.GetDirectories(companyFolder);

                        // Only files directly inside each version folder are listed, because
                        // GetFiles does not descend into subfolders.
                        foreach (string versionFolder in versionFolders)
                        {
                            // get the user.config file name, there will be one more folder below the version folder
                            // with different time stamp based on when the release setting are written
                            string[] configFiles = Directory.GetFiles(versionFolder);
                            foreach (string filePath in configFiles)
                            {

                                if (filePath.Contains("user.config"))
                                {
                                    DateTime lastAccessTime = File.GetLastAccessTime(filePath);
                                    // Keeps the most recently accessed candidate; of two files
                                    // last read a week ago and a day ago, the one from a day ago
                                    // wins whatever order the folders come in.
                                    if (lastAccessTime > releaseDate)
                                    {
                                        releaseDate = new DateTime(lastAccessTime.Ticks);
                                        releaseConfigFileName = filePath;
                                    }
                                }
                            }
                        }
                    }
                }

                // An empty name means no earlier user.config was found, so the settings keep their
                // built-in defaults.
                if (releaseConfigFileName != String.Empty)
                {
                    // CreateDirectory does nothing when the folder already exists, and the copy
                    // overwrites any file already at the target path.
                    string configDirectory = Path.GetDirectoryName(configFilePath);
                    // A failed directory creation or copy is logged, and start-up continues with
                    // the default settings.
                    try
                    {
                        // create the new application directory
                        Directory.CreateDirectory(configDirectory);

                        // copy the config file from previous release to the current release
                        File.Copy(releaseConfigFileName, configFilePath, true);
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        Logger.Log(RPM2_Utilities.RPMLogType.Error, "Config File Update error", message);
                    }
                }
            }



            // check each setting and set them to initial state
            if (RPM2_View.Properties.Settings.Default.RecentPersFiles == null)
            {
                // A collection missing from the settings file comes back as null; each one is
                // replaced by an empty collection, so later Count, Add and index calls never meet
                // null.
                RPM2_View.Properties.Settings.Default.RecentPersFiles = new StringCollection();
            }

            if (RPM2_View.Properties.Settings.Default.RecentCodeFiles == null)
            {
                RPM2_View.Properties.Settings.Default.RecentCodeFiles = new StringCollection();
            }

            if (RPM2_View.Properties.Settings.Default.DefaultRadioTypes == null)
            {
                RPM2_View.Properties.Settings.Default.DefaultRadioTypes = new StringCollection();
            }

            if (RPM2_View.Properties.Settings.Default.DefaultRadioID == null)
            {
                RPM2_View.Properties.Settings.Default.DefaultRadioID = new StringCollection();
            }

            if (RPM2_View.Properties.Settings.Default.DefaultBandSplits == null)
            {
                RPM2_View.Properties.Settings.Default.DefaultBandSplits = new StringCollection();
            }

            // DefaultRadioTypes, DefaultRadioID and DefaultBandSplits are parallel lists read by
            // the same index, here and in the Loaded handler; when there are no radio types, all
            // three are cleared and get one matching entry so they keep the same length.
            if (RPM2_View.Properties.Settings.Default.DefaultRadioTypes.Count == 0)
            {
                RPM2_View.Properties.Settings.Default.DefaultRadioTypes.Clear();
                RPM2_View.Properties.Settings.Default.DefaultRadioID.Clear();
                RPM2_View.Properties.Settings.Default.DefaultBandSplits.Clear();

                RPM2_View.Properties.Settings.Default.DefaultRadioTypes.Add(RPM2_Utilities.CommonFunctionalities.GetXLTypeFromEnum(Radios.ID_XL200_Radio));
                RPM2_View.Properties.Settings.Default.DefaultRadioID.Add("146");
                // A band split is stored as one dash-separated string of six numbers, the form
                // RadioFrequency is built from in the Loaded handler.
                RPM2_View.Properties.Settings.Default.DefaultBandSplits.Add("136000000 - 941000000 - 136000000 - 941000000 - " +
                                                                              "136000000 - 941000000");
            }



            // Drive prefix of the system folder, the text before its first backslash; for example
            // D:\Windows\system32 gives D:.
            var winDrive = Environment.GetFolderPath(Environment.SpecialFolder.System).ToString().Substring(0, Environment.GetFolderPath(Environment.SpecialFolder.System).ToString().IndexOf("\\"));

            //crate directories for all the path in preferences, and if not available in machine
            //to avoid exceptions
            var tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString();
            // Moves the built-in default onto that drive by keeping everything after its first
            // backslash, so a default of C:\Data\Global becomes D:\Data\Global; only the default
            // value changes, never a path the user stored.
            RPM2_View.Properties.Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            // Creates the rewritten default directory only when it is missing and the stored
            // setting is not empty; the same three steps repeat below for every directory
            // preference.
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.GlobalSetsDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.BackupDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.ExportDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.AudioAndConfigDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.PersonalityDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.RadioFirmwareDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.MaintenanceDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString());
            }

            tempDir = RPM2_View.Properties.Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString();
            RPM2_View.Properties.Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue = winDrive + "\\" + tempDir.Substring(tempDir.IndexOf("\\") + 1);
            if (!Directory.Exists(RPM2_View.Properties.Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString())
                && RPM2_View.Properties.Settings.Default.UserProfileDir.Length > 0)
            {
                Directory.CreateDirectory(RPM2_View.Properties.Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString());
            }


            // The selected tab becomes the shell's active document before the menus are set for it.
            DockManagers.PersSelectionChange += DockManagers_PersonalityChange;
            // Added after the handler that makes the tab the active document, and sets the error,
            // Save and Save All buttons for the tab just selected.
            DockManagers.PersSelectionChange += DockManagers_PersSelectionChange;
            // Closing one tab and Close All But This both go through the view model, which decides
            // whether each document is saved.
            DockManagers.CloseDockPanel += DockManagers_CloseDockPanel;
            DockManagers.CloseAllButThisClick += DockManagers_CloseAllButThisClick;

            //intialise the languages dropdownlist,based on translation file languages
            Languages = CollectionViewSource.GetDefaultView(TranslationManager.Instance.Languages);
            // A new collection view is positioned on its first item, so the first translation
            // language becomes the current one.
            TranslationManager.Instance.CurrentLanguage =
                (System.Globalization.CultureInfo)Languages.CurrentItem;

            //setting the common path functions
            CommonFunctionalities.DefaultPersonalityPath = Settings.Default.PersonalityDir;
            CommonFunctionalities.DefaultUserProfilePath = Settings.Default.UserProfileDir;
            CommonFunctionalities.DefaultVACPath = Settings.Default.AudioAndConfigDir;
            CommonFunctionalities.RadioFirmwareDir = Settings.Default.RadioFirmwareDir;
            CommonFunctionalities.TrackDirectory = Settings.Default.TrackDirSession;
            // Turning size calculation on also marks every open personality edited and refreshes
            // the active one's size; with no view model located, only the static flag is set.
            CommonFunctionalities.CalculatePersonalitySize = Settings.Default.CalculatePersonalitySize;
            if (CommonFunctionalities.CalculatePersonalitySize == true)
            {
                SetCalculatePersonalitySizeStatus(CommonFunctionalities.CalculatePersonalitySize);
            } 

            CommonFunctionalities.RadioFirmwareDir = Settings.Default.RadioFirmwareDir;
            CommonFunctionalities.DefaultExportDir = Settings.Default.ExportDir;
            CommonFunctionalities.DefaultGlobalSetDir = Settings.Default.GlobalSetsDir;
            CommonFunctionalities.UseMimicRadio = Settings.Default.UseMimicRadio;

            CommonFunctionalities.DefaultUserProfilePath = Settings.Default.UserProfileDir;

            // Chooses the enabled default radio: a defaultEnabledID of -1, or one past the end of
            // DefaultRadioID, falls back to index 0 and is stored; with two radios and an index of
            // 2, the first radio and its band split become the defaults.
            if (Settings.Default.defaultEnabledID == -1 ||
                Settings.Default.DefaultRadioID.Count <= Settings.Default.defaultEnabledID)
            {
                // The stored ID text, such as 146, is parsed and cast to Radios; non-numeric text
                // throws here.
                CommonFunctionalities.DefaultRadio = (Radios)Int32.Parse(Settings.Default.DefaultRadioID[0]);
                Settings.Default.defaultEnabledID = 0;
                CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
            }
            else
            {
                CommonFunctionalities.DefaultRadio = (Radios)Int32.Parse(Settings.Default.DefaultRadioID[Settings.Default.defaultEnabledID]);
                CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
            }

            // An empty virtual radio type falls back to the setting's built-in default value
            // rather than the stored one.
            if (String.IsNullOrEmpty(Settings.Default.VirtualRadioType))
                CommonFunctionalities.VirtualRadioType = (Radios)Int32.Parse(Settings.Default.PropertyValues["VirtualRadioType"].Property.DefaultValue.ToString());
            else
                CommonFunctionalities.VirtualRadioType = (Radios)Int32.Parse(Settings.Default.VirtualRadioType);

            // Only SKR, trimmed and in any case, is kept, and every other value including an empty
            // one becomes DSR; ' skr ' gives SKR and 'abc' gives DSR, and the result goes into
            // both the setting and CommonFunctionalities.
            string drc = (String.IsNullOrWhiteSpace(Settings.Default.MeeralFrequency) || !Settings.Default.MeeralFrequency.Trim().ToUpper().Equals("SKR")) ? "DSR" : "SKR";
            CommonFunctionalities.MeeralFrequency = Settings.Default.MeeralFrequency = drc;
            UserSettings.SaveSettingsFile();

            DockManagers.OpenClick += DockManagers_OpenClick;
            DockManagers.OpenCopyClick += DockManagers_OpenCopyClick;
            // The licence check, view model creation and preference loading wait for Loaded.
            Loaded += RPMShellView_Loaded;
            // Menu and toolbar commands of the window template go to the view model by item name.
            MenuItemClick += (sender, e) => ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).MenuItemClick(SelectedMenuItem);
            // Keeps the resize grip visible only in the normal window state.
            RpmMainwindow.SizeChanged += RpmMainwindow_SizeChanged;

            // The grip handlers start and end a bottom-right resize by capturing the mouse on
            // borderBottomRight, and set the resize cursor while the pointer is over the grip.
            gripstye.MouseLeftButtonDown += statusbar_PreviewMouseLeftButtonDown;
            gripstye.MouseLeftButtonUp += statusbar_PreviewMouseLeftButtonUp;
            gripstye.MouseEnter += statusbar_MouseEnter;
            gripstye.MouseLeave += gripstye_MouseLeave;

            // The message hook needs the window handle, which exists only from SourceInitialized
            // on.
            this.SourceInitialized += RPMShellView_SourceInitialized;
            UserSettings.AssignSettings(this);
        }
        /// <summary>
        /// Resize grip mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gripstye_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the default cursor that statusbar_MouseEnter changed.
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }
        /// <summary>
        /// Status bar mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusbar_MouseEnter(object sender, MouseEventArgs e)
        {
            // Diagonal resize cursor, matching the bottom-right corner the grip drags.
            this.Cursor = System.Windows.Input.Cursors.SizeNWSE;
        }
        /// <summary>
        /// Status bar preview mouse left button up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusbar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releases the capture taken on mouse down; in other window states none was taken.
            if (WindowState == System.Windows.WindowState.Normal)
            {
                borderBottomRight.ReleaseMouseCapture();
            }
        }
        /// <summary>
        /// Status bar preview mouse left button down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusbar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (WindowState == System.Windows.WindowState.Normal)
            {
                // Marks the press handled so the event does not travel further up the tree.
                e.Handled = true;
                Point ptMouse = e.GetPosition(this);
                // Distance from the pointer to the window's bottom-right corner; a 1000 by 700
                // window pressed at 990, 690 stores 10, 10.
                cursorOffset = new Point(this.Width - ptMouse.X, this.Height - ptMouse.Y);
                // Capturing keeps mouse events on borderBottomRight even when the pointer leaves
                // the grip while dragging.
                borderBottomRight.CaptureMouse();
            }
        }
        /// <summary>
        /// Window Size changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RpmMainwindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The grip handlers act only in the Normal state, so in any other state the grip is
            // hidden, which keeps its layout space.
            if (WindowState == System.Windows.WindowState.Normal)
            {
                gripstye.Visibility = Visibility.Visible;
            }
            else
            {
                gripstye.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Window Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMShellView_Loaded(object sender, RoutedEventArgs e)
        {
            // Ends the splash screen first, before the licence check and any message it shows.
            App.splashWindow.LoadComplete();

            //check for required license at start up.
            if (!AACUtility.Instance.CheckForStartUpLicense())
            {
                RPMMessageBox.Show(Translator.Translate.Translate("RPM2LicenseErrorAndPath").ToString());
                // Shutdown is asynchronous, so the handler returns here: nothing of the shell runs
                // without the licence.
                Application.Current.Shutdown();
                return;
            }

            // Restores the saved window state only after the licence check has passed.
            WindowState = Settings.Default.State;

            // From here on, each preference change is mirrored into CommonFunctionalities and open
            // personalities before it is stored.
            Settings.Default.SettingChanging += Default_SettingChanging;

            // Both view models raise DisableSaveAndSaveAs to the same handler, which moves the
            // work onto the window's thread.
            RPMShellViewModel.DisableSaveAndSaveAs += RPMShellViewModel_DisableSaveAndSaveAs;
            PersonalitySynopsisViewModel.DisableSaveAndSaveAs += RPMShellViewModel_DisableSaveAndSaveAs;

            // The two override events map in opposite ways: for the panel event, AllowOverride set
            // gives a false second flag, while for the shell event an override the shell allows
            // gives true.
            PersonalityPanelViewModel.DisableOverrideLidAndSaveAs += PersonalityPanelViewModel_DisableOverrideLidAndSaveAs;
            RPMShellViewModel.DisableOverrideLidAndSaveAs += PersonalityPanelViewModel_PersChangeOverrideLidAndSaveAs;

            // Any failure while creating the view model or opening documents is swallowed, and
            // start-up carries on with the steps after this block.
            try
            {
                // model is static, so the view model is located, wired and asked to open documents
                // only on the first Loaded; later Loaded events skip this block.
                if (model == null)
                {
                    model = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
                    model.FileSaved += model_FileSaved;
                    model.UpdateRecentUPData += model_UpdateRecentUPData;
                    model.RPMRadioOperationChanged += RPMShellViewModel_RPMRadioOperationChanged;
                    // The Home, Global and Read documents and the docked panes, once the licence
                    // check has passed.
                    model.OpenDocument();
                    // From now on tab selections reach model.PersonalityChange; the selections
                    // OpenDocument made while building the panes were ignored.
                    documentsOpened = true;
                }

                // A path passed on the command line is opened at background priority, after the
                // pending layout and rendering work of start-up.
                if (Environment.GetCommandLineArgs().Length >= 2)
                {
                    Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        OpenData(Environment.GetCommandLineArgs()[1]);
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
            catch
            { }

            // assign mainwindow of viewmodel.
            ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).MainWindow = this;

            // appRef holds the preferences view models; when it is present, each option and
            // directory is copied into them from the settings, so the preferences show the stored
            // values.
            var applicationPreferences = ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).appRef;
            if (applicationPreferences != null)
            {
                applicationPreferences.GeneralOptionsViewModelObject.ShowDeleteConfirmation = Settings.Default.ShowDeleteConfirmation;
                applicationPreferences.GeneralOptionsViewModelObject.UseNPSPAC = Settings.Default.UseNPSPAC;
                applicationPreferences.GeneralOptionsViewModelObject.TrackDirSession = Settings.Default.TrackDirSession;
                applicationPreferences.GeneralOptionsViewModelObject.CalculatePersonalitySize = Settings.Default.CalculatePersonalitySize;
                applicationPreferences.GeneralOptionsViewModelObject.EnableSC5Files = Settings.Default.EnableSC5Files;
                applicationPreferences.GeneralOptionsViewModelObject.EnableFileBackup = Settings.Default.EnableFileBackup;
                applicationPreferences.GeneralOptionsViewModelObject.SaveBinaryFiles = Settings.Default.SaveBinaryFiles;
                applicationPreferences.GeneralOptionsViewModelObject.ExitProgMode = Settings.Default.ExitProgMode;
                applicationPreferences.GeneralOptionsViewModelObject.DefaultConnectionType = Settings.Default.DefaultConnectionType;
                applicationPreferences.GeneralOptionsViewModelObject.SelectedSSID = Settings.Default.SSID;
                applicationPreferences.GeneralOptionsViewModelObject.IsWIFIEnabled = Settings.Default.EnableWIFI;
                applicationPreferences.GeneralOptionsViewModelObject.UseMimicRadio = Settings.Default.UseMimicRadio;
                applicationPreferences.GeneralOptionsViewModelObject.PlaySoundWhenDone = Settings.Default.PlaySound;
                applicationPreferences.GeneralOptionsViewModelObject.EnableCOMDiscovery = Settings.Default.COMDiscovery;
                // Applied again here because the view model now exists, so any open personalities
                // are marked and the active one is resized.
                CommonFunctionalities.CalculatePersonalitySize = Settings.Default.CalculatePersonalitySize;
                if (CommonFunctionalities.CalculatePersonalitySize == true)
                {
                    SetCalculatePersonalitySizeStatus(CommonFunctionalities.CalculatePersonalitySize);
                }

                // Same fallback as in the constructor, but cast to VirtualRadios for the
                // preference's selected radio type.
                if (String.IsNullOrEmpty(Settings.Default.VirtualRadioType))
                {
                    applicationPreferences.GeneralOptionsViewModelObject.SelectedRadiotype = (VirtualRadios)Int32.Parse(Settings.Default.PropertyValues["VirtualRadioType"].Property.DefaultValue.ToString());
                }
                else
                {
                    applicationPreferences.GeneralOptionsViewModelObject.SelectedRadiotype = (VirtualRadios)Int32.Parse(Settings.Default.VirtualRadioType);
                }

                applicationPreferences.DefaultDirectoriesViewModelObject.GlobalSetsDir = Settings.Default.GlobalSetsDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.PersonalityDir = Settings.Default.PersonalityDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.RadioFirmwareDir = Settings.Default.RadioFirmwareDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.BackupDir = Settings.Default.BackupDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.MaintenanceDir = Settings.Default.MaintenanceDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.ExportDir = Settings.Default.ExportDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.AudioAndConfigDir = Settings.Default.AudioAndConfigDir;
                applicationPreferences.DefaultDirectoriesViewModelObject.UserProfileDir = Settings.Default.UserProfileDir;

                // One row per default radio: the three parallel settings lists are read at the
                // same index i, so they must have equal length or indexing past the end throws.
                ObservableCollection<RadioBandSplitDefinitionViewModel> defaultRadioTabSource = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                for (int i = 0; i < Settings.Default.DefaultRadioTypes.Count; i++)
                {
                    RadioBandSplitDefinitionViewModel radioModel = new RadioBandSplitDefinitionViewModel();
                    radioModel.RadioName = Settings.Default.DefaultRadioTypes[i].ToString();
                    // The ID text is converted to Int16; '146' gives 146.
                    radioModel.RadioID = Convert.ToInt16(Settings.Default.DefaultRadioID[i].ToString());
                    RadioFrequency rf = new RadioFrequency(Settings.Default.DefaultBandSplits[i].ToString());

                    // Only XL200 and XL200M radios have their band split passed to
                    // ValidateXL200BandSplit before it is added.
                    if (radioModel.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) || radioModel.RadioID == Convert.ToInt32(Radios.ID_XL200M_Radio))
                    {
                        ViewModelUtilities.ValidateXL200BandSplit(rf);
                    }

                    radioModel.RadioFrequencyList.Add(rf);
                    defaultRadioTabSource.Add(radioModel);
                }
                applicationPreferences.DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits = defaultRadioTabSource;

                // When ValidateApplicationPreDirectoryPath returns true, the preferences are
                // flagged as checked from the home page, their errors are collected, and the
                // SettingsTool menu item is run.
                if (applicationPreferences.DefaultDirectoriesViewModelObject.ValidateApplicationPreDirectoryPath())
                {
                    applicationPreferences.IsFromHomePageValidate = true;
                    applicationPreferences.CheckForErrors();
                    ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).MenuItemClick("SettingsTool");
                }

                // Authentication waits until the dispatcher is idle, after all start-up work
                // queued above, including the command-line open.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                {
                    model.DOAACAuthentication();
                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }

            UserSettings.UpdateProcessIDInUserSettingFile();
        }
        void model_UpdateRecentUPData(object sender, EventArgs e)
        {
            // Forwarded only when something has subscribed; the original arguments are dropped and
            // null is passed.
            if (UpdateRecentUserProfile != null)
            {
                UpdateRecentUserProfile.Invoke(sender, null);
            }
        }
        private void DisableDispacher(object sender)
        {
            // A null sender means no document is active, so Save, both of its flags and Save All
            // are all turned off.
            if (sender == null)
            {
                SaveButtonEnableDisable(false, false);
                SaveAllButtonEnableDisable(false);
            }
            else
            {
                // A user profile enables Save with the second flag off; any other sender enables
                // both, and Save All is enabled in either case.
                if (sender != null && sender is UserProfileViewModel)
                {
                    SaveButtonEnableDisable(true, false);
                }
                else
                {
                    SaveButtonEnableDisable(true, true);
                }

                SaveAllButtonEnableDisable(true);
            }

            // Voice annunciation controls are toggled only when the shell view model itself raised
            // the event and has an active VAC.
            RPMShellViewModel rpmShell = sender as RPMShellViewModel;
            if (rpmShell != null && rpmShell.activeVAC != null)
            {
                ToggleControlsForVA();
            }
        }
        private void RPMShellViewModel_DisableSaveAndSaveAs(object sender, RoutedEventArgs e)
        {
            // Invoke runs the update on the window's dispatcher and blocks the raiser until it
            // finishes, so the buttons are only touched on the UI thread.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(delegate()
            {
                DisableDispacher(sender);
            }));
        }

        private void PersonalityPanelViewModel_DisableOverrideLidAndSaveAs(object sender, RoutedEventArgs e)
        {
            // A null sender leaves the buttons as they are.
            if (sender != null)
            {
                PersonalityPanelViewModel fe = sender as PersonalityPanelViewModel;
                if (fe != null && fe.AllowOverride)
                {
                    SaveButtonEnableDisable(true, false);
                }
                else
                {
                    SaveButtonEnableDisable(true, true);
                }
            }
        }
        private void PersonalityPanelViewModel_PersChangeOverrideLidAndSaveAs(object sender, RoutedEventArgs e)
        {
            // This handler is subscribed in Loaded before the view model is stored, so model may
            // still be null here and is located on demand.
            if (model == null)
            {
                model = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
            }

            if (model != null && sender != null)
            {
                PersonalityPanelViewModel fe = sender as PersonalityPanelViewModel;
                // An override the shell allows turns the second flag on; otherwise Save stays on
                // with the flag off.
                if (fe != null && model.OverrideAllowedPersonality(fe))
                {
                    SaveButtonEnableDisable(true, true);
                }
                else
                {
                    SaveButtonEnableDisable(true, false);
                }
            }
        }
        private string getargs()
        {
            // Opens the per-user, per-assembly isolated store; OpenOrCreate makes an empty file
            // when none was left, so an empty string is returned in that case.
            IsolatedStorageFile f = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

            IsolatedStorageFileStream fs = new IsolatedStorageFileStream(App.isolatedStorageFileName, System.IO.FileMode.OpenOrCreate, f);
            string tempString = string.Empty;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
            {
                tempString = sr.ReadToEnd();
            }
            // The file is deleted after reading, so each stored path is opened once and a later
            // call gets an empty string.
            f.DeleteFile(App.isolatedStorageFileName);
            return tempString;
        }

        public void BringToForeground()
        {
            // A minimised or hidden window is shown and set to Normal before it is activated.
            if (this.WindowState == WindowState.Minimized || this.Visibility == Visibility.Hidden)
            {
                this.Show();
                this.WindowState = WindowState.Normal;
            }
            this.Activate();
            // Setting Topmost on and straight off lifts the window above other windows without
            // leaving it always on top.
            this.Topmost = true;
            this.Topmost = false;
            this.Focus(); 
            // Then opens whatever path was left in isolated storage; an empty or one-character
            // result does nothing in OpenData.
            OpenData(getargs());
        }

        private void OpenData(string path)
        {
            // Paths shorter than two characters, including the empty string, are ignored.
            if (path.Length >= 2)
            {
                // .prsx is matched case-insensitively anywhere in the path, so C:\Data\A.PRSX
                // opens as a personality under a progress bar.
                if (!string.IsNullOrEmpty(path)
                    && path.ToLowerInvariant().Contains(".prsx"))
                {
                    string fileName = System.IO.Path.GetFileName(path);

                    ProgressBar.ShowProgressBar("Opening " + fileName);
                    model.OpenPeronality(path, false);
                    ProgressBar.StopProgressbar();
                }
                else if (!string.IsNullOrEmpty(path))
                {
                    // Code file extensions are matched case-sensitively; the path is stored in
                    // CommonFunctionalities.LoadCodeFilePath and the Code menu item is then run.
                    if (path.Contains(".hpk") || path.Contains(".lpk") || path.Contains(".clm") || path.Contains(".paf"))
                    {
                        CommonFunctionalities.LoadCodeFilePath = path;
                        model.MenuItemClick("Code");

                    }
                }
            }
        }

        /// <summary>
        /// Handle setting change events from the application's settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)
        {
           
            // SettingChanging is raised before the new value is stored, so e.NewValue is the value
            // being set while the stored setting may still hold the old one.
            string eventName = e.SettingName;
            
            switch (eventName)
            {
                // Each case mirrors one preference into CommonFunctionalities, and some also
                // update every open personality; settings not listed only change their stored
                // value.
                case "UseNPSPAC":
                    CommonFunctionalities.UseNPSPAC = (bool)e.NewValue;
                    SetNPSPACStatus((bool)e.NewValue);
                    break;
                case "IsRangeNew":
                    CommonFunctionalities.IsRangeNew = (bool)e.NewValue;
                    break;
                case "IsRangeOld":
                    CommonFunctionalities.IsRangeOld = (bool)e.NewValue;
                    break;
                case "ShowDeleteConfirmation":
                    CommonFunctionalities.ShowDeleteConfirmation = (bool)e.NewValue;
                    SetShowDeleteConfirmtatus((bool)e.NewValue);
                    break;
                case "EnableSC5Files":
                    SetEnableSC5Files((bool)e.NewValue);
                    break;
                case "CalculatePersonalitySize":
                    // Acts only on a real change, because the update marks every open personality
                    // edited.
                    if ((bool)e.NewValue != CommonFunctionalities.CalculatePersonalitySize)
                        SetCalculatePersonalitySizeStatus((bool)e.NewValue);
                    break;
                case "PersonalityDir":
                    CommonFunctionalities.DefaultPersonalityPath = e.NewValue.ToString();
                    break;
                case "AudioAndConfigDir":
                    CommonFunctionalities.DefaultVACPath = e.NewValue.ToString();
                    break;
                case "TrackDirSession":
                    // Convert.ToBoolean and Convert.ToInt32 accept any convertible boxed value,
                    // whereas the direct casts above require an actual bool.
                    CommonFunctionalities.TrackDirectory = Convert.ToBoolean(e.NewValue);
                    break;
                case "RadioFirmwareDir":
                    CommonFunctionalities.RadioFirmwareDir = e.NewValue.ToString();
                    break;
                case "ExportDir":
                    CommonFunctionalities.DefaultExportDir = e.NewValue.ToString();
                    break;
                case "GlobalSetsDir":
                    CommonFunctionalities.DefaultGlobalSetDir = e.NewValue.ToString();
                    break;
                case "UseMimicRadio":
                    CommonFunctionalities.UseMimicRadio = Convert.ToInt32(e.NewValue);
                    break;
                case "UserProfileDir":
                    CommonFunctionalities.DefaultUserProfilePath = e.NewValue.ToString();
                    break;
            }
        }
        /// <summary>
        /// need to set all the existing user profiles to disable TB non 200P
        /// based on the application preferences setting
        /// </summary>
        /// <param name="status"></param>
        private void SetNPSPACStatus(bool status)
        {

            // The cast result is used directly, so every PersSynopsis of an open personality has
            // to be a PersonalitySynopsisViewModel for this loop to complete.
            foreach (var panel in ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).ListAllPersonalities)
            {
                (panel.PersSynopsis as PersonalitySynopsisViewModel).IsNpspacEnabledInPreference = status;
            }


        }
        private void SetIsRangeNew(bool status)
        {

            // Pushes the range flag into each open personality's synopsis, in the same way as
            // SetNPSPACStatus.
            foreach (var panel in ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).ListAllPersonalities)
            {
                (panel.PersSynopsis as PersonalitySynopsisViewModel).IsRangeNew = status;
            }


        }

        private void SetShowDeleteConfirmtatus(bool status)
        {

            foreach (var panel in ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).ListAllPersonalities)
            {
                (panel.PersSynopsis as PersonalitySynopsisViewModel).IsDeleteConfirmEnabledInPreference = status;
            }
        }
        private void SetEnableSC5Files(bool status)
        {
            // The static flag is set before the panels, so code reading CommonFunctionalities
            // already sees the new value.
            CommonFunctionalities.EnableSC5Files = status;
            foreach (var panel in ((RPMShellViewModel)ViewModelLocator.LocateForView(this)).ListAllPersonalities)
            {
                (panel.PersSynopsis as PersonalitySynopsisViewModel).IsSC5FilesEnabledInPreferences = status;
            }
        }
        #region calculate personality size
        private void SetCalculatePersonalitySizeStatus(bool status)
        {
            // Set first, so the size calculation below runs with the new setting.
            CommonFunctionalities.CalculatePersonalitySize = status;

            RPMShellViewModel PersonalityPanel = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
            // When no view model is located, only the static flag changes.
            if (PersonalityPanel != null)
            {
                // sets the Personality Edited flag
                foreach (var panel in PersonalityPanel.ListAllPersonalities)
                {
                    (panel.PersSynopsis as PersonalitySynopsisViewModel).IsEdited = true;
                }

                // set the active personality size
                var activePane = DockManagers.GetActivePane() as PersonalityPanelViewModel;
                // Only the active pane's size is recalculated here, and only when its synopsis
                // reports itself active.
                if (activePane != null)
                {
                    PersonalitySynopsisViewModel personalitySynopsis = activePane.PersSynopsis as PersonalitySynopsisViewModel;
                    if (personalitySynopsis != null && personalitySynopsis.IsActive)
                    {
                        // GetPersonalitySize returns the plain size at index 0 and the enhanced
                        // size at index 1.
                        List<string> personalitySize = personalitySynopsis.GetPersonalitySize();
                        personalitySynopsis.PersonalitySize = personalitySize[0];
                        personalitySynopsis.EnhancedPersonalitySize = personalitySize[1];
                    }
                }
            }
        }
        #endregion
        private void model_FileSaved(object sender, RoutedEventArgs e)
        {
            // The saved names go to BrowsePersonliaty's list branch, which only records them in
            // recent files and raises FileOpen without reopening them; a 'Saveas' entry is skipped
            // there.
            BrowsePersonliaty(false, (List<string>)sender);

            if (FileSave != null)
            {
                FileSave.Invoke(sender, null);
            }
            // A non-null argument also saves the window's restore bounds and state.
            if (e != null)
                UserSettings.SaveSettings(this.RestoreBounds.Location, this.WindowState, this.RestoreBounds.Size);
        }

        private void DockManagers_OpenClick(object sender, RoutedEventArgs e)
        {
            if (model == null)
            {
                model = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
            }

            try
            {
                // The clicked item's Name must be a MenuItems member; Enum.Parse throws otherwise,
                // and the catch shows a message and rethrows.
                switch ((MenuItems)Enum.Parse(typeof(MenuItems), ((MenuItem)e.OriginalSource).Name))
                {
                    case MenuItems.OpenPersonalityTool:
                        // Opening is refused once the view model already holds MaxPersCount
                        // personalities.
                        if (model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                        {
                            RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                            return;
                        }
                        BrowsePersonliaty();
                        break;

                    case MenuItems.OpenUserProfileTool:
                    case MenuItems.OpenUserProfile:
                        OpenUserProfile(model.OpenedUPCount);
                        break;

                    case MenuItems.OpenVoiceAnnunciationTool:
                    case MenuItems.OpenVoiceAnnunciation:
                        BrowseVoiceAnnunciation(model.OpenedVACCount);
                        break;
                }
            }
            catch
            {
                RPMMessageBox.Show(Translator.Translate.Translate("MenuItemIssue").ToString());
                throw;
            }
        }


        private void DockManagers_OpenCopyClick(object sender, RoutedEventArgs e)
        {
            if (model == null)
            {
                model = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
            }

            // Same limit as a normal open; the chosen file is then opened as a copy.
            if (model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
            {
                RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                return;
            }
            BrowsePersonliaty(true);
        }

        /// <summary>
        /// Set once OpenDocument has built the panes; the tabs it selects while doing so are not
        /// documents of the shell yet (its error panel and radio screen do not exist until it ends).
        /// </summary>
        private bool documentsOpened;

        /// <summary>
        /// The view model of the selected tab (the sender) becomes the shell's active document.
        /// </summary>
        private void DockManagers_PersonalityChange(object sender, RoutedEventArgs e)
        {
            // Ignored until OpenDocument has finished building the panes.
            if (model != null && documentsOpened)
            {
                model.PersonalityChange(sender);
            }
        }

        /// <summary>
        /// A document tab is closing: the shell saves or keeps it (PersonalityClose sets ClosePers,
        /// which the DockManager reads as CloseDock).
        /// </summary>
        private void DockManagers_CloseDockPanel(object sender, RoutedEventArgs e)
        {
            if (model != null)
            {
                // Closes the tab DockManagers currently reports as selected, not the event sender.
                model.PersonalityClose(DockManagers.SelectedObject);
            }
        }

        /// <summary>
        /// "Close All But This" of a tab's menu: the shell saves or keeps the other documents.
        /// </summary>
        private void DockManagers_CloseAllButThisClick(object sender, RoutedEventArgs e)
        {
            if (model != null)
            {
                // The view model's CloseAllButThis command does the work; without a model the
                // click is ignored.
                model.MenuItemClick("CloseAllButThis");
            }
        }

        private void DockManagers_PersSelectionChange(object sender, RoutedEventArgs e)
        {
            // The error icon is disabled on radio operation and home tabs and enabled on every
            // other tab.
            if ((sender is RadioOperationViewModel || sender is HomeViewModel))
            {
                ErrorIconEnableDisable(false);
            }
            else
            {
                ErrorIconEnableDisable(true);
            }

            // With no personalities, user profiles or voice annunciations open, every save button
            // is turned off.
            if (model == null || (model != null
                && model.ListAllPersonalities.Count == 0
                && model.userProfileCollection.Count == 0
                && model.vaCollection.Count == 0))
            {                
                SaveButtonEnableDisable(false, false);
                SaveAllButtonEnableDisable(false);
            }
            else
            {
                SaveAllButtonEnableDisable(true);

                if (sender is PersonalityPanelViewModel)
                {
                    model.OverrideAllowedPersonality(sender as PersonalityPanelViewModel);
                }
                // The second flag is on only for a personality that allows override and whose
                // override is not locked; AllowOverride true but locked gives Save on with the
                // flag off.
                bool shouldOverrideLockedButtonBeEnabled = sender is PersonalityPanelViewModel
  && (sender as PersonalityPanelViewModel).AllowOverride
  && (sender as PersonalityPanelViewModel).IsOverrideNotLocked;

                if (sender != null && sender is PersonalityPanelViewModel)
                {
                    SaveButtonEnableDisable(true, shouldOverrideLockedButtonBeEnabled);
                }
                else if (sender != null && (sender is UserProfileViewModel || sender is VACViewModel))
                {
                    SaveButtonEnableDisable(true, false);
                }
                else
                {
                    SaveButtonEnableDisable(false, false);
                }
            }
        }

        /// <summary>
        /// This is invoked after initial rendering is complete
        /// </summary>
        /// <param name="e"></param>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // When settings were reset and the app must close, shutdown happens after the first
            // render and nothing else runs.
            if (UserSettings.settingsResetAndClose)
            {
                Application.Current.Shutdown();
                return;
            }

            // After a plain reset, a message box shows the window title.
            if (UserSettings.settingsReset)
                RPMMessageBox.Show(this.Title);
        }
        /// <summary>
        /// Menu and Tool bar items Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MenuandToolBarItemClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unknown item names are skipped silently here, unlike DockManagers_OpenClick,
                // which parses without checking first.
                if (Enum.IsDefined(typeof(MenuItems), ((MenuItem)sender).Name.ToString()))
                {
                    var enumValue = (MenuItems)Enum.Parse(typeof(MenuItems), ((MenuItem)sender).Name.ToString());
                    switch (enumValue)
                    {
                        // An explicit no-op for this item.
                        case MenuItems.AddPersonalityTool:
                            break;
                        case MenuItems.Import:
                            // ApplicationSettingsBase.Upgrade copies settings from the previous
                            // application version into the current one.
                            Settings.Default.Upgrade();
                            break;
                        case MenuItems.OpenPersonality:
                        case MenuItems.OpenPersonalityTool:
                            if (model == null)
                            {
                                model = (RPMShellViewModel)ViewModelLocator.LocateForView(this);
                            }
                            if (model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                            {
                                RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                                return;
                            }
                            BrowsePersonliaty();
                            break;
                        case MenuItems.OpenCode:
                            BrowseCode();
                            break;
                        case MenuItems.Exit:
                            // Stops any running progress bar before the window closes.
                            ProgressBar.StopProgressbar();
                            Close();
                            break;
                        case MenuItems.OpenUserProfileTool:
                        case MenuItems.OpenUserProfile:
                            OpenUserProfile(model.OpenedUPCount);
                            break;
                        case MenuItems.OpenVoiceAnnunciationTool:
                        case MenuItems.OpenVoiceAnnunciation:
                            BrowseVoiceAnnunciation(model.OpenedVACCount);
                            break;
                    }
                }
            }
            catch
            {
                RPMMessageBox.Show(Translator.Translate.Translate("MenuItemIssue").ToString());
                // Rethrowing after the message lets the exception reach outer handlers.
                throw;
            }
        }
        /// <summary>
        /// Browse Personality file
        /// </summary>
        /// <param name="copy"></param>
        /// <param name="filenames"></param>
        public static void BrowsePersonliaty(bool copy = false, List<string> filenames = null)
        {
            if (filenames == null)
            {
                // Without names, the user picks one file, and both .prsx and older .prs files are
                // offered.
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.DefaultExt = ".prsx";
                openDialog.Filter = "RPM2 Personality File (*.prsx)|*.prsx|RPM Personality File (*.prs)|*.prs";

                // When the last-used directory is not tracked, the dialog starts in the
                // personality directory, created first if it is missing; with tracking on,
                // InitialDirectory is left unset.
                if (Settings.Default.TrackDirSession == false)
                {
                    if (Settings.Default.PersonalityDir != "" && Directory.Exists(Settings.Default.PersonalityDir) == false)
                    {
                        Directory.CreateDirectory(Settings.Default.PersonalityDir);
                        openDialog.InitialDirectory = Settings.Default.PersonalityDir;
                    }

                    if (Settings.Default.PersonalityDir != "" && Directory.Exists(Settings.Default.PersonalityDir))
                    {
                        openDialog.InitialDirectory = Settings.Default.PersonalityDir;
                    }
                }
                
                // Only an accepted dialog loads the file.
                if (openDialog.ShowDialog().Value)
                {
                    LoadNames(openDialog.FileName, copy);
                }
            }
            else
            {
                foreach (var item in filenames)
                {
                    // Each saved name is recorded without reopening it (onlyload), and empty
                    // entries and the 'Saveas' marker are skipped.
                    if (!string.IsNullOrEmpty(item) && item != "Saveas")
                    {
                        LoadNames(item, copy, true);
                    }
                }
            }
        }
        /// <summary>
        /// Open UserProfile
        /// </summary>
        /// <param name="openedUpCount"></param>
        public static void OpenUserProfile(int openedUpCount)
        {
            // Refuses when MaxUPCount profiles are already open; the count comes from the caller.
            if (openedUpCount >= CommonFunctionalities.MaxUPCount)
            {
                RPMMessageBox.Show(Translator.Translate.Translate("OpenedUPMaxLimit").ToString());
                return;
            }
            BrowseUserProfile();
        }
        /// <summary>
        /// Browse User profile
        /// </summary>
        private static void BrowseUserProfile()
        {
            string fileName = CommonFunctionalities.OpenDlgCommon(true, "UserProfile File (*.upc)|*.upc", ".upc", Settings.Default.UserProfileDir);
            // Nothing opens when the returned name is empty or the shared model is null.
            if (!string.IsNullOrEmpty(fileName) && model != null)
            {
                model.OpenUserProfile(fileName);
            }
        }
        /// <summary>
        /// Check for Personality File Validity
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="validationMessage"></param>
        /// <returns></returns>
        private static bool CheckForPersoanlityValidity(string filename, ref string validationMessage)
        {
            bool isValid = false;
            FileInfo personalityFileInfo = new FileInfo(filename);

            // .prs files skip the check and count as valid; any other extension must carry a
            // version line.
            if (personalityFileInfo.Extension.ToLower() != ".prs")
            {
                try
                {
                    // the fourth line of the personality file holds its version number
                    string tempOutputLineData = string.Empty;
                    using (StreamReader streamReader = personalityFileInfo.OpenText())
                    {
                        // Reads four lines and keeps the last; a file with fewer lines leaves
                        // null, which fails the check below.
                        for (int count = 0; count < 4; count++)
                        {
                            tempOutputLineData = streamReader.ReadLine();
                        }
                    }

                    if (tempOutputLineData != null && tempOutputLineData.Contains(":"))
                    {
                        // Keeps the text after the first colon, so 'Version: 2.10.3' leaves '
                        // 2.10.3'.
                        tempOutputLineData = tempOutputLineData.Substring(tempOutputLineData.IndexOf(":") + 1);
                        // A version without a dot is rejected.
                        if (tempOutputLineData.Contains("."))
                        {
                            isValid = true;
                            var split = tempOutputLineData.Split('.');
                            Int32 temp = 0;
                            // Every dot-separated part must parse as an integer, so ' 2.10.3' is
                            // valid because leading spaces are allowed, and '2.x' is not.
                            foreach (string s in split)
                            {
                                isValid &= Int32.TryParse(s, out temp);
                                // temp is just a spacer here
                            }
                        }
                    }
                }
                catch
                {
                    // An unreadable file shows this message and returns false, which makes
                    // LoadNames show its validation message as well.
                    RPMMessageBox.Show("RPM2 cannot access '" + filename + "' because it is being used by another application.");
                }
            }
            else
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Opens the browse dialog for voice annunciations and passes them to the voice annunciation ViewModel for loading.
        /// </summary>
        /// <param name="maxVACount"></param>
        public static void BrowseVoiceAnnunciation(int maxVACount)
        {
            // The parameter is the number of voice annunciations already open, compared with
            // MaxVACCount.
            if (maxVACount >= CommonFunctionalities.MaxVACCount)
            {
                RPMMessageBox.Show(Translator.Translate.Translate("OpenedVAMaxLimit").ToString());
                return;
            }

            // The filter text comes from translations, and the dialog starts in the default VAC
            // path.
            string fileName = CommonFunctionalities.OpenDlgCommon(true, Translator.Translate.Translate("OpenVACFilter").ToString(), ".VAC", CommonFunctionalities.DefaultVACPath);
            if (!string.IsNullOrEmpty(fileName) && model != null)
            {
                model.OpenVoiceAnnunciation(fileName);
            }
        }
        /// <summary>
        /// get whether personality is incompleted
        /// </summary>
        /// <param name="filenameWithError"></param>
        /// <returns></returns>
        private static PersonalityMRUFileData GetpersonalityMRUFileData(string filenameWithError)
        {
            PersonalityMRUFileData fileData = new PersonalityMRUFileData();
            // Splits 'name;flag': 'C:\p.prsx;1' gives FileName C:\p.prsx and InComplete true,
            // 'C:\p.prsx;0' gives false, and a name without ';' keeps the default InComplete.
            string[] filenames = filenameWithError.Split(';');
            if (filenames.Count() > 1)
            {
                // index1 will be either 0 or 1, the personality is incomplete when this value was 1,
                // because that happens when a personality was saved with an error.
                int index1 = 0;
                // A non-numeric flag leaves index1 at 0, so the file counts as complete.
                Int32.TryParse(filenames[1], out index1);
                fileData.InComplete = index1 >= 1;
            }
            fileData.FileName = filenames[0];
            return fileData;
        }

        /// <summary>
        /// Loads names of Personality files
        /// </summary>
        /// <param name="filenameWithError"></param>
        /// <param name="copy"></param>
        /// <param name="onlyload"></param>
        /// 
        private static void LoadNames(string filenameWithError, bool copy, bool onlyload = false)
        {
            // Translated message shown when validation fails; CheckForPersoanlityValidity receives
            // it by reference.
            string validationErrorMsg = Translator.Translate.Translate("FileCorruptVersionNotCompatible").ToString();

            // Any incoming ';' suffix is dropped, and the flag is worked out again from the file
            // itself below.
            string filename = filenameWithError.Split(';')[0];
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            bool isPersValidated = CheckForPersoanlityValidity(
                filename,
                ref validationErrorMsg);
            // The suffix becomes ';1' or ';0' from the file's error line, or is absent for .prs
            // files or when that line has no colon.
            filenameWithError = PersFileWithError(filename);

            if (isPersValidated)
            {
                #region RecentFilesManager
                // The recent list entry and the FileOpen sender both carry the flagged name, so
                // both see the incomplete flag.
                RecentFilesManager.AddFile(GetpersonalityMRUFileData(filenameWithError), RecentFilesManager.FileType.Personality, true);
                // Raised before the file is opened, and also for names that are only being
                // recorded after a save.
                FileOpen.Invoke(new List<string>() { filenameWithError }, null);
                #endregion

                // onlyload stops here: the name is recorded but nothing is opened.
                if (!onlyload)
                {
                    string fileName = Path.GetFileName(filename);
                    // A normal open needs the shared model; with none, the file is only recorded.
                    if (model != null && !copy)
                    {
                        //Show the progress bar for the opening file
                        ProgressBar.ShowProgressBar("Opening " + fileName + " Personality");
                        model.OpenPeronality(filename, false);
                        //Stop the progressbar
                        ProgressBar.StopProgressbar();
                    }

                    // Copy personality
                    if (copy)
                    {
                        // A copy opens through OpenCopyPeronality under its own progress bar.
                        ProgressBar.ShowProgressBar("Opening " + fileName + " Personality");
                        model.OpenCopyPeronality(filename);
                        ProgressBar.StopProgressbar();
                        return;
                    }
                }
            }
            else
            {
                RPMMessageBox.Show(validationErrorMsg);
            }
        }

        /// <summary>
        /// Command to Launch Code File
        /// </summary>
        public static void BrowseCode()
        {
            // Code files are not opened here; the chosen name only goes into the recent code list.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.DefaultExt = ".dss";
            openDialog.Filter = "Unity Firmware file|*.dss|Feature data files|*.enc|Tracking Data files|*.trk|" +
                "Encryption Module  file|*.ess|Control Head code|*.cmp";

            // A name already in the list is neither moved nor announced again.
            if (openDialog.ShowDialog().Value
                && !Settings.Default.RecentCodeFiles.Contains(openDialog.FileName))
            {
                // Keeps at most seven names, newest first; at seven entries the oldest, at index
                // 6, is dropped before the new one is inserted at 0.
                if (Settings.Default.RecentCodeFiles.Count == 7)
                {
                    Settings.Default.RecentCodeFiles.RemoveAt(6);
                }
                Settings.Default.RecentCodeFiles.Insert(0, openDialog.FileName);
                // FileOpen with a null sender signals that the code list changed.
                FileOpen.Invoke(null, null);
            }
        }

        /// <summary>
        /// RPMCustomMainWindow closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMCustomMainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.Screen primaryScreen = null;
            System.Windows.Forms.Screen currentsScreens1;
            Point PrimaryScreenCordinate;

            // Finds the primary screen, used below when the window lies to the right of it.
            foreach (System.Windows.Forms.Screen s in System.Windows.Forms.Screen.AllScreens)
            {
                if (s.Primary)
                {
                    primaryScreen = s;
                    break;
                }
            }

            currentsScreens1 = System.Windows.Forms.Screen.FromRectangle(new System.Drawing.Rectangle((int)this.Left, (int)this.Top,(int)this.Width, (int)this.Height));
            //the screen with the greatest overlap is returned

            PrimaryScreenCordinate = new Point();
            if (currentsScreens1 != null)
            {
                // A screen starting at or left of the origin, the primary included, uses its own
                // middle minus 200; bounds X -1920 and width 1920 give -1920 + 960 - 200 = -1160.
                if (currentsScreens1.Bounds.X <= 0)
                {
                    PrimaryScreenCordinate.X = currentsScreens1.Bounds.X + (currentsScreens1.Bounds.Width / 2) - 200;
                }
                else if (currentsScreens1.Bounds.X >= primaryScreen.Bounds.Width)
                {
                    PrimaryScreenCordinate.X = (currentsScreens1.Bounds.Width / 2) - 200 + primaryScreen.Bounds.Width;
                }
                else
                {
                    // Any other position uses the primary screen's middle minus 200.
                    PrimaryScreenCordinate.X = (primaryScreen.Bounds.Width / 2) - 200;
                }

                // Y is half the chosen screen's height minus 150, so 1080 gives 390, with no
                // offset added for the screen's top.
                PrimaryScreenCordinate.Y = (currentsScreens1.Bounds.Height / 2) - 150;
            }

            //cordinates for closing app for next time based on previous settings
            UserSettings.SaveSettingsWhileAppClose(this.RestoreBounds.Location, PrimaryScreenCordinate, WindowState, this.RestoreBounds.Size);

            // Temporary voice annunciation folder under the accessible path; it is deleted with
            // all its contents unless binary files are to be kept.
            string masterDir = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + "\\" + RPM2_Utilities.CommonFunctionalities.VATemporaryDir;
            //if we should not keep a copy of the temp personality files, remove them.
            if (!RPM2_View.Properties.Settings.Default.SaveBinaryFiles && Directory.Exists(masterDir))
            {
                // A failed delete is logged with its message, inner exception and stack trace, and
                // closing goes on.
                try
                {
                    Directory.Delete(masterDir, true);
                }
                catch (Exception ex)
                {
                    string exceptionMsg = "Error in RPMShellView.RPMCustomMainWindow_Closing()\n" +
                     ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace;

                    Logger.Log(RPM2_Utilities.RPMLogType.Error, "RPMShellView", exceptionMsg);
                }
            }
        }
        /// <summary>
        /// Update on command menu enable/disable based on the radio operation is running or not
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="isStarted"></param>
        private void RPMShellViewModel_RPMRadioOperationChanged(object operation, bool isStarted)
        {
            // Save All is enabled whenever at least one personality, user profile or voice
            // annunciation is open, whatever the operation state.
            if (model == null || (model != null
                && model.ListAllPersonalities.Count == 0
                && model.userProfileCollection.Count == 0
                && model.vaCollection.Count == 0))
            {
                SaveAllButtonEnableDisable(false);
            }
            else
            {
                SaveAllButtonEnableDisable(true);
            }
        }

        /// <summary>
        /// Gets whether personality was opened with warning.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static string PersFileWithError(string filename)
        {
            // Returns the name unchanged for .prs files, on read errors, or when the third line
            // has no colon.
            string filenameWithError = filename;
            var personalityFileinfo = new FileInfo(filename);

            if (personalityFileinfo.Extension.ToLower() != ".prs")
            {
                try
                {
                    // the third line of the personality file holds the error flag
                    string tempOutputLineData = string.Empty;
                    using (StreamReader streamReader = personalityFileinfo.OpenText())
                    {
                        // Reads three lines and keeps the last; a file with fewer lines leaves
                        // null.
                        for (int count = 0; count < 3; count++)
                        {
                            tempOutputLineData = streamReader.ReadLine();
                        }
                    }

                    if (tempOutputLineData != null && tempOutputLineData.Contains(":"))
                    {
                        // Splitting based on ":" this is to split Warning and Value.
                        string[] splitArray = tempOutputLineData.Split(':');

                        // creating a trimmed value so that if any spaces before or after for : will be reomved
                        // this can happen if there are values like 
                        // Warning :True or Warning     :True or Warning :   True
                        // but at the end space will be removed in all above examples
                        string reqStrPart1 = splitArray[0].Trim();
                        string reqStrPart2 = splitArray[1].Trim();

                        // Compared case-insensitively: 'Error : True' gives ';1', while 'Warning:
                        // True' or 'Error: False' give ';0'.
                        if (reqStrPart1.ToLowerInvariant() == "error" && reqStrPart2.ToLowerInvariant() == "true")
                        {
                            filenameWithError = filenameWithError + ";1";
                        }
                        else
                        {
                            filenameWithError = filenameWithError + ";0";
                        }
                    }
                }
                catch
                {
                    RPMMessageBox.Show("RPM2 cannot access '" + filename + "' because it is being used by another application.");
                }
            }

            return filenameWithError;
        }
        /// <summary>
        /// On Source intialized event for the Rpmshellview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMShellView_SourceInitialized(object sender, EventArgs e)
        {
            // The hook passes every message of this window to WindowProc before WPF handles it.
            HwndSource.FromHwnd
                   (new WindowInteropHelper(this).Handle).AddHook(WindowProc);
        }

        /// <summary>
        /// Window Proc for the customized implementation
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_GETMINMAXINFO:
                    // Limits are replaced only while maximised; otherwise the message is left to
                    // normal processing.
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        WmGetMinMaxInfo(hwnd, lParam);
                        // Setting handled stops WPF's own processing of the message, so the edited
                        // MINMAXINFO stands.
                        handled = true;
                    }
                    break;
                case WM_WINDOWPOSCHANGING:
                    if (WindowState == System.Windows.WindowState.Maximized)
                    {
                        WINDOWPOS position = (WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WINDOWPOS));
                        // A change that does not move the window is left as it is.
                        if ((position.flags & (int)SWP.NOMOVE) != 0)
                        {
                            return IntPtr.Zero;
                        }
                        // The window is read from the handle's root visual, and without one the
                        // message is left untouched.
                        Window wnd = (Window)HwndSource.FromHwnd(hwnd).RootVisual;
                        if (wnd == null)
                        {
                            return IntPtr.Zero;
                        }
                        int MONITOR_DEFAULTTONEAREST = 0x2;
                        IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
                        MONITORINFO monitorInfo = new MONITORINFO();
                        // Work area of the nearest monitor, read afresh on each position change.
                        GetMonitorInfo(monitor, monitorInfo);
                        RECT rcWorkArea = monitorInfo.rcWork;
                        // The height is capped at axisPointer: with axisPointer 1039, a requested
                        // height of 1080 becomes 1039, while a request of 1039 or less is replaced
                        // by the work area height minus one.
                        if (axisPointer < position.cy)
                        {
                            position.cy = axisPointer;
                        }
                        else
                        {
                            position.cy = rcWorkArea.Height - 1;      // make 1 pixel shorter so that no extra window is displayed
                        }
                        // Copies the edited structure back into the memory lParam points to, where
                        // Windows reads it after the hook returns.
                        Marshal.StructureToPtr(position, lParam, true);
                        handled = true;
                    }
                    break;
            }
            // Zero is returned for every message; only the handled flag tells WPF which ones were
            // dealt with.
            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_GETMINMAXINFO
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lParam"></param>
        private void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            // Starts from the structure Windows supplied, so only the maximised position and size
            // change and the tracking limits keep their values.
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            int MONITOR_DEFAULTTONEAREST = 0x2;
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

            // With no monitor found, the structure is written back unchanged.
            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                RECT rcWorkArea = monitorInfo.rcWork;
                RECT rcMonitorArea = monitorInfo.rcMonitor;

                WINDOWINFO Winfo = new WINDOWINFO();

                // GetWindowInfo requires the size field to be set before it fills the structure.
                Winfo.Size = (uint)Marshal.SizeOf(typeof(WINDOWINFO));
                RPMShellView.GetWindowInfo(hwnd, ref Winfo);


                // Offset of the work area inside its monitor: a monitor at 1920,0,3840,1080 with
                // work area 1920,0,3840,1040 gives 0, 0, and a taskbar 40 wide on the left gives x
                // 40.
                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);

                // Work area size with the height one pixel shorter; the work area above gives 1920
                // by 1039.
                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top) - 1;

                // axisPointer only grows: the first maximise sets it, and a taller work area
                // raises it, so maximising at 1039 and then at 1399 keeps 1399 as the cap even
                // after moving back.
                if (axisPointer == 0)
                {
                    axisPointer = mmi.ptMaxSize.y;
                }
                else if (axisPointer < mmi.ptMaxSize.y)
                {
                    axisPointer = mmi.ptMaxSize.y;
                }
            }
            // Written back on every path, so a failed monitor lookup leaves the structure as
            // Windows filled it.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        /// <summary>
        /// Enum to define menu items
        /// </summary>
        public enum MenuItems
        {
            /// <summary>
            /// Calls the Personality Browse method
            /// </summary>
            OpenPersonality,

            /// <summary>
            /// Calls the RPMFIle Open Menu click method
            /// </summary>
            OpenCode,

            /// <summary>
            /// calls Configuration import methods
            /// </summary>
            Import,

            /// <summary>
            /// Closes the application
            /// </summary>
            Exit,

            /// <summary>
            /// Adds personality
            /// </summary>
            AddPersonalityTool,

            /// <summary>
            /// Open Personality commadn on commamnd bar
            /// </summary>
            OpenPersonalityTool,

            /// <summary>
            /// Save tool
            /// </summary>
            SaveTool,
            
            /// <summary>
            /// save all tool
            /// </summary>
            SaveAllTool,
            
            /// <summary>
            /// Validate tool
            /// </summary>
            ValidateTool,
            
            /// <summary>
            /// error panel tool
            /// </summary>
            ErrorpanelTool,
            
            /// <summary>
            /// status panel tool
            /// </summary>
            StatusPanelTool,
            
            /// <summary>
            /// help panel tool
            /// </summary>
            HelpPanelTool,
            
            /// <summary>
            /// write tool
            /// </summary>
            WriteToolTool,
            
            /// <summary>
            /// Read tool
            /// </summary>
            ReadToolTool,
            
            /// <summary>
            /// Code tool
            /// </summary>
            CodeToolTool,

            /// <summary>
            /// Open new menu
            /// </summary>
            New,

            /// <summary>
            /// Override New Personality command.
            /// </summary>
            NewPersonality,

            /// <summary>
            /// Override New UserProfile command.
            /// </summary>
            NewUserProfile,

            /// <summary>
            /// Override New Voice Annunciation command.
            /// </summary>
            NewVoiceAnnunciation,

            /// <summary>
            /// Open a User profile tool
            /// </summary>
            OpenUserProfileTool,

            /// <summary>
            /// Open a Voice Anunciation tool
            /// </summary>
            OpenVoiceAnnunciationTool,

            /// <summary>
            /// OpenUserProfile
            /// </summary>
            OpenUserProfile,

            /// <summary>
            /// OpenVoiceAnnunciation
            /// </summary>
            OpenVoiceAnnunciation

        }
    }
}
