/*
 * Handles a completion event from the radio programming engine while holding the instance lock,
 * and turns the finished action and its Success or Failure result into updates of the connection's
 * shared progress record. File sends and overwrite-with-activate finish one item per event and
 * close the whole task only when the last item is reached. Other actions go through a success
 * switch or a failure switch, which picks a translated message, marks items, reports through the
 * connection or ConnectionManager.StatusEnd, and writes an event-log entry. Firmware completions
 * also check the LTE request and result, and the send and firmware paths remove staged files from
 * the per-radio folder. A finally block runs after every return: it plays the result sound,
 * updates the radio's busy status, resets the engine after firmware and, for rmvxg200p3 radios,
 * re-reads radio info and raises USBConnectionChanged.
 */
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using RPM2_Utilities;
using RadioName = RPM2_Utilities.Radios;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RPM2_RadioOperations
{
    public partial class USBAndBluetoothRadioOperations : IRadioOperations, IDisposable
    {
        /// <summary>
        /// Triggered radio send file progress completed status
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="action">ActionType</param>
        /// <param name="result">ActionResult</param>
        private void m_programmingEngine_ActionCompleted(object sender, ActionType action, ActionResult result)
        {
            // Holds this instance's monitor for the whole handler, so completion events are
            // handled one at a time. Everything below runs while the lock is held, including the
            // event calls, the StatusEnd calls and the five-second wait after rmvxg200p3 firmware.
            lock (this)
            {
                // Set only on paths that finished a send, activate, remove, revert or firmware
                // install for an rmvxg200p3 radio. It is declared outside the try because the
                // finally block reads it to re-query the radio.
                bool bProceed = false;
                // Each early return inside this try still runs the finally block, so the sounds,
                // the busy-status update and the engine reset happen on those paths too.
                try
                {
                    // A null sender casts to null and returns at the next check. A sender of
                    // another type throws InvalidCastException, which the catch block reports.
                    XGProgrammingEngine programingEngine = (XGProgrammingEngine)sender;
                    if (programingEngine == null) return;

                    // The connection carries the per-radio state this handler edits:
                    // Currentprogress with its ProcessCollections, CurrentIndex and ErrorString,
                    // the Report sink, CurrentTimer, and the LTE request and result.
                    Connection connection = programingEngine.XGConnection;

                    // Without a connection or a progress record there is nothing to update, so the
                    // handler leaves before any branch runs; finally still runs.
                    if ((connection == null) || (connection.Currentprogress == null))
                        return;
                    // File sends share the per-item path below with activations the engine flagged
                    // as overwrite-with-activate. An ActivateFile completion without that flag
                    // falls through to the generic ActivateFile cases further down.
                    if (action == ActionType.SendFiles ||
                        (action == ActionType.ActivateFile &&
                        programingEngine.IsOverriteWithActivate == true))
                    {
                        // Only a final Success or Failure is handled here. Any other result for
                        // these actions skips this block, matches neither of the switches below,
                        // and leaves only the finally block to do work.
                        if (result == ActionResult.Failure || result == ActionResult.Success)
                        {
                            // Becomes true only when the loop reaches the last item of
                            // ProcessCollections. That happens when the item being finished is the
                            // last in the batch, or when no item was still in progress; the whole
                            // task is then closed. An empty collection leaves it false.
                            bool isAllProcessStatus = false;
                            // 1-based position of the item being visited; it becomes CurrentIndex
                            // for the item this event finishes.
                            int oCount = 0;
                            // Items are walked in order, and the walk stops at the first one still
                            // InProgress, which is the item this completion is applied to. Example
                            // with three items whose third is InProgress: oCount reaches 3, equals
                            // Count and sets isAllProcessStatus, then the third item is marked and
                            // the loop breaks. If the first item is InProgress, the loop breaks at
                            // oCount 1 and the task stays open.
                            foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                            {
                                oCount += 1;
                                if (oCount == connection.Currentprogress.ProcessCollections.Count)
                                {
                                    isAllProcessStatus = true;
                                }
                                // Staging-folder cleanup runs for every item visited, before the
                                // status check, so it also repeats for items finished earlier.
                                // When SaveBinaryFile is off, the whole folder named by the serial
                                // number under the accessible path is removed.
                                if (!ConnectionManager.GetConnectionManager().SaveBinaryFile)
                                {
                                    // The serial number is appended directly to the result of
                                    // GetAccessiblePath, with no separator added between them.
                                    var path = CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber;
                                    if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                                    {
                                        CommonFunctionalities.DeleteFolder(path);
                                    }

                                }
                                else
                                {
                                    // When binary files are kept, every subfolder of the per-radio
                                    // folder is removed, plus this item's .prs file; other files
                                    // in that folder stay.
                                    DirectoryInfo connectedRadioPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber);
                                    if (connectedRadioPath.Exists)
                                    {
                                        foreach (DirectoryInfo dir in connectedRadioPath.GetDirectories())
                                            CommonFunctionalities.DeleteFolder(dir.FullName);
                                        // The .prs name is the item's sprocess in lower case.
                                        // Example: serial ABC123 and sprocess Plan1 give ABC123,
                                        // the platform separator, then plan1.prs under the
                                        // accessible path.
                                        if (File.Exists(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber + Path.DirectorySeparatorChar + tItem.sprocess.ToLower() + ".prs"))
                                            CommonFunctionalities.DeleteFile(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber + Path.DirectorySeparatorChar + tItem.sprocess.ToLower() + ".prs");
                                    }
                                }

                                // Statuses are stored as strings, so processstatus must hold
                                // exactly the ToString text of a ProgressStatusEnum member for
                                // this comparison to match.
                                if (tItem.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                {
                                    var prsMPName = string.Empty;
                                    // The audit entry records "Success" in the mission-plan column
                                    // only when this item is the radio's active mission plan. The
                                    // comparison ignores case. For any other item the column is
                                    // empty, as it is when the radio has no active plan.
                                    if (connection.ActiveMissionPlan != null && connection.ActiveMissionPlan.ToUpper() == tItem.sprocess.ToUpper())
                                    {
                                        prsMPName = "Success";
                                    }
                                    // Records the 1-based position of the item just finished, for
                                    // example 2 for the second of three, before its status
                                    // changes.
                                    connection.Currentprogress.CurrentIndex = oCount;
                                    // The item's result mirrors the engine's result: Failure gives
                                    // Failed and Success gives Successful.
                                    tItem.processstatus = result == ActionResult.Failure ? RadioTaskProgress.ProgressStatusEnum.Failed.ToString() : RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    if (connection != null)
                                    {
                                        // The radio's display name comes from the
                                        // DescriptionAttribute on its RadioName enum member. If
                                        // that member has no such attribute, the [0] index throws,
                                        // and the catch block reports it before the log line and
                                        // the later steps run.
                                        _operations.EventLogForRadioOperations((Translator.Translate.Translate("RadioPersonalityWrittenAltered")).ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "SendFiles", tItem.sprocess, prsMPName, string.Empty /*printsetname*/, strCompleted, EventLogEntryType.Information);
                                    }
                                    // The break after this log leaves the loop, so a single
                                    // completion event never finishes more than one item.
                                    Logger.Info(Logger.ScreenType.RadioInitialization, "USBAndBluetoothRadioOperations", new object[] { "m_programmingEngine_ActionCompleted(object sender, XGProgrammingEngine.ActionType action, XGProgrammingEngine.ActionResult result)", "Radio Operations", tItem.sprocess, "Personality is programmed successfully" });
                                    break;
                                }
                            }
                            // Runs once the last item of the batch has been reached; it closes the
                            // communication session and finishes the whole task.
                            if (isAllProcessStatus)
                            {
                                ((XGProgrammingEngine)sender).AbortCommunication();
                                // Holds the final message passed to StatusEnd; the Success and
                                // Failure branches below always set it, because only those two
                                // results get this far.
                                string errStr = string.Empty;
                                if (result == ActionResult.Success)
                                {
                                    // Picks the combined program-and-activate message when this
                                    // completion is an overwrite-with-activate, and the plain
                                    // programming message otherwise.
                                    errStr = action == ActionType.ActivateFile && programingEngine.IsOverriteWithActivate == true ? Translator.Translate.Translate("SuccRadioProgAndActivate").ToString() : Translator.Translate.Translate("SuccRadioProg").ToString();
                                }
                                else if (result == ActionResult.Failure)
                                {
                                    // The failure text likewise depends on whether the activate
                                    // step or the send step is being reported.
                                    if (action == ActionType.ActivateFile && programingEngine.IsOverriteWithActivate == true)
                                    {
                                        errStr = Translator.Translate.Translate("FailRadioWriteActivate").ToString();
                                    }
                                    else
                                    {
                                        errStr = Translator.Translate.Translate("FailRadioWrite").ToString();
                                        // If we get the bad filename message, it is likely because the radio os on the
                                        // CRP generation and RMS is trying to send Generic 3 file.
                                        if (action == ActionType.SendFiles && ((XGProgrammingEngine)sender).AtomicProgressStatus.Contains("Bad Filename"))
                                        {
                                            errStr += " - " + "Bad Filename";
                                        }
                                    }
                                }

                                // Closes the task as Successful or Failed with the chosen message,
                                // then stops the connection's timer. Both happen only for the last
                                // item, so earlier items leave the task and the timer running.
                                ConnectionManager.StatusEnd(connection.Currentprogress, connection.Report,
                                    result == ActionResult.Success ? RadioTaskProgress.ProgressStatusEnum.Successful : RadioTaskProgress.ProgressStatusEnum.Failed, errStr, connection.RadioSerialNumber,true);
                                connection.CurrentTimer.Stop();
                            }
                            // The overwrite flag is cleared after every Success or Failure of
                            // these actions, even in the middle of a batch. A later ActivateFile
                            // completion therefore follows the generic path unless the flag is set
                            // again.
                            programingEngine.IsOverriteWithActivate = false; // reset value back
                            // Marks rmvxg200p3 radios for the radio-info refresh in finally,
                            // whether the result was Success or Failure.
                            if (programingEngine.XGConnection.RadioName == RadioName.rmvxg200p3)
                                bProceed = true;
                            // Listeners of UserProfileDiscovered hear only about Success on this
                            // path; a failed send does not raise the event.
                            if (UserProfileDiscovered != null)
                            {
                                if (result == ActionResult.Success)
                                    UserProfileDiscovered(programingEngine.XGConnection, RadioConnType.BlueTooth);
                            }

                            // Returns so the generic switches below do not handle the same
                            // completion a second time; finally still runs.
                            return;
                        }
                    }

                    // Generic handling for every other action, including ActivateFile without the
                    // overwrite flag, split into a success switch and a failure switch.
                    if (result == ActionResult.Success)
                    {
                        string errStr = string.Empty;
                        switch (action)
                        {
                            // Remove, activate and revert-to-default successes finish one item per
                            // event. The first InProgress item is marked Successful and logged,
                            // then the task is closed with StatusEnd whether or not such an item
                            // was found.
                            case ActionType.RemoveFiles:
                            case ActionType.ActivateFile:
                            case ActionType.RevertToDefaultFill:
                                // connection and programingEngine.XGConnection are the same object
                                // read at the top, so either form edits the same progress record.
                                foreach (RadioTaskProgress.ProcessCollection tItem in programingEngine.XGConnection.Currentprogress.ProcessCollections)
                                {
                                    if (tItem.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                        string eventName = string.Empty;
                                        string eventLogString = string.Empty;
                                        if (action == ActionType.RemoveUPFiles)
                                        {
                                            eventName = Translator.Translate.Translate("RemoveUserProfiles").ToString();
                                            eventLogString = Translator.Translate.Translate("RemoveUPAlter").ToString();
                                        }
                                        else
                                        {
                                            // The Event Viewer category and description follow the
                                            // action: ActivateFile gives Activate Personality,
                                            // RevertToDefaultFill gives Select Profile, and
                                            // RemoveFiles falls to Remove Personality.
                                            eventName = action == ActionType.ActivateFile ? "Activate Personality" : action == ActionType.RevertToDefaultFill ? "Select Profile" : "Remove Personality";//Event Viewer Category
                                            eventLogString = action == ActionType.ActivateFile ? "Radio personality activated and parameters likely altered" : action == ActionType.RevertToDefaultFill ? "Radio profile selected and parameters likely altered" : "Radio Personality removed and parameters likely altered";//EventViewer description
                                        }
                                        if (connection != null)
                                        {
                                            // Puts strSuccess in the mission-plan column for the
                                            // item, where the send path fills that column only for
                                            // the active mission plan.
                                            _operations.EventLogForRadioOperations(eventLogString, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), eventName, tItem.sprocess, this.strSuccess, string.Empty /*printsetname*/, strCompleted, EventLogEntryType.Information);
                                        }
                                        Logger.Info(Logger.ScreenType.RadioInitialization, "USBAndBluetoothRadioOperations", new object[] { "m_programmingEngine_ActionCompleted(object sender, ActionType action, ActionResult result)", "Radio Operations", tItem.sprocess, "Personality is active or remove successfully" });
                                        break;
                                    }
                                }
                                {
                                    // The message chosen here is what StatusEnd shows for the
                                    // task. RevertToDefaultFill uses a fixed English string, while
                                    // the other two actions use translated ones.
                                    string prsActiveRemoveStatus = string.Empty;
                                    if (action == ActionType.RemoveUPFiles)
                                    {
                                        prsActiveRemoveStatus = Translator.Translate.Translate("RemoveUserProfileSuccess").ToString();
                                    }
                                    else
                                    {
                                        prsActiveRemoveStatus = action == ActionType.ActivateFile ? Translator.Translate.Translate("PersonalityActivatedSuccess").ToString() : action == ActionType.RevertToDefaultFill ? "Profile selected successfully." : Translator.Translate.Translate("PersonalityRemovedSuccess").ToString();
                                    }
                                    // Runs even when no item was InProgress, so on this path these
                                    // three actions always end the task as Successful.
                                    ConnectionManager.StatusEnd(programingEngine.XGConnection.Currentprogress, programingEngine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Successful, prsActiveRemoveStatus, programingEngine.XGConnection.RadioSerialNumber, true);
                                    if (programingEngine.XGConnection.RadioName == RadioName.rmvxg200p3)
                                        bProceed = true;
                                    // On these successes UserProfileDiscovered is raised with the
                                    // connection whenever it has a listener.
                                    if (UserProfileDiscovered != null)
                                    {
                                        UserProfileDiscovered(programingEngine.XGConnection, RadioConnType.BlueTooth);
                                    }
                                }
                                break;
                            // A firmware success first checks the LTE step when one was requested,
                            // that is, when LteRequest is not None. The message and the final
                            // status start as load-code success and change only for the LTE
                            // results listed below.
                            case ActionType.SendFirmware:
                                {
                                    string firmwareInstallationCompleted = Translator.Translate.Translate("LoadCodeSuccess").ToString();
                                    // Starts as Successful and becomes Failed only for the LTE
                                    // failure results; it is the status StatusEnd receives below.
                                    RadioTaskProgress.ProgressStatusEnum radioSendFileStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    if (connection.LteRequest != LTEPEMRequest.None)
                                    {
                                        // Skipped, Accepted and Started signal ThreadManualReset
                                        // so that a thread waiting on it can continue, then return
                                        // before file cleanup and StatusEnd. In finally, Started
                                        // still resets the engine to RadioStop, while Accepted and
                                        // Skipped keep its SendFirmware state.
                                        if (connection.LteResult == LTEPEMResult.Skipped || connection.LteResult == LTEPEMResult.Accepted || connection.LteResult == LTEPEMResult.Started)
                                        {
                                            connection.ThreadManualReset.Set();
                                            return;
                                        }
                                        else if (connection.LteResult == LTEPEMResult.IncorrectLte || connection.LteResult == LTEPEMResult.LteNotOn || connection.LteResult == LTEPEMResult.LTEPowerStatusFailed || connection.LteResult == LTEPEMResult.LTENone || connection.LteResult == LTEPEMResult.NonCCMRadio)
                                        {
                                            // These LTE results turn the overall status to Failed
                                            // even though the engine reported Success. Each result
                                            // maps to its own message, and the event is logged as
                                            // an Error.
                                            radioSendFileStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                                            if (connection.LteResult == LTEPEMResult.IncorrectLte)
                                                firmwareInstallationCompleted = Translator.Translate.Translate("LTEPEMNotSupported").ToString();
                                            else if (connection.LteResult == LTEPEMResult.LteNotOn)
                                                firmwareInstallationCompleted = Translator.Translate.Translate("NoResponseLTEPowerON").ToString();
                                            else if (connection.LteResult == LTEPEMResult.LTEPowerStatusFailed)
                                                firmwareInstallationCompleted = Translator.Translate.Translate("NoResponseLTEPowerStatus").ToString();
                                            else if (connection.LteResult == LTEPEMResult.NonCCMRadio)
                                                firmwareInstallationCompleted = Translator.Translate.Translate("NonCCMRadio").ToString();
                                            else if (connection.LteResult == LTEPEMResult.LTENone)
                                                firmwareInstallationCompleted = Translator.Translate.Translate("UnableToGetLTEPartNo").ToString();

                                            if (connection != null)
                                            {
                                                // This entry passes RadioName.ToString() as the
                                                // radio column instead of the DescriptionAttribute
                                                // text, so it does not depend on that attribute
                                                // being present.
                                                _operations.EventLogForRadioOperations(firmwareInstallationCompleted, connection.RadioSerialNumber, connection.RadioName.ToString(), connection.RadioType.ToString(), "FirmwareInstall", string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                            }
                                        }
                                        else if (connection.LteResult == LTEPEMResult.Installed)
                                        {
                                            // Installed keeps the Successful status and replaces
                                            // the message with the LTE install success text.
                                            firmwareInstallationCompleted = Translator.Translate.Translate("LTEPEMInstallSuccess").ToString();
                                            if (connection != null)
                                            {
                                                _operations.EventLogForRadioOperations(firmwareInstallationCompleted, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "FirmwareInstall", string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Information);
                                            }

                                        }
                                    }

                                    // For each item, the sent file is deleted from the per-radio
                                    // folder; its name is sprocess in lower case with no
                                    // extension. The folder is passed to DeleteFolder once
                                    // GetFiles finds no files directly inside it, and subfolders
                                    // are not counted.
                                    foreach (RadioTaskProgress.ProcessCollection tItem in programingEngine.XGConnection.Currentprogress.ProcessCollections)
                                    {
                                        // delete the sent file from Dir
                                        DirectoryInfo connectedRadioPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber);
                                        if (connectedRadioPath.Exists)
                                        {
                                            CommonFunctionalities.DeleteFile(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber + Path.DirectorySeparatorChar + tItem.sprocess.ToLower());
                                            if (connectedRadioPath.GetFiles().Length == 0)
                                            {
                                                CommonFunctionalities.DeleteFolder(connectedRadioPath.FullName);
                                            }
                                        }

                                        // Unless the engine is being disposed, every item is
                                        // marked Successful, including when an LTE result made the
                                        // task Failed. CurrentIndex advances by one per item but
                                        // never past Count. Example: two items starting from
                                        // CurrentIndex 0 end at 2, and a start of 2 stays at 2.
                                        if (!programingEngine.isdisposetriggered)
                                        {
                                            tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                            if (programingEngine.XGConnection.Currentprogress.CurrentIndex < programingEngine.XGConnection.Currentprogress.ProcessCollections.Count)
                                                programingEngine.XGConnection.Currentprogress.CurrentIndex++;
                                        }
                                    }

                                    // Wait for radio reset
                                    if (programingEngine.XGConnection.RadioName == RadioName.rmvxg200p3)
                                    {
                                        // The sleep happens inside the lock, so other completion
                                        // events for this instance wait as well; bProceed then
                                        // triggers GetRadioInfo in finally.
                                        System.Threading.Thread.Sleep(5000);
                                        bProceed = true;
                                    }
                                    // Passes radioSendFileStatus, so an LTE failure above ends the
                                    // task as Failed with its own message. The last argument is
                                    // false here, as on the user-profile paths, while the send and
                                    // personality paths pass true.
                                    ConnectionManager.StatusEnd(programingEngine.XGConnection.Currentprogress, programingEngine.XGConnection.Report, radioSendFileStatus, firmwareInstallationCompleted, programingEngine.XGConnection.RadioSerialNumber,false);

                                    if (connection != null)
                                    {
                                        // Logged after StatusEnd on every path that gets here,
                                        // including the LTE failures, and names the first item's
                                        // sprocess. An empty ProcessCollections makes the [0]
                                        // index throw into the catch block.
                                        _operations.EventLogForRadioOperations(Translator.Translate.Translate("LoadCodeInstall").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "FirmwareInstall", programingEngine.XGConnection.Currentprogress.ProcessCollections[0].sprocess, string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                    }
                                }
                                break;
                            // Feature-data read and write successes close the session first, then
                            // set the progress record directly instead of calling StatusEnd.
                            // CurrentIndex is set to Index, the status to Successful, the
                            // percentage to 99, and a fixed English message is stored before a
                            // single Report call.
                            case ActionType.SendFeatureData:
                            case ActionType.ExtractFeatureData:
                                {
                                    //to abort the communication
                                    ((XGProgrammingEngine)sender).AbortCommunication();
                                    connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                    connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    connection.Currentprogress.ProgressPercentage = 99;
                                    connection.Currentprogress.ErrorString = action == ActionType.ExtractFeatureData ? "Read feature data operation has completed successfully." : "Write feature data operation has completed successfully.";
                                    // Report is called once all the progress fields are set; the
                                    // per-item statuses are only updated after this call.
                                    connection.Report.Report(connection.Currentprogress);
                                    connection.CurrentTimer.Stop();

                                    foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                    // ClearTaskCollection runs before the event-log write here,
                                    // while the splash-screen case calls it after its log entry.
                                    this.ClearTaskCollection(connection);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations((Translator.Translate.Translate("ExtractSendFeatureData")).ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), action.ToString(), string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Information);
                                    }
                                    // Always records Successful, because this switch runs only
                                    // when the result is Success.
                                    Logger.Info(Logger.ScreenType.RadioInitialization, "USBAndBluetoothRadioOperations", new object[] { "m_programmingEngine_ActionCompleted(object sender, XGProgrammingEngine.ActionType action, XGProgrammingEngine.ActionResult result)", "Radio Operations", (result == ActionResult.Success) ? RadioTaskProgress.ProgressStatusEnum.Successful.ToString() : RadioTaskProgress.ProgressStatusEnum.Failed.ToString(), "Extract/Send Feature Data Successfully" });
                                }
                                break;
                            // A splash-screen install success follows the same direct progress
                            // update as feature data, with its own message and event-log key.
                            case ActionType.InstallSplashScreen:
                                {
                                    //to abort the communication
                                    ((XGProgrammingEngine)sender).AbortCommunication();
                                    connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                    connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    connection.Currentprogress.ProgressPercentage = 99;
                                    connection.Currentprogress.ErrorString = action == ActionType.InstallSplashScreen ? "Install Splash Screen operation has completed successfully." : "";
                                    connection.Report.Report(connection.Currentprogress);
                                    connection.CurrentTimer.Stop();

                                    foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(Translator.Translate.Translate("InstallSplashScreenSuccess").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), action.ToString(), string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Information);
                                    }
                                    this.ClearTaskCollection(connection);
                                }
                                break;
                            // User-profile successes map each action to a translated message and
                            // an event header. GetUserProfile is the only one of these actions
                            // that can skip StatusEnd.
                            case ActionType.DeactivateUPFile:
                            case ActionType.GetUserProfile:
                            case ActionType.SendUPFiles:
                            case ActionType.ActivateUPFile:
                            case ActionType.RemoveUPFiles:
                                {
                                    string status = string.Empty;
                                    string eventHeader = string.Empty;
                                    if (action == ActionType.DeactivateUPFile)
                                    {
                                        status = Translator.Translate.Translate("DeactivateUserProfileSuccess").ToString();
                                        eventHeader = "DeactivateUP";
                                    }
                                    else if (action == ActionType.GetUserProfile)
                                    {
                                        status = Translator.Translate.Translate("DiscoverUPSuccess").ToString();
                                        eventHeader = "GetUP";
                                    }
                                    else if (action == ActionType.SendUPFiles)
                                    {
                                        status = Translator.Translate.Translate("WriteUPSuccess").ToString();
                                        eventHeader = "WriteUP";
                                    }
                                    else if (action == ActionType.ActivateUPFile)
                                    {
                                        status = Translator.Translate.Translate("ActivateUserProfileSuccess").ToString();
                                        eventHeader = "ActivateUP";
                                    }
                                    else if (action == ActionType.RemoveUPFiles)
                                    {
                                        status = Translator.Translate.Translate("RemoveUserProfileSuccess").ToString();
                                        eventHeader = "RemoveUP";
                                    }
                                    // Make sure the GridView Icon of the connected Radio reflects in the list of UserProfile
                                    // if RadioView is in UserProfile State i.e., ViewState.UserProfile.
                                    if (UserProfileDiscovered != null)
                                    {
                                        UserProfileDiscovered(programingEngine.XGConnection, RadioConnType.BlueTooth);
                                    }
                                    // Tests the engine's m_actionType rather than the action
                                    // argument, so whether StatusEnd is skipped depends on what
                                    // the engine records as its current action.
                                    if (programingEngine.m_actionType != ActionType.GetUserProfile)
                                    {
                                        ConnectionManager.StatusEnd(programingEngine.XGConnection.Currentprogress, programingEngine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Successful, status, programingEngine.XGConnection.RadioSerialNumber,false);
                                    }
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(status, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), eventHeader, string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Information);
                                    }
                                }
                                break;
                            // An event-log extraction success updates progress directly, writes
                            // the event entry, updates the read-status row for Event logs, and
                            // raises RadioLogExtractCompleted with true.
                            case ActionType.ExtractEventLog:
                                {
                                    //to abort the communication
                                    ((XGProgrammingEngine)sender).AbortCommunication();
                                    connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                    connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    connection.Currentprogress.ProgressPercentage = 99;
                                    connection.Currentprogress.ErrorString = "Read radio event logs operation has completed successfully.";
                                    connection.Report.Report(connection.Currentprogress);
                                    connection.CurrentTimer.Stop();

                                    foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                    this.ClearTaskCollection(connection);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(Translator.Translate.Translate("EvtLogExtractSuccess").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "GetEvtLog", string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Information);
                                    }
                                    UpdateReadStatus(connection, "Event logs", RadioTaskProgress.ProgressStatusEnum.Successful, "Successfully extracted from the radio", "Completed", " read successfully");
                                    RadioLogExtractCompleted?.Invoke(connection.RadioSerialNumber, true);
                                }
                                break;
                        }
                    }
                    else if (result == ActionResult.Failure)
                    {

                        // Failure handling by action. Most cases end the task as Failed and write
                        // an Error event, but GetInfo only resets the info-request state and
                        // WriteFriendlyName reports a completed name write.
                        switch (action)
                        {
                            // A failed info query clears the task, stops the shared progress bar,
                            // clears isgetinfoinprogress, and raises RadioGetInfoFailed with null
                            // arguments.
                            case ActionType.GetInfo:
                                this.ClearTaskCollection(connection);
                                ProgressBar.StopProgressbar();
                                isgetinfoinprogress = false;
                                if (RadioGetInfoFailed != null)
                                    RadioGetInfoFailed(null, null);
                                break;
                            // A failed profile removal raises UserProfileDiscovered when it has a
                            // listener, then closes the task as Failed with true as the last
                            // StatusEnd argument.
                            case ActionType.RemoveUPFiles:
                                {
                                    // Triggered after Radio not able to Remove UserProfile.
                                    if (UserProfileDiscovered != null)
                                    {
                                        UserProfileDiscovered(programingEngine.XGConnection, RadioConnType.BlueTooth);
                                    }
                                    ConnectionManager.StatusEnd(programingEngine.XGConnection.Currentprogress, programingEngine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, Translator.Translate.Translate("RemoveUserProfileFailed").ToString(), programingEngine.XGConnection.RadioSerialNumber, true);

                                }
                                break;
                            // Failures of personality remove, personality activate and profile
                            // activate share one path. It picks the message and event header, logs
                            // an Error, sets progress to Failed with the message, fails the first
                            // InProgress item, reports, then clears the task.
                            case ActionType.RemoveFiles:
                            case ActionType.ActivateFile:
                            case ActionType.ActivateUPFile:
                                string errStr = string.Empty;
                                if (action == ActionType.RemoveUPFiles || action == ActionType.ActivateUPFile)
                                {
                                    // ActivateUPFile selects the profile activation failure text;
                                    // RemoveFiles and ActivateFile take the personality texts in
                                    // the else branch.
                                    errStr = action == ActionType.ActivateUPFile ? Translator.Translate.Translate("ActivateUserProfileFailed").ToString() : Translator.Translate.Translate("RemoveUserProfileFailed").ToString();
                                }
                                else
                                {
                                    errStr = action == ActionType.ActivateFile ? Translator.Translate.Translate("ActivatePersonalityFailed").ToString() : Translator.Translate.Translate("RemovePersonalityFailed").ToString();
                                }
                                // C# scopes a local declared in a switch section to the whole
                                // switch block. This is why the later user-profile failure case
                                // assigns eventHeader without declaring it, and renaming or moving
                                // this declaration affects that case.
                                string eventHeader = string.Empty;
                                if (action == ActionType.RemoveFiles)
                                {
                                    eventHeader = "RemoveUP";
                                }
                                else if (action == ActionType.ActivateUPFile)
                                {
                                    eventHeader = "ActivateUP";
                                }
                                else if (action == ActionType.ActivateFile)
                                {
                                    eventHeader = "ActivateFile";
                                }

                                if (connection != null)
                                {
                                    _operations.EventLogForRadioOperations(errStr, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), eventHeader, string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                }
                                // CurrentIndex is set to Index and the status to Failed; the
                                // progress percentage is left as it was.
                                connection.Currentprogress.CurrentIndex = programingEngine.XGConnection.Currentprogress.Index;
                                connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                                connection.Currentprogress.ErrorString = errStr;

                                // Only the first InProgress item becomes Failed, in the same way
                                // the success path finishes one item per event.
                                foreach (RadioTaskProgress.ProcessCollection tItem in programingEngine.XGConnection.Currentprogress.ProcessCollections)
                                {
                                    if (tItem.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        string prsActiveRemoveStatus = string.Empty;
                                        string eventName = string.Empty;
                                        if (action == ActionType.RemoveUPFiles || action == ActionType.ActivateUPFile)
                                        {
                                            eventName = action == ActionType.ActivateUPFile ? Translator.Translate.Translate("ActivateUserProfile").ToString() : Translator.Translate.Translate("RemoveUserProfiles").ToString();
                                            prsActiveRemoveStatus = action == ActionType.ActivateUPFile ? Translator.Translate.Translate("RadioActivateUserProfileFailed").ToString() : Translator.Translate.Translate("RadioRemoveUserProfileFailed").ToString();
                                        }
                                        else
                                        {
                                            // strActivatePersonality and strRemovePersonality
                                            // serve as the Event Viewer category, while the
                                            // descriptions are fixed English texts.
                                            eventName = action == ActionType.ActivateFile ? strActivatePersonality : strRemovePersonality;//Event Viewer Category
                                            prsActiveRemoveStatus = action == ActionType.ActivateFile ? "Radio personality activation failed" : "Radio Personality remove failed";
                                        }

                                        if (connection != null)
                                        {
                                            _operations.EventLogForRadioOperations(prsActiveRemoveStatus, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), eventHeader, tItem.sprocess, string.Empty, string.Empty, strFailed, EventLogEntryType.Error);
                                        }
                                        Logger.Info(Logger.ScreenType.RadioInitialization, "USBAndBluetoothRadioOperations", new object[] { "m_programmingEngine_ActionCompleted(object sender, ActionType action, ActionResult result)", "Radio Operations", tItem.sprocess, "Personality is active or remove Failed" });
                                        break;
                                    }
                                }

                                // A single Report call publishes the Failed status, the message
                                // and the item change together.
                                connection.Report.Report(programingEngine.XGConnection.Currentprogress);

                                // To Mark as read. RadioView reads the status to update instantly.
                                this.ClearTaskCollection(connection);
                                break;
                            // WriteFriendlyName appears only in the Failure switch. There it
                            // closes the session, copies the engine's _friendlyName onto the
                            // connection, reports Successful at 99 percent with the name-write
                            // success text, marks every item Successful and logs completion.
                            case ActionType.WriteFriendlyName:
                                {
                                    //to abort the communication
                                    ((XGProgrammingEngine)sender).AbortCommunication();
                                    connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                    connection.FriendlyName = ((XGProgrammingEngine)sender)._friendlyName;
                                    connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                    connection.Currentprogress.ProgressPercentage = 99;
                                    connection.Currentprogress.ErrorString = Translator.Translate.Translate("SuccessRadioNameWrite").ToString();
                                    connection.Report.Report(connection.Currentprogress);
                                    connection.CurrentTimer.Stop();

                                    foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                    {
                                        tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(Translator.Translate.Translate("SuccessRadioNameWrite").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "WriteFriendlyName", string.Empty, string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                    }
                                }
                                break;
                            // On a firmware failure the sent files are deleted first, even during
                            // disposal. Everything after that runs only when isdisposetriggered is
                            // false, so a failure caused by disposal leaves the progress record
                            // and the task collection untouched.
                            case ActionType.SendFirmware:
                                foreach (RadioTaskProgress.ProcessCollection tItem in programingEngine.XGConnection.Currentprogress.ProcessCollections)
                                {
                                    // delete the sent file from Dir
                                    DirectoryInfo connectedRadioPath = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber);
                                    if (connectedRadioPath.Exists)
                                    {
                                        CommonFunctionalities.DeleteFile(CommonFunctionalities.GetAccessiblePath() + connection.RadioSerialNumber + Path.DirectorySeparatorChar + tItem.sprocess.ToLower());
                                        if (connectedRadioPath.GetFiles().Length == 0)
                                        {
                                            CommonFunctionalities.DeleteFolder(connectedRadioPath.FullName);
                                        }
                                    }
                                }

                                if (!programingEngine.isdisposetriggered)
                                {
                                    // Sets Failed and stops the timer; the message is filled in
                                    // further below.
                                    connection.Currentprogress.CurrentIndex = programingEngine.XGConnection.Currentprogress.Index;
                                    connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                                    connection.CurrentTimer.Stop();
                                }

                                // To Mark as read. RadioView reads the status to update instantly.
                                if (!programingEngine.isdisposetriggered)
                                {
                                    // The default message is load-code failure; when an LTE
                                    // request exists, it is replaced according to LteResult.
                                    string firmwareInstallationDescription = Translator.Translate.Translate("LoadCodeFailed").ToString();

                                    if (connection.LteRequest != LTEPEMRequest.None)
                                    {
                                        if (connection.LteResult == LTEPEMResult.IncorrectRadioVersion)
                                            firmwareInstallationDescription = Translator.Translate.Translate("R7A00036OrHigherFailed").ToString();
                                        else if (connection.LteResult == LTEPEMResult.IncorrectLte)
                                            firmwareInstallationDescription = Translator.Translate.Translate("LTEPEMNotSupported").ToString();
                                        else if (connection.LteResult == LTEPEMResult.LteNotOn)
                                            firmwareInstallationDescription = Translator.Translate.Translate("NoResponseLTEPowerON").ToString();
                                        else if (connection.LteResult == LTEPEMResult.LTEPowerStatusFailed)
                                            firmwareInstallationDescription = Translator.Translate.Translate("NoResponseLTEPowerStatus").ToString();
                                        else if (connection.LteResult == LTEPEMResult.NonCCMRadio)
                                            firmwareInstallationDescription = Translator.Translate.Translate("NonCCMRadio").ToString();
                                        else
                                        {
                                            // Any other LTE result, such as Accepted, Started,
                                            // Skipped, Installed or LTENone, is turned into
                                            // InstallFailed here, so later readers of LteResult
                                            // see the failure.
                                            firmwareInstallationDescription = Translator.Translate.Translate("LTEPEMInstallFailed").ToString();
                                            connection.LteResult = LTEPEMResult.InstallFailed;
                                        }
                                    }

                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + firmwareInstallationDescription;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(firmwareInstallationDescription, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "FirmwareInstall", string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                    }
                                    connection.Currentprogress.ErrorString = firmwareInstallationDescription;
                                    // CurrentIndex is forced to 1 and only the first item is
                                    // marked Failed. ProcessCollections must hold at least one
                                    // item, or the [0] index throws into the catch block.
                                    connection.Currentprogress.CurrentIndex = 1;
                                    connection.Currentprogress.ProcessCollections[0].processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    connection.Report.Report(programingEngine.XGConnection.Currentprogress);
                                }

                                if ((!programingEngine.isdisposetriggered) && (programingEngine.XGConnection.Currentprogress.ProcessCollections.Count > 0))
                                {
                                    if (programingEngine.XGConnection.Currentprogress.ProcessCollections[0].processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                    {
                                        programingEngine.XGConnection.Currentprogress.ProcessCollections[0].processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        string firmwareInstallationCompleted = Translator.Translate.Translate("LoadCodeInstallFailed").ToString();
                                        if (connection != null)
                                        {
                                            _operations.EventLogForRadioOperations(firmwareInstallationCompleted, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), "FirmwareInstall", programingEngine.XGConnection.Currentprogress.ProcessCollections[0].sprocess, string.Empty, string.Empty, strCompleted, EventLogEntryType.Information);
                                        }
                                        Logger.Info(Logger.ScreenType.RadioInitialization, "USBAndBluetoothRadioOperations", new object[] { "m_programmingEngine_ActionCompleted(object sender, ActionType action, ActionResult result)", "Radio Operations", programingEngine.XGConnection.Currentprogress.ProcessCollections[0].sprocess, "Load code is install Failed" });
                                    }
                                }
                                if (!programingEngine.isdisposetriggered)
                                {
                                    // To Mark as read. RadioView reads the status to update instantly.
                                    this.ClearTaskCollection(connection);
                                }
                                break;
                            // On a feature-data failure the default message says the feature file
                            // does not exist. For SendFeatureData only, an Aborted last session
                            // gives the communication-lost text and a GeneralError gives the
                            // write-failed text. Example: ExtractFeatureData after an Aborted
                            // session still shows the file-not-exist text.
                            case ActionType.SendFeatureData:
                            case ActionType.ExtractFeatureData:
                                {
                                    XGProgrammingEngine XGPengine = (XGProgrammingEngine)sender;
                                    if (XGPengine != null)
                                    {
                                        //to abort the communication
                                        XGPengine.AbortCommunication();
                                        connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                        connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                                        connection.Currentprogress.ProgressPercentage = 99;
                                        connection.Currentprogress.ErrorString = Translator.Translate.Translate("FeatureFileNotExist").ToString();
                                        if ((XGPengine.m_lastSessionResult == TorteMex.FillLoaderEngine.ProgSessionCompleteResult.Aborted) && (action == ActionType.SendFeatureData))
                                            connection.Currentprogress.ErrorString = Translator.Translate.Translate("FeatureDataWriteFailedCommLost").ToString();
                                        else if ((XGPengine.m_lastSessionResult == TorteMex.FillLoaderEngine.ProgSessionCompleteResult.GeneralError) && (action == ActionType.SendFeatureData))
                                            connection.Currentprogress.ErrorString = Translator.Translate.Translate("FeatureFileWriteFailed").ToString();
                                        connection.Report.Report(connection.Currentprogress);
                                        // The timer stops after the Report, and then every item is
                                        // marked Failed, not only the one InProgress.
                                        connection.CurrentTimer.Stop();

                                        foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                        {
                                            tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        }
                                        string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                        Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                        if (connection != null)
                                        {
                                            _operations.EventLogForRadioOperations(Translator.Translate.Translate("ExtractSendFeatureDataFailed").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), action.ToString(), string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                        }
                                        // To Mark as read. RadioView reads the status to update instantly.
                                        this.ClearTaskCollection(connection);
                                    }
                                }
                                break;
                            // A splash-screen failure follows the same steps as the feature-data
                            // failure path, with a fixed English message and its own event-log
                            // key.
                            case ActionType.InstallSplashScreen:
                                {
                                    XGProgrammingEngine XGPengine = (XGProgrammingEngine)sender;
                                    if (XGPengine != null)
                                    {
                                        //to abort the communication
                                        XGPengine.AbortCommunication();
                                        connection.Currentprogress.CurrentIndex = connection.Currentprogress.Index;
                                        connection.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                                        connection.Currentprogress.ProgressPercentage = 99;
                                        connection.Currentprogress.ErrorString = action == ActionType.InstallSplashScreen ? "Install Splash Screen failed" : "";
                                        connection.Report.Report(connection.Currentprogress);
                                        connection.CurrentTimer.Stop();

                                        foreach (RadioTaskProgress.ProcessCollection tItem in connection.Currentprogress.ProcessCollections)
                                        {
                                            tItem.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        }
                                        string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                        Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", rString);
                                        if (connection != null)
                                        {
                                            _operations.EventLogForRadioOperations(Translator.Translate.Translate("InstallSplashScreenFailed").ToString(), connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), action.ToString(), string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                        }
                                        // To Mark as read. RadioView reads the status to update instantly.
                                        this.ClearTaskCollection(connection);
                                    }
                                }
                                break;
                            // The remaining read-style failures pick a translated message and an
                            // event header, then close the task as Failed unless the engine's
                            // action is GetUserProfile.
                            case ActionType.GetUserProfile:
                            case ActionType.SendUPFiles:
                            case ActionType.DeactivateUPFile:
                            case ActionType.ExtractUPFiles:
                            case ActionType.RadioStart:
                            case ActionType.ExtractEventLog:
                                {
                                    string status = string.Empty;
                                    // Assigns the eventHeader declared in the personality-failure
                                    // case; the assignment comes before any read within this
                                    // section.
                                    eventHeader = string.Empty;
                                    if (action == ActionType.DeactivateUPFile)
                                    {
                                        status = Translator.Translate.Translate("DeactivateUserProfileFailed").ToString();
                                        eventHeader = "DeactivateUP";
                                    }
                                    else if (action == ActionType.GetUserProfile)
                                    {
                                        status = Translator.Translate.Translate("UPDiscoverFailed").ToString();
                                        eventHeader = "GetUP";
                                    }
                                    else if (action == ActionType.SendUPFiles)
                                    {
                                        status = Translator.Translate.Translate("WritingUPFailed").ToString();
                                        eventHeader = "WriteUP";
                                    }
                                    else if (action == ActionType.ExtractUPFiles)
                                    {
                                        status = Translator.Translate.Translate("UPExtractFailed").ToString();
                                        eventHeader = "ReadUP";
                                    }
                                    else if (action == ActionType.RadioStart)
                                    {
                                        status = Translator.Translate.Translate("ReadPersFail").ToString();
                                        eventHeader = "ExtractFiles";
                                        // Clearing isMoreFileAvailableToRead lets finally treat a
                                        // failed RadioStart as finished, so the busy-status update
                                        // is not skipped.
                                        isMoreFileAvailableToRead = false;
                                    }
                                    else if (action == ActionType.ExtractEventLog)
                                    {
                                        status = Translator.Translate.Translate("ReadEventLogFail").ToString();
                                        eventHeader = "ExtractFiles";
                                        isMoreFileAvailableToRead = false;
                                        // Listeners receive false for the event-log read, the
                                        // counterpart of the true sent on success.
                                        RadioLogExtractCompleted?.Invoke(connection.RadioSerialNumber, false);
                                    }
                                    if (programingEngine.m_actionType != ActionType.GetUserProfile)
                                        // For UserProfile Read Screen: Hide Error Message in Event box since the same event is logged in Event Manager
                                    {
                                        ConnectionManager.StatusEnd(programingEngine.XGConnection.Currentprogress, programingEngine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, status, programingEngine.XGConnection.RadioSerialNumber, false);
                                    }
                                    string rString = connection.RadioName.ToString() + ": m_programmingEngine_ActionCompleted(): " + action.ToString() + ": " + connection.Currentprogress.ErrorString;
                                    Logger.Log(RPMLogType.Info, "USBAndBluetoothRadioOperations", status);
                                    if (connection != null)
                                    {
                                        _operations.EventLogForRadioOperations(status, connection.RadioSerialNumber, ((System.ComponentModel.DescriptionAttribute)connection.RadioName.GetType().GetField(connection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description, connection.RadioType.ToString(), eventHeader, string.Empty, string.Empty, string.Empty, (result == ActionResult.Success) ? strCompleted : strFailed, EventLogEntryType.Error);
                                    }
                                }
                                break;
                            // Failures of actions not listed, such as RevertToDefaultFill, are
                            // handled only by the finally block.
                            default:
                                //  nothing to do nor do anything but let the try {} catch block to end
                                break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from the branches above, such as a cast failure, a missing
                    // DescriptionAttribute or an index into an empty ProcessCollections, is shown
                    // through DisplayExceptionMessage with a fail sound. The progress record may
                    // be left partly updated.
                    ConnectionManager.DisplayExceptionMessage("Exception occured in radio action completed status", ex);
                    CommonFunctionalities.StatusFailSound();
                }
                finally
                {
                    // programingEngine is scoped to the try block and is not visible here, so
                    // sender is cast again; a null sender gives null.
                    XGProgrammingEngine tXGProgrammingEngine = (XGProgrammingEngine)sender;
                    // When readSuccessSound is set, the sound follows the engine's result, not
                    // whether the handler finished cleanly. After an exception on a Success
                    // result, the catch's fail sound is followed by the success sound.
                    if (readSuccessSound)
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

                    if (tXGProgrammingEngine != null)
                    {
                        // While the engine's action is RadioStart and isMoreFileAvailableToRead is
                        // true, validAction is false and the status update and engine reset below
                        // are skipped. The RadioStart failure path clears that flag so the update
                        // takes place.
                        bool validAction = true;
                        if (tXGProgrammingEngine.m_actionType == ActionType.RadioStart && isMoreFileAvailableToRead)
                            validAction = false;
                        if (tXGProgrammingEngine.XGConnection != null && validAction)
                        {
                            // Info and profile-discovery queries leave the radio's busy status
                            // unchanged.
                            if (tXGProgrammingEngine.m_actionType != ActionType.GetInfo && tXGProgrammingEngine.m_actionType != ActionType.GetUserProfile)
                            {
                                // The device counts as busy while any item is still InProgress: a
                                // Successful item followed by an InProgress one gives true, and
                                // all finished gives false. A null Currentprogress or
                                // ProcessCollections turns the lifted comparison null > 0 into
                                // false, so busy is false.
                                bool deviceBusy = tXGProgrammingEngine.XGConnection.Currentprogress?.ProcessCollections?.Count > 0 ? tXGProgrammingEngine.XGConnection.Currentprogress.ProcessCollections.Any(x => x.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString()) : false;
                                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(deviceBusy, tXGProgrammingEngine.XGConnection.RadioSerialNumber, RadioConnType.BlueTooth);
                            }

                            // After firmware the engine is reset to RadioStop with NotResult,
                            // unless an LTE request exists and its result is Accepted or Skipped.
                            // In those two cases the engine's SendFirmware action and its result
                            // are left as they are.
                            if ((tXGProgrammingEngine.m_actionType == ActionType.SendFirmware && tXGProgrammingEngine.XGConnection.LteRequest == LTEPEMRequest.None) || (tXGProgrammingEngine.m_actionType == ActionType.SendFirmware && tXGProgrammingEngine.XGConnection.LteRequest != LTEPEMRequest.None && tXGProgrammingEngine.XGConnection.LteResult != LTEPEMResult.Accepted && tXGProgrammingEngine.XGConnection.LteResult != LTEPEMResult.Skipped))
                            {
                                tXGProgrammingEngine.currentactionresult = ActionResult.NotResult;
                                tXGProgrammingEngine.m_actionType = ActionType.RadioStop;
                            }
                        }
                    }
                    // bProceed is set only for rmvxg200p3 radios, after a send or
                    // overwrite-activate of either result, a successful remove, activate or
                    // revert, or a firmware success that did not return early. It then raises
                    // USBConnectionChanged as Refreshed on the BlueTooth type.
                    if (bProceed == true)
                    {
                        tXGProgrammingEngine.GetRadioInfo();// Get information about radio after firmware install/ Refresh radio connection
                        if (USBConnectionChanged != null)
                            USBConnectionChanged(RadioConnectionOperation.Refreshed, RadioConnType.BlueTooth, string.Empty, true);
                    }
                }
            }
        }
    }
}
