/*
 * Loads firmware files onto a radio reached over Wi-Fi and activates personalities and user
 * profiles on it by sending text commands. Every public method opens a session with StartSession
 * and acquires the radio, either by AcquireRadio or by finding it already acquired through
 * acquirestatus, where SendFirmware always calls AcquireRadio. It then sends commands with
 * SendAscii or SendFileCmd, writes an event-log entry and calls Release and StopSession. All
 * methods read and change one shared Connection, fetched from the ConnectionManager singleton by
 * client name and Wi-Fi type, including its UserProfileList, ActiveUserProfile and
 * Currentprogress. Every public method except DiscoverUserProfile reports its outcome to
 * TaskClearence in a finally block. ActivatePersonality calls DiscoverUpAfterActivatePersonality
 * while the radio is still acquired, so that helper opens no session of its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using libNetRadioDiscovery;
using System.Threading.Tasks;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
        public void SendFirmware(string[] path, RadioClient client)
        {
            // To track the send fw status
            bool issucess = false;
            // Passed by ref to every helper below, so it always holds the text written by the most
            // recent call.
            string message = "";
            // Clears the engine's shared availableRadioList before any radio work starts.
            availableRadioList.Clear();
            // Fetched once, before the session starts, and reused in the catch block. It may be
            // null, so every event-log call below checks for null first.
            Connection wifiConn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                // If the session does not start, the firmware steps are skipped, but Release and
                // StopSession still run after this block.
                if (StartSession(client, ref message))                                    //WiFi radio session started
                {
                    string textForLog = client.Name + ": SendFirmware(): " + message;
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                    // Unlike the other operations in this class, acquirestatus is not consulted
                    // here, so the radio is always acquired afresh.
                    if (AcquireRadio(client, ref message))                          // Wifi radio acquired
                    {
                        string textForLog1 = client.Name + ": SendFirmware(): " + message;
                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                        string lpkpath = string.Empty;
                        string cpfpath = string.Empty;
                        string clmpath = string.Empty;
                        int count = 0;
                        // Replaced on every call, so the list holds exactly the paths of this
                        // request, including paths whose extension is not sent.
                        LoadCodePathList = new List<string>();
                        {
                            foreach (string src in path)
                            {
                                FileInfo fileInfo = new FileInfo(src);
                                // Extensions are compared in lower case, so ".LPK" and ".Hpk" also
                                // match. Both package types share one slot, and the last one in
                                // the array wins.
                                if (fileInfo.Extension.ToLower() == ".hpk" || fileInfo.Extension.ToLower() == ".lpk")
                                {
                                    lpkpath = src;
                                }
                                else if (fileInfo.Extension.ToLower() == ".clm" && string.IsNullOrEmpty(cpfpath))
                                {
                                    // Only the first .clm file lands here. Once cpfpath is set,
                                    // later .clm files fall through to the branch below.
                                    cpfpath = src;
                                }
                                else if (fileInfo.Extension.ToLower() == ".clm")
                                {
                                    // Each later .clm overwrites clmpath. With three .clm files,
                                    // the first and third are sent and the second is dropped.
                                    clmpath = src;
                                }
                                LoadCodePathList.Add(src);
                                // Counts every path, whether or not it is sent. This count caps
                                // the progress index further down.
                                count++;
                            }
                        }
                        // Three fixed passes: i = 0 picks the first .clm, i = 1 the second .clm,
                        // and i = 2 the package. This guarantees both .clm files go to the radio
                        // before the package.
                        for (int i = 0; i <= 2; i++)
                        {
                            string srcpath = "";
                            if (i == 0)
                            {
                                srcpath = cpfpath;
                            }
                            else if (i == 1)
                            {
                                srcpath = clmpath;
                            }
                            else
                            {
                                srcpath = lpkpath;
                            }
                            // An empty slot is skipped completely, including the progress update
                            // below, so no progress entry is touched for a missing file type.
                            if (!string.IsNullOrEmpty(srcpath))
                            {
                                // A fixed 10-second pause before each upload. Together with the
                                // pause before install, each successfully sent file adds 20
                                // seconds of waiting.
                                Thread.Sleep(10000);
                                FileInfo fileInfo = new FileInfo(srcpath);
                                // Reset for each file, so the outcome reflects only this file. The
                                // failure text stays unless SendFileCmd writes its own message.
                                message = "Firmware Send Failed";
                                issucess = false;
                                // Uses the same timeout value as the install command below.
                                if (SendFileCmd(srcpath, client, 1500000, ref message))                                   // Wifi Firmware image sent successfully
                                {
                                    textForLog1 = client.Name + ": SendFirmware(): " + message;
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);

                                    Thread.Sleep(10000);
                                    // FileInfo.Name keeps the extension but drops the directory,
                                    // so sending "C:\tmp\b.clm" produces the command "install
                                    // b.clm".
                                    string cmd = "install " + fileInfo.Name;
                                    // Sent with ActionType.EnableFirmwareUpdate. Success here, not
                                    // the upload alone, is what sets issucess to true.
                                    if (SendAscii(client, cmd, true, ActionType.EnableFirmwareUpdate, 1500000, ref message))                        // Firmware image install successfully
                                    {
                                        message = Translate.Translate("LoadCodeSuccessMessage").ToString();
                                        string textForLog2 = client.Name + ": SendFirmware(): " + message;
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog2);

                                        issucess = true;
                                        // The connection must still be registered under Wi-Fi and
                                        // carry a progress object. The index is raised only while
                                        // it is below count, so it never exceeds the number of
                                        // paths: with count 3, an index of 3 stays 3.
                                        if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(client.Name) && ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI]?.Currentprogress != null && ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].Currentprogress.CurrentIndex < count)
                                        {
                                            ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].Currentprogress.CurrentIndex++;
                                        }
                                        if (wifiConn != null)
                                        {
                                            // Reflection turns the RadioName enum value into the
                                            // text of its DescriptionAttribute for the event log.
                                            // If that value has no such attribute, indexing [0]
                                            // throws and the outer catch takes over.
                                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "FirmwareInstall", fileInfo.Name, string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                        }
                                    }
                                    else                                                                // Firmware image install falied
                                    {
                                        message = "Failed to install the Firmware/encryption file";
                                        string textForLog2 = client.Name + ": SendFirmware(): " + message;
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog2);

                                        issucess = false;
                                        if (wifiConn != null)
                                        {
                                            // Failure entry for this file. The loop then continues
                                            // with the next file type.
                                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "FirmwareInstall", fileInfo.Name, string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                        }
                                    }
                                }
                                // Marks only the first entry still Running as done, one entry per
                                // file tried. It reads issucess, which is false when this file's
                                // transfer failed.
                                if (ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI]?.Currentprogress != null)
                                {
                                    foreach (RadioTaskProgress.ProcessCollection info in ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].Currentprogress.ProcessCollections)
                                    {
                                        // processstatus stores enum names as strings, so both the
                                        // comparison and the assignments use ToString().
                                        if (info.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                        {
                                            if (issucess == true)
                                            {
                                                info.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                            }
                                            else
                                            {
                                                info.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Normal-path cleanup. It also runs when StartSession or AcquireRadio fails,
                // because it sits outside both if blocks.
                Release(client);
                StopSession(client);      // Stop Wifi session
            }
            catch (Exception excep)
            {
                // The try block's own cleanup was skipped by the exception, so Release and
                // StopSession are repeated here.
                Release(client);
                StopSession(client); // Stop Wifi session
                string Logmessage = client.Name + "Error in WiFiRadioProgrammingEngine.SendFirmware()\n" + excep.Message + "\nInner Exception :\n" + excep.InnerException + "\nStack Trace : \n" + excep.StackTrace;
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", Logmessage);

                if (wifiConn != null)
                {
                    // The failing file is not known at this point, so the entry is written with an
                    // empty file name and the translated install-failure text.
                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(Translate.Translate("LoadCodeInstallFailed").ToString(), wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "FirmwareInstall", string.Empty, string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                }
            }
            finally
            {
                // Runs on every path, including after an exception, and passes the final success
                // flag and message of the operation.
                TaskClearence(client.Name, issucess, message, 1, true);
                // The client's folder path is the accessible path with the client name appended
                // directly, with no separator added.
                DirectoryInfo dirInfo = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath()+client.Name);
                if (dirInfo.Exists)
                {
                    foreach (FileInfo Finfo in dirInfo.GetFiles("*.hpk"))
                    {
                        // Each deletion has its own try block, so a file that cannot be deleted
                        // does not stop the rest. Deletion errors are ignored.
                        try
                        {
                            CommonFunctionalities.DeleteFile(Finfo.FullName);
                        }
                        catch
                        {

                        }
                    }
                    foreach (FileInfo Finfo in dirInfo.GetFiles("*.lpk"))
                    {
                        try
                        {
                            CommonFunctionalities.DeleteFile(Finfo.FullName);
                        }
                        catch
                        {

                        }
                    }
                    // Only .hpk, .lpk and .clm files are removed. Files of any other type stay in
                    // the folder.
                    foreach (FileInfo Finfo in dirInfo.GetFiles("*.clm"))
                    {
                        try
                        {
                            CommonFunctionalities.DeleteFile(Finfo.FullName);
                        }
                        catch
                        {

                        }
                    }
                    // The folder is removed only if nothing remains in it after the deletions
                    // above.
                    if (dirInfo.GetFiles().Length == 0)
                    {
                        CommonFunctionalities.DeleteFolder(dirInfo.FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it; results come back through the
        /// UserProfileDiscovered or ConnectionRecived events. It requests the profile list and, if
        /// that succeeds, the active profile info. Unlike the other public methods here, it never
        /// calls TaskClearence.
        /// </summary>
        public async void DiscoverUserProfile(RadioClient client)
        {
            bool issucess = false;
            string message = string.Empty;
            string strStatus = string.Empty;
            // The trailing ": " lets each log line below append either the helper's message or a
            // fixed status text.
            string textForLog = client.Name + ": DiscoverUserProfile(): " ;       
            Connection wifiConn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            bool togetdetials = false;
            // Checked before the session starts, so togetdetials reflects whether the connection
            // was busy on entry. The Contains test short-circuits before the indexer is
            // dereferenced.
            if(ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(client.Name) && ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].IsBusy){
                togetdetials=true;
            }
            try
            {
                if (StartSession(client, ref message))
                {
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog + message);
                    // If acquirestatus reports the radio already acquired, AcquireRadio is skipped
                    // and message keeps the text from StartSession.
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref message))
                    {
                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog + message);
                        // The await returns control to the caller. The rest of this method
                        // continues only after GetRadioInfo finishes, and without a
                        // synchronization context it resumes on a thread-pool thread.
                        if(togetdetials)
                            await Task.Run(() => client.GetRadioInfo());
                     

                        try
                        {
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "Discover user profile initiated");
                            // Cleared before the command is sent, so a failed discovery cannot
                            // leave a stale list on the connection.
                            ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].UserProfileList = null;//clear userprofilelist
                            // Timeout 7500. DiscoverUpAfterActivatePersonality uses 5000 for the
                            // same command.
                            issucess = SendAscii(client,"install mission_fill profile list", true, ActionType.UserProfileDiscovered, 7500, ref message);
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog + (issucess? "User profile discovered successfully.":"User profile discover failed."));
                        }
                        catch (Exception excp)
                        {
                            message = "Error in WiFiRadioProgrammingEngine.DiscoverUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException
                                + "\nStack Trace : \n" + excp.StackTrace + @"Unable to discover user profile";
                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
                        }
                        // The info command runs only after the list command succeeds. Its result
                        // overwrites issucess, so the final success requires both commands to
                        // succeed.
                        if (issucess)
                        {
                            try
                            {
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "Retrieving Active User Profile");
                                issucess= SendAscii(client, "mission_fill profile info", true, ActionType.UserProfileDiscovered, 7500, ref message);
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog+(issucess ? "Fetched activated user profile information successfully." : "Fetched activated user profile information failed."));
                            }
                            catch (Exception excp)
                            {
                                message = "Error in WiFiRadioProgrammingEngine.DiscoverUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException
                                    + "\nStack Trace : \n" + excp.StackTrace + @"Unable Fetched activated user profile information";
                                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
                            }
                        }
                        // issucess selects between two translation keys, and the resulting text is
                        // used only for the event log.
                        strStatus = Translate.Translate(issucess ? "DiscoverUPSuccess" : "UPDiscoverFailed").ToString();
                        if (wifiConn != null)
                        {
                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(strStatus, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "GetVAInfo", string.Empty, string.Empty, string.Empty, issucess ? strCompleted : strFailed, issucess?EventLogEntryType.Information:EventLogEntryType.Error);
                        }
                        // Release is called only inside the acquired branch. StopSession below
                        // runs whenever the session started.
                        Release(client);
                    }
                    StopSession(client);
                    // The event is chosen by whether message has text, not by issucess. A failed
                    // command that wrote an error text therefore still raises
                    // UserProfileDiscovered.
                    if (!string.IsNullOrEmpty(message))
                    {
                        if (UserProfileDiscovered != null)
                        {
                            // The connection object is passed as the sender, with no event
                            // arguments.
                            UserProfileDiscovered(ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI], null);
                        }
                    }
                    else
                    {
                        // Raised with null sender and arguments only when message is empty and the
                        // connection was busy when the method began.
                        if (togetdetials && ConnectionRecived != null)
                            ConnectionRecived(null, null);
                    }
                }
            }
            catch (Exception excp)
            {
                // Builds the message only in the local variable; nothing is logged or raised from
                // this handler.
                message = $"{client.Name}: Error in WifiRadioProgrammingEngine.DiscoverUserProfile(){Environment.NewLine}{excp.Message}{Environment.NewLine}InnerException: {Environment.NewLine}{excp.InnerException}{Environment.NewLine}Stack Trace:{Environment.NewLine}{excp.StackTrace}";
            }
        }

        /// <summary>
        /// Activate the personality in Wifi radio
        /// </summary>
        /// <param 
        /// name="persname">Personality name</param> 
        /// <param name="client">client information</param> 
        public void ActivatePersonality(string persname, RadioClient client)
        {
            // To track the Active Personality status
            bool issucess = false;
            string textForLog;
            Connection wifiConn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            string message = string.Empty;
            // Sends "Mission activate <name>" and, on success, reads back with the "MISS" command.
            // If a user profile was active beforehand, it then rediscovers the profiles while the
            // radio is still acquired.
            try
            {
                if (StartSession(client, ref message))                                    //WiFi radio session started
                {
                    textForLog = client.Name + ": ActivatePersonality(): " + message;
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                    // As in the other profile operations, AcquireRadio is skipped when the radio
                    // is already acquired.
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref message))                                   // Wifi radio acquired
                    {
                        textForLog = client.Name + ": ActivatePersonality(): " + message;
                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                        // persname is appended as given, with no quoting, so "Alpha Two" becomes
                        // "Mission activate Alpha Two".
                        string cmd = "Mission activate " + persname;
                        try
                        {
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "Personality Activate Initiated..");
                            if (SendAscii(client, cmd, true, ActionType.ActivateFile, 50000, ref message))                        // Wifi Personality activate successfully
                            {
                                message = "Successfully activated the personality";
                                textForLog = client.Name + ": ActivatePersonality(): " + message;
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                                issucess = true;
                                // The English text above is only logged. This translated text is
                                // what goes to the event log and to TaskClearence.
                                message = Translate.Translate("PersonalityActivatedSuccess").ToString();
                                if (wifiConn != null)
                                {
                                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "ActivateFile", persname, strSuccess, string.Empty, strCompleted, EventLogEntryType.Information);
                                }
                            }
                            else                                                                 // Wifi Personality activate Failed
                            {
                                message = "Failed to activate the personality in Radio";
                                textForLog = client.Name + ": ActivatePersonality(): " + message;
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                                issucess = false;
                                if (wifiConn != null)
                                {
                                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "ActivateFile", persname, strFailed, string.Empty, strFailed, EventLogEntryType.Error);
                                }
                            }
                        }
                        catch (Exception excp)
                        {
                            // Setting issucess to false here also skips the mission readback and
                            // the profile rediscovery below.
                            message = "Failed to activate the personality in Radio";
                            issucess = false;
                            string logmessage = "Error in WiFiRadioProgrammingEngine.ActivatePersonality()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + message;
                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
                        }
                        if (issucess)
                        {
                            try
                            {
                                // A separate response variable, so message keeps the translated
                                // activation text for TaskClearence.
                                string responseStr = string.Empty;
                                // Sent with ActionType.GetResponse. Its result alone decides the
                                // final issucess, even though the activation already succeeded.
                                if (SendAscii(client, "MISS", true, ActionType.GetResponse, 20000, ref responseStr))
                                {
                                    string textForLog1 = client.Name + ": ActivatePersonality(): Successfully retrieved the Mission Plans";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                                    issucess = true;
                                }
                                else                                                                // Mission plan retrieval failed
                                {
                                    string textForLog1 = client.Name + ": ActivatePersonality(): Failed to retrieve the Mission Plans";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                                    issucess = false;
                                }
                            }
                            catch (Exception excp)
                            {
                                // Only an exception here replaces message. A plain false return
                                // leaves the activation success text in place while issucess
                                // becomes false.
                                message = "Failed to retrieve Mission Plans";
                                issucess = false;
                                string logmessage = "Error in WiFiRadioProgrammingEngine.ActivatePersonality()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + message;
                                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
                            }
                        }
                        // Read without a null check, so if the connection is no longer registered,
                        // the exception goes to the outer catch.
                        string ActivatedUserProfile = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].ActiveUserProfile;
                        // Rediscovery runs only when a profile was active. For example, if
                        // ActiveUserProfile is "" or whitespace, this step is skipped.
                        if (issucess && !string.IsNullOrWhiteSpace(ActivatedUserProfile))
                        {
                            // Runs before Release, so the helper reuses this session and
                            // acquisition. It clears ActiveUserProfile before querying the radio
                            // again.
                            DiscoverUpAfterActivatePersonality(client);
                        }
                        Release(client);
                    }
                    StopSession(client);      // Stop Wifi session
                }
            }
            catch (Exception excp)
            {
                string logmessage = client.Name + "Error in WiFiRadioProgrammingEngine.ActivatePersonality()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + "\nException occured in Wi-Fi radio activate personality command completion";
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
            }
            finally
            {
                // Always called, so the task record gets the outcome even after an exception.
                TaskClearence(client.Name, issucess, message, 1,true);
            }
        }


        /// <summary>
        /// Must be called while a session is open and the radio is acquired, because it starts no
        /// session and releases nothing. Unlike DiscoverUserProfile, it also clears
        /// ActiveUserProfile, so the info command must restore it.
        /// </summary>
        private void DiscoverUpAfterActivatePersonality(RadioClient client)
        {
            bool issucess = false;
            string message = string.Empty;
            // The log prefix names DiscoverUserProfile, so its lines match the ones written by
            // that public method.
            string textForLog = client.Name + ": DiscoverUserProfile(): ";
            try
            {
                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "Discover user profile initiated");
                ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].UserProfileList = null;//clear userprofilelist
                ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].ActiveUserProfile = string.Empty;//clear active user profile
                // Timeout 5000 for the list command. The info command below uses 7500.
                issucess=SendAscii(client,"install mission_fill profile list", true, ActionType.UserProfileDiscovered,5000, ref message);
                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog + (issucess ? "User profile discovered successfully." : "User profile discover failed."));
            }
            catch (Exception excp)
            {
                message = "Error in WiFiRadioProgrammingEngine.DiscoverUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + @"Unable to discover user profile";
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
            }
            // The info command runs only after the list command succeeds, and its result replaces
            // issucess.
            if (issucess)
            {
                try
                {
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "Retrieving Active User Profile");
                        
                    issucess = SendAscii(client, "mission_fill profile info", true, ActionType.UserProfileDiscovered, 7500, ref message);
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog + (issucess ? "Fetched activated user profile information successfully." : "Fetched activated user profile information failed."));
                }
                catch (Exception excp)
                {
                    message = "Error in WiFiRadioProgrammingEngine.DiscoverUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + @"Unable Fetched activated user profile information";
                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
                }
            }
            // Raised whenever message has text, whether the commands succeeded or failed. An empty
            // message means no event is raised.
            if (!string.IsNullOrEmpty(message) && UserProfileDiscovered != null)
            {
                UserProfileDiscovered(ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI], null);
            }
        }
        /// <summary>
        /// Activate the user profile in Wifi radio
        /// </summary>
        /// <param 
        /// name="userProfilename">user profile name</param> 
        /// <param name="client">client information</param> 
        public void ActivateUserProfile(string userProfilename, RadioClient client, bool isUP)
        {
            // To track the user profile activation status
            bool issucess = false;
            // Sends "mission_fill profile activate <name>" and, on success, refreshes the active
            // profile with "mission_fill profile info". The outcome goes to TaskClearence.
            Connection wifiConn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            string message = string.Empty;
            string textForLog = string.Empty;
            try
            {
                if (StartSession(client, ref message))                                    //WiFi radio session started
                {
                    textForLog = client.Name + ": ActivateUserProfile(): " + message;
                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                    // Skips AcquireRadio when the radio is already held.
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref message))                                   // Wifi radio acquired
                    {
                        textForLog = client.Name + ": ActivateUserProfile(): " + message;
                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                        // For example, "Field" gives "mission_fill profile activate Field".
                        string cmd = "mission_fill profile activate " + userProfilename;
                        try
                        {
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", "User profile Activate Initiated..");
                            if (SendAscii(client, cmd, true, ActionType.ActivateUP, 50000, ref message))                        // Wifi UP activate successfully
                            {
                                // The translated success text becomes the final message unless the
                                // info step below fails.
                                message = Translate.Translate("UserprofileActivatedSuccess").ToString();
                                textForLog = client.Name + ": ActivateUserProfile(): " + message;
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                                issucess = true;
                                if (wifiConn != null)
                                {
                                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "ActivateUP", userProfilename, strSuccess, string.Empty, strCompleted, EventLogEntryType.Information);
                                }
                            }
                            else                                                                // Wifi UP activate Failed
                            {
                                message = Translate.Translate("UserprofileActivateFail").ToString();
                                textForLog = client.Name + ": ActivatePersonality(): " + message;
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);

                                issucess = false;
                                if (wifiConn != null)
                                {
                                    ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "ActivateUP", userProfilename, strFailed, string.Empty, strFailed, EventLogEntryType.Error);
                                }
                            }
                        }
                        catch (Exception excp)
                        {
                            // Setting issucess to false here also skips the info command.
                            message = Translate.Translate("UserprofileActivateFail").ToString();
                            issucess = false;
                            string logmessage = "Error in WiFiRadioProgrammingEngine.ActivateUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + message;
                            Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
                        }

                        //Retrieving User profile info - set active user profile
                        if (issucess)
                        {
                            try
                            {
                                // A separate response variable, so a successful readback leaves
                                // the translated activation text in message.
                                string responseStr = string.Empty;
                                if (SendAscii(client, "mission_fill profile info", true, ActionType.UserProfileDiscovered, 20000, ref responseStr))
                                {
                                    // The Translate result is joined into the string directly; its
                                    // string form is used without an explicit ToString().
                                    textForLog = client.Name + ": ActivateUserProfile(): " + Translate.Translate("UserprofileRetriveSuccess");
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);
                                    issucess = true;
                                }
                                else                                                                // User profile retrieval failed
                                {
                                    // On a failed readback, both the message and the flag switch
                                    // to failure, even though the activation command itself
                                    // succeeded.
                                    message = Translate.Translate("UserprofileRetriveFail").ToString();
                                    textForLog = client.Name + ": ActivateUserProfile(): " + message;
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog);
                                    issucess = false;
                                }
                            }
                            catch (Exception excp)
                            {
                                message = Translate.Translate("UserprofileRetriveFail").ToString();
                                issucess = false;
                                string logmessage = "Error in WiFiRadioProgrammingEngine.ActivateUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + message;
                                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
                            }
                        }
                        // Released only when the radio was acquired. StopSession runs whenever the
                        // session started.
                        Release(client);
                    }
                    StopSession(client);      // Stop Wifi session
                }
            }
            catch (Exception excp)
            {
                message = Translate.Translate("UserprofileActivateFail").ToString();
                string logmessage = client.Name + "Error in WiFiRadioProgrammingEngine.ActivateUserProfile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException + "\nStack Trace : \n" + excp.StackTrace + "\nException occured in Wi-Fi radio activate user profile command completion";
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
            }
            finally
            {
                // Always reports the flag and message, including the values set by the outer
                // catch.
                TaskClearence(client.Name, issucess, message, 1, true);
            }
        }

        /// <summary>
        /// Deactivates the current profile by activating the profile named "default". On success,
        /// it clears the stored list and active profile and requests the list again. issucess
        /// depends only on the default activation, not on the list refresh.
        /// </summary>
        public void DeactivateUPFile(RadioClient client)
        {
            // To track the user profile deactivation status
            bool issucess = false;

            string message = string.Empty;
            string textForLog = string.Empty;
            string textForLog1 = string.Empty;
            // Sent only after the default profile is active, to refresh the profile list.
            string cmd = "install mission_fill profile list";
            string MissionActivate = "mission_fill profile activate default";
            // Used as the format argument of the translated success and failure texts.
            string confupstr = Translate.Translate("UserProfile").ToString();
            Connection wifiConn = ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI];
            try
            {
                if (StartSession(client, ref message))                                    //WiFi radio session started
                {
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref message))                                   // Wifi radio acquired
                    {
                        textForLog1 = client.Name + ": DeactivateUPFile(): " + message;
                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);

                        // Sent with ActionType.ActivateMissionDeleteUp. Its return value is the
                        // only thing that sets issucess.
                        if (SendAscii(client, MissionActivate, true, ActionType.ActivateMissionDeleteUp, 20000, ref message))
                        {
                            issucess = true;
                            message = string.Format(Translate.Translate("DeactivateUserProfileSuccess").ToString(), confupstr);
                            textForLog1 = client.Name + ": DeactivateUPFile(): " + message;
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                        }
                        else                                                                // Default user profile activation failed
                        {
                             
                            // The user-facing message and the log line use different translation
                            // keys.
                            message = string.Format(Translate.Translate("DeactivateUserProfileFailed").ToString(), confupstr);
                            textForLog1 = client.Name + ": DeactivateUPFile(): " + Translate.Translate("MissionPlanDefaultFailed");
                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                        }
                        if(issucess)
                        {
                            //Retrieving User profile list - set active user profile

                            ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].UserProfileList = null;
                            // Both values are cleared before the list command, so a failed refresh
                            // leaves them empty rather than stale.
                            ConnectionManager.GetConnectionManager()[client.Name, RadioConnType.WIFI].ActiveUserProfile = string.Empty;

                            // The response goes into textForLog, so message keeps the deactivation
                            // success text when the refresh works.
                            if (SendAscii(client, cmd, true, ActionType.UserProfileDiscovered, 20000, ref textForLog))
                            {
                                textForLog1 = client.Name + ": DeactivateUPFile(): " + Translate.Translate("UserprofileRetriveSuccess");
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);
                            }
                            else                                                                // User profile retrieval failed
                            {
                                // Replaces message but leaves issucess true. The event log and
                                // TaskClearence then report success with the retrieval-failure
                                // text.
                                message = Translate.Translate("UserprofileRetriveFail").ToString();
                                textForLog1 = client.Name + ": DeactivateUPFile(): " + message;
                                Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", textForLog1);

                            }
                        }
                        // Written for both outcomes. The flag selects the status string and the
                        // entry type.
                        if (wifiConn != null)
                        {
                            ConnectionManager.GetConnectionManager().EventLogForRadioOperations(message, wifiConn.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)wifiConn.RadioName.GetType().GetField(wifiConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, wifiConn.RadioType.ToString(), "DeactivateUP", string.Empty, string.Empty, string.Empty, issucess ? strCompleted : strFailed, issucess?EventLogEntryType.Information:EventLogEntryType.Error);
                        }
                        Release(client);
                    }
                    StopSession(client);      // Stop Wifi session
                }
            }
            catch (Exception excp)
            {
                // No event-log entry is written on this path; only the log file and TaskClearence
                // see the failure.
                message = string.Format(Translate.Translate("DeactivateUserProfileFailed").ToString(), confupstr);

                
                string logmessage = "Error in WiFiRadioProgrammingEngine.DeactivateUPFile()\n" + excp.Message + "\nInner Exception :\n" + excp.InnerException +
                    "\nStack Trace : \n" + excp.StackTrace + Environment.NewLine + Translate.Translate("RemoveFileWiFiException");
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", logmessage);
            }
            finally
            {
                // Reports the outcome even when the session could not be started, in which case
                // message holds whatever StartSession wrote.
                TaskClearence(client.Name, issucess, message, 1, true);
            }

        }
    }
}
