/*
 * Builds the FillScript request chains that drive radio sessions: sending mission plans to a
 * mobile radio, extracting plans, user profiles, feature data or the event log, removing plans,
 * activating a plan and reading the personality list. Each private builder and the standalone
 * public builders start a fresh m_currentScript at request 1 and number requests from a local
 * counter. Each expected response is given the counter's following value, so a matched reply moves
 * on to the next request, and the last step's success response is normally set to -1 to end the
 * script. The public entry points choose the mobile or portable builder from m_isMobile. File
 * transfers put a local path, Base64-encoded from its UTF-8 bytes, in the request command and
 * record that path in m_tempMissionFilePaths. Several builders also repoint the shared tempPath
 * field, store the personality-list request ID in GetPersoanlityRequestId, or hand off to
 * GenerateUPGetInfoCommand when a user profile is active.
 */
using TorteMex.FillLoaderEngine;
using RPM2_RadioOperations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        /// <summary>
        /// Builds the send script for every plan in m_missionPlans. Each plan is run through the
        /// embedded mobile XSLT, saved as ASCII XML under tempPath, and copied with its SHA-1
        /// digest in front into a .xml.sha1 file. That copy is then queued as send, install,
        /// optional activate and personality-list requests. StartRequestID is fixed at 1, so the
        /// chain begins at its first request only when requestID is 1. The catch blocks call
        /// ReportFailure without rethrowing, so the loop goes on to the next plan after a failure.
        /// </summary>
        private void PrepareSendScriptMobile(int requestID)
        {
            // A new script replaces any earlier one, so a builder's output is lost once another
            // builder runs. AbortEntryPoint uses -1, the same value used below to mark the end of
            // the script.
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            // Declared outside the loop but reassigned on every pass. Only the object made for the
            // final plan is the one set to -1 below.
            RequestResponse getPersoanlityListRequestResponse = null;
            RequestResponse fileInstalledRequestResponse = null;

            // tempPath must be set before the mission file name is built from it a few lines down.
            CreateTempPath(); //Create Temp Directory if needed

            foreach (MissionPlanProgramInfo program in m_missionPlans)
            {
                string missionName = program.Name;

                XmlDocument document = program.Plan;
                // Process the source file into a file suitable for programming the radio
                XmlDocument transform = new XmlDocument();
                // The transform comes from an embedded resource string and is parsed and compiled
                // again for each plan in the loop.
                transform.LoadXml(RPM2_RadioOperations.Properties.Resources.MobileMissionTransform);
                XslCompiledTransform t = new XslCompiledTransform();
                t.Load(transform);

                String processedDocument = null;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // With a null argument list, the XSLT sees only the plan document.
                    t.Transform(document, null, memoryStream);
                    // Writing leaves the stream positioned at its end. Rewinding to 0 lets the
                    // reader see the whole output instead of an empty string.
                    memoryStream.Position = 0;
                    using (StreamReader reader = new StreamReader(memoryStream))
                    {
                        processedDocument = reader.ReadToEnd();
                    }
                }

                //write file to disk
                String mobileMissionFilename = null;
                try
                {
                    // tempPath is joined to the plan name with no separator added, e.g. tempPath
                    // followed by Alpha.xml.
                    mobileMissionFilename = tempPath + missionName + ".xml";
                    // append=false overwrites any earlier file with this name. ASCII encoding
                    // writes any non-ASCII character as '?', and those bytes are what gets hashed
                    // and sent below.
                    using (StreamWriter writer = new StreamWriter(mobileMissionFilename, false, Encoding.ASCII))
                    {
                        writer.Write(processedDocument);
                    }
                }
                catch (Exception ex)
                {
                    // On a write failure the partial file is removed and the name cleared, so
                    // later stages receive null in place of the path.
                    DeleteFile(mobileMissionFilename);
                    mobileMissionFilename = null;
                    ReportFailure();
                }

                String sourceMobileMissionFilename = null;
                try
                {
                    sourceMobileMissionFilename = mobileMissionFilename; //Store for deletion later
                }
                catch (Exception ex)
                {
                    DeleteFile(sourceMobileMissionFilename);
                    sourceMobileMissionFilename = null;
                    ReportFailure();
                }
                finally
                {
                    if (!m_isMobile)
                        DeleteFile(mobileMissionFilename);
                }

                //Get hash and write file to disk
                String processedSHAMobileMissionFilename = null;
                byte[] fileByteStreamToTransmit = null;
                byte[] fileByteHash = null;

                try
                {
                    //Read file and calculate Hash value
                    using (FileStream fileStream = new FileStream(mobileMissionFilename, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                    {
                        // The buffer is sized from the file length and filled in one read. These
                        // exact bytes are both hashed and sent.
                        fileByteStreamToTransmit = new byte[fileStream.Length];
                        fileStream.Read(fileByteStreamToTransmit, 0, (int)fileStream.Length);
                    }

                    SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
                    // SHA-1 always yields a 20-byte digest, whatever the input size.
                    fileByteHash = sha1Provider.ComputeHash(fileByteStreamToTransmit);
                    sha1Provider.Dispose();

                    //Add Hash to file
                    List<byte> fileByteList = new List<byte>();
                    // The digest goes first and the XML bytes follow, so the .sha1 file is always
                    // 20 bytes longer than the XML. For example, a 1,000-byte XML file gives a
                    // 1,020-byte file.
                    fileByteList.AddRange(fileByteHash);
                    fileByteList.AddRange(fileByteStreamToTransmit);

                    //write file to disk for transmission
                    processedSHAMobileMissionFilename = mobileMissionFilename + ".sha1";
                    FlushGC();
                    // FileMode.Create replaces an existing file of this name rather than appending
                    // to it.
                    using (FileStream fileStream = new FileStream(processedSHAMobileMissionFilename, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        byte[] fileBytesToTransmit = fileByteList.ToArray();
                        fileStream.Write(fileBytesToTransmit, 0, fileBytesToTransmit.Length);
                    }

                    //Add request to send file to radio
                    Request sendFileRequest = new Request();
                    sendFileRequest.DisplayName = "Sending " + missionName;
                    // The request takes the current counter value. The post-increment leaves
                    // requestID on the next ID, which the response below names as the step to run
                    // after success: here, the install request.
                    sendFileRequest.ID = requestID++;

                    sendFileRequest.SendTimeout = this.m_configData.MobileMissionFillSendSendTimout;
                    sendFileRequest.ReceiveTimeout = this.m_configData.MobileMissionFillSendReceiveTimeout;
                    // The command carries the local path of the hashed file, not its contents, as
                    // Base64 of the path's UTF-8 bytes. The SendFileToRadio type tells the runner
                    // this is a file transfer.
                    sendFileRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(processedSHAMobileMissionFilename));
                    sendFileRequest.CommandType = RequestCommandType.SendFileToRadio;

                    // The success response has an empty pattern and moves on to requestID, which
                    // is the install request queued next.
                    RequestResponse sendFileResponse = new RequestResponse(requestID, "", ResponseType.Success, "Send File Successful");
                    sendFileRequest.AddResponse(sendFileResponse);

                    m_currentScript.AddRequest(sendFileRequest);

                    //Add request to install file
                    Request installFileRequest = new Request();
                    installFileRequest.DisplayName = "Installing " + missionName;
                    installFileRequest.ID = requestID++;

                    installFileRequest.SendTimeout = this.m_configData.MobileMissionFillInstallSendTimout;
                    installFileRequest.ReceiveTimeout = this.m_configData.MobileMissionFillInstallReceiveTimeout;
                    // The radio is told the bare file name without tempPath, e.g. "Install
                    // Alpha.xml.sha1" for a plan named Alpha.
                    installFileRequest.Command = "Install " + missionName + ".xml.sha1";
                    installFileRequest.CommandType = RequestCommandType.RawCommand;

                    // The whole phrase, star and upper-cased name included, is escaped once, so the
                    // radio's reply is matched literally. Adding regex syntax to this string would
                    // have it matched as plain text.
                    fileInstalledRequestResponse = new RequestResponse(requestID, Regex.Escape("* INSTALLSTATUS: FILL INSTALL COMPLETE: " + missionName.ToUpper()), ResponseType.Success, "Install File Successful");
                    installFileRequest.AddResponse(fileInstalledRequestResponse);
                    // A SYNTAX ERROR reply is typed Abort. This is separate from the Error type
                    // used for a failed activation, and it names the same next ID as success.
                    RequestResponse fileInstallFailedRequestResponse = new RequestResponse(requestID, "SYNTAX ERROR", ResponseType.Abort, "Install File Bad Filename");
                    installFileRequest.AddResponse(fileInstallFailedRequestResponse);

                    m_currentScript.AddRequest(installFileRequest);

                    //Add request to activate program if this was the last activated program
                    if (XGConnection != null && XGConnection.ActiveMissionPlan != null && program.Name.ToUpper() == XGConnection.ActiveMissionPlan.ToUpper())
                    {                        
                        // Reached only when a connection exists, it reports an active plan, and
                        // that plan matches this one ignoring case. Both the display name and the
                        // command use the upper-cased plan name, e.g. "MISSION_FILL ACTIVATE
                        // ALPHA".
                        Request activationRequest = new Request();
                        activationRequest.DisplayName = "Activating " + missionName.ToUpper();
                        activationRequest.ID = requestID++;

                        activationRequest.SendTimeout = this.m_configData.PortableActivationSendTimeout;
                        activationRequest.ReceiveTimeout = this.m_configData.PortableActivationReceiveTimeout;
                        activationRequest.Command = "MISSION_FILL ACTIVATE " + missionName.ToUpper();
                        activationRequest.CommandType = RequestCommandType.RawCommand;

                        // Both the success and failure replies move on to requestID, which is this
                        // plan's personality-list request. The failure is typed Error rather than
                        // Abort.
                        RequestResponse activatedResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
                        activationRequest.AddResponse(activatedResponse);

                        RequestResponse failedActivationResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
                        activationRequest.AddResponse(failedActivationResponse);

                        m_currentScript.AddRequest(activationRequest);
                    }
                    //Add request to get Personality List
                    Request getPersonalityListRequest = new Request();
                    getPersonalityListRequest.DisplayName = RPM2_Utilities.Translator.Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
                    // The chained assignment also stores this ID in GetPersoanlityRequestId. With
                    // several plans, it ends up holding the last plan's list-request ID.
                    getPersonalityListRequest.ID = GetPersoanlityRequestId = requestID++;

                    getPersonalityListRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
                    getPersonalityListRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
                    // MISS is sent as a raw command, and success is recognised by END-OF-LIST in
                    // the reply.
                    getPersonalityListRequest.Command = "MISS";
                    getPersonalityListRequest.CommandType = RequestCommandType.RawCommand;

                    // Worked trace with requestID 1 and plans A and B, where B is active: send A
                    // 1→2, install A 2→3, list A 3→4, send B 4→5, install B 5→6, activate B 6→7,
                    // list B 7→end.
                    getPersoanlityListRequestResponse = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, RPM2_Utilities.Translator.Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());
                    getPersonalityListRequest.AddResponse(getPersoanlityListRequestResponse);
                    m_currentScript.AddRequest(getPersonalityListRequest);
                    // The list request is the last step for this plan. For the last plan, pointing
                    // its success response at -1 makes a successful list read end the script; an
                    // earlier plan's response keeps naming the next plan's send request.
                    if (program == m_missionPlans.Last())
                        getPersoanlityListRequestResponse.RequestID = -1; //Default to the end of the script
                }
                catch (Exception ex)
                {
                    // A failure while hashing or queueing removes the .sha1 file, if one was
                    // written, and clears its name. Any requests already added for this plan stay
                    // in the script.
                    DeleteFile(processedSHAMobileMissionFilename);
                    processedSHAMobileMissionFilename = null;
                    ReportFailure();
                }
                finally
                {
                    // Runs on success and failure alike. The plain .xml file is removed, so only
                    // the hashed .sha1 copy remains on disk for the transfer.
                    DeleteFile(sourceMobileMissionFilename);
                    // The .sha1 path is recorded for later cleanup. After a failure the catch has
                    // already set it to null, so null is what gets added.
                    m_tempMissionFilePaths.Add(processedSHAMobileMissionFilename);
                }
            }
        }

        /// <summary>
        /// Prepares a script for Extraction Mission Fill from the Radio
        /// </summary>
        public void PrepareExtractionScript()
        {
            // Whichever builder runs, its request IDs start at 1 to match StartRequestID.
            int requestID = 1;

            // An empty name array, or one holding a single null or empty name, means no plan was
            // chosen, so only the event log is fetched. For example, [""] takes this path, but
            // ["", "A"] does not.
            if (m_missionPlanNames.Length == 0 || (m_missionPlanNames.Length == 1 && String.IsNullOrEmpty(m_missionPlanNames[0])))
            {
                // Called from the Manage Mission Plan page Get Event Log or through Radio Options
                // just extract the Event Log from the XG100P radio without the transform
                PrepareEventLogExtractionScript();
                return;
            }

            // The mobile and portable builders differ in file extension (.xml or .xmz), timeouts
            // and the folder the files are received into.
            if (m_isMobile)
            {
                PrepareExtractionScriptMobile(requestID);
            }
            else
            {
                PrepareExtractionScriptPortable(requestID);
            }
        }

        /// <summary>
        /// Builds a two-request script. The first asks the radio to generate its event log, and the
        /// second receives it as Event_logs.txt in the serial's -Read folder. Request 1 moves to 2
        /// on the extract-complete reply, and request 2's success ends the script.
        /// </summary>
        private void PrepareEventLogExtractionScript()
        {
            int requestID = 1;
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse getFileRequestResponse = null;

            // request to generate the event log file on the radio
            Request generateEventLogRequest = new Request();
            generateEventLogRequest.DisplayName = "Preparing event log for extraction";
            generateEventLogRequest.ID = requestID++;

            generateEventLogRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
            generateEventLogRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;

            // The radio is asked to build the log file; the receive request below fetches it.
            generateEventLogRequest.Command = "Install event_logs extract";
            generateEventLogRequest.CommandType = RequestCommandType.RawCommand;

            // Only a success reply is defined for this step; no failure pattern is registered.
            RequestResponse extractFileResponse = new RequestResponse(requestID, "INSTALLSTATUS: EXTRACT COMPLETE:", ResponseType.Success, "File Extraction Successful");
            generateEventLogRequest.AddResponse(extractFileResponse);

            m_currentScript.AddRequest(generateEventLogRequest);

            // request to get the event log file from the radio
            Request getEventLogRequest = new Request();
            getEventLogRequest.DisplayName = "Extracting event log file";
            getEventLogRequest.ID = requestID++;

            getEventLogRequest.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
            getEventLogRequest.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;

            // The accessible path and serial number are joined with no separator, and only the
            // file name is added with Path.DirectorySeparatorChar, e.g. <accessible
            // path><serial>-Read/Event_logs.txt.
            string folder_to_chk = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read" + Path.DirectorySeparatorChar + "Event_logs.txt"; 
            // The -Read folder is created first so the received file has a directory to land in.
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read"))
            {
                Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read"); //create event log directory
            }
            // tempPath is shared with the other builders. After this call it names the -Read
            // folder, with no trailing separator.
            tempPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read";
            // The destination path is recorded with the other transfer paths before the script
            // runs.
            m_tempMissionFilePaths.Add(folder_to_chk);
            getEventLogRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(folder_to_chk));

            // ReceiveFileFromRadio makes the Base64 path above the destination of the download
            // rather than a command string sent to the radio.
            getEventLogRequest.CommandType = RequestCommandType.ReceiveFileFromRadio;

            getFileRequestResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
            getEventLogRequest.AddResponse(getFileRequestResponse);

            m_currentScript.AddRequest(getEventLogRequest);

            // There is only one download, so its success ends the script.
            getFileRequestResponse.RequestID = -1; //Default to the end of the script

        }

        /// <summary>
        /// Prepares a script for Extraction User Profile from the Radio
        /// </summary>
        public void PrepareUPExtractionScript()
        {
            int requestID = 1;
            
            // Only portable radios get a profile-extraction script. For a mobile radio nothing is
            // built, and m_currentScript keeps whatever script it already held.
            if (!m_isMobile)
            {
                PrepareExtractionUPScriptPortable(requestID);
            }
        }

        /// <summary>
        /// For each name, queues a request that asks the radio to build &lt;name&gt;.xmz for
        /// extraction, then a request that receives it as &lt;name&gt;.xmz.sha1 in the serial's
        /// -Read folder. With names A and B and requestID 1, the chain runs build A 1→2, get A 2→3,
        /// build B 3→4, get B 4→end.
        /// </summary>
        private void PrepareExtractionScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse getFileRequestResponse = null;

            foreach (string missionName in m_missionPlanNames)
            {
                //Add request to build file for extraction
                Request fileExtractBuildRequest = new Request();
                fileExtractBuildRequest.DisplayName = "Preparing " + missionName + " for extraction";
                fileExtractBuildRequest.ID = requestID++;

                fileExtractBuildRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
                fileExtractBuildRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
                // For example, "Install mission_fill extract Alpha.xmz".
                fileExtractBuildRequest.Command = "Install mission_fill extract " + missionName + ".xmz";
                fileExtractBuildRequest.CommandType = RequestCommandType.RawCommand;

                // Success is recognised by EXTRACT COMPLETE: followed by the name, escaped so
                // characters such as '.' in it match literally. No failure reply is defined for
                // this request.
                RequestResponse extractFileResponse = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(missionName), ResponseType.Success, "Install File Successful");
                fileExtractBuildRequest.AddResponse(extractFileResponse);

                m_currentScript.AddRequest(fileExtractBuildRequest);

                //Add request to get file from radio
                Request getFileRequest = new Request();
                getFileRequest.DisplayName = "Extracting " + missionName;
                getFileRequest.ID = requestID++;

                getFileRequest.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
                getFileRequest.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;

                string folder_to_chk = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read" + Path.DirectorySeparatorChar + missionName;

                // The folder check repeats on every pass but creates the folder only the first
                // time.
                if (!Directory.Exists(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read"))
                {
                    Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read"); //create temp directory
                }
                // Repoints the shared tempPath field at the -Read folder, with no trailing
                // separator.
                tempPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + "-Read";
                // The received file keeps the radio's name with .sha1 added, e.g.
                // <serial>-Read/Alpha.xmz.sha1.
                folder_to_chk += ".xmz.sha1";
                m_tempMissionFilePaths.Add(folder_to_chk);
                getFileRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(folder_to_chk));

                getFileRequest.CommandType = RequestCommandType.ReceiveFileFromRadio;

                getFileRequestResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
                getFileRequest.AddResponse(getFileRequestResponse);

                m_currentScript.AddRequest(getFileRequest);
            }
            // Only the final get-file response ends the script; earlier ones already name the next
            // plan's build request. At least one name is needed here, which
            // PrepareExtractionScript ensures by routing an empty list to the event log.
            getFileRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Works like the plan extraction, with three differences. The radio command adds
        /// "profile", an EXTRACT FAILED reply is recognised, and files are received into
        /// &lt;accessible path&gt;&lt;serial&gt;/ without the -Read suffix.
        /// </summary>
        private void PrepareExtractionUPScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse getFileRequestResponse = null;

            foreach (string missionName in m_missionPlanNames)
            {
                //Add request to build file for extraction
                Request fileExtractBuildRequest = new Request();
                fileExtractBuildRequest.DisplayName = "Preparing " + missionName + " for extraction";
                fileExtractBuildRequest.ID = requestID++;

                fileExtractBuildRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
                fileExtractBuildRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
                // For example, "install mission_fill profile extract Alpha.xmz".
                fileExtractBuildRequest.Command = "install mission_fill profile extract " + missionName + ".xmz";
                fileExtractBuildRequest.CommandType = RequestCommandType.RawCommand;

                RequestResponse extractFileResponse = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(missionName), ResponseType.Success, "Install File Successful");
                fileExtractBuildRequest.AddResponse(extractFileResponse);

                // EXTRACT FAILED followed by the escaped name is typed Error. It names the same
                // next ID as the success response.
                RequestResponse extractFileFailureResponse = new RequestResponse(requestID, "EXTRACT FAILED: " + Regex.Escape(missionName), ResponseType.Error, "Install File Failed");
                fileExtractBuildRequest.AddResponse(extractFileFailureResponse);

                m_currentScript.AddRequest(fileExtractBuildRequest);

                //Add request to get file from radio
                Request getFileRequest = new Request();
                getFileRequest.DisplayName = "Extracting " + missionName;
                getFileRequest.ID = requestID++;
                getFileRequest.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
                getFileRequest.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;
                // Unlike the plan extraction, the folder here is the bare serial folder.
                string folder_to_chk = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber + Path.DirectorySeparatorChar + missionName;

                if (!Directory.Exists(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber))
                {
                    Directory.CreateDirectory(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber);
                }
                
                // tempPath is repointed to the serial folder, with no trailing separator.
                tempPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber;

                folder_to_chk += ".xmz.sha1";
                m_tempMissionFilePaths.Add(folder_to_chk);
                getFileRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(folder_to_chk));

                getFileRequest.CommandType = RequestCommandType.ReceiveFileFromRadio;

                getFileRequestResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
                getFileRequest.AddResponse(getFileRequestResponse);

                m_currentScript.AddRequest(getFileRequest);
            }
            // At least one name must be in m_missionPlanNames, because this line repoints the last
            // get-file response. PrepareUPExtractionScript applies no empty-list check of its own.
            getFileRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Prepares a script for Extraction Feature data from the Radio
        /// </summary>
        public void PrepareFeatureDataExtractionScript()
        {
            // Same two-step shape as the event-log script: ask the radio to build the feature
            // file, then receive it. Request 1 moves to 2 on the extract-complete reply, and
            // request 2's success ends the script.
            int requestID = 1; 
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse getFileRequestResponse = null;

            // request to generate the feature data file on the radio
            Request generateFeatureDataRequest = new Request();
            generateFeatureDataRequest.DisplayName = "Preparing Feature data extraction";
            generateFeatureDataRequest.ID = requestID++;

            generateFeatureDataRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
            generateFeatureDataRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;

            // The success pattern is the same one the event-log build request uses.
            generateFeatureDataRequest.Command = "Install feature extract";
            generateFeatureDataRequest.CommandType = RequestCommandType.RawCommand;

            RequestResponse extractFileResponse = new RequestResponse(requestID, "INSTALLSTATUS: EXTRACT COMPLETE:", ResponseType.Success, "File Extraction Successful");
            generateFeatureDataRequest.AddResponse(extractFileResponse);

            m_currentScript.AddRequest(generateFeatureDataRequest);

            // request to get the feature data file from the radio
            Request getFeatureDataRequest = new Request();
            getFeatureDataRequest.DisplayName = "Extracting " + RPM2_Utilities.CommonFunctionalities.ExtractFeatureFileName;
            getFeatureDataRequest.ID = requestID++;

            getFeatureDataRequest.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
            getFeatureDataRequest.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;

            string accessiblePath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath();
            // This builder joins the path with literal backslashes rather than
            // Path.DirectorySeparatorChar.
            if (!Directory.Exists(accessiblePath + "\\" + XGConnection.RadioSerialNumber))
            {
                Directory.CreateDirectory(accessiblePath + "\\" + XGConnection.RadioSerialNumber);
            }
            // This gives <accessible path>\<serial>\<feature file name>. Unlike the event-log and
            // extraction builders, tempPath is left unchanged.
            string featureFilePath = accessiblePath + "\\" + XGConnection.RadioSerialNumber + "\\" + RPM2_Utilities.CommonFunctionalities.ExtractFeatureFileName;
            m_tempMissionFilePaths.Add(featureFilePath);
            getFeatureDataRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(featureFilePath));

            getFeatureDataRequest.CommandType = RequestCommandType.ReceiveFileFromRadio;

            getFileRequestResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
            getFeatureDataRequest.AddResponse(getFileRequestResponse);

            m_currentScript.AddRequest(getFeatureDataRequest);

            // There is only one download, so its success ends the script.
            getFileRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Prepares a script for requesting the personality list
        /// </summary>
        public void PrepareGetPersonalityListScript()
        {
            // Builds a single request, ID 1, whose END-OF-LIST reply ends the script. Unlike the
            // other list requests built here, its ID is not stored in GetPersoanlityRequestId.
            int requestID = 1;
            
            //Add request to get Personality List
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            Request getPersonalityListRequest = new Request();
            getPersonalityListRequest.DisplayName = RPM2_Utilities.Translator.Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
            getPersonalityListRequest.ID = requestID++;

            getPersonalityListRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
            getPersonalityListRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
            getPersonalityListRequest.Command = "MISS";
            getPersonalityListRequest.CommandType = RequestCommandType.RawCommand;

            RequestResponse getPersoanlityListRequestResponse = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, RPM2_Utilities.Translator.Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());
            getPersonalityListRequest.AddResponse(getPersoanlityListRequestResponse);
            m_currentScript.AddRequest(getPersonalityListRequest);
            getPersoanlityListRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Mobile counterpart of the portable extraction. It asks the radio for &lt;name&gt;.xml,
        /// uses the Mobile timeouts and receives each file into the system temp folder rather than
        /// a per-serial folder. With names A and B the chain runs 1→2, 2→3, 3→4, 4→end.
        /// </summary>
        private void PrepareExtractionScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse getFileRequestResponse = null;

            foreach (string missionName in m_missionPlanNames)
            {
                //Add request to build file for extraction
                Request fileExtractBuildRequest = new Request();
                fileExtractBuildRequest.DisplayName = "Preparing " + missionName + " for extraction";
                fileExtractBuildRequest.ID = requestID++;

                fileExtractBuildRequest.SendTimeout = this.m_configData.MobileExtractionRequestSendTimeout;
                fileExtractBuildRequest.ReceiveTimeout = this.m_configData.MobileExtractionRequestReceiveTimeout;
                // For example, "Install mission_fill extract Alpha.xml".
                fileExtractBuildRequest.Command = "Install mission_fill extract " + missionName + ".xml";
                fileExtractBuildRequest.CommandType = RequestCommandType.RawCommand;

                RequestResponse extractFileResponse = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(missionName), ResponseType.Success, "Install File Successful");
                fileExtractBuildRequest.AddResponse(extractFileResponse);

                m_currentScript.AddRequest(fileExtractBuildRequest);

                //Add request to get file from radio
                Request getFileRequest = new Request();
                getFileRequest.DisplayName = "Extracting " + missionName;
                getFileRequest.ID = requestID++;

                getFileRequest.SendTimeout = m_configData.MobileExtractionReceiveSendTimeout;
                getFileRequest.ReceiveTimeout = m_configData.MobileExtractionReceiveReceiveTimeout;


                // This local tempPath hides the field of the same name, so the shared tempPath
                // stays unchanged. Path.GetTempPath ends with a separator, so this gives <temp
                // folder>/Alpha.xml.sha1.
                string tempPath = System.IO.Path.GetTempPath() + missionName;
                tempPath += ".xml.sha1";
                m_tempMissionFilePaths.Add(tempPath);
                getFileRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(tempPath));

                getFileRequest.CommandType = RequestCommandType.ReceiveFileFromRadio;

                getFileRequestResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
                getFileRequest.AddResponse(getFileRequestResponse);

                m_currentScript.AddRequest(getFileRequest);
            }
            // At least one name is needed, which PrepareExtractionScript ensures before calling
            // here.
            getFileRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Prepares a script for removing Mission Fills to the Radio
        /// </summary>
        public void PrepareRemoveScript()
        {
            // Both removal builders start numbering at 1 to match StartRequestID.
            int requestID = 1;
            if (m_isMobile)
            {
                PrepareRemoveScriptMobile(requestID);
            }
            else
            {
                PrepareRemoveScriptPortable(requestID);
            }
        }

        /// <summary>
        /// Queues one removal per name. If the radio's active plan is among those removed, a
        /// revert-to-default request follows, and a personality-list request always comes last. For
        /// names A and B with active plan "b", the chain runs remove A 1→2, remove B 2→3, default
        /// 3→4, list 4→end, or list 4→5 when a user profile is active.
        /// </summary>
        private void PrepareRemoveScriptPortable(int requestID)
        {
            // Set once any removed name matches the active plan, and never cleared.
            bool activeProgramRemove = false;

            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse removedRequestResponse = null;

            foreach (string missionName in m_missionPlanNames)
            {
                Request removalRequest = new Request();
                removalRequest.DisplayName = "Removing " + missionName;
                removalRequest.ID = requestID++;

                removalRequest.SendTimeout = this.m_configData.PortableRemoveSendTimout;
                removalRequest.ReceiveTimeout = this.m_configData.PortableRemoveReceiveTimeout;
                // For example, "Install mission_fill remove Alpha.xmz".
                removalRequest.Command = "Install mission_fill remove " + missionName + ".xmz";
                removalRequest.CommandType = RequestCommandType.RawCommand;

                // Each success moves to the next ID, which is the next removal, the default-fill
                // request or the list request, so no removal ends the script.
                removedRequestResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(missionName), ResponseType.Success, "Removal Successful");
                removalRequest.AddResponse(removedRequestResponse);

                m_currentScript.AddRequest(removalRequest);

                // With no active plan on the radio, no removal counts as the active one. Names are
                // compared without regard to case.
                if (!activeProgramRemove && XGConnection.ActiveMissionPlan != null && XGConnection.ActiveMissionPlan.ToLower() == missionName.ToLower())
                {
                    activeProgramRemove = true;
                }
            }

            // Removing the plan that is currently active adds a "Mission default" request, shown
            // as reverting to the default fill.
            if (activeProgramRemove)
            {
                Request setDefaultMPRequest = new Request();
                setDefaultMPRequest.DisplayName = "Reverting to Default Fill";
                setDefaultMPRequest.ID = requestID++;

                setDefaultMPRequest.SendTimeout = this.m_configData.PortableDefaultFillSendTimout;
                setDefaultMPRequest.ReceiveTimeout = this.m_configData.PortableDefaultFillReceiveTimout;
                setDefaultMPRequest.Command = "Mission default";
                setDefaultMPRequest.CommandType = RequestCommandType.RawCommand;

                // Both replies move on to the list request. The failure is typed Error.
                RequestResponse successResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
                setDefaultMPRequest.AddResponse(successResponse);

                RequestResponse failedResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
                setDefaultMPRequest.AddResponse(failedResponse);

                m_currentScript.AddRequest(setDefaultMPRequest);
            }

            Request getPersonalityListRequest = new Request();
            getPersonalityListRequest.DisplayName = RPM2_Utilities.Translator.Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
            // The list request's ID is also stored in GetPersoanlityRequestId.
            getPersonalityListRequest.ID = GetPersoanlityRequestId = requestID++;

            getPersonalityListRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
            getPersonalityListRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
            getPersonalityListRequest.Command = "MISS";
            getPersonalityListRequest.CommandType = RequestCommandType.RawCommand;

            RequestResponse getPersoanlityListRequestResponse = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, RPM2_Utilities.Translator.Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());
            getPersonalityListRequest.AddResponse(getPersoanlityListRequestResponse);
            m_currentScript.AddRequest(getPersonalityListRequest);

            // When the active plan was removed and a user profile is set, the list response keeps
            // naming requestID, the same value passed to GenerateUPGetInfoCommand. Otherwise it is
            // set to -1.
            if (activeProgramRemove && !String.IsNullOrWhiteSpace(ActiveUserProfile)) // Remove MP from the re-activated user profile as well
            {
                GenerateUPGetInfoCommand(requestID);
            }
            else
            {
                getPersoanlityListRequestResponse.RequestID = -1; //Default to the end of the script
                // When no profile step is generated, both the list response and
                // UserProfileRequestGetID are set to -1.
                UserProfileRequestGetID = -1;
            }
        }

        /// <summary>
        /// Mobile removal queues one removal per name, chained in order, and the last success ends
        /// the script. No default-fill or personality-list step follows.
        /// </summary>
        private void PrepareRemoveScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse removedRequestResponse = null;
            foreach (string missionName in m_missionPlanNames)
            {
                Request removalRequest = new Request();
                removalRequest.DisplayName = "Removing " + missionName;
                // GetPersoanlityRequestId is overwritten on every pass, so it ends up holding the
                // last removal's ID; for example, 3 with three names.
                removalRequest.ID = GetPersoanlityRequestId = requestID++;

                removalRequest.SendTimeout = this.m_configData.MobileRemoveSendTimout;
                removalRequest.ReceiveTimeout = this.m_configData.MobileRemoveReceiveTimeout;
                // For example, "Install mission_fill remove Alpha.xml".
                removalRequest.Command = "Install mission_fill remove " + missionName + ".xml";
                removalRequest.CommandType = RequestCommandType.RawCommand;

                removedRequestResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(missionName), ResponseType.Success, "Removal Successful");
                removalRequest.AddResponse(removedRequestResponse);

                m_currentScript.AddRequest(removalRequest);
            }
            // Requires at least one name, since this repoints the last removal response to end the
            // script.
            removedRequestResponse.RequestID = -1; //Default to the end of the script
        }

        /// <summary>
        /// Prepares a script for setting and complete mission plan re-write to the Radio
        /// </summary>
        public void PrepareActivationScript()
        {
            // Mobile radios take a separate activation path; portable radios use the two-request
            // script below.
            if (m_isMobile)
            {
                PrepareMRUActivationScript();
            }
            else
            {
                PreparePortableActivationScript();
            }
        }

        /// <summary>
        /// Activates m_missionPlanToActivate as given, not upper-cased as in the send script's
        /// activation, then reads the personality list. Request 1 moves to 2 on either activation
        /// reply. Request 2 then ends the script, or ID 3 is handed to GenerateUPGetInfoCommand.
        /// </summary>
        private void PreparePortableActivationScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            int requestID = 1;

            // Populate Request for Activation
            Request activationRequest = new Request();
            activationRequest.DisplayName = "Activating " + m_missionPlanToActivate;
            activationRequest.ID = requestID++;

            activationRequest.SendTimeout = this.m_configData.PortableActivationSendTimeout;
            activationRequest.ReceiveTimeout = this.m_configData.PortableActivationReceiveTimeout;
            // For example, "Mission activate Alpha".
            activationRequest.Command = "Mission activate " + m_missionPlanToActivate;
            activationRequest.CommandType = RequestCommandType.RawCommand;

            RequestResponse activatedResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
            activationRequest.AddResponse(activatedResponse);

            // A failed activation is typed Error and still moves on to the list request.
            RequestResponse failedActivationResponse = new RequestResponse(requestID, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
            activationRequest.AddResponse(failedActivationResponse);

            m_currentScript.AddRequest(activationRequest);

            // Begin building the request to get the Personality List
            Request getPersonalityListRequest = new Request();
            getPersonalityListRequest.DisplayName = RPM2_Utilities.Translator.Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
            // The list request's ID, 2 here, is also stored in GetPersoanlityRequestId.
            getPersonalityListRequest.ID = GetPersoanlityRequestId = requestID++;

            getPersonalityListRequest.SendTimeout = this.m_configData.PortableExtractionRequestSendTimeout;
            getPersonalityListRequest.ReceiveTimeout = this.m_configData.PortableExtractionRequestReceiveTimeout;
            getPersonalityListRequest.Command = "MISS";
            getPersonalityListRequest.CommandType = RequestCommandType.RawCommand;

            RequestResponse getPersoanlityListRequestResponse = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, RPM2_Utilities.Translator.Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());
            getPersonalityListRequest.AddResponse(getPersoanlityListRequestResponse);
            m_currentScript.AddRequest(getPersonalityListRequest);
            // With a user profile set, the list response keeps naming requestID (3), the value
            // passed to GenerateUPGetInfoCommand.
            if (!String.IsNullOrWhiteSpace(ActiveUserProfile)) // Remove MP from the re-activated user profile as well
            {
                GenerateUPGetInfoCommand(requestID);
            }
            else
            {
                // Without a profile, the list read ends the script, and UserProfileRequestGetID is
                // set to -1 as well.
                getPersoanlityListRequestResponse.RequestID = -1; //Default to the end of the script
                UserProfileRequestGetID = -1;
            }
        }
    }
}
