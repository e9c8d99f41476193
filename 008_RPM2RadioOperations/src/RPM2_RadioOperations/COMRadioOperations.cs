/*
 * Runs radio jobs over serial (COM) ports. Each port is wrapped in a COMConnection with its own
 * COMProgrammingEngine, and discovery, personality, VA file, flash-format and code-load jobs are
 * started through RadioAsyncTaskExecution. CreateCOMProgrammingEnging routes each engine it builds
 * back to the handlers here. Those handlers close jobs: they report the connection's
 * Currentprogress, cancel and remove its Taskcollection entry by device path, release the
 * operation lock, write the event log and raise this class's events. A discovery round ends only
 * when COMPortInfomationRetrieved has counted an answer for every port RetrieveCOMPorts expected.
 * VA results are gathered per file in comVAEventLog and logged when the job ends.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// Each instance keeps its own discovery counters and connectionList. The in-progress flag and
    /// the status strings are static, so all instances share them.
    /// </summary>
    public class COMRadioOperations : IDisposable
    {
        /// <summary>
        /// The ConnectionManager passed in. Its indexer [path, RadioConnType.COM] is where
        /// connections get registered, and it supplies the AudioConfigPath that each discovery path
        /// copies into its engines and the event-log writer.
        /// </summary>
        private ConnectionManager _operations;
        /// <summary>
        /// Static, so only one discovery runs at a time across all instances: RetrieveCOMPorts and
        /// FindCOMPorts return without work while it is true. It is cleared on an exception, when
        /// nothing needs polling, at the end of FindCOMPorts, or by COMPortInfomationRetrieved once
        /// every expected port has answered.
        /// </summary>
        public static bool isCOMPortGetInfoInprogress = false;
        /// <summary>
        /// Number of ports the current discovery expects answers for. RetrieveCOMPorts sets it
        /// after the Bluetooth-enumerated ports are filtered out, and COMPortInfomationRetrieved
        /// compares both counters against it.
        /// </summary>
        int ComDevicesCount = 0;
        /// <summary>
        /// Set by PollCOMPort to the number of connections it handed over.
        /// </summary>
        int ComGetInfoCount = 0;
        /// <summary>
        /// Ports answered in the current discovery round. Ports already busy in Taskcollection are
        /// counted at once by RetrieveCOMPorts, and every COMPollPort result adds one, success or
        /// failure. When it equals ComDevicesCount, the round ends and it goes back to zero.
        /// </summary>
        int comPortRetrivedCount = 0;
        /// <summary>
        /// Advanced by an unrequested COMPollPort success, by a COMPollPort failure and by every
        /// COMGetInfo result. It is compared with ComDevicesCount only when a COMPollPort result
        /// arrives, and reset to zero when they match.
        /// </summary>
        int comPollPortCount = 0;
        private int _exitprogrammodenumber;
        /// <summary>
        /// Holds the connections built by RetrieveCOMPorts (only those not already busy) and by
        /// MultipleRadioGetInfo. VARadioInfoRetrieved, m_programmingEngine_RadioInfoRetrieved and
        /// VASingleRadioGetInfo look connections up here by device path. FindCOMPorts empties it
        /// and adds nothing back.
        /// </summary>
        List<Connection> connectionList = new List<Connection>();
        /// <summary>
        /// Used to store VA voice log 
        /// </summary>
        List<Tuple<string, string>> comVAEventLog = new List<Tuple<string, string>>();
        /// <summary>
        /// Reused to build the file list written by VAActionCompleted. Each use starts a new
        /// StringBuilder, so no text carries over between log entries.
        /// </summary>
        StringBuilder actionParam = new StringBuilder();
        /// <summary>
        /// Port names of the latest discovery. FindValidPorts filters this field in place, so it
        /// has to be filled before that call.
        /// </summary>
        List<string> portNames;
        /// <summary>
        /// Static text passed to RadioExtractCompleted, wrapped in a new StringBuilder, at the end
        /// of each personality completion in m_PersonalityActionCompleted.
        /// </summary>
        public static string isVAFileAvailble = string.Empty;
        /// <summary>
        /// Status words for event-log entries. strCompleted goes with Information entries and
        /// strFailed with Error entries.
        /// </summary>
        public static string strCompleted = "Completed";
        public static string strFailed = "Failed";
        public static string strSuccess = "Success";
        #region Events

        /// <summary>
        /// Raised from the Progress handlers set up by the job starters. The connection comes from
        /// e.progeng.XGConnection, or from the captured connection in VASingleRadioGetInfo.
        /// </summary>
        public event ProgressDelegate RadioEventProgress;

        /// <summary>
        /// Raised with null sender and arguments when the connection list should be refreshed. This
        /// happens at the end of a discovery round, after a personality read or a VA info step that
        /// asked for a refresh, and from m_programmingEngine_RadioInfoRetrieved.
        /// </summary>
        public event EventHandler ConnectionUpdate;
        /// <summary>
        /// Raised with null arguments after every COMGetInfo result and after a successful
        /// personality write.
        /// </summary>
        public event EventHandler PollportUpdate;

        #endregion Events

        #region "Delegates"
        public bool loadCodeCOMSuccessSound = false;
        /// <summary>
        /// When true, the completion handlers play the success or fail status sound. The exception
        /// paths play the fail sound whatever its value.
        /// </summary>
        public bool COMPlaySound = false;

        /// <summary>
        /// Static, so a handler attached through any instance receives the reads of all instances.
        /// m_PersonalityActionCompleted raises it after a successful COMRead and reads the verdict
        /// back through the ref parameters.
        /// </summary>
        public static event ReadCOMDelegate ReadCOMradio;

        /// <summary>
        /// Raised after a VA COMGetInfo succeeds and after a COMFormatDrive succeeds.
        /// </summary>
        public event RadioDataChangedDelegate RadioDataModified;

        /// <summary>
        /// Raised when a COMLoadVAConfig job succeeds, before its progress is closed.
        /// </summary>
        public event RadioDataChangedDelegate RadioConfigFileExtracted;

        /// <summary>
        /// Raised after a successful VA COMRead when a .VAC file was among the names, or when the
        /// name and file-list lengths match.
        /// </summary>
        public event RadioDataChangedDelegate RadioConfigFileExtractedSaved;

        /// <summary>
        /// Raised with the connection as sender when a COMPollPort flagged IsPollPortRequested
        /// succeeds.
        /// </summary>
        public event RadioDataChangedDelegate COMPollPortRequested;

        /// <summary>
        /// Raised after a VA program or remove succeeds. It is also raised after one fails when
        /// CheckUnSupportedRadios returns true for the radio.
        /// </summary>
        public event RadioDataChangedDelegate VAProgramCompleted;

        /// <summary>
        /// Raised at the end of m_PersonalityActionCompleted whatever the action or result, once
        /// the earlier steps have not thrown.
        /// </summary>
        public event RadioExtractCompletedDelegate RadioExtractCompleted;
        #endregion

        /// <summary>
        /// Stores the ConnectionManager used for registration, the audio config path and event
        /// logging.
        /// </summary>
        public COMRadioOperations(ConnectionManager operations)
        {
            _operations = operations;
        }

        /// <summary>
        /// Copied into each connection's engine by ReadPersonality before a read starts. The other
        /// job starters do not pass it on.
        /// </summary>
        public int ExitProgramModeNumber
        {
            get { return _exitprogrammodenumber; }
            set { _exitprogrammodenumber = value; }
        }

        #region COM Discovery
        /// <summary>
        /// For discover, all connection will be added and after the retrived, checks if it is able to open connection , otherwise it will be removed.
        /// </summary>
        public async void RetrieveCOMPorts(bool isPollPortRequired = false)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "RetrieveCOMPorts()");
            // discoverConnection and progresslist grow together, so entry i of one belongs to
            // entry i of the other when both go to GetCOMPortsInfo.
            List<Connection> discoverConnection = new List<Connection>();
            List<IProgress<RadioTaskAsyncExProgress>> progresslist = new List<IProgress<RadioTaskAsyncExProgress>>();
            // A call made while a discovery is already running does nothing except trace.
            if (!isCOMPortGetInfoInprogress)
            {
                try
                {
                    ProgressBar.ShowProgressBar(Convert.ToString(Translate.Translate("DiscoverCOM")));
                    this.comPortRetrivedCount = 0;
                    isCOMPortGetInfoInprogress = true;
                    // Distinct drops repeated names, so each port yields one connection.
                    this.portNames = SerialPort.GetPortNames().Distinct().ToList();
                    // Removes the ports WMI reports as Bluetooth-enumerated before the count is
                    // taken. ComDevicesCount therefore covers only the ports that remain.
                    FindValidPorts();
                    ComDevicesCount = this.portNames.Count();
                    ConnectionManager conManager = ConnectionManager.GetConnectionManager();
                    // The manager's COM list and connectionList are emptied before the loop.
                    // Polled connections come back into the manager only through
                    // COMPortInfomationRetrieved.
                    conManager.ClearRadioList(RadioConnType.COM);
                    connectionList.Clear();
                    foreach (var comDevic in this.portNames)
                    {
                        int ComPortNumber;
                        string portnbr = string.Empty;
                        // Concatenates every digit in the name, so "COM12" gives "12" and port 12.
                        // A name with no digit leaves portnbr empty; Convert.ToInt32 then throws,
                        // and the catch below ends the whole discovery.
                        for (int i = 0; i < comDevic.Length; i++)
                        {
                            if (Int32.TryParse(comDevic[i].ToString(), out ComPortNumber))
                                portnbr += comDevic[i].ToString();
                        }
                        COMConnection COMDevice = new COMConnection();
                        COMDevice.COMDevicePath = comDevic;
                        COMDevice.RadioType = RadioConnType.COM;
                        COMDevice.COMPortNumber = Convert.ToInt32(portnbr);
                        COMDevice.SetDetails();
                        // The engine's events are routed to this instance's handlers, which is how
                        // the poll result reaches COMPortInfomationRetrieved.
                        COMProgrammingEngine comProgeng = CreateCOMProgrammingEnging(COMDevice);
                        COMDevice.COMEngine = comProgeng;
                        COMDevice.COMEngine.AudioConfigPath = _operations.AudioConfigPath;
                        // Carried to COMPortInfomationRetrieved. There, a true value raises
                        // COMPollPortRequested instead of counting toward comPollPortCount and
                        // releasing the lock.
                        COMDevice.IsPollPortRequested = isPollPortRequired;
                        // A port that already has a task in Taskcollection is not polled again and
                        // counts as answered at once. For example, with 3 ports of which 1 is
                        // busy, the round ends after 2 callbacks.
                        if (!ConnectionManager.Taskcollection.ContainsKey(comDevic))
                        {
                            discoverConnection.Add(COMDevice);
                            this.connectionList.Add(COMDevice);
                            // Each polled port gets its own Progress object. Its handler is empty,
                            // so discovery progress is not forwarded to RadioEventProgress.
                            var progress = new Progress<RadioTaskAsyncExProgress>();
                            progresslist.Add(progress);
                            progress.ProgressChanged += (s, e) =>
                            {
                            };
                        }
                        else
                        {
                            this.comPortRetrivedCount++;
                        }
                    }

                    if (discoverConnection.Count > 0)
                    {
                        // Passes the full port count, not the number actually polled. The progress
                        // bar and the static flag stay set until COMPortInfomationRetrieved has
                        // counted every port.
                        RadioAsyncTaskExecution.GetCOMPortsInfo(progresslist.ToArray(), ComDevicesCount, discoverConnection, RadioConnType.COM);

                    }
                    else
                    {
                        // Every port was busy, so no callback will arrive and the round ends here.
                        ProgressBar.StopProgressbar();
                        isCOMPortGetInfoInprogress = false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the round: the bar is stopped, the flag cleared and the
                    // error shown to the user.
                    ProgressBar.StopProgressbar();
                    isCOMPortGetInfoInprogress = false;
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("DiscoverCOMFailed")), ex);
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "RetrieveCOMPorts()");
        }

        /// <summary>
        /// For discover, all connection will be added and after the retrived, checks if it is able to open connection , otherwise it will be removed.
        /// </summary>
        public async void FindCOMPorts()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "FindCOMPorts()");
            // Shares the static flag with RetrieveCOMPorts, so neither runs while the other is
            // discovering.
            if (isCOMPortGetInfoInprogress)
                return;
            try
            {
                ProgressBar.ShowProgressBar(Convert.ToString(Translate.Translate("DiscoverCOM")));
                this.comPortRetrivedCount = 0;
                isCOMPortGetInfoInprogress = true;
                // FindValidPorts is not called on this path, so Bluetooth-enumerated ports are
                // kept and counted.
                this.portNames = SerialPort.GetPortNames().Distinct().ToList();
                ComDevicesCount = this.portNames.Count();
                ConnectionManager conManager = ConnectionManager.GetConnectionManager();
                conManager.ClearRadioList(RadioConnType.COM);
                connectionList.Clear();
                foreach (var comDevic in this.portNames)
                {
                    // Same digit extraction as RetrieveCOMPorts, using a StringBuilder: "COM3"
                    // gives 3. A name without digits throws at Convert.ToInt32 and ends the loop
                    // in the catch.
                    StringBuilder portnbr = new StringBuilder();
                    for (int i = 0; i < comDevic.Length; i++)
                    {
                        int ComPortNumber;
                        if (Int32.TryParse(comDevic[i].ToString(), out ComPortNumber))
                            portnbr.Append(comDevic[i].ToString());
                    }
                    COMConnection COMDevice = new COMConnection();
                    COMDevice.COMDevicePath = comDevic;
                    COMDevice.RadioType = RadioConnType.COM;
                    COMDevice.COMPortNumber = Convert.ToInt32(portnbr.ToString());
                    COMDevice.SetDetails();
                    COMProgrammingEngine comProgeng = CreateCOMProgrammingEnging(COMDevice);
                    COMDevice.COMEngine = comProgeng;
                    COMDevice.COMEngine.AudioConfigPath = _operations.AudioConfigPath;
                    COMDevice.IsPollPortRequested = false;
                    // Each connection is registered in the manager at once, and its port is then
                    // initialised in port order. No Taskcollection check is made and no callback
                    // is counted, so the round ends when this loop does.
                    _operations[COMDevice.COMDevicePath, RadioConnType.COM] = COMDevice;
                    COMDevice.InitCOMPort();
                }
                ProgressBar.StopProgressbar();
                // Reached only when every port was handled without an exception. The catch block
                // stops the progress bar and clears the flag as well.
                isCOMPortGetInfoInprogress = false;
            }
            catch (Exception ex)
            {
                ProgressBar.StopProgressbar();
                isCOMPortGetInfoInprogress = false;
                ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("DiscoverCOMFailed")), ex);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "FindCOMPorts()");
        }

        /// <summary>
        /// Event listener for Action complete event, will check responce from operation and removes the object if result is fail.
        /// </summary>
        /// <param name="sender">Connection class </param>
        /// <param name="action">Action type</param>
        /// <param name="result">Action Result</param>
        /// <param name="isrefreshed">Refreshed or not</param>
        private void COMPortInfomationRetrieved(object sender, RPM2_Utilities.ActionType action, RPM2_Utilities.ActionResult result, bool isrefreshed)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "COMPortInfomationRetrieved(object sender, ActionType action, ActionResult result)");
            try
            {
                // The sender has to be a COMProgrammingEngine, or the cast throws into the catch.
                // A null sender or a null XGConnection returns with nothing changed.
                COMProgrammingEngine eventENginCOMInfo = (COMProgrammingEngine)sender;
                if (eventENginCOMInfo == null)
                    return;

                COMConnection eventCOMConn = (COMConnection)eventENginCOMInfo.XGConnection;
                if (eventCOMConn == null)
                    return;

                if (result == RPM2_Utilities.ActionResult.Success)
                {
                    #region Success Action
                    if (action == RPM2_Utilities.ActionType.COMPollPort)
                    {
                        // Re-registers the connection, counts the port as answered and marks it
                        // available.
                        _operations[eventCOMConn.COMDevicePath, RadioConnType.COM] = eventCOMConn; //Update connection information in connection manager.
                        this.comPortRetrivedCount++;
                        eventCOMConn.IsCOMPortAvailable = true;

                        // A requested poll clears its flag and hands the connection to
                        // COMPollPortRequested listeners. On this branch the lock is not released
                        // and comPollPortCount does not move; an unrequested poll advances
                        // comPollPortCount instead.
                        if (eventCOMConn.IsPollPortRequested)
                        {
                            eventCOMConn.IsPollPortRequested = false;
                            if (COMPollPortRequested != null)
                                COMPollPortRequested(eventCOMConn, null);
                        }
                        else
                        {
                            this.comPollPortCount++;
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                        }

                    }
                    else if (action == RPM2_Utilities.ActionType.COMGetInfo)
                    {
                        // A version-info read succeeded. All steps are marked successful, both
                        // timers stop, and progress is reported at 99 percent with the success
                        // text before the job is cancelled.
                        _operations[eventCOMConn.COMDevicePath, RadioConnType.COM] = eventCOMConn;//Update connection information in connection manager.

                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                        }
                        eventCOMConn.Currentprogress.CurrentIndex = 1;
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressPercentage = 99;
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                        if (eventCOMConn.Currentprogress.AsyncTimer != null)
                            eventCOMConn.Currentprogress.AsyncTimer.Stop();
                        eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("ReadVersionInfoSuccess"));
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        // Jobs are keyed by device path. Cancelling before removal stops the
                        // running task, and the ContainsKey check means a second completion for
                        // the same path finds nothing to cancel.
                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                        this.comPollPortCount++;
                        if (eventCOMConn != null)
                        {
                            // The serial number in the log falls back from RadioSerialNumber to
                            // RadioSerialNumberForLog and then to the device path. The radio name
                            // is the first DescriptionAttribute on the RadioName enum field, so a
                            // Radios value without one makes the [0] index throw into the catch.
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "COM PollPort", string.Empty, string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);

                        }
                    }
                    if (COMPlaySound)
                        CommonFunctionalities.StatusPlaySound();
                    #endregion Success Action
                }
                else if (result == RPM2_Utilities.ActionResult.Failure)
                {
                    #region Failed Action
                    if (action == RPM2_Utilities.ActionType.COMPollPort)
                    {
                        // A failed poll still counts the port as answered, so a silent port does
                        // not hold the round open. The port is marked unavailable, its request
                        // flag is cleared and its lock released.
                        _operations[eventCOMConn.COMDevicePath, RadioConnType.COM] = eventCOMConn; //Update connection information in connection manager.
                        this.comPortRetrivedCount++;
                        this.comPollPortCount++;
                        eventCOMConn.IsCOMPortAvailable = false;
                        eventCOMConn.IsPollPortRequested = false;
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                    }
                    else if (action == RPM2_Utilities.ActionType.COMGetInfo)
                    {
                        // A failed version-info read: every step is marked failed and the report
                        // goes out with Failed status, but ProgressPercentage is left as it was.
                        _operations[eventCOMConn.COMDevicePath, RadioConnType.COM] = eventCOMConn; //Update connection information in connection manager.

                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                        }
                        eventCOMConn.Currentprogress.CurrentIndex = 1;
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                        if (eventCOMConn.Currentprogress.AsyncTimer != null)
                            eventCOMConn.Currentprogress.AsyncTimer.Stop();
                        // The translated failure line is prefixed only when the engine left a
                        // message. An empty ErrorString stays empty in both the report and the
                        // log.
                        if (eventCOMConn.Currentprogress.ErrorString.Length > 0)
                        {
                            eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("ReadVersionInfoFailed")) + Environment.NewLine + eventCOMConn.Currentprogress.ErrorString;
                        }
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }

                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                        this.comPollPortCount++;
                        if (eventCOMConn != null)
                        {
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "COM PollPort", string.Empty, string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);

                        }
                    }

                    if (COMPlaySound)
                        CommonFunctionalities.StatusFailSound();
                    #endregion Failed Action
                }

                #region Update Action
                // Runs after every COMPollPort result. For example, with ComDevicesCount 3, the
                // third counted answer clears the static flag, resets the counter, raises
                // ConnectionUpdate and stops the progress bar.
                if (action == RPM2_Utilities.ActionType.COMPollPort)
                {
                    if (this.comPortRetrivedCount == ComDevicesCount)//Check if all COM does responce after attempt to open connection
                    {
                        isCOMPortGetInfoInprogress = false;
                        this.comPortRetrivedCount = 0;
                        if (ConnectionUpdate != null)
                        {
                            ConnectionUpdate(null, null);
                        }
                        ProgressBar.StopProgressbar();
                    }
                }
                // comPollPortCount is checked on its own and can reach ComDevicesCount in a
                // different callback from comPortRetrivedCount. When both match in the same call,
                // ConnectionUpdate is raised once by each check.
                if (action == RPM2_Utilities.ActionType.COMPollPort)
                {
                    if (this.comPollPortCount == ComDevicesCount)//Check if all COM does responce after attempt to open connection
                    {
                        this.comPollPortCount = 0;
                        if (ConnectionUpdate != null)
                        {
                            ConnectionUpdate(null, null);
                        }
                    }
                }

                // Every COMGetInfo result, success or failure, is signalled through
                // PollportUpdate.
                if (action == RPM2_Utilities.ActionType.COMGetInfo && PollportUpdate != null)
                {
                    PollportUpdate(null, null);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are shown with a fail sound. Counters already advanced in this call
                // stay advanced.
                ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ReadVersionInfoException")), ex);
                CommonFunctionalities.StatusFailSound();
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "COMPortInfomationRetrieved(object sender, ActionType action, ActionResult result)");

        }

        /// <summary>
        /// Event listener for Action complete event, will check responce from operation and removes the object if result is fail.
        /// </summary>
        /// <param name="sender">Connection class </param>
        /// <param name="action">Action type</param>
        /// <param name="result">Action Result</param>
        /// <param name="isrefreshed">Refreshed or not</param>
        private void m_PersonalityActionCompleted(object sender, RPM2_Utilities.ActionType action, RPM2_Utilities.ActionResult result, string persoanlityName, string esn, bool isRefreshNeed)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "m_PersonalityActionCompleted(object sender, ActionType action, ActionResult result)");
            try
            {
                // Same sender handling as COMPortInfomationRetrieved: a wrong type throws into the
                // catch, and a null engine or connection returns at once.
                COMProgrammingEngine eventENginCOMInfo = (COMProgrammingEngine)sender;
                if (eventENginCOMInfo == null)
                    return;
                COMConnection eventCOMConn = (COMConnection)eventENginCOMInfo.XGConnection;
                if (eventCOMConn == null)
                    return;
                string ReadErrCode = string.Empty;

                // A COMRead the engine reports as successful is checked again by the ReadCOMradio
                // listeners before it is treated as a success.
                if (action == RPM2_Utilities.ActionType.COMRead && result == RPM2_Utilities.ActionResult.Success)
                {
                    // The port number is made from the digits of the device path, so "COM7" gives
                    // 7. If the digits do not parse as Int16, comPort stays 0.
                    char[] stringArray = eventCOMConn.COMDevicePath.Where(t => Char.IsDigit(t)).ToArray();
                    Int16 comPort = 0;
                    Int16.TryParse(new string(stringArray), out comPort);
                    bool isSuccessStatus = true;
                    // The listener gets the read folder path (accessible path, device path,
                    // "-XG-Read" and the personality name), the port, the active plan, the radio
                    // name and the ESN. It answers through isSuccessStatus and ReadErrCode.
                    if (ReadCOMradio != null)
                        ReadCOMradio(CommonFunctionalities.GetAccessiblePath() + eventCOMConn.COMDevicePath + "-XG-Read\\" + persoanlityName, comPort, eventCOMConn.ActiveMissionPlan, true, eventCOMConn.RadioName, ref isSuccessStatus, ref ReadErrCode, esn);

                    // A listener that reports failure turns the result into Failure, so this read
                    // is handled by the failure branch below.
                    if (!isSuccessStatus)
                    {
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                        result = RPM2_Utilities.ActionResult.Failure;
                    }
                    // A comma list of codes is translated code by code, one per line: "A,B"
                    // becomes the translation of A, a newline, the translation of B and a newline.
                    // A single code is translated without a newline.
                    if (ReadErrCode.Length > 0)
                    {
                        if (ReadErrCode.IndexOf(",") >= 0)
                        {
                            string[] splitCode = ReadErrCode.Split(',');
                            ReadErrCode = "";
                            foreach (string inputReadCode in splitCode)
                            {
                                ReadErrCode += Convert.ToString(Translate.Translate(inputReadCode)) + Environment.NewLine;
                            }
                        }
                        else
                        {
                            ReadErrCode = Convert.ToString(Translate.Translate(ReadErrCode));
                        }
                    }
                    // The lock for a COMRead is released here, before the outcome is handled; the
                    // branches below release it again.
                    ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object

                }
                string logFilePath = string.Empty;

                // When SaveBinaryFile is false, the .ee and .fl files for this personality are
                // deleted, then the folder too if that leaves it empty. For COMRead the folder
                // carries the "-Read" suffix. This runs for every action and result when the
                // folder exists and a personality name was given.
                if (!ConnectionManager.GetConnectionManager().SaveBinaryFile) //if There is no modification in .bin then rest of the bin files will be ignored 
                {
                    DirectoryInfo folder = new DirectoryInfo(CommonFunctionalities.GetAccessiblePath() + eventCOMConn.COMDevicePath + "-XG" + (action == RPM2_Utilities.ActionType.COMRead ? "-Read" : string.Empty));
                    if (folder.Exists && persoanlityName.Length > 0)
                    {
                        logFilePath = CommonFunctionalities.GetAccessiblePath() + eventCOMConn.COMDevicePath + "-XG" + (action == RPM2_Utilities.ActionType.COMRead ? "-Read" : string.Empty) + Path.DirectorySeparatorChar + persoanlityName;

                        if (File.Exists(logFilePath + ".ee"))
                        {
                            CommonFunctionalities.DeleteFile(logFilePath + ".ee");
                        }
                        if (File.Exists(logFilePath + ".fl"))
                        {
                            CommonFunctionalities.DeleteFile(logFilePath + ".fl");
                        }
                        if (folder.GetFiles().Length == 0)
                        {
                            CommonFunctionalities.DeleteFolder(folder.FullName);
                        }
                    }
                }


                if (result == RPM2_Utilities.ActionResult.Success)
                {
                    #region Success Action
                    // A successful write: all steps are marked successful, and progress is
                    // reported at 99 percent with the success text.
                    if (action == RPM2_Utilities.ActionType.COMProgram)
                    {
                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                        }
                        eventCOMConn.Currentprogress.CurrentIndex = 1;
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressPercentage = 99;
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                        eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("SuccRadioProg"));
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        // The mission plan list is rebuilt. It stays empty when the radio has no
                        // serial number; otherwise it holds only the written personality, which
                        // also becomes the active plan.
                        eventCOMConn.MissionPlanList.Clear();
                        if (eventCOMConn.RadioSerialNumber.Length > 0)
                        {
                            eventCOMConn.MissionPlanList.Add(persoanlityName);
                            eventCOMConn.ActiveMissionPlan = persoanlityName;
                        }
                        // The updated connection is registered and PollportUpdate raised before
                        // the job is cancelled and the lock released.
                        _operations[eventCOMConn.COMDevicePath, RadioConnType.COM] = eventCOMConn; //Update connection information in connection manager.
                        if (PollportUpdate != null)
                        {
                            PollportUpdate(null, null);
                        }

                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object

                        if (eventCOMConn != null)
                        {
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "SendFiles", persoanlityName, string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);
                        }
                    }
                    else if (action == RPM2_Utilities.ActionType.COMRead)
                    {
                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                        }
                        eventCOMConn.Currentprogress.CurrentIndex = 1;
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressPercentage = 99;
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                        eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("ReadPersSuccess"));
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        // SelectedPersReadCountData holds pending personality reads per device
                        // path, and each success takes one off (3 becomes 2). A count of 1 or less
                        // removes the entry. This is done only while the job is still in
                        // Taskcollection.
                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            string key = eventCOMConn.COMDevicePath;
                            Int16 i = 0;
                            if (ConnectionManager.SelectedPersReadCountData.TryGetValue(key, out i))
                            {
                                if (i > 1)
                                {
                                    ConnectionManager.SelectedPersReadCountData[key] = i = (Int16)(i - 1);
                                }
                                else
                                {
                                    ConnectionManager.SelectedPersReadCountData.Remove(key);
                                }
                            }
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }
                        // ConnectionUpdate is raised only when the engine asked for a refresh.
                        if (isRefreshNeed)
                        {
                            if (this.ConnectionUpdate != null)
                            {
                                this.ConnectionUpdate(null, null);
                            }
                        }
                        if (eventCOMConn != null)
                        {
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "ExtractFiles", persoanlityName, string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                    }

                    if (COMPlaySound)
                        CommonFunctionalities.StatusPlaySound();
                    #endregion Success Action
                }
                else if (result == RPM2_Utilities.ActionResult.Failure)
                {
                    #region Failed Action
                    if (action == RPM2_Utilities.ActionType.COMProgram)
                    {
                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                        }
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                        // A failed write keeps the engine's error text after the translated
                        // failure line, then appends ReadErrCode.
                        eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("FailRadioWrite")) + Environment.NewLine + eventCOMConn.Currentprogress.ErrorString + ReadErrCode;
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object

                        if (eventCOMConn != null)
                        {
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "SendFiles", persoanlityName, string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                        }
                    }
                    else if (action == RPM2_Utilities.ActionType.COMRead)
                    {
                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                        }
                        eventCOMConn.CurrentTimer.Stop();
                        eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                        // A failed read replaces any engine text with the generic read-failure
                        // message, so ReadErrCode does not appear in the report.
                        eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("ReadFailureGenericMessage"));
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);
                        if (ConnectionManager.Taskcollection.ContainsKey(eventCOMConn.COMDevicePath))
                        {
                            string key = eventCOMConn.COMDevicePath;
                            // A failed read drops the device's whole pending-read count instead of
                            // taking one off.
                            ConnectionManager.SelectedPersReadCountData.Remove(key);
                            ConnectionManager.Taskcollection[eventCOMConn.COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(eventCOMConn.COMDevicePath);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, eventCOMConn.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                        if (eventCOMConn != null)
                        {
                            this._operations.EventLogForRadioOperations(eventCOMConn.Currentprogress.ErrorString, !string.IsNullOrEmpty(eventCOMConn.RadioSerialNumber) ? eventCOMConn.RadioSerialNumber : (!string.IsNullOrEmpty(eventCOMConn.RadioSerialNumberForLog) ? eventCOMConn.RadioSerialNumberForLog : eventCOMConn.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])eventCOMConn.RadioName.GetType().GetField(eventCOMConn.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, eventCOMConn.COMDevicePath.ToString(), "ExtractFiles", persoanlityName, string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                        }
                    }

                    if (COMPlaySound)
                        CommonFunctionalities.StatusFailSound();
                    #endregion
                }
                // Reached for every action and result that got this far, including actions other
                // than COMRead and COMProgram.
                this.RadioExtractCompleted(new StringBuilder(isVAFileAvailble));
            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ErrorActionCompleteForCOM")), ex);
                CommonFunctionalities.StatusFailSound();
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "m_programmingEngine_ActionCompleted(object sender, ActionType action, ActionResult result)");
        }



        /// <summary>
        ///For Temporary use
        /// </summary>
        public void MultipleRadioGetInfo()
        {
            // Builds a connection and engine for each port name and puts them only in
            // connectionList. It applies no Distinct, no Bluetooth filter and no port number, does
            // not call SetDetails, does not register with the manager and starts no job.
            string[] portname = SerialPort.GetPortNames();
            ComDevicesCount = portname.Length;
            connectionList.Clear();
            foreach (var item in portname)
            {
                COMConnection COMDevice = new COMConnection();
                COMDevice.COMDevicePath = item;
                COMDevice.RadioType = RadioConnType.COM;

                connectionList.Add(COMDevice);
                COMProgrammingEngine comProgeng = CreateCOMProgrammingEnging(COMDevice);
                COMDevice.COMEngine = comProgeng;
                COMDevice.COMEngine.AudioConfigPath = _operations.AudioConfigPath;
            }
        }

        public void m_programmingEngine_RadioInfoRetrieved(object sender, COMConnection radio)
        {
            // Matching is by device path, and the object stored in the manager is the one from
            // connectionList, not the radio argument. A radio whose path is not in connectionList
            // changes nothing.
            foreach (COMConnection item in this.connectionList)
            {
                if (item.COMDevicePath == radio.COMDevicePath)
                {
                    _operations[radio.COMDevicePath, RadioConnType.COM] = item;
                    if (this.ConnectionUpdate != null)
                    {
                        this.ConnectionUpdate(null, null);
                    }
                    ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, item.COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                }
            }
        }

        #endregion

        #region Common
        public void Dispose()
        {

        }

        /// <summary>
        /// Creates the programming engine for a COM connection and subscribes to its events.
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        private COMProgrammingEngine CreateCOMProgrammingEnging(COMConnection con)
        {
            // The engine is bound to the connection at construction, and its five events are
            // routed to this instance. Completions therefore update this instance's counters and
            // lists.
            COMProgrammingEngine engine = new COMProgrammingEngine(con);
            engine.RadioInfoRetrieved += new COMProgrammingEngine.RadioInfoRetrievedHandler(VARadioInfoRetrieved);
            engine.ActionCompleted += new COMProgrammingEngine.ActionCompletedHandler(VAActionCompleted);
            engine.ProgressChanged += new COMProgrammingEngine.ProgressChangedHandler(VAProgressChanged);
            engine.COMPortInfoRetrieved += new COMProgrammingEngine.ActionCompletedHandler(COMPortInfomationRetrieved);
            engine.PersonalityActionCompleted += new COMProgrammingEngine.PersonalityActionCompletedHandler(m_PersonalityActionCompleted);
            return engine;
        }

        public async void ReadPersonality(Connection[] index, string[] selectedRadio, bool isVA = false)
        {
            // Nothing starts when the manager holds no COM connection or when index is null or
            // empty.
            if (_operations[RadioConnType.COM].Count != 0 && index != null && index.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[index.Length];
                try
                {
                    // Every entry must be a COMConnection. Each engine receives
                    // ExitProgramModeNumber and gets its own Progress object at the same index as
                    // its connection.
                    for (int i = 0; i < index.Length; i++)
                    {
                        ((COMConnection)index[i]).COMEngine.ExitProgramModeNumber = this.ExitProgramModeNumber;
                        // Progress<T> captures the SynchronizationContext current at creation, so
                        // the handler below runs on that context, for example the UI thread when
                        // called from it.
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)index[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            // Progress is forwarded only while the manager still lists COM
                            // connections.
                            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ErrorReadPers")), ex);
                }
                // This call comes after the catch, so it also runs when building the lists threw,
                // using whatever had been filled. ExtractRadio serves both personality reads
                // (false here) and VA extraction (true).
                RadioAsyncTaskExecution.ExtractRadio(progress, progengineList, index.ToList(), selectedRadio, RadioConnType.COM, false);
            }
        }

        public async void WritePersonality(Connection[] con, string[] currentradio, string[] selectedPers, System.Collections.ObjectModel.ObservableCollection<object> _selectedperslist)
        {
            // Starts only when the manager holds COM connections and selectedPers is not empty.
            // con must be non-null because its Length sizes the arrays.
            if (_operations[RadioConnType.COM].Count != 0 && selectedPers.Count() > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[con.Length];

                try
                {
                    for (int i = 0; i < con.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)con[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ErrorWritePers")), ex);
                }
                // The only job start in this class that is awaited. The method returns to its
                // caller here and resumes when COMWritePersonality completes.
                await RadioAsyncTaskExecution.COMWritePersonality(progress, progengineList, con.ToList(), selectedPers, _selectedperslist);
            }
        }

        public async void ExtractVAFiles(Connection[] connectionList, string[] audioFiles)
        {
            // Starts a fresh per-file result list before the job, so results from an earlier VA
            // job are not logged with this one.
            comVAEventLog = new List<Tuple<string, string>>();
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "ExtractVAFiles(Connection[] connectionList, string[] audioFiles)");
            if (_operations[RadioConnType.COM].Count != 0 && connectionList != null && connectionList.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[connectionList.Length];
                try
                {
                    for (int i = 0; i < connectionList.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)connectionList[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("VAExtractError")), ex);
                }
                // Same ExtractRadio call as ReadPersonality, with audioFiles as the selection and
                // true as the last argument.
                RadioAsyncTaskExecution.ExtractRadio(progress, progengineList, connectionList.ToList(), audioFiles, RadioConnType.COM, true);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "ExtractVAFiles(Connection[] connectionList, string[] audioFiles)");


        }

        public async void FormatFlashDrive(Connection[] index)
        {
            if (_operations[RadioConnType.COM].Count != 0 && index != null && index.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[index.Length];
                try
                {
                    for (int i = 0; i < index.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)index[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            // This handler forwards progress without checking that the manager
                            // still lists COM connections, unlike the read, write, extract and
                            // program starters.
                            if (RadioEventProgress != null)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("FormatFlashDriveError")), ex);
                }
                // COMFormatDrive completions are handled in VAActionCompleted.
                RadioAsyncTaskExecution.FormatFlashDrive(progress, progengineList, index.ToList(), RadioConnType.COM, true);
            }
        }

        public async void RemoveVAFiles(Connection[] index, string[] audiofiles)
        {
            // Empties the per-file result list that VAProgressChanged fills and VAActionCompleted
            // logs.
            comVAEventLog = new List<Tuple<string, string>>();
            if (_operations[RadioConnType.COM].Count != 0 && index != null && index.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[index.Length];
                try
                {
                    for (int i = 0; i < index.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)index[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            if (RadioEventProgress != null)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("VADeleteError")), ex);
                }
                RadioAsyncTaskExecution.RemoveRadio(progress, progengineList, index.ToList(), audiofiles, RadioConnType.COM, true);
            }
        }

        public async void PollCOMPort(Connection[] comConnections)
        {
            if (_operations[RadioConnType.COM].Count != 0 && comConnections != null && comConnections.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[comConnections.Length];
                try
                {
                    for (int i = 0; i < comConnections.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)comConnections[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }

                    // ComGetInfoCount records how many connections were handed over.
                    ComGetInfoCount = comConnections.Count();
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ReadVersionInfoFailed")), ex);
                }
                // COMPollPort and COMGetInfo results are handled in COMPortInfomationRetrieved,
                // whose counters compare with ComDevicesCount from the last discovery rather than
                // ComGetInfoCount.
                RadioAsyncTaskExecution.PollCOMPort(progress, comConnections.Count(), progengineList, comConnections.ToList());
            }
        }

        public async void ClearCom(Connection[] comConnections)
        {
            for (int j = 0; j < comConnections.Length; j++)
            {
                // Each entry must be a COMConnection. All radio details are reset to empty, null
                // or zero and RadioName to Radios.NoRadio. COMDevicePath, COMPortNumber and the
                // engine are kept.
                COMConnection conn = (System.Object)comConnections[j] as COMConnection;
                conn.MissionPlanList.Clear();
                conn.RadioSerialNumber = string.Empty;
                conn.RadioTypeCode = null;
                conn.PersVer = null;
                conn.ActiveMissionPlan = null;
                conn.RPMVersion = null;
                conn.FlashVersion = null;
                conn.FirmwareVersion = null;
                conn.dTxMax = 0;
                conn.dTxMin = 0;
                conn.dRxMax = 0;
                conn.dRxMin = 0;
                conn.FirmwareReadVersions = null;
                conn.FirmwareVersion = null;
                conn.ChSerialNumber = null;
                conn.ChSWVersion = null;
                conn.FirmwareBuild = null;
                conn.FlashSizeAvailable = 0;
                conn.FrequencySup = null;
                conn.FriendlyName = null;
                conn.RadioName = Radios.NoRadio;
            }
            // A null path with RadioConnType.NONE is passed for the lock release, rather than one
            // call per connection.
            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, null, RadioConnType.NONE);
        }
        #endregion

        #region VA

        public async void ProgramVA(Connection[] index, string[] audioFiles)
        {
            // A new per-file result list is started for this programming job.
            comVAEventLog = new List<Tuple<string, string>>();
            if (_operations[RadioConnType.COM].Count != 0 && index != null && index.Length > 0)
            {
                IProgress<RadioTaskAsyncExProgress>[] progress;
                List<IBaseEngine> progengineList = new List<IBaseEngine>();
                progress = new Progress<RadioTaskAsyncExProgress>[index.Length];
                try
                {
                    for (int i = 0; i < index.Length; i++)
                    {
                        var abc = new Progress<RadioTaskAsyncExProgress>();
                        progengineList.Add(((COMConnection)index[i]).COMEngine);
                        progress[i] = abc;
                        abc.ProgressChanged += (s, e) =>
                        {
                            if (RadioEventProgress != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);
                        };
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("VAProgramError")), ex);
                }
                // Per-file results for COMProgram are handled in VAProgressChanged, and the final
                // result in VAActionCompleted.
                RadioAsyncTaskExecution.ProgramRadio(progress, progengineList, index.ToList(), audioFiles, null, true, RadioConnType.COM);
            }
        }

        public async void VASingleRadioGetInfo(RadioConnType radioType, Connection radioConnection, Connection[] inputConnection)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VASingleRadioGetInfo(RadioConnType radioType, Connection radioConnection)");
            try
            {
                List<Connection> singleConnectionList = null;
                IProgress<RadioTaskAsyncExProgress>[] progress;
                // The one-slot array is reused on every pass, and its slot is replaced before each
                // ReadRadioInfo call.
                progress = new Progress<RadioTaskAsyncExProgress>[1];
                // For COM, every connection in inputConnection is read in turn, each in its own
                // one-entry list. radioConnection is used only on the other branch.
                if (radioType == RadioConnType.COM)
                {
                    if (_operations[RadioConnType.COM].Count != 0 && inputConnection != null && inputConnection.Length > 0)
                    {
                        try
                        {
                            for (int i = 0; i < inputConnection.Length; i++)
                            {
                                var progressObj = new Progress<RadioTaskAsyncExProgress>();
                                COMConnection con = (COMConnection)inputConnection[i];
                                con.COMEngine.AudioConfigPath = _operations.AudioConfigPath;
                                singleConnectionList = new List<Connection>();
                                singleConnectionList.Add(con);
                                progress[0] = progressObj;

                                progressObj.ProgressChanged += (s, e) =>
                               {
                                   // The handler captures con, so progress is reported for that
                                   // connection, not one taken from the event.
                                   if (RadioEventProgress != null)
                                       RadioEventProgress(con, e);
                               };
                                RadioAsyncTaskExecution.ReadRadioInfo(progress, 1, singleConnectionList, radioType, true, false, -1);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception inside the loop is logged, not shown, and the remaining
                            // connections are not read.
                            Logger.Error(Logger.ScreenType.Systems, "COMRadioOperations", "VASingleRadioGetInfo(RadioConnType radioType, Connection radioConnection)", ex);
                        }
                    }
                }
                else
                {
                    // For other types, radioConnection must be a COMConnection. Only the first
                    // connectionList entry with the same device path is read, and nothing happens
                    // when none matches.
                    for (int i = 0; i < this.connectionList.Count; i++)
                    {
                        if (((COMConnection)radioConnection).COMDevicePath == ((COMConnection)this.connectionList[i]).COMDevicePath)
                        {
                            COMConnection con = (COMConnection)this.connectionList[i];
                            con.COMEngine.AudioConfigPath = _operations.AudioConfigPath;
                            singleConnectionList = new List<Connection>();
                            singleConnectionList.Add(con);
                            var progressObj = new Progress<RadioTaskAsyncExProgress>();
                            progress[0] = progressObj;

                            progressObj.ProgressChanged += (s, e) =>
                           {
                               if (RadioEventProgress != null)
                                   RadioEventProgress(con, e);
                           };
                            RadioAsyncTaskExecution.ReadRadioInfo(progress, 1, singleConnectionList, radioType, true, false, -1);
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("VAGetInfoError")), ex);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VASingleRadioGetInfo(RadioConnType radioType, Connection radioConnection)");
        }

        /// <summary>
        /// Event listener for Action complete event, will check responce from operation and removes the object if result is fail.
        /// </summary>
        /// <param name="sender">Connection class </param>
        /// <param name="action">Action type</param>
        /// <param name="result">Action Result</param>
        /// <param name="isrefreshed">Refreshed or not</param>
        private void VAActionCompleted(object sender, RPM2_Utilities.ActionType action, RPM2_Utilities.ActionResult result, bool isRefreshNeed)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VAActionCompleted(object sender, ActionType action, ActionResult result)");
            try
            {
                // A wrong sender type throws into the catch. A null engine or connection returns
                // with nothing changed.
                COMProgrammingEngine eventEngineCOM = (COMProgrammingEngine)sender;
                if (eventEngineCOM == null)
                    return;
                Connection eventCOMConn = eventEngineCOM.XGConnection;
                if (eventCOMConn == null)
                    return;
                // The same object as eventCOMConn, cast once for the COM-specific fields used in
                // logging.
                COMConnection commonConnection = (COMConnection)eventCOMConn;

                string log = string.Empty;
                if (result == RPM2_Utilities.ActionResult.Success)
                {
                    #region Success Action
                    switch (action)
                    {
                        case RPM2_Utilities.ActionType.COMGetInfo:
                            if (RadioDataModified != null)
                                RadioDataModified(sender, RadioConnType.COM);

                            // The engine reported no audio config file name, so discovery is
                            // complete. In-progress steps become successful, progress shows 99
                            // percent, and the job is cancelled and unlocked.
                            if (string.IsNullOrEmpty(eventEngineCOM.AudioConfigFileNameInRadio))
                            {
                                foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                {
                                    if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                    {
                                        item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                    }
                                }

                                eventCOMConn.Currentprogress.CurrentIndex = 2;
                                eventCOMConn.CurrentTimer.Stop();
                                eventCOMConn.Currentprogress.ProgressPercentage = 99;
                                eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("DiscoverAudioFileSucc"));
                                eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                                if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                                {
                                    ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                                    ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                                }
                                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.COM);//Lock is removed from Connection manager object
                            }
                            else
                            {
                                // A config file is on the radio, so discovery continues. Only the
                                // audio-file step is marked done, 90 percent is reported and
                                // GetAudioConfigInfo is called. The job stays in Taskcollection
                                // and the lock stays held on this path.
                                foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                {
                                    // Steps are matched by translated label, so this works only if
                                    // the step was created with the same translated text.
                                    if (item.processtype == Convert.ToString(Translate.Translate("RetrieveAudioFiles")))
                                        item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                                }

                                eventCOMConn.Currentprogress.CurrentIndex = 1;
                                eventCOMConn.Currentprogress.RadioResponseSequencePercentage = 90;
                                eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("UpdateAudioFileRadioResponseText"));
                                eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                                if (isRefreshNeed)
                                {
                                    if (this.ConnectionUpdate != null)
                                    {
                                        this.ConnectionUpdate(null, null);
                                    }
                                }
                                eventEngineCOM.GetAudioConfigInfo();
                            }
                            break;
                        case RPM2_Utilities.ActionType.COMLoadVAConfig:
                            // Listeners get RadioConfigFileExtracted first. The config step is
                            // then marked done, and the job is closed at 99 percent and logged
                            // under GetVAInfo.
                            if (this.RadioConfigFileExtracted != null)
                            {
                                this.RadioConfigFileExtracted(sender, RadioConnType.COM);
                            }
                            foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                            {
                                if (item.processtype == Convert.ToString(Translate.Translate("UpdateAudioConfig")))
                                    item.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                            }

                            eventCOMConn.Currentprogress.CurrentIndex = 2;
                            eventCOMConn.CurrentTimer.Stop();
                            eventCOMConn.Currentprogress.ProgressPercentage = 99;
                            eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                            eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("DiscoverAudioFileSucc"));
                            eventCOMConn.Currentprogress.AsyncTimer.Stop();
                            eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                            if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                            {
                                ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                                ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                            }
                            ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.COM);//Lock is removed from Connection manager object

                            if (commonConnection != null)
                            {
                                this._operations.EventLogForRadioOperations(commonConnection.Currentprogress.ErrorString, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "GetVAInfo", string.Empty, string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);
                            }

                            break;
                        case RPM2_Utilities.ActionType.COMFormatDrive:
                            {
                                // log keeps the success text for the event-log entry, which is
                                // written after RadioDataModified.
                                log = Convert.ToString(Translate.Translate("FormatFlashDriveSuccess"));

                                eventCOMConn.Currentprogress.CurrentIndex = 1;
                                eventCOMConn.CurrentTimer.Stop();
                                eventCOMConn.Currentprogress.ProgressPercentage = 99;
                                eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                eventCOMConn.Currentprogress.ErrorString = Convert.ToString(Translate.Translate("FormatFlashDriveSuccess"));
                                eventCOMConn.Currentprogress.AsyncTimer.Stop();
                                eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                                if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                                {
                                    ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                                    ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                                }

                                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object

                                // Raised after formatting so that views of the radio's contents
                                // are refreshed.
                                if (RadioDataModified != null)
                                    RadioDataModified(sender, RadioConnType.COM);

                                if (commonConnection != null)
                                {
                                    this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "FormatFlashDrive", string.Empty, string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);
                                }

                                break;
                            }

                        // Extraction, programming and removal share one ending; only the log text,
                        // the action name and the extra events differ.
                        case RPM2_Utilities.ActionType.COMRead:
                        case RPM2_Utilities.ActionType.COMProgram:
                        case RPM2_Utilities.ActionType.COMRemoveSinglePlugins:
                            {
                                string eventAction = string.Empty;
                                if (action == RPM2_Utilities.ActionType.COMProgram)
                                {
                                    log = Convert.ToString(Translate.Translate("SuccProg"));
                                    eventAction = "ProgramVA";
                                }
                                else if (action == RPM2_Utilities.ActionType.COMRemoveSinglePlugins)
                                {
                                    log = Convert.ToString(Translate.Translate("SuccRemove"));
                                    eventAction = "RemoveAudio";
                                }
                                else if (action == RPM2_Utilities.ActionType.COMRead)
                                {
                                    if (this.RadioConfigFileExtractedSaved != null)
                                    {
                                        if (eventEngineCOM.AudioFileNames != null)
                                        {
                                            // Fires when any extracted name contains ".VAC" in any
                                            // letter case, or when AudioFileNames and
                                            // AudioFilesList have the same length. For example,
                                            // {"a.wav", "cfg.vac"} qualifies through the .VAC
                                            // match.
                                            if (eventEngineCOM.AudioFileNames.Count(file => file.ToUpper().Contains(".VAC")) > 0 || eventEngineCOM.AudioFileNames.Length == eventEngineCOM.AudioFilesList.Length)
                                            {
                                                this.RadioConfigFileExtractedSaved(sender, RadioConnType.COM);
                                            }
                                        }
                                    }
                                    log = Convert.ToString(Translate.Translate("SuccExtract"));
                                    eventAction = "ExtractAudio";
                                }

                                if (commonConnection != null)
                                {
                                    // Each per-file result becomes "name (Result) ," and the
                                    // trailing commas are trimmed. For example, (a.wav, Success)
                                    // and (b.wav, Failure) give "a.wav (Success) ,b.wav (Failure)
                                    // " with the final space kept.
                                    actionParam = new StringBuilder();
                                    if (comVAEventLog != null)
                                    {
                                        foreach (var inputLog in comVAEventLog)
                                        {
                                            actionParam.Append(inputLog.Item1 + " (" + inputLog.Item2 + ") ,");
                                        }
                                    }
                                    this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), eventAction, actionParam.ToString().TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strCompleted, System.Diagnostics.EventLogEntryType.Information);
                                    // The list is emptied after a successful log. The failure
                                    // branches log it without emptying it, and the VA job starters
                                    // start a new one.
                                    comVAEventLog = new List<Tuple<string, string>>();
                                }
                                eventCOMConn.CurrentTimer.Stop();
                                eventCOMConn.Currentprogress.ProgressPercentage = 99;
                                eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                                eventCOMConn.Currentprogress.ErrorString = log;
                                eventCOMConn.Currentprogress.AsyncTimer.Stop();
                                eventCOMConn.Report.Report(eventCOMConn.Currentprogress);
                                if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                                {
                                    ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                                    ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                                }
                                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object
                                // Only programming and removal raise VAProgramCompleted;
                                // extraction ends with the job closed.
                                if (action == RPM2_Utilities.ActionType.COMProgram || action == RPM2_Utilities.ActionType.COMRemoveSinglePlugins)
                                {
                                    if (this.VAProgramCompleted != null)
                                    {
                                        this.VAProgramCompleted(sender, RadioConnType.COM);
                                    }
                                }
                            }
                            break;
                    }
                    if (COMPlaySound)
                        CommonFunctionalities.StatusPlaySound();
                    #endregion Success Action
                }
                else if (result == RPM2_Utilities.ActionResult.Failure)
                {
                    #region Failed Action
                    // Without a Currentprogress the handler returns here, before any timer is
                    // stopped, the job is cancelled or the lock is released.
                    if (eventCOMConn.Currentprogress == null)
                        return;
                    switch (action)
                    {
                        case RPM2_Utilities.ActionType.COMGetInfo:
                        case RPM2_Utilities.ActionType.COMLoadVAConfig:
                            {
                                // Only steps still in progress are marked failed; finished steps
                                // keep their status.
                                foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                {
                                    if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                        item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                }
                                if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                                {
                                    ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                                    ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                                }
                                log = Convert.ToString(Translate.Translate("DiscoverAudioFilesFailed"));
                                // The lock is released here for the discovery-type failures. The
                                // other failure cases end in the shared block below, which cancels
                                // the task and releases the lock.
                                ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.COM);//Lock is removed from Connection manager object

                                if (commonConnection != null)
                                {
                                    this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "GetVAInfo", string.Empty, string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                                }


                                break;
                            }

                        case RPM2_Utilities.ActionType.COMRead:
                        case RPM2_Utilities.ActionType.COMProgram:
                        case RPM2_Utilities.ActionType.COMRemoveSinglePlugins:
                        case RPM2_Utilities.ActionType.COMFormatDrive:
                            {
                                // A failed extraction logs the per-file results gathered so far
                                // under ExtractAudio, then continues to the shared ending below.
                                if (action == RPM2_Utilities.ActionType.COMRead)
                                {
                                    foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                    {
                                        if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    }

                                    log = Convert.ToString(Translate.Translate("ExtractAudioFailure"));

                                    if (commonConnection != null)
                                    {
                                        actionParam = new StringBuilder();
                                        if (comVAEventLog != null)
                                        {
                                            foreach (var inputLog in comVAEventLog)
                                            {
                                                actionParam.Append(inputLog.Item1 + " (" + inputLog.Item2 + ") ,");
                                            }
                                        }
                                        this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "ExtractAudio", actionParam.ToString().TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                                    }
                                }
                                else
                                {
                                    foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                    {
                                        if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                            item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    }

                                    // Program and remove failures each log their collected file
                                    // results under their own action name.
                                    if (action == RPM2_Utilities.ActionType.COMProgram)
                                    {
                                        log = Convert.ToString(Translate.Translate("WriteAudioFailure"));

                                        if (commonConnection != null)
                                        {
                                            actionParam = new StringBuilder();
                                            if (comVAEventLog != null)
                                            {
                                                foreach (var inputLog in comVAEventLog)
                                                {
                                                    actionParam.Append(inputLog.Item1 + " (" + inputLog.Item2 + ") ,");
                                                }
                                            }
                                            this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "ProgramVA", actionParam.ToString().TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                                        }
                                    }

                                    else if (action == RPM2_Utilities.ActionType.COMRemoveSinglePlugins)
                                    {
                                        log = Convert.ToString(Translate.Translate("RemoveAudioFailure"));

                                        if (commonConnection != null)
                                        {
                                            actionParam = new StringBuilder();
                                            if (comVAEventLog != null)
                                            {
                                                foreach (var inputLog in comVAEventLog)
                                                {
                                                    actionParam.Append(inputLog.Item1 + " (" + inputLog.Item2 + ") ,");
                                                }
                                            }
                                            this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "RemoveAudio", actionParam.ToString().TrimEnd(new char[] { ',' }), string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                                        }

                                    }
                                    else if (action == RPM2_Utilities.ActionType.COMFormatDrive)
                                    {
                                        // For a format failure, in-progress steps are marked
                                        // failed and the log carries no file list.
                                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                                        {
                                            if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                                item.processstatus = RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                        }

                                        log = Convert.ToString(Translate.Translate("FormatFlashFailure"));

                                        if (commonConnection != null)
                                        {
                                            this._operations.EventLogForRadioOperations(log, !string.IsNullOrEmpty(commonConnection.RadioSerialNumber) ? commonConnection.RadioSerialNumber : (!string.IsNullOrEmpty(commonConnection.RadioSerialNumberForLog) ? commonConnection.RadioSerialNumberForLog : commonConnection.COMDevicePath), ((System.ComponentModel.DescriptionAttribute[])commonConnection.RadioName.GetType().GetField(commonConnection.RadioName.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))[0].Description, commonConnection.COMDevicePath.ToString(), "FormatFlashDrive", string.Empty, string.Empty, string.Empty, strFailed, System.Diagnostics.EventLogEntryType.Error);
                                        }
                                    }
                                }
                            }
                            break;
                    }

                    // All failure cases end here: the timer stops, the status becomes Failed, the
                    // error text is set, the report is sent, and the job is cancelled and
                    // unlocked. COMFormatDrive appends its text directly after the engine's
                    // message ("X" becomes "X" plus the translated text); the other actions
                    // replace it.
                    if (eventCOMConn != null)
                    {
                        eventCOMConn.CurrentTimer.Stop();
                        if (eventCOMConn.Currentprogress != null)
                        {
                            eventCOMConn.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Failed;
                            if (action == RPM2_Utilities.ActionType.COMFormatDrive)
                                eventCOMConn.Currentprogress.ErrorString += log;
                            else
                                eventCOMConn.Currentprogress.ErrorString = log;
                        }
                        if (eventCOMConn.Report != null)
                            eventCOMConn.Report.Report(eventCOMConn.Currentprogress);

                        if (ConnectionManager.Taskcollection.ContainsKey(((COMConnection)eventCOMConn).COMDevicePath))
                        {
                            ConnectionManager.Taskcollection[((COMConnection)eventCOMConn).COMDevicePath].Taskcancel.Cancel();
                            ConnectionManager.Taskcollection.Remove(((COMConnection)eventCOMConn).COMDevicePath);
                        }
                        ConnectionManager.GetConnectionManager().UpdateRadioOperationStatus(false, ((COMConnection)eventCOMConn).COMDevicePath, RadioConnType.NONE);//Lock is removed from Connection manager object

                        // On a failed program or remove, VAProgramCompleted is still raised when
                        // CheckUnSupportedRadios returns true for the radio.
                        if (eventEngineCOM.CheckUnSupportedRadios(((COMConnection)eventCOMConn).RadioName))
                        {
                            if (this.VAProgramCompleted != null)
                            {
                                if (action == RPM2_Utilities.ActionType.COMProgram || action == RPM2_Utilities.ActionType.COMRemoveSinglePlugins)
                                {
                                    this.VAProgramCompleted(sender, RadioConnType.COM);
                                }
                            }
                        }
                    }
                    if (COMPlaySound)
                        CommonFunctionalities.StatusFailSound();
                    #endregion Failed Action
                }
            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage(Convert.ToString(Translate.Translate("ExceptionVAActionComplete")), ex);
                CommonFunctionalities.StatusFailSound();
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VAActionCompleted(object sender, ActionType action, ActionResult result)");
        }

        /// <summary>
        /// Event listener for progress report changes
        /// </summary>
        /// <param name="sender">Connection class </param>
        /// <param name="action">Action type</param>
        /// <param name="result">Status result</param>
        /// <param name="fileName">Action result</param>
        /// <param name="value">file name</param>
        /// <param name="max">current file</param>
        private void VAProgressChanged(object sender, RPM2_Utilities.ActionType action, string status, RPM2_Utilities.ActionResult result, string fileName, long value, long max)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VAProgressChanged(object sender, ActionType action, string status, ActionResult result, string fileName, long value, long max)");
            try
            {

                COMProgrammingEngine eventEngineCOM = (COMProgrammingEngine)sender;
                if (eventEngineCOM == null)
                    return;
                Connection eventCOMConn = eventEngineCOM.XGConnection;
                if (eventCOMConn == null)
                    return;
                COMConnection commonConnection = (COMConnection)eventCOMConn;
                string eventLogAction = string.Empty;
                string tempActionNmae = string.Empty;
                // File-level progress is taken only when a file name is given and the action is
                // program, remove or read.
                if (fileName != string.Empty)
                {
                    if (action == RPM2_Utilities.ActionType.COMProgram || action == RPM2_Utilities.ActionType.COMRemoveSinglePlugins || action == RPM2_Utilities.ActionType.COMRead)
                    {
                        int completed = 0;
                        int so = 0;
                        int percentage = 0;
                        // Marks the first in-progress step whose sprocess matches the file name,
                        // ignoring case; matching steps that are already finished are passed over.
                        foreach (var item in eventCOMConn.Currentprogress.ProcessCollections)
                        {
                            if (item.sprocess.ToUpper() == fileName.ToUpper())
                            {
                                if (item.processstatus == RadioTaskProgress.ProgressStatusEnum.InProgress.ToString())
                                {
                                    item.processstatus = result == RPM2_Utilities.ActionResult.Success ? RadioTaskProgress.ProgressStatusEnum.Successful.ToString() : RadioTaskProgress.ProgressStatusEnum.Failed.ToString();
                                    break;
                                }
                            }
                        }
                        // completed counts finished steps with a non-empty sprocess, but the
                        // divisor counts all steps, so 2 done out of 5 gives 40. The result is
                        // capped at 99, so 4 of 4 reports 99.
                        completed = eventCOMConn.Currentprogress.ProcessCollections.Count(radioTaskProgress => (radioTaskProgress.sprocess != string.Empty) && ((radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Successful.ToString()) || (radioTaskProgress.processstatus == RadioTaskProgress.ProgressStatusEnum.Failed.ToString())));
                        so = eventCOMConn.Currentprogress.ProcessCollections.Count;
                        percentage = (completed * 100) / so;
                        if (percentage >= 99)
                            percentage = 99;

                        // CurrentIndex and Index carry the finished and total step counts into the
                        // report.
                        eventCOMConn.Currentprogress.CurrentIndex = completed;
                        eventCOMConn.Currentprogress.Index = so;
                        eventCOMConn.Currentprogress.RadioResponseSequencePercentage = percentage;
                        eventCOMConn.Currentprogress.ErrorString = status;
                        eventCOMConn.Report.Report(eventCOMConn.Currentprogress);
                    }
                }

                switch (action)
                {
                    case RPM2_Utilities.ActionType.COMGetInfo:
                    case RPM2_Utilities.ActionType.COMLoadVAConfig:
                        // For discovery actions a failure only overwrites ErrorString; no report
                        // is sent from here.
                        if (result == RPM2_Utilities.ActionResult.Failure)
                            eventCOMConn.Currentprogress.ErrorString = status;
                        break;
                    case RPM2_Utilities.ActionType.COMProgram:
                        eventLogAction = Convert.ToString(Translate.Translate("SuccProg"));
                        tempActionNmae = "ProgramVA";
                        break;
                    case RPM2_Utilities.ActionType.COMRemoveSinglePlugins:
                        eventLogAction = Convert.ToString(Translate.Translate("SuccRemove"));
                        tempActionNmae = "RemoveAudio";
                        break;
                    case RPM2_Utilities.ActionType.COMRead:
                        eventLogAction = Convert.ToString(Translate.Translate("SuccExtract"));
                        tempActionNmae = "ExtractAudio";
                        break;
                }

                // For program, remove and read, each progress call records its file name and
                // result in comVAEventLog, including calls with an empty file name, provided the
                // translated text is not empty.
                if (commonConnection != null && (!string.IsNullOrEmpty(eventLogAction) && !string.IsNullOrEmpty(tempActionNmae)))
                {
                    if (comVAEventLog != null)
                    {
                        comVAEventLog.Add(new Tuple<string, string>(fileName, result.ToString()));
                    }
                }
            }


            catch (Exception e)
            {
                // The message shown here is a fixed English text, not translated.
                ConnectionManager.DisplayExceptionMessage("Exception occured in radio voice annuniciation progress update!", e);
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VAProgressChanged(object sender, ActionType action, string status, ActionResult result, string fileName, long value, long max)");

        }

        private void VARadioInfoRetrieved(object sender)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VARadioInfoRetrieved(object sender)");
            COMProgrammingEngine eventEngineCOM = (COMProgrammingEngine)sender;
            if (eventEngineCOM == null)
                return;
            // Copies the engine's AudioFilesList to each connectionList entry with the engine's
            // device path. Connections not in connectionList are not updated.
            foreach (COMConnection item in this.connectionList)
            {
                if (item.COMDevicePath == eventEngineCOM.connection.COMDevicePath)
                {
                    item.AudioFiles = eventEngineCOM.AudioFilesList;
                }
            }
            Logger.TraceExitMethod(Logger.ScreenType.Systems, "COMRadioOperations", "VARadioInfoRetrieved(object sender)");


        }

        private void ClearTaskCollection(Connection con)
        {
            // Takes the serial number from the connection; a null connection does nothing.
            if (con != null)
            {
                ClearTaskCollection(con.RadioSerialNumber);
            }
        }

        private void ClearTaskCollection(string radioSerialNumber)
        {

            // Looks up Taskcollection by serial number, whereas the handlers above key it by
            // device path. A null or empty serial does nothing.
            if (!string.IsNullOrEmpty(radioSerialNumber))
            {
                if (ConnectionManager.Taskcollection.ContainsKey(radioSerialNumber))
                {
                    ConnectionManager.Taskcollection[radioSerialNumber].Taskcancel.Cancel();
                    ConnectionManager.Taskcollection.Remove(radioSerialNumber);
                }
            }
        }

        public void LoadCode(Connection[] _connection, string[] _selectedCode, string[] _codeType, bool waitForUpgrade = true)
        {
            IProgress<RadioTaskAsyncExProgress>[] progress;
            List<IBaseEngine> progengineList = new List<IBaseEngine>();
            // _connection must be non-null, and each entry must be a COMConnection.
            progress = new Progress<RadioTaskAsyncExProgress>[_connection.Length];
            try
            {
                for (int i = 0; i < _connection.Length; i++)
                {
                    var abc = new Progress<RadioTaskAsyncExProgress>();

                    progengineList.Add(((COMConnection)_connection[i]).COMEngine);
                    progress[i] = abc;

                    abc.ProgressChanged += (s, e) =>
                    {
                        // Events without an engine, or arriving while the manager lists no COM
                        // connection, are dropped.
                        if (e.progeng != null && _operations.GetRadioCollection(RadioConnType.COM).Count > 0)
                        {
                            e.Remove = false;
                            if (RadioEventProgress != null)
                                RadioEventProgress((COMConnection)e.progeng.XGConnection, e);

                            // Only a final Successful or Failed status records the load result in
                            // ConnectionManager.SetLoadCode, with the engine's firmware path and
                            // the radio name. In-progress events record nothing.
                            if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful)
                            {
                                ConnectionManager.SetLoadCode(((COMProgrammingEngine)e.progeng).PathToFirmware, true, ((COMConnection)e.progeng.XGConnection).RadioName);
                            }
                            else if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Failed)
                            {
                                ConnectionManager.SetLoadCode(((COMProgrammingEngine)e.progeng).PathToFirmware, false, ((COMConnection)e.progeng.XGConnection).RadioName);
                            }
                        }
                    };
                }
                // The job start sits inside the try, so an exception from it is caught here too.
                RadioAsyncTaskExecution.LoadCode(progress, 0, progengineList, _connection.ToList(), _selectedCode, RadioConnType.COM, _codeType, waitForUpgrade);
            }
            catch (Exception e)
            {
                // Errors go to the log only, with the message, inner exception and stack trace;
                // nothing is shown to the user.
                String loadCodeError = "Exception occured in COM Radio Operation Load Code \n" + e.Message + "\nInner Exception :\n" + e.InnerException + "\nStack Trace : \n" + e.StackTrace;
                Logger.Log(RPMLogType.Error, "Radio Operations", loadCodeError);
            }
        }

        #endregion

        private void FindValidPorts()
        {
            // Queries WMI's Win32_SerialPort class and reads Name, DeviceID and PNPDeviceID for
            // each port it lists.
            ManagementObjectSearcher objComSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SerialPort");
            var portIds = objComSearcher.Get().Cast<ManagementObject>().Select((s) => { return new { Name = s["Name"], DeviceID = s["DeviceID"], PNPDeviceID = s["PNPDeviceID"] }; });
            var emptyPort = new List<string>();
            foreach (var portId in portIds)
            {
                // A PNPDeviceID containing BTHENUM marks a port enumerated by the Windows
                // Bluetooth bus. Its DeviceID, the COM name, is set aside for removal.
                if (portId.PNPDeviceID.ToString().Contains("BTHENUM"))
                {
                    emptyPort.Add(portId.DeviceID.ToString());
                }
            }
            // Except removes the set-aside names and any duplicates left. Ports that WMI does not
            // list are kept.
            portNames = portNames.Except(emptyPort).ToList();
        }

        public string GetCOMRadioEsn(COMConnection con)
        {
            // Delegates to the connection's engine with its device path and the availability flag
            // set by the last poll.
            return con.COMEngine.GetRadioEsn(con.COMDevicePath, con.IsCOMPortAvailable);
        }
    }
}
