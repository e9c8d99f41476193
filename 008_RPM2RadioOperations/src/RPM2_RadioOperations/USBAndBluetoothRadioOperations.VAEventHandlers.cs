/*
 * Handles progress and completion events from a voice-announcement programming engine for a radio
 * on a USB connection, keeping the connection's shared task progress in step and pushing it to the
 * UI through connection.Report. The progress handler marks per-file rows in
 * Currentprogress.ProcessCollections, recomputes counters and percentage, and records each file's
 * result in usbVAEventLog. The completion handler reads usbVAEventLog to build event-log text,
 * closes or fails the whole task, and clears the task list with ClearTaskCollection. The list is
 * emptied only on the success path of a file action. Discovery succeeds in two steps: the
 * GetSupportedAudioFileNames case calls GetConfigFileInfo and leaves the operation open, and the
 * GetAudioConfigFile case closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RadioTaskProgress = RPM2_Utilities.RadioTaskProgress;
using VoiceAnnunciation;

namespace RPM2_RadioOperations
{
    #region USBAndBluetoothRadioOperations Class

    /// <summary>
    /// Class which handles the Voice Announcement Operations via USB cable
    /// 
    /// </summary>
    public partial class USBAndBluetoothRadioOperations : IRadioOperations
    {
        #region VA Event Handlers

        /// <summary>
        /// Update the progress report UI for VA update from radio 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        /// <param name="max"></param>
        private void m_programmingEngine_VAProgressChanged(object sender, ActionType action, string status, ActionResult result, string fileName, long value, long max)
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAProgressChanged(object sender, string status, long value, long max)");
            VAProgrammingEngine vaProgrammingEngine;
            // Events from any sender that is not a VAProgrammingEngine are ignored without logging
            // the exit trace.
            vaProgrammingEngine = sender as VAProgrammingEngine;
            if (vaProgrammingEngine == null)
                return;
            Connection connection;
            connection = vaProgrammingEngine.XGConnection;
            if (connection == null)
                return;
            // Drops the event when the connection manager no longer holds this serial number as a
            // USB connection, so progress is not written to a closed connection.
            if (ConnectionManager.GetConnectionManager()[connection.RadioSerialNumber, RadioConnType.USB] == null)
                return;
            // These two status texts mark the end of an info read and are turned into class events
            // here; the check near the end of the try block keeps them from also being reported as
            // progress.
            if (status.IndexOf("GetInfo Completed") >= 0 && RadioDataModified != null)
            {
                RadioDataModified(sender, RadioConnType.USB);
            }
            else if (status.IndexOf("GetConfigInfo Completed") >= 0 && RadioConfigFileExtracted != null)
            {
                RadioConfigFileExtracted(sender, RadioConnType.USB);
            }

            try
            {
                // Per-file bookkeeping needs a file name and one of the three file actions; other
                // events only get the step rows, failure and report handling below.
                if (fileName != String.Empty)
                {
                    if (action == ActionType.ProgramVA || action == ActionType.RemoveAudio || action == ActionType.ExtractAudio)
                    {
                        int count = 0, countRemaining = 0, processPercentage = 0;

                        string strTSuccessProgram = string.Empty, strTSuccessExtract = string.Empty;

                        if (action == ActionType.ProgramVA)
                            strTSuccessProgram = Translate.Translate("SuccProg").ToString();
                        else if (action == ActionType.ExtractAudio)
                            strTSuccessExtract = Translate.Translate("SuccExtract").ToString();
                        else if (action == ActionType.RemoveAudio)
                            strTSuccessProgram = Translate.Translate("SuccRemove").ToString();

                        // Finds the first row for this file that is still Idle and settles it; a
                        // row with the same name that is already Successful or Failed is passed
                        // over, so repeated names are settled one event at a time.
                        foreach (RadioTaskProgress.ProcessCollection radioTaskProgress in connection.Currentprogress.ProcessCollections)
                        {
                            // The name match ignores case here, unlike the failure loop further
                            // down.
                            if (radioTaskProgress.sprocess.ToUpper() == fileName.ToUpper())
                            {
                                if (radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString())
                                {
                                    // A result other than Success marks the row Failed.
                                    radioTaskProgress.processstatus = result == ActionResult.Success ? RadioTaskProgress.ProgressStatusEnum.Successful.ToString() : RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    if (connection == null)
                                        break;
                                    // Each settled file adds a (file name, result) pair; the
                                    // completion handler joins these into the event-log text.
                                    this.usbVAEventLog.Add(new Tuple<string, string>(fileName, result.ToString()));
                                    break;
                                }
                            }
                        }
                        // Only rows with a non-empty process name count, so the label-only step
                        // rows inserted below never affect the percentage.
                        count = connection.Currentprogress.ProcessCollections.Count(radioTaskProgress => radioTaskProgress.sprocess != string.Empty && (radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Successful.ToString() || radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Failed.ToString()));
                        countRemaining = connection.Currentprogress.ProcessCollections.Count(radioTaskProgress => radioTaskProgress.sprocess != string.Empty);
                        // Integer division, e.g. 1 of 3 files done gives 100 / 3 = 33; with no
                        // named rows the division throws and the catch below shows the exception.
                        processPercentage = count * 100 / countRemaining;
                        // With every file settled, 3 of 3 gives 100, which is held at 99 so a
                        // progress event never reports a full 100.
                        if (processPercentage >= 99)
                            processPercentage = 99;
                        // CurrentIndex and Index carry settled and total named rows, e.g. 1 and 3;
                        // ErrorString carries the engine's latest status text.
                        connection.Currentprogress.CurrentIndex = count;
                        connection.Currentprogress.Index = countRemaining;
                        connection.Currentprogress.RadioResponseSequencePercentage = processPercentage;
                        connection.Currentprogress.ErrorString = status;
                    }
                }

                // Remove and extract tasks get summary step rows when the info reads finish; this
                // runs whether or not a file name was given.
                if (action == ActionType.RemoveAudio || action == ActionType.ExtractAudio)
                {
                    string textLstring = (action == ActionType.RemoveAudio) ? Translate.Translate("DeleteAudioFiles").ToString() : Translate.Translate("ExtractAudioFiles").ToString();

                    if (status.IndexOf("GetInfo Completed") >= 0)
                    {
                        // Both inserts go to index 0, so the list ends up with the retrieve row
                        // first, then the delete or extract row, then the existing rows.
                        connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Successful.ToString(), textLstring));
                        connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Successful.ToString(), Translate.Translate("RetrieveAudioFiles").ToString()));
                    }
                    else if (status.IndexOf("GetConfigInfo Completed") >= 0)
                    {
                        // The config-update row is placed above any rows added earlier, as the new
                        // first row.
                        connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Successful.ToString(), Translate.Translate("UpdateAudioConfig").ToString()));
                    }
                }
				
                // On failure, the first Idle row whose name equals fileName is marked Failed; when
                // the per-file loop above already settled that row, nothing matches here.
                if (result == ActionResult.Failure)
                {
                    foreach (RadioTaskProgress.ProcessCollection radioTaskProgress in connection.Currentprogress.ProcessCollections)
                    {
                        // This compare is case-sensitive, so a name differing only in case is not
                        // matched here.
                        if (radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString() && radioTaskProgress.sprocess == fileName)
                        {
                            radioTaskProgress.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                            break;
                        }
                    }
                    connection.Currentprogress.ErrorString = status;
                }

                // Pushes the updated progress to the UI for every status except the two completion
                // texts handled at the top.
                if (status.IndexOf("GetInfo Completed") < 0 && status.IndexOf("GetConfigInfo Completed") < 0)
                {
                    connection.Report.Report(connection.Currentprogress);    
                }
            }
            catch (Exception exception)
            {
                // Any exception in the update, including from the percentage division, is shown to
                // the user instead of propagating to the engine.
                ConnectionManager.DisplayExceptionMessage("Exception occured in radio voice anounciation progress update!", exception);
            }
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAProgressChanged(object sender, string status, long value, long max)");
        }

        /// <summary>
        /// Completion event handler for VA operation from the radio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="result"></param>
        private void m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)
        {
            Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)");
            VAProgrammingEngine vaProgrammingEngine;
            // As in the progress handler, a non-engine sender or a missing connection ends the
            // handler before the finally block can run.
            vaProgrammingEngine = sender as VAProgrammingEngine;
            if (vaProgrammingEngine == null)
                return;
            Connection connection;
            connection = vaProgrammingEngine.XGConnection;
            if (connection == null)
                return;
            try
            {
                string strResult = string.Empty;
                if (result == ActionResult.Success)
                {
                    switch (action)
                    {
                        // First discovery step: the radio's audio file names are known and
                        // subscribers are told the radio data changed.
                        case ActionType.GetSupportedAudioFileNames:
                            {
                                if (this.RadioDataModified != null)
                                    this.RadioDataModified(sender, RadioConnType.USB);
                                // With no audio config file name reported by the radio there is
                                // nothing more to read, so the radio is marked idle and the task
                                // ends as a successful discovery.
                                if (string.IsNullOrEmpty(vaProgrammingEngine.AudioConfigFileNameInRadio))
                                {
                                    ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.RadioSerialNumber, RadioConnType.USB);
                                    ConnectionManager.StatusEnd(connection.Currentprogress, connection.Report, RadioTaskProgress.ProgressStatusEnum.Successful, Translate.Translate("DiscoverAudioFileSucc").ToString(), connection.RadioSerialNumber, true);
                                }
                                else
                                {
                                    // Marks the retrieve row Successful; the event-log call inside
                                    // the loop writes one entry for every row visited.
                                    foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                    {
                                        if (Collection.processtype == Translate.Translate("RetrieveAudioFiles").ToString())
                                        {
                                            Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                        }
                                        // The radio description comes from the
                                        // DescriptionAttribute on the RadioName enum member; a
                                        // member without one makes the [0] index throw, which the
                                        // catch handles.
                                        if (connection != null)
                                            _operations.EventLogForRadioOperations(Translate.Translate("RetrieveAudioFiles").ToString(), connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "GetVAInfo", string.Empty, string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                    }
                                    // Step 1 of the discovery is done and progress is shown at 90
                                    // percent while the config file is read.
                                    connection.Currentprogress.CurrentIndex = 1;
                                    connection.Currentprogress.ErrorString = Translate.Translate("UpdateAudioFileRadioResponseText").ToString();
                                    connection.Currentprogress.RadioResponseSequencePercentage = 90;
                                    connection.Report.Report(connection.Currentprogress);
                                    // Starts the config-file read; this success path skips the
                                    // status reset in the finally block, so the radio stays marked
                                    // busy until a later completion.
                                    vaProgrammingEngine.GetConfigFileInfo();
                                }
                                break;
                            }
                        // Second discovery step: the config file was read, so subscribers are told
                        // and the config-update row is marked Successful.
                        case ActionType.GetAudioConfigFile:
                            {
                                if (this.RadioConfigFileExtracted != null)
                                    this.RadioConfigFileExtracted(sender, RadioConnType.USB);
                                foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                {
                                    if (Collection.processtype == Translate.Translate("UpdateAudioConfig").ToString())
                                    {
                                        Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                }
                                // Step 2 ends the discovery: the timer is stopped, progress set to
                                // 99 with Successful status, reported, and the task list cleared.
                                connection.Currentprogress.CurrentIndex = 2;
                                connection.CurrentTimer.Stop();
                                connection.Currentprogress.ProgressPercentage = 99;
                                connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                connection.Currentprogress.ErrorString = Translate.Translate("DiscoverAudioFileSucc").ToString();
                                connection.Report.Report(connection.Currentprogress);
                                ClearTaskCollection(connection);
                                break;
                            }
                        case ActionType.ProgramVA:
                        case ActionType.RemoveAudio:
                        case ActionType.ExtractAudio:
                            {
                                string strSuccessMessage = string.Empty;
                                if (action == ActionType.ProgramVA)
                                {
                                    // Default is true when no row failed; otherwise the last error
                                    // text from the progress handler is appended to the success
                                    // message, e.g. "SuccProg" text plus a space and the last
                                    // status.
                                    bool Default = connection.Currentprogress.ProcessCollections.Count(st => st.processstatus == RadioTaskProgress.ProgressStatusEnum.Failed.ToString()) == 0;
                                    strResult = Translate.Translate("SuccProg").ToString() + (!Default ? " " + connection.Currentprogress.ErrorString : string.Empty);
                                    strSuccessMessage = "ProgramVA";
                                }
                                else if (action == ActionType.RemoveAudio)
                                {
                                    strResult = Translate.Translate("SuccRemove").ToString();
                                    strSuccessMessage = "RemoveAudio";
                                }
                                else if (action == ActionType.ExtractAudio)
                                {
                                    // The saved-extract event is raised only when some extracted
                                    // name contains ".VAC", ignoring case, or when as many names
                                    // were extracted as are in AudioFilesList.
                                    if (this.RadioConfigFileExtractedSaved != null && vaProgrammingEngine.AudioFileNames != null)
                                    {
                                        if (vaProgrammingEngine.AudioFileNames.Count(file => file.ToUpper().Contains(".VAC")) > 0 || vaProgrammingEngine.AudioFileNames.Length == vaProgrammingEngine.AudioFilesList.Length)
                                            this.RadioConfigFileExtractedSaved(sender, RadioConnType.USB);
                                    }
                                    strResult = Translate.Translate("SuccExtract").ToString();
                                    strSuccessMessage = "ExtractAudio";
                                }
                                if (connection != null)
                                {
                                    string fileNames = string.Empty;
                                    if (this.usbVAEventLog != null)
                                    {
                                        foreach (Tuple<string, string> fileCollection in this.usbVAEventLog)
                                        {
                                            // Builds "name (Result) ," per file, e.g. a.wav
                                            // Success and b.wav Failure give "a.wav (Success)
                                            // ,b.wav (Failure) ," before TrimEnd removes only the
                                            // final comma.
                                            fileNames = fileNames + fileCollection.Item1 + " (" + fileCollection.Item2 + ") ,";
                                        }
                                    }
                                    _operations.EventLogForRadioOperations(strResult, connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), strSuccessMessage, fileNames.TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                    // The per-file list is started fresh after a successful file
                                    // action so the next operation logs only its own files.
                                    this.usbVAEventLog = new List<Tuple<string, string>>();
                                }
                                connection.CurrentTimer.Stop();
                                connection.Currentprogress.ProgressPercentage = 99;
                                // Blocks the calling thread for one second after showing 99
                                // percent and before the final Successful status is reported.
                                Thread.Sleep(1000);                                
                                connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                connection.Currentprogress.ErrorString = strResult;
                                connection.Report.Report(connection.Currentprogress);
                                // The task rows are cleared only after the final report so the UI
                                // receives the settled rows first.
                                ClearTaskCollection(connection);
                                break;
			    }
                    }
                    // Debug log of the action and its translated result text, written for every
                    // successful action.
                    Logger.Log(RPMLogType.Debug, "USBAndBluetoothRadioOperations", connection.RadioName + ": m_programmingEngine_VAActionCompleted(): " + action.ToString() + ": " + strResult);
                }
                else if (result == ActionResult.Failure)
                {
                    // Returning here still runs the finally block, which resets the radio status
                    // and may play the sound.
                    if (connection.Currentprogress == null)
                        return;
                    switch (action)
                    {
                        // A failed discovery step fails every row still Idle.
                        case ActionType.GetAudioConfigFile:
                        case ActionType.GetSupportedAudioFileNames:
                            {
                                foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                {
                                    if (Collection.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString())
                                    {
                                        Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    }
                                }
                                strResult = Translate.Translate("DiscoverAudioFilesFailed").ToString();
                                break;
                            }
                        case ActionType.ProgramVA:
                            {
                                // Each insert goes to index 0, so the final order is config
                                // update, retrieve, optional old VAC delete, then write, all
                                // marked Failed above the existing rows.
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("WriteAudioFiles").ToString()));
                                if (vaProgrammingEngine.IsOldVACRemoving)
                                    connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("DeleteOldVACFile").ToString()));
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("RetrieveAudioFiles").ToString()));
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("UpdateAudioConfig").ToString()));
                                // Every file row still Idle is failed, and each one gets its own
                                // event-log entry with the full file list and an info log with
                                // that row's name.
                                foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                {
                                    if (Collection.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString())
                                    {
                                        Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        if (connection != null)
                                        {
                                            string fileNames = string.Empty;
                                            if (this.usbVAEventLog != null)
                                            {
                                                foreach (Tuple<string, string> fileCollection in this.usbVAEventLog)
                                                {
                                                    fileNames = fileNames + fileCollection.Item1 + " (" + fileCollection.Item2 + ") ,";
                                                }
                                            }
                                            _operations.EventLogForRadioOperations(Translate.Translate("WriteAudioFailure").ToString(), connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "ProgramVA", fileNames.TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                        }
                                        Logger.Info(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)", "VA Operations", Collection.sprocess, "Write Audio File failed");
                                    }
                                }
                                strResult = Translate.Translate("WriteAudioFailure").ToString();
                                break;
                            }
                        // Same pattern as the write failure, with config update, retrieve and
                        // delete rows placed first in that order.
                        case ActionType.RemoveAudio:
                            {
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("DeleteAudioFiles").ToString()));
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("RetrieveAudioFiles").ToString()));
                                connection.Currentprogress.ProcessCollections.Insert(0, new RadioTaskProgress.ProcessCollection(string.Empty, RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), Translate.Translate("UpdateAudioConfig").ToString()));
                                foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                {
                                    if (Collection.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString())
                                    {
                                        Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        if (connection != null)
                                        {
                                            string fileNames = string.Empty;
                                            if (this.usbVAEventLog != null)
                                            {
                                                foreach (Tuple<string, string> fileCollection in this.usbVAEventLog)
                                                {
                                                    fileNames = fileNames + fileCollection.Item1 + " (" + fileCollection.Item2 + ") ,";
                                                }
                                            }
                                            _operations.EventLogForRadioOperations(Translate.Translate("RemoveAudioFailure").ToString(), connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "RemoveAudio", fileNames.TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                        }
                                        Logger.Info(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)", "VA Remove", Collection.sprocess, "Audio file remove has failed");
                                    }
                                }
                                strResult = Translate.Translate("RemoveAudioFailure").ToString();
                                break;
                            }
                        // Extraction failure inserts no step rows; it only fails the rows still
                        // Idle and logs each one.
                        case ActionType.ExtractAudio:
                            {
                                foreach (RadioTaskProgress.ProcessCollection Collection in connection.Currentprogress.ProcessCollections)
                                {
                                    if (Collection.processstatus == RadioTaskProgress.ProgressStatusEnum.Idle.ToString())
                                    {
                                        Collection.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        if (connection != null)
                                        {
                                            string fileNames = string.Empty;
                                            if (this.usbVAEventLog != null)
                                            {
                                                foreach (Tuple<string, string> fileCollection in this.usbVAEventLog)
                                                {
                                                    fileNames = fileNames + fileCollection.Item1 + " (" + fileCollection.Item2 + ") ,";
                                                }
                                            }
                                            _operations.EventLogForRadioOperations(Translate.Translate("ExtractAudioFailure").ToString(), connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description,connection.RadioType.ToString(), "ExtractAudio", fileNames.TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                        }
                                        Logger.Info(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)", "VA Extract", Collection.sprocess, "Audio file extraction has failed");
                                    }
                                }
                                strResult = Translate.Translate("ExtractAudioFailure").ToString();
                                break;
                            }
                    }
                    string s;
                    s = connection.RadioName + ": m_programmingEngine_VAActionCompleted(): " + action.ToString() + ": " + strResult;
                    Logger.Log(RPMLogType.Debug, "USBAndBluetoothRadioOperations", s);
                    // Common failure close: stop the timer, mark the task Failed with the action's
                    // message, report it when a reporter exists, then clear the task rows.
                    if (connection != null)
                    {
                        connection.CurrentTimer.Stop();
                        if (connection.Currentprogress != null)
                        {
                            connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                            connection.Currentprogress.ErrorString = strResult;
                        }
                        if (connection.Report != null)
                            connection.Report.Report(connection.Currentprogress);
                        ClearTaskCollection(connection);
                        // This summary entry takes its progress type from the engine's own
                        // Currentprogress, not the connection's.
                        if (connection != null)
                            _operations.EventLogForRadioOperations("VA Operation Failed :" + action.ToString(), connection.RadioSerialNumber, ((DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), vaProgrammingEngine.Currentprogress.ProgressType, string.Empty, string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception in either branch is shown to the user and plays the failure sound;
                // the finally block still runs.
                ConnectionManager.DisplayExceptionMessage(Translate.Translate("ExceptionVAActionComplete").ToString(), exception);
                CommonFunctionalities.StatusFailSound();
            }
            finally
            {
                // && binds before ||, so the busy flag is cleared on any non-Success result and on
                // success of any action other than GetSupportedAudioFileNames and the enum's
                // default value.
                if (action != default(ActionType) && action != ActionType.GetSupportedAudioFileNames || result != ActionResult.Success)
                    ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, connection.RadioSerialNumber, RadioConnType.USB);
                // The sound follows the reported result, not whether an exception occurred, so a
                // caught exception on a successful result can play both sounds.
                if (this.readSuccessSound)
                {
                    if (result == ActionResult.Success)
                    {
                        CommonFunctionalities.StatusPlaySound();
                    }
                    else
                    {
                        CommonFunctionalities.StatusFailSound();
                    }
                }
            }
            Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.Programming, "USBAndBluetoothRadioOperations", "m_programmingEngine_VAActionCompleted(object sender, ActionType action, ActionResult result)");
        }

        #endregion VA Event Handlers

    }

    #endregion USBAndBluetoothRadioOperations Class
}
