/*
 * Collects command-line options into one object whose properties carry OptionAttribute
 * declarations with a switch name and arity. Each setter stores its value, usually selects a
 * DeviceAction for the run, and appends its switch text to InputArguments, which builds up an echo
 * of what was given. Most action setters overwrite Action, so the last action-setting option
 * applied decides the action. ESN and the code-type flags leave Action alone. Multi-value options
 * (/ascii, /lm, /wo, /wao) receive each value through the same setter and tell the first from
 * later ones by checking whether something is already stored. After parsing, VerifyDeviceAction
 * checks the chosen action against the ESN, and Path can fill in a default folder from application
 * settings or from RPM2.exe.config.
 */
using CommandLineParser;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;

namespace RPM2_CLI
{
    ///<summary>
    /// Command line arguments that will be parsed with CommandlineParser with custom validation.
    ///</summary>
    sealed class CommandLineArguments
    {
        /// <summary>
        /// Operation selected for the run. Every value is an explicit integer and 8 is not
        /// assigned. None (99) is the starting value of Action and the only value
        /// VerifyDeviceAction rejects on its own.
        /// </summary>
        public enum DeviceAction
        {
            ActivatePersonality = 1,
            GetRadioInfo = 2,
            ListPersonalityNames = 3,
            LoadCode = 4,
            LoadEncryptionModule = 5,
            LoadVA = 6,
            ReadPersonality = 7,
            RemovePersonality = 9,
            WritePersonality = 10,
            WritePersonalityWithOverrides = 11,
            /// <summary>
            /// Assigned by the /c setter. A /c applied after another action option therefore
            /// replaces that action.
            /// </summary>
            SetCOMPort = 12,
            CH100Firmware = 13,
            SendAscii = 14,
            WriteAndActivatePersonality = 15,
            WriteAndActivatePersonalityWithOverrides = 16,
            GetPersonalityList = 17,
            WriteFeatureDataFile = 18,
            ReadFeatureDataFile = 19,
            None = 99
        };

        // Variables for the Command Line Arguments:
        private bool argumentVerbose = false;
        private bool argumentQuietMode;
        private bool pauseAfterFinish = false;
        private bool help = false;
        private bool argumentGetInfo = false;
        private bool argumentPrintErrorCodes;
        /// <summary>
        /// Each code-type flag keeps its own bool here, but its setter also writes
        /// argumentCodeType, which is what CodeType exposes.
        /// </summary>
        private bool argumentBurnApp;
        private bool argumentBootApp;
        private bool argumentXLP;
        private bool argumentOTP;
        private bool argumentMCU;
        private bool argumentCH721;
        private bool argumentHHC;
        private bool argumentCH25;
        private bool argumentCOMEncryption;

        /// <summary>
        /// Activation name. It is written directly by /a and is also derived from the personality
        /// file name by /wa and /wao. It is read back uppercased through ActivatePersName.
        /// </summary>
        private string argumentActivatePersName = string.Empty;
        private string argumentESN = string.Empty;
        private string argumentLoadCodeFile = string.Empty;
        /// <summary>
        /// Holds only the most recent /lm value. The full set lives in encryptionModuleFiles.
        /// </summary>
        private string argumentLoadEncryptionFile = string.Empty;
        private string argumentOutputFilePath = string.Empty;
        /// <summary>
        /// Folder for read-personality output. When /path is absent, the Path getter may fill it
        /// lazily from DefaultPersonalityPath.
        /// </summary>
        private string argumentPath = string.Empty;
        private string argumentReadFeatureDataFilePath = string.Empty;
        private string argumentReadPersName = string.Empty;
        private string argumentRemovePers = string.Empty;
        /// <summary>
        /// Personality file shared by /w, /wa, /wo and /wao, so the last of these applied keeps its
        /// file here. /wo and /wao also use its emptiness to tell their first value from their
        /// second.
        /// </summary>
        private string argumentWritePersFile = string.Empty;
        private string argumentWritePersOverridesFile = string.Empty;
        /// <summary>
        /// Accumulated echo of the arguments. It grows only through the InputArguments setter,
        /// which appends rather than replaces.
        /// </summary>
        private string inputArguments = string.Empty;

        /// <summary>
        /// Every /lm value in the order it was applied. EncryptionModuleFiles hands out an array
        /// copy of this list.
        /// </summary>
        private List<string> encryptionModuleFiles = new List<string>();
        /// <summary>
        /// First /ascii value. Once it is non-empty, later /ascii values are routed to the output
        /// file instead.
        /// </summary>
        private string argumentAsciiString = string.Empty;
        private string argumentAsciiOutputFilePath = string.Empty;
        private string argumentWriteFeatureDataFile = string.Empty;
        private string argumentPersListSavePath = string.Empty;
        private string argumentComPort = string.Empty;
        /// <summary>
        /// Code type name from the last code-type flag applied. It stays empty when no such flag
        /// was given.
        /// </summary>
        private string argumentCodeType = string.Empty;
        private string argumentUSBCH100 = string.Empty;

        /// <summary>
        /// The determined Device action.
        /// </summary>
        public DeviceAction Action { get; set; } = DeviceAction.None;

        /// <summary>
        /// All state comes from the field initializers. Option values arrive later, one property
        /// setter call at a time.
        /// </summary>
        public CommandLineArguments()
        { }

