/*
 * Sends user profile files to a radio reached over WiFi and keeps that radio's connection entry
 * and progress display up to date. The radio must be in the WiFi connection list. A session is
 * started and the radio acquired, then a discover command runs before anything is written.
 * GetUPFilesToWrite sorts the profiles, asking the user through dialogs when needed. Each chosen
 * file is gzip-compressed, prefixed with its SHA-1 hash, sent and installed, and re-activated when
 * it is the active profile. The radio is then released, the session stopped, and TaskClearence
 * always reports the outcome; the static counters and the shared Connection objects carry state
 * between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CodeLoaderDll;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using Jalvelin.RPM.EventLog;
using libNetRadioDiscovery;
using ManagedRadioConn;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
       
        #region Private Members

        public static bool discoveryStarted = false;

        /// <summary>
        /// Status words passed to EventLogForRadioOperations as the completion and activation
        /// result columns of a profile write event.
        /// </summary>
        public static string strCompleted = "Completed";
        public static string strFailed = "Failed";
        public static string strSuccess = "Success";
        /// <summary>
        /// Shared across all engine instances; SendUPFile decrements it once for every profile
        /// whose transfer or install command fails.
        /// </summary>
        public static int writeRadioCount = 0;

        #endregion

        #region Delegate Functions
        private delegate void AppendGetFileItemCallback(RadioClient.GetFileListItem fileItem);
        private delegate void SetResultsTextCallback(string text);
        private delegate void ToProgressHandler(RadioTaskProgress.ProgressStatusEnum stat, string serial);

        #endregion

        #region Send UP File Methods

        /// <summary>
        /// Writes each selected profile to the radio named by client, one at a time. The upPath
        /// argument is overwritten from each item's FullPath before use, so the caller's value is
        /// ignored. The method contains no await, so it runs synchronously on the calling thread,
        /// including its sleeps and blocking dialog calls.
        /// </summary>
        public async Task SendUPFile(List<MissionPlanProgramInfo> missionPlans, RadioClient client, string upPath)
        {
            bool writeSucceeded = false;
            string error = string.Empty;
            string DiscoverUPs = "install mission_fill profile list";
            string logMessage = string.Empty;
            // Looked up once and reused for the progress list, the active-profile checks and the
            // event log entries.
            Connection selectedConnection = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(client.Name))
                {
                    // A failed StartSession falls to the branches below, which tell a busy radio
                    // apart from one with no session available.
                    if (StartSession(client,ref error))
                    {
                        // AcquireRadio is called only when acquirestatus reports false for this
                        // radio, so an already acquired radio is not acquired twice.
                        if (acquirestatus(client.Name) || AcquireRadio(client, ref error))
                        {
                            // WriteDiscover clears the connection's cached UserProfileList before
                            // sending the discover command, and GetUPFilesToWrite reads that list
                            // next. A failed discover aborts the whole write with
                            // FailRadioWriteUP.
                            if (WriteDiscover(client, DiscoverUPs, "before"))
                            {
                                List<string> upFilesToWrite, listNotWriteToRadio;
                                // This may show dialogs and can set error even when some files are
                                // still written.
                                GetUPFilesToWrite(missionPlans, ref error, ref logMessage, selectedConnection, out upFilesToWrite, out listNotWriteToRadio);
                                // When the radio's active profile is among the files being
                                // written, its progress entry gets the write-and-activate
                                // subtitle. The name match ignores case.
                                if (selectedConnection.ActiveUserProfile != null && upFilesToWrite != null && upFilesToWrite.Any(file => file.ToUpper() == selectedConnection.ActiveUserProfile.ToUpper()))
                                {
                                    ChangeStatusTitle(selectedConnection);
                                }
                                // Profiles the user refused, or that exceed the profile limit,
                                // have their Unprocessed progress entries marked Skipped so the
                                // display does not wait on them.
                                if (listNotWriteToRadio != null && listNotWriteToRadio.Any())
                                {
                                    ChangeStatusForFilesNotWrittenToRadio(listNotWriteToRadio, selectedConnection);
                                }
                                foreach (MissionPlanProgramInfo item in missionPlans)
                                {
                                    // Items are processed in the order of missionPlans, not the
                                    // order GetUPFilesToWrite added the names. The name match here
                                    // is exact and case-sensitive.
                                    if (upFilesToWrite.Contains(item.Name))
                                    {
                                        string upFileName = item.Name;
                                        upPath = Path.GetDirectoryName(item.FullPath);
                                        string compressedFileName = null;
                                        try
                                        {
                                            // Example: FullPath C:\Plans\P1.xml with Name P1 gives
                                            // C:\Plans\P1.xmz, built from the item's directory and
                                            // its Name rather than its file name.
                                            compressedFileName = upPath + "\\" + upFileName + ".xmz";
                                            System.IO.File.WriteAllBytes(compressedFileName, new RPM2_Utilities.GZipUtility().CompressBytesToGzip(System.IO.File.ReadAllBytes(item.FullPath)).ToArray());
                                        }
                                        catch (Exception ex)
                                        {

                                            // A null name makes the FileStream constructor below
                                            // throw, so the inner catch logs the item and it is
                                            // skipped without being sent.
                                            compressedFileName = null;
                                            logMessage = "Error in WiFiRadioProgrammingEngine.SendFile()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace + "\n" + Translate.Translate("PersonalityZipFailed").ToString();
                                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logMessage);
                                        }
                                        string compressedShaFileName = null;
                                        byte[] compressedFileData = null;
                                        byte[] hash = null;
                                        try
                                        {
                                            using (FileStream compressedFileStream = new FileStream(compressedFileName, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                                            {
                                                compressedFileData = new byte[compressedFileStream.Length];
                                                compressedFileStream.Read(compressedFileData, 0, (int)compressedFileStream.Length);
                                            }
                                            // The hash covers the compressed bytes, not the
                                            // original file.
                                            SHA1CryptoServiceProvider sha1Object = new SHA1CryptoServiceProvider();
                                            hash = sha1Object.ComputeHash(compressedFileData);

                                            // Layout of the sent file: the 20-byte SHA-1 digest
                                            // followed by the compressed data. For example, a
                                            // 1000-byte .xmz becomes a 1020-byte .xmz.sha1.
                                            List<byte> fileWithSha = new List<byte>();
                                            fileWithSha.AddRange(hash);
                                            fileWithSha.AddRange(compressedFileData);

                                            compressedShaFileName = upPath + "\\" + upFileName + ".xmz.sha1";
                                            using (FileStream fs = new FileStream(compressedShaFileName, FileMode.Create, System.IO.FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                                            {
                                                var file = fileWithSha.ToArray();
                                                fs.Write(file, 0, file.Length);
                                            }
                                            if (!string.IsNullOrEmpty(item.FullPath))
                                            {
                                                // Decided before sending and read again from the
                                                // connection manager: true only when this profile
                                                // has the same name as the radio's active profile,
                                                // ignoring case.
                                                bool isUPToActive = false;
                                                if (ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].ActiveUserProfile != null && ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].ActiveUserProfile.ToUpper() == upFileName.ToUpper())
                                                {
                                                    isUPToActive = true;
                                                }
                                                // Transfers the .xmz.sha1 file. The install command
                                                // below names the same file, for example "install
                                                // P1.xmz.sha1", so the two names must stay in step.
                                                if (SendFileCmd(compressedShaFileName, client, 50000, ref error))
                                                {
                                                    string command = "install " + upFileName + ".xmz.sha1";
                                                    if (SendAscii(client, command, true, ActionType.PROGRAMING, 30000, ref error))
                                                    {
                                                        error = Translate.Translate("SuccUPRadioProg").ToString();
                                                        logMessage = client.Name + ": " + "SendFile()" + " - " + ": " + error;
                                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", logMessage);
                                                        // Writing the active profile succeeds only once it
                                                        // is activated again. A failed activation leaves
                                                        // writeSucceeded unchanged and skips the second
                                                        // success log.
                                                        if (isUPToActive)
                                                        {
                                                            if (SendAscii(client, new StringBuilder().Append("mission_fill profile activate ").Append(upFileName).ToString(), true, ActionType.PROGRAMING_ACTIVATE, 20000, ref error))
                                                            {
                                                                writeSucceeded = true;
                                                                error = Translate.Translate("SuccUPProgramAndActivate").ToString();
                                                                logMessage = client.Name + ": " + "SendFile()" + " - " + ": " + error;
                                                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", logMessage);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // writeSucceeded is not reset between items, so once
                                                            // any profile succeeds the whole call reports
                                                            // success to TaskClearence.
                                                            writeSucceeded = true;
                                                        }
                                                        if (selectedConnection != null)
                                                        {
                                                            // The radio's display name is the
                                                            // DescriptionAttribute text of its RadioName enum
                                                            // member. Indexing [0] requires every member to
                                                            // carry that attribute, or the catch below logs the
                                                            // item as failed.
                                                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(error, selectedConnection.RadioSerialNumber,
                                                                ((DescriptionAttribute)selectedConnection.RadioName.GetType().GetField(selectedConnection.RadioName.ToString())
                                                                    .GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description,
                                                                selectedConnection.RadioType.ToString(), "WriteUP", upFileName, isUPToActive ? strSuccess : string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                                        }
                                                        // Runs discover again after each successful install.
                                                        // Its result is ignored, and it clears
                                                        // UserProfileList again before sending.
                                                        WriteDiscover(client, DiscoverUPs, "after");
                                                    }
                                                    else
                                                    {
                                                        // The install command failed after the file transfer
                                                        // succeeded.
                                                        writeRadioCount--;
                                                        error = Translate.Translate("FailRadioWriteUP").ToString();
                                                        if (selectedConnection != null)
                                                        {
                                                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(error, selectedConnection.RadioSerialNumber,
                                                                ((DescriptionAttribute)selectedConnection.RadioName.GetType().GetField(selectedConnection.RadioName.ToString())
                                                                    .GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description,
                                                                selectedConnection.RadioType.ToString(), "WriteUP", upFileName, isUPToActive ? strSuccess : string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The file transfer itself failed, so no install was
                                                    // attempted.
                                                    writeRadioCount--;
                                                    error = Translate.Translate("FailRadioWriteUP").ToString();
                                                    if (selectedConnection != null)
                                                    {
                                                        ConnectionManager.GetConnectionManager().EventLogForRadioOperations(error, selectedConnection.RadioSerialNumber,
                                                            ((DescriptionAttribute)selectedConnection.RadioName.GetType().GetField(selectedConnection.RadioName.ToString())
                                                                .GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description,
                                                            selectedConnection.RadioType.ToString(), "WriteUP", upFileName, isUPToActive ? strSuccess : string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                                    }
                                                }
                                            }
                                            // Removes the hashed temporary file after the attempt,
                                            // whether or not it succeeded.
                                            DeleteFile(compressedShaFileName);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Also removes the temporary file when hashing,
                                            // sending or logging throws, so a failure in one item
                                            // does not stop the loop.
                                            DeleteFile(compressedShaFileName);
                                            logMessage = "Error in WiFiRadioProgrammingEngine.SendUPFile()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace + "\n" + Translate.Translate("InstallOrActivateFailed").ToString();
                                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logMessage);
                                        }

                                        // Waits 1.5 seconds after each profile handled, blocking
                                        // the calling thread before the next item.
                                        Thread.Sleep(1500);
                                    }
                                }
                                // Raised once after all items, with the same connection, so
                                // listeners refresh the profile status a single time.
                                if (UpdateUserProfileStatus != null)
                                {
                                    UpdateUserProfileStatus(selectedConnection, null);
                                }
                            }
                            else
                            {
                                error = Translate.Translate("FailRadioWriteUP").ToString();
                                writeSucceeded = false;
                            }
                            // Release runs only on the path where the radio was acquired, and
                            // StopSession only where a session was started. Both run before the
                            // finally block.
                            Release(client);
                        }
                        else
                        {
                            error = Translate.Translate("FailRadioWriteUP").ToString();
                            writeSucceeded = false;
                        }
                        StopSession(client);
                    }
                    else if ((selectedConnection != null && selectedConnection.IsBusy))
                    {
                        error = Translate.Translate("SessionBusyMsg").ToString();
                        writeSucceeded = false;
                    }
                    else
                    {
                        error = Translate.Translate("NoWiFiSessionAvailable").ToString();
                        writeSucceeded = false;
                    }
                }
                else
                {
                    // The radio is not in the WiFi connection list, so nothing is attempted and
                    // the failure is logged.
                    writeSucceeded = false;
                    error = Translate.Translate("FailRadioWriteUP").ToString();
                    logMessage = client.Name + ": WiFiRadioProgrammingEngine.SendUPFile(): " + Translate.Translate("FailRadioWriteUP").ToString();
                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the steps above turns the whole call into a failure.
                // Release and StopSession are skipped in that case.
                error = Translate.Translate("FailRadioWriteUP").ToString();
                writeSucceeded = false;
                logMessage = "Error in WiFiRadioProgrammingEngine.SendUPFile()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logMessage);
            }
            finally
            {
                // Always reports the final result and error text for this radio, whichever path
                // was taken.
                TaskClearence(client.Name, writeSucceeded, error, 1, true);
                // error also carries the translated success text after an install, so this event
                // fires after successful writes as well as failures, whenever that text is not
                // empty.
                if (!string.IsNullOrEmpty(error))
                {
                    if (MissionPlanListChanged != null)
                    {
                        MissionPlanListChanged(client.Name, null);
                    }
                }
            }
        }

        /// <summary>
        /// For each refused file, marks the first progress entry that matches its name (ignoring
        /// case) and is still Unprocessed as Skipped. The break stops after one entry per file.
        /// Entries already in another state are passed over and the search goes on.
        /// </summary>
        private void ChangeStatusForFilesNotWrittenToRadio(List<string> listNotWriteToRadio, Connection selectedConnection)
        {
            if (selectedConnection != null && listNotWriteToRadio != null && listNotWriteToRadio.Any())
            {
                foreach (string file in listNotWriteToRadio)
                {
                    foreach (RadioTaskProgress.ProcessCollection element in selectedConnection.Currentprogress.ProcessCollections)
                    {
                        if (String.Compare(element.sprocess, file, true) == 0)
                        {
                            if (element.processstatus == RadioTaskProgress.ProgressStatusEnum.Unprocessed.ToString())
                            {
                                element.processstatus = RadioTaskProgress.ProgressStatusEnum.Skipped.ToString();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the write-and-activate subtitle to the first progress entry named like the active
        /// user profile or the active mission plan, ignoring case. Only that one entry is changed.
        /// </summary>
        private void ChangeStatusTitle(Connection selectedConnection)
        {
            if (selectedConnection != null)
            {
                foreach (var element in selectedConnection.Currentprogress.ProcessCollections)
                {
                    if ((selectedConnection.ActiveUserProfile != null && element.sprocess.ToUpper() == selectedConnection.ActiveUserProfile.ToUpper()) || (selectedConnection.ActiveMissionPlan != null && element.sprocess.ToUpper() == selectedConnection.ActiveMissionPlan.ToUpper()))
                    {
                        element.processtype = Translate.Translate("WriteAndActivateStatusSubTitle").ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the requested profiles into those to write and those not to write. It checks in
        /// order for the active profile, a profile already on the radio, a profile over the limit,
        /// and a new profile. Dialogs are shown on the UI thread through Dispatcher.Invoke, which
        /// blocks this thread until the user answers.
        /// </summary>
        private static void GetUPFilesToWrite(List<MissionPlanProgramInfo> missionpalns, ref string error, ref string logMessage,
            Connection selectedConnection, out List<string> upFilesToWrite, out List<string> listNotWriteUP)
        {
            upFilesToWrite = new List<string>();
            List<string> upOverwrite = new List<string>();
            listNotWriteUP = new List<string>();
            StringBuilder sbNotWriteUP = new StringBuilder();
            int upCounter = 0;
            foreach (var planInfo in missionpalns)           
            {
                // The active profile asks its own Yes/No question for each such item. A No adds it
                // to the not-written list and sets the no-permission error.
                if (selectedConnection.ActiveUserProfile != null && selectedConnection.ActiveUserProfile.ToUpper() == planInfo.Name.ToUpper())
                {
                    MessageBoxResult result = MessageBoxResult.No;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        result = ShowMessageBox(Translate.Translate("RadioUPReActivateMsg").ToString(), planInfo.Name, selectedConnection.RadioSerialNumber, MessageBoxButton.YesNo);
                    }));
                    if (result == MessageBoxResult.Yes)
                    {
                        upFilesToWrite.Add(planInfo.Name);
                    }
                    else
                    {
                        listNotWriteUP.Add(planInfo.Name);
                        error = string.Format(Translate.Translate("NoWritePermission").ToString(), "Profiles");
                    }
                }
                else if (selectedConnection.UserProfileList != null && selectedConnection.UserProfileList.Contains(planInfo.Name.ToUpper()))
                {
                    // The lookup upper-cases the requested name, so UserProfileList must hold
                    // upper-case names for an overwrite to be seen. Such profiles are gathered for
                    // one combined prompt and do not count toward the limit.
                    upOverwrite.Add(planInfo.Name);
                }
                else if (selectedConnection.UserProfileList != null && selectedConnection.UserProfileList.Count() + upCounter >= CommonFunctionalities.MaxUPCountWithCovert)
                {
                    // New profiles are counted against the limit using the radio's current count
                    // plus those already accepted in this call. Example: with 8 on the radio and a
                    // limit of 10, the first two new names pass (8+0 and 8+1 are below 10) and the
                    // third is refused (8+2).
                    sbNotWriteUP.Append(planInfo.Name).Append(",");
                    listNotWriteUP.Add(planInfo.Name);
                }
                else
                {
                    upFilesToWrite.Add(planInfo.Name);
                    upCounter++;
                }
            }
            // All refused names go into one comma-separated message with the trailing comma
            // trimmed. That text is shown in an OK dialog and also placed in logMessage.
            if (sbNotWriteUP.Length > 0)
            {
                error = Translate.Translate("AllowMax10UPs").ToString();
                logMessage = string.Format(Translate.Translate("AllowMax10UserProfileAnyRadio").ToString(), sbNotWriteUP.ToString().TrimEnd(','), selectedConnection.RadioSerialNumber);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ShowMessageBox(Translate.Translate("AllowMax10UserProfileAnyRadio").ToString(), sbNotWriteUP.ToString().TrimEnd(','), selectedConnection.RadioSerialNumber, MessageBoxButton.OK);
                }));
            }
            // One Yes/No answer covers every existing profile together. Yes appends them after the
            // new names, and No adds them all to the not-written list and sets the no-permission
            // error.
            if (upOverwrite.Count() > 0)
            {
                StringBuilder sbUPOverwrite = new StringBuilder();
                foreach (string file in upOverwrite)
                {
                    sbUPOverwrite.Append(file).Append(",");
                }
                MessageBoxResult result = MessageBoxResult.No;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    result = ShowMessageBox(Translate.Translate("RadioUPOverwritemsg").ToString(), sbUPOverwrite.ToString().TrimEnd(','), selectedConnection.RadioSerialNumber, MessageBoxButton.YesNo);
                }));
                if (result == MessageBoxResult.Yes)
                {
                    upFilesToWrite.AddRange(upOverwrite);
                }
                else
                {
                    listNotWriteUP.AddRange(upOverwrite);
                    error = string.Format(Translate.Translate("NoWritePermission").ToString(), "Profiles");
                }
            }
        }

        /// <summary>
        /// Clears the cached UserProfileList first, so nothing stale from an earlier discover
        /// remains. Then it sends the discover command and returns whether the send succeeded. The
        /// when text only tags the log line, and both outcomes are logged at Info level.
        /// </summary>
        private bool WriteDiscover(RadioClient client, string dicoverCmd, string when)
        {
            string error = string.Empty;
            string logMessage = string.Empty;

            ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].UserProfileList = null;

            if (SendAscii(client, dicoverCmd, true, ActionType.DISCOVER, 20000, ref error))
            {
                error = "Mission Plan data retrieved Successfully";
                logMessage = client.Name + ": " + "SendFile()" + " - " + when + " write: " + error;
                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", logMessage);
                return true;
            }
            else
            {
                error = "Failed to retrive Mission Plan data";
                string logFail = client.Name + ": " + "SendFile()" + " - " + when + " write: " + error;
                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", logFail);
                return false;
            }
        }

        /// <summary>
        /// Gets and sets the xgconnection field directly, with no other logic.
        /// </summary>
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

        #endregion

        #region Discovery Busy Flag
        /// <summary>
        /// Static, so it works without an engine instance. It drops the radio from rdService's
        /// in-use list, and does nothing when rdService is null.
        /// </summary>
        public static void UpdateUSB_WIFIRadioStatus(string radioName)
        {
            if (rdService != null)
            {
                rdService.ClearRadiosInUseList(radioName);
            }
        }
        /// <summary>
        /// Radios that are not in the WiFi list are ignored. RadioStatusUpdated is raised only when
        /// IsBusy actually changes, so repeating the same value raises no event.
        /// </summary>
        private void UpdateWIFIRadioStatus(string radioName, bool isBusy)
        {
            if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioName))
            {
                if (ConnectionManager.GetConnectionManager()[radioName, RadioConnType.WIFI].IsBusy != isBusy)
                {
                    ConnectionManager.GetConnectionManager()[radioName, RadioConnType.WIFI].IsBusy = isBusy;
                    if (RadioStatusUpdated != null)
                        RadioStatusUpdated(radioName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Ignores a lone carriage return. Otherwise it picks the first WiFi response whose action
        /// equals the radio's current action and whose text appears inside data, and uses its
        /// sequence percentage. data is always stored as ErrorString and the progress is reported,
        /// even when no response matches.
        /// </summary>
        public void UpdateStatusMessage(WIFIConnection con, string radioID, string data, string msg)
        {
            if (data != "\r")
            {
                var personalityCollection = con.RadioResponses.FirstOrDefault(col => col.Key == RadioConnType.WIFI);
                var allResponses = from persCondition in personalityCollection.Value
                                    where persCondition.CurrentAction == currentAction[radioID] && data.Contains(persCondition.RadioResponseText)
                                    select persCondition;
                if (allResponses.Any())
                {
                    con.Currentprogress.RadioResponseSequencePercentage = allResponses.ElementAt(0).RadioOperationSequencePercentage;
                }
                con.Currentprogress.ErrorString = data;                
                con.Report.Report(con.Currentprogress);
            }
        }
    }
}
