/*
 * Runs voice-annunciation jobs on a radio: reading its audio file list, config file name and free
 * flash size, extracting the config file, and sending, extracting or removing audio files. Each
 * public operation records the action and file selection, then starts a programming session. The
 * session's ready, complete and failure callbacks become inputs to VAProgrammingEngineSM. The
 * Prepare methods build a FillScript of numbered requests that run from 1 to the END request, and
 * ExecuteScript hands the last script built to the session. Results go back to callers through the
 * RadioInfoRetrieved, ProgressChanged and ActionCompleted events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using RPM2_RadioOperations;
using RPM2_Utilities;
using TorteMex.FillLoaderEngine;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;

namespace VoiceAnnunciation
{
    /// <summary>
    /// Voice-annunciation engine of a USB radio: hosts VAProgrammingEngineSM and runs its fill
    /// scripts (get audio info, get config file, send, extract, remove audio files) through a
    /// programming session over the radio's transport, in the manner of XGProgrammingEngine.
    /// </summary>
    public sealed class VAProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        public delegate void RadioInfoRetrievedHandler(object sender, XGProgrammingEngine.RadioInformation radioInfo);
        public delegate void ActionCompletedHandler(object sender, ActionType action, ActionResult result);
        public delegate void ProgressChangedHandler(object sender, ActionType action, string status, ActionResult result, string fileName, long value, long max);

        public event RadioInfoRetrievedHandler RadioInfoRetrieved;
        public event ActionCompletedHandler ActionCompleted;
        public event ProgressChangedHandler ProgressChanged;

        /// <summary>
        /// Timeout values for every script request are read from this object, so ReadConfig runs
        /// first in the constructor.
        /// </summary>
        private readonly Configulator m_configData = new Configulator();
        private readonly VAProgrammingEngineSM m_stateMachine;
        private XGProtocol m_fillProtocol;
        private IFillEngine m_fillEngine;
        private ProgrammingSession m_progSession;
        private FillScript m_currentScript;
        private ActionType m_actionType = ActionType.NoAction;
        /// <summary>
        /// Set in ProgSessionComplete before the session is shut down, so
        /// WasCommunicationSuccessful can read it once shutdown has completed.
        /// </summary>
        private ProgSessionCompleteResult m_lastSessionResult;
        private string m_lastSessionInfo = string.Empty;
        private string[] m_selectedFiles = new string[0];
        private string m_currentFile = string.Empty;
        /// <summary>
        /// Filled only by ReportAnyGatheredInfo, so AudioFileNames stays null until an audio-info
        /// run has reported.
        /// </summary>
        private string[] m_audioFileNames;
        private string m_audioConfigFileInRadioPath = string.Empty;
        private bool m_isDisposed;

        public VAProgrammingEngine()
        {
            m_configData.ReadConfig();
            m_stateMachine = new VAProgrammingEngineSM(this);
            m_fillProtocol = new XGProtocol();
            m_fillEngine = new FillEngine(m_fillProtocol);
            // The session gets an empty FillScript here; the script it actually runs is passed in
            // later by ExecuteScript.
            m_progSession = new ProgrammingSession(this, m_fillEngine, new FillScript());
        }

        public Connection XGConnection { get; set; }
        public string RadioOnWhichToOperate { get; set; }
        public string AudioConfigFileNameInRadio { get; set; } = string.Empty;
        public string AudioConfigFileNameInRadioPath { get { return m_audioConfigFileInRadioPath; } }
        public string AudioConfigPath { get; set; } = CommonFunctionalities.DefaultVACPath;
        public string[] AudioFilesList { get; set; }
        public string[] AudioFileNames { get { return m_audioFileNames; } }
        public uint AvailableFlashSizeToProgram { get; set; }
        public bool IsOldVACRemoving { get; set; }
        public RadioTaskAsyncExProgress Currentprogress { get { return XGConnection != null ? XGConnection.Currentprogress : null; } }
        public ActionType OperationType { get { return m_actionType; } }

        public void SetFillTransportToActOn(IFillTransport transport) { m_fillProtocol.SetTransport(transport); }
        public IFillTransport GetAssociatedTransport() { return m_fillProtocol.XPort; }

        #region Operations
        /// <summary>Reads the audio files, the config file name and the free flash size.</summary>
        public void GetAudioInfo() { Start(ActionType.GetSupportedAudioFileNames, null); }
        /// <summary>Extracts the radio's audio config file into AudioConfigPath.</summary>
        public void GetConfigFileInfo() { Start(ActionType.GetAudioConfigFile, null); }
        public void ProgramVA(string[] audioFiles) { Start(ActionType.ProgramVA, audioFiles); }
        public void ExtractVAFiles(string[] audioFiles) { Start(ActionType.ExtractAudio, audioFiles); }
        public void RemoveVAFiles(string[] audioFiles) { Start(ActionType.RemoveAudio, audioFiles); }
        public void Abort() { m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_ABORT, null); }

        /// <summary>
        /// A null file list becomes an empty array, so the Prepare and Report loops just do
        /// nothing. The action is stored before the session starts because ProgSessionReady uses it
        /// to choose the state input.
        /// </summary>
        private void Start(ActionType action, string[] files)
        {
            m_actionType = action;
            m_selectedFiles = files ?? new string[0];
            m_progSession.Initialize_A(this);
        }
        #endregion

        #region State machine host
        /// <summary>
        /// Unlike the other scripts, this one is loaded from an embedded XML resource. Only its
        /// start request and abort target are set here, the same two values NewScript sets.
        /// </summary>
        public void PrepareGetInfoScript()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(RPM2_RadioOperations.Properties.Resources.GetVAInfoScript);
            m_currentScript = new FillScript();
            m_currentScript.FromXml(doc.DocumentElement);
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = Request.EndID;
        }

        /// <summary>
        /// Creates the target folder before the transfer and stores the full local path, which
        /// callers read through AudioConfigFileNameInRadioPath. The script has a single receive
        /// request whose success leads straight to END.
        /// </summary>
        public void PrepareExtractionConfigScript()
        {
            Directory.CreateDirectory(AudioConfigPath);
            m_audioConfigFileInRadioPath = Path.Combine(AudioConfigPath, AudioConfigFileNameInRadio);
            NewScript();
            AddFileRequest(1, Request.EndID, RequestCommandType.ReceiveFileFromRadio, m_audioConfigFileInRadioPath, "Extracting " + AudioConfigFileNameInRadio,
                m_configData.PortableExtractionReceiveSendTimeout, m_configData.PortableExtractionReceiveReceiveTimeout);
        }

        /// <summary>
        /// Each file gets two requests: a send, then an "INSTALL &lt;name&gt;" command. With two
        /// files: 1 sends A, 2 installs A, 3 sends B and 4 installs B. EndAt(5) then points request
        /// 4's success at END. A failed install goes straight to END, so later files are not sent.
        /// </summary>
        public void PrepareSendScript()
        {
            NewScript();
            int id = 1;
            foreach (string file in m_selectedFiles)
            {
                string name = Path.GetFileName(file);
                AddFileRequest(id, id + 1, RequestCommandType.SendFileToRadio, file, "Sending " + name,
                    m_configData.PortableMissionFillSendSendTimout, m_configData.PortableMissionFillSendReceiveTimeout);
                id++;
                AddCommand(id, id + 1, "INSTALL " + name, "INSTALL COMPLETE", "INSTALL FAILED", "Installing " + name,
                    m_configData.PortableMissionFillInstallSendTimout, m_configData.PortableMissionFillInstallReceiveTimeout);
                id++;
            }
            EndAt(id);
        }

        /// <summary>
        /// Each file is saved under AudioConfigPath by its bare file name, so selections with the
        /// same name in different folders overwrite one another.
        /// </summary>
        public void PrepareExtractionScript()
        {
            NewScript();
            string folder = AudioConfigPath;
            Directory.CreateDirectory(folder);
            int id = 1;
            foreach (string file in m_selectedFiles)
            {
                AddFileRequest(id, id + 1, RequestCommandType.ReceiveFileFromRadio, Path.Combine(folder, Path.GetFileName(file)), "Extracting " + file,
                    m_configData.PortableExtractionReceiveSendTimeout, m_configData.PortableExtractionReceiveReceiveTimeout);
                id++;
            }
            EndAt(id);
        }

        /// <summary>
        /// Builds one REMOVE command per file, chained by id. A "REMOVE FAILED" reply ends the
        /// script at that file.
        /// </summary>
        public void PrepareRemoveScript()
        {
            NewScript();
            int id = 1;
            foreach (string file in m_selectedFiles)
            {
                AddCommand(id, id + 1, "REMOVE " + Path.GetFileName(file), "REMOVE COMPLETE", "REMOVE FAILED", "Removing " + file,
                    m_configData.PortableRemoveSendTimout, m_configData.PortableRemoveReceiveTimeout);
                id++;
            }
            EndAt(id);
        }

        public void ExecuteScript() { m_progSession.StartMultiSession_A(m_currentScript); }

        /// <summary>
        /// Only a session that processed all of its requests counts as success; every other
        /// completion result counts as failure.
        /// </summary>
        public bool WasCommunicationSuccessful()
        {
            return m_lastSessionResult == ProgSessionCompleteResult.AllReqsProcessed;
        }

        /// <summary>
        /// Does nothing unless the run was an audio-info query and a RadioInfoRetrieved handler is
        /// attached. The stored file list, config name and flash size are therefore only updated
        /// when someone is listening.
        /// </summary>
        public void ReportAnyGatheredInfo()
        {
            if (m_actionType != ActionType.GetSupportedAudioFileNames || RadioInfoRetrieved == null)
                return;
            // Answer of the info script: one "KEY=VALUE" or file name per line.
            string text = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText ?? string.Empty;
            List<string> files = new List<string>();
            uint flash = 0;
            string config = string.Empty;
            foreach (string raw in text.Split('\r', '\n'))
            {
                string line = raw.Trim();
                // "FLASH_SIZE=" is 11 characters long, so "FLASH_SIZE=4096" yields 4096. If the
                // number does not parse, TryParse leaves flash at 0.
                if (line.StartsWith("FLASH_SIZE=")) uint.TryParse(line.Substring(11), out flash);
                else if (line.StartsWith("CONFIG=")) config = line.Substring(7);
                else if (line.Length > 0 && line != "END-OF-LIST" && Path.HasExtension(line)) files.Add(line);
            }
            // These values are stored on the engine before the event is raised. A later
            // config-file extraction then uses the AudioConfigFileNameInRadio parsed here.
            m_audioFileNames = files.ToArray();
            AudioConfigFileNameInRadio = config;
            AvailableFlashSizeToProgram = flash;
            XGProgrammingEngine.RadioInformation info = new XGProgrammingEngine.RadioInformation();
            info.Name = RadioOnWhichToOperate;
            info.AudioFilesList = m_audioFileNames;
            info.FlashSize = flash;
            RadioInfoRetrieved(this, info);
            Progress("GetInfo Completed", ActionResult.Success, string.Empty, 1, 1);
        }

        /// <summary>
        /// Raises one Success progress event per selected file, each carrying the session's last
        /// info text, followed by a single ActionCompleted.
        /// </summary>
        public void ReportSuccess()
        {
            if (m_actionType == ActionType.GetAudioConfigFile)
                Progress("GetConfigInfo Completed", ActionResult.Success, string.Empty, 1, 1);
            foreach (string file in m_selectedFiles)
                Progress(m_lastSessionInfo, ActionResult.Success, Path.GetFileName(file), 1, 1);
            ActionCompleted?.Invoke(this, m_actionType, ActionResult.Success);
        }

        public void ReportFailure()
        {
            Progress(m_lastSessionInfo, ActionResult.Failure, m_currentFile, 0, 1);
            ActionCompleted?.Invoke(this, m_actionType, ActionResult.Failure);
        }

        public void AbortCommunication()
        {
            if (m_progSession != null)
                m_progSession.Abort_A();
        }

        public void PerformCleanup()
        {
            m_currentFile = string.Empty;
        }
        #endregion

        #region Script helpers
        /// <summary>
        /// Every built script starts at request 1, and an abort jumps to the END request.
        /// </summary>
        private void NewScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = Request.EndID;
        }

        /// <summary>
        /// Requests are added with their successor set to id + 1, so the final one points one past
        /// the last request. This rewrites that successor to END. With an empty selection id is 1,
        /// there is no request 0, and the null check returns.
        /// </summary>
        private void EndAt(int id)
        {
            // The last request leads to the END request.
            Request last = m_currentScript.GetRequestByID(id - 1);
            if (last == null) return;
            foreach (RequestResponse response in last.Responses)
                if (response.RequestID == id) response.RequestID = Request.EndID;
        }

        private void AddFileRequest(int id, int next, int type, string path, string display, int sendTimeout, int receiveTimeout)
        {
            // For file requests, the payload is the local path as Base64 of its UTF-8 bytes rather
            // than plain text.
            Request req = new Request(id, sendTimeout, receiveTimeout, Convert.ToBase64String(Encoding.UTF8.GetBytes(path)));
            req.DisplayName = display;
            req.CommandType = type;
            // A single success response with empty match text; no error branch is added for file
            // transfers.
            req.AddResponse(new RequestResponse(next, "", ResponseType.Success, display));
            m_currentScript.AddRequest(req);
        }

        private void AddCommand(int id, int next, string command, string pass, string fail, string display, int sendTimeout, int receiveTimeout)
        {
            Request req = new Request(id, sendTimeout, receiveTimeout, command);
            req.DisplayName = display;
            req.CommandType = RequestCommandType.RawCommand;
            // The reply is matched against the pass text to continue with the next request, or
            // against the fail text to end the script as an error.
            req.AddResponse(new RequestResponse(next, pass, ResponseType.Success, display));
            req.AddResponse(new RequestResponse(Request.EndID, fail, ResponseType.Error, display));
            m_currentScript.AddRequest(req);
        }

        private void Progress(string status, ActionResult result, string file, long value, long max)
        {
            ProgressChanged?.Invoke(this, m_actionType, status ?? string.Empty, result, file, value, max);
        }
        #endregion

        #region IProgSessionStatus
        /// <summary>
        /// Turns the stored action into the matching state-machine input once the session is ready.
        /// NoAction, or any unlisted action, sends nothing.
        /// </summary>
        public void ProgSessionReady()
        {
            VAProgrammingEngineSM.VA_StateInput input;
            switch (m_actionType)
            {
                case ActionType.GetSupportedAudioFileNames: input = VAProgrammingEngineSM.VA_StateInput.VA_GET_RADIO_INFO; break;
                case ActionType.GetAudioConfigFile: input = VAProgrammingEngineSM.VA_StateInput.VA_EXTRACT_CONFIG_FILE; break;
                case ActionType.ProgramVA: input = VAProgrammingEngineSM.VA_StateInput.VA_SEND_FILES; break;
                case ActionType.ExtractAudio: input = VAProgrammingEngineSM.VA_StateInput.VA_EXTRACT_FILES; break;
                case ActionType.RemoveAudio: input = VAProgrammingEngineSM.VA_StateInput.VA_REMOVE_FILES; break;
                default: return;
            }
            m_stateMachine.AsyncStateInput((int)input, null);
        }
        public void ProgSessionReady_A() { ProgSessionReady(); }

        /// <summary>
        /// Stores the outcome and info text first, then asks the session to shut down.
        /// ShutdownComplete then sends VA_COMMUNICATION_COMPLETE to the state machine.
        /// </summary>
        public void ProgSessionComplete(ProgSessionCompleteResult result, string info)
        {
            m_lastSessionResult = result;
            m_lastSessionInfo = info;
            m_progSession.Shutdown_A();
        }
        public void ProgSessionComplete_A(ProgSessionCompleteResult result, string info) { ProgSessionComplete(result, info); }

        public void ShutdownComplete() { m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_COMMUNICATION_COMPLETE, null); }
        public void ShutdownComplete_A() { ShutdownComplete(); }

        public void SessionInitializeFailure(EngineInitFailure reason) { m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_FATAL_ERROR, null); }
        public void SessionInitializeFailure_A(EngineInitFailure reason) { SessionInitializeFailure(reason); }
        /// <summary>
        /// The info text is kept so that a later ReportFailure can show it in its progress event.
        /// </summary>
        public void FatalError(string infoText)
        {
            m_lastSessionInfo = infoText;
            m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_FATAL_ERROR, null);
        }
        public void FatalError_A(string infoText) { FatalError(infoText); }
        #endregion

        #region IStatusDisplay
        public void StartWaitCursor() { }
        public void KillWaitCursor() { }
        public void EnableAbortButton(bool enable) { }
        public void OverallProgress(string status, long overallValue, long overallMax) { }
        /// <summary>
        /// Of the status-display callbacks, only this one and AppFatalError pass anything on:
        /// per-step progress becomes a ProgressChanged event marked ActionInProgress.
        /// </summary>
        public void AtomicProgress(string status, long value, long max)
        {
            Progress(status, ActionResult.ActionInProgress, m_currentFile, value, max);
        }
        public void AdvanceOverall() { }
        public void AdvanceAtomic() { }
        public void AppFatalError(string error) { FatalError(error); }
        public void AddNotification(string note) { }
        public void ClearNotifications() { }
        public void RemoveNotification(string toRemove) { }
        #endregion

        /// <summary>
        /// The flag makes repeated calls harmless. Clearing the session field afterwards makes
        /// AbortCommunication skip it.
        /// </summary>
        public void Dispose()
        {
            if (m_isDisposed) return;
            m_isDisposed = true;
            m_stateMachine.Dispose();
            if (m_progSession != null) m_progSession.Dispose();
            if (m_fillEngine != null) m_fillEngine.Dispose();
            m_progSession = null;
            m_fillEngine = null;
        }
    }
}
