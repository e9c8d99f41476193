/*
 * Turns text replies from Wi-Fi connected radios into command progress. Each payload is decoded as
 * UTF-8 and parsed according to the action stored for that radio in currentAction, by looking for
 * fixed status substrings. A match updates the radio's entry in the shared cmdstatus map and
 * notifies toprogress. Some replies also write mission-plan or user-profile names onto the radio's
 * WIFI connection from ConnectionManager, or forward the text to UpdateStatusMessage. A non-zero
 * response type marks the command failed and drops the radio's entry from
 * ConnectionManager.Taskcollection. currentAction must be set for a radio before its replies
 * arrive, or they are logged and dropped.
 */
using Microsoft.Win32;
using RPM2_RadioOperations.Properties;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using static RPM2_Utilities.RadioTaskProgress;

namespace RPM2_RadioOperations
{
    public partial class WiFiRadioProgrammingEngine:IBaseEngine
    {

        /// <summary>
        /// Handles one text reply from a radio. A responseType of 0 is a normal reply, parsed
        /// according to the action currently recorded for that radio in currentAction. Any other
        /// value marks the command as failed and removes the radio's pending task.
        /// </summary>
        public void AsciiHandler(string radioID, ushort responseType, byte[] responsePayload)
        {
            
            // Only a response type of exactly 0 is parsed. Every non-zero value goes to the
            // failure path at the end of the method, and the payload's text is never examined
            // there.
            if (responseType == 0)
            {
                // A null payload with response type 0 is ignored without a log entry or a status
                // change, so a command waiting on it sees neither success nor failure from this
                // call.
                if (responsePayload != null)
                {
                   
                    // Both lookups must succeed before any parsing happens. A discovered radio
                    // with no currentAction entry gets the same error log, although the logged
                    // text mentions only discoveredRadiosList.
                    if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID) && currentAction.ContainsKey(radioID))
                    {
                        // conn stays null when ConnectionManager has no WIFI connection registered
                        // for the radio. The status-message calls below check it, while the
                        // mission-plan and profile code reads the connection again through the
                        // indexer each time.
                        WIFIConnection conn = null;
                        if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioID))
                        {
                            conn = (WIFIConnection)ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI];
                        }
                        string response;
                        // The parser is chosen by the action stored for the radio at the moment
                        // the reply arrives. If a new command replaces currentAction before older
                        // replies come in, those replies are read under the new action's rules.
                        switch (currentAction[radioID])
                        {
                            // A GetInfo exchange arrives as several replies: mission fill list
                            // entries, an active mission fill line and a closing END-OF-LIST. Each
                            // call handles one reply, and the first marker that matches decides
                            // the branch.
                            case ActionType.GetInfo:
                                try
                                {
                                    // The whole payload is decoded, so any trailing line break
                                    // stays in response until the Trim in the list branch or the
                                    // fixed-offset removal in the active branch.
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                   
                                    // This marker uses an underscore, so an ACTIVE MISSION FILL
                                    // line, which has a space instead, never matches here and
                                    // falls through to the next branch.
                                    if (response.Contains("MISSION_FILL LIST"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.GetInfo :MISSION_FILL LIST";
                                        // The log entry is written before parsing, so the marker
                                        // still shows in the log when the name extraction below
                                        // throws.
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        
                                        // With at most one '.', the name is taken as the text
                                        // after the last ':' minus two more characters, then
                                        // trimmed. With two or more dots, everything up to two
                                        // characters past the second-to-last '.' is cut away. Both
                                        // branches rely on the fixed layout of the list line.
                                        if (response.Split('.').Count() <= 2)
                                        {
                                            // If the reply has no ':', LastIndexOf returns -1, so
                                            // Substring starts at index 2. A reply shorter than
                                            // two characters past the colon throws here, and the
                                            // catch below only logs it.
                                            response = response.Substring(response.LastIndexOf(":") + 3).Trim();
                                        }
                                        else
                                        {
                                            // For a reply with exactly two dots, for example
                                            // "A.B.C", the inner LastIndexOf finds the dot at
                                            // index 3. The outer search from index 2 finds the dot
                                            // at index 1, so the first three characters are
                                            // removed, leaving "B.C".
                                            response = response.Remove(0, response.LastIndexOf(".", response.LastIndexOf(".") - 1) + 2);
                                        }
                                       
                                       
                                        // Only names that still contain ".XMZ" after trimming are
                                        // kept. The match is case-sensitive, so a lower-case
                                        // extension is skipped without any log entry. A radio with
                                        // no WIFI connection also drops the entry.
                                        if (response.Contains(".XMZ") && ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI] != null)
                                        {
                                           // Strips the extension, so "PLAN1.XMZ" is stored as
                                           // "PLAN1". The list entry is kept without its
                                           // extension.
                                           response = response.Remove(response.LastIndexOf("."));
                                            // The list is created lazily on the first entry, and
                                            // ActiveMissionPlan is seeded with "DEFAULT" at the
                                            // same time. A later ACTIVE MISSION FILL line
                                            // overwrites that default. Entries are only ever
                                            // appended, so a repeated listing adds duplicates
                                            // unless the list was cleared first.
                                            if (ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].MissionPlanList == null)
                                            {
                                                ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].MissionPlanList = new List<string>();
                                                ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].ActiveMissionPlan = "DEFAULT";
                                               
                                            }
                                            ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].MissionPlanList.Add(response);
                                           
                                        }
                                    }
                                    else if (response.Contains("ACTIVE MISSION FILL"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.GetInfo :ACTIVE MISSION FILL";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // The plan name begins at character 38 of this reply.
                                        // Replies of 37 characters or fewer are ignored, and a
                                        // reply of exactly 38 leaves an empty string.
                                        if (response.Length > 37)
                                        {
                                            // For example, a 47-character reply loses its first 38
                                            // characters and keeps the last nine, such as
                                            // "PLAN2.XMZ".
                                            response = response.Remove(0, 38);
                                            // A name with no '.' leaves ActiveMissionPlan
                                            // unchanged. It keeps any earlier value, including the
                                            // "DEFAULT" seeded when the list was first created.
                                            if (response.Contains(".") && ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI ] != null)
                                            {
                                                // Removes the '.' and the three characters after it,
                                                // which drops a three-letter extension such as
                                                // ".XMZ". Fewer than four characters from the dot to
                                                // the end would throw, and that exception is caught
                                                // and logged.
                                                response = response.Remove(response.IndexOf("."), 4);
                                                // Tracing "PLAN2.XMZ": IndexOf finds the dot at
                                                // index 5, Remove(5, 4) drops ".XMZ", and "PLAN2" is
                                                // stored. Text after the extension, such as a line
                                                // break, stays in the stored name.
                                                ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].ActiveMissionPlan = response;
                                              
                                            }
                                        }
                                    }
                                    else if (response.Contains("END-OF-LIST"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.GetInfo :END-OF-LIST";
                                        // END-OF-LIST is the only GetInfo reply that changes
                                        // cmdstatus. The list and active lines only update fields
                                        // on the connection.
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // END-OF-LIST closes the GetInfo exchange. Completion is
                                        // reported only if the radio has a cmdstatus entry.
                                        // MissionPlanListChanged is still raised either way, so
                                        // listeners can refresh the list.
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            // cmdstatus is written before toprogress is called, so
                                            // a listener that reads cmdstatus inside the callback
                                            // already sees the new value.
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                        if (MissionPlanListChanged != null)
                                        {
                                            // The event passes null as its second argument.
                                            // Listeners get only the radio ID and must read
                                            // MissionPlanList and ActiveMissionPlan from the
                                            // connection themselves.
                                            MissionPlanListChanged(radioID, null);
                                        }
                                    }
                                   
                                    

                                }
                                catch (Exception innerEx)
                                {
                                    // Concatenating a null InnerException adds nothing, so the
                                    // message is still built when there is no inner exception.
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : GetInfo\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                }
                                // An exception during GetInfo parsing is only logged. cmdstatus is
                                // left as it was, so the command can still complete when
                                // END-OF-LIST arrives later.
                                break;
                            // For both accordion actions, activation is judged against the
                            // profile-completion text. The plain ActivateFile action below uses
                            // the fill-completion text instead.
                            case ActionType.GetInfoAccordion:
                            case ActionType.ActivateFileAccordion:
                                // Parsing for the activate actions is handed to ActivateFile along
                                // with the payload and the completion text to look for. This
                                // handler adds no logging or status update of its own for these
                                // actions.
                                ActivateFile(radioID, responsePayload, "MISSIONFILLSTATUS: PROFILE COMPLETE");
                                break;
                            case ActionType.ActivateFile:
                                ActivateFile(radioID, responsePayload, "MISSIONFILLSTATUS: FILL COMPLETE");
                                break;
                            case ActionType.RemoveFiles:
                            // Both remove variants share this parsing. The accordion variant
                            // differs only in the user-profile refresh that follows a success.
                            case ActionType.RemoveFilesAccordion:
                                    
                                try
                                {
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // The match includes the trailing colon. A reply reading
                                    // "REMOVE COMPLETE" without the colon falls through to the
                                    // generic status update.
                                    if (response.Contains("INSTALLSTATUS: REMOVE COMPLETE:"))
                                    {
                                        // The logged text leaves out the trailing colon that the
                                        // match above requires.
                                        string info = radioID + ": AsciiHandler(): ActionType.RemoveFiles :INSTALLSTATUS: REMOVE COMPLETE";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // Completion is reported only for radios with a cmdstatus
                                        // entry. The status message below is still forwarded
                                        // whenever a connection exists.
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                            // For the accordion variant, the radio's user-profile
                                            // status is refreshed only after completion has been
                                            // reported, and only when something is subscribed to
                                            // UserProfileDiscovered.
                                            if (ActionType.RemoveFilesAccordion == currentAction[radioID] && UserProfileDiscovered != null)
                                            {
                                                // The connection is read again from
                                                // ConnectionManager here instead of using conn, and
                                                // null is passed as the second argument.
                                                UpdateUserProfileStatus(ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI], null);
                                            }
                                        }
                                        if (conn != null)
                                        {
                                            // On recognised completion lines the log text goes in
                                            // as the fourth argument. Unrecognised replies pass
                                            // string.Empty in its place.
                                            UpdateStatusMessage(conn, radioID, response, info);

                                        }
                                    }
                                    else if (response.Contains("APP_CHANGE: MISSION LOAD COMPLETE"))
                                    {
                                        // A mission load completion also ends a remove command as
                                        // successful. It skips the accordion profile refresh that
                                        // the REMOVE COMPLETE branch performs.
                                        string info = radioID + ": AsciiHandler(): ActionType.RemoveFiles :APP_CHANGE: MISSION LOAD COMPLETE";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);

                                        }
                                    }
                                    else
                                    {
                                        if (conn != null)
                                        {
                                            // Every reply that matches neither completion line is
                                            // still passed to UpdateStatusMessage. Intermediate
                                            // radio output therefore reaches the status display
                                            // while cmdstatus stays untouched.
                                            UpdateStatusMessage(conn, radioID, response, string.Empty);
                                            
                                        }
                                    }
                                }
                                catch (Exception innerEx)
                                {
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : RemoveFiles\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    // Exceptions during remove handling are only logged. The
                                    // command's status is not set to failed here.
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                }
                                break;
                            case ActionType.ExtractFiles:
                            case ActionType.ExtractFilesAccordion:
                                try
                                {
                                    // Both extract variants are parsed the same way. Unlike the
                                    // remove and send cases, nothing here checks which of the two
                                    // variants is current.
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // This action requires the leading "* " before the status
                                    // text. The ExtractFeatureData case below matches without it.
                                    if (response.Contains("* INSTALLSTATUS: EXTRACT COMPLETE:"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.ExtractFiles :INSTALLSTATUS: EXTRACT COMPLETE";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // The success path follows the same order as RemoveFiles:
                                        // status first, then the progress callback, then the
                                        // status message.
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);

                                        }
                                    }
                                    else
                                    {
                                        if (conn != null)
                                        {
                                            // Intermediate extract output reaches
                                            // UpdateStatusMessage with an empty log text, as in
                                            // the other file actions.
                                            UpdateStatusMessage(conn, radioID, response, string.Empty);

                                        }
                                    }
                                }
                                catch (Exception innerEx)
                                {
                                    // Unlike the other cases, an exception during extraction is
                                    // reported to progress listeners as a failure, not only
                                    // logged.
                                    if (cmdstatus.ContainsKey(radioID))
                                    {
                                        cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                        if (toprogress != null)
                                        {
                                            toprogress(ProgressStatusEnum.Failed, radioID);
                                        }
                                    }
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : ExtractFiles\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    // The error is logged only after the failure has been
                                    // reported, so listeners see the failure before the log entry
                                    // is written.
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                }
                                break;
                            case ActionType.CleanCH:
                                {
                                    // CleanCH replies are only logged. This handler never sets
                                    // cmdstatus for them, so no reply handled here completes that
                                    // command.
                                    string info = radioID + ": AsciiHandler(): ActionType.CleanCH";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                }
                                break;
                            case ActionType.ExtractFeatureData:
                                {
                                    // This case logs on every reply, before decoding, so each
                                    // intermediate line also produces a log entry.
                                    string info = radioID + ": AsciiHandler(): ActionType.ExtractFeatureData";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // This completion check has no leading "* " and no trailing
                                    // colon, so it matches more reply forms than the ExtractFiles
                                    // case does.
                                    if (response.Contains("INSTALLSTATUS: EXTRACT COMPLETE"))
                                    {
                                        // The log text is localised through Translate with the
                                        // ExtractFeatureDataSuccess key, so the logged wording
                                        // depends on the current language.
                                        info = radioID + ": AsciiHandler(): ActionType.ExtractFeatureData :" + Translate.Translate("ExtractFeatureDataSuccess").ToString();
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                    }
                                    else if (response.Contains("INSTALLSTATUS: EXTRACT FAILED"))
                                    {
                                        // Failures are logged at the Info level, so a log filtered
                                        // to Error entries will not show them.
                                        info = radioID + ": AsciiHandler(): ActionType.ExtractFeatureData :" + Translate.Translate("ExtractFeatureDataFail").ToString();
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Failed, radioID);
                                            }
                                        }
                                    }
                                    else if (response.Contains("Could not open src file"))
                                    {
                                        // conn is dereferenced here without a null check. The
                                        // surrounding case has no try/catch, so an exception
                                        // thrown here propagates to the caller.
                                        conn.Currentprogress.ErrorString = Translate.Translate("FeatureFileNotExist").ToString();
                                        // The error string is set on Currentprogress first, and
                                        // then that same object is pushed through conn.Report, so
                                        // the receiver sees the new error text.
                                        conn.Report.Report(conn.Currentprogress);
                                        // The logged text reuses the error string just set, so the
                                        // log and the progress report show the same localised
                                        // message.
                                        info = radioID + ": AsciiHandler(): ActionType.ExtractFeatureData :" + conn.Currentprogress.ErrorString;
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Failed, radioID);
                                            }
                                        }
                                    }

                                }
                                // Replies that match none of the three markers are logged but
                                // change nothing, and they are not forwarded to
                                // UpdateStatusMessage.
                                break;
                            case ActionType.GetFeatureDataList:
                                {
                                    // The logged text names GetPersonalityList, so searching the
                                    // log for this action has to use that name. No status is set
                                    // from these replies.
                                    string info= radioID + ": AsciiHandler(): ActionType.GetPersonalityList";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);

                                }
                                break;
                            case ActionType.InstallSplashScreen:
                                try
                                {
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // A reply containing "INSTALL SCREEN" is treated as
                                    // intermediate output and ignored. Any other reply counts as
                                    // success unless it contains "INSTALL FAILED".
                                    if (!response.Contains("INSTALL SCREEN"))
                                    {
                                        // For example, "INSTALL SCREEN 2" is skipped and "INSTALL
                                        // FAILED" reports Failed. Any other text, even an
                                        // unrelated line, reports Successful.
                                        if (response.Contains("INSTALL FAILED"))
                                        {
                                            // Failed
                                            string info = radioID + ": AsciiHandler(): ActionType.InstallSplashScreen :" +"INSTALL SPLASH SCREEN FAILED";
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Failed, radioID);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //Success
                                            string info = radioID + ": AsciiHandler(): ActionType.InstallSplashScreen :" + "INSTALL SPLASH SCREEN SUCCESSFUL";
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Successful, radioID);
                                                }
                                            }
                                        }
                                    }

                                }
                                catch (Exception innerEx)
                                {
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : InstallSplashScreen\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    // An exception here is only logged. No failure is reported for
                                    // the splash screen command.
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                }
                                break;
                            case ActionType.SendFeatureData:
                                {
                                    // info is declared outside the try so the catch can reuse it
                                    // for the error text.
                                    string info = string.Empty;
                                    try
                                    {
                                        response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                        // Success is checked first, then the install failure, then
                                        // the two specific radio errors. The first match wins, so
                                        // a reply containing several markers gets the outcome of
                                        // the earliest one.
                                        if (response.Contains("INSTALLSTATUS: INSTALL COMPLETE"))
                                        {
                                            info = radioID + ": AsciiHandler(): ActionType.SendFeatureData :" + Translate.Translate("InstallFeatureDataSuccessCaps").ToString();
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Successful, radioID);
                                                }
                                            }
                                        }
                                        else if (response.Contains("INSTALLSTATUS: INSTALL FAILED"))
                                        {
                                            info = radioID + ": AsciiHandler(): ActionType.SendFeatureData :" + Translate.Translate("InstallFeatureDataFailCaps").ToString();
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Failed, radioID);
                                                }
                                            }
                                        }
                                        else if (response.Contains("ERROR: INVALID PARAMETER"))
                                        {
                                            
                                            // As in ExtractFeatureData, conn is used without a
                                            // null check. Any exception is caught below and
                                            // reported as FAIL.
                                            conn.Currentprogress.ErrorString = Translate.Translate("FeatureFileWriteFailed").ToString();
                                            // The progress report carries the localised
                                            // FeatureFileWriteFailed text, and the same key is
                                            // translated again for the log line.
                                            conn.Report.Report(conn.Currentprogress);
                                            
                                            info = radioID + ": AsciiHandler(): ActionType.SendFeatureData :" + Translate.Translate("FeatureFileWriteFailed").ToString();
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Failed, radioID);
                                                }
                                            }
                                        }
                                        else if (response.Contains("SYNTAX ERROR"))
                                        {

                                            // A SYNTAX ERROR reply is treated as a bad feature
                                            // file name: the error is reported through conn.Report
                                            // and the command fails. In SendFiles the same text is
                                            // only logged.
                                            conn.Currentprogress.ErrorString = Translate.Translate("FeatureFileBadName").ToString();
                                            conn.Report.Report(conn.Currentprogress);
                                            info = radioID + ": AsciiHandler(): ActionType.SendFeatureData :" + Translate.Translate("FeatureFileBadName").ToString();
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                            if (cmdstatus.ContainsKey(radioID))
                                            {
                                                cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                                if (toprogress != null)
                                                {
                                                    toprogress(ProgressStatusEnum.Failed, radioID);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception innerEx)
                                    {
                                        // Any exception in this case, including one thrown from
                                        // the error branches above, ends the command as Failed.
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Failed, radioID);
                                            }
                                        }
                                        info = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : SendFeatureData\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                        + "\nStack Trace : \n" + innerEx.StackTrace;
                                        Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", info);
                                    }
                                    // The break sits inside the braces of the case block, which C#
                                    // accepts as the end of the case section.
                                    break;
                                }
                            case ActionType.RevertToDefaultFill:
                                {
                                    // RevertToDefaultFill replies are only logged. No status is
                                    // set from them here.
                                    string info = radioID + ": AsciiHandler(): ActionType.RevertToDefaultFill";
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                }
                                break;
                            case ActionType.SendFiles:
                            case ActionType.SendFilesAccordion:
                                try
                                {
                                    
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // Only INSTALL COMPLETE counts as success for file sends. No
                                    // reply text sets Failed in this case.
                                    if (response.Contains("INSTALLSTATUS: INSTALL COMPLETE"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.SendFiles :INSTALLSTATUS: INSTALL COMPLETE";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                       
                                        // Status, profile refresh and success sound all depend on
                                        // the radio having a cmdstatus entry. The status message
                                        // below does not.
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                            // Same accordion refresh as in RemoveFiles. The
                                            // success sound plays only when completion was
                                            // recorded for a radio that has a cmdstatus entry.
                                            if (ActionType.SendFilesAccordion == currentAction[radioID] && UserProfileDiscovered != null)
                                            {
                                                UpdateUserProfileStatus(ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI], null);
                                            }
                                            // SuccessSoundRequired is read from ConnectionManager
                                            // on each completion, so changing it affects the next
                                            // completed send.
                                            if (ConnectionManager.SuccessSoundRequired)
                                            {
                                                CommonFunctionalities.StatusPlaySound();
                                            }
                                        }
                                        
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);
                                            
                                        }
                                        
                                    }
                                    else
                                    {
                                        // A syntax error is only logged here. It does not set
                                        // FAIL, so the command's status stays as it was until some
                                        // other reply arrives.
                                        if (response.Contains("SYNTAX ERROR"))
                                        {
                                            string info = radioID + ": AsciiHandler(): ActionType.SendFiles :SYNTAX ERROR - potential Bad filename";
                                            Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        }

                                        if (conn != null)
                                        {
                                            // Replies other than completion, including the syntax
                                            // error, are forwarded with an empty log text.
                                            UpdateStatusMessage(conn, radioID, response, string.Empty);
                                            
                                        }
                                        
                                    }
                                    
                                }
                                catch (Exception innerEx)
                                {
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : SendFiles\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                    // The fail sound plays on an exception, but the command's
                                    // status is not changed here.
                                    CommonFunctionalities.StatusFailSound();
                                }
                                break;
                            case ActionType.SendFirmware:
                                try
                                {
                                    response = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    // Either the install-finished or the verification-complete
                                    // line for the loader binary counts as completion.
                                    if (response.Contains("INSTALLSTATUS: INSTALL FINISHED: APPLOADER.BIN") || response.Contains("INSTALLSTATUS: VERIFICATION COMPLETE: APPLOADER.BIN"))
                                    {
                                    
                                        // The log text reads INSTALL FINISHED even when the
                                        // verification line is the one that matched.
                                        string info = radioID + ": AsciiHandler(): ActionType.SendFirmware :INSTALL FINISHED: APPLOADER.BIN";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);
                                        }
                                        
                                    }
                                    else if (response.Contains("INSTALLSTATUS: INSTALL COMPLETE: DES_CFB.CLM"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.SendFirmware :INSTALL COMPLETE: DES_CFB.CLM";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // Unlike the other branches, this one writes cmdstatus
                                        // without checking ContainsKey first. The indexer setter
                                        // adds the entry if it is missing, so this never throws.
                                        cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                        if (toprogress != null)
                                        {
                                            toprogress(ProgressStatusEnum.Successful, radioID);
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);
                                        }
                                    }
                                    else if (response.Contains("INSTALLSTATUS: INSTALL COMPLETE: HALM.CLM"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.SendFirmware :INSTALL COMPLETE: HALM.CLM";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        // Same as the line above: the entry is added to cmdstatus
                                        // if it is not already present.
                                        cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                        if (toprogress != null)
                                        {
                                            toprogress(ProgressStatusEnum.Successful, radioID);
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);
                                        }
                                    }
                                    else if (response.Contains("INSTALL FAILED"))
                                    {
                                        string info = radioID + ": AsciiHandler(): ActionType.SendFirmware :INSTALL FAILED";
                                        Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", info);
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Failed;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Failed, radioID);
                                            }
                                        }
                                        if (conn != null)
                                        {
                                            UpdateStatusMessage(conn, radioID, response, info);
                                        }
                                    }
                                    else
                                    {
                                        if (conn != null)
                                        {
                                            // Unrecognised firmware output is forwarded with an
                                            // empty log text and does not change cmdstatus.
                                            UpdateStatusMessage(conn, radioID, response, string.Empty);

                                        }
                                    }
                                }
                                catch (Exception innerEx)
                                {
                                    string err = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : SendFirmware\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    // Firmware exceptions are only logged. Neither the status nor
                                    // a sound reflects them.
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                                }
                                break;
                            case ActionType.GetUserProfile:
                                // These locals are declared at the top of the case section. info1
                                // holds the decoded reply and is later cut down to the profile
                                // name, and resp holds the log text.
                                string resp = string.Empty;
                                string info1 = string.Empty;
                                List<string> UserProfileList = null;
                                try
                                {
                                    info1 = Encoding.UTF8.GetString(responsePayload, 0, responsePayload.Length);
                                    
                                    // This marker includes the INSTALL prefix, unlike the GetInfo
                                    // list marker, so list lines without that prefix are not
                                    // collected as profiles.
                                    if (info1.Contains("INSTALL MISSION_FILL LIST"))
                                    {
                                        resp = radioID + ": AsciiHandler(): ActionType.GetUserProfile :MISSION_FILL LIST";
                                        
                                        // The extension test runs on the full reply before it is
                                        // trimmed. A radio with no WIFI connection drops the
                                        // entry.
                                        if (info1.Contains(".XMZ") && ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI] != null )
                                        {
                                            // Drops the first 41 characters, which remain after
                                            // the "INSTALL MISSION_FILL LIST" prefix, along with
                                            // ".XMZ" and CRLF. A shorter reply throws, and the
                                            // exception is caught and logged.
                                            info1 = info1.Substring(41).Replace(".XMZ", string.Empty).Replace("\r\n", string.Empty);
                                            // UserProfileList is an array, so it is copied to a
                                            // list, appended to, and written back as a new array.
                                            // Duplicates are not filtered.
                                            UserProfileList = ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].UserProfileList != null ? ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].UserProfileList.ToList() : new List<string>();
                                            UserProfileList.Add(info1);
                                            // For example, with an existing array holding "A" and
                                            // a new name "B", the list becomes A, B and a new
                                            // two-element array replaces the old one.
                                            ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].UserProfileList = UserProfileList.ToArray();
                                        }
                                    }
                                    else if (info1.Contains("ACTIVE MISSION FILL"))
                                    {
                                        // The log text names GetInfo even though the current
                                        // action is GetUserProfile.
                                        resp = radioID + ": AsciiHandler(): ActionType.GetInfo :ACTIVE MISSION FILL";
                                        if (info1.Contains(".") && ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI] != null)
                                        {
                                            // The profile name starts at character 38 and runs up
                                            // to the first '.' after that point. If no '.'
                                            // follows, IndexOf returns -1 and Substring throws.
                                            info1 = info1.Substring(38);
                                            // For example, a remainder of PROFILE3.XMZ followed by
                                            // a line break becomes "PROFILE3", because everything
                                            // from the first dot onward is cut.
                                            info1 = info1.Substring(0, info1.IndexOf("."));
                                            // ActiveUserProfile is overwritten by each matching
                                            // line and is not cleared before a new listing.
                                            ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI].ActiveUserProfile = info1;
                                        }
                                    }
                                    else if (info1.Contains("END-OF-LIST"))
                                    {
                                        // Unlike GetInfo, closing the profile listing raises no
                                        // list-changed event. Only cmdstatus and toprogress are
                                        // updated.
                                        resp = radioID + ": AsciiHandler(): ActionType.GetInfo :END-OF-LIST";
                                       
                                        if (cmdstatus.ContainsKey(radioID))
                                        {
                                            cmdstatus[radioID] = ProgressStatusEnum.Successful;
                                            if (toprogress != null)
                                            {
                                                toprogress(ProgressStatusEnum.Successful, radioID);
                                            }
                                        }
                                    }
                                    // resp stays empty when the reply matched none of the known
                                    // lines, so an empty message is logged in that case.
                                    Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", resp);
                                }
                                catch (Exception innerEx)
                                {
                                    resp = "Error in WiFiRadioProgrammingEngine.AsciiHandler() : GetInfo\n" + innerEx.Message + "\nInner Exception :\n" + innerEx.InnerException
                                                                    + "\nStack Trace : \n" + innerEx.StackTrace;
                                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", resp);
                                    // On a parsing error the fail sound plays, but cmdstatus is
                                    // left unchanged.
                                    CommonFunctionalities.StatusFailSound();
                                }
                                break;
                            default:
                                // Any other action drops its replies without logging or a status
                                // change.
                                break;
                        }
                        
                    }
                    else
                    {
                        string err = "Radio not found in discoveredRadiosList in AsciiHandler()";
                        Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                    }


                }

            }
            else
            {
                // resp is assigned only at the end, for the failure log.
                string resp;
                if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
                {
                    // The raw payload is shown in the results text only for radios that have been
                    // discovered. The failure status and task cleanup below run either way.
                    SetResultsTextAppend("ASCII OUTPUT FAILURE: " + ByteArrayToString(responsePayload));
                }
                else
                {
                    string err = "Radio not found in discoveredRadiosList inAsciiHandler()";
                    Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", err);
                }
                
                // Failure is reported even for radios that were never discovered, as long as
                // cmdstatus has an entry for them.
                if (cmdstatus.ContainsKey(radioID))
                {
                    cmdstatus[radioID] = ProgressStatusEnum.Failed;
                    if (toprogress != null)
                    {
                        toprogress(ProgressStatusEnum.Failed, radioID);
                    }
                }
                // Removing the pending task means no further completion is expected for this
                // radio.
                if (ConnectionManager.Taskcollection.ContainsKey(radioID))
                {
                    // Removal is keyed by radio ID alone, so the radio's task is dropped whichever
                    // command it belongs to.
                    ConnectionManager.Taskcollection.Remove(radioID);
                }
                resp = radioID + ": AsciiHandler(): ASCII OUTPUT FAILURE";
                // The failure is logged at Error level after the status update and task cleanup
                // have run.
                Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", resp);
            }
        }
    }
}
