/*
 * Writes log messages to the Windows event log, and backs up user data files before installation.
 * The level methods (TraceEnterMethod through Fatel, and both Log overloads that take a level) all
 * go through PerformLog. PerformLog builds one message string, drops most levels depending on the
 * caller's class name, and passes what remains to Log(RPMLogType, …). That overload registers the
 * event source if needed, writes the entry and echoes it to the console. The backup methods chain
 * three steps: GetUserconfigFilepath finds the newest user config folder, ParaseUserconfig reads a
 * folder setting from it, and BackupFilesToFolder copies matching files into a timestamped folder.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows;
using System.Globalization;
using NLog;


namespace RPM2_Utilities
{
    public static class Logger
    {
        /// <summary>
        /// Category that every logging method takes as its first argument. Several names share a
        /// value with one of the first six members, and .NET does not say which of several names
        /// ToString returns for a shared value, so printing a value such as Options may show any of
        /// its aliases.
        /// </summary>
        public enum ScreenType
        {
            Zones = 0,
            Systems = 1,
            Sets = 2,
            Options = 3,
            RadioOperations = 4,
            Others = 5,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            Option = Options,
            OPTIONS = Options,
            OPTIONS_VIEW = Options,
            OptionView = Options,
            Other = Others,
            RADIO_OPERATION = RadioOperations,
            RadioOperation = RadioOperations,
            SetView = Sets,
            SYSTEM = Systems,
            System = Systems,
            SystemView = Systems,
            TSET = Sets,
            ZONE = Zones,
            /// <summary>
            /// From here on each member has its own value, counting up from 6, so none of them
            /// equal one of the six base members.
            /// </summary>
            ACCESSORYDEVICEOPTIONS_VIEW = 6,
            AlertOptions = 7,
            APNConfig = 8,
            APP_CONSOLE = 9,
            ApplicationLogs = 10,
            ApplicationPreference = 11,
            AudioSettingsView = 12,
            B = 13,
            BackEnd = 14,
            BASE_PAGE = 15,
            Base_Sets = 16,
            BaseP25WAN = 17,
            BaseP25WANGlobal = 18,
            BaseSets = 19,
            BluetoothSettings = 20,
            Channels = 21,
            CommonLogger = 22,
            ConfigOptions = 23,
            Configuration = 24,
            Console = 25,
            Control = 26,
            ConvEmerHomeChannelOption = 27,
            Conventional = 28,
            CoreFramework = 29,
            Cps = 30,
            CreateConfig = 31,
            CUS = 32,
            CustomControl = 33,
            CustomProgrammableMenuView = 34,
            Dataport = 35,
            DATAVIEW = 36,
            Deactivation = 37,
            Default = 38,
            Desktop = 39,
            Diagnostics = 40,
            Dialog = 41,
            DISPLAY = 42,
            DLG = 43,
            DPDMAindow = 44,
            Edacs = 45,
            EDACSGroupSet = 46,
            EdacsIPGroup = 47,
            EDACSSystem = 48,
            EDACSSYSTEMMDT = 49,
            EDIT = 50,
            End_User = 51,
            Err = 52,
            Error = 53,
            ERROR_DIALOG = 54,
            ErrorLogger = 55,
            EXCEPTION = 56,
            Fatal = 57,
            FeatureData = 58,
            File = 59,
            Fleet = 60,
            Form_Main = 61,
            Forms = 62,
            Frame = 63,
            GENERAL = 64,
            General = 65,
            GENERAL_OPTIONS = 66,
            GeneralUI_Screens = 67,
            Global = 68,
            GlobalSetScreen = 69,
            GlobalSetsScreenType = 70,
            GRID_SCREEN = 71,
            GSet = 72,
            GSM = 73,
            GUI = 74,
            HOME_SCREEN = 75,
            IndividualCall = 76,
            INDIVIDUALSCREEN = 77,
            INFO = 78,
            InstallSplashScreenViewModel = 79,
            iScreenType_EDACSIPSystemGridView = 80,
            Level2 = 81,
            Library = 82,
            LIFECYCLE = 83,
            ListScreen = 84,
            LOGCFG_SCREEN_TYPE_1 = 85,
            Login = 86,
            MAIN = 87,
            Main = 88,
            MainModule = 89,
            MainScreen = 90,
            MainView = 91,
            MainWindow = 92,
            MCPTTSystemDetailViewModel = 93,
            MODEL = 94,
            Model = 95,
            ModelError = 96,
            ModelLayer = 97,
            ModelView = 98,
            ModelViewModelConversion = 99,
            Motorola = 100,
            MVVM = 101,
            NetworkConfiguration = 102,
            NetworkOptions = 103,
            NONE = 104,
            None = 105,
            NONSCREEN = 106,
            Normal = 107,
            Operation = 108,
            Overrides = 109,
            P25 = 110,
            P25CONVSETSGRIDVIEW = 111,
            P25GroupsScreen = 112,
            PERSONALITY = 113,
            Personality = 114,
            PersonalityClient = 115,
            PersonalityEdit = 116,
            PersonalityPage = 117,
            PersonalityRelated = 118,
            PersonalityScreen = 119,
            PersonalityViewModel = 120,
            PERSVIEW = 121,
            Plan = 122,
            PopUp = 123,
            Popup = 124,
            PowerUp = 125,
            Presentation = 126,
            PRGCALLOPT = 127,
            PRGSTSICON = 128,
            ProgrammableSwitchesView = 129,
            Programming = 130,
            ProtectedModeCode = 131,
            RADIO = 132,
            RadioConfig = 133,
            RadioDetails = 134,
            RadioInitialization = 135,
            RadioOptions = 136,
            RadioTextLinkMessages = 137,
            RENAME_SCREENS = 138,
            RoboCase = 139,
            RouterConfig = 140,
            RPM = 141,
            RPM2 = 142,
            Rpm2 = 143,
            RPM2VM = 144,
            RPMSHELL = 145,
            ScanEdit = 146,
            Scr01 = 147,
            Scr02 = 148,
            SCR_Preferences = 149,
            ScrAnalogLTR = 150,
            Screen = 151,
            SCREEN__ERROR = 152,
            SCREEN_NONE = 153,
            SCREEN_PERSONALITY = 154,
            SCREEN_WIDGET = 155,
            SCREENVIEW = 156,
            ScrRpm2 = 157,
            Secondary = 158,
            SecurityKeysViewModel = 159,
            Server = 160,
            Service = 161,
            SetupTree = 162,
            Shared = 163,
            SHELL_ACTIONS = 164,
            SITE_LIST = 165,
            SiteList = 166,
            SiteListOptionsDetailed = 167,
            Synopsis = 168,
            SYSTEM_WINDOW = 169,
            SystemParameter = 170,
            SYSTEMS_LIST_SCREEN = 171,
            SystemScanOptions = 172,
            Tab = 173,
            TabScreen = 174,
            TEXTBOX = 175,
            TreeView = 176,
            TrunkFrequency = 177,
            UI = 178,
            UI_Logs = 179,
            UIScreen = 180,
            UIValidation = 181,
            Undefined = 182,
            UNKNOWN = 183,
            UNKW = 184,
            User = 185,
            USERACTION = 186,
            UserInterface = 187,
            UserProfile = 188,
            UserView = 189,
            Utilities = 190,
            Utility = 191,
            VaLogs = 192,
            VIEW = 193,
            View = 194,
            ViewLogs = 195,
            VIEWMODEL = 196,
            ViewModel = 197,
            ViewScreen = 198,
            VM = 199,
            VM_Screen = 200,
            VMUI = 201,
            Voice_Annunciation = 202,
            VoiceAnnunciation = 203,
            Window = 204,
            WorkSpace = 205,
            WPF = 206,
            WriteCode = 207,
            WritePersonality = 208,
            WriteToRadio = 209,
            WriteToRadioException = 210,
            X5200_Personality = 211,
            XmlData = 212,
        }

        #region Private Constants

        /// <summary>
        /// Prefixes that PerformLog puts at the start of each message to show the level the call
        /// came through.
        /// </summary>
        private const String MethodStartLogMessage = "Method Start";
        private const String MethodEndLogMessage = "Method Exit";
        private const string DebugLogMessage = "Debug";
        private const string InfoLogMessage = "Info";
        private const string WarnLogMessage = "Warn";
        private const string ErrorLogMessage = "Error";
        private const string FatelLogMessage = "Fatel";
        /// <summary>
        /// Event source and log name that Log and CreateEventLog both use; CreateEventLog expects
        /// the source to be mapped to exactly this log.
        /// </summary>
        private const string EVT_SOURCE = "BrilaLia RPM2";
        private const string EVT_LOGNAME = "BrilaLia RPM2 EventLog";
        #endregion

        /// <summary>
        /// Debug and Info overwrite this with the caller's class name on every call.
        /// </summary>
        private static string LoggerName = "RPM2_Utilities";

        #region Logger methods

        // ............................................................
        // method to log method entry with specified arguments

        // enumScreentype - 0. Zones
        //                  1. Systems
        // className      - screen name from which logging function is called.

        public static void TraceEnterMethod(Logger.ScreenType enumScreenType, string className, params object[] args)
        {
            // Logged at Trace level, so PerformLog drops it unless className contains one of its
            // four operation markers.
            PerformLog(enumScreenType, LogLevel.Trace,
              MethodStartLogMessage, className, args);
        }

        // ............................................................
        // method to log method exit with specified arguments

        public static void TraceExitMethod(ScreenType enumScreenType, String className, params object[] args)
        {
            PerformLog(enumScreenType, LogLevel.Trace,
              MethodEndLogMessage, className, args);
        }

        // ............................................................
        // method to log debug message
        public static void Debug(ScreenType enumScreenType, String className, params object[] args)
        {
            // Overwrites the shared LoggerName before logging, so this static field holds the last
            // class that called Debug or Info.
            LoggerName = className;
            PerformLog(enumScreenType, LogLevel.Debug,
              DebugLogMessage, className, args);
        }

        // ............................................................
        // method to log info message
        public static void Info(ScreenType enumScreenType, String className, params object[] args)
        {
            LoggerName = className;
            PerformLog(enumScreenType, LogLevel.Info,
              InfoLogMessage, className, args);
        }

        // ............................................................
        // methods to log warning message
        public static void Warn(ScreenType enumScreenType, String className, params object[] args)
        {
            PerformLog(enumScreenType, LogLevel.Warn,
              WarnLogMessage, className, args);
        }

        // ............................................................
        // method to log error message
        public static void Error(ScreenType enumScreenType, String className, params object[] args)
        {
            // Error and Fatal are the only levels that get through PerformLog's class-name filter
            // for every caller.
            PerformLog(enumScreenType, LogLevel.Error,
              ErrorLogMessage, className, args);
        }

        // ............................................................
        // method to log fatal message

        public static void Fatel(ScreenType enumScreenType, String className, params object[] args)
        {
            PerformLog(enumScreenType, LogLevel.Fatal,
              FatelLogMessage, className, args);
        }


        // Level-first form the view models call: Logger.Log(NLog.LogLevel.Error, screen, className, args...).
        public static void Log(LogLevel level, ScreenType enumScreenType, string className, params object[] args)
        {
            // Picks the prefix by the level's ordinal (Trace 0 through Fatal 5). For example,
            // LogLevel.Error has ordinal 4 and gets "Error", the same prefix the Error method
            // uses.
            PerformLog(enumScreenType, level, new[] { "Trace", DebugLogMessage, InfoLogMessage, WarnLogMessage, ErrorLogMessage, FatelLogMessage }[level.Ordinal], className, args);
        }

        // Error logged with the class name first and no screen type.
        public static void Error(string className, params object[] args)
        {
            // Shortcut that files the error under ScreenType.Others.
            Error(ScreenType.Others, className, args);
        }

        /// <summary>
        /// Writes one entry to the event log under the shared source and echoes it to the console
        /// with the local time. Any exception inside the try is written to Trace and swallowed, so
        /// a logging failure does not reach the caller.
        /// </summary>
        public static void Log(RPMLogType logtype, string methodName, string errorMessage)
        {
            EventLog eventLog = new EventLog();
            try
            {
                EventLogEntryType eventLogType;
                // Sorts the level into one of three event-log severities: Error and Fatal become
                // Error; Info, Debug and Trace become Information; Warning stays Warning; any
                // other value is treated as Error.
                switch (logtype)
                {
                    case RPMLogType.Error:
                    case RPMLogType.Fatal:
                        eventLogType = EventLogEntryType.Error;
                        break;
                    case RPMLogType.Info:
                    case RPMLogType.Debug:
                    case RPMLogType.Trace:
                        eventLogType = EventLogEntryType.Information;
                        break;
                    case RPMLogType.Warning:
                        eventLogType = EventLogEntryType.Warning;
                        break;
                    default:
                        eventLogType = EventLogEntryType.Error;
                        break;
                }

                // Registers the source against the shared log on first use, so entries are written
                // even if CreateEventLog was never run.
                if (!EventLog.SourceExists(EVT_SOURCE))
                {
                    EventLog.CreateEventSource(EVT_SOURCE, EVT_LOGNAME);
                }
                eventLog.Source = EVT_SOURCE;
                // When called from PerformLog, methodName is the class name and the message starts
                // with it as well. For example, class Foo gives "Foo : Error:Foo : {x} ".
                eventLog.WriteEntry(methodName + @" : " + errorMessage, eventLogType);
                Console.WriteLine(DateTime.Now.ToString() + " - " + methodName + @": " + errorMessage);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                eventLog.Dispose();
            }
        }

        /// <summary>
        /// Makes sure the event source is mapped to the expected log. A source that exists but
        /// points at another log is deleted along with the two name clashes below, then registered
        /// again, and an information entry records that this happened.
        /// </summary>
        public static void CreateEventLog()
        {
            EventLog eventLog = new EventLog();
            try
            {
                string deletemessage = "";
                // check whether the existing event source is mapped to the expected log.
                if (EventLog.SourceExists(EVT_SOURCE) && EventLog.LogNameFromSourceName(EVT_SOURCE, Environment.MachineName) != EVT_LOGNAME)
                {
                    EventLog.DeleteEventSource(EVT_SOURCE);
                    // This prefix appears only in the creation entry written below, so the entry
                    // shows whether a wrongly mapped source was removed first.
                    deletemessage = "Wrongly mapped event source is deleted. \r\n ";
                    // Also removes a log that carries the source's name, and a source that carries
                    // the log's name.
                    if (EventLog.Exists(EVT_SOURCE))
                        EventLog.Delete(EVT_SOURCE);
                    if (EventLog.SourceExists(EVT_LOGNAME))
                        EventLog.DeleteEventSource(EVT_LOGNAME);
                }
                // Create the event source if it does not exist. 
                if (!EventLog.SourceExists(EVT_SOURCE))
                {
                    EventLog.CreateEventSource(EVT_SOURCE, EVT_LOGNAME);
                    eventLog.Source = EVT_SOURCE;
                    eventLog.WriteEntry(deletemessage + "Jalvelin RPM2 EventLog created with the source Name(Jalvelin RPM2) in EventViewer.", EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                eventLog.Dispose();
            }
        }

        public static void CopyGlobalSetToFolder()
        {
            try
            {
                // Extensions are given without the dot, because BackupFilesToFolder compares them
                // after removing the dot from each file's extension.
                string[] GlobalfileExts = { "cvx", "trx", "icx", "pcx", "dcx", "pgx", "egx", "phx", "eigx", "slx", "ulx", "wanx" };
                // Reads the source folder from the GlobalSetsDir setting, copies into a sibling
                // GlobalSetsSave folder, and names each backup subfolder GlobalBackUp followed by
                // a timestamp.
                BackupFilesToFolder("GlobalSetsDir", "GlobalSetsSave", "GlobalBackUp", GlobalfileExts);
            }
            catch (Exception ex)
            {
                // Error level passes PerformLog's filter for any class name, so failures here
                // reach the event log.
                Logger.Error(Logger.ScreenType.Others, "LoggerManager.CopyGlobalSetToFolder()", ex.Message.ToString());
            }
        }

        public static void CopyPersonalitiesToBackupFolder()
        {
            try
            {
                string[] PersonalityfileExts = { "prs", "prsx" };
                // Same steps as the global-set backup, using the PersonalityDir setting, a
                // PersonalitiesSave folder and PersonalitiesBackUp subfolders.
                BackupFilesToFolder("PersonalityDir", "PersonalitiesSave", "PersonalitiesBackUp", PersonalityfileExts);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Others, "LoggerManager.CopyPersonalitiesToBackupFolder()", ex.Message.ToString());
            }
        }

        public static void BackupFilesBeforeRPM2Installation()
        {
            try
            {
                // Each backup method catches its own exceptions, so a failed global-set backup
                // does not stop the personality backup.
                CopyGlobalSetToFolder();

                CopyPersonalitiesToBackupFolder();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Others, "LoggerManager.BackupFilesBeforeRPM2Installation()", ex.Message.ToString());

            }
        }


        /// <summary>
        /// This method will fetch the most recently modified User config folder of the application.
        /// </summary>
        /// <returns>Returns the Fully qualified path of the User config folder, or an empty string if not found</returns>
        public static string GetUserconfigFilepath()
        {
            // Returns an empty string, after logging an error, when the vendor folder or the
            // strong-name folder is missing or an exception is thrown.
            try
            {
                string Userconfigpath = string.Empty;
                bool cFolderExists = false;
                // The vendor folder under the user profile's AppData\Local.
                string cLocalpath = @"\AppData" + @"\" + @"Local" + @"\" + @"BrilaLia";
                Userconfigpath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                Userconfigpath += cLocalpath;
                string cUserconfigFilePath = "";
                // Now search the company folder
                if (System.IO.Directory.Exists(Userconfigpath))
                {
                    // Takes the first subfolder, in the order GetDirectories returns them, whose
                    // path contains the strong-name marker.
                    foreach (var dirPath in Directory.GetDirectories(Userconfigpath))
                    {
                        if (dirPath.Contains("RPM2.exe_StrongName"))
                        {
                            Userconfigpath = dirPath;
                            cFolderExists = true;
                            break;
                        }
                    }
                }
                else
                {
                    Logger.Error(Logger.ScreenType.Others, "LoggerManager.CopyGlobalSetToFolder()", "AppData\\Local\\BrilaLia folder is not found");
                    return cUserconfigFilePath;

                }
                if (cFolderExists)
                {
                    // Now search the RPM2.exe folder with the Date.
                    cUserconfigFilePath = Userconfigpath;
                    // Starting value earlier than any real folder time, so the first subfolder
                    // always replaces it. For example, with subfolders written at 10:00 and 11:00,
                    // the result ends on the 11:00 one whatever order they are listed in.
                    DateTime currentfoldertime = new DateTime(1900, 01, 01);
                    foreach (var dirPath in Directory.GetDirectories(Userconfigpath))
                    {
                        string foldername = dirPath;
                        DirectoryInfo root = new DirectoryInfo(foldername);
                        DateTime LastModifiedTime = root.LastWriteTime;
                        if (LastModifiedTime > currentfoldertime)
                        {
                            currentfoldertime = LastModifiedTime;
                            cUserconfigFilePath = foldername;
                        }

                    }

                }
                else
                {
                    Logger.Error(Logger.ScreenType.Others, "LoggerManager.CopyGlobalSetToFolder()", "RPM2.Exe_StrongName folder not found under AppData\\Local\\BrilaLia folder");
                    return cUserconfigFilePath;
                }
                return cUserconfigFilePath;

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Others, "LoggerManager.GetUserconfigFilepath()", ex.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// This Function would read the User config file for the setting which is passed has function parameters and 
        /// fetches the Files location specified.
        /// </summary>
        /// <param name="SearchForSetting">Setting name to be retrieved from the Userconfig file specifyy a name from Resx.Setting file</param>
        /// <returns>Returns the Absolute path that is mentioned in the settings</returns>
        public static string ParaseUserconfig(string Userconfigpath, string SearchForSetting)
        {
            // Scans the XML as a stream, remembers the name attribute of the most recent setting
            // element, and returns the first text node seen while that name matches. For example,
            // setting name="PersonalityDir" with a value element containing C:\P returns C:\P.
            // Returns an empty string if the file is missing or no matching text is found.
            bool isSettingFound = false;
            string sPersonalitiesPath = "";
            string sSettingxmlName = "";

            Userconfigpath += "\\\\user.config";
            if (System.IO.File.Exists(Userconfigpath))
            {
                // read xml file
                var reader = XmlReader.Create(Userconfigpath);
                while (reader.Read() && !isSettingFound)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "setting" && reader.HasAttributes)
                        {
                            sSettingxmlName = reader.GetAttribute("name");
                        }
                    }
                    // The remembered name stays in force until the next setting element, so the
                    // text inside the matching setting's child value element is what matches.
                    if ((sSettingxmlName == SearchForSetting) && reader.NodeType == XmlNodeType.Text)
                    {
                        isSettingFound = true;
                        sPersonalitiesPath = reader.Value;
                    }
                }
            }
            return sPersonalitiesPath;
        }

        /// <summary>
        /// Resolves the source folder from the named setting. It copies every file whose extension
        /// is in the list into a new timestamped subfolder of a backup folder that sits beside the
        /// source folder. Each failure is logged at Error level and ends the method.
        /// </summary>
        public static void BackupFilesToFolder(string sSearchFor, string sBackupFolderName, string sBackupSubFolderPattern, string[] cFileExtentsionsList)
        {
            try
            {
                string sGlobalSetFilesPath = "";
                string result = "";

                result = GetUserconfigFilepath();
                if (!string.IsNullOrEmpty(result))
                {
                    sGlobalSetFilesPath = ParaseUserconfig(result, sSearchFor);
                }
                else
                {
                    Logger.Error(Logger.ScreenType.Others, "LoggerManager.BackupFilesToFolder()", sSearchFor + " RPM2 User profile folder not found under AppData\\Local\\BrilaLia\\RPM2.exe_StrongnameXXXXX folder");
                    return;
                }


                if (string.IsNullOrEmpty(sGlobalSetFilesPath))
                {
                    Logger.Error(Logger.ScreenType.Others, "LoggerManager.BackupFilesToFolder()", sSearchFor + " Folder not found in the settings.");
                    return;
                }

                if (System.IO.Directory.Exists(sGlobalSetFilesPath))
                {
                    // The backup folder sits beside the source folder, in the source folder's
                    // parent. For example, source C:\Data\Globals gives C:\Data\GlobalSetsSave.
                    string cGlobalsetBackupFolderPath = sGlobalSetFilesPath.Substring(0, sGlobalSetFilesPath.LastIndexOf('\\')) + @"\\" + sBackupFolderName;
                    if (!System.IO.Directory.Exists(cGlobalsetBackupFolderPath))
                    {
                        System.IO.Directory.CreateDirectory(cGlobalsetBackupFolderPath);
                    }

                    // The timestamp uses the current culture's date format. Colons are replaced
                    // with underscores because Windows file names cannot contain them.
                    string sGlobalBackupLocation = cGlobalsetBackupFolderPath + @"\\" + sBackupSubFolderPattern + System.DateTime.Now.ToString().Trim().Replace(':', '_');
                    System.IO.Directory.CreateDirectory(sGlobalBackupLocation);

                    // The helper's result is filtered again below, so only files whose extension
                    // is in the list are copied.
                    var sourceFiles = CommonFunctionalities.GetGlobalSetFileNames(sGlobalSetFilesPath, cFileExtentsionsList);

                    foreach (var file in sourceFiles)
                    {
                        // restrict the folder files with folder names and inner folder files
                        if (cFileExtentsionsList.Contains(Path.GetExtension(file).Replace(".", "")))
                        {
                            // Copy does not overwrite existing files, so two source files with the
                            // same name would throw on the second. That exception stops the
                            // remaining copies and is logged by the catch below.
                            System.IO.File.Copy(file, Path.Combine(sGlobalBackupLocation, Path.GetFileName(file)));
                        }
                    }
                }
                else
                {
			Logger.Error(Logger.ScreenType.Others, "LoggerManager.BackupFilesToFolder()", sGlobalSetFilesPath.ToString() +" Source folder could not be found in the system");
                }

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Others, "LoggerManager.BackupFilesToFolder()", ex.Message.ToString());
            }
        }

        // ............................................................
        // log messages to the event log
        // 
        // Log Levels: Trace, Debug, Info, Warn, Error, Fatal

        private static void PerformLog(ScreenType enumScreenType,
            LogLevel level, string message, String className,
          params object[] args)
        {
            // Builds the message as prefix, colon, class name, then each argument in braces. For
            // example, Error(Others, "Foo", "bad", 3) gives "Error:Foo : {bad} {3} ". Exceptions
            // are written to Trace and swallowed.
            try
            {
                // Nothing is written while NLog logging is disabled through LogManager.
                if (!LogManager.IsLoggingEnabled())
                    return;

                StringBuilder arguments = new StringBuilder();
                arguments.Append(message);
                arguments.Append(":");
                arguments.Append(className);

                // prepare args
                object[] preparedArgs = null;
                if (args != null && args.Length > 0)
                {
                    arguments.Append(" : ");
                    preparedArgs = new object[args.Length];

                    for (int i = 0; i < args.Length; i++)
                    {
                        // Convert.ToString turns a null argument into an empty string, so it
                        // prints as "{}".
                        string arg = Convert.ToString(args[i]);
                        preparedArgs[i] = arg;
                        arguments.Append("{");
                        arguments.Append(
                          string.Format(CultureInfo.InvariantCulture, "{0}", arg));
                        arguments.Append("} ");
                    }
                }

                string msg = arguments.ToString();

                // perform log
                if (!className.ToUpper().Contains("USBANDBLUETOOTHRADIOOPERATIONS")
                    && !className.ToUpper().Contains("CONNECTIONMANAGER")
                    && !className.ToUpper().Contains("RADIOASYNCTASKEXECUTION")
                    && !className.ToUpper().Contains("WIFIRADIOOPERATION")
                )
                {
                    if (level != LogLevel.Error && level != LogLevel.Fatal)
                        return;
                }
                else if (className.ToUpper().Contains("VIEWMODEL") && (level == LogLevel.Info))
                        return;

                // Converts the NLog level to the matching RPMLogType; Warn, and any level not
                // tested here, falls through to Warning.
                if (level == LogLevel.Error)
                {
                    Logger.Log(RPMLogType.Error, className, msg);
                }
                else if (level == LogLevel.Info)
                {
                    Logger.Log(RPMLogType.Info, className, msg);
                }
                else if (level == LogLevel.Debug)
                {
                    Logger.Log(RPMLogType.Debug, className, msg);
                }
                else if (level == LogLevel.Trace)
                {
                    Logger.Log(RPMLogType.Trace, className, msg);
                }
                else if (level == LogLevel.Fatal)
                {
                    Logger.Log(RPMLogType.Fatal, className, msg);
                }
                else 
                {
                    Logger.Log(RPMLogType.Warning, className, msg);
                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        // ............................................................
        // return the logger instance
        static NLog.Logger LoggerInstance(ScreenType enumScreenType)
        {
            // Returns the same logger named "RPMLog" whatever screen type is passed.
            return LogManager.GetLogger("RPMLog");
        }

        #endregion
    }

}
