using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using TorteMex.FillLoaderEngine;
using TorteMex.Utility.Threading;
using RPM2_Utilities;
using RPM2_RadioOperations;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        /// <summary>
        /// Indicates whether disposal has been triggered.
        /// </summary>
        public bool isdisposetriggered = false;

        #region Declration and Initialization

        /// <summary>
        /// Separator used when composing file names.
        /// </summary>
        private const string DOT_SEPARATOR = ".";

        /// <summary>
        /// Standard suffix used for resource names.
        /// </summary>
        private const string RESOURCE_SUFFIX = "Resource";

        /// <summary>
        /// Temporary folder used for the files sent to the radio.
        /// </summary>
        private string tempPath = null;

        /// <summary>
        /// Holds the configuration data.
        /// </summary>
        private Configulator m_configData = new Configulator();

        /// <summary>
        /// Holds the connection details of the radio.
        /// </summary>        
        private Connection xgconnection;

        /// <summary>
        /// Instance variable for holding friendly name string to write to the radio
        /// </summary> 
        private string radioName = "";
        System.Timers.Timer lteCommandTimer;

        /// <summary>
        /// Holds List of Missionplans to be sent to the radio.
        /// </summary>
        private List<string> _missionPlanList = new List<string>();

        /// <summary>
        /// Holds StateMachine value.
        /// </summary>
        private XGProgrammingEngineSM m_stateMachine;

        /// <summary>
        /// Holds List of string paths to be decommissioned after files transfer to radio are completed.
        /// </summary> 
        private List<string> m_tempMissionFilePaths = new List<string>();

        /// <summary>
        /// Holds the mission plans to be sent to the radio.
        /// </summary>
        private IEnumerable<MissionPlanProgramInfo> m_missionPlans;

        # region Path

        /// <summary>
        /// PathToFirmware .
        /// </summary>
        public string m_pathToFirmware;
        /// <summary>
        /// MCU Firmware .
        /// </summary>
        public string m_pathToCHfirmware;
        /// <summary>
        /// Encryption fimware .
        /// </summary>
        public string m_pathenc1ToFirmware;
        /// <summary>
        /// Encryption fimware .
        /// </summary>
        public string m_pathenc2ToFirmware;

        /// <summary>
        /// Holds the names of the mission plans to act on.
        /// </summary>
        public string[] m_missionPlanNames;

        /// <summary>
        /// Holds string of MissionPlanAssaigned.
        /// </summary>
        private string m_missionPlanToActivate;

        /// <summary>
        /// Holds string ot path of Featuredata file .
        /// </summary>
        public string m_pathToFeatureData;

        /// <summary>
        /// Holds string ot path of SplashScreen file .
        /// </summary>
        public string m_pathToSplashScreen;

        /// <summary>
        /// Holds string of Radio to set file .
        /// </summary>
        private string m_radioToActOn;

        #endregion

        #endregion

        #region FillLoader Declaration

        /// <summary>
        /// Holds FillLoaderengine ProgrammingSession status.
        /// </summary>
        private IProgrammingSession m_progSession;

        /// <summary>
        /// AsyncCaller 
        /// </summary>
        private AsyncCaller m_asyncCaller = null;

        /// <summary>
        /// Holds the operation of FillLoaderCommand script in class type.
        /// </summary>
        private FillScript m_currentScript;

        /// <summary>
        /// Holds the operation of XGFIll in interface type.
        /// </summary>
        private IFillEngine m_fillEngine;

        /// <summary>
        /// Holds the operation of XGFillProtocol in FillProtocol class type.
        /// </summary>
        private IFillProtocol2 m_fillProtocol;

        /// <summary>
        /// Holds the operation of Session callBack enum class.
        /// </summary>
        public ProgSessionCompleteResult m_lastSessionResult;

        /// <summary>
        /// Holds the operation SESSION_COMPLETE string.
        /// </summary>
        private string m_lastSessionInfo;

        /// <summary>
        /// Holds the operation of action type Enum class.
        /// </summary>
        public ActionType m_actionType;

        /// <summary>
        /// Holds the operation of Resource class in instance type.
        /// </summary>
        private ResourceManager m_resourceManager;

        /// <summary>
        /// Indicates whether the radio is a mobile radio.
        /// </summary>
        private bool m_isMobile;

        /// <summary>
        /// Holds the operation of Variable to handle locally.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Holds the operation of variable to handle radio locally.
        /// </summary>
        private bool m_isOverriteWithActivate = false;

        /// <summary>
        /// Holds the MissionPlan ProgramInfo in array type.
        /// </summary>
        public IEnumerable<MissionPlanProgramInfo> MissionPlans
        {
            get { return m_missionPlans; }
            set { m_missionPlans = value; }
        }

        /// <summary>
        /// Holds the LoadCodeFoundInRadio.
        /// </summary>
        public List<string> LoadCodePathList;

        /// <summary>
        /// Indicates whether the radio was captured for reading.
        /// </summary>
        private bool isRaddioCapturedForRead;

        /// <summary>
        /// Indicates whether more files are available to read.
        /// </summary>
        private bool isMoreFileAvailableToRead;

        /// <summary>
        /// Holds the count of files read.
        /// </summary>
        private int ReadFileCount;

        /// <summary>
        /// Holds the count of successful reads.
        /// </summary>
        private int readSuccessCount;

        /// <summary>
        /// Event used to wait before starting an extraction.
        /// </summary>
        private ManualResetEvent _selfReferentialEvt;

        /// <summary>
        /// Holds the friendly name to write to the radio.
        /// </summary>
        public string _friendlyName;

        /// <summary>
        /// Holds the number of info retries.
        /// </summary>
        private static int infoRetries;

        /// <summary>
        /// Maximum number of retries.
        /// </summary>
        private const int MAX_RETRIES = 3;

        /// <summary>
        /// Holds the result of the current action.
        /// </summary>
        public ActionResult currentactionresult = ActionResult.None;

        /// <summary>
        /// Holds the first mission plan of the programmed list.
        /// </summary>
        public MissionPlanProgramInfo LastProgrammedMissionPlans
        {
            get
            {
                // The first plan of the sequence is returned, or null if the sequence is empty.
                // This throws if MissionPlans was never set.
                foreach (MissionPlanProgramInfo plan in m_missionPlans)
                {
                    return plan;
                }

                return null;
            }
        }

        #endregion

        #region Constructor and Events

        /// <summary>
        /// Holds the operation Constructor.
        /// </summary>
        public XGProgrammingEngine()
        {
            m_configData.ReadConfig();
            
            m_asyncCaller = AsyncCallerManager.GetAsyncCaller("TransferEngine", new AsyncCaller.FatalityDel(AsyncCallerFatalError));
            // This static count is shared by all engines that use the "TransferEngine" caller, so
            // it can be disposed only when the last engine goes.
            _asyncCallerRefCount++;

            m_stateMachine = new XGProgrammingEngineSM(this);
            //Initialize variables

            lteCommandTimer = new System.Timers.Timer();
            // The resource manager and fill engine are created last, after the state machine, so
            // session callbacks find a complete engine.
            m_resourceManager = CreateResourceManager();
            InitializeFillLoaderEngine();
        }

        /// <summary>
        /// Spin up reference counting to allow AsyncCaller to be disposed.
        /// </summary>
        static int _asyncCallerRefCount = 0;

        /// <summary>
        /// Holds the operation of sending connection details from radio.
        /// </summary>
        public Connection XGConnection
        {
            get { return xgconnection; }
            set { xgconnection = value; }
        }

        /// <summary>
        /// Holds the operation of setting and retreived the friendlyName of radio.
        /// </summary>
        public string RadioName
        {
            get { return this.radioName; }
            set { this.radioName = value; }
        }

        /// <summary>
        /// Holds the operation of strubg array in MissionPlanList type.
        /// </summary>
        public List<string> MissionPlanList
        {
            get { return this._missionPlanList; }
            set { this._missionPlanList = value; }
        }

        /// <summary>
        /// Holds the event referance for UI.
        /// </summary>
        public event RadioInfoRetrievedHandler RadioInfoRetrieved;
        
        /// <summary>
        /// Holds the Action complete event signal.
        /// </summary>
        public event ActionCompletedHandler ActionCompleted;

        /// <summary>
        /// Holds the event IsMissionPlanReadByInfo event signal.
        /// </summary>
        public event MissionPlansExtractedHandler MissionPlansExtracted;

        /// <summary>
        /// Holds the UPMissionPlanReadByInfo event signal.
        /// </summary>
        public event MissionPlansUPExtractedHandler MissionPlansUPExtracted;

        /// <summary>
        /// Holds the progress status update for UI.
        /// </summary>
        public event ProgressChangedHandler ProgressChanged;

        /// <summary>
        /// Holds the event-based notification system signal.
        /// </summary>
        public event EventNotificationHandler EventNotification;

        /// <summary>
        /// Raised when the LTE part number is retrieved.
        /// </summary>
        public event Action<string> LTEPartNumberRetrieved;

        #endregion

        #region EventHandlers

        /// <summary>
        /// Holds the radio on which to operate.
        /// </summary>
        public String RadioOnWhichToOperate
        {
            get { return m_radioToActOn; }
            set { m_radioToActOn = value; }
        }

        /// <summary>
        /// Indicates whether an overwrite also activates the file.
        /// </summary>
        public bool IsOverriteWithActivate
        {
            get { return this.m_isOverriteWithActivate; }
            set { this.m_isOverriteWithActivate = value; }
        }

        /// <summary>
        /// Holds the Radio ActionType.
        /// </summary>
        public ActionType MActionType
        {
            get { return m_actionType; }
            set { m_actionType = value; }
        }

        /// <summary>
        /// Holds the Request GetPersoanlity.
        /// </summary>
        public int GetPersoanlityRequestId { get; set; }

        /// <summary>
        /// Holds the request id of the user profile list request.
        /// </summary>
        public int UserProfileRequestGetID { get; set; }

        /// <summary>
        /// Holds the user profile configuration path.
        /// </summary>
        private string _upConfigPath;

        /// <summary>
        /// Holds the set and release value for UIConfig.
        /// </summary>
        public string UPConfigPath
        {
            get { return _upConfigPath; }
            set { _upConfigPath = value; }
        }

        /// <summary>
        /// Holds the operation of userProfileList in string array type.
        /// </summary>
        private string[] userProfileList;

        /// <summary>
        /// Holds the operation of active userProfile value in string array type.
        /// </summary>
        public string[] UserProfileList
        {
            get { return this.userProfileList; }
            set { this.userProfileList = value; }
        }

        /// <summary>
        /// Holds the operation of _activeUserProfile value in string type.
        /// </summary>
        private string _activeUserProfile;

        /// <summary>
        /// Holds the operation of Active UserProfile to set it in string type.
        /// </summary>
        public string ActiveUserProfile
        {
            get { return this._activeUserProfile; }
            set { this._activeUserProfile = value; }
        }

        /// <summary>
        /// Holds the operation of atomicProgressStatus value in string type.
        /// </summary>
        private string _atomicProgressStatus = string.Empty;

        /// <summary>
        /// Holds the operation of Atomic progress status.
        /// </summary>
        public string AtomicProgressStatus
        {
            get { return this._atomicProgressStatus; }
            set { this._atomicProgressStatus = value; }
        }

        /// <summary>
        /// Holds the operation of _xlRadio in bool type.
        /// </summary>
        private bool _xlRadio;

        /// <summary>
        /// Holds the operation of _xlRadio value in bool type.
        /// </summary>
        public bool XLRadio
        {
            get { return this._xlRadio; }
            set { this._xlRadio = value; }
        }

        #region IBaseEngine Members

        public void SetFillTransportToActOn(IFillTransport transport)
        {
            m_fillProtocol.SetTransport(transport);
        }

        public IFillTransport GetAssociatedTransport()
        {
            return this.m_fillProtocol.XPort;
        }

        #endregion

        #endregion

        #region  Operation

        /// <summary>
        /// Indicates a radio information request is in progress.
        /// </summary>
        bool isGetInfoInProgress = false;

        /// <summary>
        /// Holds the operation of getting information from radio.
        /// </summary>
        public void GetRadioInfo()
        {
            // This flag is set before the session starts so callbacks know that an info request is
            // in progress.
            this.isGetInfoInProgress = true;
            this.m_actionType = ActionType.GetInfo;
            this.m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Holds the operation of getting UserProfile information from radio.
        /// </summary>
        public void GetUserProfileInfo()
        {
            if (USBConfiguration(true, false))
            {
                this.m_actionType = ActionType.GetUserProfile;
                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of sending files to radio.
        /// </summary>
        /// <param name="missionPlanList"></param>
        /// <param name="isMobile"></param>
        public void SendFiles(IEnumerable<MissionPlanProgramInfo> missionPlanList, bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.SendFiles;
                this.m_missionPlans = missionPlanList;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }

        }

        /// <summary>
        /// Holds the operation of extraction radio files.
        /// </summary>
        /// <param name="missionPlanNameList"></param>
        /// <param name="isMobile"></param>
        public void ExtractFiles(string[] missionPlanNameList, bool isMobile, int readCount, bool isMoreFileToRead)
        {
            this._selfReferentialEvt = new ManualResetEvent(false);
            // The port is claimed in exclusive mode, and the success count is reset, only on the
            // first read of a batch. Later reads in the same batch reuse the capture.
            if (readCount == 0)
            {
                isRaddioCapturedForRead = USBConfiguration(true, true);
                readSuccessCount = 0;
            }
            else
            {
                isRaddioCapturedForRead = USBConfiguration(true, false);
            }
            isMoreFileAvailableToRead = isMoreFileToRead;
            ReadFileCount = readCount;
            // The caller's thread is blocked for up to 3850 ms before the extraction starts.
            // Nothing sets this event, so the full wait always happens.
            _selfReferentialEvt.WaitOne(3850);
            if (isRaddioCapturedForRead)
            {
                // An empty name list, or a single empty name, selects IBIWriteExtract instead of a
                // named Extract.
                if (missionPlanNameList.Length == 0 || (missionPlanNameList.Length == 1 && string.IsNullOrEmpty(missionPlanNameList[0])))
                {
                    this.m_actionType = ActionType.ExtractEventLog;
                }
                else
                {
                    this.m_actionType = ActionType.ExtractFiles;
                }
                this.m_missionPlanNames = missionPlanNameList;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
            this._selfReferentialEvt = null;
        }

        /// <summary>
        /// Holds the operation of extraction UserProfile files.
        /// </summary>
        /// <param name="missionPlanNameList"></param>
        /// <param name="isMobile"></param>
        public void ExtractUPFiles(string[] missionPlanNameList, bool isMobile, int readCount, bool isMoreFileToRead)
        {
            // This follows the same batching rule as ExtractFiles, without the wait and without
            // the empty-list special case.
            if (readCount == 0)
            {
                isRaddioCapturedForRead = USBConfiguration(true, true);
                readSuccessCount = 0;
            }
            else
            {
                isRaddioCapturedForRead = USBConfiguration(true, false);
            }
            isMoreFileAvailableToRead = isMoreFileToRead;
            ReadFileCount = readCount;

            if (isRaddioCapturedForRead)
            {
                this.m_actionType = ActionType.ExtractUPFiles;
                this.m_missionPlanNames = missionPlanNameList;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of getting Featuredata from radio.
        /// </summary>
        public void ExtractFeatureData()
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.ExtractFeatureData;
                this.m_progSession.Initialize_A(this);
            }
            else
            {
                this.UpdateModalDialogStatusMessage();
                Logger.Error(Logger.ScreenType.APP_CONSOLE, "XGProgrammingEngine", "ExtractFeatureData", "Radio Operations", Translator.Translate.Translate("USBPortUseByAnother").ToString());
                RPM2_Utilities.CommonFunctionalities.StatusFailSound();
            }
        }

        /// <summary>
        /// Holds the operation of getting personality information from radio.
        /// </summary>
        public void GetPersonalityList()
        {
            this.m_actionType = ActionType.GetPersonalityList;

            // Unlike the other operations, this one does not claim the USB port, and it does
            // nothing if there is no session.
            if (this.m_progSession != null)
            {
                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of removing files from radio.
        /// </summary>
        /// <param name="missionPlanNameList"></param>
        /// <param name="isMobile"></param>
        public void RemoveFiles(string[] missionPlanNameList, bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.RemoveFiles;
                this.m_missionPlanNames = missionPlanNameList;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of activating files to radio.
        /// </summary>
        /// <param name="misisonPlanToActivate"></param>
        /// <param name="isMobile"></param>
        public void ActivateFile(string misisonPlanToActivate, bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.ActivateFile;
                this.m_missionPlanToActivate = misisonPlanToActivate;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of reverting to default fill.
        /// </summary>
        /// <param name="isMobile"></param>
        public void RevertToDefaultFill(bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.RevertToDefaultFill;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }


        }

        /// <summary>
        /// Holds the operation of Write Friendly name to radio.
        /// </summary>
        /// <param name="name"></param>
        public void WriteFriendlyName(String name)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.WriteFriendlyName;

                this._friendlyName = name;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of sending Firmware to radio.
        /// </summary>
        /// <param name="pathToFirmware"></param>
        /// <param name="isMobile"></param>
        public void SendFirmware(String pathToFirmware, bool isMobile)
        {
            bool checkUSBPortUseResult = false;
            // When an LTE request is already in progress under SendFirmware, the port is assumed
            // to be held already and the USB check is skipped.
            if (m_actionType == ActionType.SendFirmware && (XGConnection.LteRequest == LTEPEMRequest.SendLTEFirmware || XGConnection.LteRequest == LTEPEMRequest.ActivateLTE || XGConnection.LteRequest == LTEPEMRequest.DeactivateLTE || XGConnection.LteRequest == LTEPEMRequest.RevertLTEToDefault || XGConnection.LteRequest == LTEPEMRequest.EraseLTENetworkSelectionMode))
            {
                checkUSBPortUseResult = true;
            }
            else
            {
                checkUSBPortUseResult = USBConfiguration(true, true);
            }
            if (checkUSBPortUseResult)
            {
                this.m_actionType = ActionType.SendFirmware;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }

        }

        /// <summary>
        /// Holds the operation of sending Featuredata to radio.
        /// </summary>
        /// <param name="featureDataPath"></param>
        public void SendFeatureData(string featureDataPath)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.SendFeatureData;
                this.m_pathToFeatureData = featureDataPath;
                this.m_isMobile = false;

                this.m_progSession.Initialize_A(this);
            }
            else
            {
                this.UpdateModalDialogStatusMessage();
                Logger.Error(Logger.ScreenType.APP_CONSOLE, "XGProgrammingEngine", "SendFeatureData(String featureDataPath)", "Radio Operations", Translator.Translate.Translate("USBPortUseByAnother").ToString());
                RPM2_Utilities.CommonFunctionalities.StatusFailSound();
            }

        }

        /// <summary>
        /// Holds the operation of sending SplashScreen to radio.
        /// </summary>
        /// <param name="strSplashScreenPath"></param>
        public void SendSplashScreen(string strSplashScreenPath)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.InstallSplashScreen;
                this.m_pathToSplashScreen = strSplashScreenPath;
                this.m_isMobile = false;

                this.m_progSession.Initialize_A(this);
            }
            else
            {
                this.UpdateModalDialogStatusMessage();
                Logger.Error(Logger.ScreenType.APP_CONSOLE, "XGProgrammingEngine", "SendSplashScreen(String strSplashScreenPath)", "Radio Operations", Translator.Translate.Translate("USBPortUseByAnother").ToString());
                RPM2_Utilities.CommonFunctionalities.StatusFailSound();
            }

        }

        /// <summary>
        /// Holds the operation of aborting the current session.
        /// </summary>
        public void Abort()
        {
            this.m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_ABORT, null);
        }

        public void AsyncCallerFatalError(String message, String stack)
        {
            this.ReportFailure();
        }

        /// <summary>
        /// Holds the operation of activating UserProfile files to radio.
        /// </summary>
        /// <param name="misisonPlanToActivate"></param>
        /// <param name="isMobile"></param>
        public void ActivateUPFile(string misisonPlanToActivate, bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.ActivateUPFile;
                this.m_missionPlanToActivate = misisonPlanToActivate;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of deactivating UserProfile file from radio .
        /// </summary>
        public void DeactivateUPFile()
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.DeactivateUPFile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of removing UserProfile files to radio.
        /// </summary>
        /// <param name="missionPlanNameList"></param>
        /// <param name="isMobile"></param>
        public void RemoveUPFiles(string[] missionPlanNameList, bool isMobile)
        {
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.RemoveUPFiles;
                this.m_missionPlanNames = missionPlanNameList;
                this.m_isMobile = isMobile;

                this.m_progSession.Initialize_A(this);
            }
        }

        /// <summary>
        /// Holds the operation of Communication status from radio.
        /// </summary>
        public bool WasCommunicationSuccessful()
        {
            bool toReturn = false;
            // Only PROGSESSION_COMPLETE_SUCCESS counts as success. Every other result, including
            // unknown values, gives false.
            switch (m_lastSessionResult)
            {
                case ProgSessionCompleteResult.AllReqsProcessed:
                    toReturn = true;
                    break;
                case ProgSessionCompleteResult.Aborted:
                    toReturn = false;
                    break;
                case ProgSessionCompleteResult.PROGSESSION_COMPLETE_USER_QUIT:
                    toReturn = false;
                    break;
                case ProgSessionCompleteResult.GeneralError:
                    toReturn = false;
                    break;
                case ProgSessionCompleteResult.CommsLost:
                case ProgSessionCompleteResult.PROGSESSION_COMPLETE_NO_DATA:
                case ProgSessionCompleteResult.PROGSESSION_COMPLETE_NO_RESPONSE:
                case ProgSessionCompleteResult.Timeout:
                    toReturn = false;
                    break;
                default:
                    toReturn = false;
                    break;
            }
            return toReturn;
        }

        /// <summary>
        /// Holds the operation of executing script.
        /// </summary>
        public void ExecuteScript()
        {
            // The current script must have been built by a Prepare method first. Otherwise the
            // previous script, or null, is run.
            m_progSession.StartMultiSession_A(m_currentScript);
        }

        /// <summary>
        /// Holds the operation of SendScript in mobile mode.
        /// </summary>
        public void PrepareSendScript()
        {
            // Request IDs for the send script start at 1, matching StartRequestID.
            int requestID = 1;
            if (m_isMobile)
            {
                PrepareSendScriptMobile(requestID);
            }
            else
            {
                PrepareSendScriptPortable(requestID);
            }
        }

        public void PrepareUPGetInfoScript()
        {
            int requestID = 1;
            m_currentScript = new FillScript();

            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            GenerateUPGetInfoCommand(requestID);
            
        }

        private void GenerateUPGetInfoCommand(int requestID)
        {
            Request req;
            RequestResponse resp;

       

            // Get Radio Info
            req = new Request();
            req.DisplayName = "Retrieving Radio Information";
            req.ID = requestID++;
            req.SendTimeout = 40000;
            req.ReceiveTimeout = 150000;
            req.Command = string.Empty;
            req.CommandType = CommandType.TX;

            // The first request has an empty TX command and accepts any response. It acts as an
            // opening step before the profile queries.
            resp = new RequestResponse(requestID, ".*", ResponseType.Success, "Test Command Successful.");
            req.AddResponse(resp);

            m_currentScript.AddRequest(req);

            req = new Request();
            req.DisplayName = "Retrieving User Profile Information";
            // The ID of the list request is stored so FillUserProfile can find its reply, and the
            // info reply at the next ID.
            UserProfileRequestGetID = req.ID = requestID++;            
            req.SendTimeout = 40000;
            req.ReceiveTimeout = 150000;
            req.Command = "install mission_fill profile list";
            req.CommandType = CommandType.TXRX;

            resp = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, "Retrieving User Profile Information Completed");
            req.AddResponse(resp);

            m_currentScript.AddRequest(req);

            req = new Request();
            req.DisplayName = "Retrieving Radio Information";
            req.ID = requestID++;
            req.SendTimeout = 4000;
            req.ReceiveTimeout = 15000;
            req.Command = "mission_fill profile info";
            req.CommandType = CommandType.TXRX;

            resp = new RequestResponse(requestID, "(?i)Active mission fill", ResponseType.Success, "Retrieving Active User Profile");
            req.AddResponse(resp);

            m_currentScript.AddRequest(req);

            // The final response is marked with RequestID -1 after it is added, so the script ends
            // after the active profile query.
            resp.RequestID = -1;

        }


        private void FillUserProfile()
        {
            // Replies are split on the "\r\n\r\r\n" record separator. Each profile entry holds its
            // name after a fixed 41-character prefix, with the ".XMZ" extension removed.
            string[] dataList = Regex.Split(this.m_currentScript.GetRequestByID(UserProfileRequestGetID).RXdResponse.ResponseText, "\r\n\r\r\n");

            List<string> lstUserprofile = new List<string>();            

            foreach (string data in dataList)
            {
                if (data.Contains("INSTALL MISSION_FILL LIST"))
                {
                    lstUserprofile.Add(data.Substring(41).Replace(".XMZ", string.Empty).Replace("\r\n",string.Empty));
                }                
            }

            this.UserProfileList = lstUserprofile.ToArray();
            this.XGConnection.UserProfileList = this.UserProfileList;

            // The active-profile query is the request right after the list request, so its ID is
            // UserProfileRequestGetID + 1.
            string[] dataList4 = Regex.Split(this.m_currentScript.GetRequestByID(UserProfileRequestGetID + 1).RXdResponse.ResponseText, "\r\n\r\r\n");

            string up = string.Empty;                 

            foreach (string data in dataList4)
            {
                if (data.Contains("MISSION_FILL INFO ACTIVE") && !data.Contains("MISSION FILL DEFAULT"))
                {
                    // The active name follows a fixed 38-character prefix and runs up to the first
                    // '.'. It stays empty when only the default fill is active.
                    up = data.Substring(38);
                    up = up.Substring(0, up.IndexOf("."));
                }
            }

            this.ActiveUserProfile = up;
            this.XGConnection.ActiveUserProfile = up;

        }

        /// <summary>
        /// Holds the operation to preparing script for portable radio.
        /// </summary>
        private void PrepareSendScriptPortable(int requestID)
        {
            bool hasActiveUserProfile = false;


            m_currentScript = new FillScript();

            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse finalSendResp = null;
            RequestResponse finalActivateResp = null;

            // Now compress and perpare the whole sha1file
            CreateTempPath();

            // Every plan repeats transform, write XML, gzip, hash and queue. requestID keeps
            // counting across plans, so IDs stay unique in the one script.
            foreach(var m_missionPlan in m_missionPlans)
            { 
            string missionPlanName = m_missionPlan.Name;

                XmlDocument inputMissionPlan = m_missionPlan.Plan;

                XmlDocument xmlTransformFile = new XmlDocument();
                // The transform is reloaded for each plan. The output is read back as a string so
                // that it can be written as UTF-8.
                xmlTransformFile.LoadXml(global::RPM2_RadioOperations.Properties.Resources.MissionTransform);
                XslCompiledTransform transformToPerform = new XslCompiledTransform();
                transformToPerform.Load(xmlTransformFile);

                String transformedMissionPlan = null;            
                using (MemoryStream ms = new MemoryStream())
                {
                    transformToPerform.Transform(inputMissionPlan, null, ms);
                    ms.Position = 0;
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        transformedMissionPlan = sr.ReadToEnd();
                    }
                }

                string pathToExportFile = null;
                try
                {
                    pathToExportFile = tempPath + missionPlanName + ".xml";
                    using (StreamWriter sw = new StreamWriter(pathToExportFile, false, Encoding.UTF8))
                    {
                        sw.Write(transformedMissionPlan);
                    }
                }
                catch
                {
                    // If the XML cannot be written, pathToExportFile is null, and the gzip step
                    // below then fails too and reports its own failure.
                    DeleteFile(pathToExportFile);
                    pathToExportFile = null;
                    this.ReportFailure();
                }

                String pathToTransferFileXMZ = null;
                try
                {
                    pathToTransferFileXMZ = tempPath + missionPlanName + ".xmz";
                    System.IO.File.WriteAllBytes(pathToTransferFileXMZ, new RPM2_Utilities.GZipUtility().CompressBytesToGzip(System.IO.File.ReadAllBytes(pathToExportFile)).ToArray());
                    // Check whether export to XMZ flow is enabled and, if so, save a copy in the export folder.

                    if (CommonFunctionalities.IsRadio02ExportInitiated)
                    {
                        // "_xlm" is used when the plan contains eioOutputCfg, otherwise "_xlp".
                        // The suffix is applied only to the exported copy's name, not to the file
                        // sent to the radio.
                        string xlType = "_xlp";
                        if (inputMissionPlan.InnerXml.Contains("eioOutputCfg"))
                        {
                            xlType = "_xlm";
                        }
                        string exportPath = System.IO.Path.Combine(RPM2_Utilities.CommonFunctionalities.DefaultExportDir, missionPlanName + xlType + ".xmz");
                        File.Copy(pathToTransferFileXMZ, exportPath, true);
                    }
                }
                catch (Exception ee)
                {
                    DeleteFile(pathToTransferFileXMZ);
                    pathToTransferFileXMZ = null;
                    this.ReportFailure();
                    // The export flag is cleared on failure so that a later send is not treated as
                    // an export.
                    CommonFunctionalities.IsRadio02ExportInitiated = false;
                    RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.APP_CONSOLE, "XGProgrammingEngine", "PrepareSendScriptPortable(int requestID)", ee.Message);
                }
                finally
                {
                    // This is temporary file (XML of XMZ), delete it
                    DeleteFile(pathToExportFile);
                }

                String pathToFinalSHA1File = null;
                byte[] fileBytes = null;
                byte[] hash = null;
                try
                {
                    // This block computes the SHA1 file from its pair the XMZ file.
                    using (FileStream stream = new FileStream(pathToTransferFileXMZ, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read | System.IO.FileShare.Inheritable))
                    {
                        // The whole compressed file is buffered in memory because the SHA1 digest
                        // and the payload are written together into one file.
                        fileBytes = new byte[stream.Length];
                        stream.Read(fileBytes, 0, (int)stream.Length);
                    }

                    SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
                    hash = sha1Provider.ComputeHash(fileBytes);

                    // Now we create the file out of the hash + content of XMZ file.
                    var finalSha1Contents = new List<Byte>();
                    // The layout of the .sha1 file is the 20-byte SHA1 digest followed by the raw
                    // XMZ bytes. For example, a 1000-byte XMZ gives a 1020-byte file.
                    finalSha1Contents.AddRange(hash);
                    finalSha1Contents.AddRange(fileBytes);

                    // We don't need the hashprovider now onwards, get rid of it
                    sha1Provider.Dispose();

                    // Do it now
                    pathToFinalSHA1File = tempPath + missionPlanName + ".xmz.sha1";

                    FlushGC();
                    using (FileStream stream = new FileStream(pathToFinalSHA1File, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        byte[] content = finalSha1Contents.ToArray();
                        stream.Write(content, 0, content.Length);
                    }
                    // Virtual and file-backed radios get no transfer or install requests; the
                    // hashed file is still written to the temp folder and the session is reported
                    // as finished straight away. The message depends on whether the export-to-XMZ
                    // flow is active.
                    if (!XGConnection.RadioSerialNumber.Contains("Virtual Radio") && !XGConnection.RadioSerialNumber.Contains("File"))
                    {
                        Request req = new Request();

                        req.DisplayName = "Sending " + missionPlanName;
                        req.ID = requestID++;
                        req.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
                        req.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;
                        // For a TransferFile request, the command carries the local path of the
                        // file to send, Base64 encoded from UTF-8, rather than a text command.
                        req.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(pathToFinalSHA1File));
                        req.CommandType = CommandType.TransferFile;

                        // after send file, the radio does nothing, so any response counts as success
                        RequestResponse resp = new RequestResponse(requestID, "", ResponseType.Success, "Send File Successful");
                        req.AddResponse(resp);

                        m_currentScript.AddRequest(req);


                        req = new Request();

                        req.DisplayName = "Installing " + missionPlanName;
                        req.ID = requestID++;
                        req.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
                        req.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;
                        req.Command = "Install " + missionPlanName + ".xmz.sha1";
                        req.CommandType = CommandType.TXRX;

                        // The pattern matches the radio's upper-case echo of the plan name.
                        // Regex.Escape keeps characters such as '.' or '+' in the name literal.
                        finalSendResp = new RequestResponse(requestID, "INSTALL COMPLETE: " + Regex.Escape(missionPlanName).ToUpper(), ResponseType.Success, "Install File Successful");
                        req.AddResponse(finalSendResp);

                        RequestResponse error1 = new RequestResponse(requestID, "INSTALL FAILED:", ResponseType.Error, "Install File Failed");
                        req.AddResponse(error1);

                        RequestResponse error2 = new RequestResponse(requestID, "SYNTAX ERROR", ResponseType.Error, "Install File Bad Filename");
                        req.AddResponse(error2);

                        m_currentScript.AddRequest(req);


                        // Only the plan whose name equals the radio's current active plan,
                        // ignoring case, is reactivated after install. Other plans are installed
                        // but left inactive.
                        if (XGConnection != null && XGConnection.ActiveMissionPlan != null && m_missionPlan.Name.ToUpper() == XGConnection.ActiveMissionPlan.ToUpper())
                        {
                            // Active, so we activate it too

                            req = new Request();

                            req.DisplayName = "Activating " + missionPlanName.ToUpper();
                            req.ID = requestID++;
                            req.SendTimeout = m_configData.PortableActivationSendTimeout;
                            req.ReceiveTimeout = m_configData.PortableActivationReceiveTimeout;
                            req.Command = "Mission activate " + missionPlanName.ToUpper();
                            req.CommandType = CommandType.TXRX;

                            finalActivateResp = new RequestResponse(requestID, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
                            req.AddResponse(finalActivateResp);

                            RequestResponse FillRes = new RequestResponse(requestID, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
                            req.AddResponse(FillRes);

                            m_currentScript.AddRequest(req);

                            hasActiveUserProfile = true;
                        }
                    }
                    else
                    {
                        if (CommonFunctionalities.IsRadio02ExportInitiated == true)
                        {
                            ConnectionManager.StatusEnd(xgconnection.Currentprogress, xgconnection.Report, RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful, "Export to XMZ Successful", xgconnection.RadioSerialNumber, true);
                        }
                        else
                        {
                            ConnectionManager.StatusEnd(xgconnection.Currentprogress, xgconnection.Report, RPM2_Utilities.RadioTaskProgress.ProgressStatusEnum.Successful, "Virtual export/write sucessful", xgconnection.RadioSerialNumber, true);
                        }
                    }
                    Request getPersonalityReq = new Request();

                    getPersonalityReq.DisplayName = Translator.Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
                    GetPersoanlityRequestId = getPersonalityReq.ID = requestID++;
                    getPersonalityReq.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
                    getPersonalityReq.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;
                    getPersonalityReq.Command = "MISS";
                    getPersonalityReq.CommandType = CommandType.TXRX;

                    RequestResponse personalityListReq = new RequestResponse(requestID, "END-OF-LIST",
                        ResponseType.Success, Translator.Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());
                    getPersonalityReq.AddResponse(personalityListReq);

                    m_currentScript.AddRequest(getPersonalityReq);

                    // A plan that is not the last leaves its list response naming the next plan's
                    // first request. After the last plan, the user profile queries are appended
                    // only when a plan was reactivated and a profile is active. Otherwise the
                    // personality request ends the script and UserProfileRequestGetID is set to -1,
                    // so later lookups do not use a stale ID.
                    bool isLastPlan = m_missionPlan == m_missionPlans.Last();
                    if (isLastPlan && hasActiveUserProfile && !string.IsNullOrWhiteSpace(ActiveUserProfile))
                    {
                        GenerateUPGetInfoCommand(requestID);
                    }
                    else if (isLastPlan)
                    {
                        // RequestID -1 on a response marks it as the last step of the script.
                        personalityListReq.RequestID = -1;
                        UserProfileRequestGetID = -1;
                    }
                }
                catch (Exception)
                {
                    DeleteFile(pathToFinalSHA1File);
                    pathToFinalSHA1File = null;
                    this.ReportFailure();
                }
                finally
                {
                    DeleteFile(pathToTransferFileXMZ);
                    // The .sha1 path is kept for deletion after the transfer has finished. The
                    // path may be null if hashing failed.
                    m_tempMissionFilePaths.Add(pathToFinalSHA1File);
                }

        }
        }


        #endregion



    }

}