        /// <summary>
        /// Activate a personality on the radio with a given name.
        /// </summary>
        [OptionAttribute("a", "a", "Activate the personality <persname> on the radio.",
                                                           Arity = ArgumentArity.Unary)]
        public string ActivatePersName
        {
            // Returned uppercased, so /a pers and /a PERS give the same name. The field keeps the
            // raw text, which also holds the name derived by /wa and /wao.
            get { return argumentActivatePersName.ToUpper(); }
            set
            {
                argumentActivatePersName = value;
                // Selects activation. A later action option overwrites this.
                Action = DeviceAction.ActivatePersonality;
                // Appends, for example, "/a PERS " to the echoed arguments.
                InputArguments = $"/a {value}";
            }
        }

        /// <summary>
        /// Sends an ECH command to the radio in ASCII form (e.g.: 8D850441) and displays the response to the Console.
        /// This argument requires 2 values:  /ascii ECHCommand pathToSaveDownloadedData
        /// </summary>
        [OptionAttribute("ascii", "ascii", "Send input ASCII string to a USB radio with an optional path to store the result.",
                                                           Arity = ArgumentArity.Variable)]
        public string AsciiString
        {
            get { return argumentAsciiString; }
            set
            {
                // Both /ascii values pass through this setter. While no command is stored, the
                // value is the command, and any later value is the output path. Example: /ascii
                // CMD C:\out\r.txt stores CMD here and passes C:\out\r.txt to AsciiOutputFile.
                if (string.IsNullOrWhiteSpace(argumentAsciiString))
                {
                    argumentAsciiString = value;
                    // The command is echoed inside quotes.
                    InputArguments = $"/ascii \"{value}\"";
                }
                else
                {
                    // Every value after the first lands here, so a further value replaces the
                    // output path set before it.
                    AsciiOutputFile = value;
                    InputArguments = $"\"{value}\"";
                }
                // Assigned on each call, so either value selects SendAscii.
                Action = DeviceAction.SendAscii;
            }
        }

        /// <summary>
        /// Output path for the /ascii response, settable only from inside the assembly. Its setter
        /// tries to make sure the parent folder exists before keeping the path.
        /// </summary>
        public string AsciiOutputFile
        {
            get { return argumentAsciiOutputFilePath; }
            internal set
            {
                try
                {
                    // For a file that does not exist yet, the parent directory is created first.
                    // CreateDirectory does nothing when the directory is already there.
                    if (!File.Exists(value))
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(value));
                    // Stored only after the directory step has succeeded.
                    argumentAsciiOutputFilePath = value;
                }
                catch
                {
                    // Any exception clears the path instead of propagating. For example, a null
                    // value makes GetDirectoryName return null and CreateDirectory throw, leaving
                    // the output path empty.
                    argumentAsciiOutputFilePath = string.Empty;
                }
            }
        }

        /// <summary>
        /// Folder used for reading personalities when /path is not given. It is recomputed on every
        /// get, so the config file is opened again each time.
        /// </summary>
        public string DefaultPersonalityPath
        {
            get
            {
                // Application-settings value that every failure or empty result below falls back
                // to.
                var defaultPath = Properties.Settings.Default.DefaultPersonalityPath;

                try
                {
                    // Opens the separate RPM2.exe.config file rather than this program's own
                    // configuration, so the value is read from that file's user settings.
                    var configMap = new ExeConfigurationFileMap { ExeConfigFilename = "RPM2.exe.config" };
                    var config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                    // Walks userSettings, then RPM2_View.Properties.Settings, then PersonalityDir.
                    // A missing file, group, section or setting makes a cast or member access
                    // fail, which lands in the catch.
                    var section = ((ClientSettingsSection)((UserSettingsGroup)config.GetSectionGroup("userSettings")).Sections["RPM2_View.Properties.Settings"]).Settings.Get("PersonalityDir");
                    // The setting is stored as serialized XML. The text of its last child node is
                    // taken as the path.
                    var returnValue = section.Value.ValueXml.LastChild.InnerText.ToString();

                    // An empty stored value also falls back to the default.
                    return string.IsNullOrEmpty(returnValue) ? defaultPath : returnValue;
                }
                catch
                {
                    // Every exception is caught here, so a broken or absent config only yields the
                    // default.
                    return defaultPath;
                }
            }
        }


        /// <summary>
        /// List of Free Encryption Module file paths to load.
        /// Uses ENCRYPTION MODULE 1 and ENCRYPTION MODULE 2.
        /// Applies to USB radios.
        /// </summary>
        public string[] EncryptionModuleFiles
        {
            // ToArray builds a new array on each call, so callers cannot change the stored list
            // through it.
            get { return encryptionModuleFiles.ToArray(); }
        }

        /// <summary>
        /// Electronic Serial Number (of the radio).
        /// Applies to USB radios.
        /// </summary>
        [OptionAttribute("esn", "esn", "Set the Electronic Serial Number (ESN) of the radio.",
                                                           Arity = ArgumentArity.Unary)]
        public string ESN
        {
            // Uppercased on read. VerifyDeviceAction treats an empty ESN as no USB radio having
            // been given.
            get { return argumentESN.ToUpper(); }
            set
            {
                argumentESN = value;
                // Does not change Action, so /esn can appear before or after the action option.
                InputArguments = $"/esn {value}";
            }
        }

        /// <summary>
        /// Load Code (XLP/XGP/ECP/CH721 MainApp/OTP/MCU/Burn App/Boot App) file.
        /// Load Code (CH25) file.
        /// </summary>
        [OptionAttribute("lc", "lc", "Load code to the radio from a file.",
                                                           Arity = ArgumentArity.Unary)]
        public string LoadCodeFile
        {
            get { return argumentLoadCodeFile; }
            set
            {
                argumentLoadCodeFile = value;
                // COM radios name their code type through separate flags such as /burnapp. Those
                // flags only set CodeType, so this action stays LoadCode.
                Action = DeviceAction.LoadCode;
                InputArguments = $"/lc {value}";
            }
        }

