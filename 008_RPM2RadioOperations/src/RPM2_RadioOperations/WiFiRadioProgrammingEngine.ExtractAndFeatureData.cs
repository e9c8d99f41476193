/*
 * Reads mission plans, user profiles and feature data from a Wi-Fi radio, and installs splash
 * screens and feature data on it. Each radio operation starts a session, acquires the radio, sends
 * its commands, then releases the radio and stops the session in that order. ExtractFiles asks the
 * radio to extract each named plan, downloads the matching .xmz.sha1 file and passes it to
 * ExtractFile. ExtractFile checks the file's leading 20-byte SHA-1 digest, gunzips the rest into
 * XML and marks the matching progress slot. CurrentReadCount, set by ExtractFiles, is shared state
 * that picks the progress slot in ExtractFile and TaskClearence. ExtractFiles, the splash-screen
 * operation and both feature-data operations end in TaskClearence from a finally block, which
 * settles progress through UpdateProcessStatus and WIFIStatusEndUpdate.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using libNetRadioDiscovery;
using RPM2_Utilities;
using static RPM2_Utilities.RadioTaskProgress;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
        /// <summary>
        /// Extract file
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="conn">Connection</param>
        /// <param name="isUP">Is user profile</param>
        /// <returns>True when the file was read, checked and decompressed</returns>
        public bool ExtractFile(string path, Connection conn, bool isUP = false)
        {
            // Starts true and is set false by any failing stage; the stages after a failure still
            // run, and their own failures are logged as well.
            bool ret = true;

            // Collects parsed documents for the reporting loop below; this method adds at most one
            // document, from the single file at path.
            List<XmlDocument> xmlList = new List<XmlDocument>();

            // Both streams are declared outside the try so that the finally block can close
            // whichever of them was opened.
            FileStream fsInputStream = null;
            FileStream fsOutputStream = null;

            // Counts documents in the reporting loop so that the last one can be recognised.
            int i;
            byte[] Xmlfile = null;
            byte[] Sha1Key = null;
            // Holds the name of the payload file written after the digest check; the decompress
            // step reads it back, and the final cleanup deletes it.
            string decompressfile = string.Empty;

            try
            {
                i = 0;

                try
                {
                    // The file layout is a 20-byte SHA-1 digest followed by the payload, so a
                    // 1,044-byte file gives a 20-byte digest and a 1,024-byte payload. A file
                    // shorter than 20 bytes gives a negative array size, which throws and is
                    // caught below as a failed read.
                    fsInputStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                    Sha1Key = new byte[20];
                    Xmlfile = new byte[(int)fsInputStream.Length - 20];
                    fsInputStream.Read(Sha1Key, 0, 20);
                    fsInputStream.Read(Xmlfile, 0, Xmlfile.Length);

                    SHA1CryptoServiceProvider oSHA1 = new SHA1CryptoServiceProvider();
                    // The digest is computed over the payload bytes only, not over the stored
                    // digest, and is then compared byte by byte with the stored 20 bytes.
                    byte[] kHAsk = oSHA1.ComputeHash(Xmlfile);
                    oSHA1.Dispose();

                    // Despite its name, this flag becomes true when any of the 20 bytes differs,
                    // and that is the case that rejects the file.
                    bool correctCheck = false;
                    for (int byteIndex = 0; byteIndex < 20; byteIndex++)
                    {
                        if (Sha1Key[byteIndex] != kHAsk[byteIndex])
                        {
                            correctCheck = true;
                        }
                    }

                    // A mismatch closes the input and throws, so the catch below logs the failure
                    // and no payload file is written.
                    if (correctCheck)
                    {
                        if (fsInputStream != null)
                        {
                            fsInputStream.Close();
                            fsInputStream.Dispose();
                        }
                        throw new Exception("File corrupt");
                    }
                    // The payload is written under the name that RemoveExtension derives from the
                    // downloaded path; the decompress step reads it back from there.
                    decompressfile = RemoveExtension(path);

                    // FileMode.Create replaces any earlier payload file with the same name.
                    fsOutputStream = new FileStream(decompressfile, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                    fsOutputStream.Write(Xmlfile, 0, Xmlfile.Length);

                }
                catch (Exception ex)
                {
                    // Any failure while reading, checking or writing is logged as a warning and is
                    // not rethrown, so processing goes on to the decompress step.
                    ret = false;


                    string strExceptionDetails = "Error in WiFiRadioProgrammingEngine.ExtractFile()\n" + ex.Message +
                                                      "\nInner Exception :\n" + ex.InnerException +
                                                      "\nStack Trace : \n" + ex.StackTrace + "Read in extracted file and strip off/check SHA1 signature";
                    Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);

                }
                finally
                {
                    // The input stream may already have been closed on the corrupt-digest path;
                    // closing it again here is harmless for a FileStream.
                    if (fsInputStream != null)
                    {
                        fsInputStream.Close();
                        fsInputStream.Dispose();
                    }
                    if (fsOutputStream != null)
                    {
                        fsOutputStream.Close();
                        fsOutputStream.Dispose();
                    }
                }

                string tempfilename = string.Empty;
                try
                {
                    // The decompressed XML goes to a sibling file, named from the payload name
                    // with its extension replaced by .xml.
                    tempfilename = RemoveExtension(decompressfile) + ".xml";

                    // Reads the payload back, strips its gzip header with GZipUtility,
                    // decompresses the remaining bytes and writes the result as the XML file.
                    System.IO.File.WriteAllBytes(tempfilename, new RPM2_Utilities.GZipUtility().DecompressBytesToBytesOfGzip(new RPM2_Utilities.GZipUtility().RemoveGZipHeader(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(decompressfile)))));

                }
                catch (Exception ex)
                {
                    ret = false;
                    // On failure, the partial XML file is removed and the name is set to null, so
                    // the reader below fails and is logged instead of parsing stale data.
                    DeleteFile(tempfilename);


                    tempfilename = null;
                    string strExceptionDetails = "Error in WiFiRadioProgrammingEngine.ExtractFile()\n" + ex.Message +
                                                      "\nInner Exception :\n" + ex.InnerException +
                                                      "\nStack Trace : \n" + ex.StackTrace + "Decompress the file";

                    Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);
                }

                StreamReader srXMLReader = null;
                string sXmlText = null;
                try
                {
                    // Loads the whole decompressed text and parses it; a document is added to the
                    // list only when parsing succeeds.
                    srXMLReader = new StreamReader(tempfilename);
                    sXmlText = srXMLReader.ReadToEnd();
                    XmlDocument xmlFile = new XmlDocument();
                    xmlFile.LoadXml(sXmlText);
                    xmlList.Add(xmlFile);
                }
                catch (Exception ex)
                {
                    ret = false;
                    // Unlike the two earlier stages, a parse failure is also shown through
                    // ConnectionManager.DisplayExceptionMessage as well as being logged.
                    ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio extract file command initialization", ex);
                    var strExceptionDetails = "Error in WiFiRadioProgrammingEngine.ExtractFile()\n" + ex.Message +
                                                      "\nInner Exception :\n" + ex.InnerException +
                                                      "\nStack Trace : \n" + ex.StackTrace + "read in the decompressed file";
                    Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);
                }
                finally
                {
                    if (srXMLReader != null)
                    {
                        srXMLReader.Close();
                        srXMLReader.Dispose();
                    }

                    // Every intermediate file is deleted whatever the outcome: the XML, the
                    // payload, and the payload name with .SHA1 added.
                    DeleteFile(tempfilename);

                    DeleteFile(decompressfile);
                    DeleteFile(decompressfile + ".SHA1");
                }


                // An empty list, after a failed read or parse, skips reporting entirely, so no
                // progress slot is changed here.
                foreach (XmlDocument xml in xmlList)
                {
                    i = i + 1;
                    bool isSuccessCriteriaPassed = true;
                    string readVerificationMessage = string.Empty;
                    // The two handlers take isSuccessCriteriaPassed by reference and can report a
                    // failed verification through it; only the plan handler also returns a
                    // message.
                    if (isUP)
                    {
                        RadioUPExtracted(xml, ((WIFIConnection)conn).WifiClient.Name, readSuccessSound, conn.RadioName, ref isSuccessCriteriaPassed, string.Empty);
                    }
                    else
                    {
                        RadioExtracted(xml, ((WIFIConnection)conn).WifiClient.Name, readSuccessSound, conn.RadioName, ref isSuccessCriteriaPassed, ref readVerificationMessage);
                    }

                    // Only the last document in the list marks the slot chosen from
                    // CurrentReadCount; with one document, that is the first and only pass.
                    if (i == xmlList.Count)
                    {
                        // A read that passed verification is marked complete in its progress slot, which is
                        // zero-based. A read count of 3 gives slot 2, and a count of 0 or less
                        // gives slot 0.
                        int index = 0;
                        if (CurrentReadCount > 0)
                        {
                            index = CurrentReadCount - 1;
                        }
                        // An index past the end of ProcessCollections throws, and the outer catch
                        // then marks the first in-progress slot as Failed.
                        ProcessCollection processCollection = conn.Currentprogress.ProcessCollections[index];


                        if (processCollection != null && isSuccessCriteriaPassed)
                        {
                            processCollection.processstatus = ProgressStatusEnum.Successful.ToString();
                        }
                    }
                    // Finds the first in-progress slot whose process name matches this plan, so a
                    // plan is only ever matched against work that is still running.
                    foreach (ProcessCollection processcollections in ((WIFIConnection)conn).Currentprogress.ProcessCollections)
                    {
                        // SelectSingleNode returns null when missionPlan/rpmInfo/planInfo is
                        // absent, and the member access then throws into the outer catch.
                        string plantName = xml.SelectSingleNode("missionPlan/rpmInfo/planInfo").Attributes["name"].Value;
                        // Text after the last dot is cut off, so "Plan.v2.xml" becomes "Plan.v2".
                        if (plantName.Contains("."))
                        {
                            plantName = plantName.Substring(0, plantName.LastIndexOf("."));
                        }

                        // Names are cut to 16 characters to compare with the slot's process name,
                        // so "VeryLongMissionPlanName" becomes "VeryLongMissionP"; the comparison
                        // ignores case.
                        if (plantName.Length > 16)
                        {
                            plantName = plantName.Substring(0, 16);
                        }


                        if (processcollections.processstatus == ProgressStatusEnum.InProgress.ToString() && plantName.ToLower() == processcollections.sprocess.ToLower())
                        {
                            if (isSuccessCriteriaPassed)
                            {
                                processcollections.processstatus = ProgressStatusEnum.Successful.ToString();
                            }
                            else
                            {
                                // A failed verification marks the slot Failed and leaves the loop
                                // without the success log line.
                                processcollections.processstatus = ProgressStatusEnum.Failed.ToString();
                                break;
                            }
                            string message = string.Empty;
                            if (isUP)
                            {
                                message = conn.RadioName.ToString() + ": ExtractFile() User Profile " + plantName + " read successfully";
                            }
                            else
                            {
                                message = conn.RadioName.ToString() + ": ExtractFile() Personality " + plantName + " read successfully";
                            }

                            Logger.Log(RPMLogType.Debug, "WiFiRadioProgrammingEngine", message);
                            break;
                        }
                    }
                    // Progress is reported after each document, whether or not a slot matched.
                    conn.Report.Report(conn.Currentprogress);
                    if (isSuccessCriteriaPassed == false)
                    {
                        // When the handler gave no reason for the failure, the read-count limit
                        // message is used.
                        if (string.IsNullOrEmpty(readVerificationMessage))
                        {
                            readVerificationMessage = "Maximum Read Count Limit Reached";
                        }

                        // A failed check ends the whole task as Failed, clears the progress
                        // collection and marks the operation complete, then stops processing
                        // further documents.
                        WIFIStatusEndUpdate(conn.Currentprogress, conn.Report, ProgressStatusEnum.Failed, readVerificationMessage, conn.RadioSerialNumber, true, true);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the guarded stages, such as a bad slot index or a missing
                // planInfo node, mark the first in-progress slot Failed and the whole progress
                // Failed, then report it.
                ret = false;

                foreach (ProcessCollection processcollections in conn.Currentprogress.ProcessCollections)
                {
                    if (processcollections.processstatus == ProgressStatusEnum.InProgress.ToString())
                    {
                        processcollections.processstatus = ProgressStatusEnum.Failed.ToString();
                        break;
                    }
                }
                conn.Currentprogress.ProgressStatus = ProgressStatusEnum.Failed;
                conn.Currentprogress.ErrorString = "Error: Unable to convert radio data into RPM2 recognizable format";
                conn.Report.Report(conn.Currentprogress);

                ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio extract file command initialization", ex);
                string strExceptionDetails = "Error in WiFiRadioProgrammingEngine.ExtractFile()\n" + ex.Message +
                                                  "\nInner Exception :\n" + ex.InnerException +
                                                  "\nStack Trace : \n" + ex.StackTrace + "Unable to convert radio data into RPM2 recognizable format";
                Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);
            }
            return ret;
        }
        /// <summary>
        /// Extracts the files.
        /// </summary>
        /// <param name="missionplan">The missionplan.</param>
        /// <param name="client">The client.</param>
        /// <param name="readCount">The number of files to read.</param>
        /// <param name="isMoreFileToRead">if set to <c>true</c> [is more file to read].</param>
        /// <param name="isUP">if set to <c>true</c> [is up].</param>
        /// <returns>Boolean returning if the method is success or not</returns>
        public bool ExtractFiles(string[] missionplan, RadioClient client,int readCount, bool isMoreFileToRead = false, bool isUP = false)
        {
            // Stored on the engine so that ExtractFile and TaskClearence use it later to choose
            // the progress slot, and so that the status text below can pick its wording.
            CurrentReadCount = readCount;
            // Downloaded files are saved into this folder, and ExtractFile is then given a path
            // built from the same folder.
            string sPath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath();
            string logMessage = string.Empty;
            bool ret = false;
            string response = string.Empty;
            // Counts plans that were extracted and checked, and is passed to TaskClearence.
            int success = 0;
            try
            {
                // Nothing is sent unless a session starts; without one, only the finally block
                // runs.
                if (StartSession(client, ref response))
                {
                    // AcquireRadio is called only when acquirestatus reports false for this
                    // client, because the || short-circuits.
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref response))
                    {
                        response = string.Empty;

                        // Plans are handled one at a time with the radio held throughout, so ret
                        // ends up holding the result of the last plan that reached ExtractFile.
                        foreach (string missionPlanName in missionplan)
                        {
                            string sCommand = string.Empty;
                            ActionType action = ActionType.MissionReadInfo;
                            if (isUP)
                            {
                                // User profiles and personalities use different extract commands,
                                // and the action type sent with the command differs to match.
                                sCommand = "install mission_fill profile extract " + missionPlanName + ".xmz";
                                action = ActionType.UserProfileReadInfo;
                            }
                            else
                            {
                                sCommand = "Install mission_fill extract  " + missionPlanName + ".xmz";
                            }

                            // Cleared before each command so that the count check below only sees
                            // entries gathered after this point.
                            getfileListBox.Clear();

                            // The extract command is given 30000 to complete; a failure logs a
                            // translated message and moves on to the next plan.
                            if (SendAscii(client, sCommand, true, action, 30000, ref response))
                            {
                                string status = string.Empty;
                                if (isUP)
                                {
                                    status = RPM2_Utilities.Translator.Translate.Translate("UserProfiles").ToString();
                                }
                                else
                                {
                                    // Plural wording is used whenever CurrentReadCount is
                                    // positive, so a count of 1 still gives "personalities".
                                    status = CurrentReadCount > 0 ? "personalities" : "personality";
                                }

                                response = "Successfully extracted " + status + " from radio";

                                // The client's command status is set to InProgress before the
                                // file-list request and again before each download, each followed
                                // by a CommandWait (50000, then 10000).
                                if (cmdstatus.ContainsKey(client.Name))
                                {
                                    cmdstatus[client.Name] = ProgressStatusEnum.InProgress;
                                }

                                if (client.GetFileList() && CommandWait(client.Name, 50000, false) && getfileListBox.Count > 0)
                                {
                                    foreach (RadioClient.GetFileListItem flItem in getfileListBox)
                                    {
                                        // Only the list entry named after the plan with .xmz.sha1
                                        // is downloaded; the match ignores case, and the path
                                        // given to ExtractFile uses the upper-case extension.
                                        if (flItem.fileName.ToLower() == (missionPlanName.ToLower() + ".xmz.sha1"))
                                        {
                                            if (cmdstatus.ContainsKey(client.Name))
                                            {
                                                cmdstatus[client.Name] = ProgressStatusEnum.InProgress;
                                            }

                                            client.GetFile(flItem.fileName, sPath);
                                            if (CommandWait(client.Name, 10000, false))
                                            {
                                                // The connection is looked up again from the
                                                // connection manager by client name, because
                                                // ExtractFile needs its progress and report objects.
                                                Connection conn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
                                                if (ExtractFile(sPath + missionPlanName + ".XMZ.SHA1", conn, isUP))
                                                {
                                                    ret = true;
                                                    if (conn != null)
                                                    {
                                                        // The radio's display name is taken from the first
                                                        // DescriptionAttribute on the enum field named by
                                                        // RadioName; the entry is logged as ReadUP or
                                                        // ExtractFiles.
                                                        ConnectionManager.GetConnectionManager().EventLogForRadioOperations(response, conn.RadioSerialNumber, ((DescriptionAttribute)conn.RadioName.GetType().GetField(conn.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, conn.RadioType.ToString(), isUP ? "ReadUP" : "ExtractFiles", missionPlanName.ToUpper(), string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                                    }
                                                    success += 1;
                                                }
                                                else
                                                {
                                                    // A failed check logs an Error event and pushes the
                                                    // failure text through
                                                    // ConnectionManager.FailedStatusUpdate, but the loop
                                                    // goes on to the next plan.
                                                    ret = false;
                                                    response = "Extracted " + status + " from radio failed";
                                                    if (conn != null)
                                                    {
                                                        ConnectionManager.GetConnectionManager().EventLogForRadioOperations(response, conn.RadioSerialNumber, ((DescriptionAttribute)conn.RadioName.GetType().GetField(conn.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, conn.RadioType.ToString(), isUP ? "ReadUP" : "ExtractFiles", missionPlanName.ToUpper(), string.Empty, string.Empty, strCompleted, EventLogEntryType.Error);
                                                    }
                                                    ConnectionManager.FailedStatusUpdate(response);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                if (isUP)
                                {
                                    response = RPM2_Utilities.Translator.Translate.Translate("UPExtractFailed").ToString();
                                }
                                else
                                {
                                    response = RPM2_Utilities.Translator.Translate.Translate("ReadPersFail").ToString();
                                }
                                logMessage = client.Name + ": ExtractFiles(): " + response;
                                Logger.Log(RPMLogType.Debug, "WiFiRadioProgrammingEngine", logMessage);
                                ret = false;
                            }
                        }
                        // Release is called only when acquisition succeeded, and StopSession is
                        // called only when the session started, keeping the pairs balanced.
                        Release(client);
                    }
                    StopSession(client);
                }
            }

            catch (Exception ex)
            {
                // Exceptions are shown and logged but not rethrown; ret keeps whatever value it
                // had when the exception was thrown.
                ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio extract  file command initialization", ex);
                logMessage = "Error in WiFiRadioProgrammingEngine.ExtractFiles()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException +
                                    "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", logMessage);
            }
            finally
            {
                // Runs even after an exception or a failed session start, and passes the number of
                // successes and whether no further file reads follow.
                TaskClearence(client.Name, ret, response, success, (!isMoreFileToRead));
                // When binary files are not to be kept, any .ee, .fl and .xml files in the
                // client's "-Read" folder are deleted, and the folder is removed once it is empty.
                if (!ConnectionManager.GetConnectionManager().SaveBinaryFile)
                {
                    DirectoryInfo di = new DirectoryInfo(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + client.Name + "-Read");
                    if (di.Exists)
                    {
                        String[] sFile = new string[6] { "*.ee", "*.EE", "*.fl", "*.FL", "*.xml", "*.XML" };
                        for (int k = 0; k < sFile.Length; k++)
                        {
                            foreach (FileInfo fileInfo in di.GetFiles(sFile[k]))
                            {
                                // A file that cannot be deleted is logged and skipped, so the rest
                                // are still removed; the folder then stays because it is not
                                // empty.
                                try
                                {
                                    RPM2_Utilities.CommonFunctionalities.DeleteFile(fileInfo.FullName);
                                }
                                catch (Exception exception)
                                {
                                    logMessage = "Error in WiFiProgrammingEngine.ExtractFiles()\n" + exception.Message + "\nInner Exception :\n" +
                                                       exception.InnerException + "\nStack Trace : \n" + Environment.StackTrace;
                                    Logger.Log(RPMLogType.Warning, "WiFiProgrammingEngine", logMessage);
                                }
                            }
                        }
                        if (di.GetFiles().Length == 0)
                        {
                            RPM2_Utilities.CommonFunctionalities.DeleteFolder(di.FullName);
                        }
                    }
                }
            }
            return ret;
        }
        private event ToProgressHandler toprogress;

        /// <summary>
        /// Task clearence
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="sucess">Sucess or not</param>
        /// <param name="error">Error</param>
        /// <param name="count">Count</param>
        /// <param name="isProccessComplete">Is proccess complete</param>
        private void TaskClearence(string Name, bool sucess, string error, int count = 1, bool isProccessComplete = true)
        {
            // A missing connection or missing progress skips the status update; on failure it
            // falls back to removing the client's task entry.
            Connection conn = ConnectionManager.GetConnectionManager()[Name, RadioConnType.WIFI];
            int index = 0;
            bool isToprog = false;
            if (conn != null && conn.Currentprogress != null)
            {
                // Only the two extract read progress types, compared against translated strings,
                // use CurrentReadCount to choose the slot; every other task uses slot 0.
                isToprog = conn.Currentprogress.ProgressType == RPM2_Utilities.Translator.Translate.Translate("ExrtUPread").ToString() || conn.Currentprogress.ProgressType == RPM2_Utilities.Translator.Translate.Translate("ExrtRadioread").ToString();
            }
            // For a read with CurrentReadCount 3, slot 2 is updated; with a count of 0, or for a
            // non-read task, slot 0 is updated.
            if (CurrentReadCount > 0 && isToprog)
            {
                index = CurrentReadCount - 1;
            }

            if (sucess)
            {
                try
                {
                    if (conn != null && conn.Currentprogress != null)
                    {
                        UpdateProcessStatus(Name, error, conn, index, ProgressStatusEnum.Successful);
                    }
                }
                catch (Exception ex)
                {
                    string strExceptionDetails = "Error in WiFiRadioProgrammingEngine.TaskClearence()\n" + ex.Message +
                                                      "\nInner Exception :\n" + ex.InnerException +
                                                      "\nStack Trace : \n" + ex.StackTrace + "sucess";
                    Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);
                }
            }
            else
            {

                try
                {
                    if (conn != null && conn.Currentprogress != null)
                    {
                        // After a failure, the thread sleeps 6000 ms (6 seconds) once the status
                        // has been updated.
                        UpdateProcessStatus(Name, error, conn, index, ProgressStatusEnum.Failed);
                        Thread.Sleep(6000);
                    }
                    else if (ConnectionManager.Taskcollection.ContainsKey(Name))
                    {
                        ConnectionManager.GetConnectionManager().RemoveTaskfromCollection(Name);
                    }
                }
                catch (Exception ex)
                {
                    string strExceptionDetails = "Error in WiFiRadioProgrammingEngine.TaskClearence()\n" + ex.Message +
                                      "\nInner Exception :\n" + ex.InnerException +
                                      "\nStack Trace : \n" + ex.StackTrace + "exception occured in Wi-Fi radio task killing";
                    Logger.Log(RPMLogType.Warning, "WiFiRadioProgrammingEngine", strExceptionDetails);
                }
            }
        }
        /// <summary>
        /// Update process status method
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="error">Error</param>
        /// <param name="conn">Connection</param>
        /// <param name="index">Index</param>
        /// <param name="progressStatus">Progress status</param>
        private void UpdateProcessStatus(string Name, string error, Connection conn, int index, ProgressStatusEnum progressStatus)
        {
            // Indexing throws when the slot does not exist; TaskClearence catches and logs that
            // exception.
            ProcessCollection processCollection = conn.Currentprogress.ProcessCollections[index];
            if (processCollection != null)
            {
                // Only a slot that is still in progress is changed, so a slot already marked
                // Successful or Failed by ExtractFile keeps its status.
                if (processCollection.processstatus == ProgressStatusEnum.InProgress.ToString())
                {
                    processCollection.processstatus = progressStatus.ToString();
                }
            }

            // The whole task is always ended with the given status and message, clearing the
            // collection and marking the operation complete, even when the slot was not changed.
            WIFIStatusEndUpdate(conn.Currentprogress, conn.Report, progressStatus, error, conn.RadioSerialNumber, true, true);
        }


        /// <summary>
        ///Installs the splash screen
        /// </summary>
        /// <param name="path">Splash screen path</param>
        /// <param name="client">The client acting on Splash screen.</param>
        public void SendInstallSplashScreen(string path, RadioClient client)
        {
            // Radio acquired and send Splash screen command
            bool success = false;
            // Holds the last command response and is replaced by the success text, then passed to
            // TaskClearence as the status message.
            string response = string.Empty;
            // Used only for event logging; a null connection skips the log entry but not the
            // install.
            Connection conn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                if (StartSession(client, ref response))
                {
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref response))
                    {
                        response = string.Empty;

                        // An empty path skips the transfer but still releases the radio, stops the
                        // session and reports a failure.
                        if (!string.IsNullOrEmpty(path))
                        {
                            FileInfo finfo = new FileInfo(path);
                            //send file command
                            if (SendFileCmd(path, client, 1000000, ref response))
                            {
                                //send install screen command
                                string Command = "install screen";
                                // A one-second pause separates the file transfer from the install
                                // command.
                                Thread.Sleep(1000);
                                // The install command is given 700000 to complete; only its
                                // success marks the operation successful.
                                if (SendAscii(client, Command, true, ActionType.SplashScreen, 700000, ref response))
                                {
                                    response = "Splash Screen Installed Successfully";
                                    success = true;
                                    if (conn != null)
                                    {
                                        //Event Logging for installing the splash screen
                                        ConnectionManager.GetConnectionManager().EventLogForRadioOperations(response, conn.RadioSerialNumber
                                                                                   , ((DescriptionAttribute)conn.RadioName.GetType().GetField(conn.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description
                                                                                   , conn.RadioType.ToString(), "InstallSplashScreen", string.Empty
                                                                                   , string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                    }
                                }
                            }
                        }
                        Release(client);
                    }
                    StopSession(client);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only displayed; the finally block still reports failure through
                // TaskClearence.
                ConnectionManager.DisplayExceptionMessage("exception occured in Wi-Fi radio load code command initialization", ex);
            }
            finally
            {
                // The task is always settled here, with the success flag and the last response as
                // its message.
                TaskClearence(client.Name, success, response);
                Logger.Log(RPMLogType.Status, "WiFiRadioProgrammingEngine", "WIFI Program Engine Install Splash Screen handled");
            }
        }
        /// <summary>
        /// Write feature data
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="client">Client</param>
        public void WriteFeatureData(string path, RadioClient client)
        {
            // Radio acquired and send feature data install command
            bool success = false;
            // Receives a translated message for each failure point, so TaskClearence and the event
            // log describe where the write stopped.
            string response = string.Empty;
            Connection conn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                // The connection is used here without a null check, so a missing connection throws
                // and the method ends in the catch with the write-failed message.
                string filePath = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + conn.RadioSerialNumber;
                string featureFileName = RPM2_Utilities.CommonFunctionalities.FeatureFileName;

                // A file whose name differs from the expected feature file name is copied into a
                // folder named after the radio serial number and given that name; a file that
                // already has the name, or an empty path, is used as given.
                if (!string.IsNullOrEmpty(path) && Path.GetFileName(path).ToLower() != featureFileName)
                {
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                    filePath = filePath + "\\" + featureFileName;
                    // Any earlier copy is deleted first, because File.Copy without overwrite
                    // throws if the target exists.
                    if (File.Exists(filePath))
                    {
                        RPM2_Utilities.CommonFunctionalities.DeleteFile(filePath);
                    }
                    File.Copy(path, filePath);
                }
                else
                {
                    filePath = path;
                }

                if (StartSession(client, ref response))
                {
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref response))
                    {
                        // An empty path reaches here unchanged and skips the transfer, leaving
                        // success false.
                        if (!string.IsNullOrEmpty(filePath))
                        {

                            //send file command
                            if (SendFileCmd(filePath, client, 1000000, ref response))
                            {
                                // The install command names the file just sent, so the radio
                                // installs the file under the name it was transferred with.
                                string Command = "Install " + Path.GetFileName(filePath);
                                Thread.Sleep(1000);
                                if (SendAscii(client, Command, true, ActionType.WriteFeatureData, 700000, ref response))
                                {
                                    response = RPM2_Utilities.Translator.Translate.Translate("FeatureFileWriteSuccess").ToString();
                                    success = true;
                                }
                                else if (conn != null && conn.Currentprogress != null && conn.Currentprogress.ErrorString != null)
                                {
                                    response = conn.Currentprogress.ErrorString;
                                }
                                else
                                {
                                    response = RPM2_Utilities.Translator.Translate.Translate("FeatureFileWriteFailed").ToString();
                                }
                            }
                            else
                            {
                                response = RPM2_Utilities.Translator.Translate.Translate("WriteFeatureDataFailed").ToString();
                            }
                        }
                        // Release runs whenever acquisition succeeded, whatever the transfer
                        // result.
                        Release(client);
                    }
                    else
                    {
                        response = RPM2_Utilities.Translator.Translate.Translate("AcquiringRadioFail").ToString();
                    }
                    StopSession(client);
                }
                else
                {
                    response = RPM2_Utilities.Translator.Translate.Translate("StartSessionFail").ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the response with the write-failed message before the
                // finally block reports it.
                ConnectionManager.DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("WriteFeatureDataRadioException").ToString(), ex);
                response = RPM2_Utilities.Translator.Translate.Translate("WriteFeatureDataFailed").ToString();
            }
            finally
            {
                TaskClearence(client.Name, success, response);
                // The event entry records Completed or Failed in its status field, but its entry
                // type is Information in both cases.
                if (conn != null)
                {
                    //Event Logging Write Feature Data
                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(response, conn.RadioSerialNumber
                                                               , ((DescriptionAttribute)conn.RadioName.GetType().GetField(conn.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description
                                                               , conn.RadioType.ToString(), RPM2_Utilities.Translator.Translate.Translate("FeatureData").ToString(), string.Empty
                                                               , string.Empty, string.Empty, success ? strCompleted : strFailed, EventLogEntryType.Information);
                }
            }
        }
        /// <summary>
        /// Read feature data
        /// </summary>
        /// <param name="client">Client</param>
        public void ReadFeatureData(RadioClient client)
        {
            // Radio acquired and send extract File command
            bool success = false;
            // The response holds the outcome message for TaskClearence and the event log, whatever
            // branch ends the read.
            string response = string.Empty;
            Connection conn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                // A missing connection is treated like a failed session start and reports the
                // session-start failure message.
                if (conn != null && StartSession(client, ref response))
                {
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref response))
                    {
                        // The download folder is the accessible path plus a separator plus the
                        // serial number, and is created if missing.
                        string path = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + "\\" + conn.RadioSerialNumber;
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        string Command = "Install feature extract";

                        // Cleared so that the count check below only sees entries gathered after
                        // the extract command.
                        getfileListBox.Clear();

                        // The extract command is given 30000 to complete; when it fails, any error
                        // text already stored on the progress is preferred.
                        if (SendAscii(client, Command, true, ActionType.ReadFeatureData, 30000, ref response))
                        {
                            if (cmdstatus.ContainsKey(client.Name))
                            {
                                cmdstatus[client.Name] = ProgressStatusEnum.InProgress;
                            }

                            if (client.GetFileList() && CommandWait(client.Name, 50000, false) && getfileListBox.Count > 0)
                            {
                                foreach (RadioClient.GetFileListItem flItem in getfileListBox)
                                {
                                    // Only the entry matching the extracted feature file name,
                                    // ignoring case, is downloaded; each other entry sets the
                                    // not-found message.
                                    if (flItem.fileName.ToLower() == RPM2_Utilities.CommonFunctionalities.ExtractFeatureFileName.ToLower())
                                    {
                                        if (cmdstatus.ContainsKey(client.Name))
                                        {
                                            cmdstatus[client.Name] = ProgressStatusEnum.InProgress;
                                        }

                                        client.GetFile(flItem.fileName, path + "\\");

                                        if (CommandWait(client.Name, 10000, false))
                                        {
                                            // The saved copy is named after the serial number,
                                            // with "_" and the friendly name added when one is
                                            // set, under the configured feature data folder with a
                                            // .fss extension.
                                            string filename = ConnectionManager.GetConnectionManager().FeatureDataPath + "\\" + conn.RadioSerialNumber + (conn.FriendlyName.Length > 0 ? "_" + conn.FriendlyName : string.Empty) + ".fss";
                                            // Any earlier copy is deleted first, because File.Copy
                                            // without overwrite throws if the target exists.
                                            if (File.Exists(filename))
                                            {
                                                RPM2_Utilities.CommonFunctionalities.DeleteFile(filename);
                                            }
                                            // The source path is built without the separator used
                                            // for the download folder above, and success is
                                            // reported only when a file exists at this path.
                                            string fileSource = RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + conn.RadioSerialNumber + "\\" + RPM2_Utilities.CommonFunctionalities.ExtractFeatureFileName;
                                            if (File.Exists(fileSource))
                                            {
                                                File.Copy(fileSource, filename);
                                                response = RPM2_Utilities.Translator.Translate.Translate("ReadFeatureSuccess").ToString();
                                                success = true;
                                            }
                                            else
                                            {
                                                response = RPM2_Utilities.Translator.Translate.Translate("FeatureFileNotExist").ToString();
                                            }
                                        }

                                    }
                                    else
                                    {
                                        response = RPM2_Utilities.Translator.Translate.Translate("FeatureFileNotExist").ToString();
                                    }
                                }
                            }
                            else
                            {
                                response = RPM2_Utilities.Translator.Translate.Translate("FeatureFileNotExist").ToString();
                            }
                        }
                        else
                        {
                            response = conn != null && conn.Currentprogress != null && conn.Currentprogress.ErrorString != null ? conn.Currentprogress.ErrorString : RPM2_Utilities.Translator.Translate.Translate("ReadFeatureFileFail").ToString();
                        }
                        // Release runs whenever acquisition succeeded, whatever the extract
                        // result.
                        Release(client);
                    }
                    else
                    {
                        response = RPM2_Utilities.Translator.Translate.Translate("AcquiringRadioFail").ToString();
                    }
                    StopSession(client);
                }
                else
                {
                    response = RPM2_Utilities.Translator.Translate.Translate("StartSessionFail").ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the response with the read-failed message before the
                // finally block reports it.
                ConnectionManager.DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("ExtractFeatureData").ToString(), ex);
                response = RPM2_Utilities.Translator.Translate.Translate("ReadFeatureFileFail").ToString();
            }
            finally
            {
                // Runs in every case, including a null connection, with the collected response as
                // its message.
                TaskClearence(client.Name, success, response);

                if (conn != null)
                {
                    //Event Logging Read Feature Data
                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(response, conn.RadioSerialNumber
                                                               , ((DescriptionAttribute)conn.RadioName.GetType().GetField(conn.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description
                                                               , conn.RadioType.ToString(), RPM2_Utilities.Translator.Translate.Translate("FeatureData").ToString(), string.Empty
                                                               , string.Empty, string.Empty, success ? strCompleted : strFailed, EventLogEntryType.Information);
                }

                // Delete extracted feature data file
                DirectoryInfo di = new DirectoryInfo(RPM2_Utilities.CommonFunctionalities.GetAccessiblePath() + client.Name);
                // Stray .fss files in a folder named after the client are deleted, each failure
                // being shown but not stopping the rest, and the folder is removed once empty.
                if (di.Exists)
                {
                    foreach (FileInfo fileInfo in di.GetFiles("*.fss"))
                    {
                        try
                        {
                            RPM2_Utilities.CommonFunctionalities.DeleteFile(fileInfo.FullName);
                        }
                        catch (Exception ex)
                        {
                            ConnectionManager.DisplayExceptionMessage(RPM2_Utilities.Translator.Translate.Translate("ExtractFeatureData").ToString(), ex);
                        }
                    }

                    if (di.GetFiles().Length == 0)
                    {
                        RPM2_Utilities.CommonFunctionalities.DeleteFolder(di.FullName);
                    }
                }
            }
        }
        /// <summary>
        /// Wi-Fi Radios Read, Write or Install splash status
        /// </summary>
        /// <param name="args">Progress</param>
        /// <param name="progress">Report progress</param>
        /// <param name="procState">Progress Status enum</param>
        /// <param name="taskDescription">Description</param>
        /// <param name="radioESN">Radio Serial No.</param>
        /// <param name="clearCollection">Clear Collection</param>
        /// <param name="isProccessComplete">Is complete proccess</param>
        private void WIFIStatusEndUpdate(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
                                     ProgressStatusEnum procState, string taskDescription, string radioESN,
                                     bool clearCollection = true, bool isProccessComplete = true)
        {
            // ConnectionManager.StatusEnd ends the task with the given status and message and,
            // when asked, clears the progress collection.
            ConnectionManager.StatusEnd(args, progress, procState, taskDescription, radioESN, clearCollection);
            // The radio is removed from the in-use list only when a serial number is known.
            if (!String.IsNullOrEmpty(radioESN))
            {
                rdService.ClearRadiosInUseList(radioESN);
            }

            // Only a completed process marks the radio's Wi-Fi operation as no longer running.
            if (isProccessComplete)
            {
                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, radioESN, RadioConnType.WIFI);
            }
        }
    }
}
