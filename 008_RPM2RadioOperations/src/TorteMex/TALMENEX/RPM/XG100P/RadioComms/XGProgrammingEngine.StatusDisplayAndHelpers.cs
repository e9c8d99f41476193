/*
 * Turns status traffic from a radio fill session into shared progress state and events, builds the
 * command scripts for user profile operations, configures the USB link and tears the engine down.
 * Session failures and fatal errors reported through the _A methods are queued on m_asyncCaller
 * and dispatched later; a fatal error ends as a single state machine input. AtomicProgress matches
 * status strings by text to set LTE results and percentages on the connection's Currentprogress,
 * and it routes profile success strings to UpdateProgress, which marks entries in
 * ProcessCollections. The Prepare methods replace m_currentScript, and AtomicProgress later reads
 * back the response to its request 1. Dispose(true) reports the final status, aborts, deletes the
 * radio's working folder and releases the fill engine objects that InitializeFillLoaderEngine
 * creates.
 */
using TorteMex.FillLoaderEngine;
using TorteMex.Utility.StateMachine;
using TorteMex.Utility.Threading;
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.RadioTaskProgress;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using USBIOCOMLib;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        #region IProgSessionStatus Interface public(SYNCHRONOUS)

        /// <summary>
        /// Wraps the reason in an AsyncInput and queues the private
        /// SessionInitializeFailure(AsyncInput) overload on m_asyncCaller rather than calling it
        /// directly. When m_asyncCaller is null, as it is after Dispose(true) has released it, the
        /// failure is dropped without any error.
        /// </summary>
        public void SessionInitializeFailure_A(EngineInitFailure reason)
        {
            AsyncCaller.AsyncDel mi = new AsyncCaller.AsyncDel(SessionInitializeFailure);

            if (m_asyncCaller != null)
            {
                m_asyncCaller.AddInvocation(mi, new AsyncInput(reason));
            }
        }

        /// <summary>
        /// Runs when m_asyncCaller dispatches the queued call. Element 0 of the input is the reason
        /// queued by SessionInitializeFailure_A, and it is cast back to EngineInitFailure before
        /// the typed overload is called.
        /// </summary>
        void SessionInitializeFailure(AsyncInput ai)
        {
            SessionInitializeFailure((EngineInitFailure)ai[0]);
        }

        /// <summary>
        /// Relies on m_stateMachine, which Dispose(true) sets to null once the last reference is
        /// released, so this must not be reached after disposal.
        /// </summary>
        public void FatalError(string infoText)
        {
            // The text is not used. Every fatal error feeds the same input, PP_FATAL_ERROR, to
            // the state machine.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.PP_StateInput.PP_FATAL_ERROR, null);
        }

        /// <summary>
        /// Uses the same queuing pattern as SessionInitializeFailure_A: the text travels in the
        /// AsyncInput, and nothing is queued when m_asyncCaller is null.
        /// </summary>
        public void FatalError_A(string infoText)
        {
            AsyncCaller.AsyncDel mi = new AsyncCaller.AsyncDel(FatalError);

            if (m_asyncCaller != null)
            {
                m_asyncCaller.AddInvocation(mi, new AsyncInput(infoText));
            }
        }

        /// <summary>
        /// Unpacks the queued text and calls FatalError(string), which ends in the PP_FATAL_ERROR
        /// input.
        /// </summary>
        void FatalError(AsyncInput ai)
        {
            FatalError((string)ai[0]);
        }
        #endregion

        #region IStatusDisplay Members

        /// <summary>
        /// Left empty: of the display callbacks, only AtomicProgress and AddNotification pass
        /// anything on to the connection or to subscribers.
        /// </summary>
        public void StartWaitCursor()
        {
        }

        public void KillWaitCursor()
        {
        }

        public void OverallProgress(string strStatus,
                    long lOverallValue,
                    long lOverallMax)
        {
        }

        public void EnableAbortButton(bool enable)
        {
        }

        /// <summary>
        /// Every status string is stored in AtomicProgressStatus and raised through
        /// ProgressChanged, but the connection's progress is touched only when Currentprogress
        /// exists. LTE statuses move the percentage through fixed bands: 5 when power is off, 33
        /// once power is on, 39 after the part number is read, up to 65 during transfer and 70
        /// after it, up to 95 during verification, then 96, 97 and 98 as verification and install
        /// finish. lValue and lMax go only to ProgressChanged.
        /// </summary>
        public void AtomicProgress(string strStatus,
                    long lValue,
                    long lMax)
        {
            AtomicProgressStatus = strStatus;
            if (xgconnection.Currentprogress != null)
            {
                // Matching is by exact text, so any change in the wording of these statuses stops
                // the matching branch from running and leaves the percentage where it was.
                if (strStatus.Contains("LTE Status : "))
                {
                    if (strStatus == "LTE Status : Port not connected for LTE")
                    {
                        xgconnection.LteResult = LTEPEMResult.NOTCONNECTED;
                    }
                    else if (strStatus == "LTE Status : Please ensure LTE PEM software is R7A00_036 or higher")
                    {
                        xgconnection.LteResult = LTEPEMResult.INCOMPATAIBILITY;
                    }
                    else if (strStatus == "LTE Status : LTE Power status OFF")
                    {
                        xgconnection.LteResult = LTEPEMResult.OFF;
                        xgconnection.IsLTEPowerOn = false;
                        xgconnection.Currentprogress.ProgressPercentage = 5;
                    }
                    else if (strStatus == "LTE Status : Turning LTE Power ON")
                    {
                        // Each "Turning LTE Power ON" status adds one, so repeated statuses creep
                        // up from the 5 set when power was found off.
                        xgconnection.Currentprogress.ProgressPercentage++;
                    }
                    else if (strStatus == "LTE Status : Transfer started")
                    {
                        // Each repeated status adds one up to a ceiling of 65. From 64 the value
                        // becomes 65, and at 65 it stays there until "Transfer completed" sets 70.
                        xgconnection.Currentprogress.ProgressPercentage = xgconnection.Currentprogress.ProgressPercentage < 65 ? xgconnection.Currentprogress.ProgressPercentage + 1 : 65;
                    }
                    else if (strStatus == "LTE Status : Transfer completed")
                    {
                        xgconnection.Currentprogress.ProgressPercentage = 70;
                    }
                    else if (strStatus == "LTE Status : Verification started")
                    {
                        // Climbs the same capped way as the transfer phase, starting from 70 and
                        // stopping at 95 until "Verification completed" sets 96.
                        xgconnection.Currentprogress.ProgressPercentage = xgconnection.Currentprogress.ProgressPercentage < 95 ? xgconnection.Currentprogress.ProgressPercentage + 1 : 95;
                    }
                    else if (strStatus == "LTE Status : Verification completed")
                    {
                        xgconnection.Currentprogress.ProgressPercentage = 96;
                    }
                    else if (strStatus == "LTE Status : Install started")
                    {
                        xgconnection.Currentprogress.ProgressPercentage = 97;
                    }
                    else if (strStatus == "LTE Status : Install completed")
                    {
                        xgconnection.LteResult = LTEPEMResult.INSTALLCOMPLETED;
                        xgconnection.Currentprogress.ProgressPercentage = 98;
                    }
                    else if (strStatus == "LTE Status : LTE Power-up Complete" || strStatus == "LTE Status : LTE Power status ON" || strStatus == "LTE Status : LTE Power already ON")
                    {
                        xgconnection.LteResult = LTEPEMResult.ON;
                        xgconnection.IsLTEPowerOn = true;
                        xgconnection.Currentprogress.ProgressPercentage = 33;
                    }
                    else if (strStatus.Contains("LTE Status : LTE PN Version") && xgconnection.LteResult != LTEPEMResult.NEEDSUPGRADE)
                    {
                        xgconnection.LteResult = LTEPEMResult.NEEDSUPGRADE;
                        string mfOutput = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        // The part number comes from the raw response to request 1 in
                        // m_currentScript, not from the status text. It is the trimmed text
                        // between "LTE_PN" and "VERSION", so a response "... LTE_PN ABC123 VERSION
                        // ..." gives "ABC123".
                        string temp = mfOutput.Substring(mfOutput.IndexOf("LTE_PN") + ("LTE_PN").Length).Trim();
                        string lteVersion = temp.Substring(0, temp.IndexOf("VERSION")).Trim();
                        if (lteVersion.Contains("NONE"))
                        {
                            xgconnection.LteResult = LTEPEMResult.None;
                        }
                        else
                        {
                            // The event is raised only for a real part number and only if a
                            // handler is attached.
                            LTEPartNumberRetrieved?.Invoke(lteVersion);
                        }
                        xgconnection.Currentprogress.ProgressPercentage = 39;
                        xgconnection.Currentprogress.RadioResponseSequencePercentage = 39;
                    }
                    else if (strStatus.Contains("LTE Status : Install Progress"))
                    {
                        // The percentage is read from the raw response to request 1: take the text
                        // after the last colon and cut it at the first '%'. For "Install Progress:
                        // 42% (1024 bytes)" that gives "42", which becomes the percentage. Text
                        // that does not parse adds one instead, and text with no '%' leaves the
                        // percentage as it is.
                        var responeData = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        if (responeData != null)
                        {
                            var afterColonData = responeData.Substring(responeData.LastIndexOf(":") + 1).Trim();
                            if (!string.IsNullOrEmpty(afterColonData))
                            {
                                var idxOfFileSizePercentage = afterColonData.IndexOf("%");
                                if (idxOfFileSizePercentage != -1)
                                {
                                    var progressPercentageWithBytes = afterColonData.Remove(idxOfFileSizePercentage);
                                    var progressPercentage = -1;
                                    xgconnection.Currentprogress.ProgressPercentage = int.TryParse(progressPercentageWithBytes, out progressPercentage) ? progressPercentage : xgconnection.Currentprogress.ProgressPercentage + 1;

                                }
                            }
                        }
                    }
                }
                else if ((m_actionType == ActionType.UserProfileRemove && strStatus.IndexOf("Remove UP file successful") >= 0) || (m_actionType == ActionType.UserProfileInstall && strStatus.IndexOf("User profile install file successful") >= 0))
                {
                    UpdateProgress(m_actionType,strStatus,ActionResult.Success,(strStatus.Split(':')[1]).Trim());
                }
                if (xgconnection != null)
                {
                    if (xgconnection.Currentprogress != null)
                    {
                        // For operation actions, the sequence percentage is copied from each USB
                        // response that is not a keep-alive, one after another, so the last such
                        // response's RadioOperationSequencePercentage is what remains. The status
                        // text is kept as ErrorString whatever it says.
                        if (m_actionType != ActionType.GetRadioStatus && m_actionType != ActionType.None)
                        {
                            var mfentry = xgconnection.RadioResponses.FirstOrDefault(x => x.Key == RadioConnType.USB);
                            foreach (var mf in mfentry.Value.Where(x => x.commandType != CommandType.KEEP_ALIVE))
                            {
                                xgconnection.Currentprogress.RadioResponseSequencePercentage = mf.RadioOperationSequencePercentage;
                            }
                            xgconnection.Currentprogress.ErrorString = strStatus;
                        }
                    }
                }
            }


            // Raised for every status, including when the connection has no progress object.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, strStatus, lValue, lMax);
            }
        }

        public void AdvanceOverall()
        {
        }

        public void AdvanceAtomic()
        {
        }

        public void AppFatalError(string strError)
        {
        }

        /// <summary>
        /// Splitting on '\r' and '\n' separately turns each "\r\n" into an empty element. So
        /// "A\r\nB" gives three elements and only "B" is sent, and "A\r\nB\r\nC" gives five and
        /// only "C" is sent; any other count sends the whole note. Nothing is split or sent when no
        /// handler is attached.
        /// </summary>
        public void AddNotification(string strNote)
        {
            if (EventNotification != null)
            {
                char[] delimiters = new char[] { '\r', '\n' };
                string[] results = strNote.Split(delimiters);
                switch (results.Length)
                {

                    case 3:
                        {
                            EventNotification(this, results[2]);
                            return;
                        }
                    case 5:
                        {
                            EventNotification(this, results[4]);
                            return;
                        }
                }
                EventNotification(this, strNote);
            }
        }

        public void ClearNotifications()
        {
        }

        public void RemoveNotification(string sToRemove)
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the fill engine is built on the protocol, and the programming session
        /// is built on the engine with this engine passed to it as well. Dispose(true) releases the
        /// session only along with the last reference, but it disposes the engine and protocol
        /// every time.
        /// </summary>
        private void InitializeFillLoaderEngine()
        {
            IFillScript fillScript = new FillScript();

            // Fill Engine stuff
            m_fillProtocol = new XGProtocol();
            m_fillEngine = new FillEngine(m_fillProtocol);
            m_progSession = new ProgrammingSession(this, m_fillEngine, fillScript);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the text up to the last '.', so "C:\plans\alpha.xmz" gives "C:\plans\alpha". The
        /// last dot anywhere in the string counts, so a dotted folder holding a file name with no
        /// extension is cut at the folder. Null, empty or dotless input gives an empty string, not
        /// the input.
        /// </summary>
        private static string RemoveExtension(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }

            if (!filePath.Contains("."))
            {
                return string.Empty;
            }

            return filePath.Substring(0, filePath.LastIndexOf('.'));
        }

        /// <summary>
        /// Returns false for a null or missing path and when the delete throws; otherwise it
        /// returns the result of CommonFunctionalities.DeleteFile.
        /// </summary>
        private static bool DeleteFile(string path)
        {
            bool ret = false;
            try
            {
                if (path != null && File.Exists(path))
                {
                    ret = CommonFunctionalities.DeleteFile(path);
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Creates the ResourceManager for the resources embedded in this assembly.
        /// </summary>
        /// <returns>Initialed ResourceManager.</returns>
        private ResourceManager CreateResourceManager()
        {
            // Get the assembly name without the version info.
            string assemblyName = this.GetType().Assembly.GetName().Name;
            //// Get the last part of assemblyname by using the namespace
            string resourcename = assemblyName;
            // The resource name is the assembly name, a dot, the last dotted segment of that name,
            // then RESOURCE_SUFFIX. "Alpha.Beta.Engine" gives "Alpha.Beta.Engine.Engine" plus the
            // suffix, and "Engine" with no dot gives "Engine.Engine" plus the suffix.
            int position = resourcename.LastIndexOf(".");
            if (position != -1) resourcename = resourcename.Substring(position + 1);
            resourcename = assemblyName + "." + resourcename + RESOURCE_SUFFIX;
            return new ResourceManager(resourcename, this.GetType().Assembly);
        }

        /// <summary>
        /// Forces a full collection and waits for pending finalizers, so finalizers of objects no
        /// longer referenced have run before a folder is deleted.
        /// </summary>
        private static void FlushGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        #region Temporary Path Directory

        /// <summary>
        /// Delete the temporary directory wtih contents of after.
        /// </summary>
        private void CleanupTempDirectory()
        {
            // Does nothing when tempPath is unset or the folder is gone. A failed delete is
            // logged, not thrown, and once the folder existed tempPath is cleared either way.
            if (!string.IsNullOrEmpty(tempPath))
            {
                if (Directory.Exists(tempPath))
                {
                    try
                    {
                        FlushGC();
                        CommonFunctionalities.DeleteFolder(tempPath);
                    }
                    catch (Exception ex)
                    {
                        string message =   string.Format("Error in XGProgrammingEngine.CleanupTempDirectory()\n{0}\nInner Exception :\n{1}\nStack Trace : \n{2}",
        ex.Message,
        ex.InnerException,
        ex.StackTrace);
                        Logger.Log(RPMLogType.Error, "CleanupTempDirectory()", message);
                    }
                    tempPath = null;
                }
            }
        }

        /// <summary>
        /// Sets up the temporary directory to be used.
        /// </summary>
        private void CreateTempPath()
        {
            // Each call creates a new random subfolder below a folder named for the radio's serial
            // number, for example root + "RS100" + "\" + random name + "\", and stores it in
            // tempPath for CleanupTempDirectory. Dispose(true) deletes the serial number folder
            // that holds these.
            string path = CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + Path.DirectorySeparatorChar + Path.GetRandomFileName() + Path.DirectorySeparatorChar;

            tempPath = path;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public void PrepareActivateUPScript()
        {
             // Replacing m_currentScript discards any earlier script, including the response to
             // request 1 that AtomicProgress reads for LTE statuses.
             m_currentScript = new FillScript();
             m_currentScript.StartRequestID = 1;
             m_currentScript.AbortEntryPoint = -1;
    
            RequestResponse exp = null;
            RequestResponse fer = null;
            Request          req = null;
            int  sequenceID = 1;
                        
                    req = new Request();
                    req.DisplayName = "Activating " + m_missionPlanToActivate;
                    req.ID          = sequenceID++;
                    req.SendTimeout = m_configData.PortableActivationSendTimeout;
                    req.ReceiveTimeout = m_configData.PortableActivationReceiveTimeout;
                    req.Command     = "mission_fill profile activate " + m_missionPlanToActivate;
                    req.CommandType = CommandType.INSTALL_ROUTINE;
                    // Both responses are built with sequenceID after the increment, which is 2,
                    // while the request itself has ID 1; the same 2 is then passed to
                    // GenerateUPGetInfoCommand. "PROFILE COMPLETE" is registered as the success
                    // response and "PROFILE FAILED" as the error response.
                    exp             = new RequestResponse(sequenceID, "PROFILE COMPLETE",  ResponseType.Success, "Activation Successful");
                    req.AddResponse(exp);
                    fer = new RequestResponse(sequenceID, "PROFILE FAILED",  ResponseType.Error, "Activation Failed");
                    req.AddResponse(fer);
                m_currentScript.AddRequest(req);
            GenerateUPGetInfoCommand(sequenceID);            
        }
        public void PrepareDeactivateUPScript()
        {
            // Builds the same two-request shape as PrepareActivateUPScript, but activates the
            // default profile, which replaces whichever profile is active. m_missionPlanToActivate
            // appears only in the display name.
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse exp = null;
            RequestResponse fer = null;
            Request req = null;
            int sequenceID = 1;

            req = new Request();
            req.DisplayName = "Deactivating user profile" + m_missionPlanToActivate;
            req.ID = sequenceID++;
            req.SendTimeout = m_configData.PortableActivationSendTimeout;
            req.ReceiveTimeout = m_configData.PortableActivationReceiveTimeout;
            req.Command = "mission_fill profile activate default";
            req.CommandType = CommandType.INSTALL_ROUTINE;
            exp = new RequestResponse(sequenceID, "PROFILE COMPLETE", ResponseType.Success, "Deactivation Successful");
            req.AddResponse(exp);
            fer = new RequestResponse(sequenceID, "PROFILE FAILED", ResponseType.Error, "Deactivation Failed");
            req.AddResponse(fer);
            m_currentScript.AddRequest(req);
            GenerateUPGetInfoCommand(sequenceID);
        }
        #endregion

        #region Update Progress
        /// <summary>
        /// Marks the first Unprocessed entry whose name matches fileName, ignoring case, as
        /// Successful or Failed; later matches and finished entries are left alone. A removal also
        /// drops every matching name from UserProfileList and copies the list to XGConnection.
        /// Nothing happens when the connection is null or fileName is empty.
        /// </summary>
        private void UpdateProgress(ActionType action, string status, ActionResult result, string fileName)
        {
            Connection connection = XGConnection;
            if (connection == null) { return; }
            if (fileName != string.Empty)
            {

                if (action == ActionType.UserProfileRemove || action == ActionType.UserProfileInstall)
                {
                    int currentIndex = 0;
                    int count = 0;
                    int progressPercentage = 0;
                    foreach (var file in connection.Currentprogress.ProcessCollections)
                    {
                        if (file.sprocess.ToUpper() == fileName.ToUpper())
                        {
                            if (file.processstatus == ProgressStatusEnum.Unprocessed.ToString())
                            {
                                file.processstatus = result == ActionResult.Success ? ProgressStatusEnum.Successful.ToString() : ProgressStatusEnum.Failed.ToString();
                                if (action == ActionType.UserProfileRemove)
                                {                                   
                                    UserProfileList = UserProfileList.ToList().Where(userProfile => userProfile.ToUpper() != fileName.ToUpper()).ToArray();
                                    XGConnection.UserProfileList = UserProfileList;
                                }
                                break;
                            }
                        }
                    }

                    // Finished entries that have a name are counted and one is added, so the index
                    // points at the next entry. With 4 entries and 1 finished, currentIndex is 2
                    // and the percentage is 200 / 4 = 50.
                    currentIndex = connection.Currentprogress.ProcessCollections.Count(radioTaskProgress => radioTaskProgress.sprocess != string.Empty && (radioTaskProgress.processstatus == ProgressStatusEnum.Successful.ToString() || radioTaskProgress.processstatus == ProgressStatusEnum.Failed.ToString())) + 1;
                    count = connection.Currentprogress.ProcessCollections.Count;       
                    progressPercentage = (currentIndex * 100) / count;
                    // Only after every entry is finished is the percentage held at 99; for
                    // example, 4 of 4 gives currentIndex 5 and 125 percent. Otherwise it shows 99
                    // for half a second, blocking this thread, and then drops to 5 for the next
                    // entry.
                    if (progressPercentage >= 99 && ((count + 1) == currentIndex))
                    {
                       progressPercentage = 99;
                    }
                    else
                    {
                        progressPercentage = 99;
                        connection.Currentprogress.ProgressPercentage = progressPercentage;
                        Thread.Sleep(500);
                        progressPercentage = 5;
                    }
                    // CurrentIndex is capped at count, so 4 finished out of 4 reports 4, not 5.
                    connection.Currentprogress.CurrentIndex = count < currentIndex ? count : currentIndex;
                    connection.Currentprogress.Index = count;
                    connection.Currentprogress.ProgressPercentage = progressPercentage;
                }
            }
        }
        #endregion

        #region RemoveUP
        /// <summary>
        /// Prepare the radio for the Remove UP operation
        /// </summary>
        public void PrepareRemoveUPScript()
        {
            // Each name gets a remove request with ".xmz" appended, numbered 1, 2 and so on in
            // list order. If any removed name equals the active profile, ignoring case, one
            // request reverting to the default profile is added after all removals, and the
            // get-info command takes the next number. For example, removing "A" and "B" while "b"
            // is active gives requests 1 and 2, the revert as 3, and 4 passed on.
            bool isActiveUPNeedsToDeactivate = false;
            int seqNo = 1;
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse exp = null;
            RequestResponse fer = null;
            Request req = null;

          foreach (string remNm in m_missionPlanNames)
            {
                // Removing user profile
                req = new Request();
                req.DisplayName = "Removing " + remNm;
                req.ID = seqNo++;
                req.SendTimeout = m_configData.PortableRemoveSendTimout;
                req.ReceiveTimeout = m_configData.PortableRemoveReceiveTimeout;
                req.Command = "install mission_fill profile remove " + remNm + ".xmz";
                req.CommandType = CommandType.INSTALL_ROUTINE;
                // The success text holds the name after a colon, the form AtomicProgress splits to
                // find the entry that UpdateProgress marks.
                exp = new RequestResponse(seqNo, "REMOVE COMPLETE", ResponseType.Success, "Remove UP file successful: " + remNm);
                req.AddResponse(exp);
                fer = new RequestResponse(seqNo, "REMOVE FAILED", ResponseType.Error, "Remove UP file failed: " + remNm);
                req.AddResponse(fer);
                m_currentScript.AddRequest(req);

                // Need to deactivate up after removing it?
                if (!isActiveUPNeedsToDeactivate && !string.IsNullOrWhiteSpace(XGConnection.ActiveUserProfile)
                                && XGConnection.ActiveUserProfile.ToLower() == remNm.ToLower())
                {
                    isActiveUPNeedsToDeactivate = true;
                }
            }

            // Activate default user profile
            if (isActiveUPNeedsToDeactivate)
            {
                req = new Request();
                req.DisplayName = "Reverting to Default Fill";
                req.ID = seqNo++;
                req.SendTimeout = m_configData.PortableDefaultFillSendTimout;
                req.ReceiveTimeout = m_configData.PortableDefaultFillReceiveTimout;
                req.Command = "mission_fill profile activate default";
                req.CommandType = CommandType.INSTALL_ROUTINE;
                exp = new RequestResponse(seqNo, "PROFILE COMPLETE", ResponseType.Success, "Activation Successful");
                req.AddResponse(exp);
                fer = new RequestResponse(seqNo, "PROFILE FAILED", ResponseType.Error, "Activation Failed");
                req.AddResponse(fer);
                m_currentScript.AddRequest(req);
            }
            GenerateUPGetInfoCommand(seqNo);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// To Dispose the Object
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing">A boolean value</param>
        public void Dispose(bool disposing)
        {
            // The disposed flag makes later calls do nothing. The final status is reported unless
            // the action is UpdateCodePlug or the result is ABORTED: Success gives the success
            // message, and any other result gives the failure message. AbortCommunication and
            // Abort run whether or not disposing is true.
            if (!disposed)
            {
                isdisposetriggered = true;
                if ((m_actionType != ActionType.UpdateCodePlug) && (currentactionresult != ActionResult.ABORTED))
                {
                    if (currentactionresult == ActionResult.Success)
                    {
                        ConnectionManager.StatusEnd(XGConnection.Currentprogress, XGConnection.Report, ProgressStatusEnum.Successful, Translate.Translate("LoadCodeSuccess").ToString(), XGConnection.RadioSerialNumber, false);
                    }
                    else
                    {
                        ConnectionManager.StatusEnd(XGConnection.Currentprogress, XGConnection.Report, ProgressStatusEnum.Failed, Translate.Translate("LoadCodeFailed").ToString(), XGConnection.RadioSerialNumber, false);
                    }
                }
                AbortCommunication();

                Abort();

                disposed = true;

                // Runs only when disposing is true. The folder named for the radio's serial number
                // is deleted unless it holds the active mission plan as an .ee or .fl file; with
                // an active plan "P1", either "P1.ee" or "P1.fl" keeps the folder.
                if (disposing)
                {
                    // delete dir
                    string tempdir = CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber;
                    string codeplug = tempdir + "\\" + (XGConnection).ActiveMissionPlan;
                    if (!string.IsNullOrEmpty(tempdir)
                        && Directory.Exists(tempdir)
                        && (!File.Exists(codeplug + ".ee"))
                        && (!File.Exists(codeplug + ".fl")))
                    {
                        CommonFunctionalities.DeleteFolder(tempdir);
                    }

                    //Release the references. in case the programming engine is created more than once
                    _asyncCallerRefCount--;
                    // Each disposal takes one from the count. Only when the count reaches zero or
                    // below is the async caller removed from AsyncCallerManager by name and the
                    // state machine and session disposed, with each field set to null.
                    if (_asyncCallerRefCount <= 0)
                    {
                        if (m_asyncCaller != null)
                        {
                            AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
                            m_asyncCaller = null;
                        }

                        if (m_stateMachine != null)
                        {
                            m_stateMachine.Dispose();
                            m_stateMachine = null;
                        }
                        if (m_progSession != null)
                        {
                            m_progSession.Dispose();
                            m_progSession = null;
                        }
                    }
                    
                    // Unlike the objects above, the fill engine and protocol are disposed on every
                    // disposing call, whatever the count.
                    if (m_fillEngine != null)
                    {
                        m_fillEngine.Dispose();
                        m_fillEngine = null;
                    }
                    if (m_fillProtocol != null)
                    {
                        m_fillProtocol.Dispose();
                        m_fillProtocol = null;
                    }
                    m_currentScript = null;
                    // Calls Dispose() only to suppress finalization, then forces a collection and
                    // waits for finalizers.
                    Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true without touching USB in three cases: running as a console whose radio list
        /// is set but omits this serial number, the connection having no programmer, or doConfig
        /// being false, which unconfigures the transport of the programmer's engine instead.
        /// XGConnection must be a USBConnection, or the cast throws. With doConfig true, the result
        /// is false only when configuring the matching device still fails after all tries.
        /// </summary>
        public bool USBConfiguration(bool doConfig, bool isControlUpdateReqd = true)
        {
            bool isSuccess = true;

            if (RPM2_RadioOperations.ConnectionManager.IsConsole)
            {
                if (RPM2_RadioOperations.ConnectionManager.RadioNamesFromConsole != null)
                {
                    if (!RPM2_RadioOperations.ConnectionManager.RadioNamesFromConsole.Contains(XGConnection.RadioSerialNumber))
                    {
                        return true;
                    }
                }
            }

            if (((USBConnection)XGConnection).Programmer != null)
            {
                if (doConfig == true)
                {
                    if (isControlUpdateReqd && !ConnectionManager.IsConsole)
                    {
                        // The operation status is raised for the radio before configuring and is
                        // cleared below only on failure.
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(true, XGConnection.RadioSerialNumber, RadioConnType.USB);
                    }
                    bool isPortInUseByAnotherInstance = false;
                    int retryCount = 0;
                    // The COM interface enumerates devices for the given class. The count returned
                    // through retryCount bounds the loop over device indexes, and each device is
                    // checked against USBDeviceID.
                    USBIOInterface3 _usbInterface = (USBIOInterface3)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("B949A098-6A08-4EEE-B32D-CA0D19BBF24E")));
                    USBTransport tmpDev = null;
                    // Enumerate devices looking for  the device the user selected
                    _usbInterface.EnumerateDevices("{693BEEDD-9767-47d8-8288-6B5FBA744B2B}", out retryCount);
                    int tmpResult = 0;
                    for (int i = 0; i < retryCount; i++)
                    {
                        tmpDev = new USBTransport(i);

                        if (XGConnection.USBDeviceID == tmpDev.DeviceId)
                        {
                            // A matching device that reports this product name switches the
                            // connection's RadioName to XG100CH before configuring.
                            if (tmpDev.m_productName == "UNITY XG-100CH")
                            {
                                XGConnection.RadioName = Radios.XG100CH;
                            }
                            int retries = 5;
                            SetFillTransportToActOn(tmpDev);
                            string messg = string.Empty;
                            // Makes up to 5 Configure calls. A result of 0, or the one other
                            // accepted code, ends the loop as success. Any other code waits a
                            // random 350 to 849 milliseconds, logs the serial number, try number
                            // and code, and tries again, so the waits can total just over four
                            // seconds.
                            for (var z = retries; z > 0; z--)
                            {
                                tmpResult = tmpDev.Configure();
                                if (tmpResult != 0 && tmpResult != -536866811)
                                {
                                    isPortInUseByAnotherInstance = true;
                                    int sleepTime = new Random().Next(350, 850);
                                    Thread.Sleep(sleepTime);
                                    messg = "esn: " + XGConnection.RadioSerialNumber + " retry: " + z + " sleepTime: " + sleepTime + " errCode was " + tmpResult;
                                    Logger.Info(Logger.ScreenType.MainScreen, "XGProgrammingEngine", "USBConfiguration(bool doConfig, bool isControlUpdateReqd)", messg);
                                }
                                else
                                {
                                    isPortInUseByAnotherInstance = false;
                                    break;
                                }
                            }
                        }
                    }

                    // The flag holds the outcome of the last try, so a device that succeeds on its
                    // last try counts as success. If no device matches USBDeviceID, the flag stays
                    // false and the method reports success without configuring anything.
                    if (isPortInUseByAnotherInstance)
                    {
                        // ToString("G") gives the enum member name for the last code, or the
                        // number itself when no member has that value.
                        string errMessage = ((USBIOCOM_ERR_CODES)tmpResult).ToString("G");
                        ConnectionManager.StatusEnd(XGConnection.Currentprogress, XGConnection.Report, ProgressStatusEnum.Failed, errMessage, XGConnection.RadioSerialNumber, true);

                        Logger.Error(Logger.ScreenType.MainScreen, "XGProgrammingEngine", "USBConfiguration(bool doConfig, bool isControlUpdateReqd)", "Radio Operations", Translate.Translate("USBPortUseByAnother").ToString() + " ESN: " + XGConnection.RadioSerialNumber,
                                    "errCode = " + tmpResult + " - " + errMessage);

                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, XGConnection.RadioSerialNumber, RadioConnType.USB);
                        CommonFunctionalities.StatusFailSound();
                    }
                    isSuccess = !isPortInUseByAnotherInstance;
                }
                else
                {
                    ((USBTransport)((USBConnection)XGConnection).Programmer.ProgEngine.GetAssociatedTransport()).Unconfigure();
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Marks the current progress as failed at 99 percent with the translated port-in-use text
        /// and plays the failure sound; it assumes xgconnection and its Currentprogress are set.
        /// </summary>
        private void UpdateModalDialogStatusMessage()
        {
            xgconnection.Currentprogress.ProgressStatus = ProgressStatusEnum.Failed;
            xgconnection.Currentprogress.ProgressPercentage = 99;
            xgconnection.Currentprogress.ErrorString = Translate.Translate("USBPortUseByAnother").ToString();
            RPM2_Utilities.CommonFunctionalities.StatusFailSound();
        }
    }
}
