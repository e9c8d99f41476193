/*
 * Turns callbacks from network radio clients into per-radio command results, and runs the session,
 * command and discovery steps that wait on those results. StartSession and SendAscii set a radio's
 * entry in cmdstatus to InProgress, send a request through the RadioClient, and then either read
 * the entry at once or wait on it through CommandWait. ActivateFile, SendFileHandler and
 * GetFileListHandler move that entry to Successful or Failed and report the same status through
 * toprogress. StartSession is where the cmdstatus entry is created, so it has to run before the
 * other methods can record results for that radio name. StartRadioDiscovery and StopRadioDiscovery
 * drive the static rdService and prune the static discoveredRadiosList. lostRadioClient tears a
 * radio down by deleting its cache folder on the last reference, failing its task and removing it
 * from ConnectionManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics;
using System.Net.NetworkInformation;
using libNetRadioDiscovery;
using Jalvelin.RPM.EventLog;
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
        #region Members
        public event RadioExtractDelegate RadioExtracted;
        public event RadioExtractUPDelegate RadioUPExtracted;
        #endregion

        #region Methods
      
        #region AsciiHandler Response Methods
        /// <summary>
        /// Invoked when a response for ACTIVATE_FILE_1 is received.
        /// </summary>
        /// <param name="radioID"></param>
        /// <param name="responsePayload"></param>
        /// <param name="status"></param>
        private void ActivateFile(string radioID, byte[] responsePayload, string status)
        {
            // All the work is inside one try, so any exception is logged and not rethrown, and the
            // caller never sees a failure from this handler. This includes the
            // ArgumentNullException that Encoding.GetString throws for a null payload.
            try
            {
                // The whole payload is decoded as UTF-8 text so it can be matched against the
                // expected status string.
                String s = System.Text.Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                // Only a response whose text contains status counts as an activation. Any other
                // response leaves cmdstatus as it was and raises no progress callback.
                if (s.Contains(status))
                {
                    String logmsg = radioID + ": AsciiHandler(): ActionType.ActivateFile :" + status;
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
                    // The entry is only updated here, never created. A radio with no cmdstatus
                    // entry is still logged and still gets its status message updated below.
                    if (cmdstatus.ContainsKey(radioID))
                    {
                        cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
                        if (toprogress != null)
                        {
                            toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
                        }
                    }

                    #region Need to check this for Ver2 brand file changes
                    WIFIConnection conn = null;
                    // The connection is fetched only when the WiFi list contains the radio, so the
                    // indexer is never asked for an absent name. Otherwise conn stays null and
                    // UpdateStatusMessage is skipped.
                    if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioID))
                    {
                        conn = (WIFIConnection)ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI];
                    }
                    if (conn != null)
                    {
                        UpdateStatusMessage(conn, radioID, s, logmsg);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                String SEMessage = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : ActivateFile\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
            }

        }

        /// <summary>
        /// Automatically invoked whenever there is an update from the Radio Client to the FileCollection take place.
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="responseType"></param>
        public void SendFileHandler(string radioID, RadioClient.eSENDFILESTATUS responseType, float percent, byte[] responsePayload)
        {
            // Each tracked case acts only when the radio is in discoveredRadiosList and otherwise
            // just logs an error. STARTED and PERCENT mark InProgress, COMPLETED marks Successful
            // and calls toprogress, STOPPED only logs, and ERROR or any other value marks Failed.
            switch (responseType)
            {
                case RadioClient.eSENDFILESTATUS.SENDFILE_STARTED:
                    if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                    {
                        //Incase of a brand2 file, we need this as the file upload is done by the brand engine..
                        if (cmdstatus.ContainsKey(radioID))
                        {
                            // Marking InProgress here lets a status entry that was already settled
                            // go back to pending while a file upload runs.
                            cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.InProgress;
                        }
                        SetResultsTextAppend("Send File Started");
                        String logmsg = radioID + ": SendFileHandler(): SENDFILE_STARTED";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
                    }
                    else
                    {
                        String logmsg = "Radio not found in discoveredRadiosList inSendFileHandler()";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);

                    }
                    break;
                case RadioClient.eSENDFILESTATUS.SENDFILE_PERCENT:
                    if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                    {
                        //Incase of a brand2 file, we need this as the file upload is done by the brand engine..
                        if (cmdstatus.ContainsKey(radioID))
                        {
                            cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.InProgress;
                        }
                        // Only the log call is guarded, so a logging failure cannot stop the
                        // percentage text from being written below.
                        try
                        {
                            String logmsg = radioID + ": SendFileHandler(): SENDFILE_PERCENT";
                            RPM2_Utilities.Logger.Info(RPM2_Utilities.Logger.ScreenType.File, "SendFileHandler", logmsg);
                        }
                        catch (Exception ex)
                        {
                            String SEMessage = "Error in WiFiRadioProgrammingEngine.SendFileHandler() : SENDFILE_PERCENT\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                            RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                        }
                        // The float is formatted with ToString in the current culture. For
                        // example, 42.5 becomes "\nSend File : 42.5%", with a comma as the
                        // separator in cultures that use one.
                        SetResultsTextAppend("\nSend File : " + percent.ToString() + "%");
                    }
                    else
                    {
                        String logmsg = "Radio not found in discoveredRadiosList inSendFileHandler()";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);
                    }

                    break;
                case RadioClient.eSENDFILESTATUS.SENDFILE_COMPLETED:
                    if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                    {
                        //Incase of a brand2 file, we need this as the file upload is done by the brand engine..
                        if (cmdstatus.ContainsKey(radioID))
                        {
                            // The progress callback fires only when a cmdstatus entry exists,
                            // which is the same rule used for every status change in this handler.
                            cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
                            if (toprogress != null)
                            {
                                toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
                            }
                        }
                        SetResultsTextAppend("Send File Completed");
                        String logmsg = radioID + ": SendFileHandler(): SENDFILE_COMPLETED";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
                    }
                    else
                    {
                        String logmsg = "Radio not found in discoveredRadiosList inSendFileHandler()";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);

                    }
                    break;
                case RadioClient.eSENDFILESTATUS.SENDFILE_STOPPED:
                    // STOPPED changes neither cmdstatus nor toprogress, so the radio's status
                    // entry keeps whatever value it held before.
                    string sendfilestopped = radioID + ": SendFileHandler(): SENDFILE_STOPPED";
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", sendfilestopped);
                    break;
                case RadioClient.eSENDFILESTATUS.SENDFILE_ERROR:
                // ERROR shares its body with default, so any eSENDFILESTATUS value not listed
                // above is handled as a failed send.
                default:
                    if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                    {
                        //Incase of a brand2 file, we need this as the file upload is done by the brand engine..
                        if (cmdstatus.ContainsKey(radioID))
                        {
                            cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
                            if (toprogress != null)
                            {
                                toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
                            }
                        }
                        // The radio's error payload is shown as hexadecimal through
                        // ByteArrayToString. For example, the bytes 0x01 0xA0 appear as "Send File
                        // FAILURE: 01A0".
                        SetResultsTextAppend("Send File FAILURE: " + ByteArrayToString(responsePayload));
                    }
                    else
                    {
                        String logmsg = "Radio not found in discoveredRadiosList inSendFileHandler()";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);
                    }
                    // The task entry is removed even when the radio is not in
                    // discoveredRadiosList, so every failed send clears
                    // ConnectionManager.Taskcollection for that name.
                    if (ConnectionManager.Taskcollection.ContainsKey(radioID))
                    {
                        ConnectionManager.Taskcollection.Remove(radioID);
                    }
                    string senderrmsg = radioID + ": SendFileHandler(): SENDFILE_ERROR";
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", senderrmsg);
                    break;
            }
        }

        /// <summary>
        /// Automatically invoked whenever there is an update from the Radio Client to the FileCollection take place.
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="responseType"></param>
        public void GetFileListHandler(string radioID, ushort responseType, RadioClient.GetFileListItem[] files)
        {
            // A responseType of 0 is the only value that takes the success path. Any non-zero code
            // marks the command Failed without looking at files.
            if (responseType == 0)
            {
                // A null array is treated as "no files" and fails the command. An empty non-null
                // array takes the success path, appends nothing and reports Successful.
                if (files != null)
                {
                    Console.WriteLine("List of files retrieved");
                    RadioClient.GetFileListItem fileItem = null;
                    // Items are added to getfileListBox in the order received. This method only
                    // adds to that list and never clears it.
                    foreach (RadioClient.GetFileListItem s in files)
                    {
                        fileItem = s;
                        AppendGetFileItem(fileItem);
                    }
                    if (cmdstatus.ContainsKey(radioID))
                    {
                        cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
                        if (toprogress != null)
                        {
                            toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
                        }
                    }
                    String logmsg = radioID + ": GetFileListHandler: Successful file retrieval";
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
                }
                else
                {
                    SetResultsTextAppend("No files available");
                    if (cmdstatus.ContainsKey(radioID))
                    {
                        cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
                        if (toprogress != null)
                        {
                            toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
                        }
                    }
                    String logmsg = radioID + ": GetFileListHandler: No files available";
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);
                }
            }
            else
            {
                Console.WriteLine("Error retriving file list");
                if (cmdstatus.ContainsKey(radioID))
                {
                    cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
                    if (toprogress != null)
                    {
                        toprogress.Invoke(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
                    }
                }
                String logmsg = radioID + ": GetFileListHandler: UNKNOWN_ERROR";
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);
            }
        }

        /// <summary>
        /// Append each file received to the list of files on the radio.
        /// </summary>
        private void AppendGetFileItem(RadioClient.GetFileListItem fileItem)
        {
            getfileListBox.Add(fileItem);
        }
        #endregion

        #region Discovery Status Methods
        /// <summary>
        /// Invoked when a new Radio is discovered.
        /// Takes the radio-service instance and adds it to the radio list.
        /// </summary>
        /// <param name="radio"></param>
        public void addRadioClient(RadioClient radio)
        {
            if (WiFiRadioOperation.discoveredRadiosList.Count > 1)
            {
                for (int i = 500; i > 0; i--) ;
            }
            #region Event for Info Radio Binding
            // The radio is handed on through RadioFoundEvent, with null as the second argument,
            // and is not stored in any list here. With no subscriber, only the log line below
            // runs.
            if (RadioFoundEvent != null)
            {
                RadioFoundEvent(radio, null);
            }
            #endregion

            String logmsg = radio.Name + ": addRadioClient: New Radio found";
            Logger.Log(RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
        }

        //XD Version
        /// <summary>
        /// Converts Byte array to string
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        private static string ByteArrayToString(byte[] ba)
        {
            // BitConverter.ToString produces pairs joined by dashes, such as "0A-FF", and removing
            // the dashes gives "0AFF". An empty array gives an empty string, and a null array
            // makes BitConverter throw ArgumentNullException.
            return BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Invoked when a Radio is lost due to any reason.
        /// Performs few operations and then delegates the processing to ConnectionManager to take it ahead.
        /// - Deleted the local cached folder associated with this radio
        /// - Removes the radio client.
        /// </summary>
        /// <param name="radio"></param>
        public void lostRadioClient(string serviceName)
        {
            try
            {
                // The radio must be in both discoveredRadiosList and the WiFi connection list. If
                // it is in only one of them, nothing is removed and only an error is logged.
                if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(serviceName) && ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(serviceName))
                {
                    RadioClient radio = WiFiRadioOperation.discoveredRadiosList[serviceName];
                    if (radio != null)
                    {
                        #region Remove radio folder if there are no more references
                        // Refs counts how many holders still reference this radio, and each loss
                        // removes one. The cache folder is deleted only when the count reaches
                        // exactly 0. For example, Refs 2 drops to 1 and the folder stays, while
                        // Refs 1 drops to 0 and the folder is removed.
                        radio.Refs--;
                        if (radio.Refs == 0)
                        {
                            try
                            {
                                // The folder path is plain string concatenation of the accessible
                                // base path and the radio name. The base path must therefore
                                // already end with a separator for the folder to sit inside it.
                                DirectoryInfo radiodir = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + radio.Name);
                                if (radiodir.Exists)
                                {
                                    FileInfo[] Files = radiodir.GetFiles();
                                    // Each file is deleted inside its own try, so one locked or
                                    // failing file is logged and the rest are still attempted
                                    // before the folder itself is deleted.
                                    foreach (FileInfo file in Files)
                                    {
                                        try
                                        {
                                            CommonFunctionalities.DeleteFile(file.FullName);
                                        }
                                        catch (Exception ex)
                                        {
                                            String SEMessage = "Error in WiFiRadioProgrammingEngine.lostRadioClient()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace;
                                            RPM2_Utilities.Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                                        }
                                    }
                                    CommonFunctionalities.DeleteFolder(radiodir.FullName);
                                }
                            }
                            catch (Exception ex)
                            {
                                String SEMessage = "Error in WiFiRadioProgrammingEngine.lostRadioClient()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace;
                                RPM2_Utilities.Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                            }
                        }
                        #endregion
                        //Removing client from discovered radio list
                        WiFiRadioOperation.discoveredRadiosList.Remove(serviceName);
                        #region Set task progress status to FAIL
                        // The pending task is failed only when one exists under the radio's name
                        // and has a Progress object. Otherwise this step is skipped silently.
                        if (ConnectionManager.Taskcollection.ContainsKey(radio.Name) && ConnectionManager.Taskcollection[radio.Name].Progress != null)
                        {
                            ConnectionManager.Taskcollection[radio.Name].Progress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                        }
                        #endregion
                        // The radio has already been removed from discoveredRadiosList, whatever
                        // its Refs value. Here it is also dropped from ConnectionManager's WiFi
                        // list, and listeners get a Removed notification for that name.
                        ConnectionManager.GetConnectionManager().RemoveSpecificRadioFromRadioList(RadioConnType.WIFI, radio.Name);
                        if (ConnectionChanged != null)
                        {
                            ConnectionChanged.Invoke(RadioConnectionOperation.Removed, RadioConnType.WIFI, radio.Name, false);
                        }
                    }
                }
                else
                {
                    string Errmsg = "Radio not found in discoveredRadiosList inSendFileHandler()";
                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", Errmsg);
                }
            }
            catch (Exception ex)
            {
                String SEMessage = "Error in WiFiRadioProgrammingEngine.lostRadioClient()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                RPM2_Utilities.Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
            }
        }
        #endregion

        /// <summary>
        /// Updates the UI with the response from the Radio client
        /// </summary>
        /// <param name="text"></param>
        private void SetResultsTextAppend(string text)
        {
            // The text replaces the previous commandResults value, so only the most recent message
            // is held.
            commandResults = text;
        }


        //Start Network Radio discovery
        public static void StartRadioDiscovery()
        {
            // discoveryStarted is set only after the SSID check passes. With an empty SSID,
            // discovery does not start, and a later call tries again.
            if (!discoveryStarted && rdService != null)
            {
                if (ConnectionManager.GetConnectionManager().SSID.Length > 0 && rdService != null)
                {
                    discoveryStarted = true;
                    try
                    {
                        /***Reason for below if condition; Logic to start discovery with radios in Progress list is to ensure radio continium to show up in discovery ro radio will not come back if removed due to WiFI cable broken to device from RF card***/
                        if (ConnectionManager.GetConnectionManager().RadiosInProgress != null && ConnectionManager.GetConnectionManager().RadiosInProgress.Count > 0)
                        {
                            // Names to drop are gathered first and removed in a second loop, so
                            // the key collection is not changed while it is being enumerated.
                            List<string> removedRadios = new List<string>();
                            foreach (var item in WiFiRadioOperation.discoveredRadiosList.Keys)
                            {
                                if (!ConnectionManager.GetConnectionManager().RadiosInProgress.ContainsKey(item))
                                {
                                    removedRadios.Add(item);
                                }
                            }
                            if (removedRadios.Count > 0)
                            {
                                foreach (string item in removedRadios)
                                {
                                    WiFiRadioOperation.discoveredRadiosList.Remove(item);
                                }
                            }
                            // Only radios that are in progress survive in discoveredRadiosList.
                            // Their names are passed to StartDiscovery so they remain part of
                            // discovery.
                            rdService.StartDiscovery(ConnectionManager.GetConnectionManager().SSID, ConnectionManager.GetConnectionManager().RadiosInProgress.Keys.ToList());
                        }
                        else
                        {
                            // With no radios in progress, every discovered radio is forgotten and
                            // discovery starts with a null list.
                            WiFiRadioOperation.discoveredRadiosList.Clear();
                            rdService.StartDiscovery(ConnectionManager.GetConnectionManager().SSID, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        String SEMessage = "Error in WiFiRadioProgrammingEngine.StartRadioDiscovery()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace + "Exception occured in Wi-Fi radio dicovery";
                        RPM2_Utilities.Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                    }
                }
            }         
        }

        //Stop Discovery
        public static void StopRadioDiscovery()
        {
            // The flag guard makes repeated stop calls do nothing until discovery has been started
            // again.
            if (discoveryStarted && rdService != null)
            {
                try
                {
                    // The flag is cleared before StopDiscovery runs. Even if that call throws and
                    // the exception is only logged, a later StartRadioDiscovery will try to start
                    // again.
                    discoveryStarted = false;
                    rdService.StopDiscovery();
                }
                catch (Exception ex)
                {
                    String SEMessage = "Error in WiFiRadioProgrammingEngine.StopRadioDiscovery()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                    RPM2_Utilities.Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                }
            }
        }        

        /// <summary>
        /// raise connection changed event
        /// </summary>
        public void RaiseConnectionChangedEvent()
        {
            if (ConnectionChanged != null)
            {
                // A Refreshed notification for WiFi carries an empty radio name and the same false
                // flag used for removals.
                ConnectionChanged.Invoke(RadioConnectionOperation.Refreshed, RadioConnType.WIFI, string.Empty, false);
            }
        }

        #region Common Delegate Method Implementation
        /// <summary>
        /// Starts a radio client session and handles BIA logging and some tasks required for both info pane radios and ping radios.
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool StartSession(RadioClient radio, ref string error)
        {
            try
            {
                // This creates the cmdstatus entry that ActivateFile, the file handlers and
                // SendAscii expect, or resets an existing one to InProgress.
                if (!cmdstatus.ContainsKey(radio.Name))
                {
                    cmdstatus.Add(radio.Name, RadioTaskProgress.ProgressStatusEnum.InProgress);
                }
                else
                {
                    cmdstatus[radio.Name] = RadioTaskProgress.ProgressStatusEnum.InProgress;
                }
                try
                {
                    String logmsg = radio.Name + ": StartSession: RadioClient::StartRadioClientSession called ";
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", logmsg);
                    // An exception from StartRadioClientSession is only logged. The method then
                    // goes on to check cmdstatus as if the call had returned.
                    radio.StartRadioClientSession();
                }
                catch (Exception ex)
                {
                    String SEMessage = "Error in WiFiRadioProgrammingEngine.StartSession()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                }
                // If a handler already settled the status during StartRadioClientSession, the
                // entry is no longer InProgress and the wait is skipped.
                if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.InProgress)
                {
                    // A true result from CommandWait leads to reading the final status. A false
                    // result is treated as a time-out, and the log message below counts it as 10
                    // seconds.
                    if (CommandWait(radio.Name, 10000, false))
                    {
                        if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.Successful)
                        {
                            error = "Request to start network radio connection successful";
                            // Only a successful start calls UpdateWIFIRadioStatus with false. The
                            // failure branches return without touching the radio status, while the
                            // exception path calls it with true.
                            UpdateWIFIRadioStatus(radio.Name, false);
                            return true;
                        }
                        else
                        {
                            error = "Request to start network radio connection failed (1)";
                            return false;
                        }
                    }
                    else
                    {
                        String retrymsg = radio.Name + ": StartSession(): retry after 10 sec ";
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", retrymsg);
                        // maxtry is a shared counter that allows one reconnect. With maxtry at 1,
                        // a first time-out drops it to 0, stops the session and calls StartSession
                        // again. A second time-out then finds 0, resets it to 1 for later calls
                        // and returns failure (2).
                        if (maxtry > 0)
                        {
                            maxtry--;
                            // disconnect
                            StopSession(radio);
                            //Reconnect
                            return StartSession(radio, ref error);
                        }
                        else
                        {
                            maxtry = 1;
                        }
                        error = "Request to start network radio connection failed (2)";
                        String logmsg = radio.Name + ": StartSession(): " + error;
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", logmsg);
                        return false;
                    }

                }
                else
                {
                    if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.Successful)
                    {
                        error = "Request to start network radio connection successful";
                        UpdateWIFIRadioStatus(radio.Name, false);
                        return true;
                    }
                    else
                    {
                        error = "Request to start network radio connection failed (3)";
                        // The failure sound plays only on this branch, when the status was settled
                        // to something other than Successful without waiting, and only if
                        // readSuccessSound is set.
                        if (readSuccessSound)
                        {
                            RPM2_Utilities.CommonFunctionalities.StatusFailSound();
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an unexpected exception the radio status is updated with true and the method
                // falls through to return false. Note that error is left as it was.
                UpdateWIFIRadioStatus(radio.Name, true);

                String SEMessage = "Error in WiFiRadioProgrammingEngine.StartSession()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace;
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
            }
        return false;
        }

        /// <summary>
        /// Check the ping stats of the radio.
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private bool CheckRadioPingStatus(RadioClient radio, ref string error, bool forced = true)
        {
            Ping ping = new Ping();
            // The ping waits at most 1000 milliseconds. Any status other than Success, such as
            // TimedOut, is treated as the radio being gone.
            PingReply reply = ping.Send(radio.ipaddr, 1000);

            if (reply.Status != IPStatus.Success)
            {
                // forced defaults to true, which passes the radio's Name field by reference to
                // LostRadioHandler. Passing false lets a caller probe reachability without
                // triggering removal.
                if (forced)
                    LostRadioHandler(ref radio.Name);
                error = "Radio has been removed";
                // The Ping object is disposed on both the failure and success returns.
                ping.Dispose();
                return false;
            }
            else
            {
                ping.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Sends the ASCII command to the radio
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns>true in case of success or false in case of failure.</returns>
        private bool SendAscii(RadioClient radio, string cmd, bool stopsession, ActionType action, int waitsec, ref string error)
        {
            // For ReadBasicRadio the radio's mission plan list is replaced with an empty one and
            // its active plan is set to "DEFAULT" before the command goes out. This happens only
            // when the radio is in the WiFi list.
            if (action == ActionType.ReadBasicRadio && ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radio.Name))
            {
                ConnectionManager.GetConnectionManager()[radio.Name, RadioConnType.WIFI].MissionPlanList = new List<string>();
                ConnectionManager.GetConnectionManager()[radio.Name, RadioConnType.WIFI].ActiveMissionPlan = "DEFAULT";
            }
            try
            {
                // An empty command sends nothing and leaves error untouched, so the method just
                // reaches the final return false.
                if (cmd.Length > 0)
                {
                    // The action is recorded per radio name and overwrites any earlier action for
                    // that radio.
                    if (!currentAction.ContainsKey(radio.Name))
                    {
                        currentAction.Add(radio.Name, action);
                    }
                    else
                    {
                        currentAction[radio.Name] = action;
                    }
                    String sendString = cmd;
                    // The entry is only updated if it exists. The direct index below throws
                    // KeyNotFoundException when StartSession has not created it, and the inner
                    // catch then reports the command as failed.
                    if (cmdstatus.ContainsKey(radio.Name))
                    {
                        cmdstatus[radio.Name] = RadioTaskProgress.ProgressStatusEnum.InProgress;
                    }
                    try
                    {
                        string fwdcmdrespmsg = "SendAscii(): Command sent to RadioClient: " + sendString.ToString();
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", fwdcmdrespmsg);
                        radio.SendAsciiCommand(ref sendString);
                        // A reply that arrived during SendAsciiCommand has already changed the
                        // status, so the wait is skipped and the else branch reads the result
                        // directly.
                        if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.InProgress)
                        {
                            RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", "SendAscii(): Waiting for response from the RadioClient..");
                            // waitsec is passed through to CommandWait unchanged. As in
                            // StartSession, a false result is counted as failure without rereading
                            // cmdstatus.
                            if (CommandWait(radio.Name, waitsec, false))
                            {
                                if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.Successful)
                                {
                                    error = cmd.ToString() + " command successful";
                                    string msgres = radio.Name + ": SendAscii(): " + error;
                                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", msgres);
                                    return true;
                                }
                                else
                                {
                                    error = cmd.ToString() + " command failed";
                                    string msgresfail = radio.Name + ": SendAscii(): " + error;
                                    RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", msgresfail);
                                    return false;
                                }
                            }
                            else
                            {
                                error = cmd.ToString() + " command failed";
                                string msg = radio.Name + ": SendAscii(): " + error;
                                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", msg);
                                return false;
                            }
                        }
                        else
                        {
                            if (cmdstatus[radio.Name] == RadioTaskProgress.ProgressStatusEnum.Successful)
                            {
                                error = cmd.ToString() + " command successful";
                                string msgress = radio.Name + ": SendAscii(): " + error;
                                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.ConsoleInfo, "WiFiRadioProgrammingEngine", msgress);
                                return true;
                            }
                            else
                            {
                                error = cmd.ToString() + " command failed";
                                string msgress = radio.Name + ": SendAscii(): " + error;
                                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", msgress);
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Send or wait failures are reported through
                        // ConnectionManager.FailedStatusUpdate as well as the log, and the method
                        // returns false at once.
                        error = cmd.ToString() + " command failed";
                        String SEMessage = "Error in WiFiRadioProgrammingEngine.SendAscii()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace + error;
                        RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                        ConnectionManager.FailedStatusUpdate(error);
                        //unable to send ASCII command. something happened in the radio end.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers failures before the inner try, for example while
                // updating currentAction. It reports the same way and then falls through to return
                // false.
                error = cmd.ToString() + " command failed";
                String SEMessage = "Error in WiFiRadioProgrammingEngine.SendAscii()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + Environment.StackTrace + error;
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "WiFiRadioProgrammingEngine", SEMessage);
                ConnectionManager.FailedStatusUpdate(error);
                //unable to send ASCII command. something happened in the radio end.
            }
            return false;
        }
        #endregion
        #endregion
    }
}
