/*
 * Runs serial-port radio jobs for one COM connection: reading radio and firmware-version details,
 * reading and writing a personality, listing, extracting, writing and removing voice audio files,
 * formatting flash, and loading firmware or encryption code. Most radio commands go through one
 * ManagedRadioConn instance, whose properties keep the results of its last call. Version reads and
 * code loads use short-lived CodeLoader objects, and their events drive the progress. Each public
 * operation first sets m_actionType, which the progress handler, the ProgressChanged raises and
 * the ReportSuccess/ReportFailure pair read later, so an overlapping operation on the same engine
 * would overwrite it. Progress text and percentages go into connection.Currentprogress and are
 * pushed out through connection.Report or the connection manager's entry for the same port.
 * Voice-file operations share m_tempAudioFilePaths with PerformCleanup, which the report methods
 * run when a completion handler is attached.
 */
using CodeLoaderDll;
using EventStream;
using ManagedRadioConn;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Collections.ObjectModel;
using System.Linq;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// COMProgrammingEngine class
    /// </summary>
    public class COMProgrammingEngine : IBaseEngine
    {
        #region Variables
        /// <summary>
        /// Completion callback signature. Every raise in this class, through ActionCompleted or
        /// COMPortInfoRetrieved, passes false for isRefreshNeed.
        /// </summary>
        public delegate void ActionCompletedHandler(object sender, ActionType action, ActionResult result, bool isRefreshNeed = false);
        /// <summary>
        /// The final bool receives the caller's local isComPortAvailable. That value is true only
        /// when a fresh radio-info read switched the connection from unavailable to available
        /// during the operation.
        /// </summary>
        public delegate void PersonalityActionCompletedHandler(object sender, ActionType action, ActionResult result, string personalityName, string esn, bool isRefreshNeed = false);
        /// <summary>
        /// Per-file progress signature. Every raise here passes 0 for both value and max, so only
        /// the status text, result and file name carry information.
        /// </summary>
        public delegate void ProgressChangedHandler(object sender, ActionType action, string status, ActionResult result, string fileName, long value, long max);
        public delegate void RadioInfoRetrievedHandler(object sender);
        /// <summary>
        /// Snapshot of the radio details filled from Managedconn after a successful read in
        /// GetXGRadioInfo and handed to connection.SetRadioDetails.
        /// </summary>
        public struct RadioInformation
        {
            public string RadioSerialNumber;        //Controller Serial Number
            public string RadioType;                //Controller Radio Type
            public string FirmwareVersion;          //Controller Firmware Version
            public string PersVer;                  //Controller Firmware Version for some of model
            public string PersName;                 //Controller Radio Name
            public string RPMVersion;               //Controller RPM version
            public string FlashVersion;             //Controller Flash Version
            public double dTxMax;                   //Controller Tx max
            public double dTxMin;                   //Controller Tx Min
            public double dRxMax;                   //Controller Rx max
            public double dRxMin;                   //Controller Rx min
        };

        /// <summary>
        /// The connection given to the constructor. Device path, availability flag, radio name and
        /// serial, and the progress object are all read and written through it.
        /// </summary>
        public COMConnection connection;
        /// <summary>
        /// Holds the same object as connection, set in the constructor. Error text is written
        /// through either reference, and both reach the same progress object.
        /// </summary>
        private Connection xgconnection;
        public Connection XGConnection
        {
            get
            {
                return xgconnection;
            }
            set
            {
                xgconnection = value;
            }
        }

        /// <summary>
        /// Set at the start of every public operation and read later by OnReportRadioProgress,
        /// ReportSuccess, ReportFailure and the event raises. A second operation started on this
        /// engine before the first ends changes what those see.
        /// </summary>
        private ActionType m_actionType;
        /// <summary>
        /// Created once in the constructor and reused by every operation. RadioType,
        /// RadioSerialNumber, Flashsize, AudioList and PersName reflect whichever Managedconn call
        /// ran last.
        /// </summary>
        public ManagedRadioConn.ManagedRadioConn Managedconn;

        public ActionType OperationType
        {
            get
            {
                return m_actionType;
            }
        }

        private uint m_AvailableFlashSize = 0;

        /// <summary>
        /// Target folder for files moved by ExtractVAFiles. File names are appended directly, so
        /// the value must end with a backslash.
        /// </summary>
        private string strDefaultDirPath = @"C:\Users\Public\Documents\RPM2\AudioData\";              //User directory audio files

        /// <summary>
        /// The VAC file name found on the radio by GetAudioInfo. GetAudioConfigInfo extracts a file
        /// by this name, and a successful format or a removal that includes it clears it.
        /// </summary>
        private string m_AudioConfigFileInRadio = string.Empty;
        public string AudioConfigFileNameInRadio
        {
            get
            {
                return m_AudioConfigFileInRadio;
            }
            set
            {
                m_AudioConfigFileInRadio = value;
            }
        }
        /// <summary>
        /// Set by GetAudioConfigInfo to the unique folder the config file is extracted into, before
        /// the extraction is attempted.
        /// </summary>
        private string m_AudioConfigFileInRadioPath = string.Empty;
        public string AudioConfigFileNameInRadioPath
        {
            get
            {
                return m_AudioConfigFileInRadioPath;
            }
        }
        /// <summary>
        /// Filled by GetAudioInfo with sorted names, ILBC entries without extension and VAC entries
        /// with it. ProgramVA reads it to find older VAC files on the radio.
        /// </summary>
        private string[] audioFilesList;
        /// <summary>
        /// Its currentCon must be a COMConnection before ExtractVAFiles, GetAudioConfigInfo or
        /// PerformCleanup run, because they cast it to get the device path for their folders.
        /// </summary>
        private RadioTaskAsyncExProgress currentprogress;
        public RadioTaskAsyncExProgress Currentprogress
        {
            get
            {
                return currentprogress;
            }
            set
            {
                currentprogress = value;
            }
        }
        private IProgress<RadioTaskAsyncExProgress> report;
        public IProgress<RadioTaskAsyncExProgress> Report
        {
            get
            {
                return report;
            }
            set
            {
                report = value;
            }
        }
        public string[] AudioFilesList
        {
            get { return audioFilesList; }
            set { audioFilesList = value; }
        }
        public uint AvailableFlashSize
        {
            get
            {
                return m_AvailableFlashSize;
            }
            set
            {
                m_AvailableFlashSize = value;
            }
        }
        public string AudioConfigPath
        {
            get
            {
                return strDefaultDirPath;
            }
            set
            {
                strDefaultDirPath = value;
            }
        }

        private bool m_IsOldVACRemoving = false;
        public bool IsOldVACRemoving
        {
            get
            {
                return m_IsOldVACRemoving;
            }
            set
            {
                m_IsOldVACRemoving = value;
            }
        }

        /// <summary>
        /// Voice-file listing and writing run only when the numeric flash size reported by the
        /// radio is above this value. A reported 32 proceeds, 16 or 0 fails with
        /// FlashSizeNotSupported.
        /// </summary>
        private const uint VA_SUPPORT_FLASH_SIZE = 16;
        /// <summary>
        /// The selected names of the current voice operation. RemoveVAFiles tests them against the
        /// config file name after its loop.
        /// </summary>
        private string[] m_audioFileNames;
        /// <summary>
        /// Files touched by the current voice operation. ExtractVAFiles moves them into
        /// AudioConfigPath and ProgramVA deletes the written sources. PerformCleanup deletes any
        /// still present and empties the list.
        /// </summary>
        private List<string> m_tempAudioFilePaths;
        /// <summary>
        /// Set by WriteRadioPersonality so OnReportRadioProgress can name the personality in its 60
        /// percent message. ReadRadioPersonality uses a local of the same name, which leaves this
        /// field unchanged.
        /// </summary>
        private string personalityName = string.Empty;
        private RadioInformation RadioInfo;
        public string[] AudioFileNames
        {
            get
            {
                return m_audioFileNames;
            }
        }

        /// <summary>
        /// Copied into Managedconn right before a personality read.
        /// </summary>
        private int _exitprogrammodenumber = 0;
        public int ExitProgramModeNumber
        {
            get { return _exitprogrammodenumber; }
            set { _exitprogrammodenumber = value; }
        }

        /// <summary>
        /// LoadCode appends one 'path||codeType' entry per image it attempts and does not remove
        /// entries here. Repeated loads accumulate in the list.
        /// </summary>
        private List<string> m_pathToFirmware = new List<string>();
        public List<string> PathToFirmware { get => m_pathToFirmware; set => m_pathToFirmware = value; }

        /// <summary>
        /// Raised without a null check in ProgramVA, GetAudioInfo and RemoveVAFiles, so a handler
        /// must be attached before those run.
        /// </summary>
        public event RadioInfoRetrievedHandler RadioInfoRetrieved;
        public event ActionCompletedHandler ActionCompleted;
        public event PersonalityActionCompletedHandler PersonalityActionCompleted;
        public event ProgressChangedHandler ProgressChanged;
        /// <summary>
        /// Raised by GetXGRadioInfo and GetCOMPortsInfo with Success or Failure matching the port
        /// availability they found.
        /// </summary>
        public event ActionCompletedHandler COMPortInfoRetrieved;
        #endregion variables

        #region Delegates and Events
        /// <summary>
        /// Event for ValidatePersonalityCOM
        /// </summary>
        public static event ValidatePersonalityCOMDelegate ValidatePersonalityCOM;

        /// <summary>
        /// Event for FormatFlashWarning
        /// </summary>
        public static event FormatFlashWarningDelegate FormatFlashWarning;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for COMProgrammingEngine class
        /// </summary>
        /// <param name="Conn">COMConnection</param>
        public COMProgrammingEngine(COMConnection Conn)
        {

            connection = Conn;
            // Both fields refer to one object, so availability set through connection is what
            // XGConnection reports too.
            XGConnection = Conn;
            m_tempAudioFilePaths = new List<string>();
            // One managed radio connection per engine. Every later operation reuses it, together
            // with its result properties.
            Managedconn = new ManagedRadioConn.ManagedRadioConn();
        }
        #endregion

        #region Methods

        #region XGMethods
        /// <summary>
        /// Gets the radio information.
        /// </summary>
        public void GetXGRadioInfo()
        {
            Boolean isRadioInfoRead = false;
            string Msg = string.Empty;
            string msg = string.Empty;
            bool isfailed = false;                  //Firmware Ver. Read failure flag
            // Recorded so the COMPortInfoRetrieved raise at the end carries GetInfo.
            m_actionType = ActionType.GetInfo;

            // Starts the bar at 50. The version-read callbacks below move it on from there.
            UpdateProgressSequencePercentage(50);

            connection.Currentprogress.ErrorString = Translate.Translate("RetrieveRadioResponseText").ToString();

            // Passes true as the last argument, where other callers of GetRadioInfo pass false. On
            // failure Msg receives a resource key that the error branch below may translate.
            isRadioInfoRead = Managedconn.GetRadioInfo((connection).COMDevicePath, ref Msg, true);
            // Availability first follows the raw read, before the support check. The error branch
            // further down writes it again for the CouldNotInitializeCOMRadio and
            // UnSupportedRadios keys.
            connection.IsCOMPortAvailable = isRadioInfoRead;

            // RadioType is a hexadecimal string, so "1A" becomes 26. It is parsed before the read
            // result is checked.
            Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
            if (isRadioInfoRead)
            {
                if (r == Radios.EVOLVEX86 || r == Radios.TALVIMEXENDURA || r == Radios.JALVELIN_LIBERATE)
                {
                    // EVOLVEX86 is reported as TALVIMEXENDURA from here on, so both models follow
                    // the same support checks and display name.
                    if (r == Radios.EVOLVEX86) r = Radios.TALVIMEXENDURA;
                    // For these three model values only, the method pauses eight seconds before
                    // the support check and the firmware-version query.
                    Thread.Sleep(8000);
                }
                // CheckUnSupportedRadios returns true for supported models, so this branch handles
                // a radio outside its list.
                if (!CheckUnSupportedRadios(r))
                {
                    isRadioInfoRead = false;
                    // Takes the enum member's Description attribute as the model name in the
                    // message. Any Radios value reaching here must carry that attribute, or the
                    // property access throws.
                    msg = ((DescriptionAttribute)Attribute.GetCustomAttribute(r.GetType().GetField(r.ToString()), typeof(DescriptionAttribute))).Description;
                    // The key decides both the error message and the port re-initialisation
                    // further down.
                    Msg = "UnSupportedRadios";
                }
            }
            
            //Dotnet wrapper changes
            if (isRadioInfoRead)
            {
                // A separate CodeLoader reads firmware versions. It exists only after a
                // successful, supported info read and is disposed when the query finishes.
                CodeLoader loader = new CodeLoader();
                loader.feedbackPipe = new EventStream.EventStream();
                // Each non-empty feedback line becomes the progress text and is reported through
                // the connection manager's entry for this port.
                loader.feedbackPipe.StreamWriteEvent += (obj, arg) => {

                    if (connection.Currentprogress != null && !string.IsNullOrEmpty(arg.textin))
                    {
                        connection.Currentprogress.ErrorString = arg.textin;
                        ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                    }
                };

                loader.PortName = connection.COMDevicePath;

                // If the port cannot be taken for a status check, the version read is skipped and
                // marked failed. The radio info gathered above is still kept, because isRadioInfoRead is not
                // changed here.
                if (!loader.portHandler.CheckRadioStatus())
                {
                    isfailed = true;
                }
                else
                {
                    // Maps version messages to progress stages. The first GetInfo response entry
                    // whose text appears in the message supplies its percentage; otherwise the bar
                    // rises by one. A match worth 70 sets 70, and an unmatched message then moves
                    // 70 to 71.
                    loader.FirmVerDisplayUpdateEvent += (obj, arg) =>
                    {
                        int res = 0;
                        if (!string.IsNullOrEmpty(arg.msgToDispaly))
                        {
                            // RadioResponses must hold a COM entry. Otherwise FirstOrDefault
                            // yields a default pair whose null Value makes the loop throw.
                            var loadcodes = connection.RadioResponses.FirstOrDefault(con => con.Key == RadioConnType.COM);                           
                            foreach (var cond in loadcodes.Value)
                            {
                                if (cond.CurrentAction == ActionType.GetInfo && arg.msgToDispaly.Contains(cond.RadioResponseText))
                                {
                                    res = cond.RadioOperationSequencePercentage;
                                    break;
                                }
                            }
                        }
                        if(res > 0)
                        {
                            UpdateProgressSequencePercentage(res);
                        }
                        else
                        {
                            UpdateProgressSequencePercentage(connection.Currentprogress.RadioResponseSequencePercentage + 1);
                        }
                        
                        if (connection.Currentprogress != null && !string.IsNullOrEmpty(arg.msgToDispaly))
                        {
                            connection.Currentprogress.ErrorString = arg.msgToDispaly;
                        }
                        // Each message replaces the connection's FirmwareReadVersions text, so the
                        // last message received is what remains.
                        ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].FirmwareReadVersions = arg.msgToDispaly;
                        ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);

                    };
                    // The only place the failure flag is cleared for the version query.
                    loader.VerReadingDoneEvent += (obj, arg) =>
                    {
                        isfailed = false;
                    };

                    loader.IsVerClick = false;
                    // Assumed failed until VerReadingDoneEvent fires. The check after the query
                    // sees success only if that event was raised before
                    // QueryRadioForAllFirmwareVer returned.
                    isfailed = true;

                    // IsMobileType selects the query variant from the mapped radio type.
                    loader.QueryRadioForAllFirmwareVer(CommonFunctionalities.IsMobileType(r));
                    if (!isfailed)
                        ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                    // Disposed only on the path where the status check succeeded; the other path
                    // skips the query entirely.
                    loader.Dispose();
                }
            }

            if (isRadioInfoRead)
            {
                // Copies the Managedconn results into the struct. FirmwareVersion is trimmed and
                // the other values are taken as reported.
                RadioInfo.RadioSerialNumber = Managedconn.RadioSerialNumber;
                RadioInfo.RadioType = Managedconn.RadioType;

                RadioInfo.FirmwareVersion = Managedconn.FirmwareVersion.Trim();
                RadioInfo.PersVer = Managedconn.PersVer;
                RadioInfo.PersName = Managedconn.PersName;
                RadioInfo.RPMVersion = Managedconn.RPMVersion;
                //Frequency tx
                RadioInfo.dTxMax = Managedconn.dTxMax;
                RadioInfo.dTxMin = Managedconn.dTxMin;

                RadioInfo.dRxMax = Managedconn.dRxMax;
                RadioInfo.dRxMin = Managedconn.dRxMin;
            

                // Passes the gathered details to the connection, only when the info read and the
                // support check both succeeded.
                connection.SetRadioDetails(RadioInfo);
            }
            else
            {
                // Only these two keys re-initialise the port and set a message. Any other failure
                // leaves the earlier retrieving text as the error string.
                if (Msg == "CouldNotInitializeCOMRadio" ||
                    Msg == "UnSupportedRadios")
                {
                    // Called before the message is built, so the port is re-initialised even for a
                    // radio that answered but is unsupported.
                    connection.InitCOMPort();

                    //Display the error message
                    if (Msg == "UnSupportedRadios")
                        XGConnection.Currentprogress.ErrorString = string.Format(Translate.Translate("UnSupportedRadios").ToString(), msg) + "." + Environment.NewLine;
                    else
                        XGConnection.Currentprogress.ErrorString = Convert.ToString(Translate.Translate(Msg)) + "." + Environment.NewLine;

                    // This writes false again, because this branch only runs when isRadioInfoRead is false.
                    // It overrides the availability value set after GetRadioInfo.
                    connection.IsCOMPortAvailable = isRadioInfoRead;
                }
            }

            if (COMPortInfoRetrieved != null)
            {
                // Reports Success only when the info read succeeded and the model passed the
                // support check. The version query's own result does not affect it.
                COMPortInfoRetrieved(this, m_actionType, isRadioInfoRead ? ActionResult.Success : ActionResult.Failure, false);
            }
        }

        /// <summary>
        /// Gets the COM Ports information.
        /// </summary>
        public void GetCOMPortsInfo()
        {
            // Only probes the port: a fresh CodeLoader checks communication and closes the port
            // again, and no radio details are read.
            m_actionType = ActionType.GetCOMPortsInfo;
            CodeLoader loader = new CodeLoader();
            loader.PortName = connection.COMDevicePath;
            // Availability comes straight from InitRadioCommunications, with no retry.
            connection.IsCOMPortAvailable = loader.InitRadioCommunications();
            // The loader's port is closed before connection.InitCOMPort runs, so the two do not
            // hold the port at the same time.
            loader.portHandler.ClosePort();
            connection.InitCOMPort();

            if (COMPortInfoRetrieved != null)
            {
                // The result mirrors the availability just stored on the connection.
                COMPortInfoRetrieved(this, m_actionType, connection.IsCOMPortAvailable ? ActionResult.Success : ActionResult.Failure, false);
            }
        }

        /// <summary>
        /// Checks whether the COM port is accessible.
        /// </summary>
        /// <param name="comDevicePath">COM port path</param>
        /// <returns>True if the COM port is accessible</returns>
        private bool IsCOMPortAvailable(string comDevicePath)
        {
            // Tries 9600 baud and then 115200, with up to ten attempts at each. An attempt
            // succeeds when any byte comes back within 1.3 s of the two-byte probe. The worst case
            // is 20 attempts and about 26 s of waiting.
            bool isComPortAvailable = false;
            SerialPort serialPort = null;
            try
            {
                int tryCount = 10;
                int thisBaudRate = 0;

                List<int> baudRates = new List<int>();
                baudRates.Add(9600);
                baudRates.Add(115200);

                foreach (int baudRate in baudRates)
                {
                    for (int firstTry = 0; firstTry < tryCount; firstTry++)
                    {
                        // Opens a new SerialPort for every attempt and closes it at the end of
                        // that attempt. The finally block closes the last one again.
                        serialPort = new SerialPort(comDevicePath, baudRate);
                        serialPort.Open();
                        byte[] arrbyte = new byte[2];

                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();

                        arrbyte[0] = 0x7A;//'z'
                        arrbyte[1] = 0x64;//'d'

                        serialPort.Write(arrbyte, 0, arrbyte.Length);

                        Thread.Sleep(1300);

                        // Any reply counts; its content is discarded unread.
                        isComPortAvailable = !(serialPort.BytesToRead == 0);
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                        serialPort.Close();

                        // A reply ends the attempts at this rate, and the outer check then skips
                        // the remaining rates.
                        if (isComPortAvailable)
                        {
                            thisBaudRate = baudRate;
                            break;
                        }
                    }

                    if (thisBaudRate > 0)
                    {
                        break;
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Any exception stops all remaining attempts. A message matched to the exception
                // type is shown, and the flag is returned as last set.
                ConnectionManager.DisplayExceptionMessage(string.Format(Translate.Translate("COMCannotAccess").ToString(), comDevicePath), ex);
            }
            catch (IOException ex)
            {
                ConnectionManager.DisplayExceptionMessage(string.Format(Translate.Translate("COMReadWriteFailed").ToString(), comDevicePath), ex);
            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage(string.Format(Translate.Translate("COMPortBusy").ToString(), comDevicePath), ex);
            }
            finally
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                }
            }
            return isComPortAvailable;
        }

        /// <summary>
        /// Check whether the selected radio supported or not
        /// </summary>
        /// <param name="radioType">Selected radio name</param>
        /// <returns>True - supported, False - unsupported</returns>
        public bool CheckUnSupportedRadios(Radios radioType)
        {
            // Returns true for the twelve listed models, and callers treat false as unsupported.
            // EVOLVEX86 is not in the list, so callers that run this check map it to
            // TALVIMEXENDURA first.
            return (radioType == Radios.EVOTOUCH || radioType == Radios.QUIKVOICE || radioType == Radios.AccuLoad ||
                    radioType == Radios.BIC || radioType == Radios.BIC_CE || radioType == Radios.TALVIMEXENDURA ||
                    radioType == Radios.TALVIMEXLWXCE || radioType == Radios.LWXELITE || radioType == Radios.JALVELIN_LIBERATE500 || radioType == Radios.JALVELIN_LIBERATE ||
                    radioType == Radios.EXCALIBURTD2 || radioType == Radios.A500);
        }

        /// <summary>
        /// Reads the radio personality.
        /// </summary>
        public void ReadRadioPersonality()
        {
            // Stays false unless the info read below changes the connection's availability. It
            // goes out as the completion event's last argument.
            bool isComPortAvailable = false;
            
            bool isRetrieve = false;            //To check radio info retrieved
            string sPersonalityPath = string.Empty;
            string Msg = string.Empty;
            string Personality = string.Empty;
            string personalityName = string.Empty;

            m_actionType = ActionType.ExtractFiles;
            // Marks the port busy in the connection manager. The matching false call at the end
            // runs on both the success and failure paths.
            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, connection.COMDevicePath, RadioConnType.COM);
            // Starts the bar at 50. OnReportRadioProgress replaces it with Managedconn's own
            // progress values.
            UpdateProgressSequencePercentage(50);
            connection.Currentprogress.ErrorString = Translate.Translate("RetrieveRadioResponseText").ToString();

            connection.Report.Report(connection.Currentprogress);

            // OnReportRadioProgress receives Managedconn's progress during the info read and the
            // personality read. With ExtractFiles as the action, it only moves the bar and changes
            // no text.
            Managedconn.ReportProgress += OnReportRadioProgress;
            // The false argument differs from GetXGRadioInfo's call. Msg receives an untranslated
            // key on failure.
            isRetrieve = Managedconn.GetRadioInfo((connection).COMDevicePath, ref Msg, false);
            if (isRetrieve)
            {
                personalityName = Managedconn.PersName;
                Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                // EVOLVEX86 is stored and checked as TALVIMEXENDURA. RadioName and the logged
                // serial are set even if the support check then fails.
                if (r == Radios.EVOLVEX86) r = Radios.TALVIMEXENDURA;
                connection.RadioName = r;
                connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;
                if (!CheckUnSupportedRadios(r))
                {
                    isRetrieve = false;
                    // The unsupported message is built already translated, so the final failure
                    // branch shows it unchanged.
                    Msg = string.Format(Translate.Translate("UnSupportedRadios").ToString(), ((DescriptionAttribute)Attribute.GetCustomAttribute(r.GetType().GetField(r.ToString()), typeof(DescriptionAttribute))).Description);
                }
            }
            else
            {
                // A failed read's key is translated here, so both failure paths reach the final
                // branch with display text.
                if (Msg.Length > 0)
                    Msg = Convert.ToString(Translate.Translate(Msg));
            }
            // Availability is written only when it changes. The local flag therefore becomes true
            // only when a port flagged unavailable turns out reachable.
            if (connection.IsCOMPortAvailable != isRetrieve)
            {
                connection.IsCOMPortAvailable = isComPortAvailable = isRetrieve;
            }
            if (isRetrieve)
            {
                // Read files go under '<accessible path><port>-XG-Read', separate from the '-XG'
                // folder used for writes and voice files. Port COM3 gives '...COM3-XG-Read'.
                string sPathToSaveReadPersPersonality = CommonFunctionalities.GetAccessiblePath() + connection.COMDevicePath + @"-XG-Read";
                if (!Directory.Exists(sPathToSaveReadPersPersonality))
                {
                    Directory.CreateDirectory(sPathToSaveReadPersPersonality);
                }

                // The personality name reported by the radio forms the base path handed to the
                // read.
                sPersonalityPath = sPathToSaveReadPersPersonality + @"\" + personalityName;

                ExitProgramModeNumber = ExitProgramModeNumber;

                connection.Report.Report(connection.Currentprogress);
                Managedconn.ExitProgramModeNumber = ExitProgramModeNumber;
                connection.Currentprogress.ErrorString = Translate.Translate("ExtractingRadioResponseText").ToString() + " " + personalityName;
                // The read result replaces isRetrieve, so the completion event reports the
                // personality read itself.
                isRetrieve = Managedconn.ReadRadioPersonality((connection).COMDevicePath, sPersonalityPath, ref Msg);
                // Unsubscribed before the final report, so later Managedconn progress no longer
                // reaches this engine.
                Managedconn.ReportProgress -= OnReportRadioProgress;
                connection.Report.Report(connection.Currentprogress);

                // Msg may carry several keys separated by commas. Each is translated onto its own
                // line: 'A,B' becomes the text for A, a newline, the text for B and a newline.
                if (Msg.Length > 0)
                {
                    if (Msg.IndexOf(",") >= 0)
                    {
                        string[] sMessage = Msg.Split(',');
                        Msg = "";
                        foreach (string ms in sMessage)
                            Msg += Translate.Translate(ms).ToString() + Environment.NewLine;
                    }
                    else
                        Msg = Convert.ToString(Translate.Translate(Msg));

                    if (connection.Currentprogress != null && !string.IsNullOrEmpty(Msg))
                    {
                        connection.Currentprogress.ErrorString = Msg;
                    }
                }
            }
            else
            {
                // Reached when the info read failed or the model is unsupported. Msg already holds
                // display text from above.
                XGConnection.Currentprogress.ErrorString = Msg.ToString();
            }
            if (PersonalityActionCompleted != null)
            {
                // Carries the radio's serial from Managedconn and the local availability flag.
                PersonalityActionCompleted(this, m_actionType,
                                            isRetrieve ? ActionResult.Success : ActionResult.Failure, personalityName, Managedconn.RadioSerialNumber, isComPortAvailable);
            }
            // Clears the busy flag set at the start.
            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.COMDevicePath, RadioConnType.COM);
        }
        /// <summary>
        /// Validates the radio personality.
        /// </summary>
        /// <param name="persoanlityName">The persoanlity name.</param>
        /// <param name="persoanlity">The persoanlity.</param>
        /// <param name="personalityRadioName">Personality Radio Name</param>
        /// <param name="personalityLockOut">Personality lockout</param>
        /// <param name="personalityTxMin">Personality Tx Min</param>
        /// <param name="personalityTxMax">Personality Tx Max</param>
        /// <param name="personalityESN">Persoanlity esn</param>
        /// <returns>True on successful execution. False on failure.</returns>
        public bool GetRadioInfoAndValidate(string persoanlityName,
                                            ObservableCollection<object> persoanlity, string personalityRadioName,
                                            bool personalityLockOut, double personalityTxMin, double personalityTxMax, string personalityESN)
        {
            // The local availability flag is set here but not returned or passed on; only the
            // validation result leaves the method.
            bool isSuccessful = false, isComPortAvailable = false;
            string Msg = string.Empty;      //To get Msg to pass in delegate and use in PersonalityActionCompleted
            string Msg1 = string.Empty;     //To get Msg to pass in delegate and use in PersonalityActionCompleted
            m_actionType = ActionType.Write;
            UpdateProgressSequencePercentage(50);
            connection.Report.Report(connection.Currentprogress);
            // Re-reads and validates only when the port is flagged unavailable or no serial is
            // stored; otherwise the method returns true at once. RadioSerialNumber must not be
            // null here.
            if (!connection.IsCOMPortAvailable || connection.RadioSerialNumber.Length == 0)
            {
                connection.Currentprogress.ErrorString = Translate.Translate("RetrieveRadioResponseText").ToString();
                isSuccessful = Managedconn.GetRadioInfo((connection).COMDevicePath, ref Msg1, false);

                if (isSuccessful)
                {
                    // Waits five seconds after a successful read before validation.
                    Thread.Sleep(5000);
                    Radios radioType = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                    if (radioType == Radios.EVOLVEX86) radioType = Radios.TALVIMEXENDURA;
                    // ValidatePersonalityCOM is a static event invoked without a null check, so a
                    // handler must be attached. It compares the personality's model, lockout, Tx
                    // range and ESN with the radio's values and reports any problem by writing
                    // text into Msg1.
                    ValidatePersonalityCOM(personalityRadioName, personalityLockOut, personalityTxMin, personalityTxMax, personalityESN, radioType, Managedconn.dTxMin, Managedconn.dRxMax, ref Msg1, Managedconn.RadioSerialNumber);

                }
                // Availability is written only when it changes, as in the other read paths.
                if (connection.IsCOMPortAvailable != isSuccessful)
                {
                    connection.IsCOMPortAvailable = isComPortAvailable = isSuccessful;
                }

                // Any text left in Msg1, from the read or the validator, is shown as is and makes
                // the result false.
                if (Msg1.Length > 0)
                {
                    XGConnection.Currentprogress.ErrorString = Msg1.ToString();
                    isSuccessful = false;
                }
            }
            else
            {
                // Radio Serial available, something must have connected. But went away.
                isSuccessful = true;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Writes the radio personality.
        /// </summary>
        /// <param name="currentPersName">The persoanlity name.</param>
        /// <param name="persoanlity">The persoanlity.</param>
        /// <param name="strSelectedLicense">The selected license.</param>
        public void WriteRadioPersonality(string currentPersName, ObservableCollection<object> persoanlity, string strSelectedLicense)
        {
            // isSuccessful first carries the optional info read and is then overwritten by the
            // write result.
            bool isSuccessful = false, isComPortAvailable = false;
            string sPersonalityPath = string.Empty;                    //Personality path
            string responseType = string.Empty;
            string responseText = string.Empty;
            m_actionType = ActionType.Write;

            // Unsubscribed right after the write, so the handler covers the optional info read and
            // the write.
            Managedconn.ReportProgress += OnReportRadioProgress;
            // Starts the bar at 5, before Managedconn's progress values take over.
            UpdateProgressSequencePercentage(5);
            connection.Currentprogress.ErrorString = Translate.Translate("RetrieveRadioResponseText").ToString();

            // Get the Radio Serial/Type from the radio.
            if (string.IsNullOrEmpty(connection.RadioSerialNumber))
            {
                // Reads radio info only when no serial number is stored. Its result is later
                // replaced by the write result, so a failed read alone does not stop the write.
                isSuccessful = Managedconn.GetRadioInfo((connection).COMDevicePath, ref responseText, false);
                if (isSuccessful)
                {
                    // Hex type string to enum, with no mapping or support check on this path.
                    int response = Convert.ToInt32(Managedconn.RadioType, 16);
                    connection.RadioName = (Radios)response;
                    connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;
                    if (connection.IsCOMPortAvailable != isSuccessful)
                    {
                        connection.IsCOMPortAvailable = isComPortAvailable = isSuccessful;
                    }
                }
            }

            // Write files live in '<accessible path><port>-XG'. This is the folder PerformCleanup
            // keeps only while a matching personality file remains in it.
            string sPathToSaveReadPersPersonality = CommonFunctionalities.GetAccessiblePath() + connection.COMDevicePath + @"-XG";
            if (!Directory.Exists(sPathToSaveReadPersPersonality))
            {
                Directory.CreateDirectory(sPathToSaveReadPersPersonality);
            }
            // sPersFileName below is built from the same folder and name, so both paths passed to
            // the write are equal.
            sPersonalityPath = sPathToSaveReadPersPersonality + @"\" + currentPersName;
            // Stored in the field so the 60 percent progress message can name it.
            personalityName = currentPersName;
            string sPersFileName = CommonFunctionalities.GetAccessiblePath() + connection.COMDevicePath + @"-XG\";
            DirectoryInfo dInfo = new DirectoryInfo(sPersFileName);
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }
            sPersFileName += currentPersName;
            // Marks the port busy just before the write; it is cleared at the end.
            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, connection.COMDevicePath, RadioConnType.COM);
            // Both the personality path and the file path are passed, along with the selected
            // license text.
            isSuccessful = Managedconn.WriteRadioPersonality((connection).COMDevicePath, sPersonalityPath, ref responseText, sPersFileName, strSelectedLicense);
            // Sets 90 once the write call returns, overriding the last progress value from
            // Managedconn.
            UpdateProgressSequencePercentage(90);
            Managedconn.ReportProgress -= OnReportRadioProgress;
            // Three response formats are handled. Comma-separated keys each become a translated
            // line. 'key&arg' translates the key and fills its placeholder with arg, so 'K&5'
            // gives K's text formatted with '5'. Anything else is one key. The comma form is
            // tested first, so text with both uses it.
            if (responseText.Length > 0)
            {
                if (responseText.IndexOf(",") >= 0)
                {
                    string[] sMessage = responseText.Split(',');
                    responseText = string.Empty;
                    foreach (string ms in sMessage)
                        responseText += Translate.Translate(ms).ToString() + Environment.NewLine;

                }
                else if (responseText.IndexOf("&") >= 0)
                {
                    string[] sMessage = responseText.Split('&');
                    responseText = string.Format(Translate.Translate(sMessage[0]).ToString(), sMessage[1]);
                }
                else
                    responseText = Convert.ToString(Translate.Translate(responseText));

                connection.Currentprogress.ErrorString = responseText;
            }
            else
            {
                // No response text means the error string is cleared, even when the write failed.
                connection.Currentprogress.ErrorString = string.Empty;
            }
            if (PersonalityActionCompleted != null)
            {
                // Reports the name the caller passed rather than one read from the radio.
                PersonalityActionCompleted(this, m_actionType,
                                            (isSuccessful ? ActionResult.Success : ActionResult.Failure), currentPersName, Managedconn.RadioSerialNumber, isComPortAvailable);
            }
            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.COMDevicePath, RadioConnType.COM);
        }

        /// <summary>
        /// Handler to update progress
        /// </summary>
        /// <param name="sender"> sender</param>
        /// <param name="progress">progress percentage</param>
        private void OnReportRadioProgress(object sender, int progress)
        {
            // Only during writes do progress values 30 and 60 replace the status text. Every value
            // becomes the sequence percentage and is reported at once: 45 just moves the bar, and
            // 60 also shows the sending text with personalityName.
            if (m_actionType == ActionType.Write)
            {

                switch (progress)
                {
                    case 30:
                        connection.Currentprogress.ErrorString = Translate.Translate("InitializeRadioResponseText").ToString();
                        break;
                    case 60:
                        connection.Currentprogress.ErrorString = Translate.Translate("SendingRadioResponseText").ToString() + " " + personalityName;
                        break;

                }

            }
            UpdateProgressSequencePercentage(progress);
            connection.Report.Report(connection.Currentprogress);
        }

        /// <summary>
        /// Extract voice annunciation files (VAC and ILBC) from the radio.
        /// </summary>
        /// <param name="selectedAudioFiles">The List of selected audio file names</param>
        public void ExtractVAFiles(string[] selectedAudioFiles)
        {
            bool isFailureOccured = false;
            string audioFileName = string.Empty;
            string responseText = string.Empty;
            // Recorded before anything else, so the final move step and the report methods see
            // ExtractFiles.
            m_actionType = ActionType.ExtractFiles;
            m_audioFileNames = selectedAudioFiles;

            // Starts the operation with an empty list, so only this run's files are moved or
            // cleaned up.
            m_tempAudioFilePaths.Clear();

            // Create directory for extracting the VAC and ILBC files from the radio
            DirectoryInfo dirinfo = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + ((COMConnection)Currentprogress.currentCon).COMDevicePath + @"-XG");
            if (!dirinfo.Exists) { dirinfo.Create(); }

            DirectoryInfo fileSavingPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + ((COMConnection)Currentprogress.currentCon).COMDevicePath + @"-XG\" + CommonFunctionalities.GenerateUniqueID());
            if (!fileSavingPath.Exists)
                fileSavingPath.Create();

            XGConnection.Currentprogress.ErrorString = Translate.Translate("RetrievingAudioFileRadioResponseText").ToString();
            // The connection is opened only to learn the radio type and serial, then closed. Each
            // extract call below is handed the port path itself.
            Boolean isInitialized = Managedconn.InitializeConnection(connection.COMDevicePath, ref responseText, false);
            if (responseText.Length > 0)
            {
                responseText = Convert.ToString(Translate.Translate(responseText));
            }

            // Parsed whether or not initialisation succeeded, with no EVOLVEX86 mapping or support
            // check on this path.
            Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
            connection.RadioName = r;
            connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;

            Managedconn.CloseConnection();

            // Lets the last extract call pass true as its second argument; with three files, only
            // the third call does.
            int currentAudioFileCount = 1;
            int totalAudioFileCount = m_audioFileNames.Count();
            if (isInitialized)
            {
                foreach (string audioFileName1 in m_audioFileNames)
                {
                    responseText = string.Empty;
                    // A name without '.VAC' in any letter case gets '.ILBC' appended. 'greeting'
                    // becomes 'greeting.ILBC', and 'MAIN.vac' stays as it is.
                    audioFileName = !audioFileName1.ToUpper().Contains(".VAC") ? audioFileName1 + ".ILBC" : audioFileName1;
                    bool extractResult = Managedconn.ExtractAudioConfigFileFromRadio(fileSavingPath + @"\" + audioFileName, (currentAudioFileCount == totalAudioFileCount), connection.COMDevicePath, ref responseText);
                    currentAudioFileCount++;
                    if (responseText.Length > 0)
                    {
                        // These three keys mean the port itself failed. They set the failure flag,
                        // and the loop stops once that file's extraction is also false. Other
                        // errors fail only that file and the loop continues.
                        if (responseText == "COMRadioCommunicationError" || responseText == "SerialPortUseByAnother" || responseText == "CouldNotInitializeCOMRadio")
                        {
                            isFailureOccured = true;
                            XGConnection.Currentprogress.ErrorString = Convert.ToString(Translate.Translate(responseText));
                        }
                        // Translated for the failure event below. The port-level keys were already
                        // copied, translated, into the error string.
                        responseText = Convert.ToString(Translate.Translate(responseText));
                    }
                    
                    if (extractResult)
                    {
                        string progressUpdate = Translate.Translate("ExtractAudioSuccessRadioResponseText").ToString() + " :" + audioFileName.ToString();
                        // Only successfully extracted files are queued for the move into
                        // AudioConfigPath.
                        m_tempAudioFilePaths.Add(fileSavingPath + @"\" + audioFileName);
                        if (ProgressChanged != null)
                        {
                            // The event gets the selected name with an uppercase '.VAC' removed.
                            // ILBC selections already come without an extension.
                            ProgressChanged(this, m_actionType, progressUpdate, ActionResult.Success, audioFileName1.Replace(".VAC", string.Empty), 0, 0);

                        }
                    }
                    else
                    {
                        if (ProgressChanged != null)
                        {
                            ProgressChanged(this, m_actionType, responseText, ActionResult.Failure, string.Empty, 0, 0);
                        }
                        if (isFailureOccured)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Radio not available.
                isFailureOccured = true;
                XGConnection.Currentprogress.ErrorString = responseText;
            }
            // If the voice files are extracted properly, copy the same to the User directory
            if (m_actionType == ActionType.ExtractFiles)
            {
                m_tempAudioFilePaths.Sort();
                foreach (String temporaryFilePath in m_tempAudioFilePaths)
                {
                    string fileName = temporaryFilePath.Substring(temporaryFilePath.LastIndexOf(@"\") + 1);

                    if (File.Exists(AudioConfigPath + fileName))
                    {
                        CommonFunctionalities.DeleteFile(AudioConfigPath + fileName);
                    }

                    // Moves from the unique subfolder. PerformCleanup later finds these paths
                    // gone, and its existence check skips them.
                    File.Move(fileSavingPath + @"\" + fileName, AudioConfigPath + fileName);
                }
            }
            if (isFailureOccured)
            {
                // Any port-level failure, or a radio that would not initialise, reports failure,
                // even when some files were already moved.
                ReportFailure();
            }
            else
            {
                ReportSuccess();
            }
        }

        /// <summary>
        /// Perform cleanup which includes deleting any previously extracted VAC files
        /// </summary>
        private void PerformCleanup()
        {
            // Deletes any listed file that still exists and empties the list. It then removes the
            // port's whole '-XG' folder unless that folder holds Managedconn.PersName with the
            // '.ee' or '.fl' extension. With PersName 'P1', the folder stays if 'P1.ee' or 'P1.fl'
            // is present.
            m_tempAudioFilePaths.Sort();
            foreach (string path in m_tempAudioFilePaths)
            {
                DeleteFile(path);
            }

            m_tempAudioFilePaths.Clear();

            // Uses Currentprogress.currentCon, so that progress object must be set whenever a
            // report method runs cleanup.
            string selfolderPath = CommonFunctionalities.GetAccessiblePath() + ((COMConnection)Currentprogress.currentCon).COMDevicePath + @"-XG";
            string perspath = (selfolderPath + @"\") + Managedconn.PersName;
            if (!string.IsNullOrEmpty(selfolderPath) && Directory.Exists(selfolderPath) && !(File.Exists(perspath + ".ee") || File.Exists(perspath + ".fl")))
            {
                CommonFunctionalities.DeleteFolder(selfolderPath);
            }
        }

        /// <summary>
        /// Deletes the given file
        /// </summary>
        /// <param name="path">Absolute Path of the file</param>
        /// <returns></returns>
        private bool DeleteFile(String path)
        {
            // Returns true for a null path or a missing file, the helper's result when a file was
            // deleted, and false if anything throws.
            bool isDeleted = true;
            try
            {
                if (path != null)
                {
                    if (File.Exists(path))
                    {
                        isDeleted = CommonFunctionalities.DeleteFile(path);

                    }
                }
            }
            catch
            {
                isDeleted = false;
            }
            return isDeleted;
        }

        /// <summary>
        /// Remove the file extension from the file
        /// </summary>
        /// <param name="filePath">File path with extension</param>
        /// <returns></returns>
        private static string RemoveExtension(string filePath)
        {
            // Cuts at the last dot, so 'a.b.VAC' gives 'a.b'. A non-empty name with no dot makes
            // LastIndexOf return -1, and Substring then throws.
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }

            return filePath.Substring(0, filePath.LastIndexOf('.'));
        }

        /// <summary>
        /// Program the VA file with the code load factory
        /// </summary>
        /// <param name="selectedAudioFiles">The List of selected audio file names</param>
        public void ProgramVA(string[] selectedAudioFiles)
        {
            // Each file resets this flag. After the loop it says only whether the last file
            // succeeded; isFailureOccured decides the overall result.
            bool isSucceded = false;
            bool isFailureOccured = false;
            string audioFileName = string.Empty;
            string responseText = string.Empty;
            string flashSize = string.Empty;

            List<string> unavailableAudioFilesList = new List<string>();

            string unavailableAudioFiles = string.Empty;

            // Write also selects the deletion of the written source files further down.
            m_actionType = ActionType.Write;
            m_audioFileNames = selectedAudioFiles;
            m_tempAudioFilePaths.Clear();

            // The connection opens once with true as the third argument and serves every file
            // write. It is closed once near the end, whatever the outcome.
            isSucceded = Managedconn.InitializeConnection(connection.COMDevicePath, ref responseText, true);
            if (responseText.Length > 0)
            {
                responseText = Convert.ToString(Translate.Translate(responseText));
            }
            // All ASCII letters are stripped from Flashsize, so 'x32' gives '32'. The remainder is
            // parsed as an integer below and must consist of digits only.
            flashSize = Regex.Replace(Managedconn.Flashsize, @"[A-Za-z]", "");
            if (isSucceded)
            {
                Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                if (r == Radios.EVOLVEX86) r = Radios.TALVIMEXENDURA;
                connection.RadioName = r;
                connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;
                // An unsupported model stores its mapped type on the connection and fails with a
                // translated model message.
                if (!CheckUnSupportedRadios(r))
                {
                    isSucceded = false;
                    isFailureOccured = true;
                    XGConnection.RadioName = r;
                    responseText = string.Format(Translate.Translate("UnSupportedRadios").ToString(), ((DescriptionAttribute)Attribute.GetCustomAttribute(r.GetType().GetField(r.ToString()), typeof(DescriptionAttribute))).Description);
                }
                if (isSucceded)
                {
                    // Files are written only when the parsed flash size is above 16; a size of 32
                    // proceeds, while 16 or 0 fails the whole operation.
                    if (Convert.ToInt32(flashSize) != 0 && Convert.ToInt32(flashSize) > VA_SUPPORT_FLASH_SIZE)
                    {
                        foreach (String strAudioFileName in m_audioFileNames)
                        {
                            // Each file starts as failed. Only a file that exists on disk is sent;
                            // a missing file is collected for one combined message after the loop.
                            isSucceded = false;
                            responseText = string.Empty;
                            string path = strAudioFileName;
                            // The name used in events and messages is the file name without its
                            // last extension.
                            audioFileName = RemoveExtension(Path.GetFileName(strAudioFileName));
                            if (File.Exists(path))
                            {
                                isSucceded = Managedconn.ProgramVA(strAudioFileName, connection.COMDevicePath, ref responseText);
                            }
                            else
                            {
                                unavailableAudioFiles = "AudioFileNotFound";
                                unavailableAudioFilesList.Add(audioFileName);
                            }
                            
                            string progressUpdate = string.Empty;
                            if (isSucceded)
                            {
                                progressUpdate = Translate.Translate("WriteVACSuccessRadioResponseText").ToString() + " :" + audioFileName.ToString();
                            }
                            if (ProgressChanged != null)
                            {
                                // Raised for every file. The status text is empty unless the write
                                // succeeded.
                                ProgressChanged(this, m_actionType, progressUpdate, isSucceded ? ActionResult.Success : ActionResult.Failure, audioFileName, 0, 0);

                            }
                            if (isSucceded)
                            {
                                // A successful file whose name contains uppercase '.VAC' becomes
                                // the last written config in the connection manager. The cleanup
                                // below and GetAudioInfo compare against that name.
                                if (strAudioFileName.Substring(strAudioFileName.LastIndexOf(@"\") + 1).IndexOf(".VAC") >= 0)
                                {
                                    ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName = strAudioFileName.Substring(strAudioFileName.LastIndexOf(@"\") + 1);
                                }
                                // Only successfully written source files are listed, and they are
                                // deleted from disk below.
                                m_tempAudioFilePaths.Add(strAudioFileName);
                            }
                            else
                            {
                                // Port-level keys append a message and stop the loop. The files
                                // still unsent are neither written nor reported.
                                if (responseText == "COMRadioCommunicationError" || responseText == "SerialPortUseByAnother" || responseText == "CouldNotInitializeCOMRadio")
                                {
                                    isFailureOccured = true;
                                    XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + Convert.ToString(Translate.Translate(responseText)) + "." + Environment.NewLine;
                                    break;
                                }
                                else if (responseText == "NotOpenFileWriteVA")
                                {
                                    // A file that could not be opened gets its own appended line,
                                    // and the loop moves on to the next file.
                                    XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + string.Format(Translate.Translate("NotOpenFileWriteVA").ToString(), audioFileName) + "." + Environment.NewLine;
                                } 
                            }
                        }
                        #region Check for audio file not found
                        // Missing files produce one line listing their names comma-separated, such
                        // as 'a,b'. This does not set the failure flag.
                        if (unavailableAudioFiles == "AudioFileNotFound")
                        {
                            XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + string.Format(Translate.Translate("AudioFileNotFound").ToString(), string.Join(",", unavailableAudioFilesList.Select(AudioFileNotFound => AudioFileNotFound).ToArray()))
                                + @"." + Environment.NewLine;
                        }
                        #endregion
                    }
                    else
                    {
                        isFailureOccured = true;
                        XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + Translate.Translate("FlashSizeNotSupported").ToString() + "." + Environment.NewLine;
                    }
                }
                else
                {
                    isFailureOccured = true;
                    XGConnection.Currentprogress.ErrorString = responseText;
                }
            }
            else
            {
                isFailureOccured = true;
                XGConnection.Currentprogress.ErrorString = responseText;
            }

            // Clean up the voice files both from user directory as well as the temporary directory
            if (m_actionType == ActionType.Write)
            {
                // The list holds only successfully written files; missing or failed ones stay on
                // disk.
                m_tempAudioFilePaths.Sort();
                foreach (String temporaryFilePath in m_tempAudioFilePaths)
                {
                    if (File.Exists(temporaryFilePath))
                    {
                        CommonFunctionalities.DeleteFile(temporaryFilePath);
                    }
                }
            }

            // After a clean run that wrote at least one VAC file, every VAC name in AudioFilesList
            // except the last written one is removed from the radio. With 'old.VAC' and 'new.VAC'
            // listed and new.VAC just written, old.VAC is removed. The removal results are not
            // checked.
            if (!isFailureOccured && m_tempAudioFilePaths.Any(file => file.Substring(file.LastIndexOf(@"\") + 1).IndexOf(".VAC") >= 0) && AudioFilesList != null && AudioFilesList.Count() > 0)
            {
                List<string> existingVACFiles = AudioFilesList.Where(file => file.Substring(file.LastIndexOf(@"\") + 1).IndexOf(".VAC") >= 0).ToList();
                if (existingVACFiles != null && existingVACFiles.Count > 0)
                {
                    foreach (string vacfile in existingVACFiles)
                    {
                        if (vacfile != ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName)
                        {
                            Managedconn.RemoveAudioFilesFromRadio(vacfile, connection.COMDevicePath, ref responseText);
                        }
                    }
                }
            }

            if (!isFailureOccured)
            {
                // After 1.5 s the radio is told to jump to its application code. A failed jump
                // appends a message but does not change the reported result.
                Thread.Sleep(1500);
                isSucceded = Managedconn.JumpToApplicationCode(connection.COMDevicePath);
                if (!isSucceded)
                {
                    XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + Environment.NewLine + Translate.Translate("ResetPgmModeFailure").ToString();
                }
            }
            
            // Closes the connection opened at the start on every path.
            Managedconn.CloseConnection();

            if (isFailureOccured)
            {
                ReportFailure();
            }
            else
            {
                ReportSuccess();
            }
            // Raised after the success or failure report, so listeners see the state left by the
            // cleanup.
            RadioInfoRetrieved(this);
        }
        /// <summary>
        /// Initializes the end for audio files list action completed 
        /// </summary>
        public void GetAudioInfo()
        {
            bool isSucceded = false;
            bool isComPortAvailable = false;
            string responseText = string.Empty;
            string flashSize = string.Empty;
            // Recorded so ProgressChanged and the report methods carry GetInfo.
            m_actionType = ActionType.GetInfo;
            
            // When the port is flagged unavailable or no serial is stored, validation is tried up
            // to three times with a 3 s pause after each failure, the last one included. Otherwise
            // a single attempt is made.
            if (!connection.IsCOMPortAvailable || connection.RadioSerialNumber.Length == 0)
            {
                for (int retry = 0; retry <= 2; retry++)
                {
                    isSucceded = Managedconn.ValidateCOMPort(connection.COMDevicePath, ref responseText, true, false);
                    if (isSucceded)
                    {
                        break;
                    }
                    Thread.Sleep(3000);
                }
                // Availability is written only when it changes; the local copy is not used
                // afterwards.
                if (connection.IsCOMPortAvailable != isSucceded)
                {
                   
                    connection.IsCOMPortAvailable = isComPortAvailable = isSucceded;
                }
                if (responseText.Length > 0)
                {
                    responseText = Convert.ToString(Translate.Translate(responseText));
                }
            }
            else
            {
                isSucceded = Managedconn.ValidateCOMPort(connection.COMDevicePath, ref responseText, true, false);
            }
            // Same letter-stripping as in ProgramVA: the remainder must parse as an integer.
            flashSize = Regex.Replace(Managedconn.Flashsize, @"[A-Za-z]", "");
            if (isSucceded)
            {
                // RadioName keeps the radio's own value; only the support check below uses the
                // EVOLVEX86 mapping.
                Radios radioType = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                connection.RadioName = radioType;
                connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;
                if (radioType == Radios.EVOLVEX86) radioType = Radios.TALVIMEXENDURA;
                if (!CheckUnSupportedRadios(radioType))
                {
                    isSucceded = false;
                    responseText = string.Format(Translate.Translate("UnSupportedRadios").ToString(), ((DescriptionAttribute)Attribute.GetCustomAttribute(radioType.GetType().GetField(radioType.ToString()), typeof(DescriptionAttribute))).Description);
                }

                if (isSucceded)
                {
                    if (Convert.ToInt32(flashSize) != 0 && Convert.ToInt32(flashSize) > VA_SUPPORT_FLASH_SIZE)
                    {
                        // Lists the files on the radio into Managedconn.AudioList.
                        isSucceded = Managedconn.GetAudioInfo(connection.COMDevicePath, ref responseText);
                        if (responseText.Length > 0)
                        {
                            responseText = Convert.ToString(Translate.Translate(responseText));
                        }
                        if (isSucceded)
                        {
                            // AudioList is semicolon-separated, so 'a.ILBC;cfg.VAC' gives two
                            // entries.
                            string[] sAudiofilelist = Managedconn.AudioList.Split(';');
                            List<string> sAudioFileList = new List<string>();
                            AudioConfigFileNameInRadio = string.Empty;
                            // If the radio no longer lists the remembered last-written VAC name,
                            // that memory is cleared so a VAC name found in this list is used
                            // instead.
                            if (sAudiofilelist != null && sAudiofilelist.Count() > 0 && !sAudiofilelist.Contains(ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName))
                            {
                                ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName = string.Empty;
                            }
                            foreach (string file in sAudiofilelist)
                            {
                                // ILBC entries are kept without extension and VAC entries with it;
                                // other extensions are dropped. With two VAC files and no
                                // remembered name, the later one in list order becomes the config
                                // name.
                                if (Path.GetExtension(file).ToUpper() == ".ILBC")
                                {
                                    sAudioFileList.Add(CommonFunctionalities.RemoveExtension(file));
                                }
                                else if (Path.GetExtension(file).ToUpper() == ".VAC")
                                {
                                    AudioConfigFileNameInRadio = ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName.Length == 0 ? file : ConnectionManager.GetConnectionManager().LastWriteAudioConfigFileName;
                                    sAudioFileList.Add(file);
                                }
                            }
                            if (responseText.Length > 0)
                            {
                                responseText = Convert.ToString(Translate.Translate(responseText));
                                connection.Currentprogress.ErrorString = responseText;
                            }
                            sAudioFileList.Sort();
                            // Call the callback function
                            AudioFilesList = sAudioFileList.ToArray();
                            // Raised before ReportSuccess, so listeners already see the new
                            // AudioFilesList and config name.
                            RadioInfoRetrieved(this);
                            ReportSuccess();
                        }
                    }
                    else
                    {
                        isSucceded = false;
                        // With a small flash size the message goes only into responseText, which
                        // the failure event below carries.
                        responseText = XGConnection.Currentprogress.ErrorString + Translate.Translate("FlashSizeNotSupported").ToString() + "." + Environment.NewLine;
                    }
                }
                else
                {
                    isSucceded = false;
                    // The unsupported-model message is also shown as the progress error text.
                    XGConnection.Currentprogress.ErrorString = responseText;
                }
            }

            // Every failure path ends in one failure event and ReportFailure. This includes a
            // failed validation and a listing call that returned false.
            if (!isSucceded)
            {
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, m_actionType, responseText, ActionResult.Failure, string.Empty, 0, 0);
                }
                ReportFailure();
            }
        }

        /// <summary>
        /// Get configuration file name in radio
        /// </summary>
        public void GetAudioConfigInfo()
        {
            bool isSucceded = false;
            string responseText = string.Empty;
            // Recorded so ProgressChanged and the report methods carry ExtractVaConfig.
            m_actionType = ActionType.ExtractVaConfig;

            // Same folder scheme as ExtractVAFiles: a unique subfolder under '<port>-XG' receives
            // the file.
            DirectoryInfo dirinfo = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + ((COMConnection)Currentprogress.currentCon).COMDevicePath + @"-XG");
            if (!dirinfo.Exists) { dirinfo.Create(); }

            DirectoryInfo fileSavingPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + ((COMConnection)Currentprogress.currentCon).COMDevicePath + @"-XG\" + CommonFunctionalities.GenerateUniqueID());
            if (!fileSavingPath.Exists)
                fileSavingPath.Create();

            // Recorded before validation, so it points at the new folder even when the extraction
            // later fails.
            m_AudioConfigFileInRadioPath = fileSavingPath.ToString();
            // Validates with both flags false, unlike GetAudioInfo, which passes true for the
            // first.
            isSucceded = Managedconn.ValidateCOMPort(connection.COMDevicePath, ref responseText, false, false);
            if (responseText.Length > 0)
            {
                responseText = Convert.ToString(Translate.Translate(responseText));
            }
            if (isSucceded)
            {
                // Extracts the file named by AudioConfigFileNameInRadio, normally set by
                // GetAudioInfo. It passes true, as ExtractVAFiles does for its final file.
                isSucceded = Managedconn.ExtractAudioConfigFileFromRadio(fileSavingPath + @"\" + m_AudioConfigFileInRadio, true, connection.COMDevicePath, ref responseText);

                if (responseText.Length > 0)
                {
                    responseText = Convert.ToString(Translate.Translate(responseText));
                }
            }

            if (isSucceded)
            {
                ReportSuccess();
            }
            else
            {
                if (ProgressChanged != null)
                {
                    // The failure event carries the translated response; no file name is given.
                    ProgressChanged(this, m_actionType, responseText, ActionResult.Failure, string.Empty, 0, 0);
                }
                ReportFailure();
            }
        }

        public void ReportFailure()
        {
            // Nothing happens without an ActionCompleted handler, not even the busy-flag reset or
            // the cleanup.
            if (ActionCompleted != null)
            {
                ActionCompleted(this, m_actionType, ActionResult.Failure, false);
                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.COMDevicePath, RadioConnType.COM);
                // Cleanup runs after the event, so handlers still see the extracted or temporary
                // files.
                PerformCleanup();
            }
        }

        public void ReportSuccess()
        {
            // Unlike ReportFailure, this leaves the busy flag alone; FormatFlashDriveCOM clears it
            // itself before calling.
            if (ActionCompleted != null)
            {
                ActionCompleted(this, m_actionType, ActionResult.Success, false);
                PerformCleanup();
            }
        }

        /// <summary>
        /// Prepares radio programming engine for format radio
        /// </summary>
        public void FormatFlashDriveCOM()
        {
            // First holds the validation result, then the format result.
            bool isFormatted = false;         //result of  format flash on device
            // Filled by the FormatFlashWarning handler. With no handler it stays false.
            bool bCheck = false;        // flag to ask for format PERS ERC device
            string Msg1 = string.Empty; // to get responsetext
            string Msg4 = string.Empty;
            string Msg3 = string.Empty;

            m_actionType = ActionType.Format;


            // With no connection or progress object the method does nothing, and no event is
            // raised.
            if (connection != null && connection.Currentprogress != null)
            {
                // Marks the task as in progress at 10 percent.
                ConnectionManager.StatusInprogress(10, connection.Currentprogress, connection.Report);
                // Validates with both flags true before any format.
                isFormatted = Managedconn.ValidateCOMPort(connection.COMDevicePath, ref Msg1, true, true);
                if (isFormatted)
                {
                    Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                    connection.RadioName = r;
                    connection.RadioSerialNumberForLog = Managedconn.RadioSerialNumber;
                    // RadioName keeps the unmapped value. Only the support check and the model
                    // test below use TALVIMEXENDURA.
                    if (r == Radios.EVOLVEX86) r = Radios.TALVIMEXENDURA;
                    if (!CheckUnSupportedRadios(r))
                    {
                        isFormatted = false;
                        Msg4 = ((DescriptionAttribute)Attribute.GetCustomAttribute(r.GetType().GetField(r.ToString()), typeof(DescriptionAttribute))).Description;
                        Msg1 = "UnSupportedRadios";
                    }

                    if (isFormatted)
                    {
                        // Waits five seconds after validation before formatting.
                        Thread.Sleep(5000);
                        // These six models need confirmation. FormatFlashWarning gets a message
                        // and may set bCheck; a missing handler or a refusal skips the format and
                        // reports failure. Other supported models are formatted at once.
                        if (r == Radios.BIC || r == Radios.BIC_CE || r == Radios.TALVIMEXENDURA || r == Radios.LWXELITE || r == Radios.TALVIMEXLWXCE || r == Radios.JALVELIN_LIBERATE)
                        {
                            // The model is placed into the message by its enum name, not its
                            // Description.
                            Msg3 = string.Format(Translate.Translate("FlashPersErrorCode").ToString(), r);
                            if (FormatFlashWarning != null)
                            {
                                FormatFlashWarning(Msg3, ref bCheck);   //show warning message
                            }

                            if (bCheck)
                            {
                                isFormatted = Managedconn.FormatFlashDrive((connection).COMDevicePath, ref Msg1);
                            }
                            else
                            {
                                isFormatted = false;
                            }
                        }
                        else
                            isFormatted = Managedconn.FormatFlashDrive((connection).COMDevicePath, ref Msg1);
                    }
                }
                // The error text is cleared first, so a declined format ends with an empty
                // message.
                XGConnection.Currentprogress.ErrorString = string.Empty;
                if (Msg1.Length > 0)
                {
                    if (Msg1 == "UnSupportedRadios")
                        XGConnection.Currentprogress.ErrorString = string.Format(Translate.Translate("UnSupportedRadios").ToString(), Msg4) + "." + Environment.NewLine;
                    else
                        XGConnection.Currentprogress.ErrorString = Convert.ToString(Translate.Translate(Msg1)) + "." + Environment.NewLine;
                }

                if (ProgressChanged != null)        //to indicate progress change
                {
                    // Raised for every outcome with an empty status text, before the completion
                    // report.
                    ProgressChanged(this, m_actionType, string.Empty,
                                    (isFormatted ? ActionResult.Success : ActionResult.Failure), string.Empty, 0, 0);
                }
                if (!isFormatted)
                {
                    ReportFailure();
                }
                else
                {
                    // A successful format clears the cached config name and file list and resets
                    // the busy flag before ReportSuccess.
                    AudioConfigFileNameInRadio = string.Empty;
                    AudioFilesList = null;
                    ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.COMDevicePath, RadioConnType.COM);
                    ReportSuccess();
                }
            }
        }

        /// <summary>
        /// Removes the selected VA files from the attached radio
        /// </summary>
        /// <param name="selectedAudioFiles">The List of selected audio file names</param>

        public void RemoveVAFiles(string[] selectedAudioFiles)
        {
            bool isSucceded = false;
            bool isFailureOccured = false;
            string audioFileName = string.Empty;
            string responseText = string.Empty;
            string Msg = string.Empty;
            // Recorded so ProgressChanged and the report methods carry Delete.
            m_actionType = ActionType.Delete;
            m_audioFileNames = selectedAudioFiles;
            // Opens the connection once for all removals; it is closed after the loop on every
            // path.
            isSucceded = Managedconn.InitializeConnection(connection.COMDevicePath, ref responseText, false);
            if (responseText.Length > 0)
            {
                responseText = Convert.ToString(Translate.Translate(responseText));
            }
            if (isSucceded)
            {
                foreach (String strAudioFileName in m_audioFileNames)
                {
                    responseText = string.Empty;
                    // Same naming rule as extraction: a selection without '.VAC' gets '.ILBC'
                    // appended.
                    if (!strAudioFileName.ToUpper().Contains(".VAC"))
                    {
                        audioFileName = strAudioFileName + ".ILBC";
                    }
                    else
                    {
                        audioFileName = strAudioFileName;
                    }
                    // Each file is removed on its own, and the result is reported per file.
                    isSucceded = Managedconn.RemoveAudioFilesFromRadio(audioFileName, connection.COMDevicePath, ref responseText);
               
                    string progressUpdate = string.Empty;
                    if (isSucceded)
                    {
                        progressUpdate = Translate.Translate("RemoveFileRadioResponseText").ToString() + " :" + audioFileName.ToString();
                    }
                    if (ProgressChanged != null)
                    {
                        // The event gets the selected name, not the one with '.ILBC' appended.
                        ProgressChanged(this, m_actionType, progressUpdate,
                                        (isSucceded ? ActionResult.Success : ActionResult.Failure), strAudioFileName, 0, 0);
                    }
                    // Port-level keys replace the message and stop the loop. Any other key is
                    // translated, filled with the selected name through its placeholder, appended,
                    // and the loop continues.
                    if (responseText.Length > 0)
                    {
                        if (responseText == "COMRadioCommunicationError" || responseText == "SerialPortUseByAnother" || responseText == "CouldNotInitializeCOMRadio")
                        {
                            isFailureOccured = true;
                            XGConnection.Currentprogress.ErrorString = Convert.ToString(Translate.Translate(responseText));
                            break;
                        }
                        XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + string.Format(Convert.ToString(Translate.Translate(responseText)), strAudioFileName) + @"." + Environment.NewLine;
                    }
                }
            }
            else
            {
                isFailureOccured = true;
                XGConnection.Currentprogress.ErrorString = responseText.ToString();
            }

            if (!isFailureOccured)
            {
                // After 1.5 s the radio is told to jump to its application code; a failure only
                // appends a message.
                Thread.Sleep(1500);
                isSucceded = Managedconn.JumpToApplicationCode(connection.COMDevicePath);
                if (!isSucceded)
                {
                    XGConnection.Currentprogress.ErrorString = XGConnection.Currentprogress.ErrorString + Environment.NewLine + Translate.Translate("ResetPgmModeFailure").ToString();
                }
            }
            Managedconn.CloseConnection();
            // Waits three seconds after closing before any report is sent.
            Thread.Sleep(3000);
            if (isFailureOccured)
            {
                ReportFailure();
            }
            else
            {
                // If the config file was among the removed names, the cached config name and file
                // list are cleared before ReportSuccess.
                if (m_audioFileNames.Contains(m_AudioConfigFileInRadio) == true)
                {
                    AudioConfigFileNameInRadio = string.Empty;
                    AudioFilesList = null;
                }

                ReportSuccess();
            }
            // Checked against the name as left by the clearing above. A successful removal of
            // 'cfg.VAC' empties it, so the event still fires. After a failure the name is
            // unchanged, and a listed config name suppresses the event.
            if (!m_audioFileNames.Contains(m_AudioConfigFileInRadio))
            {
                RadioInfoRetrieved(this);
            }
        }
        /// <summary>
        /// Download xg Installer
        /// </summary>
        /// <param name="path">Radio Code Path</param>
        /// <param name="codeType">Radio Code Type</param>
        /// <returns></returns>
        public bool LoadCode(string[] path, string[] codeType, bool waitForUpgrade = true)
        {
            bool isfailed = false;
            bool isComPortAvailable = false;
            string errors = "";
            // Counts images that finished without failure. TaskClearence uses it to decide how
            // in-progress entries are marked.
            int IfsuccessCount = 0;
            try
            {
                // Radio info is read and the model checked only when some code type is
                // XGEncryption. Otherwise the loop starts without a pre-check.
                if (codeType.Contains("XGEncryption"))
                {
                    connection.Currentprogress.ErrorString = Translate.Translate("RetrieveRadioResponseText").ToString();
                    isComPortAvailable = Managedconn.GetRadioInfo((connection).COMDevicePath, ref errors, false);
                    if (isComPortAvailable)
                    {
                        Radios r = (Radios)(Convert.ToInt32(Managedconn.RadioType, 16));
                        if (r == Radios.EVOLVEX86) r = Radios.TALVIMEXENDURA;
                        if (!CheckUnSupportedRadios(r))
                        {
                            isComPortAvailable = false;
                            errors = string.Format(Translate.Translate("UnSupportedRadios").ToString(), ((DescriptionAttribute)Attribute.GetCustomAttribute(r.GetType().GetField(r.ToString()), typeof(DescriptionAttribute))).Description);
                        }
                    }
                    else if (errors.Length > 0)
                        errors = Translate.Translate(errors).ToString();
                    if (!isComPortAvailable)
                    {
                        isfailed = true;
                    }
                }
                else
                {
                    isComPortAvailable = true;
                }

                if (isComPortAvailable)
                {
                    // path and codeType are parallel arrays, so codeType needs at least
                    // path.Length entries. The loop stops at the first failing image.
                    for (int i = 0; i < path.Length; i++)
                    {
                        // Every image attempted is recorded here, including one that then fails.
                        PathToFirmware.Add(path[i] + "||" + codeType[i]);
                        if (codeType[i] == "XGEncryption")
                        {
                            // Any encryption module after the first image waits 16 seconds first.
                            if (i > 0)
                                Thread.Sleep(16000);
                            // A lone encryption module gets a fixed 70 percent; with several
                            // images the bar advances per image instead.
                            if (path.Length == 1)
                            {
                                UpdateProgressSequencePercentage(70);
                                ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                            }
                            isfailed = !Managedconn.LoadEncryptionModule((connection).COMDevicePath, path[i], ref errors);
                            // With several images, a loaded module advances the step index up to
                            // Index. It also adds 10 percent while ProgressPercentage is below 85.
                            if (!isfailed && path.Length>1 && connection!=null && connection.Currentprogress != null )
                            {
                                if (connection.Currentprogress.CurrentIndex < connection.Currentprogress.Index)
                                {
                                    connection.Currentprogress.CurrentIndex++;
                                }
                                if (connection.Currentprogress.ProgressPercentage < 85)
                                {
                                    UpdateProgressSequencePercentage(connection.Currentprogress.RadioResponseSequencePercentage + 10);
                                    ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                                }
                            }
                        }
                        else
                        {
                            // Every other code type gets its own CodeLoader. Its feedback lines
                            // add one percent while below 95 and also overwrite errors, so the
                            // last line is what a failure reports.
                            CodeLoader loader = new CodeLoader();
                            loader.feedbackPipe = new EventStream.EventStream();

                            loader.feedbackPipe.StreamWriteEvent += (obj, arg) => {
                               
                                if (connection != null && connection.Currentprogress != null)
                                {
                                    if(connection.Currentprogress.ProgressPercentage < 95)
                                    {
                                        UpdateProgressSequencePercentage(connection.Currentprogress.RadioResponseSequencePercentage + 1);
                                    }                                   
                                    connection.Currentprogress.ErrorString = arg.textin;
                                }
                                errors = arg.textin;
                                ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                            };

                            // Each finished image advances the step index and adds 10 percent. An
                            // unsuccessful finish prefixes the code type onto the last feedback
                            // text, giving 'BootApp : <last line>'.
                            loader.ProgrammingDoneEvent += (obj, arg) =>
                            {
                                if (connection != null && connection.Currentprogress != null)
                                {
                                    if (connection.Currentprogress.CurrentIndex < connection.Currentprogress.Index)
                                    {
                                        connection.Currentprogress.CurrentIndex++;
                                    }
                                    UpdateProgressSequencePercentage(connection.Currentprogress.RadioResponseSequencePercentage + 10);
                                    ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                                }
                                if (!arg.successful)
                                {
                                    isfailed = true;
                                    errors = codeType[i] + " : " + errors;
                                }
                            };

                            loader.PortName = connection.COMDevicePath;
                            loader.CodePath = path[i];
                            // If the status check cannot take the port, the step fails with a
                            // fixed English message.
                            if (!loader.portHandler.CheckRadioStatus())
                            {
                                isfailed = true;
                                errors = "Serial port in use by another application.";
                            }
                            else
                            {
                                // Code types that GetCodeMode does not know fail the step without
                                // contacting the radio.
                                CodeMode cp = GetCodeMode(codeType[i]);
                                if (cp != CodeMode.CODE_MODE_INVALID_MODE)
                                {
                                    bool bcheck = false;
                                    // Up to three connection checks are made, with a 16 s pause
                                    // after each miss, the third included. The image is loaded
                                    // only after a check succeeds, and waitForUpgrade is passed
                                    // on.
                                    for (int j = 0; j < 3; j++)
                                    {
                                        if (loader.CheckRadioConnection(cp))
                                        {
                                            bcheck = true;
                                            break;
                                        }
                                        Thread.Sleep(16000);
                                    }
                                    if (!bcheck)
                                        isfailed = true;
                                    else
                                        isfailed = !loader.LoadCode(cp, waitForUpgrade, "");
                                }
                                else
                                {
                                    isfailed = true;
                                }
                            }
                        }

                        if (isfailed)
                        {
                            break;
                        }
                        else
                        {
                            if (connection != null && connection.Currentprogress != null)
                            {
                                // ProcessCollections is indexed by image position, so it needs an
                                // entry for every image reached.
                                connection.Currentprogress.ProcessCollections[i].processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Report.Report(ConnectionManager.GetConnectionManager()[connection.COMDevicePath, RadioConnType.COM].Currentprogress);
                            }
                        }
                        IfsuccessCount++;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception marks the load failed and is logged. The finally block still
                // completes the task.
                isfailed = true;
                string logdetails = "Exception occured in COM Programming Engine Load Code \n" + e.Message + "\nInner Exception :\n" + e.InnerException + "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", logdetails);
            }
            finally
            {
                // After a successful load that waited for the upgrade, outside console mode, the
                // versions are re-read through GetXGRadioInfo after 1.5 s. An exception there is
                // shown but does not change the result.
                if (!isfailed && waitForUpgrade && !ConnectionManager.IsConsole)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1500);
                        GetXGRadioInfo();
                    }
                    catch(Exception ex)
                    {
                        ConnectionManager.DisplayExceptionMessage(Translate.Translate("ReadVersionInfoFailed").ToString(), ex);
                    }
                }
               
                // Completes the progress task with the overall result, the last error text and the
                // success count.
                TaskClearence(connection.COMDevicePath, !isfailed, errors, IfsuccessCount);
                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.COMDevicePath, RadioConnType.COM);

                // The success sound plays only when the connection manager's COM radio setting
                // allows it.
                if (!isfailed && ConnectionManager.GetConnectionManager().ComRadio.loadCodeCOMSuccessSound)
                {
                    CommonFunctionalities.StatusPlaySound();
                }                   
            }
            // Returns true on every path that reaches here. The actual outcome is reported through
            // TaskClearence and the progress object.
            return true;
        }

        /// <summary>
        /// Walks ProcessCollections in order and decrements count once per entry, whatever its
        /// status. Each entry still InProgress is marked by count at that moment. On success, count
        /// 2 with a third entry still InProgress reaches that entry at 0 and marks it Successful; a
        /// fourth would see -1 and become Failed.
        /// </summary>
        private void TaskClearence(string Name, bool sucess, string error, int count = 1)
        {
            // Looks up the connection manager's entry for the port name; it can differ from this
            // engine's connection object.
            Connection connect = ConnectionManager.GetConnectionManager()[Name, RadioConnType.COM];
            if (sucess)
            {
                try
                {
                    if (connect != null && connect.Currentprogress != null)
                    {
                        COMConnection conn = ((COMConnection)connect);
                        // On success StatusEnd runs before the entry statuses are adjusted; the
                        // failure branch calls it afterwards.
                        ConnectionManager.StatusEnd(connect.Currentprogress, connect.Report, RadioTaskProgress.ProgressStatusEnum.Successful, error, ((COMConnection)connect).COMDevicePath,true);
                        foreach (RadioTaskProgress.ProcessCollection processind in connect.Currentprogress.ProcessCollections)
                        {
                            if( processind.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString() )
                            {
                                if(count == 0)
                                {
                                    processind.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                }
                                else
                                {
                                    processind.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                }
                            }
                            // One event-log entry is written per process entry, whatever its
                            // status. The serial falls back from RadioSerialNumber to the logged
                            // serial, then to the port path. RadioName must carry a Description
                            // attribute.
                            if (conn != null)
                            {
                                ConnectionManager.GetConnectionManager().EventLogForRadioOperations(Translate.Translate("LoadCodeInstall").ToString(),
                                                                   !string.IsNullOrEmpty(conn.RadioSerialNumber) ? conn.RadioSerialNumber : !string.IsNullOrEmpty(conn.RadioSerialNumberForLog) ? conn.RadioSerialNumberForLog : conn.COMDevicePath,
                                                                   ((DescriptionAttribute)Attribute.GetCustomAttribute(conn.RadioName.GetType().GetField(conn.RadioName.ToString()), typeof(DescriptionAttribute))).Description, conn.COMDevicePath.ToString(), "FirmwareInstall",
                                                                   processind.sprocess.ToString(), string.Empty, string.Empty, "Completed", System.Diagnostics.EventLogEntryType.Information);
                            }
                            count--;
                        }
                        connect.Report.Report(connect.Currentprogress);                       
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are shown and not rethrown, so LoadCode still goes on to clear
                    // the busy flag.
                    ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio extract file command initialization", ex);
                }
            }
            else
            {
                try
                {
                    if (connect != null && connect.Currentprogress != null)
                    {
                        COMConnection conn = ((COMConnection)connect);                        
                        foreach (RadioTaskProgress.ProcessCollection processind in connect.Currentprogress.ProcessCollections)
                        {
                            if (processind.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                            {
                                // On failure an InProgress entry becomes Failed once count has
                                // reached zero or below, and Successful before that. With count 1
                                // and entries [done, failing], the second is reached at 0 and
                                // marked Failed.
                                if (count <= 0)
                                {
                                    processind.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                }
                                else
                                {
                                    processind.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                }
                            }
                            if (conn != null)
                            {
                                ConnectionManager.GetConnectionManager().EventLogForRadioOperations(Translate.Translate("LoadCodeInstallFailed").ToString(),
                                                                   !string.IsNullOrEmpty(conn.RadioSerialNumber) ? conn.RadioSerialNumber : !string.IsNullOrEmpty(conn.RadioSerialNumberForLog) ? conn.RadioSerialNumberForLog : conn.COMDevicePath,
                                                                   ((DescriptionAttribute)Attribute.GetCustomAttribute(conn.RadioName.GetType().GetField(conn.RadioName.ToString()), typeof(DescriptionAttribute))).Description, conn.COMDevicePath.ToString(), "FirmwareInstall",
                                                                   processind.sprocess.ToString(), string.Empty, string.Empty, "Failed", System.Diagnostics.EventLogEntryType.Error);
                            }
                            count--;
                        }
                        ConnectionManager.StatusEnd(connect.Currentprogress, connect.Report, RadioTaskProgress.ProgressStatusEnum.Failed, error, ((COMConnection)connect).COMDevicePath, true);
                        connect.Report.Report(connect.Currentprogress);
                    }
                    else
                    {
                        // Without a connection or progress object, the task entry keyed by the
                        // port name is removed from Taskcollection instead.
                        if (ConnectionManager.Taskcollection.ContainsKey(Name))
                            ConnectionManager.Taskcollection.Remove(Name);
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio task killing", ex);
                }

            }
        }

        public CodeLoaderDll.CodeMode GetCodeMode(string loadcodestr)
        {
            // Maps the code-type text to a loader mode by exact, case-sensitive match. CH25MainApp
            // and CH721MainApp share MODE_XG_ENCRYPTED. Unknown text, including XGEncryption,
            // gives CODE_MODE_INVALID_MODE; LoadCode handles XGEncryption separately.
            switch (loadcodestr)
            {
                case "BurnApp":
                    return CodeLoaderDll.CodeMode.CODE_MODE_BURNAPP;
                case "BootApp":
                    return CodeLoaderDll.CodeMode.CODE_MODE_BOOTAPP;
                case "ECP":
                    return CodeLoaderDll.CodeMode.CODE_MODE_ECP;
                case "CH25MainApp":
                    return CodeLoaderDll.CodeMode.MODE_XG_ENCRYPTED;
                case "CH721MainApp":
                    return CodeLoaderDll.CodeMode.MODE_XG_ENCRYPTED;
                case "MCU":
                    return CodeLoaderDll.CodeMode.CODE_MODE_MCU;
                case "HHC731MainApp":
                    return CodeLoaderDll.CodeMode.MODE_HHC;
                case "OTP":
                    return CodeLoaderDll.CodeMode.CODE_MODE_OTP;
                default:
                    return CodeLoaderDll.CodeMode.CODE_MODE_INVALID_MODE;
            }
        }

        /// <summary>
        /// Update progress bar percentage based on applied commands/filees in Radio XG
        /// </summary>
        /// <param name="percentage">Progress Bar Percentage</param>
        public void UpdateProgressSequencePercentage(int percentage)
        {
            // Sets the percentage only and reports nothing; callers report separately. With no
            // progress object the call has no effect.
            if (connection.Currentprogress != null)
            {
                connection.Currentprogress.RadioResponseSequencePercentage = percentage;
            }
        }

        #endregion XGMethods

        /// <summary>
        /// Initializes the communication with the radio
        /// </summary>
        /// <returns></returns>
        private bool InitRadioConnection(string comDevicePath)
        {
            // Sends '+++' and treats a reply containing any of four markers as connected.
            // Exceptions are retried for up to three tries, 1.5 s apart. A reply without a marker
            // returns false at once, without a retry.
            SerialPortHandler portHandler = new SerialPortHandler(comDevicePath);
            int tryCount = 0;
            bool isConnected;
            while (true)
            {
                tryCount++;
                isConnected = false;
                try
                {
                    string response = portHandler.SendCommandString("+++");
                    if (response.Contains("MDLP") || response.Contains("ERROR") || response.Contains("Unknown") || response.Contains("< App buffer initialized >"))
                    {
                        isConnected = true;
                    }
                }
                catch (Exception ex)
                {
                    if (tryCount < 3)
                    {
                        System.Threading.Thread.Sleep(1500);
                        continue;
                    }
                    // The third exception shows a message and gives up.
                    ConnectionManager.DisplayExceptionMessage("Unable to establish communications with the device :", ex);
                    return false;
                }
                break;
            }
            return isConnected;
        }

        /// <summary>
        /// Sends a fixed byte command and, if it fails, retries it after
        /// SetSerialPortBaudRate(true) and then after setting 38400. The port is then reset with
        /// SetSerialPortBaudRate(false). The one-byte follow-up goes out only when the first
        /// command got through.
        /// </summary>
        private void ExitFromProgrammingMode(string comDevicePath,EvtSerialPortHandler portHandler)
        {

            bool isExitFailed = false;
            byte[] command = { 0x10, 0x01, 0xFF, 0x1E, 0x00, 0x7F, 0x1A, 0x10, 0x17, 0x87, 0xD5 };
            byte[] command1 = { 0x1A };
            
            if(!portHandler.SendCommandToExitProg(command, false, true))
            {
                portHandler.SetSerialPortBaudRate(true);
                if (!portHandler.SendCommandToExitProg(command, false, true))
                {
                    portHandler.SetSerialPortBaudRate(38400);
                    if (!portHandler.SendCommandToExitProg(command, false, true))
                    {                        
                        isExitFailed = true;
                    }
                }
            }
            portHandler.SetSerialPortBaudRate(false);
            if (!isExitFailed)
            {
                if (!portHandler.SendCommandToExitProg(command1, false, true))
                {
                    isExitFailed = true;
                }                                              
            }

            // On failure a single empty-character command is sent. Either way the method waits two
            // seconds, and the outcome is not returned.
            if (isExitFailed)
            {
                portHandler.SendCommandOneChar("");
                System.Threading.Thread.Sleep(2000);
            }
            else
            {
                System.Threading.Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// XG limited alone supported ESN display
        /// </summary>
        /// <returns></returns>
        public string GetRadioEsn(string comDevicePath, Boolean isComPortAvailable)
        {
            // When the caller reports the port unavailable, the exit sequence runs on a separate
            // handler first, followed by a 5 s pause and closing that handler. Then 'ati0' is sent
            // after the '+++' handshake. A reply of 16 or more characters is cut to the 12
            // starting at index 4, so a 20-character reply gives characters 4 to 15. Shorter
            // replies come back whole, and an empty result means no connection.
            string ltpESN = string.Empty;
            // This handler sends 'ati0', while InitRadioConnection builds its own handler for
            // '+++'.
            SerialPortHandler myiq = new SerialPortHandler(comDevicePath);
            if (!isComPortAvailable)
            {
                EvtSerialPortHandler portHandler = new EvtSerialPortHandler(comDevicePath);
                ExitFromProgrammingMode(comDevicePath, portHandler);
                System.Threading.Thread.Sleep(5000);
                portHandler.ClosePort();
            }
            if (InitRadioConnection(comDevicePath))
            {
                ltpESN = myiq.SendCommandString("ati0");
            }

            if (!string.IsNullOrEmpty(ltpESN) && ltpESN.Length >= 16)
            {
                ltpESN = ltpESN.Substring(4, 12);
            }
            return ltpESN;
        }
        #endregion METHODS

    }
}