        /// <summary>
        /// Load Encryption Module file. Can have up to two encryption modules (space separated).
        /// </summary>
        [OptionAttribute("lm", "lm", "Load encryption module to the radio from a file.",
                                                           Arity = ArgumentArity.Variable)]
        public string LoadEncryptionModuleFile
        {
            // Write-only, with one file added per call. For example, /lm a.clm b.clm leaves two
            // entries in encryptionModuleFiles and b.clm in argumentLoadEncryptionFile.
            set
            {
                argumentLoadEncryptionFile = value;
                encryptionModuleFiles.Add(value);
                Action = DeviceAction.LoadEncryptionModule;
                // The switch is echoed only once, because the accumulated text is searched for
                // "/lm" first. The two-file example echoes "/lm a.clm b.clm ".
                if (!InputArguments.Contains("/lm"))
                    InputArguments = $"/lm";
                // Each value is appended after the switch.
                InputArguments = $"{value}";
            }
        }

        /// <summary>
        /// Checks if the user needs help with the CLI.
        /// </summary>
        [OptionAttribute("?", "?", "Provides a usage statement for the application.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool Help
        {
            get { return help; }
            set
            {
                // Help leaves Action untouched, so /? on its own keeps Action at None.
                help = value;
                InputArguments = $"/?";
            }
        }

        /// <summary>
        /// Retrieve the radio details (ESN, Type, Firmware versions). Applies to USB radios.
        /// </summary>
        [OptionAttribute("i", "i", "Provides the radio details ESN, Type, Firmware version ",
                                                           Arity = ArgumentArity.Nullary)]
        public bool GetInfo
        {
            get { return argumentGetInfo; }
            set
            {
                argumentGetInfo = value;
                // Selects GetRadioInfo whatever flag value is passed in.
                Action = DeviceAction.GetRadioInfo;
                InputArguments = $"/i";
            }
        }

        /// <summary>
        /// Specifies the read personality save path.
        /// This argument requires 1 value:  /path Folder
        /// </summary>
        [OptionAttribute("path", "path", "Provides the save path for the Read Personality operation.",
                                                           Arity = ArgumentArity.Unary)]
        public string Path
        {
            get
            {
                // The default folder is used only when no /path was given, a default exists and
                // the action is ReadPersonality. For any other action an unset path stays empty.
                if (string.IsNullOrWhiteSpace(argumentPath) 
                    && !string.IsNullOrWhiteSpace(DefaultPersonalityPath) 
                    && Action == DeviceAction.ReadPersonality)
                {
                    // The default is cached into the field, so later reads skip the config lookup
                    // even if Action changes afterwards.
                    argumentPath = DefaultPersonalityPath;
                }
                return argumentPath; 
            }
            set
            {
                // Strips any run of trailing backslashes and quote characters, so C:\Logs\"
                // becomes C:\Logs. The value must not be null, since TrimEnd is called on it.
                argumentPath = value.TrimEnd(new char[] { '\\', '"' });
                // The trimmed path is echoed, not the raw value.
                InputArguments = $"/path {argumentPath}";
            }
        }

        /// <summary>
        /// Output file that contains pass/fail status. Single Action per run only.  Applies to USB radios.
        /// </summary>
        [OptionAttribute("o", "o", "Output file that contains pass/fail status.",
                                                           Arity = ArgumentArity.Variable)]
        public string OutputFilePath
        {
            get { return argumentOutputFilePath; }
            set
            {
                // A null value is ignored entirely and leaves OutputEntered as it was.
                if (value != null)
                {
                    // Any non-null value requests output logging, even an empty one, which leaves
                    // the path empty.
                    OutputEntered = true;
                    argumentOutputFilePath = value;
                    // Only a non-blank path is echoed, and it is put in quotes. An empty value
                    // echoes a bare /o.
                    if (!string.IsNullOrWhiteSpace(value))
                        InputArguments = $"/o \"{value}\"";
                    else
                        InputArguments = $"/o";
                }
            }
        }

        /// <summary>
        /// Print out Error Codes.
        /// </summary>
        [OptionAttribute("pe", "pe", "Print out Error Codes.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool PrintErrorCodes
        {
            get
            {
                return argumentPrintErrorCodes;
            }
            set
            {
                // This flag neither selects an Action nor adds anything to the echoed arguments.
                argumentPrintErrorCodes = value;
            }
        }

        /// <summary>
        /// Becomes true once OutputFilePath has received a non-null value, even though
        /// OutputFilePath itself may still be empty.
        /// </summary>
        public bool OutputEntered { get; set; }

        /// <summary>
        /// Whether to display the Console window for the application. Prevents the console window from opening.
        /// </summary>
        [OptionAttribute("q", "q", "Provides a usage statement for the application.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool QuietMode
        {
            get { return argumentQuietMode; }
            set
            {
                argumentQuietMode = value;
                // Echoed as /q. Action is left unchanged.
                InputArguments = $"/q";
            }
        }

        /// <summary>
        /// Read the Feature Data File and save it to a PATH.  Applies to USB radios.
        /// This argument requires 1 value:  /rff Path
        /// </summary>
        [OptionAttribute("rff", "rff", "Read the Feature Data File from the radio and store to the input path.",
                                Arity = ArgumentArity.Unary)]
        public string ReadFeatureDataFilePath
        {
            get { return argumentReadFeatureDataFilePath; }
            set
            {
                // Selects ReadFeatureDataFile before the path is stored.
                Action = DeviceAction.ReadFeatureDataFile;
                argumentReadFeatureDataFilePath = value;
                // Trim removes the trailing space when the value is empty, so the setter's added
                // space yields "/rff " rather than a double space.
                InputArguments = $"/rff {value}".Trim();
            }
        }

        /// <summary>
        /// ReadPersonality the personality from the radio and save it with the active personality name.
        /// </summary>
        [OptionAttribute("r", "r", "ReadPersonality personality from radio with the specified name.",
                                Arity = ArgumentArity.Variable)]
        public string ReadPersName
        {
            // Uppercased on read. An empty name, as with a bare /r, comes back empty.
            get { return argumentReadPersName.ToUpper(); }
            set
            {
                Action = DeviceAction.ReadPersonality;
                argumentReadPersName = value;
                // Trim keeps a bare /r from leaving a double space in the echo.
                InputArguments = $"/r {value}".Trim();
            }
        }

        /// <summary>
        /// Remove a personality from the radio with a given name.  Applies to USB radios.
        /// </summary>
        [OptionAttribute("rem", "rem", "Remove the specified personality from the radio.",
                                Arity = ArgumentArity.Unary)]
        public string RemovePersName
        {
            get { return argumentRemovePers.ToUpper(); }
            set
            {
                argumentRemovePers = value;
                // Selects RemovePersonality. The name is uppercased only when it is read through
                // the getter.
                Action = DeviceAction.RemovePersonality;
                InputArguments = $"/rem {value}";
            }
        }

        /// <summary>
        /// The setter appends rather than assigns. Each assignment adds the value plus one space,
        /// so after /esn X and /r the text is "/esn X /r ". It can never be cleared through the
        /// setter.
        /// </summary>
        public string InputArguments
        { get { return inputArguments; } set { inputArguments = inputArguments + value + " "; } }

        /// <summary>
        /// Help file property for printing help to the console.
        /// </summary>
        public static string Usage
        {
            // Builds the full help text on each access. Nothing in it depends on parsed state.
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("***                        RPM2 COMMAND LINE USAGE                          ***");
                sb.AppendLine("*******************************************************************************");

                sb.AppendLine("    RPM2_CLI [/?] | [/pe] | [/i] | [/esn <radioesn> | /c <portnumber>] /a <persname> |");
                sb.AppendLine("             /lc <filename> [<loadcodetype>] | /lch <filename> | /lm <filename1> <filename2> |");
                sb.AppendLine("             /lm <filename1> <filename2> | /pl <perslistsavepath> |");
                sb.AppendLine("             /rem <persname> | /r [<persname>] [/path <readsavepath>] | [/rff <readfeatsavepath>] |");
                sb.AppendLine("             /w <filename> | /wa <filename> | /wo <persfilename> <overridesfilename> ");
                sb.AppendLine("             /wao <persfilename> <overridesfilename> | /wff <featfile>]");
                sb.AppendLine("             [/o [filename] | /v] | /q]");
                sb.AppendLine("    Required:");
                sb.AppendLine("      /i     (USB ONLY) Display radio ESN, Type, Firmware versions.");
                sb.AppendLine("      --- OR ---");
                sb.AppendLine("      /?     Display help.");
                sb.AppendLine("      --- OR ---");
                sb.AppendLine("      /pe    Print out error codes.");
                sb.AppendLine("      --- OR ---");
                sb.AppendLine("      /esn   (USB ONLY) Set the Electronic Serial Number (ESN) of the radio.");
                sb.AppendLine("               Ex: /esn A40302000012");
                sb.AppendLine("      --- OR ---");
                sb.AppendLine("      /c     (COM ONLY) Set the COM port number of the connected radio.");
                sb.AppendLine("               Ex: /c 1 ");
                sb.AppendLine("      --- AND one Action below ---");
                sb.AppendLine("    Action: (Only one is permitted)");
                sb.AppendLine("      /a     (USB ONLY) Activate the input personality on the radio.");
                sb.AppendLine("             Must provide the personality name as it appears on the radio.");
                sb.AppendLine("               Ex: /a PERSNAME");
                sb.AppendLine("      /lc    Load code to the radio from a file.");
                sb.AppendLine("             COM Port radios must provide a <loadcodetype> from the list below.");
                sb.AppendLine("             /burnapp   To load Burn App files.");
                sb.AppendLine("             /bootapp   To load Boot App files.");
                sb.AppendLine("             /ecp       NO LONGER USED!!! Please use /xlp.");
                sb.AppendLine("             /xlp       To load ECP/XGP/XLP firmware files.");
                sb.AppendLine("             /mcu       To load MCU files.");
                sb.AppendLine("             /otp       To load OpenSky (OTP) files.");
                sb.AppendLine("             /ch721ma   To load CH-721 Main App files.");
                sb.AppendLine("             /hhc       To load HHC files.");
                sb.AppendLine("             /ch25ma    To load CH-25 Main App files.");
                sb.AppendLine("             /enc       To load Encryption Module files.");
                sb.AppendLine("               Ex (USB): /lc \"C:\\ProgrammingFiles\\XL200.hpk\"");
                sb.AppendLine("               Ex (COM): /lc \"C:\\RadioCode\\pburnapp.cmp\" /burnapp");
                sb.AppendLine("               Ex (COM): /lc \"C:\\RadioCode\\XLP_R05D05.cmp\" /ecp");
                sb.AppendLine("      /lm    (USB ONLY) Load up to two encryption modules to the radio.");
                sb.AppendLine("               Ex: /lm \"C:\\ProgrammingFiles\\DES_CFB.clm\"");
                sb.AppendLine("      /lch   (USB ONLY) Load CH100 code to the radio from a file.");
                sb.AppendLine("               Ex: /lch \"C:\\ProgrammingFiles\\CH100.dss\"");
                sb.AppendLine("      /pl    (USB ONLY) Retrieves the Personality List from the Radio and prints to console");
                sb.AppendLine("              in a CSV format.");
                sb.AppendLine("               Ex: /pl");
                sb.AppendLine("             Can optionally save the output to a file.");
                sb.AppendLine("               Ex: /pl C:\\PersonalitySavePath\\path.csv");
                sb.AppendLine("      /r     Read the Active Personality from the radio and save it to a file.");
                sb.AppendLine("               Ex: /r");
                sb.AppendLine("             (USB ONLY) Can optionally provide a specific personality name to read from the radio.");
                sb.AppendLine("               Ex: /r PERSONALITYNAME");
                sb.AppendLine("      /rff   (USB ONLY) Read the Feature Data File from the radio and save it to input file path.");
                sb.AppendLine("               Ex: /rff C:\\FeatureDataFilePath");
                sb.AppendLine("      /rem   (USB ONLY) Remove the input personality from the radio.");
                sb.AppendLine("               Ex: /rem PERSONALITYNAME");
                sb.AppendLine("      /w     Write the input personality to the radio from a file.");
                sb.AppendLine("               Ex: /w C:\\ProgrammingFiles\\PERSNAME.prsx");
                sb.AppendLine("      /wa    (USB ONLY) Write and Activate the input personality to the radio from a file.");
                sb.AppendLine("               Ex: /w C:\\ProgrammingFiles\\PERSNAME.prsx");
                sb.AppendLine("      /wo    Write the input personality to the radio from a file with the");
                sb.AppendLine("             overrides from the comma separated parameters.");
                sb.AppendLine("               Ex: /wo C:\\ProgrammingFiles\\PERSNAME.prsx C:\\ProgrammingFiles\\Overrides.csv");
                sb.AppendLine("      /wao   (USB ONLY) Write and Activate the input personality to the radio from a file with the");
                sb.AppendLine("             overrides from the comma separated parameters.");
                sb.AppendLine("               Ex: /wo C:\\ProgrammingFiles\\PERSNAME.prsx C:\\ProgrammingFiles\\Overrides.csv");
                sb.AppendLine("      /wff   (USB ONLY) Write the input Feature Data File to the radio.");
                sb.AppendLine("               Ex: /wff C:\\FeatureDataFilePath\\A40301000125_XL200P.fss");
                sb.AppendLine("    Optional:");
                sb.AppendLine("      /m     (USB ONLY) specifies connection is for Mobile radio connected via CH.");
                sb.AppendLine("      /path  Path to save the read personality. If not provided, is set to default location.");
                sb.AppendLine("               Ex: /path C:\\PersonalitySavePath");
                sb.AppendLine("      /o     By default, logs append the results to C:\\Users\\Public\\Documents\\RPM2\\Log\\RPM2_CLI_Log.csv.");
                sb.AppendLine("               Ex: /o");
                sb.AppendLine("             Optionally a path can also be provided.");
                sb.AppendLine("               Ex: /o C:\\ProgrammingFiles\\A40200000260.csv");
                sb.AppendLine("             If a path but no filename is given, the default filename (RPM2_CLI_Log.csv)");
                sb.AppendLine("             will be used.");
                sb.AppendLine("               Ex: /o \"C:\\ProgrammingFiles\" (will save to C:\\ProgrammingFiles\\RPM2_CLI_Log.csv.");
                sb.AppendLine("             See LOGGING OUTPUT FILE INFO section at the bottom for what info gets logged.");
                sb.AppendLine("      /v     Verbose logging. Only used with Output Logging.");
                sb.AppendLine("               Ex: /o /v ");
                sb.AppendLine("      /q     Prevents the Console Window from opening.");
                sb.AppendLine("               Ex: /q ");
                sb.AppendLine();
                sb.AppendLine("Examples:");
                sb.AppendLine("   > Reads the Active Personality from USB radoi and saves to a non-default folder.");
                sb.AppendLine("     RPM2_CLI /esn A40300000284 /r /path \"C:\\Personalities\"");
                sb.AppendLine("   > Write C:\\RPM_Personalities\\PRSNAME.prsx Personality to USB radio.");
                sb.AppendLine("     RPM2_CLI /esn A40300000284 /w \"C:\\RPM_Personalities\\PRSNAME.prsx\"");
                sb.AppendLine("   > Activates PRSNAME Personality on USB radio and outputs logs to default location.");
                sb.AppendLine("     RPM2_CLI /esn A40300000284 /a PRSNAME /o");
                sb.AppendLine("   > Loads code to USB radio and outputs verbose logs to default location.");
                sb.AppendLine("     RPM2_CLI /esn A40300000284 /lc \"C:\\RadioCode\\XL200.hpk\" /o /v");
                sb.AppendLine("   > Reads the available personality from COM 1 and save it in <pathtosave>");
                sb.AppendLine("     RPM2_CLI /c 1 /r /path C:\\PerSavePath");
                sb.AppendLine("   > Writes MG.prsx to the radio at COM 2");
                sb.AppendLine("     RPM2_CLI /c 2 /w \"C:\\Users\\Public\\Documents\\RPM2\\Personalities\\MG.prsx\"");
                sb.AppendLine("   > Loads Burnapp to COM 1 and outputs verbose logs to default location");
                sb.AppendLine("     RPM2_CLI /c 1 /lc C:\\RadioCode\\pburnapp.cmp /burnapp /o /v");
                sb.AppendLine();
                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("***                        PERSONALITY OVERRIDES                            ***");
                sb.AppendLine("*******************************************************************************");
                // Describes the overrides CSV used by /wo and /wao. This class itself stores only
                // that file's path.
                sb.AppendLine("    Overrides are provided in a CSV file format.  First row needs to contain");
                sb.AppendLine("    the following line:");
                sb.AppendLine("           COM/ESN,BeOnHomeUnitID,ConvMDCID(Hex),EdacsLID,EdacsIpLID,");
                sb.AppendLine("           P25ConvMDCID(Hex),P25ConvUnitID,P25TrunkUnitID,MiscIndvRSI,");
                sb.AppendLine("           MiscRadioIpAddr,GStarOption(Value: STD or EXT),GStarID");
                sb.AppendLine("    Every subsequent line should contain applicable overrides.  All overrides must have a value.");
                sb.AppendLine("      - Use 0 to indicate that you do not want to override the numeric values.");
                sb.AppendLine("      - Use 0.0.0.0 if you do not want to override the IP Address or it does not apply.");
                sb.AppendLine("      - Use STD if you do not want to override a GStarOption or it does not apply.");
                sb.AppendLine("    Ex: A40205002E2C,0,0,1491140,1491140,3A34,1491140,1491140,0,10.28.194.211,STD,0");

                sb.AppendLine();
                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("***                        LOGGING OUTPUT FILE INFO                         ***");
                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("    When the '/o' argument is used, the output is in a CSV Format with the ");
                sb.AppendLine("    following columns:");
                sb.AppendLine("       ESN,Action,Success,StartTime,EndTime,InputArgs,Status");
                sb.AppendLine("    This is a short description of the contents of each column:");
                sb.AppendLine("       - ESN:         The Electronic Serial Number (EID) of the device.");
                sb.AppendLine("       - Action:      Action being performed on the radio.");
                sb.AppendLine("       - Success:     Whether the Action was successful. (True|False)");
                sb.AppendLine("       - StartTime:   Time the Action Started.");
                sb.AppendLine("       - EndTime:     Time the Action Ended.");
                sb.AppendLine("       - InputArgs:   The input command line arguments for the action.");
                sb.AppendLine("       - Status:      Logging status for debugging. The Verbose (/v) logging");
                sb.AppendLine("                      option adds more info here.");
                sb.AppendLine();
                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("***                          MISCELLANEOUS INFO                             ***");
                sb.AppendLine("*******************************************************************************");
                sb.AppendLine("    - If any path contains a space, there must be quotes (\"\") surrounding the path.");
                sb.AppendLine("         Incorrect: /path C:\\Personality Files");
                sb.AppendLine("         Correct:   /path \"C:\\Personality Files\"");
                // The Path setter strips trailing backslashes and quotes, but the OutputFilePath
                // setter stores /o values as given.
                sb.AppendLine("    - Folder paths must not have a trailing slash (\\).");
                sb.AppendLine("         Incorrect: /o \"C:\\Logs\\\"");
                sb.AppendLine("         Correct:   /o \"C:\\Logs\"");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Verbose logging. Applies to USB radios logged with Output /o argument.
        /// </summary>
        [OptionAttribute("v", "v", "Log the verbose output to the command line.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool Verbose
        {
            get { return argumentVerbose; }
            set
            {
                // Echoed as /v. This class does not check whether /o was also given.
                argumentVerbose = value;
                InputArguments = $"/v";
            }
        }

        /// <summary>
        /// Verify the device action, after all arguments are parsed. Validates individual arguments are not defaults (null, 0). Also, checks for invalid combinations of arguments
        /// </summary>
        public bool VerifyDeviceAction(out string errorMessage)
        {
            // Initialize error message to empty string
            errorMessage = string.Empty;

            // Initialize return var to TRUE
            bool returnValue = true;

            /******************************** BOTH DEV MODES ********************************/
            // Check if Personality Activation is being performed with COM port CH
            if ((Action == DeviceAction.WriteAndActivatePersonality ||
                Action == DeviceAction.WriteAndActivatePersonalityWithOverrides ||
                Action == DeviceAction.ActivatePersonality) &&
                string.IsNullOrEmpty(ESN))
            {
                // Activation needs an ESN. For example, /a PERS without /esn selects
                // ActivatePersonality with an empty ESN and fails here with this message.
                returnValue = false;
                errorMessage = "Personality Activation only applies to USB radios. Please add a USB radio and retry the command.";
            }
            else if (string.IsNullOrEmpty(ESN) && Action == DeviceAction.GetPersonalityList)
            {
                // Listing personalities likewise requires an ESN. This branch runs only when the
                // activation check above did not match.
                returnValue = false;
                errorMessage = "Retrieving the Personality List only applies to USB radios. Please add a USB radio and retry the command.";
            }
            else
                returnValue = Action != DeviceAction.None;

            // In the last branch the result only says whether some action was chosen, and
            // errorMessage stays empty. A false return can therefore carry no text, as when only
            // /? or only /esn was given.
            return returnValue;
        }

        /// <summary>
        /// Write the Feature Data File to the radio from a given file.  Applies to USB radios.
        /// This argument requires 1 value:  /wff Filename
        /// </summary>
        [OptionAttribute("wff", "wff", "Write the Feature Data File with the provided filename.",
                                                           Arity = ArgumentArity.Unary)]
        public string WriteFeatureDataFile
        {
            get { return argumentWriteFeatureDataFile; }
            set
            {
                argumentWriteFeatureDataFile = value;
                // Selects WriteFeatureDataFile. The file path is kept without trimming or quoting.
                Action = DeviceAction.WriteFeatureDataFile;
                InputArguments = $"/wff {value}";
            }
        }

        /// <summary>
        /// Write the personality to the radio from a given save location/name.
        /// </summary>
        [OptionAttribute("w", "w", "Write the personality with the provided filename.",
                                                           Arity = ArgumentArity.Unary)]
        public string WritePersFile
        {
            get { return argumentWritePersFile; }
            set
            {
                // Shares its field with /wa, /wo and /wao, so whichever of these is applied last
                // decides the file.
                argumentWritePersFile = value;
                Action = DeviceAction.WritePersonality;
                InputArguments = $"/w {value}";
            }
        }

        /// <summary>
        /// Write the personality to the radio from a given save location/name and then Activate it.
        /// </summary>
        [OptionAttribute("wa", "wa", "Write and Activate the personality with the provided filename.",
                                                           Arity = ArgumentArity.Unary)]
        public string WriteAndActivatePersFile
        {
            // Reads the same field as WritePersFile.
            get { return argumentWritePersFile; }
            set
            {
                argumentWritePersFile = value;
                // Derives the activation name from the file name, dropping the folder and
                // extension.
                var tempPersName = System.IO.Path.GetFileNameWithoutExtension(argumentWritePersFile);
                // Names are cut to 16 characters. C:\P\VERYLONGPERSONALITYNAME.prsx gives
                // VERYLONGPERSONALITYNAME, which is 23 characters, and so activates as
                // VERYLONGPERSONAL.
                argumentActivatePersName = tempPersName.Length > 16 ? tempPersName.Substring(0, 16) : tempPersName;
                Action = DeviceAction.WriteAndActivatePersonality;
                InputArguments = $"/wa {value}";
            }
        }

        /// <summary>
        /// Write the personality to the radio from a given save location with an overrides file containing overrides.
        /// </summary>
        [OptionAttribute("wo", "wo", "WritePersonality the personality from the input file with overrides from a CSV file.", 
                                                           Arity = ArgumentArity.Binary)]
        public string WritePersOverridesFile
        {
            // Overrides CSV path. WriteAndActivatePersOverridesFile reads and writes the same
            // field.
            get { return argumentWritePersOverridesFile; }
            set
            {
                // Both values arrive through this one setter. While no personality file is stored,
                // the value is the personality file. Otherwise it is the overrides CSV. Example:
                // /wo A.prsx O.csv stores A.prsx first, then O.csv.
                if (string.IsNullOrWhiteSpace(WritePersFile))
                {
                    argumentWritePersFile = value;
                    InputArguments = $"/wo {value}";
                }
                else
                {
                    argumentWritePersOverridesFile = value;
                    // Only the bare path is echoed, following the "/wo A.prsx " already appended.
                    InputArguments = value;
                }
                // Assigned on both calls, so either value selects WritePersonalityWithOverrides.
                Action = DeviceAction.WritePersonalityWithOverrides;
            }
        }

        /// <summary>
        /// Write and Activate the personality to the radio from a given save location/name with an overrides file containing overrides.
        /// </summary>
        [OptionAttribute("wao", "wao", "Write and Activate the personality from the input file with overrides from a CSV file.",
                                                           Arity = ArgumentArity.Binary)]
        public string WriteAndActivatePersOverridesFile
        {
            get { return argumentWritePersOverridesFile; }
            set
            {
                // Same two-step split as /wo. It tests the field directly and also derives the
                // activation name from the first value.
                if (string.IsNullOrWhiteSpace(argumentWritePersFile))
                {
                    argumentWritePersFile = value;
                    var tempPersName = System.IO.Path.GetFileNameWithoutExtension(argumentWritePersFile);
                    // Same 16-character cut as /wa.
                    argumentActivatePersName = tempPersName.Length > 16 ? tempPersName.Substring(0, 16) : tempPersName;
                    InputArguments = $"/wao {value}";
                }
                else
                {
                    argumentWritePersOverridesFile = value;
                    InputArguments = value;
                }
                // Assigned on both calls.
                Action = DeviceAction.WriteAndActivatePersonalityWithOverrides;
            }
        }

        /// <summary>
        /// Set the COM Port Number.  Applies to COM radios.
        /// </summary>
        [OptionAttribute("c", "c", "Set COM Port of the radio.",
                                                           Arity = ArgumentArity.Unary)]
        public string COMPort
        {
            // Uppercased on read.
            get { return argumentComPort.ToUpper(); }
            set
            {
                argumentComPort = value;
                // Replaces any action applied before /c, and any action option applied after /c
                // replaces it in turn. So /c 1 /r, applied in that order, ends with
                // ReadPersonality.
                Action = DeviceAction.SetCOMPort;
                InputArguments = $"/c {value}";
            }
        }

        /// <summary>
        /// Empty until one of the code-type flags below is applied. After that it holds the name
        /// set by the last flag applied.
        /// </summary>
        public string CodeType
        {
            get { return argumentCodeType; }
        }

        /// <summary>
        /// Load Burn app (Bootloader) code file.
        /// </summary>
        [OptionAttribute("burnapp", "burnapp", "Load Burn app to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool BurnApp
        {
            get { return argumentBurnApp; }
            set
            {
                argumentBurnApp = value;
                // The code type name is stored whatever flag value is passed in.
                argumentCodeType = "BurnApp";
                InputArguments = $"/burnapp";
            }
        }

        /// <summary>
        /// Load Boot app (Debrick) code file.
        /// </summary>
        [OptionAttribute("bootapp", "bootapp", "Load Boot app to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool BootApp
        {
            get { return argumentBootApp; }
            set
            {
                argumentBootApp = value;
                argumentCodeType = "BootApp";
                InputArguments = $"/bootapp";
            }
        }

        /// <summary>
        /// Load ECP/XGP/XLP code file.
        /// </summary>
        [OptionAttribute("ecp", "ecp", "Deprecated Code Type. Please use /ecp.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool ECP
        {
            // Write-only. It has the same effect as /xlp.
            set
            {
                // ECP and XLP both set argumentXLP, name the code type ECP and echo /xlp, so the
                // two switches cannot be told apart afterwards.
                argumentXLP = value;
                argumentCodeType = "ECP";
                InputArguments = $"/xlp";
            }
        }

        /// <summary>
        /// Load ECP/XGP/XLP code file.
        /// </summary>
        [OptionAttribute("xlp", "xlp", "Load ECP/XGP/XLP firmware to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool XLP
        {
            // Has no getter. The flag is visible only through CodeType.
            set
            {
                argumentXLP = value;
                argumentCodeType = "ECP";
                InputArguments = $"/xlp";
            }
        }

        /// <summary>
        /// Load OTP code file.
        /// </summary>
        [OptionAttribute("otp", "otp", "Load OTP to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool OTP
        {
            get { return argumentOTP; }
            set
            {
                argumentOTP = value;
                // The stored name matches the switch meaning but not its text. The /otp switch
                // gives OTP.
                argumentCodeType = "OTP";
                InputArguments = $"/otp";
            }
        }

        /// <summary>
        /// Load MCU file.
        /// </summary>
        [OptionAttribute("mcu", "mcu", "Load MCU to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool MCU
        {
            get { return argumentMCU; }
            set
            {
                argumentMCU = value;
                argumentCodeType = "MCU";
                InputArguments = $"/mcu";
            }
        }

        /// <summary>
        /// Load CH721 MainApp file.
        /// </summary>
        [OptionAttribute("ch721ma", "ch721ma", "Load CH721MainApp to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool CH721MainApp
        {
            get { return argumentCH721; }
            set
            {
                argumentCH721 = value;
                // /ch721ma gives CH721MainApp as the code type name.
                argumentCodeType = "CH721MainApp";
                InputArguments = $"/ch721ma";
            }
        }

        /// <summary>
        /// Load HHC file.
        /// </summary>
        [OptionAttribute("hhc", "hhc", "Load HHC CH731 to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool HHC
        {
            get { return argumentHHC; }
            set
            {
                argumentHHC = value;
                argumentCodeType = "HHC";
                InputArguments = $"/hhc";
            }
        }

        /// <summary>
        /// Load CH25 MainApp file.
        /// </summary>
        [OptionAttribute("ch25ma", "ch25ma", "Load CH25 Main App to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool CH25
        {
            get { return argumentCH25; }
            set
            {
                argumentCH25 = value;
                // /ch25ma gives CH25MainApp as the code type name.
                argumentCodeType = "CH25MainApp";
                InputArguments = $"/ch25ma";
            }
        }

        /// <summary>
        /// Load Encryption file.
        /// </summary>
        [OptionAttribute("enc", "enc", "Load encryption to the radio from a file.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool COMEncryption
        {
            get { return argumentCOMEncryption; }
            set
            {
                argumentCOMEncryption = value;
                // /enc gives XGEncryption as the code type name.
                argumentCodeType = "XGEncryption";
                InputArguments = $"/enc";
            }
        }

        /// <summary>
        /// Load Code (CH100) file.
        /// </summary>
        [OptionAttribute("lch", "lch", "Load CH100 code to the radio from a file.",
                                                           Arity = ArgumentArity.Unary)]
        public string LoadCH100File
        {
            get { return argumentUSBCH100; }
            set
            {
                argumentUSBCH100 = value;
                // Selects CH100Firmware. This file is kept apart from LoadCodeFile.
                Action = DeviceAction.CH100Firmware;
                InputArguments = $"/lch {value}";
            }
        }

        /// <summary>
        /// Set property to pause the application.
        /// </summary>
        [OptionAttribute("pause", "pause", "Pause after processing is completed.",
                                                           Arity = ArgumentArity.Nullary)]
        public bool PauseAfterFinish
        {
            get { return pauseAfterFinish; }

            set { }
        }

        /// <summary>
        /// Retrieve the Personality List from the radio. If an output path is provided, tries to save the file there. Otherwise, prints to the Console window.
        /// </summary>
        [OptionAttribute("pl", "pl", "Retrieve Personality List from the radio.",
                                                           Arity = ArgumentArity.Variable)]
        public string GetPersListSavePath
        {
            get { return argumentPersListSavePath; }
            set 
            { 
                argumentPersListSavePath = value;
                // A blank or missing value echoes a bare /pl. Otherwise the save path follows the
                // switch.
                InputArguments = string.IsNullOrEmpty(value) ? $"/pl" : $"/pl {value}";
                // Selected whether or not a path was given. VerifyDeviceAction then requires an
                // ESN for this action.
                Action = DeviceAction.GetPersonalityList; 
            }
        }
    }
}
