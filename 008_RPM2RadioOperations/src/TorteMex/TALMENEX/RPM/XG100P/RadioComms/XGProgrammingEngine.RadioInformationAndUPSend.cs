/*
 * Builds and starts the script that sends user profile files to a radio, and declares the event
 * delegates and the value types that carry radio and control head details. SendUPFiles stores the
 * plan list and mobile flag in the engine and passes the engine to the programming session.
 * PrepareSendUPScript walks that stored m_missionPlans list, so the list must be set before it
 * runs. For each plan it compresses the file into the temp folder, prepends a SHA-1 hash, and
 * queues a send request, an install request and, for the radio's active profile, an activation
 * request into m_currentScript. The last request ID is then handed to GenerateUPGetInfoCommand.
 */
using TorteMex.FillLoaderEngine;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Security.Cryptography;


namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{    
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        #region Public EVENTS

        /// <summary>
        /// This event is raised to indicate progress status.
        /// </summary>
        public delegate void ProgressChangedHandler(object sender, string status, long value, long max);
        /// <summary>
        /// Handler for a free-text notification raised by the engine.
        /// </summary>
        public delegate void EventNotificationHandler(object sender, string notification);
        /// <summary>
        /// Handler that receives the mission plans read from the radio as parsed XML documents.
        /// </summary>
        public delegate void MissionPlansExtractedHandler(object sender, List<XmlDocument> plans);
        /// <summary>
        /// RadioInformation is a struct, so each handler receives its own copy, and changes a
        /// handler makes do not flow back to the engine.
        /// </summary>
        public delegate void RadioInfoRetrievedHandler(object sender, RadioInformation radioInfo);
        public delegate void ActionCompletedHandler(object sender, ActionType action, ActionResult result);
        /// <summary>
        /// Like MissionPlansExtractedHandler, but with a parallel list of user profile names.
        /// </summary>
        public delegate void MissionPlansUPExtractedHandler(object sender, List<XmlDocument> plans, List<string> upNames);

        #endregion Delegates and Events

        #region Customized structure

        /// <summary>
        /// struct that holds control head information
        /// </summary>
        public struct ControlHeadInformation
        {
            private string chSerialNumber;
            private string chSWVersion;
            private string chCanVersion;
            private string chFpgaVersion;
            private string chBuildDate;
            private string chSWBuild;


            /// <summary>
            /// A field-backed property bag: a default instance has every string null, so readers
            /// must allow for values that were never filled.
            /// </summary>
            public string ChSerialNumber
            {
                get { return chSerialNumber; }
                set { chSerialNumber = value; }
            }
            public string ChSWVersion
            {
                get { return chSWVersion; }
                set { chSWVersion = value; }
            }
            public string ChSWBuild
            {
                get { return chSWBuild; }
                set { chSWBuild = value; }
            }
            public string ChBuildDate
            {
                get { return chBuildDate; }
                set { chBuildDate = value; }
            }
            public string ChFpgaVersion
            {
                get { return chFpgaVersion; }
                set { chFpgaVersion = value; }
            }
            public string ChCanVersion
            {
                get { return chCanVersion; }
                set { chCanVersion = value; }
            }
        }

        /// <summary>
        /// struct that holds radio information
        /// </summary>
        public struct RadioInformation : IBaseRadioInfo
        {
            private string name;
            /// <summary>
            /// Held by value, because ControlHeadInformation is a struct.
            /// </summary>
            private ControlHeadInformation chInfo;
            private string canVersion;
            private string gpsVersion;
            private string digitalPn;
            private string aesVersion;
            private string frequencySup;
            private string msgTooltip;
            private string desVersion;
            private string dspVersion;
            /// <summary>
            /// Stays DateTime.MinValue until a value is assigned, since the struct can be
            /// default-constructed.
            /// </summary>
            private DateTime buildDate;
            private bool isMobile;
            private string fpgaVersion;
            private string firmwareBuild;
            private string partNumber;
            private string firmwareVersion;
            private string[] missionPlanList;
            private string activeMissionPlan;
            private string[] audioFilesList;
            private string friendlyname;
            private uint flashSize;
            private string lteSwVersion;
            private string lteBuildDate;
            private string ltePartNo;
            private string lteHwRev;
            private RPM2_Utilities.Radios _radioType;
            private Connection connection;


            public Connection Connection
            {
                get { return connection; }
                set { connection = value; }
            }
            public string[] AudioFilesList
            {
                get { return audioFilesList; }
                set { audioFilesList = value; }
            }
            public uint FlashSize
            {
                get { return flashSize; }
                set { flashSize = value; }
            }
            public string Name
            {
                get { return name; }
                set { name = value; }

            }
            public string ActiveMissionPlan
            {
                set { activeMissionPlan = value; }
                get { return activeMissionPlan; }

            }
            public string[] MissionPlanList
            {
                set { missionPlanList = value; }
                get { return missionPlanList; }
            }
            public string FirmwareVersion
            {

                get { return firmwareVersion; }
                set { firmwareVersion = value; }
            }

            public string PartNumber
            {
                set { partNumber = value; }
                get { return partNumber; }
            }
            public string FirmwareBuild
            {
                set { firmwareBuild = value; }
                get { return firmwareBuild; }
            }
            public string FpgaVersion
            {
                get { return fpgaVersion; }
                set { fpgaVersion = value; }
            }

            /// <summary>
            /// Backed by the isMobile field, so the property name and the field name differ.
            /// </summary>
            public bool IsUnityMobile
            {
                get { return isMobile; }
                set { isMobile = value; }
            }

            public DateTime BuildDate
            {
                get { return buildDate; }
                set { buildDate = value; }
            }
            public string DspVersion
            {
                get { return dspVersion; }
                set { dspVersion = value; }
            }

            public string DesVersion
            {
                get { return desVersion; }
                set { desVersion = value; }
            }
            public string FrequencySup
            {
                get { return frequencySup; }
                set { frequencySup = value; }
            }
            public string MsgTooltip
            {
                get { return msgTooltip; }
                set { msgTooltip = value; }
            }
            public string AesVersion
            {
                get { return aesVersion; }
                set { aesVersion = value; }
            }
            public string DigitalPn
            {
                get { return digitalPn; }
                set { digitalPn = value; }
            }
            public string GpsVersion
            {
                get { return gpsVersion; }
                set { gpsVersion = value; }
            }
            public string LTESwVersion
            {
                get { return lteSwVersion; }
                set { lteSwVersion = value; }
            }
            public string LTEBuildDate
            {
                get { return lteBuildDate; }
                set { lteBuildDate = value; }
            }
            public string LTEPartNo
            {
                get { return ltePartNo; }
                set { ltePartNo = value; }
            }
            public string LTEHwRev
            {
                get { return lteHwRev; }
                set { lteHwRev = value; }
            }
            public string CanVersion
            {
                get { return canVersion; }
                set { canVersion = value; }
            }

            /// <summary>
            /// Returns a copy of the nested struct, so assigning to a property of the result
            /// directly does not compile; read the value into a local, change it, and assign the
            /// whole struct back.
            /// </summary>
            public ControlHeadInformation ChInfo
            {
                get { return chInfo; }
                set { chInfo = value; }
            }


            public string FriendlyName
            {
                get { return friendlyname; }
                set { friendlyname = value; }
            }

            public RPM2_Utilities.Radios RadioType
            {
                get { return _radioType; }
                set { _radioType = value; }
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Rebuilds m_currentScript from scratch, numbering requests from 1. Each plan adds two
        /// requests, or three if it is the active profile. For example, with two plans where only
        /// the first is active, the IDs are 1, 2 and 3, then 4 and 5, and GenerateUPGetInfoCommand
        /// receives 6.
        /// </summary>
        public void PrepareSendUPScript()
        {
            int requestID = 1;
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            // A value of -1 gives the script no abort entry request.
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse ExpectedResponse = null;
            RequestResponse unexpectedResponse = null;
            RequestResponse profileActivateResp = null;

            // Prepares tempPath, which every temp file name below is built on by plain
            // concatenation.
            CreateTempPath();

            foreach (MissionPlanProgramInfo mp in m_missionPlans)
            {
                string fileName = mp.Name;
                string tempFilePath = null;
                string tempSendPath = null;

                try
                {
                    tempFilePath = tempPath + fileName + ".xmz";
                    // Reads the whole source file into memory, passes it through
                    // GZipUtility.CompressBytesToGzip, and writes the result as name.xmz in the
                    // temp folder.
                    System.IO.File.WriteAllBytes(tempFilePath, new RPM2_Utilities.GZipUtility().CompressBytesToGzip(System.IO.File.ReadAllBytes(mp.FullPath)).ToArray());

                    // When an export is in progress, the compressed file is also copied to the
                    // export folder as name_up.xmz, overwriting any file already there.
                    if (CommonFunctionalities.IsRadio02ExportInitiated)
                    {
                        string dcpFilePath = Path.Combine(CommonFunctionalities.DefaultExportDir, fileName + "_up.xmz");
                        File.Copy(tempFilePath, dcpFilePath, true);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the partial .xmz is removed and its path cleared, and the failure
                    // is reported.
                    DeleteFile(tempFilePath);
                    tempFilePath = null;
                    ReportFailure();
                }
                finally
                {
                    // The source file at mp.FullPath is deleted whether or not compression
                    // succeeded, so the plan's original file is gone after this method.
                    DeleteFile(mp.FullPath);
                }
                
                byte[] fileContents = null;
                byte[] fileContentsSha1 = null;

                try
                {
                    using (FileStream fs = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                    {
                        // The buffer is sized from the stream length cast to int, so the whole
                        // compressed file is held in memory.
                        fileContents = new byte[fs.Length];
                        fs.Read(fileContents, 0, (int)fs.Length);
                    }

                    SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
                    fileContentsSha1 = sha1Provider.ComputeHash(fileContents);

                    // The file that is sent has the layout [20-byte SHA-1 hash][compressed bytes].
                    // For example, a 1000-byte .xmz becomes a 1020-byte .xmz.sha1.
                    List<byte> tempFileContents = new List<byte>();
                    tempFileContents.AddRange(fileContentsSha1);
                    tempFileContents.AddRange(fileContents);

                    tempSendPath = tempPath + fileName + ".xmz.sha1";
                    using (FileStream fs = new FileStream(tempSendPath, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        var tempFileContentsByteArr = tempFileContents.ToArray();
                        fs.Write(tempFileContentsByteArr, 0, tempFileContentsByteArr.Length);
                    }

                    Request r = new Request();
                    r.DisplayName = "Sending " + fileName; 
                    // The post-increment gives this request the current ID. The response below is
                    // built with requestID after the increment, which is the ID the next request
                    // will get.
                    r.ID = requestID++;                   
                    r.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
                    r.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;
                    // The command carries the Base64 of the UTF-8 local path of the hashed file,
                    // not its contents.
                    r.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tempSendPath));
                    r.CommandType = CommandType.FILE_SEND_SJB;

                    // The success response for the send request is built with an empty text.
                    var responseText = "";

                    ExpectedResponse = new RequestResponse(requestID, responseText, ResponseType.Success, "Send File Successful");
                    r.AddResponse(ExpectedResponse);                 
                    m_currentScript.AddRequest(r);
                    Request r2 = new Request();
                    r2.DisplayName = "Installing " + fileName; 
                    r2.ID = requestID++;
                    r2.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
                    r2.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;
                    // The install command names only the bare file name, without the temp folder.
                    r2.Command = @"Install " + fileName + ".xmz.sha1";
                    r2.CommandType = CommandType.SHELL;
                    // The file name is regex-escaped and upper-cased, so for a plan named Plan.A
                    // the expected reply is INSTALL COMPLETE: PLAN\.A, with the dot matched
                    // literally.
                    ExpectedResponse = new RequestResponse(requestID,  @"INSTALL COMPLETE: " + Regex.Escape(fileName).ToUpper() , ResponseType.Success, "User profile install file successful: " + fileName);
                    r2.AddResponse(ExpectedResponse);                 
                    // INSTALL FAILED and SYNTAX ERROR are both registered as error responses, so
                    // either reply counts as an install failure.
                    unexpectedResponse = new RequestResponse(requestID, "INSTALL FAILED", ResponseType.Error, "User profile install file failed: " + fileName);
                    r2.AddResponse(unexpectedResponse);
                    unexpectedResponse = new RequestResponse(requestID, "SYNTAX ERROR", ResponseType.Error, "User Profile Install File Bad Filename");
                    r2.AddResponse(unexpectedResponse); 
                    m_currentScript.AddRequest(r2);

                    // Activation is queued only when a connection exists, it reports a non-blank
                    // active profile, and that profile matches this plan's name ignoring case,
                    // because both sides are upper-cased.
                    if (this.XGConnection != null && (!string.IsNullOrWhiteSpace(this.XGConnection.ActiveUserProfile) && mp.Name.ToUpper() == this.XGConnection.ActiveUserProfile.ToUpper()))
                    {
                        Request r3 = new Request();
                        r3.DisplayName = "Activating " + fileName.ToUpper();
                        r3.ID = requestID++;
                        r3.SendTimeout = m_configData.PortableActivationSendTimeout;
                        r3.ReceiveTimeout = m_configData.PortableActivationReceiveTimeout;
                        r3.Command = "mission_fill profile activate " + fileName.ToUpper();
                        r3.CommandType = CommandType.SHELL;
                        profileActivateResp = new RequestResponse(requestID, "PROFILE COMPLETE", ResponseType.Success, "Activation Successful");
                        r3.AddResponse(profileActivateResp);
                        // A failed activation is classed as a Warning, not an Error.
                        RequestResponse activationFailed = new RequestResponse(requestID, "PROFILE FAILED", ResponseType.Warning, "Activation Failed");
                        r3.AddResponse(activationFailed);
                        m_currentScript.AddRequest(r3);
                    }
                    else if (CommonFunctionalities.IsRadio02ExportInitiated)
                    {
                        // For a plan that is not activated, an export in progress ends here with a
                        // success status for the radio's serial number.
                        ConnectionManager.StatusEnd(this.xgconnection.Currentprogress, this.xgconnection.Report, RadioTaskProgress.ProgressStatusEnum.Successful, "Export to XMZ Successful", this.xgconnection.RadioSerialNumber, true);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while hashing or queuing removes the hashed file, clears its
                    // path, and reports the failure.
                    DeleteFile(tempSendPath);
                    tempSendPath = null;
                    ReportFailure();
                }
                finally
                {
                    // The unhashed .xmz is always removed. The hashed path is recorded in
                    // m_tempMissionFilePaths, and it holds null when building that plan's requests
                    // failed.
                    DeleteFile(tempFilePath);
                    m_tempMissionFilePaths.Add(tempSendPath);
                }
            }
            // Receives the next unused ID, so the info request follows the last send, install or
            // activation request.
            GenerateUPGetInfoCommand(requestID);            
        }
      
        /// <summary>
        /// API for sending the imported User Profile files onto the radio
        /// </summary>
        /// <param name="missionPlanList">mission plan list</param>
        public void SendUPFiles(IEnumerable<MissionPlanProgramInfo> missionPlanList, bool isMobile)
        {
            // If USBConfiguration returns false, nothing is stored and no session is started.
            if (USBConfiguration(true, true))
            {
                this.m_actionType = ActionType.SendUPFiles;
                m_missionPlans = missionPlanList;
                m_isMobile = isMobile;
                // The plans and mobile flag must be stored before this call, because
                // PrepareSendUPScript reads m_missionPlans when it builds the script.
                m_progSession.Initialize_A(this);
            }
        }
        #endregion

    }
}
